using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Microsoft.Win32;

namespace CleanSweep.Core.Engine;

/// <summary>Usage of one fixed drive.</summary>
public sealed record DriveUsage(string Name, long TotalBytes, long FreeBytes)
{
    public long UsedBytes => TotalBytes - FreeBytes;
    /// <summary>
    /// A zero or negative total gives 0, so the result is never NaN or infinity.
    /// </summary>
    public double UsedFraction => TotalBytes <= 0 ? 0 : (double)UsedBytes / TotalBytes;
}

/// <summary>The Dashboard's hardware at a glance.</summary>
public sealed record SystemSnapshot(
    string OsName, string CpuName, int CpuCores, string MachineName,
    long RamUsedBytes, long RamTotalBytes, TimeSpan Uptime, IReadOnlyList<DriveUsage> Drives)
{
    public double RamUsedFraction => RamTotalBytes <= 0 ? 0 : (double)RamUsedBytes / RamTotalBytes;
}

public static class SystemInfoService
{
    public static SystemSnapshot Capture()
    {
        var (used, total) = MemoryUsage();
        var drives = FixedDrives().Select(d => new DriveUsage(d.Name, d.TotalSize, d.AvailableFreeSpace)).ToList();
        return new SystemSnapshot(OsName(), CpuName(), Environment.ProcessorCount, Environment.MachineName,
            used, total, TimeSpan.FromMilliseconds(Environment.TickCount64), drives);
    }

    /// <summary>Physical memory in use and in total; (0, 0) when it can't be read.</summary>
    public static (long Used, long Total) MemoryUsage()
    {
        // On Windows the figures come from GlobalMemoryStatusEx. Everywhere else they come from
        // /proc/meminfo, which exists only on Linux-like systems.
        if (OperatingSystem.IsWindows())
        {
            // The API reads dwLength before it fills the struct, so dwLength must hold the
            // struct's size first.
            var status = new MEMORYSTATUSEX { dwLength = (uint)Marshal.SizeOf<MEMORYSTATUSEX>() };
            return GlobalMemoryStatusEx(ref status)
                ? ((long)(status.ullTotalPhys - status.ullAvailPhys), (long)status.ullTotalPhys)
                : (0, 0);
        }
        try
        {
            // Lines look like "MemTotal:  16318412 kB". The first number is in KiB, so 16318412
            // becomes 16710053888 bytes.
            var info = File.ReadLines("/proc/meminfo").Select(l => l.Split(':', 2))
                .Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => long.Parse(p[1].Trim().Split(' ')[0]) * 1024);
            // If MemAvailable is missing, a KeyNotFoundException is thrown, and the catch below
            // turns it into (0, 0).
            return (info["MemTotal"] - info["MemAvailable"], info["MemTotal"]);
        }
        catch (Exception ex) when (ex is IOException or KeyNotFoundException or FormatException or UnauthorizedAccessException)
        {
            return (0, 0);
        }
    }

    /// <summary>Ready fixed drives (with a size), as the Dashboard and the Drive Optimizer list them.</summary>
    internal static IEnumerable<DriveInfo> FixedDrives() =>
        DriveInfo.GetDrives().Where(d =>
        {
            // Reading these properties can throw for drives that are not ready or are denied. Such
            // drives are skipped rather than failing the whole list.
            try { return d.DriveType == DriveType.Fixed && d.IsReady && d.TotalSize > 0; }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return false; }
        });

    /// <summary>CPU busy percentage between two calls, from the system's idle/kernel/user times.</summary>
    public sealed class CpuUsageSampler
    {
        private (ulong Idle, ulong Total)? _last;

        /// <summary>
        /// Returns the busy percentage since the previous call. The first call, and any failed
        /// read, returns 0.
        /// </summary>
        public double Sample()
        {
            var now = ReadTimes();
            if (now is null) return 0;
            var previous = _last;
            _last = now;
            // The first reading only sets the baseline. A percentage needs two readings.
            if (previous is null) return 0;
            double total = now.Value.Total - previous.Value.Total;
            double idle = now.Value.Idle - previous.Value.Idle;
            // For example, 1000 ticks in total with 250 of them idle gives 75%. Clamping keeps odd
            // counter readings within 0 to 100.
            return total <= 0 ? 0 : Math.Clamp(100.0 * (1 - idle / total), 0, 100);
        }

        private static (ulong Idle, ulong Total)? ReadTimes()
        {
            if (OperatingSystem.IsWindows())
            {
                // Kernel time includes idle time, so kernel + user is the total.
                return GetSystemTimes(out var idle, out var kernel, out var user) ? (idle, kernel + user) : null;
            }
            try
            {
                // The first line is "cpu user nice system idle iowait ...". After the label is
                // skipped, index 3 is idle and index 4 is iowait.
                var cpu = File.ReadLines("/proc/stat").First().Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1)
                    .Select(ulong.Parse).ToArray();
                // idle + iowait count as idle.
                return (cpu[3] + cpu[4], cpu.Aggregate(0UL, (a, b) => a + b));
            }
            catch (Exception ex) when (ex is IOException or FormatException or UnauthorizedAccessException) { return null; }
        }
    }

    private static string OsName()
    {
        // A missing registry value falls back to the runtime's OS description.
        if (OperatingSystem.IsWindows() && ReadWindowsName() is { } name) return name;
        return RuntimeInformation.OSDescription;
    }

    [SupportedOSPlatform("windows")]
    private static string? ReadWindowsName()
    {
        using var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
        if (key?.GetValue("ProductName") is not string product) return null;
        // Windows 11 still reports "Windows 10" as its product name; build 22000 is the dividing line.
        if (Environment.OSVersion.Version.Build >= 22000) product = product.Replace("Windows 10", "Windows 11");
        // DisplayVersion is appended when present, giving "product version".
        return key.GetValue("DisplayVersion") is string version ? $"{product} {version}" : product;
    }

    private static string CpuName()
    {
        if (OperatingSystem.IsWindows())
        {
            using var key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0");
            // If the registry value is absent, the code goes on to try /proc/cpuinfo and then the
            // architecture name.
            if (key?.GetValue("ProcessorNameString") is string name) return name.Trim();
        }
        try
        {
            var line = File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("model name"));
            if (line is not null) return line.Split(':', 2)[1].Trim();
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        // This is the last resort, so the method never returns null.
        return RuntimeInformation.ProcessArchitecture.ToString();
    }

    /// <summary>
    /// The field order and types must match the native MEMORYSTATUSEX exactly. Reordering them
    /// would corrupt every field the API fills.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct MEMORYSTATUSEX
    {
        public uint dwLength;
        public uint dwMemoryLoad;
        public ulong ullTotalPhys;
        public ulong ullAvailPhys;
        public ulong ullTotalPageFile;
        public ulong ullAvailPageFile;
        public ulong ullTotalVirtual;
        public ulong ullAvailVirtual;
        public ulong ullAvailExtendedVirtual;
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX buffer);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool GetSystemTimes(out ulong idle, out ulong kernel, out ulong user);
}

/// <summary>One detected drive, as the Drive Optimizer lists it.</summary>
public sealed record DriveEntry(string Name, long TotalBytes, long FreeBytes);
