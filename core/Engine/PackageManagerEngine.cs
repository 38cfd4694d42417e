using CleanSweep.Core.Models;

namespace CleanSweep.Core.Engine;

/// <summary>Builds the Microsoft Store apps' cache rule from the packages installed for this user.</summary>
public static class PackageManagerEngine
{
    private static readonly string[] CacheFolders = { "LocalCache", Path.Combine("AC", "INetCache"), "TempState" };

    /// <summary>One rule over every package's cache folders; null when no package has any.</summary>
    public static Rule? BuildStoreCacheRule()
    {
        var packages = PathExpander.ExpandOne(@"%LOCALAPPDATA%\Packages");
        if (packages is null || !Directory.Exists(packages)) return null;
        var roots = new List<string>();
        try
        {
            foreach (var package in Directory.EnumerateDirectories(packages).OrderBy(p => p, StringComparer.OrdinalIgnoreCase))
                roots.AddRange(CacheFolders.Select(c => Path.Combine(package, c)).Where(Directory.Exists));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        if (roots.Count == 0) return null;
        return new Rule
        {
            Id = "store-app-caches",
            Name = "Store app caches",
            Category = "store-apps",
            CheckedByDefault = true,
            Roots = roots,
        };
    }
}
