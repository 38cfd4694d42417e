/*
 * Finds files of at least 50 MB under the chosen location by walking it on a worker thread, lists
 * the 200 largest, and deletes the checked ones once the licence check passes. ScanAsync also
 * works as the stop button: a call during a scan cancels through `_cts`. IsBusy is shared by
 * scanning and deleting, so neither starts while the other runs. Each delete is recorded in the
 * statistics and the database, and the rows that are gone are removed.
 */
using System.Collections.ObjectModel;
using CleanSweep.App.Services;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Dispatching;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// Large files: the biggest files under a chosen drive or folder, found with the Deep Clean
/// walker (so system and protected folders are skipped), deleted when checked.
/// </summary>
public sealed partial class LargeFilesViewModel : ObservableObject
{
    /// <summary>Files smaller than this are not listed.</summary>
    private const long MinBytes = 50L * 1024 * 1024;
    /// <summary>
    /// Only the 200 largest matches become rows; the rest are dropped without being counted.
    /// </summary>
    private const int MaxRows = 200;

    /// <summary>
    /// Null when the constructing thread has no dispatcher; Post then runs updates inline.
    /// </summary>
    private readonly DispatcherQueue? _dispatcher = DispatcherQueue.GetForCurrentThread();
    private CancellationTokenSource? _cts;

    public ObservableCollection<LargeFileRow> Rows { get; } = new();

    /// <summary>The fixed drives and the user's big folders, for the location picker.</summary>
    public IReadOnlyList<string> Targets { get; } = Core.Disks.DriveOptimizerEngine.ListDrives().Select(d => d.Name)
        .Append(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile))
        .Where(p => p.Length > 0).ToList();

    [ObservableProperty] private string selectedTarget = "";
    [ObservableProperty] private string headline = "Find the largest files on a drive or in a folder.";
    [ObservableProperty] private bool isScanning;
    [ObservableProperty] private bool isBusy;
    [ObservableProperty] private string currentPath = "";
    [ObservableProperty] private bool hasRows;

    /// <summary>
    /// With no targets the selection stays empty, and ScanAsync then returns without scanning.
    /// </summary>
    public LargeFilesViewModel() => selectedTarget = Targets.FirstOrDefault() ?? "";

    /// <summary>Scans the selected location; a call while scanning cancels.</summary>
    public async Task ScanAsync()
    {
        // Pressing scan again during a scan cancels it; the running call then ends through its
        // cancellation handler.
        if (IsScanning) { _cts?.Cancel(); return; }
        // A delete in progress also sets IsBusy, which blocks a new scan.
        if (IsBusy || SelectedTarget.Length == 0) return;
        _cts = new CancellationTokenSource();
        var token = _cts.Token;
        IsBusy = IsScanning = true;
        Rows.Clear();
        HasRows = false;
        var found = new List<DeepFoundFile>();
        try
        {
            // A single "*" pattern reports every file; the size cut is made in the callback below.
            var everything = new[] { new DeepScanPattern("*", "") };
            // The found callback runs on the worker, and the plain list is read only after the
            // await completes; current-path updates go through Post to the UI thread.
            await Task.Run(() => DeepScanEngine.Scan(new[] { SelectedTarget }, everything, 0,
                f => { if (f.Bytes >= MinBytes && f.Path != "__recyclebin__") found.Add(f); },
                p => Post(() => CurrentPath = p), token, int.MaxValue, 60_000), token);
            // Sorted by size, largest first, then cut; for example, 350 matches give 200 rows.
            foreach (var f in found.OrderByDescending(f => f.Bytes).Take(MaxRows))
            {
                Rows.Add(new LargeFileRow
                {
                    Name = Path.GetFileName(f.Path), Path = f.Path, Bytes = f.Bytes,
                    SizeText = ByteFormatter.Format(f.Bytes),
                    Modified = File.GetLastWriteTime(f.Path).ToString("MM-dd-yyyy HH:mm"),
                });
            }
            HasRows = Rows.Count > 0;
            Headline = HasRows
                ? $"{Rows.Count} large file(s), {ByteFormatter.Format(Rows.Sum(r => r.Bytes))} in all."
                : $"No files over {ByteFormatter.Format(MinBytes)} found.";
        }
        catch (OperationCanceledException)
        {
            // After a cancel, the files found so far are discarded and the list stays empty.
            Headline = "Scan cancelled.";
        }
        finally
        {
            // Runs on every outcome; an error other than cancellation still escapes to the caller
            // after this reset.
            IsBusy = IsScanning = false;
            CurrentPath = "";
            _cts?.Dispose();
            _cts = null;
        }
    }

    /// <summary>Deletes the checked files (licensed) and records the clean with its operation log.</summary>
    public async Task<string> DeleteCheckedAsync()
    {
        var paths = Rows.Where(r => r.IsChecked).Select(r => r.Path).ToList();
        if (paths.Count == 0) return "Nothing selected.";
        // Unlicensed users keep their rows and checks; nothing is deleted.
        if (!await LicenseGate.EnsureLicensedAsync()) return "Subscription required to delete files. Scanning stays free.";
        IsBusy = true;
        try
        {
            var recycle = App.Settings.UseRecycleBin;
            // CancellationToken.None: once started, a delete cannot be stopped through Cancel.
            var result = await Task.Run(() => CleanEngine.DeleteFiles(paths, recycle, CancellationToken.None));
            // The clean is recorded first because its id keys the operation log written next.
            var id = App.Stats.RecordClean("Large files", result.BytesFreed, result.Deleted, result.Skipped, recycle);
            App.Database.InsertOperations(id, result.Log);
            App.Database.Checkpoint();
            QuickCleanViewModel.RaiseCleaned();
            // Only files whose log outcome is deleted or recycled leave the list, matched by
            // comparing the log name with the row path; skipped files stay listed and checked.
            var gone = result.Log.Where(l => l.Outcome is "deleted" or "recycled").Select(l => l.Name).ToHashSet();
            foreach (var row in Rows.Where(r => gone.Contains(r.Path)).ToList()) Rows.Remove(row);
            HasRows = Rows.Count > 0;
            // For example, 3 deleted and 1 skipped gives "Deleted 3 file(s) · … freed. 1 in use,
            // skipped."
            Headline = $"Deleted {result.Deleted:N0} file(s) · {ByteFormatter.Format(result.BytesFreed)} freed."
                       + (result.Skipped > 0 ? $" {result.Skipped:N0} in use, skipped." : "");
            return Headline;
        }
        finally
        {
            // Cleared even if deletion throws; the exception then reaches the caller.
            IsBusy = false;
        }
    }

    private void Post(Action action)
    {
        if (_dispatcher is null || _dispatcher.HasThreadAccess) { action(); return; }
        _dispatcher.TryEnqueue(() => action());
    }
}
