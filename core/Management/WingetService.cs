using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Management;

/// <summary>A package winget knows, with the version installed and the one available.</summary>
public sealed record WingetPackage(string Name, string Id, string Version, string Available, string Source)
{
    public bool HasUpdate => Available.Length > 0 && !string.Equals(Available, Version, StringComparison.OrdinalIgnoreCase);
}

/// <summary>Program updates through winget (App Installer).</summary>
public static class WingetService
{
    private static readonly string[] Agreements = { "--accept-source-agreements", "--disable-interactivity" };

    public static bool IsAvailable() =>
        ProcessRunner.TryRun("winget", new[] { "--version" }, out var o, 30_000) && o.ExitCode == 0;

    /// <summary>Installed packages with an upgrade available; empty when winget is missing.</summary>
    public static IEnumerable<WingetPackage> ListUpgradable()
    {
        if (!ProcessRunner.TryRun("winget", new[] { "upgrade" }.Concat(Agreements), out var o, 120_000))
            return Array.Empty<WingetPackage>();
        return ParseTable(o.Text);
    }

    public static (bool Ok, string Message) UpgradeAll()
    {
        if (!ProcessRunner.TryRun("winget",
                new[] { "upgrade", "--all", "--silent", "--accept-package-agreements" }.Concat(Agreements), out var o, 60 * 60 * 1000))
            return (false, "winget not found — install App Installer from Microsoft Store.");
        int upgraded = o.Text.Split('\n').Count(l => l.Contains("Successfully installed", StringComparison.OrdinalIgnoreCase));
        return o.ExitCode == 0
            ? (true, upgraded == 0 ? "Everything is up to date." : $"Upgraded {upgraded} package(s).")
            : (false, $"winget stopped with code {o.ExitCode}; {upgraded} package(s) upgraded.");
    }

    /// <summary>
    /// winget prints a fixed-width table: a header ("Name Id Version Available Source"), a line
    /// of dashes, then one row per package. Columns are cut at the header's positions.
    /// </summary>
    internal static List<WingetPackage> ParseTable(string text)
    {
        // Progress spinners end in carriage returns; only what follows the last one is the line.
        var lines = text.Split('\n').Select(l => l.TrimEnd('\r')).Select(l => l[(l.LastIndexOf('\r') + 1)..]).ToList();
        int header = lines.FindIndex(l => l.StartsWith("Name") && l.Contains(" Id") && l.Contains(" Version"));
        if (header < 0 || header + 1 >= lines.Count || !lines[header + 1].TrimStart().StartsWith("---")) return new();
        var h = lines[header];
        int id = h.IndexOf(" Id", StringComparison.Ordinal) + 1, version = h.IndexOf(" Version", StringComparison.Ordinal) + 1;
        int available = h.IndexOf(" Available", StringComparison.Ordinal) + 1, source = h.IndexOf(" Source", StringComparison.Ordinal) + 1;
        string Cut(string line, int from, int to) =>
            from < 0 || from >= line.Length ? "" : line[from..(to > from && to <= line.Length ? to : line.Length)].Trim();
        var list = new List<WingetPackage>();
        foreach (var line in lines.Skip(header + 2))
        {
            // The table ends at the first line too short to hold every column (the summary line).
            if (line.Length <= version || line.TrimStart().Length == 0) break;
            list.Add(new WingetPackage(Cut(line, 0, id), Cut(line, id, version), Cut(line, version, available > 0 ? available : source),
                available > 0 ? Cut(line, available, source) : "", source > 0 ? Cut(line, source, line.Length) : ""));
        }
        return list;
    }
}
