using System.Diagnostics;
using CleanSweep.Core.Models;
using Microsoft.Data.Sqlite;

namespace CleanSweep.Core.Engine;

/// <summary>
/// Clears what a browser rule names (cache, cookies or history) in every Edge, Chrome and
/// Firefox profile. Firefox keeps bookmarks and history in one database, so its history is
/// cleared inside the database instead of deleting the file.
/// </summary>
public static class BrowserCleanerEngine
{
    private const string FirefoxPlaces = "places.sqlite";

    private static readonly Lazy<HashSet<string>> SupportedIds = new(() =>
        RuleCatalog.LoadDefault().AllRules.Where(r => r.Browser is not null)
            .Select(r => r.Id).ToHashSet(StringComparer.OrdinalIgnoreCase));

    public static bool IsSupported(string ruleId) => SupportedIds.Value.Contains(ruleId);

    /// <summary>
    /// Returns how many files (or databases) were cleared; files a running browser holds are left.
    /// Plain files are wiped first when asked, as the file work does.
    /// </summary>
    public static int Clean(Rule rule, bool secureWipe = false) => RuleFiles.ClearAll(rule, file =>
    {
        if (rule.Browser == "firefox" && Path.GetFileName(file).Equals(FirefoxPlaces, StringComparison.OrdinalIgnoreCase))
            ClearFirefoxHistory(file);
        else
            CleanEngine.Delete(file, secureWipe);
    });

    /// <summary>Removes visits and the pages no bookmark points at; bookmarks stay.</summary>
    private static void ClearFirefoxHistory(string placesFile)
    {
        using var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = placesFile, Pooling = false }.ToString());
        connection.Open();
        using var cmd = connection.CreateCommand();
        cmd.CommandText = """
            DELETE FROM moz_historyvisits;
            DELETE FROM moz_places WHERE id NOT IN (SELECT fk FROM moz_bookmarks WHERE fk IS NOT NULL);
            """;
        cmd.ExecuteNonQuery();
    }
}

/// <summary>Which browsers that hold the selected rules' data are running, and closing them.</summary>
public static class BrowserProcessChecker
{
    private static readonly (string Key, string DisplayName, string Process)[] Browsers =
    {
        ("edge", "Microsoft Edge", "msedge"),
        ("chrome", "Google Chrome", "chrome"),
        ("firefox", "Mozilla Firefox", "firefox"),
    };

    public static IEnumerable<string> DetectRunningForRules(IEnumerable<Rule> rules)
    {
        var wanted = rules.Select(DisplayNameForRule).OfType<string>().ToHashSet();
        return RunningBrowsers().Where(wanted.Contains).ToList();
    }

    public static string? DisplayNameForRule(Rule rule) =>
        Browsers.FirstOrDefault(b => b.Key == rule.Browser).DisplayName;

    /// <summary>Asks each window to close, then ends what is still running after a few seconds.</summary>
    public static bool TryClose(string browser)
    {
        var entry = Browsers.FirstOrDefault(b => b.DisplayName == browser);
        if (entry.Process is null) return false;
        var processes = Process.GetProcessesByName(entry.Process);
        foreach (var p in processes)
        {
            try { p.CloseMainWindow(); } catch (InvalidOperationException) { }
        }
        bool allClosed = true;
        foreach (var p in processes)
        {
            try
            {
                if (!p.WaitForExit(5000)) p.Kill(entireProcessTree: true);
            }
            catch (Exception ex) when (ex is InvalidOperationException or System.ComponentModel.Win32Exception)
            {
                allClosed = false;
            }
            finally { p.Dispose(); }
        }
        return allClosed;
    }

    internal static List<string> RunningBrowsers() =>
        Browsers.Where(b => IsRunning(b.Process)).Select(b => b.DisplayName).ToList();

    private static bool IsRunning(string processName)
    {
        var found = Process.GetProcessesByName(processName);
        foreach (var p in found) p.Dispose();
        return found.Length > 0;
    }
}
