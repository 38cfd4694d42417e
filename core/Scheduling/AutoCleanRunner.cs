/*
 * Runs one unattended clean. It picks the eligible rules, scans each one, and sends browser and
 * operation rules to Operate while plain-file rules go into a single batch for CleanEngine.Clean.
 * When the schedule allows, it also deep-scans the fixed drives and deletes what that scan finds.
 * All results are summed into one CleanResult through Merge, so RecordClean must come last to log
 * the complete totals as one history entry.
 */
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CleanSweep.Core.Models;
using CleanSweep.Core.Services;

namespace CleanSweep.Core.Scheduling;

/// <summary>What one unattended sweep did.</summary>
public sealed record AutoCleanResult(long HistoryId, long BytesFreed, int Deleted, int Skipped,
    IReadOnlyList<(string RuleId, string Name, long Bytes, string Outcome)>? Log, string Message);

/// <summary>
/// The scheduled sweep: the rules Quick Clean checks by default (less the user's
/// deselections, admin rules and consequential rules), and Deep Clean's default-checked types
/// when the schedule includes it, cleaned through the same engines and recorded as one clean.
/// </summary>
public static class AutoCleanRunner
{
    /// <summary>Deep Clean types its list leaves unchecked; AutoClean leaves them alone as well.</summary>
    private static readonly string[] DeepTypesKept = { "Backup files", "Old files", "Log files", "Editor backups" };

    public static AutoCleanResult Run(RuleCatalog catalog, SettingsService settings, StatsService stats)
    {
        var deselected = settings.UncheckedRuleIds;
        // For a category whose Dynamic is "PackageManager", the Store cache rule is added to its
        // rules; OfType<Rule> drops a null result.
        var rules = catalog.Categories
            .SelectMany(c => catalog.ForCategory(c.Id).Concat(c.Dynamic == "PackageManager"
                ? new[] { PackageManagerEngine.BuildStoreCacheRule() }.OfType<Rule>() : Array.Empty<Rule>()))
            .Where(r => r.CheckedByDefault && !deselected.Contains(r.Id) && !r.RequiresAdmin && r.Risk != RuleRisk.Consequential
                        && r.IsPresent() && r.IsSupported())
            .ToList();

        bool recycle = settings.UseRecycleBin;
        // Secure wipe applies only to outright deletion. When the Recycle Bin is used, wipe stays
        // false even if SafeDeletion is set.
        bool wipe = settings.SafeDeletion && !recycle;
        var total = new CleanResult();
        var files = new List<(Rule, RuleFinding)>();
        foreach (var rule in rules)
        {
            RuleFinding finding;
            try { finding = ScanEngine.Scan(rule, CancellationToken.None, 60_000); }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { continue; }
            // An empty finding skips the rule entirely, including its operation.
            if (finding.Files.Count == 0) continue;
            if (BrowserCleanerEngine.IsSupported(rule.Id) || !string.IsNullOrWhiteSpace(rule.Operation))
                Operate(rule, finding, total, wipe);
            else
                files.Add((rule, finding));
        }
        // Plain-file rules are cleaned together in one call after the loop, so each rule's
        // deletions are only counted once that call has finished.
        Merge(total, CleanEngine.Clean(files, recycle, CancellationToken.None, null, wipe));

        if (settings.Schedule.IncludeDeepClean)
        {
            var found = new List<string>();
            var drives = SystemInfoService.FixedDrives().Select(d => d.Name).ToList();
            // The lock keeps additions to found consistent if the callback runs concurrently.
            // Types in DeepTypesKept are never collected.
            DeepScanEngine.Scan(drives, DeepScanEngine.ParsePatternLines(settings.DeepCleanPatterns), 0,
                f => { if (!DeepTypesKept.Contains(f.Type)) lock (found) found.Add(f.Path); },
                _ => { }, CancellationToken.None, 10_000, 45_000);
            Merge(total, CleanEngine.DeleteFiles(found, recycle, CancellationToken.None));
        }

        // A run that deleted nothing is still recorded.
        long id = stats.RecordClean("AutoClean", total.BytesFreed, total.Deleted, total.Skipped, recycle);
        var message = total.Deleted == 0
            ? "AutoClean: nothing to clean."
            : $"AutoClean: {total.Deleted:N0} item(s), {ByteFormatter.Format(total.BytesFreed)} freed, {total.Skipped:N0} skipped.";
        return new AutoCleanResult(id, total.BytesFreed, total.Deleted, total.Skipped, total.Log, message);
    }

    /// <summary>Browser and operation rules, as Quick Clean cleans them: one item per rule, its scanned size freed.</summary>
    private static void Operate(Rule rule, RuleFinding finding, CleanResult total, bool secureWipe)
    {
        var (done, outcome) = rule.Operation?.ToLowerInvariant() switch
        {
            "dnsflush" => (SpecialOpsEngine.FlushDnsCache(), "flushed"),
            "trace" => (TraceCleanerEngine.Clean(rule, secureWipe) > 0, "trace-cleared"),
            "maintenance" => (MaintenanceEngine.Clean(rule) > 0, "maintenance-cleared"),
            "networkusage" => (NetworkUsageEngine.Clean(rule) > 0, "network-usage-cleared"),
            _ => (BrowserCleanerEngine.Clean(rule, secureWipe) > 0, "browser-cleared"),
        };
        // A failed operation adds nothing to the totals, not even to Skipped.
        if (!done) return;
        // The freed bytes come from the earlier scan, not from a measurement after the clean.
        total.BytesFreed += finding.TotalBytes;
        total.Deleted++;
        total.Log.Add((rule.Id, rule.Name, finding.TotalBytes, outcome));
    }

    /// <summary>
    /// Totals are added together and log lines are appended, so every part of the run ends up in
    /// one result.
    /// </summary>
    private static void Merge(CleanResult into, CleanResult from)
    {
        into.BytesFreed += from.BytesFreed;
        into.Deleted += from.Deleted;
        into.Skipped += from.Skipped;
        into.Log.AddRange(from.Log);
    }
}
