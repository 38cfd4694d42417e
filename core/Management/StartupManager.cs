using System.Runtime.Versioning;
using Microsoft.Win32;

namespace CleanSweep.Core.Management;

/// <summary>A program that starts with Windows.</summary>
public sealed class StartupEntry
{
    public required string Name { get; init; }
    public required string Command { get; init; }
    /// <summary>Where it is registered, e.g. "HKCU Run" or "Startup folder".</summary>
    public required string Location { get; init; }
    public bool TargetExists { get; init; }
    public bool Enabled { get; init; }
    /// <summary>The StartupApproved key (under the same hive) that holds this entry's on/off state.</summary>
    internal string ApprovedKey { get; init; } = "Run";
    internal RegistryHive Hive { get; init; }
}

/// <summary>
/// The Run keys of the user and the machine and the two Startup folders. Windows keeps each
/// entry's on/off state apart, in Explorer's StartupApproved keys, which is what Task Manager
/// changes too; the entry itself is never deleted.
/// </summary>
public static class StartupManager
{
    private const string Approved = @"Software\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\";

    public static IEnumerable<StartupEntry> ListEntries()
    {
        if (!OperatingSystem.IsWindows()) return Array.Empty<StartupEntry>();
        var list = new List<StartupEntry>();
        list.AddRange(FromRunKey(RegistryHive.CurrentUser, RegistryView.Default, "HKCU Run", "Run"));
        list.AddRange(FromRunKey(RegistryHive.LocalMachine, RegistryView.Registry64, "HKLM Run", "Run"));
        list.AddRange(FromRunKey(RegistryHive.LocalMachine, RegistryView.Registry32, "HKLM Run (32-bit)", "Run32"));
        list.AddRange(FromFolder(Environment.SpecialFolder.Startup, RegistryHive.CurrentUser, "Startup folder"));
        list.AddRange(FromFolder(Environment.SpecialFolder.CommonStartup, RegistryHive.LocalMachine, "Startup folder (all users)"));
        return list.OrderBy(e => e.Name, StringComparer.OrdinalIgnoreCase).ToList();
    }

    /// <summary>Switches an entry on or off; false when Windows refused (machine entries need admin).</summary>
    public static bool SetEnabled(StartupEntry entry, bool enabled)
    {
        if (!OperatingSystem.IsWindows()) return false;
        try
        {
            using var root = RegistryKey.OpenBaseKey(entry.Hive, RegistryView.Default);
            using var key = root.CreateSubKey(Approved + entry.ApprovedKey);
            key.SetValue(entry.Name, ApprovedValue(enabled, DateTime.UtcNow), RegistryValueKind.Binary);
            return true;
        }
        catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException or IOException)
        {
            return false;
        }
    }

    /// <summary>
    /// StartupApproved values are 12 bytes: a state (even = on, odd = off) and, when off, the
    /// FILETIME it was switched off. A missing value means on.
    /// </summary>
    internal static bool IsApproved(byte[]? value) => value is not { Length: > 0 } || value[0] % 2 == 0;

    internal static byte[] ApprovedValue(bool enabled, DateTime utc)
    {
        var value = new byte[12];
        value[0] = enabled ? (byte)2 : (byte)3;
        if (!enabled) BitConverter.GetBytes(utc.ToFileTimeUtc()).CopyTo(value, 4);
        return value;
    }

    [SupportedOSPlatform("windows")]
    private static IEnumerable<StartupEntry> FromRunKey(RegistryHive hive, RegistryView view, string location, string approvedKey)
    {
        var list = new List<StartupEntry>();
        try
        {
            using var root = RegistryKey.OpenBaseKey(hive, view);
            using var run = root.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
            if (run is null) return list;
            using var approvedRoot = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
            using var approved = approvedRoot.OpenSubKey(Approved + approvedKey);
            foreach (var name in run.GetValueNames().Where(n => n.Length > 0))
            {
                var command = run.GetValue(name)?.ToString() ?? "";
                var exe = CommandLine.ExecutablePath(command);
                list.Add(new StartupEntry
                {
                    Name = name, Command = command, Location = location,
                    TargetExists = exe is not null && File.Exists(exe),
                    Enabled = IsApproved(approved?.GetValue(name) as byte[]),
                    ApprovedKey = approvedKey, Hive = hive,
                });
            }
        }
        catch (Exception ex) when (ex is UnauthorizedAccessException or System.Security.SecurityException or IOException) { }
        return list;
    }

    [SupportedOSPlatform("windows")]
    private static IEnumerable<StartupEntry> FromFolder(Environment.SpecialFolder folder, RegistryHive hive, string location)
    {
        var dir = Environment.GetFolderPath(folder);
        if (dir.Length == 0 || !Directory.Exists(dir)) return Array.Empty<StartupEntry>();
        using var root = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
        using var approved = root.OpenSubKey(Approved + "StartupFolder");
        return Directory.EnumerateFiles(dir)
            .Where(f => !Path.GetFileName(f).Equals("desktop.ini", StringComparison.OrdinalIgnoreCase))
            .Select(f => new StartupEntry
            {
                // The shortcut's file name is the value name Windows uses in StartupApproved.
                Name = Path.GetFileName(f), Command = f, Location = location, TargetExists = true,
                Enabled = IsApproved(approved?.GetValue(Path.GetFileName(f)) as byte[]),
                ApprovedKey = "StartupFolder", Hive = hive,
            }).ToList();
    }
}
