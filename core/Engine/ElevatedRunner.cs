using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Text.Json;
using CleanSweep.Core.Disks;
using CleanSweep.Core.Models;

namespace CleanSweep.Core.Engine;

/// <summary>What the elevated helper is asked to do.</summary>
public enum ElevatedOp { Scan, Clean, RemoveFileTargets, Operation, Defrag }

/// <summary>
/// One batch for the elevated helper: rule ids to scan or to run the operation of, paths to
/// delete, or the volume to analyse or optimise.
/// </summary>
public sealed class ElevatedJob
{
    public ElevatedOp Op { get; set; }
    public List<string> RuleIds { get; set; } = new();
    public List<string> Paths { get; set; } = new();
    /// <summary>Defrag: "/A" to analyse or "/O" to optimise the volume in <see cref="Paths"/>.</summary>
    public string? Mode { get; set; }
}

/// <summary>One scanned rule in the helper's answer (ElevatedResult.ScanResultJson).</summary>
public sealed class ElevatedRuleFinding
{
    public string RuleId { get; set; } = "";
    public List<string> Files { get; set; } = new();
    public long TotalBytes { get; set; }
}

/// <summary>The helper's answer, written next to the job file.</summary>
public sealed class ElevatedResult
{
    public bool Ok { get; set; }
    public string? Error { get; set; }
    public string? ScanResultJson { get; set; }
    public long BytesFreed { get; set; }
    public int Deleted { get; set; }
    /// <summary>Defrag: what defrag printed.</summary>
    public string? Report { get; set; }
}

/// <summary>
/// Runs a batch as administrator: this exe is started again with "--elevated-op &lt;job file&gt;"
/// behind one UAC prompt, does the work with the same engines and writes its result file.
/// </summary>
public static class ElevatedRunner
{
    private const string Switch = "--elevated-op";

    public static bool IsElevatedInvocation(string[] argv, out string? actionFile)
    {
        int i = Array.FindIndex(argv, a => string.Equals(a, Switch, StringComparison.OrdinalIgnoreCase));
        actionFile = i >= 0 && i + 1 < argv.Length ? argv[i + 1] : null;
        return actionFile is not null;
    }

    /// <summary>True on Windows when this process lacks administrator rights, so admin work needs a UAC prompt.</summary>
    public static bool NeedsElevation() => OperatingSystem.IsWindows() && !IsAdministrator();

    [SupportedOSPlatform("windows")]
    private static bool IsAdministrator()
    {
        using var identity = WindowsIdentity.GetCurrent();
        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
    }

    /// <summary>
    /// Null when the prompt was declined or the helper couldn't start or answer; otherwise the
    /// helper's result. Cancelling asks the helper to stop and waits for it to end.
    /// </summary>
    public static async Task<ElevatedResult?> RunAsync(ElevatedJob job, IProgress<string>? progress = null, CancellationToken ct = default)
    {
        var exe = Environment.ProcessPath;
        if (string.IsNullOrEmpty(exe)) return null;
        var jobFile = WriteJob(job);
        try
        {
            progress?.Report("Waiting for administrator permission…");
            var psi = new ProcessStartInfo(exe, $"{Switch} \"{jobFile}\"") { UseShellExecute = true, Verb = "runas" };
            Process? process;
            try { process = Process.Start(psi); }
            catch (Win32Exception) { return null; }   // 1223: the user declined the prompt
            if (process is null) return null;
            using (process)
            {
                try { await process.WaitForExitAsync(ct); }
                catch (OperationCanceledException)
                {
                    // An elevated process is out of this one's reach: the helper watches for the
                    // stop file and ends what it started.
                    File.WriteAllText(StopFile(jobFile), "");
                    await Task.Run(() => process.WaitForExit(30_000));
                    throw;
                }
            }
            return ReadResult(jobFile);
        }
        finally
        {
            TryDelete(jobFile);
            TryDelete(ResultFile(jobFile));
            TryDelete(StopFile(jobFile));
        }
    }

    /// <summary>The helper's side: reads the job, does it, writes the result file. Never throws.</summary>
    public static void Execute(string actionFile)
    {
        ElevatedResult result;
        using var stop = new CancellationTokenSource();
        using var watch = new Timer(_ => { if (File.Exists(StopFile(actionFile))) stop.Cancel(); }, null, 500, 500);
        try
        {
            var job = JsonSerializer.Deserialize<ElevatedJob>(File.ReadAllText(actionFile))
                      ?? throw new InvalidDataException("Empty job file.");
            result = job.Op switch
            {
                ElevatedOp.Scan => Scan(job.RuleIds, stop.Token),
                ElevatedOp.Clean => Delete(job.Paths, stop.Token),
                ElevatedOp.Operation => Operate(job.RuleIds),
                ElevatedOp.Defrag => Defrag(job, stop.Token),
                _ => RemoveTargets(job.Paths, stop.Token),
            };
        }
        catch (Exception ex)
        {
            result = new ElevatedResult { Ok = false, Error = ex.Message };
        }
        try { File.WriteAllText(ResultFile(actionFile), JsonSerializer.Serialize(result)); }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
    }

    internal static string WriteJob(ElevatedJob job)
    {
        var dir = Path.Combine(Path.GetTempPath(), "RalreRio");
        Directory.CreateDirectory(dir);
        var file = Path.Combine(dir, $"elevated-{Guid.NewGuid():N}.json");
        File.WriteAllText(file, JsonSerializer.Serialize(job));
        return file;
    }

    internal static ElevatedResult? ReadResult(string jobFile)
    {
        try { return JsonSerializer.Deserialize<ElevatedResult>(File.ReadAllText(ResultFile(jobFile))); }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException) { return null; }
    }

    private static string ResultFile(string jobFile) => jobFile + ".result";

    private static string StopFile(string jobFile) => jobFile + ".stop";

    private static ElevatedResult Scan(List<string> ruleIds, CancellationToken ct)
    {
        var catalog = RuleCatalog.LoadDefault();
        var findings = new List<ElevatedRuleFinding>();
        foreach (var id in ruleIds.Distinct(StringComparer.OrdinalIgnoreCase))
        {
            if (catalog.Find(id) is not { } rule) continue;
            var f = ScanEngine.Scan(rule, ct, 60_000);
            findings.Add(new ElevatedRuleFinding { RuleId = rule.Id, Files = f.Files, TotalBytes = f.TotalBytes });
        }
        return new ElevatedResult { Ok = true, ScanResultJson = JsonSerializer.Serialize(findings) };
    }

    private static ElevatedResult Delete(List<string> paths, CancellationToken ct)
    {
        var r = CleanEngine.DeleteFiles(paths, recycle: false, ct);
        return new ElevatedResult { Ok = true, BytesFreed = r.BytesFreed, Deleted = r.Deleted };
    }

    /// <summary>Quick Clean's admin operations (font cache, network usage): Deleted is what they cleared.</summary>
    private static ElevatedResult Operate(List<string> ruleIds)
    {
        var catalog = RuleCatalog.LoadDefault();
        int cleared = 0;
        foreach (var id in ruleIds)
            if (catalog.Find(id) is { } rule) cleared += RuleFiles.DeleteWithServicesStopped(rule);
        return new ElevatedResult { Ok = true, Deleted = cleared };
    }

    private static ElevatedResult Defrag(ElevatedJob job, CancellationToken ct)
    {
        var output = DriveOptimizerEngine.Defrag(job.Paths[0], job.Mode!, ct);
        return new ElevatedResult { Ok = output.ExitCode == 0, Report = output.Text };
    }

    /// <summary>System Slim targets: files, or whole folders emptied and removed.</summary>
    private static ElevatedResult RemoveTargets(List<string> targets, CancellationToken ct)
    {
        var files = new List<string>();
        foreach (var t in targets)
        {
            if (File.Exists(t)) files.Add(t);
            else if (Directory.Exists(t))
                files.AddRange(Directory.EnumerateFiles(t, "*", new EnumerationOptions
                {
                    RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint,
                }));
        }
        var result = Delete(files, ct);
        foreach (var t in targets.Where(Directory.Exists))
        {
            // Folders that still hold a file in use stay; the rest go.
            try { Directory.Delete(t, recursive: true); }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        }
        return result;
    }

    private static void TryDelete(string file)
    {
        try { File.Delete(file); } catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
    }
}
