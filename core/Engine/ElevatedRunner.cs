using System.ComponentModel;
using System.Diagnostics;
using System.Text.Json;
using CleanSweep.Core.Models;

namespace CleanSweep.Core.Engine;

/// <summary>What the elevated helper is asked to do.</summary>
public enum ElevatedOp { Scan, Clean, RemoveFileTargets }

/// <summary>One batch for the elevated helper: rule ids to scan, or paths to delete.</summary>
public sealed class ElevatedJob
{
    public ElevatedOp Op { get; set; }
    public List<string> RuleIds { get; set; } = new();
    public List<string> Paths { get; set; } = new();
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

    /// <summary>
    /// Null when the prompt was declined or the helper couldn't start or answer; otherwise the
    /// helper's result. Cancelling ends the helper.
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
                    try { process.Kill(); } catch (InvalidOperationException) { } catch (Win32Exception) { }
                    throw;
                }
            }
            return ReadResult(jobFile);
        }
        finally
        {
            TryDelete(jobFile);
            TryDelete(ResultFile(jobFile));
        }
    }

    /// <summary>The helper's side: reads the job, does it, writes the result file. Never throws.</summary>
    public static void Execute(string actionFile)
    {
        ElevatedResult result;
        try
        {
            var job = JsonSerializer.Deserialize<ElevatedJob>(File.ReadAllText(actionFile))
                      ?? throw new InvalidDataException("Empty job file.");
            result = job.Op switch
            {
                ElevatedOp.Scan => Scan(job.RuleIds),
                ElevatedOp.Clean => Delete(job.Paths),
                _ => RemoveTargets(job.Paths),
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

    private static ElevatedResult Scan(List<string> ruleIds)
    {
        var catalog = RuleCatalog.LoadDefault();
        var findings = new List<ElevatedRuleFinding>();
        foreach (var id in ruleIds.Distinct(StringComparer.OrdinalIgnoreCase))
        {
            if (catalog.Find(id) is not { } rule) continue;
            var f = ScanEngine.Scan(rule, CancellationToken.None, 60_000);
            findings.Add(new ElevatedRuleFinding { RuleId = rule.Id, Files = f.Files, TotalBytes = f.TotalBytes });
        }
        return new ElevatedResult { Ok = true, ScanResultJson = JsonSerializer.Serialize(findings) };
    }

    private static ElevatedResult Delete(List<string> paths)
    {
        var r = CleanEngine.DeleteFiles(paths, recycle: false, CancellationToken.None);
        return new ElevatedResult { Ok = true, BytesFreed = r.BytesFreed, Deleted = r.Deleted };
    }

    /// <summary>System Slim targets: files, or whole folders emptied and removed.</summary>
    private static ElevatedResult RemoveTargets(List<string> targets)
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
        var result = Delete(files);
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
