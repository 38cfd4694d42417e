using System.Security.Cryptography;

namespace CleanSweep.Core.Engine;

/// <summary>Identical copies of one file's content.</summary>
public sealed class DuplicateGroup
{
    public required List<string> Paths { get; init; }
    /// <summary>Size of each copy.</summary>
    public required long Size { get; init; }
    public required string Hash { get; init; }
    /// <summary>What removing every copy but one frees.</summary>
    public long Wasted => Size * (Paths.Count - 1);
    public string HashShort => Hash[..12];
}

/// <summary>Duplicate files in Downloads, Documents and the media folders, by SHA-256 of content.</summary>
public static class DuplicateFinderEngine
{
    /// <summary>
    /// Files are grouped by size first, so only same-size files are ever hashed. Groups come
    /// back largest waste first.
    /// </summary>
    public static List<DuplicateGroup> Scan(long minBytes, Action<string> onPath, CancellationToken ct)
    {
        var options = new EnumerationOptions
        {
            RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint | FileAttributes.System,
        };
        var seen = new HashSet<string>(PathExpander.PathComparer);
        var bySize = new Dictionary<long, List<string>>();
        foreach (var root in Roots().Where(Directory.Exists))
        {
            onPath(root);
            foreach (var file in new DirectoryInfo(root).EnumerateFiles("*", options))
            {
                ct.ThrowIfCancellationRequested();
                if (file.Length < Math.Max(1, minBytes) || !seen.Add(file.FullName)) continue;
                if (!bySize.TryGetValue(file.Length, out var list)) bySize[file.Length] = list = new List<string>();
                list.Add(file.FullName);
            }
        }

        var groups = new List<DuplicateGroup>();
        foreach (var (size, candidates) in bySize.Where(kv => kv.Value.Count > 1))
        {
            var byHash = new Dictionary<string, List<string>>();
            foreach (var path in candidates)
            {
                ct.ThrowIfCancellationRequested();
                onPath(path);
                string hash;
                try
                {
                    using var stream = File.OpenRead(path);
                    hash = Convert.ToHexString(SHA256.HashData(stream)).ToLowerInvariant();
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { continue; }
                if (!byHash.TryGetValue(hash, out var same)) byHash[hash] = same = new List<string>();
                same.Add(path);
            }
            groups.AddRange(byHash.Where(kv => kv.Value.Count > 1)
                .Select(kv => new DuplicateGroup { Paths = kv.Value, Size = size, Hash = kv.Key }));
        }
        return groups.OrderByDescending(g => g.Wasted).ThenBy(g => g.Hash, StringComparer.Ordinal).ToList();
    }

    /// <summary>
    /// The copy kept by default: the shortest full path (an original rather than "x (1).jpg" or a
    /// copy in a subfolder), then the alphabetically first.
    /// </summary>
    public static string PickKeeper(IEnumerable<string> paths) =>
        paths.OrderBy(p => p.Length).ThenBy(p => p, StringComparer.OrdinalIgnoreCase).First();

    private static IEnumerable<string> Roots()
    {
        const Environment.SpecialFolderOption raw = Environment.SpecialFolderOption.DoNotVerify;
        var profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, raw);
        if (profile.Length > 0) yield return Path.Combine(profile, "Downloads");
        yield return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, raw);
        yield return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, raw);
        yield return Environment.GetFolderPath(Environment.SpecialFolder.MyMusic, raw);
        yield return Environment.GetFolderPath(Environment.SpecialFolder.MyVideos, raw);
    }
}
