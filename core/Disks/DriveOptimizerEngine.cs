using System.Globalization;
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

    /// <summary>Optimises the drive the way its media needs, then analyses it again.</summary>
    public static DriveAnalysis Optimize(DriveEntry drive, Action<int> onProgress, CancellationToken ct)
    {
        RunDefrag(drive, "/O", onProgress, ct);
        return Analyze(drive, _ => { }, ct);
    }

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
        var output = ProcessRunner.Run("defrag", new[] { Volume(drive), mode, "/U", "/V" }, 6 * 60 * 60 * 1000, ct, line =>
        {
            var m = Progress.Match(line);
            if (m.Success) onProgress(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
        });
        if (output.ExitCode != 0)
            throw new InvalidOperationException(LastLine(output.Text) ?? $"defrag failed ({output.ExitCode}).");
        return output.Text;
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
