/*
 * Tests the quick-clean path: default catalog rules are scanned into findings, and CleanEngine
 * deletes them within the limits ProtectedPaths sets. A cancelled token stops work before any file
 * is touched. The elevated runner takes a written job file and answers in a result file. The
 * environment variables set through TestEnv decide where each rule's roots point, so each test
 * sees only the files it creates.
 */
using System.Text.Json;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Models;
using CleanSweep.Core.Safety;

namespace CleanSweep.Core.Tests;

public class QuickCleanTests
{
    /// <summary>
    /// Looks the rule up by id and scans it with a live token, giving the (rule, finding) pair that
    /// CleanEngine.Clean takes.
    /// </summary>
    private static (Rule, RuleFinding) ScanRule(RuleCatalog catalog, string id) =>
        (catalog.Find(id)!, ScanEngine.Scan(catalog.Find(id)!, CancellationToken.None, 60_000));

    [Fact]
    public void The_default_catalog_scans_and_cleans_the_junk_its_rules_name()
    {
        using var env = new TestEnv();
        env.Var("TEMP", "tmp");
        env.Var("LOCALAPPDATA", "local");
        var tempFile = env.File("tmp/setup-123/log.txt", 300);
        env.File("tmp/a.tmp", 200);
        var dump = env.File("local/CrashDumps/app.exe.4242.dmp", 1000);
        var notADump = env.File("local/CrashDumps/readme.txt", 10);
        var thumbs = env.File("local/Microsoft/Windows/Explorer/thumbcache_256.db", 700);
        var keep = env.File("local/Microsoft/Windows/Explorer/other.db", 50);

        var catalog = RuleCatalog.LoadDefault();
        Assert.Contains(catalog.Categories, c => c.Id == "windows-traces");
        Assert.Contains(catalog.Categories, c => c.Dynamic == "PackageManager");
        Assert.True(catalog.Find("user-temp")!.IsPresent());
        Assert.False(catalog.Find("memory-dumps")!.IsPresent());   // %SystemRoot% is not set here

        var work = new List<(Rule Rule, RuleFinding Finding)>
        {
            ScanRule(catalog, "user-temp"), ScanRule(catalog, "crash-dumps"), ScanRule(catalog, "thumbnail-cache"),
        };
        // user-temp takes every file under TEMP whatever its name or depth (300 + 200 = 500).
        // crash-dumps and thumbnail-cache take only matching names, leaving readme.txt and
        // other.db.
        Assert.Equal(500, work[0].Finding.TotalBytes);
        Assert.Equal(new[] { dump }, work[1].Finding.Files);
        Assert.Equal(new[] { thumbs }, work[2].Finding.Files);

        // Four files go: two temp files, the dump and the thumbnail cache, 500 + 1000 + 700 = 2200
        // bytes. With secureWipe the dump's log line reads wiped.
        var result = CleanEngine.Clean(work, recycle: false, CancellationToken.None, null, secureWipe: true);
        Assert.Equal(4, result.Deleted);
        Assert.Equal(2200, result.BytesFreed);
        Assert.Equal(0, result.Skipped);
        Assert.False(File.Exists(tempFile) || File.Exists(dump) || File.Exists(thumbs));
        Assert.True(File.Exists(notADump) && File.Exists(keep));
        Assert.Contains(("crash-dumps", dump, 1000L, "wiped"), result.Log);
    }

    [Fact]
    public void A_protected_or_out_of_root_path_is_never_deleted()
    {
        using var env = new TestEnv();
        env.Var("HOME", "home");
        var temp = env.Var("TEMP", "tmp");
        var inRoot = env.File("tmp/junk.tmp");
        var outside = env.File("elsewhere/file.txt");
        var document = env.File("home/Documents/report.docx");
        var rule = RuleCatalog.LoadDefault().Find("user-temp")!;
        var finding = new RuleFinding { RuleId = rule.Id };
        // The finding holds one path under TEMP, one outside every root and one in Documents.
        // Clean checks each path again instead of taking the finding as given.
        finding.Files.AddRange(new[] { inRoot, outside, document });

        var result = CleanEngine.Clean(new() { (rule, finding) }, false, CancellationToken.None, null, false);

        Assert.Equal(1, result.Deleted);
        Assert.Equal(2, result.Skipped);
        Assert.True(File.Exists(outside) && File.Exists(document));
        // Each refused path counts as skipped and is logged as protected.
        Assert.Equal(2, result.Log.Count(l => l.Outcome == "protected"));
        // Deleting a path that is already gone counts as skipped with outcome missing, and nothing
        // is thrown.
        var gone = CleanEngine.DeleteFiles(new() { inRoot }, false, CancellationToken.None);
        Assert.Equal((0, 1, "missing"), (gone.Deleted, gone.Skipped, gone.Log[0].Outcome));
        // A rule rooted in a protected folder still can't reach into it, and a drive root is never deletable.
        Assert.False(ProtectedPaths.IsDeletable(document, new[] { Path.Combine(env.Root, "home") }));
        Assert.False(ProtectedPaths.IsDeletable(Path.GetPathRoot(temp)!, new[] { Path.GetPathRoot(temp)! }));
        Assert.True(ProtectedPaths.IsDeletable(outside, new[] { Path.GetPathRoot(outside)! }));
    }

    [Fact]
    public void Cancelling_stops_scan_and_clean_before_anything_is_touched()
    {
        using var env = new TestEnv();
        env.Var("TEMP", "tmp");
        var file = env.File("tmp/x.tmp");
        var rule = RuleCatalog.LoadDefault().Find("user-temp")!;
        using var cts = new CancellationTokenSource();
        cts.Cancel();
        // With a token cancelled before the call, Scan, Clean and DeleteFiles each throw before
        // touching the file, which still exists at the end.
        Assert.Throws<OperationCanceledException>(() => ScanEngine.Scan(rule, cts.Token, 60_000));
        var finding = ScanEngine.Scan(rule, CancellationToken.None, 60_000);
        Assert.Throws<OperationCanceledException>(() => CleanEngine.Clean(new() { (rule, finding) }, false, cts.Token, null, false));
        Assert.Throws<OperationCanceledException>(() => CleanEngine.DeleteFiles(new() { file }, false, cts.Token));
        Assert.True(File.Exists(file));
    }

    [Fact]
    public void The_elevated_helper_scans_and_cleans_a_written_job_and_answers_in_its_result_file()
    {
        using var env = new TestEnv();
        env.Var("SystemRoot", "Windows");
        var a = env.File("Windows/Temp/a.tmp", 400);
        var b = env.File("Windows/Temp/sub/b.tmp", 600);

        // An --elevated-op flag followed by a job path marks the elevated invocation, and the path
        // comes back through the out parameter.
        Assert.True(ElevatedRunner.IsElevatedInvocation(new[] { "app.exe", "--elevated-op", "job.json" }, out var file));
        Assert.Equal("job.json", file);
        Assert.False(ElevatedRunner.IsElevatedInvocation(new[] { "app.exe", "--minimized" }, out _));

        // The unknown rule id is dropped rather than failing the job, so a single finding comes
        // back.
        var scanJob = ElevatedRunner.WriteJob(new ElevatedJob { Op = ElevatedOp.Scan, RuleIds = new() { "windows-temp", "no-such-rule" } });
        ElevatedRunner.Execute(scanJob);
        var scanned = ElevatedRunner.ReadResult(scanJob)!;
        Assert.True(scanned.Ok);
        var findings = JsonSerializer.Deserialize<List<ElevatedRuleFinding>>(scanned.ScanResultJson!)!;
        var temp = Assert.Single(findings);
        // Both files are found, including the one in sub: 400 + 600 = 1000 bytes.
        Assert.Equal(1000, temp.TotalBytes);
        Assert.Equal(new[] { a, b }.OrderBy(p => p), temp.Files.OrderBy(p => p));

        // The clean job takes its paths straight from the scan job's result.
        var cleanJob = ElevatedRunner.WriteJob(new ElevatedJob { Op = ElevatedOp.Clean, Paths = temp.Files });
        ElevatedRunner.Execute(cleanJob);
        var cleaned = ElevatedRunner.ReadResult(cleanJob)!;
        Assert.True(cleaned.Ok);
        Assert.Equal(2, cleaned.Deleted);
        Assert.Equal(1000, cleaned.BytesFreed);
        Assert.False(File.Exists(a) || File.Exists(b));

        var fontCache = env.File("Windows/ServiceProfiles/LocalService/AppData/Local/FontCache/FontCache-S-1-5-21.dat");
        var operationJob = ElevatedRunner.WriteJob(new ElevatedJob { Op = ElevatedOp.Operation, RuleIds = new() { "font-cache" } });
        ElevatedRunner.Execute(operationJob);
        Assert.Equal(1, ElevatedRunner.ReadResult(operationJob)!.Deleted);   // what the operation cleared is counted
        Assert.False(File.Exists(fontCache));

        // The result file is written again on each run. After the job file is overwritten with
        // text that isn't JSON, Execute returns normally and the new result reports Ok as false.
        File.WriteAllText(cleanJob, "not json");
        ElevatedRunner.Execute(cleanJob);
        Assert.False(ElevatedRunner.ReadResult(cleanJob)!.Ok);
    }
}
