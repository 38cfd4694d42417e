/*
 * Code-behind for the Quick Clean page, which passes clicks in the category list and the footer
 * buttons to the shared QuickCleanViewModel. Checking a category applies its state to the whole
 * category and saves the selection straight away. Before a scan starts from the primary or
 * scan-again button, ConfirmBeforeScanAsync may show a dialog listing running browsers. The scan
 * goes ahead only if that dialog allows it. The admin scan and the one-click clean go straight to
 * the view model with no prompt.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Navigation;

using CleanSweep.App.ViewModels;

namespace CleanSweep.App.Views;

/// <summary>
/// Quick Clean — the default page. Lists the cleanup categories by group, scans for what can be
/// removed and reports the result; asks before a scan whether open browsers should be closed.
/// </summary>
public sealed partial class QuickCleanPage : Page
{
    public QuickCleanViewModel ViewModel { get; } = new();

    public QuickCleanPage() => InitializeComponent();

    // ---- per-category expander (header button) --------------------------------------------
    private void OnExpanderClick(object sender, RoutedEventArgs e)
    {
        // The header's Tag holds the CategoryNode it belongs to, so one handler serves every
        // category.
        if (sender is FrameworkElement fe && fe.Tag is CategoryNode node)
            node.IsExpanded = !node.IsExpanded;
    }
    private void OnCategoryCheckClick(object sender, RoutedEventArgs e)
    {
        if (sender is not CheckBox cb || cb.Tag is not CategoryNode node) return;
        // A null IsChecked (a mixed category) counts as true, so clicking a partly checked
        // category selects all of its items.
        bool on = node.IsChecked ?? true;
        node.SetAll(on);
        ViewModel.PersistSelection();
    }

    // ---- footer buttons -------------------------------------------------------------------
    private async void OnPrimaryClick(object sender, RoutedEventArgs e)
    {
        // The browser prompt appears only when the primary action will scan next; if the user
        // cancels, PrimaryAsync is never called.
        if (ViewModel.WillScanNext() && !await ConfirmBeforeScanAsync()) return;
        await ViewModel.PrimaryAsync(XamlRoot);
    }

    private async void OnScanAgainClick(object sender, RoutedEventArgs e)
    {
        // Scan again always goes through the browser prompt, even when the primary button would
        // not.
        if (!await ConfirmBeforeScanAsync()) return;
        await ViewModel.ScanAgainAsync();
    }

    private async void OnScanAdminClick(object sender, RoutedEventArgs e)
        => await ViewModel.ScanAdminAsync();

    // Open browsers keep their profile databases locked, which can leave trace findings that the
    // cleaner can't delete. Offer to close them first.
    private async Task<bool> ConfirmBeforeScanAsync()
    {
        // Returns true to go ahead with the scan and false only when the dialog is cancelled or
        // dismissed.
        if (!App.Settings.RemindCloseBrowsers)
            return true;

        var open = CleanSweep.Core.Management.BrowserWatch.RunningApps();
        if (open.Count == 0)
            return true;

        var panel = new StackPanel { Spacing = 6 };
        panel.Children.Add(new TextBlock
        {
            Text = "These apps are open and hold cache, cookies and history that can't be removed while they're "
                 + "running. Tick the ones to close automatically before the scan:",
            TextWrapping = Microsoft.UI.Xaml.TextWrapping.Wrap,
        });
        // The check boxes are kept here so that, after the dialog closes, the ticked app names can
        // be read back.
        var checks = new List<CheckBox>();
        foreach (var app in open)
        {
            var box = new CheckBox { Content = app, IsChecked = true, MinWidth = 0, Margin = new Microsoft.UI.Xaml.Thickness(0, 2, 0, 0) };
            checks.Add(box);
            panel.Children.Add(box);
        }
        var remember = new CheckBox { Content = "Don't remind me again", Margin = new Microsoft.UI.Xaml.Thickness(0, 12, 0, 0) };
        panel.Children.Add(remember);

        var dlg = new ContentDialog
        {
            XamlRoot              = XamlRoot,
            Title                 = "Close open browsers for a thorough clean",
            Content               = new ScrollViewer { Content = panel, MaxHeight = 340 },
            PrimaryButtonText     = "Close & scan",
            SecondaryButtonText   = "Scan anyway",
            CloseButtonText       = "Cancel",
            DefaultButton         = ContentDialogButton.Primary,
        };

        var result = await dlg.ShowAsync();
        // The "don't remind" choice is saved whichever button closes the dialog, Cancel included.
        if (remember.IsChecked == true)
            App.Settings.RemindCloseBrowsers = false;

        if (result == ContentDialogResult.Primary)
        {
            // Content holds the app name string taken from RunningApps.
            var toClose = checks.Where(c => c.IsChecked == true).Select(c => (string)c.Content).ToList();
            if (toClose.Count > 0)
                await Task.Run(() => CleanSweep.Core.Management.BrowserWatch.Close(toClose));
            return true;
        }
        // "Scan anyway" goes ahead without closing anything; Cancel or another dismissal returns
        // false.
        return result == ContentDialogResult.Secondary;
    }

    private async void OnOneClickCleanClick(object sender, RoutedEventArgs e)
        => await ViewModel.OneClickCleanAsync(XamlRoot);
}
