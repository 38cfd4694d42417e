using System.Text.RegularExpressions;
using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Security;

/// <summary>The outcome of a scan, in words for the status line.</summary>
public sealed record DefenderScanResult(bool Completed, int ThreatsFound, string Message);

/// <summary>A Microsoft Defender quick scan through its command-line scanner, MpCmdRun.</summary>
public static class DefenderScanner
{
    private static readonly Regex Threat = new(@"^\s*Threat\s*:\s*(.+?)\s*$", RegexOptions.Multiline | RegexOptions.Compiled);

    public static DefenderScanResult QuickScan()
    {
        ProcessRunner.Output output;
        try
        {
            output = ProcessRunner.Run(ScannerPath(), new[] { "-Scan", "-ScanType", "1" }, 2 * 60 * 60 * 1000);
        }
        catch (Exception ex) when (ex is System.ComponentModel.Win32Exception or TimeoutException)
        {
            return new DefenderScanResult(false, 0, "Microsoft Defender's scanner could not run: " + ex.Message);
        }
        var threats = Threat.Matches(output.Text).Select(m => m.Groups[1].Value).Distinct().ToList();
        // MpCmdRun answers 0 for a clean scan and 2 when it found (and handled) threats.
        if (output.ExitCode == 0 && threats.Count == 0)
            return new DefenderScanResult(true, 0, "Quick scan finished — no threats found.");
        if (threats.Count > 0)
            return new DefenderScanResult(true, threats.Count,
                $"Quick scan finished — {threats.Count} threat(s) found: {string.Join(", ", threats)}. Open Windows Security to review them.");
        var last = output.Text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).LastOrDefault();
        return new DefenderScanResult(false, 0, $"The scan did not finish (code {output.ExitCode}). {last}".Trim());
    }

    /// <summary>Defender's own copy where Windows has it; otherwise whatever MpCmdRun is on PATH.</summary>
    private static string ScannerPath()
    {
        var programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        var path = Path.Combine(programFiles, "Windows Defender", "MpCmdRun.exe");
        return programFiles.Length > 0 && File.Exists(path) ? path : "MpCmdRun";
    }
}
