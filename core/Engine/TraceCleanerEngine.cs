using System.Runtime.Versioning;
using CleanSweep.Core.Models;
using CleanSweep.Core.Safety;
using Microsoft.Win32;

namespace CleanSweep.Core.Engine;

/// <summary>Clears traces of use: the rule's files and the values of the registry lists it names.</summary>
public static class TraceCleanerEngine
{
    /// <summary>Returns how many files and registry values were cleared; the files are wiped first when asked.</summary>
    public static int Clean(Rule rule, bool secureWipe = false)
    {
        int cleared = RuleFiles.ClearAll(rule, file => CleanEngine.Delete(file, secureWipe));
        if (!OperatingSystem.IsWindows()) return cleared;
        foreach (var keyPath in rule.RegistryKeys)
        {
            try
            {
                using var key = OpenKey(keyPath, writable: true);
                if (key is null) continue;
                foreach (var name in key.GetValueNames())
                {
                    key.DeleteValue(name, throwOnMissingValue: false);
                    cleared++;
                }
                foreach (var sub in key.GetSubKeyNames())
                {
                    key.DeleteSubKeyTree(sub, throwOnMissingSubKey: false);
                    cleared++;
                }
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException or IOException) { }
        }
        return cleared;
    }

    /// <summary>One "HKCU\...\value" entry per value in the rule's registry lists (Windows only).</summary>
    internal static IEnumerable<string> RegistryEntries(Rule rule)
    {
        if (!OperatingSystem.IsWindows()) yield break;
        foreach (var keyPath in rule.RegistryKeys)
        {
            string[] names;
            try
            {
                using var key = OpenKey(keyPath, writable: false);
                names = key?.GetValueNames() ?? Array.Empty<string>();
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException or IOException) { continue; }
            foreach (var n in names) yield return keyPath + "\\" + n;
        }
    }

    [SupportedOSPlatform("windows")]
    private static RegistryKey? OpenKey(string path, bool writable)
    {
        var split = path.IndexOf('\\');
        var hive = path[..split].ToUpperInvariant() switch
        {
            "HKLM" or "HKEY_LOCAL_MACHINE" => Registry.LocalMachine,
            _ => Registry.CurrentUser,
        };
        return hive.OpenSubKey(path[(split + 1)..], writable);
    }
}

/// <summary>Cleans system caches that a service holds open: the service is stopped around the delete.</summary>
public static class MaintenanceEngine
{
    public static int Clean(Rule rule) => RuleFiles.CleanAsAdministrator(rule);
}

/// <summary>Clears Windows' network data-usage history (the SRUM database), with its service stopped.</summary>
public static class NetworkUsageEngine
{
    public static int Clean(Rule rule) => RuleFiles.CleanAsAdministrator(rule);
}

/// <summary>What the operation engines share: deleting a rule's files, and pausing its services.</summary>
internal static class RuleFiles
{
    internal static int DeleteAll(Rule rule) => ClearAll(rule, File.Delete);

    /// <summary>Runs <paramref name="clear"/> on each deletable file of the rule; returns how many it cleared.</summary>
    internal static int ClearAll(Rule rule, Action<string> clear)
    {
        var roots = ScanEngine.ExpandRoots(rule);
        int cleared = 0;
        foreach (var file in ScanEngine.EnumerateMatches(rule, roots).ToList())
        {
            if (!ProtectedPaths.IsDeletable(file, roots)) continue;
            try
            {
                clear(file);
                cleared++;
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or System.Data.Common.DbException) { }
        }
        return cleared;
    }

    /// <summary>
    /// Stopping services and deleting under the Windows folder need administrator rights: without
    /// them the elevated helper does it behind one UAC prompt. Returns what was cleared, 0 when
    /// the prompt was declined.
    /// </summary>
    internal static int CleanAsAdministrator(Rule rule)
    {
        if (!ElevatedRunner.NeedsElevation()) return DeleteWithServicesStopped(rule);
        var result = ElevatedRunner.RunAsync(new ElevatedJob { Op = ElevatedOp.Operation, RuleIds = { rule.Id } })
            .GetAwaiter().GetResult();
        return result is { Ok: true } ? result.Deleted : 0;
    }

    internal static int DeleteWithServicesStopped(Rule rule)
    {
        if (!OperatingSystem.IsWindows() || rule.Services.Count == 0) return DeleteAll(rule);
        var stopped = new List<System.ServiceProcess.ServiceController>();
        try
        {
            foreach (var name in rule.Services)
            {
                var sc = new System.ServiceProcess.ServiceController(name);
                try
                {
                    if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        sc.Stop();
                        sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(20));
                        stopped.Add(sc);
                        continue;
                    }
                }
                catch (Exception ex) when (ex is InvalidOperationException or System.ServiceProcess.TimeoutException) { }
                sc.Dispose();
            }
            return DeleteAll(rule);
        }
        finally
        {
            foreach (var sc in stopped)
            {
                try { sc.Start(); } catch (InvalidOperationException) { }
                sc.Dispose();
            }
        }
    }
}
