using CleanSweep.App.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace CleanSweep.App.Views;

public sealed partial class TweaksPage : Page
{
    public TweaksViewModel ViewModel { get; } = new();

    public TweaksPage() => InitializeComponent();

    protected override void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        ViewModel.Load();
    }

    private async void OnTweakToggled(object sender, RoutedEventArgs e)
    {
        // The binding sets each switch to the read state; only a change away from it is the user's.
        if (sender is not ToggleSwitch { DataContext: TweakRow row } toggle || toggle.IsOn == row.IsEnabled || row.IsBusy) return;
        var (ok, message) = await ViewModel.SetEnabledAsync(row, toggle.IsOn);
        StatusText.Text = message;
        // The row follows what was applied; a failure puts the switch back.
        if (ok) row.IsEnabled = toggle.IsOn;
        else toggle.IsOn = row.IsEnabled;
    }
}
