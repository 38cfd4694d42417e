using System.Runtime.Versioning;
using Microsoft.Win32;

namespace CleanSweep.Core.Management;

/// <summary>An installed program as Programs and Features lists it.</summary>
public sealed record InstalledApp(string Name, string Publisher, string Version, long EstimatedBytes, string UninstallCommand)
{
    public bool CanUninstall => UninstallCommand.Length > 0;
}

/// <summary>Installed programs from the Uninstall keys: the machine's 64- and 32-bit views and the user's.</summary>
public static class InstalledAppsService
{
    private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

    public static IEnumerable<InstalledApp> ListApps()
    {
        if (!OperatingSystem.IsWindows()) return Array.Empty<InstalledApp>();
        return UninstallEntries()
            .Select(e => FromValues(e.Values))
            .OfType<InstalledApp>()
            // The same program registered in both views shows once.
            .DistinctBy(a => (a.Name.ToLowerInvariant(), a.Version))
            .OrderBy(a => a.Name, StringComparer.OrdinalIgnoreCase)
            .ToList();
    }

    /// <summary>
    /// The program an Uninstall entry describes, or null for what Windows hides too: entries
    /// without a name, system components, updates and hotfixes, and parts of another product.
    /// </summary>
    internal static InstalledApp? FromValues(IReadOnlyDictionary<string, object?> v)
    {
        // A missing, non-string or blank DisplayName hides the entry.
        if (v.GetValueOrDefault("DisplayName") is not string name || string.IsNullOrWhiteSpace(name)) return null;
        // Only a DWORD value of 1 hides the entry. Any other value or type keeps it.
        if (v.GetValueOrDefault("SystemComponent") is int sc && sc == 1) return null;
        if (v.GetValueOrDefault("ParentKeyName") is string parent && parent.Length > 0) return null;
        if (v.GetValueOrDefault("ReleaseType") is string release
            && (release.Contains("Update", StringComparison.OrdinalIgnoreCase) || release.Contains("Hotfix", StringComparison.OrdinalIgnoreCase)))
            return null;
        // EstimatedSize is in KB.
        long bytes = v.GetValueOrDefault("EstimatedSize") is int kb && kb > 0 ? kb * 1024L : 0;
        // An entry without an UninstallString is still listed, but with CanUninstall false.
        var uninstall = v.GetValueOrDefault("UninstallString") as string ?? "";
        return new InstalledApp(name.Trim(), (v.GetValueOrDefault("Publisher") as string ?? "").Trim(),
            (v.GetValueOrDefault("DisplayVersion") as string ?? "").Trim(), bytes, uninstall.Trim());
    }

    /// <summary>Every Uninstall subkey as "HKLM64\...\key" with its values.</summary>
    [SupportedOSPlatform("windows")]
    internal static IEnumerable<(string KeyPath, Dictionary<string, object?> Values)> UninstallEntries()
    {
        // The roots are read in the order 64-bit, 32-bit, then user, and that order decides which
        // duplicate ListApps keeps.
        foreach (var (hive, view, tag) in Roots())
        {
            foreach (var entry in Read(hive, view, tag)) yield return entry;
        }
    }

    [SupportedOSPlatform("windows")]
    internal static (RegistryHive Hive, RegistryView View, string SubKey) SplitKeyPath(string keyPath)
    {
        // The path needs a tag prefix and a backslash. Any tag other than HKLM64 or HKLM32 opens
        // under HKCU in the default view.
        var split = keyPath.IndexOf('\\');
        var (hive, view) = keyPath[..split] switch
        {
            "HKLM64" => (RegistryHive.LocalMachine, RegistryView.Registry64),
            "HKLM32" => (RegistryHive.LocalMachine, RegistryView.Registry32),
            _ => (RegistryHive.CurrentUser, RegistryView.Default),
        };
        return (hive, view, keyPath[(split + 1)..]);
    }

    [SupportedOSPlatform("windows")]
    private static IEnumerable<(RegistryHive, RegistryView, string)> Roots() => new[]
    {
        (RegistryHive.LocalMachine, RegistryView.Registry64, "HKLM64"),
        (RegistryHive.LocalMachine, RegistryView.Registry32, "HKLM32"),
        (RegistryHive.CurrentUser, RegistryView.Default, "HKCU"),
    };

    [SupportedOSPlatform("windows")]
    private static List<(string, Dictionary<string, object?>)> Read(RegistryHive hive, RegistryView view, string tag)
    {
        var list = new List<(string, Dictionary<string, object?>)>();
        try
        {
            // Opening with an explicit view reaches the 64-bit or 32-bit registry whatever the
            // process's bitness.
            using var root = RegistryKey.OpenBaseKey(hive, view);
            using var uninstall = root.OpenSubKey(UninstallKey);
            if (uninstall is null) return list;
            foreach (var sub in uninstall.GetSubKeyNames())
            {
                using var key = uninstall.OpenSubKey(sub);
                if (key is null) continue;
                // Value names are looked up ignoring case, so "displayname" still matches in
                // FromValues.
                var values = key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n), StringComparer.OrdinalIgnoreCase);
                list.Add(($@"{tag}\{UninstallKey}\{sub}", values));
            }
        }
        catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException or IOException) { }
        return list;
    }
}
