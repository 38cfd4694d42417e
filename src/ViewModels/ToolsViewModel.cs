/*
 * Backs a tools page that runs Windows maintenance jobs: a Defender quick scan, a folder-size tree
 * of a drive, winget upgrades, Appx package removal, service start and stop, orphaned
 * uninstall-key cleanup and hosts-file editing. Each job follows the same path. IsBusy is raised,
 * the service call runs on a worker thread through Task.Run, and after the await the results are
 * copied into an observable collection and summarized in Status. The scan, upgrade, remove,
 * toggle, clean and save actions first await LicenseGate and stop with a status message when it
 * fails. IsBusy is cleared in a finally block, so a throwing service call still leaves the page
 * usable.
 */
using System.Collections.ObjectModel;
using CleanSweep.App.Services;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CleanSweep.Core.Management;
using CleanSweep.Core.Security;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Dispatching;

namespace CleanSweep.App.ViewModels;

public sealed partial class ToolsViewModel : ObservableObject
{
    /// <summary>
    /// Captured on the constructing thread so Post can marshal progress updates back to it.
    /// GetForCurrentThread yields null on a thread without a dispatcher queue, and Post allows for
    /// that.
    /// </summary>
    private readonly DispatcherQueue _dispatcher = DispatcherQueue.GetForCurrentThread();

    [ObservableProperty] private string headline = "Advanced system tools";
    [ObservableProperty] private string status = "Select a tool from the list.";
    [ObservableProperty] private bool isBusy;
    [ObservableProperty] private string selectedTool = "Malware";

    public ObservableCollection<string> TreemapRows { get; } = new();
    public ObservableCollection<WingetPackage> Updates { get; } = new();
    public ObservableCollection<AppxPackage> Bloatware { get; } = new();
    public ObservableCollection<AppxPackage> UwpApps { get; } = new();
    public ObservableCollection<WindowsServiceEntry> ServiceRows { get; } = new();
    public ObservableCollection<RegistryIssue> RegistryIssues { get; } = new();
    [ObservableProperty] private string hostsText = "";
    [ObservableProperty] private string treemapDrive = "C:\\";

    /// <summary>
    /// Set only while ScanTreemapAsync runs. Its token is shared by the worker task and the
    /// analyzer, and the source is disposed and nulled when the scan ends.
    /// </summary>
    private CancellationTokenSource? _cts;

    public async Task RunMalwareScanAsync()
    {
        // A failed license check returns before IsBusy is set, so the finally block is never
        // entered and nothing needs resetting.
        if (!await LicenseGate.EnsureLicensedAsync()) { Status = "Subscription required."; return; }
        IsBusy = true;
        Status = "Running Windows Defender quick scan…";
        try
        {
            var result = await Task.Run(DefenderScanner.QuickScan);
            Status = result.Message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task ScanTreemapAsync()
    {
        // Refuses to start a second treemap scan while a tool job is running, since a new scan
        // would replace _cts.
        if (IsBusy) return;
        _cts = new CancellationTokenSource();
        IsBusy = true;
        TreemapRows.Clear();
        try
        {
            // Analyze runs on the worker thread and reports progress strings through Post, so
            // Status changes on the UI thread. Flatten is an iterator, so only its tree argument
            // is computed inside Task.Run. The tree is turned into text lazily by the foreach
            // below, on the calling thread.
            var lines = await Task.Run(() => Flatten(DiskTreemapEngine.Analyze(TreemapDrive, _cts.Token, p => Post(() => Status = p)), 0), _cts.Token);
            foreach (var line in lines)
                TreemapRows.Add(line);
            Status = $"Treemap scan complete — {TreemapRows.Count} folders.";
        }
        catch (OperationCanceledException)
        {
            // Reached when the token is cancelled, whether Task.Run sees it before starting or
            // Analyze throws during the walk.
            Status = "Treemap scan cancelled.";
        }
        finally
        {
            IsBusy = false;
            _cts?.Dispose();
            _cts = null;
        }
    }

    /// <summary>
    /// Walks the tree depth first, emitting each node before its children and indenting two spaces
    /// per level. For example, a root, its child and a grandchild produce lines with 0, 2 and 4
    /// leading spaces.
    /// </summary>
    private static IEnumerable<string> Flatten(TreemapNode node, int depth)
    {
        string indent = new string(' ', depth * 2);
        yield return $"{indent}{node.Name} — {ByteFormatter.Format(node.Bytes)}";
        foreach (var child in node.Children)
        foreach (var line in Flatten(child, depth + 1))
            yield return line;
    }

    public async Task LoadUpdatesAsync()
    {
        IsBusy = true;
        Updates.Clear();
        try
        {
            var list = await Task.Run(WingetService.ListUpgradable);
            // Only packages flagged HasUpdate are shown, whatever else ListUpgradable returns.
            foreach (var pkg in list.Where(p => p.HasUpdate))
                Updates.Add(pkg);
            // The availability check runs after listing, so an empty list is reported either as
            // zero updates or as winget being absent.
            Status = WingetService.IsAvailable() ? $"{Updates.Count} update(s) available via winget." : "winget not found — install App Installer from Microsoft Store.";
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task UpgradeAllAsync()
    {
        if (!await LicenseGate.EnsureLicensedAsync()) { Status = "Subscription required."; return; }
        IsBusy = true;
        try
        {
            var (ok, message) = await Task.Run(WingetService.UpgradeAll);
            Status = message;
            // A successful upgrade reloads the list, so packages no longer flagged HasUpdate
            // disappear.
            if (ok) await LoadUpdatesAsync();
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task LoadBloatwareAsync()
    {
        IsBusy = true;
        Bloatware.Clear();
        try
        {
            var list = await Task.Run(AppxDebloatService.ListBloatware);
            foreach (var pkg in list)
                Bloatware.Add(pkg);
            Status = $"{Bloatware.Count} suggested bloatware package(s).";
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task RemoveBloatwareAsync(AppxPackage package)
    {
        if (!await LicenseGate.EnsureLicensedAsync()) { Status = "Subscription required."; return; }
        IsBusy = true;
        try
        {
            var (ok, message) = await Task.Run(() => AppxDebloatService.Remove(package.PackageFullName));
            Status = message;
            // Only a successful removal drops the row, so a failed one stays listed with the
            // service's message in Status.
            if (ok) Bloatware.Remove(package);
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task LoadUwpAsync()
    {
        IsBusy = true;
        UwpApps.Clear();
        try
        {
            var list = await Task.Run(AppxDebloatService.ListUserPackages);
            // Sorted by Name here, while the bloatware list keeps the order the service returns.
            foreach (var pkg in list.OrderBy(p => p.Name))
                UwpApps.Add(pkg);
            Status = $"{UwpApps.Count} installed Store/UWP app(s).";
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task RemoveUwpAsync(AppxPackage package)
    {
        if (!await LicenseGate.EnsureLicensedAsync()) { Status = "Subscription required."; return; }
        IsBusy = true;
        try
        {
            var (ok, message) = await Task.Run(() => AppxDebloatService.Remove(package.PackageFullName));
            Status = message;
            if (ok) UwpApps.Remove(package);
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task LoadServicesAsync()
    {
        IsBusy = true;
        ServiceRows.Clear();
        try
        {
            var list = await Task.Run(WindowsServiceManager.List);
            foreach (var svc in list)
                ServiceRows.Add(svc);
            Status = $"{ServiceRows.Count} services listed.";
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task ToggleServiceAsync(WindowsServiceEntry entry, bool run)
    {
        if (!await LicenseGate.EnsureLicensedAsync()) { Status = "Subscription required."; return; }
        IsBusy = true;
        try
        {
            // run selects Start when true and Stop when false, both keyed by the service Name.
            var (ok, message) = await Task.Run(() => run ? WindowsServiceManager.Start(entry.Name) : WindowsServiceManager.Stop(entry.Name));
            Status = message;
            // On success every service is reloaded so the changed state shows.
            if (ok) await LoadServicesAsync();
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task ScanRegistryAsync()
    {
        IsBusy = true;
        RegistryIssues.Clear();
        try
        {
            // Passes CancellationToken.None, so a registry scan runs to completion once started.
            var issues = await Task.Run(() => RegistryCleanerEngine.Scan(CancellationToken.None));
            foreach (var issue in issues)
                RegistryIssues.Add(issue);
            Status = $"{RegistryIssues.Count} orphaned uninstall key(s) found.";
        }
        finally
        {
            IsBusy = false;
        }
    }

    public async Task CleanRegistryAsync()
    {
        // With nothing listed it returns silently, before any license prompt.
        if (RegistryIssues.Count == 0) return;
        if (!await LicenseGate.EnsureLicensedAsync()) { Status = "Subscription required."; return; }
        IsBusy = true;
        try
        {
            // Clean gets a List copy of the listed issues and returns how many keys it deleted.
            // The collection is then cleared whatever that count is.
            var removed = await Task.Run(() => RegistryCleanerEngine.Clean(RegistryIssues.ToList()));
            Status = $"Removed {removed} orphaned registry key(s).";
            RegistryIssues.Clear();
        }
        finally
        {
            IsBusy = false;
        }
    }

    public void LoadHosts()
    {
        // Reads on the calling thread and replaces the editor text wholesale.
        HostsText = HostsFileService.Read();
    }

    public async Task SaveHostsAsync()
    {
        if (!await LicenseGate.EnsureLicensedAsync()) { Status = "Subscription required."; return; }
        IsBusy = true;
        try
        {
            // The success flag is discarded, so Status shows the service's message in either case.
            var (_, message) = await Task.Run(() => HostsFileService.Save(HostsText));
            Status = message;
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Runs the action inline when already on the UI thread or when no dispatcher was captured, and
    /// otherwise queues it. The result of TryEnqueue is not checked.
    /// </summary>
    private void Post(Action action)
    {
        if (_dispatcher is null || _dispatcher.HasThreadAccess)
        {
            action();
            return;
        }
        _dispatcher.TryEnqueue(() => action());
    }
}
