using System.Globalization;
using System.Management;
using System.Runtime.Versioning;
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
        return Parse(output, MediaType(drive));
    }

    /// <summary>Optimises the drive the way its media needs; the result is defrag's report afterwards.</summary>
    public static DriveAnalysis Optimize(DriveEntry drive, Action<int> onProgress, CancellationToken ct) =>
        Parse(RunDefrag(drive, "/O", onProgress, ct), MediaType(drive));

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
        if (ElevatedRunner.NeedsElevation())
        {
            output = RunElevated(Volume(drive), mode, ct);
            // The elevated run's report arrives only when it ends.
            foreach (var line in output.Text.Split('\n')) Report(line);
        }
        else
        {
            output = Defrag(Volume(drive), mode, ct, Report);
        }
        if (output.ExitCode != 0)
            throw new InvalidOperationException(LastLine(output.Text) ?? $"defrag failed ({output.ExitCode}).");
        return output.Text;
    }

    /// <summary>Runs defrag in this process; the elevated helper runs it the same way.</summary>
    internal static ProcessRunner.Output Defrag(string volume, string mode, CancellationToken ct, Action<string>? onLine = null) =>
        ProcessRunner.Run("defrag", new[] { volume, mode, "/U", "/V" }, 6 * 60 * 60 * 1000, ct, onLine);

    /// <summary>
    /// defrag needs administrator rights: without them the elevated helper runs it behind one UAC
    /// prompt and hands its report back when it ends. Stopping asks the helper to end defrag.
    /// </summary>
    private static ProcessRunner.Output RunElevated(string volume, string mode, CancellationToken ct)
    {
        var job = new ElevatedJob { Op = ElevatedOp.Defrag, Paths = { volume }, Mode = mode };
        var result = ElevatedRunner.RunAsync(job, null, ct).GetAwaiter().GetResult()
            ?? throw new InvalidOperationException("Administrator permission is needed to analyse and optimise drives.");
        return new ProcessRunner.Output(result.Ok ? 0 : 1, result.Report ?? result.Error ?? "");
    }

    /// <summary>
    /// Reads "Name = value" lines of defrag's verbose report. Optimising a hard disk prints the
    /// report from before and the one from after, so each value is taken from its last line.
    /// defrag counts files and folders together and folders on their own.
    /// </summary>
    internal static DriveAnalysis Parse(string text, string mediaType)
    {
        string? Value(string name) => Regex.Matches(text, $@"^\s*{name}\s*=\s*(.+?)\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
            .LastOrDefault()?.Groups[1].Value;
        double percent = double.TryParse(Regex.Match(Value("Total fragmented space") ?? "", @"[\d.]+").Value,
            NumberStyles.Float, CultureInfo.InvariantCulture, out var p) ? p : 0;
        long Count(string name) => long.TryParse((Value(name) ?? "").Replace(",", ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : 0;
        long folders = Count("Total folders");
        long files = Count("Movable files and folders") + Count("Unmovable files and folders") - folders;
        return new DriveAnalysis(percent, mediaType, files, folders);
    }

    /// <summary>
    /// "Hard disk drive" or "Solid state drive" as Windows' storage management reports the disk
    /// that holds the drive letter's partition; "Unknown" when it can't tell or off Windows.
    /// </summary>
    private static string MediaType(DriveEntry drive)
    {
        if (!OperatingSystem.IsWindows() || drive.Name.Length < 2 || drive.Name[1] != ':') return "Unknown";
        try { return StorageMediaType(char.ToUpperInvariant(drive.Name[0])); }
        catch (Exception ex) when (ex is ManagementException or UnauthorizedAccessException or System.Runtime.InteropServices.COMException)
        {
            return "Unknown";
        }
    }

    [SupportedOSPlatform("windows")]
    private static string StorageMediaType(char letter)
    {
        const string Storage = @"root\Microsoft\Windows\Storage";
        using var partitions = new ManagementObjectSearcher(Storage, "SELECT DriveLetter, DiskNumber FROM MSFT_Partition");
        foreach (var partition in partitions.Get())
        {
            if (char.ToUpperInvariant(Convert.ToChar(partition["DriveLetter"])) != letter) continue;
            var disk = Convert.ToUInt32(partition["DiskNumber"]);
            using var disks = new ManagementObjectSearcher(Storage, $"SELECT MediaType FROM MSFT_PhysicalDisk WHERE DeviceId = '{disk}'");
            foreach (var physical in disks.Get())
                return Convert.ToUInt16(physical["MediaType"]) switch { 3 => "Hard disk drive", 4 => "Solid state drive", _ => "Unknown" };
        }
        return "Unknown";
    }

    private static string? LastLine(string text) =>
        text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).LastOrDefault();
}
