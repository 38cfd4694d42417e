/*
 * Runs the deep-clean page: one primary button scans the chosen drives, cleans the checked rows,
 * or cancels whatever is running. ScanAsync runs DeepScanEngine.Scan on a worker thread, tallies
 * hits with interlocked updates and marshals each hit into Rows through Post. CleanAsync passes
 * the checked paths to CleanEngine.DeleteFiles, records the outcome and removes those rows. The
 * _scanned flag, Rows and _cts tie the two together: a clean is offered only after a scan that
 * left rows, and a token source exists only while IsBusy is true.
 */
using System.Collections.ObjectModel;
using CleanSweep.App.Services;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// Deep Clean: scan signature-matched junk across the selected drives, present
/// a checkbox review list, then Clean the checked files — reusing the existing
/// delete pipeline.
/// </summary>
public sealed partial class DeepCleanViewModel : ObservableObject
{
    /// <summary>
    /// Captured on the constructing thread; if that thread has no dispatcher this is null and Post
    /// simply runs actions inline.
    /// </summary>
    private readonly Microsoft.UI.Dispatching.DispatcherQueue? _dispatcher =
        Microsoft.UI.Dispatching.DispatcherQueue.GetForCurrentThread();

    public ObservableCollection<DeepFileRow> Rows { get; } = new();

    [ObservableProperty]
    private string headline = "Find more useless files and free up more space.";

    [ObservableProperty] private bool isScanning;
    [ObservableProperty] private bool isBusy;
    [ObservableProperty] private double progress;
    [ObservableProperty] private string currentPath = "";
    [ObservableProperty] private string primaryButtonText = "Scan";
    [ObservableProperty] private bool hasRows;

    private CancellationTokenSource? _cts;
    private bool _scanned;
    private long _totalBytes;
    private bool _hitCap;

    public DeepCleanViewModel()
    {
    }

    public async Task PrimaryAsync(IReadOnlyList<string> drives)
    {
        // While a scan or clean is running the same button reads "Cancel", so a second press only
        // signals the token.
        if (IsBusy)
        {
            _cts?.Cancel();
            return;
        }

        // A clean needs both a finished scan and at least one remaining row; otherwise the press
        // starts a fresh scan.
        if (_scanned && Rows.Count > 0)
        {
            await CleanAsync();
        }
        else
        {
            await ScanAsync(drives);
        }
    }

    private async Task ScanAsync(IReadOnlyList<string> drives)
    {
        // Each scan gets its own source; the token is captured into the closure.
        _cts = new CancellationTokenSource();
        var token = _cts.Token;
        IsBusy = true; IsScanning = true; PrimaryButtonText = "Cancel";
        // Resets every per-scan total so results from an earlier run never mix into the new
        // headline.
        Rows.Clear(); _totalBytes = 0; HasRows = false; _hitCap = false;
        int count = 0; long bytes = 0;
        long start = Environment.TickCount64;
        // Parsed before the background scan starts.
        var patterns = DeepScanEngine.ParsePatternLines(App.Settings.DeepCleanPatterns);
        try
        {
            await Task.Run(() => DeepScanEngine.Scan(
                drives, patterns, 0,
                f =>
                {
                    // The hit callback runs off the UI thread, so the totals use Interlocked and
                    // the row itself is added through Post.
                    Interlocked.Increment(ref count);
                    Interlocked.Add(ref bytes, f.Bytes);
                    Post(() =>
                    {
                        var recycleBin = f.Path == "__recyclebin__";
                        // The "__recyclebin__" path stands for the whole bin, and a MinValue
                        // access time is shown as blank rather than as year 1.
                        Rows.Add(new DeepFileRow
                        {
                            Name = recycleBin ? "Recycle Bin" : System.IO.Path.GetFileName(f.Path),
                            Path = f.Path, Bytes = f.Bytes,
                            SizeText = ByteFormatter.Format(f.Bytes),
                            Accessed = f.AccessedUtc == System.DateTime.MinValue ? ""
                                : f.AccessedUtc.ToLocalTime().ToString("MM-dd-yyyy HH:mm"),
                            Type = f.Type,
                            IsChecked = DeepFileRow.IsSafeDefault(f.Type),
                        });
                        HasRows = Rows.Count > 0;
                    });
                },
                p => Post(() => CurrentPath = p),
                token, 10000, 45000), token);
            _totalBytes = Interlocked.Read(ref bytes);
            _scanned = true;
            // Matches the 10000 file cap passed to Scan, so reaching it means the list was
            // truncated.
            _hitCap = count >= 10000;
            long elapsed = Environment.TickCount64 - start;
            double seconds = elapsed / 1000.0;
            // A run that hit the file cap or the scan time cap is partial — say so
            // rather than presenting it as a complete result.
            bool timeCapped = !_hitCap && elapsed >= 44_500L;
            string partialNote = _hitCap
                ? $" (showing first {10000:N0} — refine patterns in Settings)"
                : timeCapped ? " (stopped at the time limit — showing what was found so far)" : "";
            Headline = count == 0
                ? "No extra junk found on the selected drives."
                : $"{count:N0} junk files. Size: {ByteFormatter.Format(_totalBytes)}. Time elapsed: {seconds:0} seconds.{partialNote}";
            PrimaryButtonText = count > 0 ? "Clean" : "Scan";
        }
        catch (OperationCanceledException)
        {
            Headline = "Scan cancelled.";
            // Rows found before cancelling stay, so the user can still clean a partial result.
            PrimaryButtonText = Rows.Count > 0 ? "Clean" : "Scan";
            _scanned = Rows.Count > 0;
        }
        catch (Exception ex)
        {
            Headline = "Scan could not finish: " + ex.Message;
            PrimaryButtonText = Rows.Count > 0 ? "Clean" : "Scan";
            _scanned = Rows.Count > 0;
        }
        finally
        {
            IsBusy = false; IsScanning = false; CurrentPath = ""; Progress = 0;
            // Disposed and cleared so PrimaryAsync's cancel path never touches a finished source.
            _cts?.Dispose(); _cts = null;
        }
    }

    /// <summary>Set by the view to show a Cancel/Clean/Delete-Now confirmation
    /// before destructive cleaning (count, bytes, usingRecycleBin) → true to proceed.</summary>
    public Func<int, long, bool, Task<bool>>? ConfirmClean { get; set; }

    private async Task CleanAsync()
    {
        // Only cleaning is gated; scanning does not call the license check.
        if (!await LicenseGate.EnsureLicensedAsync())
        {
            Headline = "Subscription required to clean. Scanning stays free.";
            return;
        }

        // Snapshot of the checked paths, used both for deletion and later to decide which rows to
        // drop.
        var paths = Rows.Where(r => r.IsChecked).Select(r => r.Path).ToList();
        if (paths.Count == 0) { Headline = "Nothing selected to clean."; return; }
        bool recycle = App.Settings.UseRecycleBin;
        // With no confirmation handler set, cleaning proceeds straight away.
        if (ConfirmClean != null
            && !await ConfirmClean(paths.Count, Rows.Where(r => r.IsChecked).Sum(r => r.Bytes), recycle))
        {
            return;
        }

        _cts = new CancellationTokenSource();
        IsBusy = true; IsScanning = true; PrimaryButtonText = "Cancel";
        try
        {
            var result = await Task.Run(() => CleanEngine.DeleteFiles(paths, recycle, _cts.Token, null, false));
            // The id returned for this clean ties the per-file operation log to the stats record.
            long cleanId = App.Stats.RecordClean("Deep Clean", result.BytesFreed, result.Deleted, result.Skipped, recycle);
            App.Database.InsertOperations(cleanId, result.Log);
            App.Database.Checkpoint();

            // Remove the handled rows from the list
            Post(() =>
            {
                // Rows are dropped by submitted path, not by per-file result, and iterating
                // backwards keeps RemoveAt from shifting indices not yet visited.
                var done = paths.ToHashSet();
                for (int i = Rows.Count - 1; i >= 0; i--)
                    if (done.Contains(Rows[i].Path)) Rows.RemoveAt(i);
                HasRows = Rows.Count > 0;
            });

            Headline = result.Skipped == 0
                ? "Done — " + ByteFormatter.Format(result.BytesFreed) + " freed."
                : $"Done — {ByteFormatter.Format(result.BytesFreed)} freed. {result.Skipped:N0} in-use files skipped.";
            QuickCleanViewModel.RaiseCleaned();
            _scanned = Rows.Count > 0;
            PrimaryButtonText = Rows.Count > 0 ? "Clean" : "Scan";
        }
        catch (OperationCanceledException)
        {
            Headline = "Clean cancelled.";
        }
        catch (Exception ex)
        {
            Headline = "Clean could not finish: " + ex.Message;
        }
        finally
        {
            IsBusy = false; IsScanning = false;
            // Recomputed on every outcome so the button matches whatever rows remain.
            _scanned = Rows.Count > 0;
            PrimaryButtonText = Rows.Count > 0 ? "Clean" : "Scan";
            _cts?.Dispose(); _cts = null;
        }
    }

    public void SelectAll(bool value)
    {
        foreach (var r in Rows) r.IsChecked = value;
    }

    private void Post(Action action)
    {
        // Runs inline when already on the UI thread, otherwise queues onto the captured
        // dispatcher.
        if (_dispatcher == null || _dispatcher.HasThreadAccess) action();
        else _dispatcher.TryEnqueue(() => action());
    }
}
