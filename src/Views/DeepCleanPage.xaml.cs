/*
 * Offers one checkbox per fixed drive, gives the view model a confirmation dialog to call before
 * cleaning, and passes the names of the checked drives to PrimaryAsync.
 */
using CleanSweep.App.ViewModels;
using CleanSweep.Core.Formatting;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CleanSweep.App.Views;

public sealed partial class DeepCleanPage : Page
{
    public DeepCleanViewModel ViewModel { get; } = new();

    public DeepCleanPage()
    {
        InitializeComponent();
        // One box per fixed drive; the Windows drive is checked to start with.
        var systemDrive = Path.GetPathRoot(Environment.SystemDirectory) ?? "";
        foreach (var drive in Core.Disks.DriveOptimizerEngine.ListDrives())
        {
            DrivePanel.Children.Add(new CheckBox
            {
                Content = drive.Name, MinWidth = 0,
                IsChecked = string.Equals(drive.Name, systemDrive, StringComparison.OrdinalIgnoreCase),
            });
        }
        // The view model calls this before it cleans, and the page owns the dialog it shows.
        ViewModel.ConfirmClean = ConfirmCleanAsync;
    }

    private async void OnPrimaryClick(object sender, RoutedEventArgs e)
    {
        var drives = DrivePanel.Children.OfType<CheckBox>().Where(c => c.IsChecked == true).Select(c => (string)c.Content).ToList();
        // An empty drive list is passed on only when the view model already has rows from an
        // earlier scan.
        if (drives.Count == 0 && !ViewModel.HasRows)
        {
            ViewModel.Headline = "Select at least one drive to scan.";
            return;
        }
        await ViewModel.PrimaryAsync(drives);
    }

    private void OnSelectAllClick(object sender, RoutedEventArgs e) => ViewModel.SelectAll(true);

    private void OnSelectNoneClick(object sender, RoutedEventArgs e) => ViewModel.SelectAll(false);

    private async Task<bool> ConfirmCleanAsync(int count, long bytes, bool recycle)
    {
        // Close is the default button, so pressing Enter cancels rather than deletes.
        var dialog = new ContentDialog
        {
            XamlRoot = XamlRoot,
            Title = $"Clean {count:N0} file(s)?",
            Content = recycle
                ? $"{ByteFormatter.Format(bytes)} will be moved to the Recycle Bin."
                : $"{ByteFormatter.Format(bytes)} will be deleted permanently.",
            PrimaryButtonText = recycle ? "Clean" : "Delete now",
            CloseButtonText = "Cancel",
            DefaultButton = ContentDialogButton.Close,
        };
        // True only for the primary button; Cancel or dismissing the dialog returns false.
        return await dialog.ShowAsync() == ContentDialogResult.Primary;
    }
}
