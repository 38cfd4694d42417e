using CleanSweep.Core.Formatting;

namespace CleanSweep.Core.Insights;

/// <summary>An insight card; <see cref="Action"/> is the tab it opens, blank for information only.</summary>
public sealed record HealthTip(string Title, string Detail, string Action);

/// <summary>A measured folder, as the storage analyzer hands it on.</summary>
public sealed record FolderUsageSnapshot(string Label, long Bytes);

/// <summary>Tips from the user's own figures: cleaning history, schedule, startup programs, storage.</summary>
public static class HealthAdvisor
{
    /// <summary>Days after the last clean before a cleanup is suggested.</summary>
    internal const int OverdueDays = 7;
    /// <summary>Enabled startup programs above which boot time is worth a look.</summary>
    internal const int StartupThreshold = 8;
    /// <summary>A folder this large is worth a look.</summary>
    internal const long LargeFolderBytes = 10L * 1024 * 1024 * 1024;

    public static IReadOnlyList<HealthTip> Analyze(long lifetimeBytesFreed, long lifetimeCleans, DateTimeOffset? lastCleanUtc,
        bool scheduleEnabled, IReadOnlyList<FolderUsageSnapshot>? usage, int startupEnabledCount)
    {
        var tips = new List<HealthTip>();
        if (lifetimeCleans == 0 || lastCleanUtc is null)
        {
            tips.Add(new("Run your first cleanup", "A quick scan shows how much junk this PC has collected.", "QuickClean"));
        }
        else
        {
            int days = (int)(DateTimeOffset.UtcNow - lastCleanUtc.Value).TotalDays;
            if (days >= OverdueDays)
                tips.Add(new($"{days} days since your last cleanup", "Junk builds up again over time. A quick clean takes a minute.", "QuickClean"));
        }
        if (!scheduleEnabled)
            tips.Add(new("Turn on AutoClean", "Let the app clean on a schedule, so you don't have to remember.", ""));
        if (startupEnabledCount > StartupThreshold)
            tips.Add(new($"{startupEnabledCount} programs start with Windows", "Turning off the ones you don't need speeds up startup.", "StartupApps"));
        if (usage?.OrderByDescending(u => u.Bytes).FirstOrDefault() is { } largest && largest.Bytes >= LargeFolderBytes)
            tips.Add(new($"{largest.Label} uses {ByteFormatter.Format(largest.Bytes)}", "Look for large and duplicate files you no longer need.", "LargeFiles"));
        if (tips.Count == 0 && lifetimeBytesFreed > 0)
            tips.Add(new("Your PC is in good shape", $"{ByteFormatter.Format(lifetimeBytesFreed)} freed over {lifetimeCleans:N0} cleans so far.", ""));
        return tips;
    }
}
