/*
 * Lists installed programs off the UI thread, keeps the full list in memory, and fills a bindable
 * row collection that is filtered by a case-insensitive substring match on name or publisher.
 * LoadAsync fetches the list in the background, then posts the list swap, the filtering and the
 * headline update to the dispatcher captured at construction. Changing Filter re-runs the filter
 * on the cached list without fetching again. LaunchUninstaller splits the stored uninstall command
 * into an executable and its arguments and starts it through the shell. WatchUntilRemovedAsync
 * then polls for the named entry to vanish and reloads when it does or when its time budget runs
 * out.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using CleanSweep.Core.Formatting;
using CleanSweep.Core.Management;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Dispatching;

namespace CleanSweep.App.ViewModels;

/// <summary>One installed program row for binding.</summary>
public sealed partial class InstalledAppRow : ObservableObject
{
    public required InstalledApp App { get; init; }

    public string Name => App.Name;
    /// <summary>
    /// A blank or whitespace publisher shows an em dash; Version uses the same rule, and SizeText
    /// does so for a size of zero or less.
    /// </summary>
    public string Publisher => string.IsNullOrWhiteSpace(App.Publisher) ? "—" : App.Publisher;
    public string Version => string.IsNullOrWhiteSpace(App.Version) ? "—" : App.Version;
    public string SizeText => App.EstimatedBytes > 0 ? ByteFormatter.Format(App.EstimatedBytes) : "—";
}

public sealed partial class AppsViewModel : ObservableObject
{
    /// <summary>
    /// Captured on the constructing thread; when that thread has no dispatcher queue this is null
    /// and Post runs actions inline.
    /// </summary>
    private readonly DispatcherQueue? _dispatcher = DispatcherQueue.GetForCurrentThread();

    public ObservableCollection<InstalledAppRow> Rows { get; } = [];

    [ObservableProperty] private string headline = "Installed programs on this PC.";
    [ObservableProperty] private string filter = "";
    [ObservableProperty] private bool isBusy;

    /// <summary>
    /// Unfiltered snapshot from the last load; Rows is rebuilt from it on each filter change.
    /// </summary>
    private List<InstalledApp> _all = [];

    public async Task LoadAsync()
    {
        // Re-entry guard: a call made while a load is in flight returns at once without loading.
        if (IsBusy) return;
        IsBusy = true;
        try
        {
            var apps = await Task.Run(InstalledAppsService.ListApps);
            // Rows and Headline are bound to the UI, so they are changed on the dispatcher thread.
            Post(() =>
            {
                _all = apps.ToList();
                ApplyFilter();
                Headline = $"{_all.Count:N0} programs installed.";
            });
        }
        finally
        {
            IsBusy = false;
        }
    }

    private void ApplyFilter()
    {
        Rows.Clear();
        // A filter of only whitespace shows every row; a filter of "  ado " matches "Adobe Reader"
        // by name or by publisher, ignoring case.
        var q = Filter.Trim();
        foreach (var a in _all)
        {
            if (q.Length > 0
                && !a.Name.Contains(q, StringComparison.OrdinalIgnoreCase)
                && !a.Publisher.Contains(q, StringComparison.OrdinalIgnoreCase))
                continue;
            Rows.Add(new InstalledAppRow { App = a });
        }
    }

    /// <summary>
    /// Polls the installed programs until the entry disappears (uninstaller finished)
    /// or a time budget elapses, then refreshes the list.
    /// </summary>
    public async Task WatchUntilRemovedAsync(string name)
    {
        const int ticks = 40;                 // ~2 minutes
        for (var i = 0; i < ticks; i++)
        {
            // The delay comes before each check, so even an entry removed at once is seen only
            // after three seconds.
            await Task.Delay(3000);
            bool stillThere;
            try
            {
                // A listing failure counts as still present, so a passing error keeps the loop
                // polling instead of ending it early.
                stillThere = await Task.Run(() =>
                    InstalledAppsService.ListApps().Any(a =>
                        string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase)));
            }
            catch { stillThere = true; }

            if (!stillThere)
            {
                await LoadAsync();
                return;
            }
        }
        // Timed out — refresh anyway so the view reflects the current state.
        await LoadAsync();
    }

    /// <summary>Start the program's uninstaller. Returns false when we can't launch it.</summary>
    public bool LaunchUninstaller(InstalledAppRow row)
    {
        if (!row.App.CanUninstall) return false;

        var cmd = row.App.UninstallCommand.Trim();
        // Split the first token (the executable) from its arguments, honouring quotes.
        string file, args;
        if (cmd.StartsWith('"'))
        {
            var end = cmd.IndexOf('"', 1);
            if (end < 0) { file = cmd.Trim('"'); args = ""; }
            else { file = cmd.Substring(1, end - 1); args = cmd[(end + 1)..].Trim(); }
        }
        else
        {
            // An unquoted command's program runs to the first ".exe", since paths with spaces often
            // lack quotes, else to the first space.
            var exe = cmd.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            var end = exe > 0 ? exe + 4 : cmd.IndexOf(' ');
            if (end < 0) { file = cmd; args = ""; }
            else { file = cmd[..end]; args = cmd[end..].Trim(); }
        }

        try
        {
            // With UseShellExecute the shell resolves the target; any start failure makes the
            // method return false.
            Process.Start(new ProcessStartInfo { FileName = file, Arguments = args, UseShellExecute = true });
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Generated change hook for the filter property, so every edit rebuilds Rows at once.
    /// </summary>
    partial void OnFilterChanged(string value) => ApplyFilter();

    private void Post(Action action)
    {
        if (_dispatcher is null || _dispatcher.HasThreadAccess) { action(); return; }
        _dispatcher.TryEnqueue(() => action());
    }
}
