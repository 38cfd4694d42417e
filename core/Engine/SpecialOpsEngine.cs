using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace CleanSweep.Core.Engine;

/// <summary>Quick Clean's operations that aren't file deletes: the Recycle Bin and the DNS cache.</summary>
public static class SpecialOpsEngine
{
    /// <summary>Empties every drive's Recycle Bin; returns the bytes it held.</summary>
    public static long EmptyRecycleBin()
    {
        if (!OperatingSystem.IsWindows()) return 0;
        var info = new SHQUERYRBINFO { cbSize = Marshal.SizeOf<SHQUERYRBINFO>() };
        long before = SHQueryRecycleBin(null, ref info) == 0 ? info.i64Size : 0;
        const uint SHERB_NOCONFIRMATION = 0x1, SHERB_NOPROGRESSUI = 0x2, SHERB_NOSOUND = 0x4;
        int hr = SHEmptyRecycleBin(IntPtr.Zero, null, SHERB_NOCONFIRMATION | SHERB_NOPROGRESSUI | SHERB_NOSOUND);
        // An already empty bin answers E_UNEXPECTED; nothing was freed either way.
        return hr == 0 ? before : 0;
    }

    /// <summary>Flushes the DNS resolver cache through ipconfig; true when it succeeded.</summary>
    public static bool FlushDnsCache() =>
        ProcessRunner.TryRun("ipconfig", new[] { "/flushdns" }, out var o, 30_000) && o.ExitCode == 0;

    private static readonly Regex RecordName = new(@"^\s*Record Name[ .]*:\s*(\S+)", RegexOptions.Compiled | RegexOptions.Multiline);

    /// <summary>The names in the resolver cache, as ipconfig /displaydns lists them.</summary>
    internal static IEnumerable<string> DnsCacheEntries()
    {
        if (!ProcessRunner.TryRun("ipconfig", new[] { "/displaydns" }, out var o, 30_000) || o.ExitCode != 0)
            return Array.Empty<string>();
        return RecordName.Matches(o.Text).Select(m => "dns:" + m.Groups[1].Value)
            .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct SHQUERYRBINFO
    {
        public int cbSize;
        public long i64Size;
        public long i64NumItems;
    }

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern int SHQueryRecycleBin(string? rootPath, ref SHQUERYRBINFO info);

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern int SHEmptyRecycleBin(IntPtr hwnd, string? rootPath, uint flags);
}
