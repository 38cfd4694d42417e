using System;
using System.IO;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Markup;
using CleanSweep.Core.Data;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Models;
using CleanSweep.Core.Scheduling;
using CleanSweep.Core.Services;
using CleanSweep.App.Services;

namespace CleanSweep.App;

/// <summary>
/// Application entry point. Hosts the single shared <see cref="CleanSweepDatabase"/>,
/// <see cref="SettingsService"/> and <see cref="StatsService"/> instances and shows the
/// main window.
/// </summary>
public partial class App : Application
{
    private Window? _window;

    /// <summary>Shared application database.</summary>
    public static CleanSweepDatabase Database { get; private set; } = default!;

    /// <summary>Shared settings service.</summary>
    public static SettingsService Settings { get; private set; } = default!;

    /// <summary>Shared statistics service.</summary>
    public static StatsService Stats { get; private set; } = default!;

    /// <summary>The built-in rule catalog.</summary>
    public static RuleCatalog Catalog { get; private set; } = default!;

    /// <summary>
    /// Asks the shell (MainWindow) to navigate to a section tag.
    /// </summary>
    public static event Action<string>? NavigateTo;

    /// <summary>Navigate the app to the named section (e.g. "scan", "schedule", "boost").</summary>
    public static void RequestNavigate(string tag) => NavigateTo?.Invoke(tag);

    /// <summary>Brings the main window back from the tray (restore + foreground), on the UI thread.</summary>
    public void ActivateMainWindow()
    {
        // Capture the field before dispatching.
        var w = _window;
        if (w is null) return;
        // The restore is queued onto the window's dispatcher because the caller may be on another
        // thread; TryEnqueue's result is ignored, so a failed enqueue does nothing.
        w.DispatcherQueue.TryEnqueue(() =>
        {
            if (w is MainWindow main) main.RestoreFromTray();
        });
    }

    /// <summary>
    /// Entry-point constructor. Wraps startup in breadcrumbs so that every step leaves a line in
    /// %LOCALAPPDATA%\GeekwayOptimizer\startup.log no matter where a failure is thrown from.
    /// </summary>
    public App()
    {
        // This runs before InitializeComponent, so a failure while loading XAML resources still
        // leaves a first line in the log.
        Breadcrumb("App() start");
        InitializeComponent();
        UnhandledException += OnUnhandledException;
        // This catches exceptions from non-UI threads, which the XAML UnhandledException event
        // above does not see; it only logs them.
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
            Breadcrumb($"AppDomain unhandled: {e.ExceptionObject}");
        Breadcrumb("App() done");
    }

    protected override void OnLaunched(LaunchActivatedEventArgs args)
    {
        try
        {
        Breadcrumb("OnLaunched start");
        // Headless elevated worker: no DB, no window.
        var argv = Environment.GetCommandLineArgs();
        // The elevated check comes before every other branch and before any database is opened, so
        // the helper never touches shared state.
        if (ElevatedRunner.IsElevatedInvocation(argv, out var actionFile))
        {
            ElevatedRunner.Execute(actionFile!);
            // Exit is called explicitly because no window is ever activated on this path, and the
            // process would otherwise keep running with no UI.
            Environment.Exit(0);
            return;
        }
        // Headless scheduled run (Task Scheduler path): do the AutoClean sweep and exit, with no window.
        if (argv.Any(a => string.Equals(a, "--autoclean", StringComparison.OrdinalIgnoreCase)))
        {
            RunAutoCleanHeadless();
            Environment.Exit(0);
            return;
        }
        // Hidden diagnostic hook: show a test toast and exit, so headless renders can capture the popup.
        if (argv.Any(a => string.Equals(a, "--testpopup", StringComparison.OrdinalIgnoreCase)))
        {
            TrayPopup.Show("Bravilin PC Optimizer — AutoClean",
                "512 MB of junk cleaned in 8 sec\nTotal 3.31 GB of junk cleaned",
                timeoutSeconds: 6, level: TrayPopup.ToastLevel.Info);
            Environment.Exit(0);
            return;
        }

        // These statics are assigned here rather than in the constructor, so nothing may read them
        // before OnLaunched reaches this point.
        Database = new CleanSweepDatabase(null);
        Settings = new SettingsService(Database);
        Stats = new StatsService(Database);
        Catalog = RuleCatalog.LoadDefault();

        // Resolve the UI language BEFORE any window/page exists — pages bind to the
        // freshly loaded string table during their first construction.
        LocalizationService.Initialize(Settings.Language);
        Breadcrumb("services ready");

        // `--welcome` forces the activation screen. `--minimized` starts the app in the tray
        // instead of showing the window; it is applied after Activate().
        var minimized = argv.Any(a => string.Equals(a, "--minimized", StringComparison.OrdinalIgnoreCase));
        var mainWindow = new MainWindow
        {
            LaunchedMinimized = minimized,
            ForceWelcome = argv.Any(a => string.Equals(a, "--welcome", StringComparison.OrdinalIgnoreCase))
        };
        _window = mainWindow;
        Breadcrumb("MainWindow created");
        // Activate runs before StartMinimizedToTray, so the window exists before it is hidden into
        // the tray.
        mainWindow.Activate();
        Breadcrumb("window activated");
        if (minimized)
        {
            mainWindow.StartMinimizedToTray();
        }
        }
        catch (Exception ex)
        {
            Breadcrumb($"OnLaunched FAILED: {ex}");
            // Last-resort user-visible signal: native MessageBox — no WinUI deps involved.
            try
            {
                // 0x10 selects the error icon. The box blocks until it is dismissed, so the exit
                // code 1 is set only after the user closes it.
                MessageBoxW(IntPtr.Zero,
                    "Bravilin PC Optimizer couldn't start.\n\n" + ex.Message +
                    "\n\nDetails were saved to:\n%LOCALAPPDATA%\\RalreRio\\startup.log",
                    "Bravilin PC Optimizer — startup error", 0x10 /* MB_ICONERROR */);
            }
            catch
            {
                // Even this has to survive a process that only just failed to initialize.
            }
            // Exit code 1 lets a launcher such as Task Scheduler tell a failed start apart from
            // the 0 used by every headless path.
            Environment.Exit(1);
        }
    }

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
    private static extern int MessageBoxW(IntPtr hWnd, string text, string caption, uint type);

    private static void Breadcrumb(string step)
    {
        // Every error is swallowed, because a breadcrumb must never be the thing that breaks
        // startup; a lost line is the only cost.
        try{
            var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),"RalreRio");
            Directory.CreateDirectory(dir);
            File.AppendAllText(Path.Combine(dir,"startup.log"),$"{DateTime.Now:O}\t{step}{Environment.NewLine}");
        }catch{}
    }

    /// <summary>
    /// The scheduled AutoClean sweep: services only — no window, tray or UI. Runs the AutoClean
    /// cycle, records the operations, writes autoclean.log and shows a short toast with the result.
    /// </summary>
    private static void RunAutoCleanHeadless()
    {
        // The headless path skips OnLaunched's setup, so it builds its own services here, and this
        // runner depends on them.
        Database = new CleanSweepDatabase(null);
        Settings = new SettingsService(Database);
        Stats = new StatsService(Database);
        Catalog = RuleCatalog.LoadDefault();

        // Bail silently if the schedule is off or the license has lapsed.
        if (!Settings.Schedule.Enabled) return;

        // Headless launch: hydrate the licence cache so IsLicensed reflects the stored licence.
        LicenseService.Instance.RestoreFromCache();
        // The cache is restored first so that this check sees the stored licence; an unlicensed
        // install exits without a log line or toast.
        if (!LicenseService.Instance.IsLicensed) return;

        // TickCount64 is monotonic, so a clock change during the sweep cannot make the elapsed
        // time negative.
        long cleanStartMs = Environment.TickCount64;
        var result = AutoCleanRunner.Run(Catalog, Settings, Stats);
        // The elapsed time is rounded down to whole seconds and floored at 1, so a sweep that
        // takes 400 ms is reported as "1 sec" rather than "0 sec".
        int cleanElapsedSec = Math.Max(1, (int)((Environment.TickCount64 - cleanStartMs) / 1000L));

        // Operations are stored only when the runner produced a history row and a log; a HistoryId
        // of 0 or less means there is no parent row to attach them to.
        if (result.HistoryId > 0 && result.Log is not null)
        {
            Database.InsertOperations(result.HistoryId, result.Log);
            // The checkpoint runs before the process exits, which happens right after this method
            // returns.
            Database.Checkpoint();
        }

        // This small log is the evidence an AutoClean cycle happened.
        try
        {
            Directory.CreateDirectory(StatsService.LogDirectory);
            File.AppendAllText(Path.Combine(StatsService.LogDirectory, "autoclean.log"),
                $"{DateTimeOffset.UtcNow:O}\t{result.Message}{Environment.NewLine}");
        }
        catch { }

        // The toast is shown regardless of deleted>0, so a dry cycle is reported too; the
        // Notifications setting can turn it off.
        if (!Settings.ShowToasts) return;
        try
        {
            string freed = CleanSweep.Core.Formatting.ByteFormatter.Format(result.BytesFreed);
            string lifetime = CleanSweep.Core.Formatting.ByteFormatter.Format(Stats.LifetimeBytesFreed);
            string toast = result.Deleted > 0
                ? $"{freed} of junk cleaned in {cleanElapsedSec} sec\nTotal {lifetime} of junk cleaned"
                : "AutoClean ran — no junk to remove this time.";
            TrayPopup.Show("Bravilin PC Optimizer — AutoClean", toast,
                timeoutSeconds: 7, level: TrayPopup.ToastLevel.Info);
        }
        catch { }
    }

    private void OnUnhandledException(object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
    {
        try
        {
            Directory.CreateDirectory(StatsService.LogDirectory);
            File.AppendAllText(Path.Combine(StatsService.LogDirectory, "crash.log"),
                $"{DateTimeOffset.UtcNow:O}\t{e.Message}\t{e.Exception}{Environment.NewLine}");
        }
        catch
        {
            // Never let logging crash the app further.
        }
        // Marking the exception handled keeps the process running after a UI-thread exception; the
        // failure survives only as a line in crash.log.
        e.Handled = true;
    }
}
