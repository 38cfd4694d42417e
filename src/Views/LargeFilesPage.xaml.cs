/*
 * Lets the user scan for large files and delete the checked rows. A delete with checked rows first
 * asks for confirmation, and the status line shows the text DeleteCheckedAsync returns.
 */
using CleanSweep.App.ViewModels;
using CleanSweep.Core.Formatting;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CleanSweep.App.Views;

public sealed partial class LargeFilesPage : Page
{
    public LargeFilesViewModel ViewModel { get; } = new();

    public LargeFilesPage() => InitializeComponent();

    private async void OnScanClick(object sender, RoutedEventArgs e)
    {
        StatusText.Text = "";
        await ViewModel.ScanAsync();
    }

    private async void OnDeleteClick(object sender, RoutedEventArgs e)
    {
        var checkedRows = ViewModel.Rows.Where(r => r.IsChecked).ToList();
        // With no rows checked no dialog appears and DeleteCheckedAsync runs straight away.
        if (checkedRows.Count > 0)
        {
            // The byte total sums the checked rows, and the wording follows
            // App.Settings.UseRecycleBin. Close is the default button, so pressing Enter cancels.
            var confirm = new ContentDialog
            {
                XamlRoot = XamlRoot,
                Title = $"Delete {checkedRows.Count:N0} file(s)?",
                Content = $"{ByteFormatter.Format(checkedRows.Sum(r => r.Bytes))} will be "
                          + (App.Settings.UseRecycleBin ? "moved to the Recycle Bin." : "deleted permanently."),
                PrimaryButtonText = "Delete",
                CloseButtonText = "Cancel",
                DefaultButton = ContentDialogButton.Close,
            };
            if (await confirm.ShowAsync() != ContentDialogResult.Primary) return;
        }
        StatusText.Text = await ViewModel.DeleteCheckedAsync();
    }
}
