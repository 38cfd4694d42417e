using System.Globalization;
using System.Text.Json;
using CleanSweep.Core.Data;
using CleanSweep.Core.Scheduling;

namespace CleanSweep.Core.Services;

/// <summary>Colour theme of the window.</summary>
public enum AppTheme { System, Light, Dark }

/// <summary>
/// Every user setting, persisted in the database's settings table. Values are read once at
/// start and written through on every change, so all pages see the same values.
/// </summary>
public sealed class SettingsService
{
    /// <summary>Deep Clean's default patterns: temp, backup, old, log and editor-backup files, and memory dumps.</summary>
    public const string DefaultDeepCleanPatterns = "*.tmp\n*.temp\n~*.tmp\n*.bak\n*.old\n*.log\n*~\n*.swp\n*.dmp";

    private readonly CleanSweepDatabase _db;
    private readonly Dictionary<string, string> _values;

    public SettingsService(CleanSweepDatabase db)
    {
        _db = db;
        _values = db.ReadSettings();
    }

    public string? Language { get => Get("language"); set => Set("language", value); }

    public ScheduleSettings Schedule
    {
        get => Get("schedule") is { } json
            ? JsonSerializer.Deserialize<ScheduleSettings>(json) ?? ScheduleSettings.Default
            : ScheduleSettings.Default;
        set => Set("schedule", JsonSerializer.Serialize(value));
    }

    public AppTheme Theme
    {
        get => Enum.TryParse<AppTheme>(Get("theme"), out var t) ? t : AppTheme.System;
        set => Set("theme", value.ToString());
    }

    public bool CloseToTray { get => Bool("close_to_tray", true); set => SetBool("close_to_tray", value); }
    public bool StartWithWindows { get => Bool("start_with_windows", false); set => SetBool("start_with_windows", value); }
    public bool FreeRegistered { get => Bool("free_registered", false); set => SetBool("free_registered", value); }
    public bool UseRecycleBin { get => Bool("use_recycle_bin", false); set => SetBool("use_recycle_bin", value); }
    public bool SafeDeletion { get => Bool("safe_deletion", false); set => SetBool("safe_deletion", value); }
    public bool ConfirmConsequentialItems { get => Bool("confirm_consequential", true); set => SetBool("confirm_consequential", value); }
    public bool CreateRestorePointBeforeClean { get => Bool("restore_point", false); set => SetBool("restore_point", value); }
    public bool ShowToasts { get => Bool("show_toasts", true); set => SetBool("show_toasts", value); }
    public bool AnonymousStatistics { get => Bool("anonymous_statistics", false); set => SetBool("anonymous_statistics", value); }
    public bool RemindCloseBrowsers { get => Bool("remind_close_browsers", true); set => SetBool("remind_close_browsers", value); }

    /// <summary>One pattern per line, stored as the raw text the user typed.</summary>
    public string DeepCleanPatterns { get => Get("deep_clean_patterns") ?? DefaultDeepCleanPatterns; set => Set("deep_clean_patterns", value); }

    /// <summary>Quick Clean rules the user unchecked; only deselections are stored.</summary>
    public IReadOnlySet<string> UncheckedRuleIds
    {
        get => Get("unchecked_rules") is { } json
            ? JsonSerializer.Deserialize<HashSet<string>>(json) ?? new HashSet<string>()
            : new HashSet<string>();
        set => Set("unchecked_rules", JsonSerializer.Serialize(value.OrderBy(id => id, StringComparer.Ordinal)));
    }

    public string? ContactName { get => Get("contact_name"); set => Set("contact_name", value); }
    public string ContactEmail { get => Get("contact_email") ?? ""; set => Set("contact_email", value); }
    public string ContactMobile { get => Get("contact_mobile") ?? ""; set => Set("contact_mobile", value); }
    public string ContactCountry { get => Get("contact_country") ?? ""; set => Set("contact_country", value); }

    /// <summary>True when the notification has never been shown or was last shown at least <paramref name="cadence"/> ago.</summary>
    public bool NotificationDue(string key, TimeSpan cadence)
    {
        if (!DateTimeOffset.TryParse(Get("notified." + key), CultureInfo.InvariantCulture, DateTimeStyles.None, out var last))
            return true;
        return DateTimeOffset.UtcNow - last >= cadence;
    }

    public void MarkShownNow(string key) => Set("notified." + key, DateTimeOffset.UtcNow.ToString("O", CultureInfo.InvariantCulture));

    private string? Get(string key)
    {
        lock (_values) return _values.TryGetValue(key, out var v) ? v : null;
    }

    private void Set(string key, string? value)
    {
        value ??= "";
        lock (_values) _values[key] = value;
        _db.WriteSetting(key, value);
    }

    private bool Bool(string key, bool fallback) => Get(key) switch { "1" => true, "0" => false, _ => fallback };
    private void SetBool(string key, bool value) => Set(key, value ? "1" : "0");
}
