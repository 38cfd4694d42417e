using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CleanSweep.Core.Engine;

/// <summary>Trims the working sets of the processes it may open, returning memory to the free list.</summary>
public static class MemoryOptimizer
{
    /// <summary>Physical memory available after the trim, less before; 0 where trimming isn't possible.</summary>
    public static long FreeMemory()
    {
        if (!OperatingSystem.IsWindows()) return 0;
        var (usedBefore, _) = SystemInfoService.MemoryUsage();
        const uint PROCESS_QUERY_INFORMATION = 0x0400, PROCESS_SET_QUOTA = 0x0100;
        foreach (var p in Process.GetProcesses())
        {
            using (p)
            {
                var handle = OpenProcess(PROCESS_QUERY_INFORMATION | PROCESS_SET_QUOTA, false, (uint)p.Id);
                if (handle == IntPtr.Zero) continue;   // protected or another user's process
                EmptyWorkingSet(handle);
                CloseHandle(handle);
            }
        }
        var (usedAfter, _) = SystemInfoService.MemoryUsage();
        return usedBefore - usedAfter;
    }

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern IntPtr OpenProcess(uint access, bool inherit, uint processId);

    [DllImport("psapi.dll", SetLastError = true)]
    private static extern bool EmptyWorkingSet(IntPtr process);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool CloseHandle(IntPtr handle);
}
