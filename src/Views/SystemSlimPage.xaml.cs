/*
 * Reloads the view model on every visit, and a remove click shows RemoveSelectedAsync's result
 * text in StatusText.
 */
using CleanSweep.App.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

namespace CleanSweep.App.Views;

public sealed partial class SystemSlimPage : Page
{
    public SystemSlimViewModel ViewModel { get; } = new();

    public SystemSlimPage() => InitializeComponent();

    protected override async void OnNavigatedTo(NavigationEventArgs e)
    {
        base.OnNavigatedTo(e);
        await ViewModel.LoadAsync();
    }

    private async void OnRemoveClick(object sender, RoutedEventArgs e)
    {
        // Clicks while IsBusy is set are dropped, so removals started here don't overlap.
        if (ViewModel.IsBusy) return;
        StatusText.Text = await ViewModel.RemoveSelectedAsync();
    }
}
