using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Safety;

/// <summary>
/// The last word on what a rule may delete: a path inside one of the rule's own roots and
/// outside the user's documents, desktop, pictures, OneDrive and the program folders, and no
/// program binary of Windows itself.
/// </summary>
public static class ProtectedPaths
{
    private static readonly string[] BinaryExtensions = { ".exe", ".dll", ".sys", ".drv", ".ocx", ".cpl", ".efi", ".mui" };

    public static bool IsDeletable(string path, IEnumerable<string> roots)
    {
        string full;
        try { full = Path.GetFullPath(path); }
        catch (Exception ex) when (ex is ArgumentException or NotSupportedException or PathTooLongException) { return false; }
        if (Path.GetPathRoot(full) == full) return false;
        if (BinaryExtensions.Contains(Path.GetExtension(full), StringComparer.OrdinalIgnoreCase)
            && IsUnder(full, Environment.GetFolderPath(Environment.SpecialFolder.Windows, Environment.SpecialFolderOption.DoNotVerify)))
            return false;
        return roots.Any(r => IsUnder(full, r)) && !Protected().Any(p => IsUnder(full, p));
    }

    /// <summary>True for the folder itself or anything below it.</summary>
    internal static bool IsUnder(string path, string folder)
    {
        if (string.IsNullOrEmpty(folder)) return false;
        folder = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder));
        path = Path.TrimEndingDirectorySeparator(path);
        if (path.Equals(folder, PathExpander.PathComparison)) return true;
        // A drive root keeps its separator ("C:", "/"), so anything that starts with it is below it.
        var prefix = Path.EndsInDirectorySeparator(folder) ? folder : folder + Path.DirectorySeparatorChar;
        return path.StartsWith(prefix, PathExpander.PathComparison);
    }

    /// <summary>Read on every call, so a changed environment (or known folder) is honoured at once.</summary>
    internal static IEnumerable<string> Protected()
    {
        const Environment.SpecialFolderOption raw = Environment.SpecialFolderOption.DoNotVerify;
        yield return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, raw);
        yield return Environment.GetFolderPath(Environment.SpecialFolder.Desktop, raw);
        yield return Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, raw);
        yield return Environment.GetEnvironmentVariable("OneDrive") ?? "";
        var profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, raw);
        if (profile.Length > 0) yield return Path.Combine(profile, "OneDrive");
        yield return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles, raw);
        yield return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86, raw);
    }
}
