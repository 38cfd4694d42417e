/*
 * A scan click runs the view model's scan, then passes any measured folder snapshots to
 * ShellViewModel.ReportStorage for the side panel.
 */
using CleanSweep.App.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CleanSweep.App.Views;

public sealed partial class StorageAnalyzerPage : Page
{
    public StorageAnalyzerViewModel ViewModel { get; } = new();

    public StorageAnalyzerPage() => InitializeComponent();

    private async void OnScanClick(object sender, RoutedEventArgs e)
    {
        await ViewModel.ScanAsync();
        // The measured folders feed the side panel's storage tip.
        if (ViewModel.LastSnapshots.Count > 0) ShellViewModel.ReportStorage(ViewModel.LastSnapshots);
    }
}
