using CleanSweep.App.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace CleanSweep.App.Views;

public sealed partial class StartupAppsPage : Page
{
    public StartupAppsViewModel ViewModel { get; } = new();

    public StartupAppsPage() => InitializeComponent();

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        await ViewModel.LoadAsync();
    }

    private async void OnEntryToggled(object sender, RoutedEventArgs e)
    {
        // The binding sets each switch once as rows appear; only a change away from the entry's
        // state is the user's.
        if (sender is not ToggleSwitch { DataContext: StartupRow row } toggle || toggle.IsOn == row.IsEnabled) return;
        StatusText.Text = await ViewModel.SetEnabledAsync(row, toggle.IsOn);
    }
}
