using System.Runtime.Versioning;
using CleanSweep.Core.Management;
using Microsoft.Win32;

namespace CleanSweep.Core.Engine;

/// <summary>An orphaned uninstall entry: the program it describes is gone.</summary>
public sealed record RegistryIssue(string Name, string Reason, string KeyPath);

/// <summary>Uninstall entries whose install folder or uninstaller no longer exists.</summary>
public static class RegistryCleanerEngine
{
    public static IEnumerable<RegistryIssue> Scan(CancellationToken ct)
    {
        if (!OperatingSystem.IsWindows()) return Array.Empty<RegistryIssue>();
        var issues = new List<RegistryIssue>();
        foreach (var (keyPath, values) in InstalledAppsService.UninstallEntries())
        {
            ct.ThrowIfCancellationRequested();
            var name = values.GetValueOrDefault("DisplayName") as string;
            if (string.IsNullOrWhiteSpace(name)) continue;
            if (OrphanReason(values.GetValueOrDefault("InstallLocation") as string, values.GetValueOrDefault("UninstallString") as string) is { } reason)
                issues.Add(new RegistryIssue(name, reason, keyPath));
        }
        return issues;
    }

    /// <summary>Removes each entry's key; returns how many were removed.</summary>
    public static int Clean(List<RegistryIssue> issues)
    {
        if (!OperatingSystem.IsWindows()) return 0;
        int removed = 0;
        foreach (var issue in issues)
            if (DeleteKey(issue.KeyPath)) removed++;
        return removed;
    }

    /// <summary>Why an entry is orphaned, or null when its program is still there.</summary>
    internal static string? OrphanReason(string? installLocation, string? uninstallString)
    {
        if (!string.IsNullOrWhiteSpace(installLocation) && !Directory.Exists(installLocation.Trim().Trim('"')))
            return "Install folder no longer exists: " + installLocation.Trim();
        var exe = CommandLine.ExecutablePath(uninstallString);
        // msiexec entries name no file of the program's own, so only a missing program file counts.
        // A program named without a folder (rundll32.exe for ClickOnce apps) is found on the
        // search path, so only one with a folder can be missing.
        if (exe is not null && exe.IndexOfAny(new[] { '\\', '/' }) >= 0
            && !exe.EndsWith("msiexec.exe", StringComparison.OrdinalIgnoreCase) && !File.Exists(exe))
            return "Uninstaller no longer exists: " + exe;
        return null;
    }

    [SupportedOSPlatform("windows")]
    private static bool DeleteKey(string keyPath)
    {
        var (hive, view, sub) = InstalledAppsService.SplitKeyPath(keyPath);
        try
        {
            using var root = RegistryKey.OpenBaseKey(hive, view);
            root.DeleteSubKeyTree(sub, throwOnMissingSubKey: false);
            return true;
        }
        catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException or IOException)
        {
            return false;
        }
    }
}
