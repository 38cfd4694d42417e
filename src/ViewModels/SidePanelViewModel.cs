using System;
using System.Collections.Generic;
using System.Linq;
using CleanSweep.Core.Formatting;
using CleanSweep.Core.Insights;
using CleanSweep.Core.Management;
using CleanSweep.Core.Scheduling;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.UI.Xaml;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// Backs the persistent right-hand panel: the lifetime-savings counter and
/// the weekly auto-clean schedule. These read/write <see cref="App.Settings"/>
/// directly so the values survive restarts and are shared by every page.
/// </summary>
public sealed partial class SidePanelViewModel : ObservableObject
{
    [ObservableProperty] private long lifetimeBytesFreed;
    [ObservableProperty] private long lifetimeCleans;

    [ObservableProperty] private bool autoCleanEnabled;
    [ObservableProperty] private ScheduleTrigger trigger = ScheduleTrigger.Weekly;
    [ObservableProperty] private DayOfWeek dayOfWeek;
    [ObservableProperty] private int dayOfMonth = 1;
    [ObservableProperty] private TimeSpan timeOfDay = ScheduleSettings.Default.TimeOfDay.ToTimeSpan();
    [ObservableProperty] private bool includeDeepClean;

    /// <summary>Insight cards built from the user's own measured history.</summary>
    [ObservableProperty]
    private IReadOnlyList<HealthTip> tips = System.Array.Empty<HealthTip>();

    /// <summary>
    /// Raised when an insight card wants the app to go somewhere (open a page,
    /// scroll to the schedule), as a navigation tag.
    /// </summary>
    public event System.Action<string>? NavigateRequested;

    /// <summary>All sweep intervals, for the trigger picker.</summary>
    public IReadOnlyList<ScheduleTrigger> Triggers { get; } = System.Enum.GetValues<ScheduleTrigger>();

    /// <summary>Every day of the week, for the once-a-week picker.</summary>
    public IReadOnlyList<DayOfWeek> Days { get; } = System.Enum.GetValues<DayOfWeek>();

    public SidePanelViewModel()
    {
        // The backing fields are assigned directly, not the properties, so the change handlers do
        // not run while loading. Going through the properties would save settings, re-sync the
        // task and could raise the licence prompt during construction.
        var s = App.Settings.Schedule;
        autoCleanEnabled = s.Enabled;
        trigger = s.Trigger;
        dayOfWeek = s.DayOfWeek;
        dayOfMonth = s.DayOfMonth;
        timeOfDay = s.TimeOfDay.ToTimeSpan();
        includeDeepClean = s.IncludeDeepClean;

        // These are set as fields too, so the formatted lifetime texts are not notified here.
        // Bindings read them fresh on first access.
        lifetimeBytesFreed = App.Stats.LifetimeBytesFreed;
        lifetimeCleans = App.Stats.LifetimeCleans;

        // Cheap to build (stats + settings + startup entries).
        RefreshTips();
    }

    // ---- license status badge --------------------------------------------

    /// <summary>True while a paid, unexpired licence is on this PC.</summary>
    public bool IsLicensed => Services.LicenseService.Instance.IsLicensed;

    /// <summary>Paid licence that has lapsed — next scan is locked.</summary>
    public bool IsExpired => Services.LicenseService.Instance.IsExpired;

    public Visibility LicensedVisibility => IsLicensed ? Visibility.Visible : Visibility.Collapsed;
    public Visibility ExpiredVisibility  => IsExpired  ? Visibility.Visible : Visibility.Collapsed;
    /// <summary>
    /// The free badge shows only when the licence is neither active nor expired, so at most one of
    /// these three badges normally shows.
    /// </summary>
    public Visibility FreeVisibility     => (IsLicensed || IsExpired) ? Visibility.Collapsed : Visibility.Visible;

    /// <summary>e.g. "Expiry date: 08-09-2027".</summary>
    public string LicenseExpiryText =>
        Services.LicenseService.Instance.ExpiryUtc is { } d
            ? $"Expiry date: {d.ToLocalTime():MM-dd-yyyy}"
            : "Lifetime / no expiry";

    /// <summary>e.g. "209 days left".</summary>
    public string LicenseDaysLeftText =>
        Services.LicenseService.Instance.DaysLeft is { } n ? $"{n:N0} days left" : "";

    /// <summary>Rehydrate the binding source after activation.</summary>
    public void RefreshLicense()
    {
        // All of these are computed from LicenseService, which raises no change events here. Each
        // one must be raised by hand after activation, or the badges go stale.
        OnPropertyChanged(nameof(IsLicensed));
        OnPropertyChanged(nameof(IsExpired));
        OnPropertyChanged(nameof(LicensedVisibility));
        OnPropertyChanged(nameof(ExpiredVisibility));
        OnPropertyChanged(nameof(FreeVisibility));
        OnPropertyChanged(nameof(LicenseExpiryText));
        OnPropertyChanged(nameof(LicenseDaysLeftText));
    }

    /// <summary>Formatted total, e.g. "12.4 GB".</summary>
    public string LifetimeDisplay => ByteFormatter.Format(LifetimeBytesFreed);

    /// <summary>Number half of <see cref="LifetimeDisplay"/>, for a big figure above a small unit.</summary>
    public string LifetimeValue => LifetimeDisplay.Split(' ')[0];

    /// <summary>Unit half of <see cref="LifetimeDisplay"/> — empty when there is none.</summary>
    public string LifetimeUnit => LifetimeDisplay.Split(' ').Length > 1 ? LifetimeDisplay.Split(' ')[1] : "";

    /// <summary>
    /// A zero count gets its own prompt instead of "0 cleans recorded".
    /// </summary>
    public string CleansDisplay => LifetimeCleans == 0
        ? "Nothing cleaned yet — run a scan."
        : $"{LifetimeCleans:N0} cleans recorded on this PC";

    /// <summary>The day picker applies to weekly and monthly schedules.</summary>
    public bool ShowDayPicker => Trigger is ScheduleTrigger.Weekly or ScheduleTrigger.Monthly;

    /// <summary>The time picker applies to daily, weekly and monthly schedules.</summary>
    public bool ShowTimePicker =>
        Trigger is ScheduleTrigger.Daily or ScheduleTrigger.Weekly or ScheduleTrigger.Monthly;

    public Visibility DayPickerVisibility  => ShowDayPicker  ? Visibility.Visible : Visibility.Collapsed;
    public Visibility TimePickerVisibility => ShowTimePicker ? Visibility.Visible : Visibility.Collapsed;

    /// <summary>When the schedule will run next.</summary>
    public string NextRunDescription =>
        ScheduleCalculator.Describe(CurrentSchedule, System.DateTimeOffset.Now);

    /// <summary>The schedule as currently configured in the UI.</summary>
    public ScheduleSettings CurrentSchedule => new(
        AutoCleanEnabled, Trigger, DayOfWeek, DayOfMonth,
        System.TimeOnly.FromTimeSpan(TimeOfDay), IncludeDeepClean);

    partial void OnLifetimeBytesFreedChanged(long value)
    {
        // LifetimeValue and LifetimeUnit split LifetimeDisplay at the first space. If
        // ByteFormatter returns no space, the unit is empty and the whole text goes into the
        // value.
        OnPropertyChanged(nameof(LifetimeDisplay));
        OnPropertyChanged(nameof(LifetimeValue));
        OnPropertyChanged(nameof(LifetimeUnit));
    }

    partial void OnLifetimeCleansChanged(long value)
    {
        OnPropertyChanged(nameof(CleansDisplay));
    }

    partial void OnAutoCleanEnabledChanged(bool value)
    {
        // Only switching on without a licence goes through the gate. Switching off, or the revert
        // below (flagged by _revertingAutoClean), persists straight away.
        if (value && !_revertingAutoClean && !Services.LicenseService.Instance.IsLicensed)
        {
            // This is fire-and-forget. Nothing is saved until the gate resolves, so the toggle
            // shows on while the saved schedule is still off.
            _ = GateAutoCleanAsync();
            return;
        }

        Persist();
    }

    partial void OnTriggerChanged(ScheduleTrigger value)
    {
        OnPropertyChanged(nameof(ShowDayPicker));
        OnPropertyChanged(nameof(ShowTimePicker));
        OnPropertyChanged(nameof(DayPickerVisibility));
        OnPropertyChanged(nameof(TimePickerVisibility));
        Persist();
    }

    partial void OnDayOfWeekChanged(DayOfWeek value) => Persist();

    partial void OnDayOfMonthChanged(int value) => Persist();

    partial void OnTimeOfDayChanged(TimeSpan value) => Persist();

    partial void OnIncludeDeepCleanChanged(bool value) => Persist();

    /// <summary>
    /// Turning auto-sweep ON is a paid-only feature. Turning it OFF (or picking
    /// the day/time while already enabled) is always allowed and just persists.
    /// </summary>
    private async System.Threading.Tasks.Task GateAutoCleanAsync()
    {
        if (await Services.LicenseGate.EnsureLicensedAsync())
        {
            Persist();
            return;
        }

        // Revert the enable toggle without re-entering the gate / re-prompt.
        _revertingAutoClean = true;
        // This re-enters OnAutoCleanEnabledChanged with false, which persists the disabled
        // schedule and re-syncs the task.
        AutoCleanEnabled = false;
        _revertingAutoClean = false;
    }

    private bool _revertingAutoClean;

    private void Persist()
    {
        // The settings are saved before the sync, because SyncAutoCleanTask reads
        // App.Settings.Schedule rather than the values in this view model.
        App.Settings.Schedule = CurrentSchedule;
        OnPropertyChanged(nameof(NextRunDescription));
        SyncAutoCleanTask();
    }

    /// <summary>
    /// Keep the scheduled cleanup task aligned with the saved settings.
    /// Nothing is synced when the running executable's path is unknown.
    /// </summary>
    private static void SyncAutoCleanTask()
    {
        var exe = System.Environment.ProcessPath;
        // ProcessPath can be null. In that case the settings are still saved, but the scheduled
        // task is left as it was.
        if (string.IsNullOrWhiteSpace(exe))
            return;

        CleanSweep.Core.Scheduling.AutoCleanScheduler.Sync(App.Settings.Schedule, exe);
    }

    /// <summary>
    /// Rebuild the insight cards from current data. Folder usage is optional
    /// because it costs a full size scan; without it the rule is skipped.
    /// </summary>
    public void RefreshTips(IReadOnlyList<FolderUsageSnapshot>? usage = null)
    {
        var startup = 0;
        // If listing fails, the count stays 0.
        try { startup = StartupManager.ListEntries().Count(e => e.Enabled); }
        catch { /* registry/Task reads can fail — omit the startup rule */ }

        Tips = HealthAdvisor.Analyze(
            App.Stats.LifetimeBytesFreed, App.Stats.LifetimeCleans, App.Stats.LastCleanUtc,
            App.Settings.Schedule.Enabled, usage, startupEnabledCount: startup);
    }

    /// <summary>Navigate to the page a tip points at, if any.</summary>
    public void OpenTip(HealthTip tip)
    {
        // Tips with a blank Action are informational only and raise nothing.
        if (!string.IsNullOrWhiteSpace(tip.Action))
            NavigateRequested?.Invoke(tip.Action);
    }

    /// <summary>Re-read stats, e.g. after a clean updated them.</summary>
    public void Refresh()
    {
        // Unlike the constructor, this goes through the properties, so the formatted lifetime
        // texts update.
        LifetimeBytesFreed = App.Stats.LifetimeBytesFreed;
        LifetimeCleans = App.Stats.LifetimeCleans;
        RefreshTips();
    }
}
