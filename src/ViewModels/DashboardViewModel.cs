/*
 * Turns `SystemInfoService` snapshots and `App.Stats` totals into bindable text and percentages
 * for the Home tab. The constructor calls `Refresh`, which fills the hardware text, rebuilds the
 * drive rows, updates the lifetime totals and sets the reminder card. `UpdateLive` only touches
 * CPU, RAM and the lifetime totals, so it is the cheap call for repeated ticks. `FreeMemoryAsync`
 * runs the optimizer on a pool thread behind an `IsBusy` guard, then reuses `UpdateLive` to show
 * the new RAM figures. `Refresh` and `UpdateLive` share one CPU sampler, so their calls interleave
 * in a single measurement sequence.
 */
using System.Collections.ObjectModel;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CommunityToolkit.Mvvm.ComponentModel;

namespace CleanSweep.App.ViewModels;

/// <summary>One row of the drives meter.</summary>
public sealed class DriveUsageRow
{
    public string Name { get; init; } = "";
    public string UsedText { get; init; } = "";
    public string TotalText { get; init; } = "";
    public string FreeText { get; init; } = "";
    /// <summary>
    /// Percent scale, not a fraction: a `UsedFraction` of 0.42 is stored as 42.
    /// </summary>
    public double UsedPercent { get; init; }
    public string UsedPercentText { get; init; } = "";
}

/// <summary>
/// Home tab of the RalreRio: hardware at a glance (OS, CPU, RAM, uptime,
/// per-drive usage) with a gauge that ticks live every second
/// </summary>
public sealed partial class DashboardViewModel : ObservableObject
{
    public ObservableCollection<DriveUsageRow> Drives { get; } = new();

    [ObservableProperty] private string osName = "";
    [ObservableProperty] private string cpuText = "";
    [ObservableProperty] private string machineName = "";

    [ObservableProperty] private string ramText = "";
    [ObservableProperty] private string ramPercentText = "";
    [ObservableProperty] private double ramPercent;

    [ObservableProperty] private double cpuPercent;
    [ObservableProperty] private string cpuPercentText = "—";

    [ObservableProperty] private string uptimeText = "";

    [ObservableProperty] private string lifetimeSavedText = "0 Bytes";
    [ObservableProperty] private string cleansText = "";

    [ObservableProperty] private string statusMessage = "";
    [ObservableProperty] private bool isBusy;

    [ObservableProperty] private bool cleanupOk;
    [ObservableProperty] private bool cleanupOverdue;
    [ObservableProperty] private string cleanupReminderTitle = "";
    [ObservableProperty] private string cleanupReminderDetail = "";

    /// <summary>
    /// A single instance is kept for the view model's lifetime because each `Sample` call reports
    /// usage since the previous call on this same object.
    /// </summary>
    private readonly SystemInfoService.CpuUsageSampler _cpu = new();

    public DashboardViewModel()
    {
        Refresh();
    }

    /// <summary>
    /// Cheap once-a-second update: keeps the RAM gauge and CPU figure live without touching the drives.
    /// </summary>
    public void UpdateLive()
    {
        // The `0` format rounds for display, so 37.6 becomes "38%".
        CpuPercent = _cpu.Sample();
        CpuPercentText = $"{CpuPercent:0}%";

        (long usedRam, long totalRam) = SystemInfoService.MemoryUsage();
        // A zero total is skipped to avoid dividing by zero, and the previous RAM text and gauge
        // then stay as they were.
        if (totalRam > 0)
        {
            RamText = $"{ByteFormatter.Format(usedRam)} of {ByteFormatter.Format(totalRam)} used";
            // With 6 GB used of 16 GB this gives 37.5, shown as "38%".
            RamPercent = (double)usedRam / totalRam * 100.0;
            RamPercentText = $"{RamPercent:0}%";
        }

        // Lifetime stats are re-read on every tick, so a clean recorded elsewhere shows up without
        // a full `Refresh`.
        LifetimeSavedText = ByteFormatter.Format(App.Stats.LifetimeBytesFreed);
        CleansText = App.Stats.LifetimeCleans == 0
            ? "No cleans yet — run a scan."
            : $"{App.Stats.LifetimeCleans:N0} cleans recorded on this PC";
    }

    /// <summary>One-click memory cleanup from the Home tab (runs off the UI thread).</summary>
    public async Task FreeMemoryAsync()
    {
        // A second call while one is running returns at once and leaves the status message alone.
        if (IsBusy) return;
        IsBusy = true;
        StatusMessage = "Freeing up memory…";
        try
        {
            long freed = await Task.Run(MemoryOptimizer.FreeMemory);
            // Re-reads RAM so the gauge reflects the memory just released.
            UpdateLive();
            StatusMessage = freed > 0
                ? $"Freed {ByteFormatter.Format(freed)} of memory."
                : "Memory optimized.";
        }
        catch
        {
            // Any exception, including one thrown by `UpdateLive`, ends up as this generic
            // message.
            StatusMessage = "Couldn't optimize memory.";
        }
        finally
        {
            // Runs on success and failure alike, so the busy flag can never stay stuck on.
            IsBusy = false;
        }
    }

    public void Refresh()
    {
        var snapshot = SystemInfoService.Capture();

        OsName = snapshot.OsName;
        // When no core count is reported, only the CPU name is shown.
        CpuText = snapshot.CpuCores > 0
            ? $"{snapshot.CpuName}  ·  {snapshot.CpuCores} cores"
            : snapshot.CpuName;
        MachineName = snapshot.MachineName;

        RamText = $"{ByteFormatter.Format(snapshot.RamUsedBytes)} of {ByteFormatter.Format(snapshot.RamTotalBytes)} used";
        RamPercent = snapshot.RamUsedFraction * 100.0;
        RamPercentText = $"{snapshot.RamUsedFraction * 100.0:0}%";

        _cpu.Sample(); // prime the delta sampler so the first tick is already meaningful
        TimeSpan up = snapshot.Uptime;
        // The day part is truncated and shown only from one day up, e.g. 1 day 5 h 7 min gives "1d
        // 5h 7m" and 5 h 7 min gives "5h 7m".
        UptimeText = up.TotalDays >= 1
            ? $"{(int)up.TotalDays}d {up.Hours}h {up.Minutes}m"
            : $"{up.Hours}h {up.Minutes}m";

        // Rows are init-only, so the list is cleared and rebuilt rather than updated, and drives
        // that have gone away drop out.
        Drives.Clear();
        foreach (DriveUsage d in snapshot.Drives)
        {
            Drives.Add(new DriveUsageRow
            {
                Name = d.Name,
                UsedText = ByteFormatter.Format(d.UsedBytes),
                TotalText = ByteFormatter.Format(d.TotalBytes),
                FreeText = ByteFormatter.Format(d.FreeBytes),
                UsedPercent = d.UsedFraction * 100.0,
                UsedPercentText = $"{d.UsedFraction * 100.0:0}% used  ·  {ByteFormatter.Format(d.FreeBytes)} free"
            });
        }

        LifetimeSavedText = ByteFormatter.Format(App.Stats.LifetimeBytesFreed);
        CleansText = App.Stats.LifetimeCleans == 0
            ? "No cleans yet — run a scan."
            : $"{App.Stats.LifetimeCleans:N0} cleans recorded on this PC";

        UpdateCleanupReminder();
    }

    /// <summary>Drives the green / red cleanup reminder card on the Home tab.</summary>
    private void UpdateCleanupReminder()
    {
        DateTimeOffset? lastClean = App.Stats.LastCleanUtc;
        // No recorded clean is treated as overdue.
        if (lastClean is null)
        {
            CleanupOk = false;
            CleanupOverdue = true;
            CleanupReminderTitle = "You haven't cleaned up this PC yet.";
            CleanupReminderDetail = "It is recommended to scan now.";
            return;
        }

        int days = (int)Math.Floor((DateTimeOffset.UtcNow - lastClean.Value).TotalDays);
        CleanupReminderTitle = $"Last cleanup: {lastClean.Value.ToLocalTime():dd-MM-yyyy HH:mm:ss}";

        // Elapsed days are floored, so 2.9 days still counts as OK and 3.0 days is overdue. A
        // last-clean time in the future gives a negative count, which also counts as OK.
        if (days <= 2)
        {
            CleanupOk = true;
            CleanupOverdue = false;
            CleanupReminderDetail = "Keep your drives free of junk files and protect your privacy.";
        }
        else
        {
            CleanupOk = false;
            CleanupOverdue = true;
            CleanupReminderDetail = $"{days} days have passed since your last cleanup. It is recommended to scan now.";
        }
    }
}
