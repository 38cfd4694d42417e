/*
 * Lists the fixed drives, runs analysis or optimisation on the checked ones one after another on a
 * worker thread, and paints a cell map of the drive the page selected. RunOnCheckedAsync does the
 * work for both commands; it owns `_cts` while it runs, and Cancel signals through it. Progress
 * arrives on the worker, and Post moves every row update back to the UI thread. A stop is rethrown
 * to the caller, so OptimizeAsync skips the post action.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
using CleanSweep.App.Services;
using CleanSweep.Core.Disks;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml.Media;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// Drive Optimizer: analyse the checked drives' fragmentation and optimise them with Windows'
/// defragmenter (defragment a hard disk, retrim an SSD), with a used/free map of the selected drive.
/// </summary>
public sealed partial class DriveOptimizerViewModel : ObservableObject
{
    /// <summary>Cells in the drive map.</summary>
    private const int MapSize = 400;

    /// <summary>
    /// Captured on the thread that builds the view model; when that thread has no dispatcher this
    /// is null and Post runs actions inline.
    /// </summary>
    private readonly DispatcherQueue? _dispatcher = DispatcherQueue.GetForCurrentThread();
    /// <summary>
    /// Set only while RunOnCheckedAsync runs, so Cancel outside a run does nothing.
    /// </summary>
    private CancellationTokenSource? _cts;
    /// <summary>
    /// Compared by reference after each result, so a finished drive redraws the map only if it is
    /// the one on screen.
    /// </summary>
    private DriveRow? _shown;

    public ObservableCollection<DriveRow> Drives { get; } = new();
    public ObservableCollection<SolidColorBrush> MapCells { get; } = new();

    /// <summary>What happens after optimising: 0 nothing, 1 sleep, 2 restart, 3 shut down (the page's list).</summary>
    [ObservableProperty] private int postActionIndex;
    [ObservableProperty] private bool isBusy;
    [ObservableProperty] private long fileCount;
    [ObservableProperty] private long folderCount;
    [ObservableProperty] private bool hasMap;
    [ObservableProperty] private string mapCaption = "Select a drive to see its map.";

    public void Load()
    {
        Drives.Clear();
        var drives = DriveOptimizerEngine.ListDrives();
        foreach (var d in drives)
            Drives.Add(new DriveRow { Entry = d, IsChecked = Drives.Count == 0 });
        if (drives.Count == 0) MapCaption = "No fixed drives found.";
    }

    public void ShowDriveMap(DriveRow row)
    {
        _shown = row;
        MapCells.Clear();
        // Three brushes serve every cell, and the engine decides how many cells come back; HasMap
        // is false when it returns none.
        var used = new SolidColorBrush(Colors.SteelBlue);
        var fragmented = new SolidColorBrush(Colors.IndianRed);
        var free = new SolidColorBrush(Colors.LightGray);
        foreach (var cell in DriveOptimizerEngine.Map(row.Entry, row.Fragmentation, MapSize))
            MapCells.Add(cell switch { DriveMapCell.Used => used, DriveMapCell.Fragmented => fragmented, _ => free });
        HasMap = MapCells.Count > 0;
    }

    public Task AnalyzeAsync() => RunOnCheckedAsync("Analyzing", DriveOptimizerEngine.Analyze);

    /// <summary>Optimises the checked drives (licensed), then runs the chosen post action.</summary>
    public async Task OptimizeAsync()
    {
        // The licence check comes before any drive is touched; when it fails, every checked row
        // shows the message instead.
        if (!await LicenseGate.EnsureLicensedAsync())
        {
            foreach (var row in Drives.Where(d => d.IsChecked)) row.Status = "Subscription required";
            return;
        }
        // RunOnCheckedAsync returns false when any drive failed, when a run is already going or
        // when nothing is checked, and it throws on Stop, so in all those cases no post action
        // runs.
        if (await RunOnCheckedAsync("Optimizing", DriveOptimizerEngine.Optimize))
            RunPostAction();
    }

    public void Cancel() => _cts?.Cancel();

    /// <summary>True when every checked drive finished; throws OperationCanceledException when stopped.</summary>
    private async Task<bool> RunOnCheckedAsync(string verb, Func<Core.Engine.DriveEntry, Action<int>, CancellationToken, DriveAnalysis> work)
    {
        var rows = Drives.Where(d => d.IsChecked).ToList();
        // A second call during a run returns false at once rather than starting a parallel run.
        if (IsBusy || rows.Count == 0) return false;
        _cts = new CancellationTokenSource();
        var token = _cts.Token;
        IsBusy = true;
        bool allDone = true;
        try
        {
            foreach (var row in rows)
            {
                row.Status = verb + "…";
                try
                {
                    // The progress callback runs on the worker thread, so its status text goes
                    // through Post; the token also reaches Task.Run, so a stop before the work
                    // starts still throws.
                    var result = await Task.Run(() => work(row.Entry, p => Post(() => row.Status = $"{verb}… {p}%"), token), token);
                    row.MediaType = result.MediaType;
                    row.Fragmentation = result.FragmentedPercent;
                    row.FragText = $"{result.FragmentedPercent:0}% fragmented";
                    row.Status = verb == "Optimizing" ? "Optimized" : "Analyzed";
                    // These totals are overwritten by each drive, so after several drives they
                    // show the last one's counts.
                    FileCount = result.FileCount;
                    FolderCount = result.FolderCount;
                    if (ReferenceEquals(row, _shown)) ShowDriveMap(row);
                }
                catch (OperationCanceledException)
                {
                    // The page's Smart optimize runs analysis and optimisation in a row: Stop
                    // reaches it, so nothing after the stopped step runs.
                    row.Status = "Stopped";
                    // Rethrowing leaves the loop, so later drives keep their old status; the
                    // finally block still clears the busy state.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other error marks only this row and moves on to the next drive, but the
                    // run then reports false.
                    row.Status = "Failed: " + ex.Message;
                    allDone = false;
                }
            }
            return allDone;
        }
        finally
        {
            IsBusy = false;
            // Disposed and cleared, so a Cancel arriving after the run cannot touch a disposed
            // source.
            _cts?.Dispose();
            _cts = null;
        }
    }

    private void RunPostAction()
    {
        // Index 1 sleeps through rundll32, 2 restarts and 3 shuts down with shutdown.exe after a
        // 60-second delay; for example, index 2 gives shutdown.exe "/r /t 60", while 0 or any
        // other value gives null and nothing runs.
        var args = PostActionIndex switch
        {
            1 => "powrprof.dll,SetSuspendState 0,1,0",
            2 => "/r /t 60",
            3 => "/s /t 60",
            _ => null,
        };
        if (args is null) return;
        // A Win32Exception (the program could not be started) is reported in the map caption
        // rather than thrown to the page.
        try { Process.Start(new ProcessStartInfo(PostActionIndex == 1 ? "rundll32.exe" : "shutdown.exe", args) { CreateNoWindow = true }); }
        catch (System.ComponentModel.Win32Exception) { MapCaption = "The post action could not be started."; }
    }

    private void Post(Action action)
    {
        // Runs at once on the UI thread or when there is no dispatcher, and is otherwise queued;
        // the result of TryEnqueue is ignored.
        if (_dispatcher is null || _dispatcher.HasThreadAccess) { action(); return; }
        _dispatcher.TryEnqueue(() => action());
    }
}
