/*
 * Tests cleaning operations that go beyond deleting a rule's files: browser cache and history,
 * recent-item traces, the DNS cache and the package cache rule. Each test builds the layout a rule
 * expects under TestEnv, checks what the scan reports, runs the operation, then checks what went
 * and what stayed.
 */
using CleanSweep.Core.Engine;
using CleanSweep.Core.Models;
using Microsoft.Data.Sqlite;

namespace CleanSweep.Core.Tests;

public class SpecialOpsTests
{
    [Fact]
    public void Browser_cache_is_cleared_in_every_profile_and_the_rest_of_the_profile_is_left()
    {
        using var env = new TestEnv();
        env.Var("LOCALAPPDATA", "local");
        var userData = "local/Google/Chrome/User Data/";
        var caches = new[]
        {
            env.File(userData + "Default/Cache/Cache_Data/data_0", 500),
            env.File(userData + "Profile 1/Cache/Cache_Data/f_000001", 300),
            env.File(userData + "Default/Code Cache/js/index", 200),
        };
        var bookmarks = env.File(userData + "Default/Bookmarks", 50);
        var catalog = RuleCatalog.LoadDefault();
        var rule = catalog.Find("chrome-cache")!;

        // A second name for the first cache file shows what the wipe left in it.
        var sameFile = Path.Combine(env.Root, "same-file");
        // ln makes a hard link, so the first cache file's data stays readable through sameFile
        // after its own name is deleted.
        System.Diagnostics.Process.Start("ln", new[] { caches[0], sameFile })!.WaitForExit();

        // chrome-cache is supported and has a display name; user-temp has neither.
        Assert.True(BrowserCleanerEngine.IsSupported("chrome-cache"));
        Assert.False(BrowserCleanerEngine.IsSupported("user-temp"));
        Assert.Equal("Google Chrome", BrowserProcessChecker.DisplayNameForRule(rule));
        Assert.Null(BrowserProcessChecker.DisplayNameForRule(catalog.Find("user-temp")!));
        // The scan adds the three cache files across both profiles, 500 + 300 + 200 = 1000,
        // without the 50-byte Bookmarks.
        Assert.Equal(1000, ScanEngine.Scan(rule, CancellationToken.None, 60_000).TotalBytes);

        // Clean returns 3 here, matching the three cache files removed.
        Assert.Equal(3, BrowserCleanerEngine.Clean(rule, secureWipe: true));
        Assert.DoesNotContain(caches, File.Exists);
        Assert.Contains(File.ReadAllBytes(sameFile), b => b != 0);
        Assert.True(File.Exists(bookmarks));
    }

    [Fact]
    public void Firefox_history_is_cleared_inside_its_database_and_bookmarks_stay()
    {
        using var env = new TestEnv();
        env.Var("APPDATA", "roaming");
        var places = env.File("roaming/Mozilla/Firefox/Profiles/abc.default/places.sqlite", 0);
        // Pooling=False makes Dispose really close the file, so the engine and the check below
        // each open it afresh.
        using (var db = new SqliteConnection($"Data Source={places};Pooling=False"))
        {
            db.Open();
            using var cmd = db.CreateCommand();
            // Place 1 is bookmarked through fk 1, place 2 is only visited, and bookmark 2 points
            // at no place.
            cmd.CommandText = """
                CREATE TABLE moz_places (id INTEGER PRIMARY KEY, url TEXT);
                CREATE TABLE moz_historyvisits (id INTEGER PRIMARY KEY, place_id INTEGER);
                CREATE TABLE moz_bookmarks (id INTEGER PRIMARY KEY, fk INTEGER);
                INSERT INTO moz_places VALUES (1, 'https://kept.example'), (2, 'https://visited.example');
                INSERT INTO moz_historyvisits VALUES (1, 1), (2, 2);
                INSERT INTO moz_bookmarks VALUES (1, 1), (2, NULL);
                """;
            cmd.ExecuteNonQuery();
        }

        Assert.Equal(1, BrowserCleanerEngine.Clean(RuleCatalog.LoadDefault().Find("firefox-history")!));

        using var check = new SqliteConnection($"Data Source={places};Pooling=False");
        check.Open();
        using var q = check.CreateCommand();
        q.CommandText = "SELECT group_concat(url) FROM moz_places; ";
        // Every visit is deleted along with each place that no bookmark refers to, so only the
        // bookmarked URL remains.
        Assert.Equal("https://kept.example", q.ExecuteScalar());
        q.CommandText = "SELECT COUNT(*) FROM moz_historyvisits";
        // SQLite returns COUNT(*) as a long, hence 0L.
        Assert.Equal(0L, q.ExecuteScalar());
    }

    [Fact]
    public void A_trace_rule_clears_recent_items_and_leaves_what_it_does_not_name()
    {
        using var env = new TestEnv();
        env.Var("APPDATA", "roaming");
        var recent = new[] { env.File("roaming/Microsoft/Windows/Recent/report.docx.lnk"), env.File("roaming/Microsoft/Windows/Recent/photos.lnk") };
        var ini = env.File("roaming/Microsoft/Windows/Recent/desktop.ini");
        var jumpList = env.File("roaming/Microsoft/Windows/Recent/AutomaticDestinations/5f7b.automaticDestinations-ms");
        var rule = RuleCatalog.LoadDefault().Find("recent-documents")!;

        // The scan lists only the two .lnk files, not desktop.ini or the file in the
        // AutomaticDestinations subfolder, and marks the finding as a special operation.
        var finding = ScanEngine.Scan(rule, CancellationToken.None, 60_000);
        Assert.True(finding.IsSpecialOp);
        Assert.Equal(2, finding.Files.Count);

        Assert.Equal(2, TraceCleanerEngine.Clean(rule));
        Assert.DoesNotContain(recent, File.Exists);
        Assert.True(File.Exists(ini) && File.Exists(jumpList));
    }

    [Fact]
    public void The_DNS_rule_lists_the_resolver_cache_and_flushing_empties_it()
    {
        using var env = new TestEnv();
        // The ipconfig state holds two cached names, which the scan lists as two entries.
        File.WriteAllText(env.StubState("ipconfig"), """{"dns": ["example.com", "login.example.net"]}""");
        var rule = RuleCatalog.LoadDefault().Find("dns-cache")!;
        Assert.True(rule.IsPresent());

        Assert.Equal(2, ScanEngine.Scan(rule, CancellationToken.None, 60_000).Files.Count);
        // A successful flush empties the cache, so the next scan lists nothing.
        Assert.True(SpecialOpsEngine.FlushDnsCache());
        Assert.Empty(ScanEngine.Scan(rule, CancellationToken.None, 60_000).Files);
    }

    [Fact]
    public void The_Store_cache_rule_covers_each_packages_cache_folders()
    {
        using var env = new TestEnv();
        env.Var("LOCALAPPDATA", "local");
        // With no Packages folder under LOCALAPPDATA no rule is built at all.
        Assert.Null(PackageManagerEngine.BuildStoreCacheRule());

        env.File("local/Packages/Microsoft.Photos_8wekyb3d8bbwe/LocalCache/thumbs.db", 100);
        env.File("local/Packages/Contoso.App_abc/AC/INetCache/page.bin", 50);
        var settings = env.File("local/Packages/Contoso.App_abc/Settings/settings.dat", 10);
        env.Dir("local/Packages/Empty.App_xyz");

        var rule = PackageManagerEngine.BuildStoreCacheRule()!;
        // LocalCache and AC/INetCache each give a root, and the empty package adds none.
        Assert.Equal(2, rule.Roots.Count);
        Assert.True(rule.IsPresent());
        var finding = ScanEngine.Scan(rule, CancellationToken.None, 60_000);
        // The scan adds 100 + 50 = 150 and leaves out Settings/settings.dat.
        Assert.Equal(150, finding.TotalBytes);
        Assert.DoesNotContain(settings, finding.Files);
    }
}
