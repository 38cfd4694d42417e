using System.Text.RegularExpressions;

namespace CleanSweep.Core.Engine;

/// <summary>
/// Turns the catalog's Windows paths ("%LOCALAPPDATA%\Google\Chrome\User Data\*\Cache") into
/// real paths: variables expanded, '\' mapped to this platform's separator and '*' or '?'
/// segments matched against the folders that exist. A path whose variable is not set is dropped.
/// </summary>
internal static class PathExpander
{
    private static readonly Regex Unexpanded = new("%[A-Za-z0-9_()]+%", RegexOptions.Compiled);

    internal static IReadOnlyList<string> Expand(IEnumerable<string> templates)
    {
        var result = new List<string>();
        foreach (var template in templates)
        {
            var expanded = Environment.ExpandEnvironmentVariables(template);
            if (Unexpanded.IsMatch(expanded)) continue;
            expanded = expanded.Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(expanded)) continue;
            foreach (var p in ExpandWildcards(expanded))
                if (!result.Contains(p, PathComparer)) result.Add(p);
        }
        return result;
    }

    internal static string? ExpandOne(string template) => Expand(new[] { template }).FirstOrDefault();

    internal static StringComparer PathComparer =>
        OperatingSystem.IsWindows() ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;

    internal static StringComparison PathComparison =>
        OperatingSystem.IsWindows() ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

    private static IEnumerable<string> ExpandWildcards(string path)
    {
        if (path.IndexOfAny(new[] { '*', '?' }) < 0) return new[] { path };
        var root = Path.GetPathRoot(path)!;
        var segments = path[root.Length..].Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries);
        IEnumerable<string> current = new[] { root };
        for (int i = 0; i < segments.Length; i++)
        {
            var segment = segments[i];
            bool last = i == segments.Length - 1;
            if (segment.IndexOfAny(new[] { '*', '?' }) < 0)
            {
                current = current.Select(c => Path.Combine(c, segment));
                continue;
            }
            // A wildcard segment matches folders, or files too when it is the last one.
            current = current.SelectMany(c =>
            {
                if (!Directory.Exists(c)) return Enumerable.Empty<string>();
                try
                {
                    var options = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive, AttributesToSkip = FileAttributes.ReparsePoint };
                    return (last ? Directory.EnumerateFileSystemEntries(c, segment, options) : Directory.EnumerateDirectories(c, segment, options)).ToList();
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return Enumerable.Empty<string>(); }
            }).ToList();
        }
        return current;
    }
}
