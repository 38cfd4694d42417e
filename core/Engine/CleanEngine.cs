using System.Runtime.InteropServices;
using System.Security.Cryptography;
using CleanSweep.Core.Models;
using CleanSweep.Core.Safety;

namespace CleanSweep.Core.Engine;

/// <summary>What a clean did: totals and one log line per file.</summary>
public sealed class CleanResult
{
    public long BytesFreed { get; internal set; }
    public int Deleted { get; internal set; }
    /// <summary>Files left in place: in use, locked, gone, or refused as protected.</summary>
    public int Skipped { get; internal set; }
    public List<(string RuleId, string Name, long Bytes, string Outcome)> Log { get; } = new();
}

/// <summary>Deletes files: permanently, to the Recycle Bin, or after a random overwrite.</summary>
public static class CleanEngine
{
    /// <summary>The Deep Clean pseudo-entry that stands for the whole Recycle Bin.</summary>
    internal const string RecycleBinEntry = "__recyclebin__";

    /// <summary>
    /// Cleans each rule's scanned files. A file outside the rule's roots or inside a protected
    /// location is refused; files in use are skipped, not fatal.
    /// </summary>
    public static CleanResult Clean(List<(Rule Rule, RuleFinding Finding)> work, bool recycle, CancellationToken ct,
        IProgress<string>? progress, bool secureWipe)
    {
        var result = new CleanResult();
        foreach (var (rule, finding) in work)
        {
            var roots = ScanEngine.ExpandRoots(rule);
            foreach (var path in finding.Files)
            {
                ct.ThrowIfCancellationRequested();
                if (!ProtectedPaths.IsDeletable(path, roots))
                {
                    result.Skipped++;
                    result.Log.Add((rule.Id, path, 0, "protected"));
                    continue;
                }
                DeleteOne(rule.Id, path, recycle, secureWipe, result);
                progress?.Report(path);
            }
        }
        return result;
    }

    /// <summary>Deletes paths the user picked (Deep Clean, Duplicates, Large files).</summary>
    public static CleanResult DeleteFiles(List<string> paths, bool recycle, CancellationToken ct,
        IProgress<string>? progress = null, bool secureWipe = false)
    {
        var result = new CleanResult();
        foreach (var path in paths)
        {
            ct.ThrowIfCancellationRequested();
            if (path == RecycleBinEntry)
            {
                var freed = SpecialOpsEngine.EmptyRecycleBin();
                result.BytesFreed += freed;
                result.Deleted++;
                result.Log.Add(("recycle-bin", "Recycle Bin", freed, "emptied"));
                continue;
            }
            DeleteOne("file", path, recycle, secureWipe, result);
            progress?.Report(path);
        }
        return result;
    }

    private static void DeleteOne(string ruleId, string path, bool recycle, bool secureWipe, CleanResult result)
    {
        try
        {
            var info = new FileInfo(path);
            if (!info.Exists)
            {
                result.Skipped++;
                result.Log.Add((ruleId, path, 0, "missing"));
                return;
            }
            long size = info.Length;
            if (info.IsReadOnly) info.IsReadOnly = false;
            string outcome;
            if (recycle && OperatingSystem.IsWindows())
            {
                if (!SendToRecycleBin(path)) throw new IOException("The Recycle Bin refused the file.");
                outcome = "recycled";
            }
            else
            {
                Delete(path, secureWipe);
                outcome = secureWipe ? "wiped" : "deleted";
            }
            result.BytesFreed += size;
            result.Deleted++;
            result.Log.Add((ruleId, path, size, outcome));
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            result.Skipped++;
            result.Log.Add((ruleId, path, 0, "skipped-in-use"));
        }
    }

    /// <summary>Deletes a file, after one pass of random bytes over it when <paramref name="secureWipe"/> is set.</summary>
    internal static void Delete(string path, bool secureWipe)
    {
        if (secureWipe) Overwrite(path, new FileInfo(path).Length);
        File.Delete(path);
    }

    /// <summary>One pass of random bytes over the whole file, flushed to disk before the delete.</summary>
    private static void Overwrite(string path, long size)
    {
        using var stream = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.None, 1 << 16, FileOptions.WriteThrough);
        var buffer = new byte[1 << 16];
        for (long written = 0; written < size; written += buffer.Length)
        {
            RandomNumberGenerator.Fill(buffer);
            stream.Write(buffer, 0, (int)Math.Min(buffer.Length, size - written));
        }
        stream.Flush(flushToDisk: true);
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct SHFILEOPSTRUCT
    {
        public IntPtr hwnd;
        public uint wFunc;
        public string pFrom;
        public string? pTo;
        public ushort fFlags;
        public bool fAnyOperationsAborted;
        public IntPtr hNameMappings;
        public string? lpszProgressTitle;
    }

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern int SHFileOperation(ref SHFILEOPSTRUCT op);

    private static bool SendToRecycleBin(string path)
    {
        const uint FO_DELETE = 3;
        const ushort FOF_SILENT = 0x4, FOF_NOCONFIRMATION = 0x10, FOF_ALLOWUNDO = 0x40, FOF_NOERRORUI = 0x400;
        var op = new SHFILEOPSTRUCT
        {
            wFunc = FO_DELETE,
            pFrom = path + "\0\0",   // the list is double-null terminated
            fFlags = FOF_SILENT | FOF_NOCONFIRMATION | FOF_ALLOWUNDO | FOF_NOERRORUI,
        };
        return SHFileOperation(ref op) == 0 && !op.fAnyOperationsAborted;
    }
}
