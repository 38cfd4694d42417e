namespace CleanSweep.Core.Engine;

/// <summary>A location the storage analyzer measures.</summary>
public sealed record StorageTarget(string Label, string Path);

/// <summary>A measured location.</summary>
public sealed record StorageUsage(string Label, string Path, long Bytes);

/// <summary>Where the disk space goes: the user's main folders and the large system locations.</summary>
public static class StorageAnalyzerEngine
{
    public static List<StorageTarget> DefaultTargets()
    {
        const Environment.SpecialFolderOption raw = Environment.SpecialFolderOption.DoNotVerify;
        string F(Environment.SpecialFolder f) => Environment.GetFolderPath(f, raw);
        var profile = F(Environment.SpecialFolder.UserProfile);
        var targets = new List<StorageTarget>
        {
            new("Desktop", F(Environment.SpecialFolder.Desktop)),
            new("Documents", F(Environment.SpecialFolder.MyDocuments)),
            new("Downloads", profile.Length > 0 ? Path.Combine(profile, "Downloads") : ""),
            new("Pictures", F(Environment.SpecialFolder.MyPictures)),
            new("Music", F(Environment.SpecialFolder.MyMusic)),
            new("Videos", F(Environment.SpecialFolder.MyVideos)),
            new("App data (local)", F(Environment.SpecialFolder.LocalApplicationData)),
            new("App data (roaming)", F(Environment.SpecialFolder.ApplicationData)),
            new("Temporary files", Path.GetTempPath()),
            new("Programs", F(Environment.SpecialFolder.ProgramFiles)),
            new("Programs (x86)", F(Environment.SpecialFolder.ProgramFilesX86)),
            new("Windows", F(Environment.SpecialFolder.Windows)),
        };
        return targets.Where(t => t.Path.Length > 0).ToList();
    }

    /// <summary>Each existing target measured recursively, largest first.</summary>
    public static List<StorageUsage> Analyze(IEnumerable<StorageTarget> targets, Action<string> onPath, CancellationToken ct)
    {
        var options = new EnumerationOptions
        {
            RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint,
        };
        var result = new List<StorageUsage>();
        foreach (var t in targets)
        {
            if (!Directory.Exists(t.Path)) continue;
            onPath(t.Path);
            long bytes = 0;
            foreach (var f in new DirectoryInfo(t.Path).EnumerateFiles("*", options))
            {
                ct.ThrowIfCancellationRequested();
                bytes += f.Length;
            }
            result.Add(new StorageUsage(t.Label, t.Path, bytes));
        }
        return result.OrderByDescending(u => u.Bytes).ToList();
    }
}
