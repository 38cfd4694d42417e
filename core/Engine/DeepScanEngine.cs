using System.Diagnostics;
using System.IO.Enumeration;
using CleanSweep.Core.Safety;

namespace CleanSweep.Core.Engine;

/// <summary>One file pattern of Deep Clean and the type label its matches get.</summary>
public sealed record DeepScanPattern(string Glob, string Type);

/// <summary>One file Deep Clean found.</summary>
public sealed record DeepFoundFile(string Path, long Bytes, DateTime AccessedUtc, string Type);

/// <summary>
/// Deep Clean: walks whole drives for files matching the user's patterns, skipping system and
/// protected folders. The Recycle Bin is reported once, as the "__recyclebin__" entry.
/// </summary>
public static class DeepScanEngine
{
    /// <summary>Top-level folders never entered: Windows itself, installed programs and system bookkeeping.</summary>
    private static readonly string[] SkippedFolders =
    {
        "Windows", "Program Files", "Program Files (x86)", "ProgramData", "System Volume Information",
        "$Recycle.Bin", "$WinREAgent", "Recovery",
    };

    /// <summary>The Settings dialog's text, one pattern per line; blank lines and '#' comments are ignored.</summary>
    public static IReadOnlyList<DeepScanPattern> ParsePatternLines(string text) =>
        (text ?? "").Split('\r', '\n')
            .Select(l => l.Trim())
            .Where(l => l.Length > 0 && !l.StartsWith('#'))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Select(l => new DeepScanPattern(l, TypeOf(l)))
            .ToList();

    /// <summary>The label a pattern's matches are shown with.</summary>
    private static string TypeOf(string glob)
    {
        var g = glob.ToLowerInvariant();
        if (g.EndsWith(".bak") || g.EndsWith(".backup")) return "Backup files";
        if (g.EndsWith(".old")) return "Old files";
        if (g.EndsWith(".log")) return "Log files";
        if (g.EndsWith("~") || g.EndsWith(".swp") || g.StartsWith(".#")) return "Editor backups";
        if (g.EndsWith(".dmp")) return "Memory dumps";
        if (g.EndsWith(".tmp") || g.EndsWith(".temp")) return "Temporary files";
        return "Matched files";
    }

    /// <summary>
    /// Reports each match through <paramref name="onFile"/> (on the scan thread) and each folder
    /// entered through <paramref name="onPath"/>. Stops after <paramref name="maxFiles"/> matches
    /// or <paramref name="timeLimitMs"/>; with <paramref name="minAgeDays"/> above 0 only files not
    /// opened for that many days count. Returns how many files it reported.
    /// </summary>
    public static int Scan(IReadOnlyList<string> drives, IReadOnlyList<DeepScanPattern> patterns, int minAgeDays,
        Action<DeepFoundFile> onFile, Action<string> onPath, CancellationToken ct, int maxFiles, int timeLimitMs)
    {
        var clock = Stopwatch.StartNew();
        var cutoff = DateTime.UtcNow.AddDays(-minAgeDays);
        int found = 0;

        long binBytes = drives.Sum(d => FolderBytes(Path.Combine(d, "$Recycle.Bin")));
        if (binBytes > 0 && found < maxFiles)
        {
            onFile(new DeepFoundFile(CleanEngine.RecycleBinEntry, binBytes, DateTime.MinValue, "Recycle Bin"));
            found++;
        }

        var pending = new Stack<string>(drives.Reverse());
        var options = new EnumerationOptions { IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint };
        var protectedFolders = ProtectedPaths.Protected().Where(p => p.Length > 0).ToList();
        long lastReport = -1000;
        while (pending.Count > 0 && found < maxFiles && clock.ElapsedMilliseconds < timeLimitMs)
        {
            ct.ThrowIfCancellationRequested();
            var dir = pending.Pop();
            // Path updates are throttled; the UI can't show more than a few a second anyway.
            if (clock.ElapsedMilliseconds - lastReport >= 100)
            {
                onPath(dir);
                lastReport = clock.ElapsedMilliseconds;
            }
            try
            {
                foreach (var sub in Directory.EnumerateDirectories(dir, "*", options).Reverse())
                {
                    var name = Path.GetFileName(sub);
                    if (drives.Contains(dir) && SkippedFolders.Contains(name, StringComparer.OrdinalIgnoreCase)) continue;
                    if (protectedFolders.Any(p => ProtectedPaths.IsUnder(sub, p))) continue;
                    pending.Push(sub);
                }
                foreach (var file in new DirectoryInfo(dir).EnumerateFiles("*", options))
                {
                    var match = patterns.FirstOrDefault(p => FileSystemName.MatchesSimpleExpression(p.Glob, file.Name, ignoreCase: true));
                    if (match is null) continue;
                    var accessed = file.LastAccessTimeUtc;
                    if (minAgeDays > 0 && accessed > cutoff) continue;
                    onFile(new DeepFoundFile(file.FullName, file.Length, accessed, match.Type));
                    if (++found >= maxFiles) break;
                }
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        }
        return found;
    }

    internal static long FolderBytes(string folder)
    {
        if (!Directory.Exists(folder)) return 0;
        try
        {
            return new DirectoryInfo(folder).EnumerateFiles("*", new EnumerationOptions
            {
                RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint,
            }).Sum(f => f.Length);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return 0; }
    }
}
