/*
 * Measures disk usage for the engine's default folder targets on a worker thread and turns the
 * results into rows whose bar widths are relative to the largest folder. ScanAsync runs the whole
 * cycle. It resets state and runs the engine with a progress callback, which reaches the UI
 * through Post. It then fills Rows, the total and Headline. A call made while a scan runs cancels
 * that scan instead of starting another, and LastSnapshots keeps the last completed measurement.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CleanSweep.App.Services;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CleanSweep.Core.Insights;
using Microsoft.UI.Dispatching;

namespace CleanSweep.App.ViewModels;

/// <summary>One measured folder, shaped for the proportional usage bars.</summary>
public sealed partial class FolderUsageRow : ObservableObject
{
    public required string Label { get; init; }
    public required string Path { get; init; }
    public required long Bytes { get; init; }
    public required string SizeText { get; init; }
    /// <summary>
    /// The folder's size divided by the largest size in the same scan, so the largest row is 1.0.
    /// </summary>
    public required double BarFraction { get; init; }
}

public sealed partial class StorageAnalyzerViewModel : ObservableObject
{
    /// <summary>
    /// Captured on the constructing thread and null when that thread has no dispatcher queue, in
    /// which case Post runs actions inline.
    /// </summary>
    private readonly DispatcherQueue? _dispatcher = DispatcherQueue.GetForCurrentThread();

    public ObservableCollection<FolderUsageRow> Rows { get; } = new();

    [ObservableProperty] private string headline = "See where your disk space is going.";
    [ObservableProperty] private bool isScanning;
    [ObservableProperty] private bool isBusy;
    [ObservableProperty] private string currentPath = "";
    [ObservableProperty] private bool hasRows;
    [ObservableProperty] private long totalBytes;

    private CancellationTokenSource? _cts;
    private IReadOnlyList<FolderUsageSnapshot> _snapshots = Array.Empty<FolderUsageSnapshot>();

    /// <summary>The most recent measurement, in the shape the Storage Forecast consumes. Empty until the first scan.</summary>
    public IReadOnlyList<FolderUsageSnapshot> LastSnapshots => _snapshots;

    public async Task ScanAsync()
    {
        // A second call while busy acts as a stop button: it signals the running scan's token and
        // returns, and the first call's finally block does the cleanup.
        if (IsBusy)
        {
            _cts?.Cancel();
            return;
        }

        _cts = new CancellationTokenSource();
        var token = _cts.Token;
        IsBusy = true;
        IsScanning = true;
        // Old rows are cleared before measuring starts, but _snapshots keeps the previous result
        // until this scan completes.
        Rows.Clear();
        HasRows = false;
        TotalBytes = 0;

        try
        {
            var targets = StorageAnalyzerEngine.DefaultTargets();
            var results = await Task.Run(() => StorageAnalyzerEngine.Analyze(
                targets, p => Post(() => CurrentPath = p), token), token);

            // Clamped to at least 1 so the division below cannot divide by zero when every folder
            // is empty; sizes 500 and 2000 give fractions 0.25 and 1.0.
            var max = results.Count == 0 ? 1L : Math.Max(1L, results.Max(r => r.Bytes));
            // Keep a snapshot shaped the way the Storage Forecast wants.
            _snapshots = results.Select(r => new FolderUsageSnapshot(r.Label, r.Bytes)).ToList();

            long total = 0;
            foreach (var r in results)
            {
                total += r.Bytes;
                Rows.Add(new FolderUsageRow
                {
                    Label = r.Label,
                    Path = r.Path,
                    Bytes = r.Bytes,
                    SizeText = ByteFormatter.Format(r.Bytes),
                    BarFraction = (double)r.Bytes / max
                });
            }

            TotalBytes = total;
            HasRows = Rows.Count > 0;
            Headline = HasRows
                ? $"{ByteFormatter.Format(total)} measured across {Rows.Count} locations."
                : "No folders found to analyze.";
        }
        catch (OperationCanceledException)
        {
            Headline = "Analysis cancelled.";
        }
        catch (Exception ex)
        {
            Headline = "Analysis failed: " + ex.Message;
        }
        finally
        {
            // Runs after success, cancel and failure alike, so the flags and progress path always
            // reset and the token source is released for the next call.
            IsBusy = false;
            IsScanning = false;
            CurrentPath = "";
            _cts?.Dispose();
            _cts = null;
        }
    }

    private void Post(Action action)
    {
        // Progress callbacks arrive from the worker thread and are queued to the UI dispatcher,
        // while calls already on that thread run immediately.
        if (_dispatcher is null || _dispatcher.HasThreadAccess) { action(); return; }
        _dispatcher.TryEnqueue(() => action());
    }
}
