/*
 * Passes the picked minimum size to the scan, keeps the list selection in step with the group the
 * view model shows, forwards each keeper choice, and asks for confirmation with the counts from
 * the removal plan before removing.
 */
using CleanSweep.App.ViewModels;
using CleanSweep.Core.Formatting;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CleanSweep.App.Views;

public sealed partial class DuplicatesPage : Page
{
    /// <summary>The minimum sizes the picker offers, in its order.</summary>
    private static readonly long[] MinSizes = { 100L * 1024, 1024L * 1024, 10L * 1024 * 1024, 100L * 1024 * 1024 };

    public DuplicatesViewModel ViewModel { get; } = new();

    public DuplicatesPage() => InitializeComponent();

    private async void OnScanClick(object sender, RoutedEventArgs e)
    {
        StatusText.Text = "";
        // SelectedIndex is -1 when nothing is picked, which Math.Max turns into 0, the 100 KB
        // minimum; index 2 gives 10 MB.
        await ViewModel.ScanAsync(MinSizes[Math.Max(0, MinSizePicker.SelectedIndex)]);
        // The view model shows the first group after a scan; the list selection follows it.
        if (ViewModel.Groups.Count > 0) GroupList.SelectedIndex = 0;
    }

    private void OnGroupSelected(object sender, SelectionChangedEventArgs e)
    {
        // Null when the selection is cleared, and passed on as null to both calls.
        var row = GroupList.SelectedItem as DuplicateGroupRow;
        ViewModel.SetSelectedGroup(row);
        ViewModel.ShowGroup(row);
    }

    private void OnKeeperChecked(object sender, RoutedEventArgs e)
    {
        // Ignored while no group is selected, so a keeper is always set against a known group.
        if (sender is RadioButton { DataContext: DuplicateFileDetail detail } && GroupList.SelectedItem is DuplicateGroupRow group)
            ViewModel.SetKeeper(group, detail.Path);
    }

    private async void OnRemoveClick(object sender, RoutedEventArgs e)
    {
        var plan = ViewModel.GetRemovalPlan();
        // With no files in the plan the dialog is skipped, but removal is still called so its
        // message is shown.
        if (plan.Files > 0)
        {
            var confirm = new ContentDialog
            {
                XamlRoot = XamlRoot,
                Title = "Remove duplicates?",
                Content = $"{plan.Files:N0} copies in {plan.Groups:N0} group(s) will be removed, freeing {ByteFormatter.Format(plan.Bytes)}. "
                          + "One copy of each file is kept.",
                PrimaryButtonText = "Remove",
                CloseButtonText = "Cancel",
                DefaultButton = ContentDialogButton.Close,
            };
            // Cancel or dismissing the dialog stops here and removes nothing.
            if (await confirm.ShowAsync() != ContentDialogResult.Primary) return;
        }
        StatusText.Text = (await ViewModel.RemoveDuplicatesAsync()).Message;
    }
}
