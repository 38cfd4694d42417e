using System.Diagnostics;
using System.Globalization;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Text.RegularExpressions;
using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Disks;

/// <summary>What the defragmenter's analysis reported for one drive.</summary>
public sealed record DriveAnalysis(double FragmentedPercent, string MediaType, long FileCount, long FolderCount);

/// <summary>What a cell of the drive map shows.</summary>
public enum DriveMapCell { Free, Used, Fragmented }

/// <summary>
/// The Drive Optimizer's engine. Analysis and optimisation are Windows' own defragmenter
/// ("defrag X: /A" and "/O", which defragments a hard disk and retrims an SSD).
/// </summary>
public static class DriveOptimizerEngine
{
    public static List<DriveEntry> ListDrives() =>
        SystemInfoService.FixedDrives().Select(d => new DriveEntry(d.Name, d.TotalSize, d.AvailableFreeSpace)).ToList();

    /// <summary>The volume as defrag names it: "C:" for "C:\".</summary>
    private static string Volume(DriveEntry drive) =>
        OperatingSystem.IsWindows() ? drive.Name.TrimEnd('\\') : drive.Name;

    public static DriveAnalysis Analyze(DriveEntry drive, Action<int> onProgress, CancellationToken ct)
    {
        var output = RunDefrag(drive, "/A", onProgress, ct);
        return Parse(output);
    }

    /// <summary>Optimises the drive the way its media needs; the result is defrag's report afterwards.</summary>
    public static DriveAnalysis Optimize(DriveEntry drive, Action<int> onProgress, CancellationToken ct) =>
        Parse(RunDefrag(drive, "/O", onProgress, ct));

    /// <summary>
    /// A map of <paramref name="cells"/> cells: used space first, the fragmented share of it
    /// marked, then free space.
    /// </summary>
    public static IReadOnlyList<DriveMapCell> Map(DriveEntry drive, double? fragmentedPercent, int cells)
    {
        double used = drive.TotalBytes <= 0 ? 0 : 1.0 - (double)drive.FreeBytes / drive.TotalBytes;
        int usedCells = (int)Math.Round(used * cells);
        int fragmented = (int)Math.Round(usedCells * (fragmentedPercent ?? 0) / 100.0);
        // Fragments are spread through the used area rather than bunched at its start.
        int stride = fragmented > 0 ? Math.Max(1, usedCells / fragmented) : int.MaxValue;
        var map = new List<DriveMapCell>(cells);
        for (int i = 0; i < cells; i++)
            map.Add(i >= usedCells ? DriveMapCell.Free
                : i % stride == 0 && i / stride < fragmented ? DriveMapCell.Fragmented
                : DriveMapCell.Used);
        return map;
    }

    private static readonly Regex Progress = new(@"(\d{1,3})\s*%\s*complete", RegexOptions.IgnoreCase | RegexOptions.Compiled);

    private static string RunDefrag(DriveEntry drive, string mode, Action<int> onProgress, CancellationToken ct)
    {
        void Report(string line)
        {
            var m = Progress.Match(line);
            if (m.Success) onProgress(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
        }
        ProcessRunner.Output output;
        if (OperatingSystem.IsWindows() && !IsElevated())
        {
            output = RunElevated(Volume(drive), mode, ct);
            // The elevated run's report arrives only when it ends.
            foreach (var line in output.Text.Split('\n')) Report(line);
        }
        else
        {
            output = ProcessRunner.Run("defrag", new[] { Volume(drive), mode, "/U", "/V" }, 6 * 60 * 60 * 1000, ct, Report);
        }
        if (output.ExitCode != 0)
            throw new InvalidOperationException(LastLine(output.Text) ?? $"defrag failed ({output.ExitCode}).");
        return output.Text;
    }

    [SupportedOSPlatform("windows")]
    private static bool IsElevated()
    {
        using var identity = WindowsIdentity.GetCurrent();
        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
    }

    /// <summary>
    /// defrag needs administrator rights: without them it runs behind one UAC prompt, its report
    /// written to a file that is read back when it ends.
    /// </summary>
    private static ProcessRunner.Output RunElevated(string volume, string mode, CancellationToken ct)
    {
        var report = Path.Combine(Path.GetTempPath(), $"defrag-{Guid.NewGuid():N}.txt");
        var psi = new ProcessStartInfo("cmd.exe", $"/c defrag {volume} {mode} /U /V > \"{report}\" 2>&1")
        {
            UseShellExecute = true, Verb = "runas", WindowStyle = ProcessWindowStyle.Hidden,
        };
        try
        {
            using var process = Process.Start(psi) ?? throw new InvalidOperationException("defrag could not be started.");
            while (!process.WaitForExit(500)) ct.ThrowIfCancellationRequested();
            return new ProcessRunner.Output(process.ExitCode, File.Exists(report) ? File.ReadAllText(report) : "");
        }
        catch (System.ComponentModel.Win32Exception)
        {
            throw new InvalidOperationException("Administrator permission is needed to analyse and optimise drives.");
        }
        finally
        {
            try { File.Delete(report); } catch (IOException) { }
        }
    }

    /// <summary>Reads "Name = value" lines of defrag's verbose report.</summary>
    internal static DriveAnalysis Parse(string text)
    {
        string? Value(string name) => Regex.Match(text, $@"^\s*{name}\s*=\s*(.+?)\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
            is { Success: true } m ? m.Groups[1].Value : null;
        double percent = double.TryParse(Regex.Match(Value("Total fragmented space") ?? "", @"[\d.]+").Value,
            NumberStyles.Float, CultureInfo.InvariantCulture, out var p) ? p : 0;
        long Count(string name) => long.TryParse((Value(name) ?? "").Replace(",", ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : 0;
        return new DriveAnalysis(percent, Value("Media type") ?? "Unknown", Count("Total files"), Count("Total folders"));
    }

    private static string? LastLine(string text) =>
        text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).LastOrDefault();
}
