using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Text.Json;
using CleanSweep.App.Views;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Formatting;
using CleanSweep.Core.Models;
using CleanSweep.Core.Safety;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;

namespace CleanSweep.App.ViewModels;

/// <summary>
/// Quick Cleaner state: tree of collapsible category cards with tri-state
/// checkboxes, a one-click scan that fills ONE combined summary, and a Clean
/// action that only ever touches checked rules.
/// </summary>
public sealed partial class QuickCleanViewModel : ObservableObject
{
    /// <summary>Raised after a real clean so other views (Dashboard) can refresh.</summary>
    public static event Action? Cleaned;

    public static void RaiseCleaned() => Cleaned?.Invoke();

    public IEnumerable<CategoryNode> AllCategories => Groups.SelectMany(g => g.Categories);

    public ObservableCollection<GroupNode> Groups { get; } = new();

    // ===================== scan state ==========================================

    [ObservableProperty] private string headline =
        "Fast and easy to clean up useless files and traces.";
    [ObservableProperty] private string subline =
        "Remove junk files and traces to free up space and protect your privacy.";
    [ObservableProperty] private string primaryButtonText = "Scan";
    [ObservableProperty] private bool isScanning;
    [ObservableProperty] private double progress;
    [ObservableProperty] private string currentRuleName = "";
    [ObservableProperty] private bool canScanAgain;

    private CancellationTokenSource? _cts;
    private bool _hasResults;

    // Captured on construction (the UI thread) for the thread-pool scan workers.
    private readonly DispatcherQueue? _dispatcher = DispatcherQueue.GetForCurrentThread();

    // Every successful scan finding, keyed by rule id, so the selection can
    // change AFTER a scan and Clean still knows what was found.
    private readonly Dictionary<string, RuleFinding> _findings = new(StringComparer.Ordinal);

    public QuickCleanViewModel()
    {
        var catalog = App.Catalog;
        var uncheckedIds = App.Settings.UncheckedRuleIds;

        foreach (RuleGroup group in Enum.GetValues<RuleGroup>())
        {
            // Any group other than Files gets the traces title.
            var groupNode = new GroupNode(group == RuleGroup.Files
                ? "Files in Computer"
                : "Traces in Computer");

            foreach (var category in catalog.Categories.Where(c => c.Group == group))
            {
                var categoryNode = new CategoryNode(category.Id, category.Name, category.Glyph);

                foreach (var rule in catalog.ForCategory(category.Id)
                                            .Where(r => r.IsPresent() && r.IsSupported()))
                {
                    // IsChecked is set before the PropertyChanged subscription made at the end of
                    // the constructor, so building the tree never triggers PersistSelection.
                    categoryNode.Rules.Add(new RuleNode(categoryNode, rule)
                    {
                        IsChecked = rule.CheckedByDefault && !uncheckedIds.Contains(rule.Id)
                    });
                }

                // Dynamic rule: Microsoft Store cache (per package).
                if (string.Equals(category.Dynamic, "PackageManager", StringComparison.Ordinal))
                {
                    var store = PackageManagerEngine.BuildStoreCacheRule();
                    if (store is not null && store.IsPresent())
                    {
                        categoryNode.Rules.Add(new RuleNode(categoryNode, store)
                        {
                            IsChecked = store.CheckedByDefault && !uncheckedIds.Contains(store.Id)
                        });
                    }
                }

                // Categories with no present and supported rules are dropped, and groups left
                // without categories are dropped too. The tree therefore never shows an empty
                // card.
                if (categoryNode.Rules.Count > 0)
                {
                    // The tri-state is computed only after all of the category's rules, including
                    // the store rule, have been added.
                    categoryNode.RefreshTriState();
                    groupNode.Categories.Add(categoryNode);
                }
            }

            if (groupNode.Categories.Count > 0)
                Groups.Add(groupNode);
        }

        foreach (var rule in AllRules)
            rule.PropertyChanged += OnRulePropertyChanged;
    }

    private bool _bulkUpdating;
    private void OnRulePropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Apply sets _bulkUpdating while it changes many rules, then persists once. Without this
        // guard every single IsChecked change would rewrite the settings.
        if (_bulkUpdating || e.PropertyName != nameof(RuleNode.IsChecked)) return;
        PersistSelection();
        OnPropertyChanged(nameof(SelectionSummary));
    }

    public IEnumerable<RuleNode> AllRules => Groups.SelectMany(g => g.Categories).SelectMany(c => c.Rules);

    public string SelectionSummary =>
        $"{AllRules.Count(r => r.IsChecked)} of {AllRules.Count()} rules selected";


    // ===================== primary action ======================================

    /// <summary>Single button: Scan → Clean (→ Scan again).</summary>
    public async Task PrimaryAsync(XamlRoot? xamlRoot = null)
    {
        if (IsScanning)
        {
            // While a scan or clean runs, the primary button acts as Cancel.
            _cts?.Cancel();
            return;
        }

        // _hasResults decides whether the same button scans or cleans.
        if (_hasResults)
            await CleanAsync(xamlRoot);
        else
            await ScanAsync();
    }

    /// <summary>True when the primary button will start a scan (so the view can time it).</summary>
    public bool WillScanNext() => !IsScanning && !_hasResults;

    /// <summary>Scan again after a clean (or any previous results).</summary>
    public async Task ScanAgainAsync()
    {
        if (IsScanning) return;
        // This is reset before scanning so PrimaryAsync cannot route to Clean while the new scan
        // is starting.
        _hasResults = false; // reset before scan so button state is consistent
        CanScanAgain = false;
        await ScanAsync();
    }

    /// <summary>
    /// Scan only the system-level (admin) rules via one elevated process,
    /// then merge the results into the tree.
    /// </summary>
    public async Task ScanAdminAsync()
    {
        if (IsScanning) return;

        // Admin-only rules, as they appear in the tree.
        var adminNodes = AllRules.Where(n => n.RequiresAdmin).ToList();
        if (adminNodes.Count == 0) return;

        // The primary button shows Cancel while this runs, and routes to _cts.Cancel.
        _cts = new CancellationTokenSource();
        IsScanning = true;
        PrimaryButtonText = "Cancel";
        CanScanAgain = false;
        CurrentRuleName = "Scanning system files (administrator)…";
        foreach (var n in adminNodes) { n.Kind = FindingKind.Scanning; n.Status = "(Scanning...)"; }

        try
        {
            var ruleIds = adminNodes.Select(n => n.Rule.Id).Distinct().ToList();

            var result = await ElevatedRunner.RunAsync(
                new ElevatedJob { Op = ElevatedOp.Scan, RuleIds = ruleIds }, null, _cts.Token);

            if (result == null)
            {
                // User declined UAC, or the elevated process failed to launch.
                foreach (var n in adminNodes) { n.Kind = FindingKind.None; n.Status = "Needs administrator"; }
                Headline = "Administrator permission is required to scan system files.";
                return;
            }

            if (!result.Ok || string.IsNullOrEmpty(result.ScanResultJson))
            {
                foreach (var n in adminNodes) { n.Kind = FindingKind.None; n.Status = ""; }
                Headline = "System scan could not finish.";
                return;
            }

            // Merge the elevated findings into the tree.
            var elevated = JsonSerializer.Deserialize<List<ElevatedRuleFinding>>(result.ScanResultJson)
                           ?? new List<ElevatedRuleFinding>();
            // Matching ignores case. A rule id repeated in the elevated results makes ToDictionary
            // throw, which lands in the catch below with "System scan could not finish."
            var byId = elevated.ToDictionary(f => f.RuleId, f => f, StringComparer.OrdinalIgnoreCase);

            foreach (var node in adminNodes)
            {
                var finding = new RuleFinding { RuleId = node.Rule.Id };
                // An admin rule missing from the elevated results still gets an empty finding, so
                // it shows as Zero rather than staying in the Scanning state.
                if (byId.TryGetValue(node.Rule.Id, out var ef))
                {
                    finding.Files.AddRange(ef.Files);
                    finding.TotalBytes = ef.TotalBytes;
                }

                _findings[node.Rule.Id] = finding; // so Clean knows about it
                node.FilesFound = finding.Files.Count;
                node.BytesFound = finding.TotalBytes;
                node.Kind = finding.Files.Count == 0 ? FindingKind.Zero : FindingKind.Found;
                node.Status = ByteFormatter.FormatFinding(finding.Files.Count, finding.TotalBytes);
                RollUp(node.Parent);
            }

            // Recompute the combined headline over everything now in the tree.
            var targets = AllRules.Where(r => r.IsChecked).ToList();
            // SummarizeScan takes a ConcurrentDictionary, so _findings is copied. The summary
            // covers earlier standard findings as well as these admin ones, limited to rules that
            // are checked now.
            var (files, bytes, traces) = SummarizeScan(new ConcurrentDictionary<string, RuleFinding>(_findings), targets);
            // Results count only when checked rules found files or traces.
            _hasResults = files > 0 || traces > 0;
            // Counts use a fixed en-US format, so 12345 always shows as "12,345" whatever the
            // user's locale.
            var culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            Headline = _hasResults
                ? $"{files.ToString("N0", culture)} junk files. Size: {ByteFormatter.Format(bytes)}."
                : "Nothing to clean — your PC is already tidy.";
            PrimaryButtonText = _hasResults ? "Clean" : "Scan";
            CanScanAgain = _hasResults;
        }
        catch (OperationCanceledException)
        {
            foreach (var n in adminNodes) { n.Kind = FindingKind.None; n.Status = ""; }
            Headline = "System scan cancelled.";
        }
        catch
        {
            Headline = "System scan could not finish.";
        }
        finally
        {
            IsScanning = false;
            CurrentRuleName = "";
            PrimaryButtonText = _hasResults ? "Clean" : "Scan";
            _cts?.Dispose();
            _cts = null;
        }
    }

    private async Task ScanAsync()
    {
        _cts = new CancellationTokenSource();
        var token = _cts.Token;

        IsScanning = true;
        PrimaryButtonText = "Cancel";
        CanScanAgain = false;
        _findings.Clear();

        // The checked set is captured once here. Checking or unchecking rules while the scan runs
        // does not change which rules are scanned or summarized.
        var targets = AllRules.Where(r => r.IsChecked).ToList();
        // Every rule and category is reset, not just the targets, so statuses from an earlier run
        // do not linger on rules that are now unchecked.
        foreach (var rule in AllRules) { rule.Status = ""; rule.Kind = FindingKind.None; }
        foreach (var cat in AllCategories) { cat.Status = ""; cat.Kind = FindingKind.None; }
        foreach (var node in targets) { node.Kind = FindingKind.Scanning; node.Status = "(Scanning...)"; }

        var findings = new ConcurrentDictionary<string, RuleFinding>();
        var done = 0;
        var displayCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");

        // Bounded parallelism: many rules are I/O-bound, so scanning them
        // sequentially would let one slow location stall the whole run. Up to
        // ProcessorCount rules scan concurrently. Rules only touch their own
        // UI nodes, and those writes are marshalled to the UI thread.
        var gate = new SemaphoreSlim(Math.Max(2, Environment.ProcessorCount));
        try
        {
            await Task.WhenAll(targets.Select(async node =>
            {
                // The wait sits outside the try so that a wait cancelled before a slot was taken
                // never reaches the Release in the finally, which would hand back a slot this
                // worker never held.
                await gate.WaitAsync(token);
                try
                {
                    Post(() => CurrentRuleName = node.Name);

                    RuleFinding finding;
                    try
                    {
                        // Per-rule hang insurance: a location that never answers
                        // times out instead of pinning a gate slot forever and freezing the run.
                        finding = await Task.Run(() => ScanEngine.Scan(node.Rule, token, 60000), token);
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation is rethrown so Task.WhenAll ends cancelled and the outer
                        // handler reports "Scan cancelled". Any other failure becomes an empty
                        // finding, so one broken rule shows zero results instead of aborting the
                        // whole scan.
                        throw;
                    }
                    catch
                    {
                        finding = new RuleFinding { RuleId = node.Rule.Id }; // empty, not fatal
                    }

                    findings[node.Rule.Id] = finding;
                    // Workers finish concurrently, so the counter is incremented atomically. The
                    // value is captured before Post, so each queued update uses its own count; for
                    // example, the 3rd of 12 completions sets Progress to 25.
                    var completed = Interlocked.Increment(ref done);

                    Post(() =>
                    {

                        node.FilesFound = finding.Files.Count;
                        node.BytesFound = finding.TotalBytes;
                        node.Kind = finding.Files.Count == 0 ? FindingKind.Zero : FindingKind.Found;
                        node.Status = ByteFormatter.FormatFinding(finding.Files.Count, finding.TotalBytes);

                        RollUp(node.Parent);
                        // Progress is a percentage of the targets captured when the scan started.
                        Progress = completed * 100.0 / targets.Count;
                    });
                }
                finally
                {
                    gate.Release();
                }
            }));

            // Findings reach _findings only after every worker has finished. A cancelled or failed
            // scan leaves _findings empty, because it was cleared above, so Clean has nothing to
            // act on.
            foreach (var kv in findings)
                _findings[kv.Key] = kv.Value;

            var (files, bytes, traces) = SummarizeScan(findings, targets);
            _hasResults = files > 0 || traces > 0;
            Headline = _hasResults
                ? traces > 0
                    ? $"{files.ToString("N0", displayCulture)} junk files. Size: {ByteFormatter.Format(bytes)}. Traces: {traces.ToString("N0", displayCulture)}."
                    : $"{files.ToString("N0", displayCulture)} junk files. Size: {ByteFormatter.Format(bytes)}."
                : "Nothing to clean — your PC is already tidy.";
            Subline = _hasResults
                ? "Instant cleanup recommended."
                : "Remove junk files and traces to free up space and protect your privacy.";
            PrimaryButtonText = _hasResults ? "Clean" : "Scan";
            CanScanAgain = _hasResults;
        }
        catch (OperationCanceledException)
        {
            // Rules the cancel reached before their scan finished, and the cards they held in the
            // Scanning state, show no status again.
            foreach (var node in targets.Where(n => n.Kind == FindingKind.Scanning)) { node.Kind = FindingKind.None; node.Status = ""; }
            foreach (var cat in AllCategories.Where(c => c.Kind == FindingKind.Scanning)) { cat.Kind = FindingKind.None; cat.Status = ""; }
            Headline = "Scan cancelled.";
            Subline = "Remove junk files and traces to free up space and protect your privacy.";
            PrimaryButtonText = "Scan";
            _hasResults = false;
        }
        catch (Exception ex)
        {
            Headline = "Scan failed: " + ex.Message;
            Subline = "Remove junk files and traces to free up space and protect your privacy.";
            PrimaryButtonText = "Scan";
            _hasResults = false;
        }
        finally
        {
            IsScanning = false;
            CurrentRuleName = "";
            Progress = 0;
            _cts?.Dispose();
            _cts = null;
        }
    }

    /// <summary>One parent summary line from its scanned children (shown just for the category).</summary>
    private static void RollUp(CategoryNode category)
    {
        // Only checked rules count toward the category line. Unchecked rules may still hold
        // numbers from earlier, but they are left out of the sum.
        var scanned = category.Rules.Where(r => r.IsChecked).ToList();
        var anyScanning = scanned.Any(r => r.Kind == FindingKind.Scanning);
        var files = scanned.Sum(r => r.FilesFound);
        var bytes = scanned.Sum(r => r.BytesFound);

        category.Kind = anyScanning ? FindingKind.Scanning : (files == 0 ? FindingKind.Zero : FindingKind.Found);
        category.Status = anyScanning ? "(Scanning...)" : ByteFormatter.FormatFinding(files, bytes);
    }

    /// <summary>File/byte/trace summary. Trace artifacts (recent items, thumbnails…) are
    /// counted on their own, not added to the "junk files" line.</summary>
    private static (long Files, long Bytes, long Traces) SummarizeScan(
        ConcurrentDictionary<string, RuleFinding> findings, IReadOnlyList<RuleNode> targets)
    {
        long fileCount = 0, bytes = 0, tracesFound = 0;
        foreach (var node in targets)
        {
            if (!findings.TryGetValue(node.Rule.Id, out var f)) continue;
            int n = f.Files.Count;

            var catId = node.Parent.Id;
            // Rules in a trace category, rules with the "trace" operation, and rules the browser
            // cleaner supports add to the trace count only. Their bytes never reach the junk-file
            // size.
            if (catId is "windows-traces" or "browser-traces" or "cookies"
                || node.Rule.Operation == "trace"
                || BrowserCleanerEngine.IsSupported(node.Rule.Id))
            {
                // A finding with no files still counts as one trace when IsSpecialOp is set. For
                // example, two traced files add 2, and zero files with IsSpecialOp add 1.
                tracesFound += n > 0 ? n : (f.IsSpecialOp ? 1 : 0);
            }
            else
            {
                fileCount += n;
                bytes += f.TotalBytes;
            }
        }
        return (fileCount, bytes, tracesFound);
    }

    /// <summary>
    /// Run an action on the UI thread. Scan workers run on the thread pool, so node
    /// and property updates are marshalled to the dispatcher unless already on it.
    /// </summary>
    private void Post(Action action)
    {
        // With no dispatcher, because construction happened off a UI thread, or when already on
        // the UI thread, the action runs inline.
        if (_dispatcher is null || _dispatcher.HasThreadAccess) { action(); return; }
        _dispatcher.TryEnqueue(() => action());
    }

    // ===================== clean ===============================================

    private async Task CleanAsync(XamlRoot? xamlRoot)
    {
        // Cleaning requires a valid license; scanning stays free.
        if (!await Services.LicenseGate.EnsureLicensedAsync())
        {
            Headline = "Subscription required to clean. Scanning stays free.";
            return;
        }

        // Clean only what is both scanned AND checked. An operation rule in a trace category runs
        // even when its scan listed no files, as the scan counts it as one trace.
        var work = AllRules
            .Where(r => r.IsChecked && _findings.TryGetValue(r.Rule.Id, out var f)
                        && (f.Files.Count > 0 || f.IsSpecialOp && r.Parent.Id is "windows-traces" or "browser-traces" or "cookies"))
            .Select(r => (r.Rule, Finding: _findings[r.Rule.Id]))
            .ToList();

        // A rule that has an Operation and is also supported by the browser cleaner lands in both
        // specialWork and browserWork. fileWork holds only rules that belong to neither.
        var specialWork = work.Where(w => !string.IsNullOrWhiteSpace(w.Rule.Operation)).ToList();
        var browserWork = work.Where(w => BrowserCleanerEngine.IsSupported(w.Rule.Id)).ToList();
        var fileWork = work.Where(w => string.IsNullOrWhiteSpace(w.Rule.Operation)
            && !BrowserCleanerEngine.IsSupported(w.Rule.Id)).ToList();

        // Consequential rules (e.g. clearing browser history) are opt-in: confirm first.
        if (App.Settings.ConfirmConsequentialItems && xamlRoot is not null)
        {
            var consequential = work.Where(w => w.Rule.Risk == RuleRisk.Consequential).ToList();
            if (consequential.Count > 0)
            {
                var names = string.Join(", ", consequential.Select(w => w.Rule.Name));
                var proceed = await ConfirmDialog.ShowAsync(
                    xamlRoot,
                    "Confirm consequential clean",
                    "These rules have visible side effects and will run now:\n\n"
                    + names + "\n\nContinue?");
                if (!proceed) return; // their choice — not an error
            }
        }

        // Per-browser: ask before closing a running browser.
        if (xamlRoot is not null)
        {
            var declined = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var browser in BrowserProcessChecker.DetectRunningForRules(work.Select(w => w.Rule)))
            {
                if (await ConfirmDialog.ShowYesNoAsync(
                        xamlRoot,
                        browser,
                        $"{browser} is running. Close it to clean its cache and cookies?\n\n"
                        + $"Click No to skip {browser} and clean everything else."))
                {
                    await Task.Run(() => BrowserProcessChecker.TryClose(browser));
                    // There is a fixed pause after the close attempt before cleaning continues.
                    await Task.Delay(1500);
                }
                else
                    declined.Add(browser);
            }

            if (declined.Count > 0)
            {
                // Drop only the declined browser's work; the rest of the clean proceeds.
                work = work.Where(w => BrowserProcessChecker.DisplayNameForRule(w.Rule) is not { } b || !declined.Contains(b)).ToList();
                browserWork = browserWork.Where(w => BrowserProcessChecker.DisplayNameForRule(w.Rule) is not { } b || !declined.Contains(b)).ToList();
                fileWork = fileWork.Where(w => BrowserProcessChecker.DisplayNameForRule(w.Rule) is not { } b || !declined.Contains(b)).ToList();
                specialWork = specialWork.Where(w => BrowserProcessChecker.DisplayNameForRule(w.Rule) is not { } b || !declined.Contains(b)).ToList();

                // This returns before _cts and IsScanning are set, so there is no state here for
                // the finally block to reset.
                if (work.Count == 0)
                {
                    Headline = "Nothing to clean — the only items were for browsers you kept open.";
                    return;
                }
            }
        }

        _cts = new CancellationTokenSource();
        IsScanning = true;
        // The clean reuses the scanning state, so the primary button shows Cancel and routes to
        // _cts.Cancel.
        PrimaryButtonText = "Cancel";

        var recycle = App.Settings.UseRecycleBin;
        // The recycle bin takes precedence; secure wiping applies only to permanent deletion.
        var secureWipe = App.Settings.SafeDeletion && !recycle;

        // Standard (non-admin) file work runs on this process.
        var stdWork = fileWork.Where(w => !w.Rule.RequiresAdmin).ToList();
        var adminWork = fileWork.Where(w => w.Rule.RequiresAdmin).ToList();

        try
        {
            if (App.Settings.CreateRestorePointBeforeClean)
            {
                var (created, err) = await Task.Run(() => RestorePointService.TryCreate("Bravilin PC Optimizer — before clean"));
                if (!created)
                    Headline = "Restore point skipped: " + err; // non-fatal — clean continues
            }

            long bytesFreed = 0;
            int deleted = 0, skipped = 0;
            var log = new List<(string, string, long, string)>();
            string? adminNote = null;
            // Browser and special rules whose clean failed count as skipped and aren't marked Cleaned.
            var failed = new HashSet<string>(StringComparer.Ordinal);

            // 1) Non-admin files — in-process deletion.
            // Skipped entirely when the standard list is empty.
            if (stdWork.Count > 0)
            {
                var result = await Task.Run(
                    () => CleanEngine.Clean(stdWork, recycle, _cts.Token, null, secureWipe));
                bytesFreed += result.BytesFreed;
                deleted += result.Deleted;
                skipped += result.Skipped;
                log.AddRange(result.Log);
            }

            // 2) Admin/system files — one UAC prompt for the whole batch.
            if (adminWork.Count > 0)
            {
                // Only paths still deletable under this rule's own roots are sent to the elevated batch.
                var adminPaths = adminWork
                    .SelectMany(w => w.Finding.Files
                        .Where(p => ProtectedPaths.IsDeletable(p, ScanEngine.ExpandRoots(w.Rule))))
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToList();

                if (adminPaths.Count > 0)
                {
                    var elevated = await ElevatedRunner.RunAsync(
                        new ElevatedJob { Op = ElevatedOp.Clean, Paths = adminPaths }, null, _cts.Token);

                    if (elevated == null)
                    {
                        // A declined prompt or a failed launch counts every admin path as skipped.
                        skipped += adminPaths.Count;
                        adminNote = "Admin clean skipped — UAC was declined.";
                    }
                    else if (!elevated.Ok)
                    {
                        skipped += adminPaths.Count;
                        adminNote = "Admin clean failed: " + (elevated.Error ?? "unknown error");
                    }
                    else
                    {
                        bytesFreed += elevated.BytesFreed;
                        deleted += elevated.Deleted;
                        // The clamp keeps skipped from going negative if the elevated process
                        // reports more deletions than paths sent. For example, 10 paths with 7
                        // deleted adds 3.
                        skipped += Math.Max(0, adminPaths.Count - elevated.Deleted);
                        log.Add(("admin", $"elevated batch ({elevated.Deleted} files)",
                                 elevated.BytesFreed, "deleted-elevated"));
                    }
                }
            }

            // 3) Browser cache/cookie rules are cleaned through the browser cleaner;
            //    the scanned size is reported as freed.
            foreach (var w in browserWork)
            {
                _cts.Token.ThrowIfCancellationRequested();
                try
                {
                    var n = await Task.Run(() => BrowserCleanerEngine.Clean(w.Rule, secureWipe));
                    if (n > 0)
                    {
                        // Freed bytes come from the scanned size, not from anything measured after
                        // cleaning. deleted counts one per rule here, not one per file.
                        bytesFreed += w.Finding.TotalBytes;
                        // Browser and special rules each add one to deleted when they report any
                        // work done.
                        deleted++;
                        log.Add((w.Rule.Id, w.Rule.Name, w.Finding.TotalBytes, "browser-cleared"));
                    }
                }
                catch (OperationCanceledException) { throw; }
                catch { skipped++; failed.Add(w.Rule.Id); }
            }

            // 4) Special rules — their operation column, not a file delete.
            foreach (var w in specialWork)
            {
                _cts.Token.ThrowIfCancellationRequested();
                try
                {
                    // Operations other than the five named ones do nothing and add nothing to the
                    // log.
                    var op = w.Rule.Operation!.ToLowerInvariant();
                    if (op == "recyclebin")
                    {
                        var freed = await Task.Run(SpecialOpsEngine.EmptyRecycleBin);
                        bytesFreed += freed;
                        deleted++;
                        // The freed size comes from the recycle-bin engine itself, not from a
                        // scanned finding.
                        log.Add((w.Rule.Id, "Recycle Bin", freed, "emptied"));
                    }
                    else if (op == "dnsflush")
                    {
                        // Flushing the DNS cache counts as one item but frees 0 bytes; a failed
                        // flush counts as skipped.
                        if (await Task.Run(SpecialOpsEngine.FlushDnsCache))
                        {
                            deleted++;
                            log.Add((w.Rule.Id, "DNS cache", 0, "flushed"));
                        }
                        else { skipped++; failed.Add(w.Rule.Id); }
                    }
                    else if (op == "trace")
                    {
                        var n = await Task.Run(() => TraceCleanerEngine.Clean(w.Rule, secureWipe));
                        if (n > 0) { bytesFreed += w.Finding.TotalBytes; deleted++;
                            log.Add((w.Rule.Id, w.Rule.Name, w.Finding.TotalBytes, "trace-cleared")); }
                    }
                    else if (op == "maintenance")
                    {
                        var n = await Task.Run(() => MaintenanceEngine.Clean(w.Rule));
                        if (n > 0) { bytesFreed += w.Finding.TotalBytes; deleted++;
                            log.Add((w.Rule.Id, w.Rule.Name, w.Finding.TotalBytes, "maintenance-cleared")); }
                    }
                    else if (op == "networkusage")
                    {
                        var n = await Task.Run(() => NetworkUsageEngine.Clean(w.Rule));
                        if (n > 0) { bytesFreed += w.Finding.TotalBytes; deleted++;
                            log.Add((w.Rule.Id, w.Rule.Name, w.Finding.TotalBytes, "network-usage-cleared")); }
                    }
                }
                catch (OperationCanceledException) { throw; }
                catch { skipped++; failed.Add(w.Rule.Id); }
            }

            // The clean is recorded first to obtain its id. The operation log is then stored under
            // that id before the checkpoint.
            var cleanId = App.Stats.RecordClean("Quick Clean", bytesFreed, deleted, skipped, recycle);
            App.Database.InsertOperations(cleanId, log);
            App.Database.Checkpoint();

            // An admin note, whether UAC was declined or the elevated clean failed, replaces the
            // usual freed and skipped summary.
            Headline = adminNote
                       ?? (skipped == 0
                           ? $"Done — {ByteFormatter.Format(bytesFreed)} freed."
                           : $"Done — {ByteFormatter.Format(bytesFreed)} freed. {skipped:N0} files skipped.");

            // Only the rules this clean worked on are marked, less those that failed.
            foreach (var r in AllRules.Where(r => work.Any(w => w.Rule == r.Rule) && !failed.Contains(r.Rule.Id)))
            {
                r.Status = "(Cleaned)";
                r.Kind = FindingKind.Clean;
            }

            RaiseCleaned();
        }
        catch (OperationCanceledException)
        {
            Headline = "Clean cancelled — nothing else was touched.";
        }
        catch (Exception ex)
        {
            Headline = "Clean failed: " + ex.Message;
        }
        finally
        {
            // This runs on success, cancellation and failure alike, so the next press of the
            // primary button always scans.
            _findings.Clear(); // force a fresh scan on the next run
            _hasResults = false;
            PrimaryButtonText = "Scan";
            CanScanAgain = false;
            IsScanning = false;
            _cts?.Dispose();
            _cts = null;
        }
    }

    // ===================== bulk selection ======================================

    [RelayCommand]
    private void SelectRecommended() => Apply(r => r.Rule.CheckedByDefault);

    [RelayCommand]
    private void SelectAll() => Apply(_ => true);

    [RelayCommand]
    private void SelectNone() => Apply(_ => false);

    /// <summary>
    /// One click: select everything, scan it, then clean whatever was found.
    /// </summary>
    public async Task OneClickCleanAsync(XamlRoot? xamlRoot = null)
    {
        if (IsScanning) return;
        // SelectAll persists its selection, so this overwrites any stored deselections before
        // scanning.
        SelectAll();
        await ScanAsync();
        // A cancelled or empty scan leaves _hasResults false, so nothing is cleaned.
        if (_hasResults)
            await CleanAsync(xamlRoot);
    }

    private void Apply(Func<RuleNode, bool> predicate)
    {
        _bulkUpdating = true;
        foreach (var rule in AllRules)
            rule.IsChecked = predicate(rule);
        _bulkUpdating = false;

        foreach (var group in Groups)
            foreach (var category in group.Categories)
                category.RefreshTriState();

        PersistSelection();
        OnPropertyChanged(nameof(SelectionSummary));
    }

    /// <summary>Remember deselections across launches.</summary>
    public void PersistSelection()
    {
        // Only deselections are stored. A rule added to the catalog later starts from its
        // CheckedByDefault value instead of being unchecked.
        App.Settings.UncheckedRuleIds = AllRules
            .Where(r => !r.IsChecked)
            .Select(r => r.Rule.Id)
            .ToHashSet(StringComparer.Ordinal);
    }
}
