using System;
using System.IO;
using System.Threading.Tasks;
using CleanSweep.App.Services;
using CleanSweep.App.ViewModels;
using Microsoft.UI.Composition.SystemBackdrops;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.Foundation;

namespace CleanSweep.App;

public sealed partial class MainWindow : Window
{
    public ShellViewModel ViewModel { get; }
    private TrayIcon? _tray;
    private bool _forceClose;

    public MainWindow()
    {
        ViewModel = new ShellViewModel();
        InitializeComponent();

        Title = "Bravilin PC Optimizer";
        SystemBackdrop = new MicaBackdrop { Kind = MicaKind.Base };
        ExtendsContentIntoTitleBar = true;  // removes WinUI's own titlebar/separator line
        SetTitleBar(AppTitleBar);           // our custom drag area + caption buttons overlay
        AppTitleBar.Loaded += (_, _) =>
        {
            // ActualTheme and RightInset are only reliable once the title bar is loaded. That is
            // why the colors are applied both here and right after construction.
            UpdateCaptionInset();
            ApplyCaptionButtonColors();
        };
        AppTitleBar.SizeChanged += (_, _) => UpdateCaptionInset();
        ApplyCaptionButtonColors();

        var iconPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", "app.ico");
        if (File.Exists(iconPath)) AppWindow.SetIcon(iconPath);

        if (AppWindow.Presenter is OverlappedPresenter p)
        {
            p.PreferredMinimumWidth = 960;
            p.PreferredMinimumHeight = 640;
        }
        AppWindow.Resize(new Windows.Graphics.SizeInt32(1180, 760));

        ApplyTheme(App.Settings.Theme);

        ContentFrame.Navigate(typeof(Views.DashboardPage));
        // First run: walk the user through activation after the window is up
        // (never when launched hidden to the tray).
        ContentFrame.Loaded += async (_, _) =>
        {
            // Land on the Dashboard tab at launch.
            TabDashboard.Focus(FocusState.Programmatic);
            // These steps are awaited one after another so dialogs never overlap. Notifications
            // run after the welcome flow so they see any license it just granted.
            await MaybeShowWelcomeAsync();
            await MaybeCheckForUpdateAsync();
            MaybeShowStartupNotifications();
            StartNotifyTimer();
        };

        // TryEnqueue runs the refresh on the UI thread, whatever thread raises Cleaned.
        QuickCleanViewModel.Cleaned += () =>
            DispatcherQueue.TryEnqueue(() => ViewModel.SidePanel.Refresh());
        ViewModel.SidePanel.NavigateRequested += NavigateToFeature;
        App.NavigateTo += NavigateToFeature;
        SyncAutoCleanOnStartup();
        SyncStartupRegistration();

        // Subscription flow: gates ask to be shown; the license strip reflects the license state.
        LicenseGate.Prompt = ShowSubscriptionAsync;
        // The cached license is restored synchronously so the strip and the panel are right at
        // once. Revalidation updates them later.
        LicenseService.Instance.RestoreFromCache();
        ViewModel.SidePanel.RefreshLicense();
        // ContinueWith runs whether revalidation succeeds or fails, and off the UI thread, so both
        // refreshes are marshalled back through the dispatcher.
        _ = LicenseService.Instance.RevalidateAsync()
            .ContinueWith(_ => DispatcherQueue.TryEnqueue(() =>
            {
                RefreshLicenseStrip();
                ViewModel.SidePanel.RefreshLicense();
            }));
        RefreshLicenseStrip();

        // System tray: when enabled in settings, the X button hides the window to tray instead of exiting.
        _tray = new TrayIcon(this, "Bravilin PC Optimizer");
        // Tray callbacks are marshalled to the UI thread before they touch the window.
        _tray.OpenRequested += () => DispatcherQueue.TryEnqueue(() => _tray?.ShowWindow());
        _tray.ExitRequested += () => DispatcherQueue.TryEnqueue(() =>
        {
            _forceClose = true;
            Close();
        });
        Activated += (_, e) =>
        {
            // The side panel is refreshed on every activation except deactivation.
            if (e.WindowActivationState != WindowActivationState.Deactivated)
                ViewModel.SidePanel.Refresh();
        };
        Closed += OnClosed;
        AppWindow.Closing += OnAppWindowClosing;
    }

    /// <summary>Used when launched at Windows startup - hide to the tray instead of showing.</summary>
    public void StartMinimizedToTray()
    {
        _tray?.HideWindow();
    }

    public void RestoreFromTray()
    {
        // The tray's ShowWindow is preferred. Without a tray, the presenter is restored directly
        // and failures are ignored.
        if (_tray != null)
        {
            _tray.ShowWindow();
            return;
        }
        try
        {
            (AppWindow.Presenter as OverlappedPresenter)?.Restore();
            AppWindow.Show();
            Activate();
        }
        catch { }
    }

    private void OnAppWindowClosing(AppWindow sender, AppWindowClosingEventArgs args)
    {
        // _forceClose is set by the tray's Exit and by the update handoff, so those paths really
        // close the window.
        if (_forceClose || !App.Settings.CloseToTray) return;
        // Cancelling here keeps Closed from firing, so the tray icon and the database stay alive
        // while the window is hidden.
        args.Cancel = true;  // X / Alt+F4 => hide to tray instead of exiting
        sender.Hide();
    }

    /// Caption buttons (Min/Max/Close) have a FIXED background by default. Make them
    /// transparent so only the icons show — Mica shows through, the icon stays readable
    /// and hover gets a light highlight. Re-applied on theme change because WinUI's
    /// defaults depend on it.
    private void ApplyCaptionButtonColors()
    {
        var titleBar = AppWindow?.TitleBar;
        if (titleBar == null) return;
        // ActualTheme resolves Default to the system theme. ApplyTheme calls this again whenever
        // the requested theme changes.
        bool dark = RootGrid.ActualTheme == ElementTheme.Dark;
        Windows.UI.Color Fg() => dark ? Microsoft.UI.Colors.White
                                      : Windows.UI.Color.FromArgb(255, 26, 26, 26);
        var inactiveFg = dark ? Windows.UI.Color.FromArgb(255, 170, 170, 170)
                              : Windows.UI.Color.FromArgb(255, 90, 90, 90);
        titleBar.ButtonBackgroundColor = Microsoft.UI.Colors.Transparent;
        titleBar.ButtonInactiveBackgroundColor = Microsoft.UI.Colors.Transparent;
        titleBar.ButtonForegroundColor = Fg();
        titleBar.ButtonInactiveForegroundColor = inactiveFg;
        titleBar.ButtonHoverForegroundColor = Fg();
        // Alpha 40 of 255 is about a 16% white overlay on dark. Alpha 28 is about an 11% black
        // overlay on light.
        titleBar.ButtonHoverBackgroundColor = dark ? Windows.UI.Color.FromArgb(40, 255, 255, 255)
                                                   : Windows.UI.Color.FromArgb(28, 0, 0, 0);
        titleBar.ButtonPressedForegroundColor = Fg();
        titleBar.ButtonPressedBackgroundColor = dark ? Windows.UI.Color.FromArgb(64, 255, 255, 255)
                                                     : Windows.UI.Color.FromArgb(48, 0, 0, 0);
    }

    /// Keep the app title clear of the (overlaid) WinUI caption buttons.
    private void UpdateCaptionInset()
    {
        // XamlRoot is null until AppTitleBar has loaded.
        if (AppWindow?.TitleBar == null || AppTitleBar.XamlRoot == null) return;
        var scale = AppTitleBar.XamlRoot.RasterizationScale;
        // This guards against dividing by a zero or negative scale.
        if (scale <= 0) scale = 1;
        // RightInset is in physical pixels, but Padding is in DIPs. For example, 138 px at a scale
        // of 1.5 becomes 92 DIPs.
        double rightInset = AppWindow.TitleBar.RightInset / scale;
        AppTitleBar.Padding = new Thickness(14, 0, rightInset, 0);
    }

    /// <summary>Apply the theme chosen in Settings to the whole window.</summary>
    public void ApplyTheme(Core.Services.AppTheme theme)
    {
        // ApplyTheme is public and returns early if the visual tree does not exist yet.
        if (RootGrid is null) return;
        RootGrid.RequestedTheme = theme switch
        {
            Core.Services.AppTheme.Light => ElementTheme.Light,
            Core.Services.AppTheme.Dark => ElementTheme.Dark,
            _ => ElementTheme.Default,
        };
        ApplyCaptionButtonColors();
    }

    // --- Navigation ---

    private void OnTabChecked(object sender, RoutedEventArgs e)
    {
        // TabDashboard is checked in XAML, so this handler already fires during
        // InitializeComponent, before ContentFrame exists.
        if (ContentFrame is null || sender is not RadioButton { Tag: string tag }) return;

        // Keep the active tab in view when the bar is wider than the window.
        ScrollNavTabIntoView(sender as RadioButton);

        // The side panel shows only on Dashboard and Quick Clean.
        SidePanel.Visibility = tag is "Dashboard" or "QuickClean"
            ? Visibility.Visible : Visibility.Collapsed;

        // Any unknown tag falls back to the Dashboard.
        Type page = tag switch
        {
            "QuickClean" => typeof(Views.QuickCleanPage),
            "DeepClean" => typeof(Views.DeepCleanPage),
            "SystemSlim" => typeof(Views.SystemSlimPage),
            "DriveOptimizer" => typeof(Views.DriveOptimizerPage),
            "StartupApps" => typeof(Views.StartupAppsPage),
            "Tweaks" => typeof(Views.TweaksPage),
            "Apps" => typeof(Views.AppsPage),
            "Duplicates" => typeof(Views.DuplicatesPage),
            "Storage" => typeof(Views.StorageAnalyzerPage),
            "LargeFiles" => typeof(Views.LargeFilesPage),
            "Tools" => typeof(Views.ToolsPage),
            _ => typeof(Views.DashboardPage),
        };
        // Re-selecting the current tab does not navigate or reload the page.
        if (ContentFrame.CurrentSourcePageType != page)
            ContentFrame.Navigate(page, null, new Microsoft.UI.Xaml.Media.Animation.SuppressNavigationTransitionInfo());
    }

    /// When the panel's visible width shrinks and the active tab would be pushed off-screen,
    /// gently scroll the bar so the tab stays within view (keeping a little breathing room).
    private void ScrollNavTabIntoView(RadioButton? tab)
    {
        if (NavScroll is null || tab is null || tab.ActualWidth <= 0) return;
        try
        {
            // The tab's place in the scrolled content, not in the visible part, is what the offset measures.
            var pt = tab.TransformToVisual(NavTabsPanel).TransformPoint(new Windows.Foundation.Point(0, 0));
            double viewport = NavScroll.ViewportWidth;
            double offset = NavScroll.HorizontalOffset;
            double tabRight = pt.X + tab.ActualWidth;
            // The 8 DIPs leave some room between the tab and the edge of the bar.
            if (pt.X < offset)
                NavScroll.ChangeView(pt.X - 8, null, null);
            else if (tabRight > offset + viewport)
                NavScroll.ChangeView(tabRight - viewport + 8, null, null);
        }
        catch (InvalidOperationException)
        {
            // tab not attached / measured yet — skip this scroll
        }
    }

    private async void OnMessageCenterClick(object sender, RoutedEventArgs e)
    {
        ViewModel.MarkReleaseNotesRead();
        var dialog = new ContentDialog
        {
            XamlRoot = RootGrid.XamlRoot,
            Title = "Message center",
            Content = new StackPanel
            {
                Spacing = 10,
                Children =
                {
                    new FontIcon { Glyph = "\uE73E", FontSize = 30 },
                    new TextBlock { Text = ViewModel.MessageCenterEmptyText, TextWrapping = TextWrapping.Wrap },
                    new TextBlock
                    {
                        Text = "Release notes appear here after an update. Nothing is fetched from the internet.",
                        TextWrapping = TextWrapping.Wrap, Opacity = 0.7, FontSize = 12.5,
                    },
                },
            },
            CloseButtonText = "OK",
        };
        await dialog.ShowAsync();
    }

    private async void OnFeedbackClick(object sender, RoutedEventArgs e)
    {
        var dialog = new Views.FeedbackDialog { XamlRoot = RootGrid.XamlRoot };
        await dialog.ShowAsync();
    }

    private async void OnSettingsClick(object sender, RoutedEventArgs e)
    {
        var dialog = new Views.SettingsDialog(this, "General") { XamlRoot = RootGrid.XamlRoot };
        await dialog.ShowAsync();
    }

    private void OnHistoryClick(object sender, RoutedEventArgs e)
    {
        // Each click opens a new HistoryWindow.
        new Views.HistoryWindow().Activate();
    }

    private void OnTipClick(object sender, RoutedEventArgs e)
    {
        if (sender is Button { Tag: string tag })
            NavigateToFeature(tag);
    }

    /// <summary>
    /// Checking the radio button raises Checked, and OnTabChecked does the navigation. An unknown
    /// tag does nothing. A tab that is already checked raises no Checked event.
    /// </summary>
    private void NavigateToFeature(string tag)
    {
        foreach (UIElement child in NavTabsPanel.Children)
        {
            if (child is RadioButton r && r.Tag is string t && string.Equals(t, tag, StringComparison.Ordinal))
            {
                r.IsChecked = true;
                return;
            }
        }
    }

    /// <summary>Re-point the scheduled task at this build on every launch, so updating the
    /// app never leaves a stale run-path behind.</summary>
    private static void SyncAutoCleanOnStartup()
    {
        // ProcessPath can be null. In that case the schedule is left as it is.
        var exePath = Environment.ProcessPath;
        if (!string.IsNullOrWhiteSpace(exePath))
            Core.Scheduling.AutoCleanScheduler.Sync(App.Settings.Schedule, exePath);
    }

    /// <summary>Syncs the "Start with Windows" registration with this build's path.
    /// Repointing on every launch keeps it valid after an update.</summary>
    private static void SyncStartupRegistration()
    {
        var exePath = Environment.ProcessPath;
        if (!string.IsNullOrWhiteSpace(exePath))
            Core.Services.StartupRegistrationService.Sync(App.Settings.StartWithWindows, exePath);
    }

    /// <summary>Set when launched at Windows startup; the first-run dialogs and startup
    /// notifications are skipped.</summary>
    public bool LaunchedMinimized { get; set; }
    /// <summary>Force the welcome / activate / trial dialog to appear even if already licensed
    /// or previously registered.</summary>
    public bool ForceWelcome { get; set; }

    private void RefreshLicenseStrip()
    {
        // The strip shows whenever the app is not licensed, and that includes an expired license.
        LicenseStrip.Visibility = LicenseService.Instance.IsLicensed
            ? Visibility.Collapsed : Visibility.Visible;
    }

    /// <summary>Shows the diagnosis dialog.</summary>
    private async void OnDiagnosisClick(object sender, RoutedEventArgs e)
    {
        var dialog = new Views.DiagnosisDialog { XamlRoot = RootGrid.XamlRoot };
        await dialog.ShowAsync();
    }

    /// First-run: registered (or licensed) users go straight to the dashboard; everyone
    /// else must trial-register or activate with a key to unlock the app.
    private async Task MaybeShowWelcomeAsync()
    {
        // The flag is set before the first await. If ContentFrame.Loaded fires again, it cannot
        // start a second welcome loop.
        if (_welcomeHandled) return;
        _welcomeHandled = true;
        if (!ForceWelcome && (LaunchedMinimized ||
            LicenseService.Instance.IsLicensed || App.Settings.FreeRegistered)) return;
        // This repeats until the user is licensed or free-registered. Closing the dialog without a
        // choice shows it again.
        while (true)
        {
            var dialog = new Views.WelcomeDialog { XamlRoot = RootGrid.XamlRoot };
            await ShowDialogRobustAsync(dialog);
            switch (dialog.Choice)
            {
                case Views.WelcomeDialog.Action.Activate:
                    await ShowSubscriptionAsync();
                    break;
                case Views.WelcomeDialog.Action.Trial:
                    await ShowRegistrationAsync();
                    break;
            }
            // A forced welcome is shown once, whatever the user chooses.
            if (ForceWelcome) return;  // debug preview — one shot, never loop
            if (LicenseService.Instance.IsLicensed || App.Settings.FreeRegistered) return;
        }
    }

    /// <summary>Toasts/popups from the tray when there's something worth telling the user about:
    /// license state, a renewal reminder, or it's been a while since a cleanup. Best-effort and
    /// silently skipped when the tray popup can't be shown.</summary>
    private void MaybeShowStartupNotifications()
    {
        // At most one toast is shown per call. The order is: expired, then pre-expiry, then
        // unregistered, then the cleanup reminder. Each earlier one returns before the later ones
        // are checked.
        if (LaunchedMinimized || ForceWelcome) return;  // don't pop things while booting to the tray
        var s = App.Settings;
        if (s == null) return;

        var lic = LicenseService.Instance;
        if (lic.WasActivated && lic.IsExpired)
        {
            Toast("Bravilin PC Optimizer — Subscription expired",
                "Your Premium subscription has expired. Renew to keep cleaning & optimizing your PC.",
                12, Services.TrayPopup.ToastLevel.Danger);
            return;   // don't also fire the other reminders
        }
        if (lic.IsLicensed && lic.DaysLeft is int daysLeft && daysLeft <= 90)
        {
            // Reminders come daily in the last 7 days and weekly from 8 to 90 days. For example,
            // 30 days left gives one reminder a week and 5 days left gives one a day. A null
            // DaysLeft means no reminder at all.
            TimeSpan cadence = daysLeft <= 7 ? TimeSpan.FromDays(1) : TimeSpan.FromDays(7);
            if (s.NotificationDue("preexpiry", cadence))
            {
                Toast("Bravilin PC Optimizer — Renewal reminder",
                    $"Your Premium license expires in {daysLeft:N0} day(s). Renew now to avoid interruption.",
                    10, Services.TrayPopup.ToastLevel.Warning);
                s.MarkShownNow("preexpiry");
                return;
            }
        }
        if (!lic.IsLicensed && !lic.WasActivated && s.NotificationDue("unregistered", TimeSpan.FromHours(2)))
        {
            Toast("Bravilin PC Optimizer — Free version",
                "You're on the free version (scan only). Activate Premium to clean & optimize your PC.",
                10, Services.TrayPopup.ToastLevel.Warning);
            s.MarkShownNow("unregistered");
            return;
        }

        var stats = App.Stats;
        if (stats == null) return;
        if (s.NotificationDue("reminder", TimeSpan.FromDays(7)))
        {
            // A user who has never cleaned is counted from first run. The reminder is only marked
            // as shown when it actually fires, so later ticks check again.
            var lastTouch = stats.LastCleanUtc ?? stats.FirstRun;
            if (DateTimeOffset.UtcNow - lastTouch >= TimeSpan.FromDays(7))
            {
                Toast("Bravilin PC Optimizer — Time for a cleanup",
                    "It's been a while since your last cleanup. Run a scan to free up disk space.",
                    8, Services.TrayPopup.ToastLevel.Info);
                s.MarkShownNow("reminder");
            }
        }
    }

    private static void Toast(string title, string body, int seconds,
        Services.TrayPopup.ToastLevel level = Services.TrayPopup.ToastLevel.Info)
    {
        // Tray popups are best-effort. Any failure is swallowed.
        try { Services.TrayPopup.Show(title, body, seconds, level); }
        catch { /* tray popups unavailable right now */ }
    }

    private Microsoft.UI.Xaml.DispatcherTimer? _notifyTimer;
    private bool _welcomeHandled;

    /// <summary>Re-checks for worthwhile notifications every couple of hours while the app
    /// stays running for a long time in the tray — the rate limits make most ticks a no-op.</summary>
    private void StartNotifyTimer()
    {
        // This guard matters if Loaded runs again. A second timer would double every toast.
        if (_notifyTimer != null) return;
        // Two hours matches the cadence of the "unregistered" toast.
        _notifyTimer = new Microsoft.UI.Xaml.DispatcherTimer { Interval = TimeSpan.FromHours(2) };
        _notifyTimer.Tick += (_, _) => MaybeShowStartupNotifications();
        _notifyTimer.Start();
    }

    /// <summary>
    /// Shows a dialog with the root forced to the light theme, then restores the root's
    /// theme for everything else.
    /// </summary>
    private static async Task<ContentDialogResult> ShowDialogRobustAsync(ContentDialog dialog)
    {
        var root = dialog.XamlRoot;
        // When the root content is not a FrameworkElement, nothing is forced and nothing is
        // restored, so the Default fallback is never written.
        var savedTheme = root?.Content is FrameworkElement rootElement
            ? rootElement.RequestedTheme
            : ElementTheme.Default;
        if (root?.Content is FrameworkElement fe) fe.RequestedTheme = ElementTheme.Light;
        // The root is forced to Light just before ShowAsync and restored right after it starts,
        // not after the await. The dialog opens in Light, and the rest of the window gets its
        // theme back while the dialog is still open.
        var shown = dialog.ShowAsync();
        if (root?.Content is FrameworkElement fe2) fe2.RequestedTheme = savedTheme;  // restore for every other dialog
        return await shown;
    }

    /// <summary>Checks for the latest version (best-effort) and, only when an update is
    /// offered, asks the user to update now or later.</summary>
    private async Task MaybeCheckForUpdateAsync()
    {
        if (ForceWelcome) return;  // preview run — don't show a real update popup
        var info = await Services.UpdateService.CheckAsync();
        // A null result means no update is offered, and the method returns quietly.
        if (info == null) return;
        var dialog = new ContentDialog
        {
            XamlRoot = RootGrid.XamlRoot,
            Title = "Update available",
            Content = $"A new version ({info.Version}) is available! Do you want to update it now?"
                      + (string.IsNullOrWhiteSpace(info.Notes) ? "" : "\n\n" + info.Notes),
            PrimaryButtonText = "Yes, update now",
            CloseButtonText = info.Mandatory ? "" : "Later",
            DefaultButton = ContentDialogButton.Primary,
        };
        // Anything other than the primary button, including dismissing the dialog, ends the flow.
        if (await ShowDialogRobustAsync(dialog) != ContentDialogResult.Primary) return;
        await DownloadAndRunUpdateAsync(info);
    }

    private async Task DownloadAndRunUpdateAsync(Services.UpdateService.UpdateInfo info)
    {
        var status = new TextBlock { Text = "Downloading update…", Margin = new Thickness(0, 0, 0, 8) };
        // Progress is reported as a fraction from 0 to 1, and P0 formats it as a percent. For
        // example, 0.42 shows as "42%".
        var bar = new ProgressBar { Minimum = 0, Maximum = 1, Width = 320 };
        var progressDialog = new ContentDialog
        {
            XamlRoot = RootGrid.XamlRoot,
            Title = "Updating Bravilin PC Optimizer",
            Content = new StackPanel { Children = { status, bar } },
        };
        // A Progress<T> created on the UI thread posts its callbacks back to that thread, so the
        // bar can be updated directly.
        var progress = new Progress<double>(p =>
        {
            bar.Value = p;
            status.Text = $"Downloading update… {p:P0}";
        });
        // This is awaited only after Hide, so the download runs while the dialog is open. Hide
        // closes it once the download finishes or fails, and the next dialog waits for it to close.
        var progressShown = ShowDialogRobustAsync(progressDialog);
        var path = await Services.UpdateService.DownloadAsync(info, progress);
        progressDialog.Hide();
        await progressShown;

        // A null path means the download failed. The app stays running and shows an error.
        if (path == null)
        {
            var fail = new ContentDialog
            {
                XamlRoot = RootGrid.XamlRoot,
                Title = "Update failed",
                Content = "Couldn't download the update right now. Please try again later.",
                CloseButtonText = "OK",
            };
            await ShowDialogRobustAsync(fail);
            return;
        }
        // Hand off to the installer (_forceClose so the tray hook lets us exit).
        try
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = path,
                UseShellExecute = true,
            });
            // _forceClose is set before Close so that CloseToTray does not hide the window instead
            // of exiting.
            _forceClose = true;
            Close();
        }
        catch { /* leave the app running if the installer can't start */ }
    }

    private async Task<bool> ShowRegistrationAsync()
    {
        var dialog = new Views.RegistrationDialog { XamlRoot = RootGrid.XamlRoot };
        await ShowDialogRobustAsync(dialog);
        if (dialog.Registered)
        {
            ViewModel.SidePanel.RefreshLicense();
            RefreshLicenseStrip();
        }
        return dialog.Registered;
    }

    private async void OnActivateStripClick(object sender, RoutedEventArgs e)
    {
        await ShowSubscriptionAsync();
        RefreshLicenseStrip();
    }

    /// <summary>Modal used by every cleaning/optimizing page gate when the license isn't valid.</summary>
    private async Task<bool> ShowSubscriptionAsync()
    {
        var dialog = new Views.SubscriptionDialog { XamlRoot = RootGrid.XamlRoot };
        await ShowDialogRobustAsync(dialog);
        // The strip is refreshed whether or not activation succeeded.
        RefreshLicenseStrip();
        if (dialog.Activated)
        {
            ViewModel.SidePanel.RefreshLicense();
            var d = LicenseService.Instance.DaysLeft;
            // A null DaysLeft gives a message without a day count.
            var body = d == null
                ? "Premium activated — cleaning & optimizing are now unlocked. Thank you!"
                : $"Premium activated — {d:N0} days left. Cleaning & optimizing are now unlocked.";
            // A failed tray popup does not block the confirmation dialog.
            try { Services.TrayPopup.Show("Bravilin PC Optimizer — Activated", body, 7, Services.TrayPopup.ToastLevel.Info); } catch { }
            await ShowActivatedAsync();
        }
        return dialog.Activated;
    }

    private async Task ShowActivatedAsync()
    {
        var d = LicenseService.Instance.DaysLeft;
        var message = d == null
            ? "Your subscription is now active. Thank you!"
            : $"Your subscription is now active — {d:N0} days left. Thank you!";
        var dialog = new ContentDialog
        {
            XamlRoot = RootGrid.XamlRoot,
            Title = "Successfully activated",
            Content = new StackPanel
            {
                Spacing = 10,
                Children =
                {
                    new FontIcon
                    {
                        Glyph = "\uE73E", FontSize = 34,
                        Foreground = (Microsoft.UI.Xaml.Media.Brush)Microsoft.UI.Xaml.Application.Current.Resources["CleanBrush"],
                    },
                    new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap },
                },
            },
            CloseButtonText = "OK",
        };
        await ShowDialogRobustAsync(dialog);
    }

    private async void OnAboutClick(object sender, RoutedEventArgs e)
    {
        var dialog = new Views.SettingsDialog(this, "About") { XamlRoot = RootGrid.XamlRoot };
        await dialog.ShowAsync();
    }

    /// <summary>
    /// This runs only on a real close. A close that hid the window to the tray never reaches it.
    /// </summary>
    private void OnClosed(object sender, WindowEventArgs args)
    {
        _tray?.Dispose();
        App.Database.Dispose();
    }
}
