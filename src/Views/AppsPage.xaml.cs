/*
 * Loads the installed programs on each visit and, for an uninstall click, starts that program's
 * uninstaller, waits for it, and judges the outcome by whether a row with the same name is still
 * listed.
 */
using CleanSweep.App.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace CleanSweep.App.Views;

public sealed partial class AppsPage : Page
{
    public AppsViewModel ViewModel { get; } = new();

    public AppsPage() => InitializeComponent();

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        await ViewModel.LoadAsync();
    }

    private async void OnUninstallClick(object sender, RoutedEventArgs e)
    {
        // The clicked button's DataContext is the row it belongs to.
        if (sender is not Button { DataContext: InstalledAppRow row }) return;
        if (!ViewModel.LaunchUninstaller(row))
        {
            StatusText.Text = $"Couldn't start the uninstaller of {row.Name}.";
            return;
        }
        StatusText.Text = $"Waiting for the {row.Name} uninstaller to finish…";
        await ViewModel.WatchUntilRemovedAsync(row.Name);
        // Matched by name only, so another row with the same name also reads as still installed.
        StatusText.Text = ViewModel.Rows.Any(r => r.Name == row.Name)
            ? $"{row.Name} is still installed."
            : $"{row.Name} was uninstalled.";
    }
}
