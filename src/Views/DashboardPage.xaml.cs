/*
 * Keeps the view model's live values updated every 1.5 seconds, but only while this page is shown:
 * arriving refreshes the model and starts the timer, and leaving stops it. The buttons either
 * navigate by page key through App.RequestNavigate or await the view model's memory-freeing call.
 */
using CleanSweep.App.ViewModels;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace CleanSweep.App.Views;

public sealed partial class DashboardPage : Page
{
    public DashboardViewModel ViewModel { get; } = new();

    private readonly DispatcherTimer _liveTimer = new()
    {
        Interval = TimeSpan.FromSeconds(1.5),
    };

    public DashboardPage()
    {
        InitializeComponent();
        // Subscribed once in the constructor, so each later navigation only restarts the timer and
        // never adds a second handler.
        _liveTimer.Tick += (_, _) => ViewModel.UpdateLive();
    }

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        ViewModel.Refresh();
        // Called directly so live values appear at once, not after the first 1.5-second tick.
        ViewModel.UpdateLive();
        _liveTimer.Start();
    }

    protected override void OnNavigatedFrom(NavigationEventArgs e)
    {
        _liveTimer.Stop();
        base.OnNavigatedFrom(e);
    }

    private void OnRunQuickCleanClick(object sender, RoutedEventArgs e)
    {
        App.RequestNavigate("QuickClean");
    }

    private async void OnFreeMemoryClick(object sender, RoutedEventArgs e)
    {
        await ViewModel.FreeMemoryAsync();
    }

    private void OnBrowserCleanupClick(object sender, RoutedEventArgs e)
    {
        // Uses the same page key as the quick-clean button.
        App.RequestNavigate("QuickClean");
    }

    private void OnStartupAppsClick(object sender, RoutedEventArgs e)
    {
        App.RequestNavigate("StartupApps");
    }

    private void OnUninstallProgramsClick(object sender, RoutedEventArgs e)
    {
        App.RequestNavigate("Apps");
    }

    private void OnOptimiseDrivesClick(object sender, RoutedEventArgs e)
    {
        App.RequestNavigate("DriveOptimizer");
    }
}
