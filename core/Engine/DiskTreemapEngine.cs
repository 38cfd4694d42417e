namespace CleanSweep.Core.Engine;

/// <summary>A folder with its total size and its largest subfolders.</summary>
public sealed class TreemapNode
{
    public required string Name { get; init; }
    public required string Path { get; init; }
    public long Bytes { get; internal set; }
    public List<TreemapNode> Children { get; } = new();
}

/// <summary>The folder tree under a root with sizes, largest first.</summary>
public static class DiskTreemapEngine
{
    /// <summary>Levels kept below the root; deeper folders still count toward their ancestors' sizes.</summary>
    private const int MaxDepth = 3;
    /// <summary>Subfolders kept per folder, the largest.</summary>
    private const int MaxChildren = 20;

    public static TreemapNode Analyze(string root, CancellationToken ct, Action<string> onProgress) =>
        Measure(new DirectoryInfo(root), 0, ct, onProgress);

    private static TreemapNode Measure(DirectoryInfo dir, int depth, CancellationToken ct, Action<string> onProgress)
    {
        ct.ThrowIfCancellationRequested();
        var node = new TreemapNode { Name = depth == 0 ? dir.FullName : dir.Name, Path = dir.FullName };
        var options = new EnumerationOptions { IgnoreInaccessible = true, AttributesToSkip = FileAttributes.ReparsePoint };
        try
        {
            if (depth <= 1) onProgress($"Scanning {dir.FullName}…");
            node.Bytes = dir.EnumerateFiles("*", options).Sum(f => f.Length);
            var children = dir.EnumerateDirectories("*", options).Select(d => Measure(d, depth + 1, ct, onProgress)).ToList();
            node.Bytes += children.Sum(c => c.Bytes);
            if (depth < MaxDepth)
                node.Children.AddRange(children.OrderByDescending(c => c.Bytes).Take(MaxChildren));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        return node;
    }
}
