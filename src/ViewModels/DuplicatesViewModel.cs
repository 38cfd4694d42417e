/*
 * Drives a duplicate-file review screen. ScanAsync runs the engine scan on a worker thread, posts
 * each visited path back through the captured dispatcher, then builds one row per found group and
 * gives each a default keeper. ShowGroup and SetKeeper read and write the shared keeper
 * dictionary, which GetRemovalPlan and RemoveDuplicatesAsync later use to decide which copies go.
 * A scan will not start while IsBusy is held by a removal. After a successful removal, stats and
 * per-file logs are recorded and all review state is cleared.
 */
using System.Collections.ObjectModel;
using CleanSweep.App.Services;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// View model for the duplicate-file finder. Group rows show every identical copy
/// so the keeper can be re-picked before anything is removed.
/// Scanning stays free; removing duplicates requires an active license.
/// </summary>
public sealed partial class DuplicatesViewModel : ObservableObject
{
    /// <summary>
    /// Captured on the constructing thread so Post can marshal progress back to it.
    /// GetForCurrentThread returns null on a thread without a queue, and Post handles that by
    /// running the action inline.
    /// </summary>
    private readonly Microsoft.UI.Dispatching.DispatcherQueue _dispatcher =
        Microsoft.UI.Dispatching.DispatcherQueue.GetForCurrentThread();
    /// <summary>
    /// Non-null only while a scan runs. A second ScanAsync call cancels through it, and the scan's
    /// finally block disposes and clears it.
    /// </summary>
    private CancellationTokenSource? _scanCts;
    private CancellationTokenSource? _removeCts;

    public DuplicatesViewModel()
    {
    }

    public ObservableCollection<DuplicateGroupRow> Groups { get; } = [];

    /// <summary>File rows for the currently selected group; the keeper is highlighted.</summary>
    public ObservableCollection<DuplicateFileDetail> FileDetails { get; } = [];

    /// <summary>Per-group keeper choice (the copy that will be kept when the group is removed).</summary>
    private readonly Dictionary<DuplicateGroupRow, string> _keepers = new();

    [ObservableProperty] private string headline = "Find duplicate files in Downloads, Documents, and media folders.";
    [ObservableProperty] private string helperText = "Scans by exact file content (SHA-256), not file name or size alone.";

    [ObservableProperty] private bool isScanning;
    [ObservableProperty] private bool isBusy;
    [ObservableProperty] private string currentPath = "";
    [ObservableProperty] private bool hasGroups;

    [ObservableProperty] private string detailTitle = "Select a duplicate group to review";

    /// <summary>
    /// Set by the view through SetSelectedGroup. SetKeeper refreshes FileDetails only when the
    /// changed group is this exact instance.
    /// </summary>
    private DuplicateGroupRow? _selectedGroup;

    /// <summary>Scans for duplicate files of at least <paramref name="minBytes"/>; a second call cancels a running scan.</summary>
    public async Task ScanAsync(long minBytes)
    {
        // A call during a scan acts as a cancel toggle: it signals the token and returns at once,
        // and the running call's finally block resets the state.
        if (IsScanning)
        {
            _scanCts?.Cancel();
            return;
        }
        // IsBusy without IsScanning means a removal is in progress, so the scan request is
        // ignored.
        if (IsBusy)
        {
            return;
        }

        _scanCts = new CancellationTokenSource();
        var token = _scanCts.Token;

        IsBusy = true;
        IsScanning = true;
        // Old rows and keepers are dropped before scanning so no stale group can be removed
        // against new results.
        Groups.Clear();
        FileDetails.Clear();
        _keepers.Clear();
        HasGroups = false;

        try
        {
            // The token reaches both the engine and Task.Run, and cancellation surfaces as the
            // OperationCanceledException caught below. The progress callback runs on the worker,
            // so it posts the CurrentPath update to the UI thread.
            var found = await Task.Run(
                () => DuplicateFinderEngine.Scan(minBytes, path => Post(() => CurrentPath = path), token),
                token);

            long recoverable = 0;
            foreach (var g in found)
            {
                // The headline total is the sum of each group's Wasted value; groups wasting 10 MB
                // and 4 MB report 14 MB recoverable.
                recoverable += g.Wasted;
                var row = new DuplicateGroupRow
                {
                    Summary = $"{g.Paths.Count} identical copies · {ByteFormatter.Format(g.Size)} each · "
                              + $"{ByteFormatter.Format(g.Wasted)} recoverable · hash {g.HashShort}",
                    Group = g,
                };
                Groups.Add(row);
                // The engine's default keeper, which the user can override later through
                // SetKeeper.
                _keepers[row] = DuplicateFinderEngine.PickKeeper(g.Paths);
            }

            HasGroups = Groups.Count > 0;
            Headline = Groups.Count == 0
                ? "No duplicate files found above the threshold."
                : $"{Groups.Count:N0} duplicate group(s) · up to {ByteFormatter.Format(recoverable)} recoverable.";
            if (Groups.Count > 0)
            {
                // Fills the detail pane with the first group. It does not set _selectedGroup, so
                // SetKeeper will not refresh this list until the view reports a selection.
                ShowGroup(Groups[0]);
            }
        }
        catch (OperationCanceledException)
        {
            Headline = "Scan cancelled.";
        }
        finally
        {
            IsBusy = false;
            IsScanning = false;
            CurrentPath = "";
            _scanCts?.Dispose();
            _scanCts = null;
        }
    }

    /// <summary>Shows every copy in a group; the keeper is highlighted in the detail list.</summary>
    public void ShowGroup(DuplicateGroupRow? row)
    {
        FileDetails.Clear();
        if (row is null)
        {
            DetailTitle = "Select a duplicate group to review";
            return;
        }

        // Falls back to the engine's choice when the group has no entry, then stores that choice
        // so later plan and removal calls agree with what is displayed.
        var keeper = _keepers.GetValueOrDefault(row) ?? DuplicateFinderEngine.PickKeeper(row.Group.Paths);
        _keepers[row] = keeper;
        DetailTitle = $"{row.Group.Paths.Count} identical files — pick which copy to keep";
        // Sorted case-insensitively for display. Keeper matching also ignores case, which is
        // consistent with the plan and removal code.
        foreach (var path in row.Group.Paths.OrderBy(p => p, StringComparer.OrdinalIgnoreCase))
        {
            FileDetails.Add(new DuplicateFileDetail
            {
                Path = path,
                IsKeeper = string.Equals(path, keeper, StringComparison.OrdinalIgnoreCase),
            });
        }
    }

    /// <summary>Marks which copy of a group will be kept when it is removed.</summary>
    public void SetKeeper(DuplicateGroupRow row, string path)
    {
        _keepers[row] = path;
        // Only the visible list needs an in-place refresh. Other groups read the new keeper from
        // the dictionary the next time ShowGroup runs.
        if (GroupListSelectionMatches(row))
        {
            foreach (var detail in FileDetails)
            {
                detail.IsKeeper = string.Equals(detail.Path, path, StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    public void SetSelectedGroup(DuplicateGroupRow? row) => _selectedGroup = row;

    private bool GroupListSelectionMatches(DuplicateGroupRow row) => ReferenceEquals(_selectedGroup, row);

    /// <summary>The doomed copies in the checked groups: (groups, files, bytes). Used for the confirm dialog.</summary>
    public (int Groups, int Files, long Bytes) GetRemovalPlan()
    {
        var doomed = new List<string>();
        long bytes = 0;
        foreach (var g in Groups.Where(g => g.IsSelected))
        {
            var keeper = _keepers.GetValueOrDefault(g) ?? DuplicateFinderEngine.PickKeeper(g.Group.Paths);
            foreach (var p in g.Group.Paths)
            {
                if (!string.Equals(p, keeper, StringComparison.OrdinalIgnoreCase))
                {
                    doomed.Add(p);
                    // Each non-keeper copy adds the group's full Size. For example, three 2 MB
                    // copies with one keeper give 2 files and 4 MB.
                    bytes += g.Group.Size;
                }
            }
        }

        return (Groups.Count(g => g.IsSelected), doomed.Count, bytes);
    }

    /// <summary>
    /// Deletes the non-keeper copies in every checked group — to the recycle bin when enabled in settings — and records it.
    /// Returns (ok, message). Gated on an active license.
    /// </summary>
    public async Task<(bool Ok, string Message)> RemoveDuplicatesAsync()
    {
        var selected = Groups.Where(g => g.IsSelected).ToList();
        if (selected.Count == 0)
        {
            return (false, "Select at least one duplicate group to remove.");
        }

        // Checked after the empty-selection test, so an empty selection returns without a license
        // prompt.
        if (!await LicenseGate.EnsureLicensedAsync())
        {
            return (false, "Subscription required to remove duplicates. Scanning stays free.");
        }

        var toRemove = new List<string>();
        foreach (var g in selected)
        {
            var keeper = _keepers.GetValueOrDefault(g) ?? DuplicateFinderEngine.PickKeeper(g.Group.Paths);
            toRemove.AddRange(g.Group.Paths.Where(p => !string.Equals(p, keeper, StringComparison.OrdinalIgnoreCase)));
        }
        // Covers selected groups that yield no path differing from their keeper.
        if (toRemove.Count == 0)
        {
            return (false, "Nothing to remove in the selected groups.");
        }

        _removeCts = new CancellationTokenSource();
        IsBusy = true;
        try
        {
            // Read once and passed both to the delete and to the stats record, so the record
            // matches the mode actually used.
            var recycle = App.Settings.UseRecycleBin;
            var result = await Task.Run(
                () => CleanEngine.DeleteFiles(toRemove, recycle, _removeCts.Token));

            // Records the totals first, because the returned id keys the per-file log rows
            // inserted next; the checkpoint follows those inserts.
            var cleanId = App.Stats.RecordClean("Duplicates", result.BytesFreed, result.Deleted,
                result.Skipped, recycle);
            App.Database.InsertOperations(cleanId, result.Log);
            App.Database.Checkpoint();

            Headline = $"Removed {result.Deleted:N0} duplicate(s) · {ByteFormatter.Format(result.BytesFreed)} freed.";
            QuickCleanViewModel.RaiseCleaned();
            // The removed paths no longer exist, so all group, detail and keeper state is
            // discarded rather than kept for review.
            Groups.Clear();
            FileDetails.Clear();
            _keepers.Clear();
            HasGroups = false;
            return (true, Headline);
        }
        catch (OperationCanceledException)
        {
            return (false, "Remove cancelled.");
        }
        catch (Exception ex)
        {
            return (false, "Could not finish removing duplicates: " + ex.Message);
        }
        finally
        {
            IsBusy = false;
            _removeCts?.Dispose();
            _removeCts = null;
        }
    }

    private void Post(Action action)
    {
        // Runs inline when already on the UI thread or when no dispatcher was captured. Otherwise
        // the action is queued, and the TryEnqueue result is ignored.
        if (_dispatcher is null || _dispatcher.HasThreadAccess)
        {
            action();
            return;
        }
        _dispatcher.TryEnqueue(() => action());
    }
}
