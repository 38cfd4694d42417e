using System.IO.Enumeration;
using System.Diagnostics;
using CleanSweep.Core.Models;
using CleanSweep.Core.Safety;

namespace CleanSweep.Core.Engine;

/// <summary>Finds the files a rule would clean, without touching them.</summary>
public static class ScanEngine
{
    /// <summary>
    /// Walks the rule's roots for matching files and sums their sizes. Protected locations are
    /// never listed. Past <paramref name="timeoutMs"/> the files found so far are returned, so a
    /// location that never answers can't hold the scan.
    /// </summary>
    public static RuleFinding Scan(Rule rule, CancellationToken ct, int timeoutMs)
    {
        var finding = new RuleFinding { RuleId = rule.Id, IsSpecialOp = !string.IsNullOrWhiteSpace(rule.Operation) };
        if (rule.Operation == "dnsflush")
        {
            // The resolver cache holds names, not files; each cached name is one trace.
            finding.Files.AddRange(SpecialOpsEngine.DnsCacheEntries());
            return finding;
        }

        var clock = Stopwatch.StartNew();
        var roots = ExpandRoots(rule);
        foreach (var file in EnumerateMatches(rule, roots))
        {
            ct.ThrowIfCancellationRequested();
            if (clock.ElapsedMilliseconds > timeoutMs) break;
            if (!ProtectedPaths.IsDeletable(file, roots)) continue;
            try
            {
                finding.TotalBytes += new FileInfo(file).Length;
                finding.Files.Add(file);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { }
        }
        if (rule.Operation == "trace")
            finding.Files.AddRange(TraceCleanerEngine.RegistryEntries(rule));
        return finding;
    }

    /// <summary>The rule's roots as real paths on this PC (see <see cref="PathExpander"/>).</summary>
    public static IReadOnlyList<string> ExpandRoots(Rule rule) => PathExpander.Expand(rule.Roots);

    /// <summary>Files under the roots (or roots that are files) matching any of the rule's patterns.</summary>
    internal static IEnumerable<string> EnumerateMatches(Rule rule, IReadOnlyList<string> roots)
    {
        var options = new EnumerationOptions
        {
            RecurseSubdirectories = rule.Recursive,
            IgnoreInaccessible = true,
            MatchCasing = MatchCasing.CaseInsensitive,
            // Hidden and system files are junk too (thumbcache, $Recycle.Bin); links are never followed.
            AttributesToSkip = FileAttributes.ReparsePoint,
        };
        var seen = new HashSet<string>(PathExpander.PathComparer);
        foreach (var root in roots)
        {
            if (File.Exists(root))
            {
                var name = Path.GetFileName(root);
                if (rule.Patterns.Any(p => FileSystemName.MatchesSimpleExpression(p, name, ignoreCase: true)) && seen.Add(root))
                    yield return root;
                continue;
            }
            if (!Directory.Exists(root)) continue;
            foreach (var pattern in rule.Patterns)
            {
                IEnumerable<string> files;
                try { files = Directory.EnumerateFiles(root, pattern, options); }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { continue; }
                foreach (var f in files)
                    if (seen.Add(f)) yield return f;
            }
        }
    }
}
