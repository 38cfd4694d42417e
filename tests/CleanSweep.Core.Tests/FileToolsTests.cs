/*
 * Tests the file tools in the core engine: the deep pattern scan, duplicate finding, folder size
 * measurement and the treemap. Each test lays out files of known sizes under a TestEnv, runs one
 * engine and checks its sums, order and filtering against figures worked out from those sizes.
 */
using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Tests;

public class FileToolsTests
{
    [Fact]
    public void Deep_scan_reports_pattern_matches_with_their_type_and_one_Recycle_Bin_entry()
    {
        using var env = new TestEnv();
        var drive = env.Dir("drive");
        env.File("drive/work/Windows/draft.bak", 10);           // only the drive's own Windows folder is skipped
        env.File("drive/work/deep/er/app.log", 20);
        env.File("drive/work/setup.TMP", 30);
        env.File("drive/work/notes.txt~", 40);
        env.File("drive/work/keep.txt", 50);
        env.File("drive/Windows/Temp/skipped.tmp", 60);        // system folders are never entered
        env.File("drive/$Recycle.Bin/S-1-5-21/$RABC.jpg", 70);
        // Dropping the blank and # lines leaves five pattern lines, and the repeated *.bak brings
        // that to four. \r, \n and \r\n all end a line.
        var patterns = DeepScanEngine.ParsePatternLines("*.bak\r\n\n# comment\r*.log\r*.tmp\n*~\n*.bak");   // a TextBox joins its lines with \r
        Assert.Equal(4, patterns.Count);

        var found = new List<DeepFoundFile>();
        var paths = new List<string>();
        // The fourth and fifth arguments collect matches and visited paths. The eighth caps the
        // number of matches, as the run with 2 below shows.
        DeepScanEngine.Scan(new[] { drive }, patterns, 0, found.Add, paths.Add, CancellationToken.None, 100, 45_000);

        // Each type appears once. setup.TMP matches *.tmp whatever its case, and work/Windows is
        // scanned while the drive's own Windows folder is not. The bin's file is not listed on its
        // own.
        Assert.Equal(new[] { "Backup files", "Editor backups", "Log files", "Recycle Bin", "Temporary files" },
            found.Select(f => f.Type).OrderBy(t => t));
        // The bin is reported as a single entry under a fixed marker path, carrying the 70 bytes
        // inside it.
        var bin = Assert.Single(found, f => f.Path == "__recyclebin__");
        Assert.Equal(70, bin.Bytes);
        Assert.DoesNotContain(found, f => f.Path.EndsWith("skipped.tmp"));
        Assert.NotEmpty(paths);

        var capped = new List<DeepFoundFile>();
        DeepScanEngine.Scan(new[] { drive }, patterns, 0, capped.Add, _ => { }, CancellationToken.None, 2, 45_000);
        Assert.Equal(2, capped.Count);

        var unopened = new List<DeepFoundFile>();
        // A third argument of 30 filters out fresh files but still reports the bin's entry.
        DeepScanEngine.Scan(new[] { drive }, patterns, 30, unopened.Add, _ => { }, CancellationToken.None, 100, 45_000);
        Assert.Equal(new[] { "__recyclebin__" }, unopened.Select(f => f.Path));   // every file was just written

        using var cts = new CancellationTokenSource();
        cts.Cancel();
        Assert.Throws<OperationCanceledException>(() =>
            DeepScanEngine.Scan(new[] { drive }, patterns, 0, _ => { }, _ => { }, cts.Token, 100, 45_000));
    }

    [Fact]
    public void Duplicates_are_found_by_content_not_by_name_or_size()
    {
        using var env = new TestEnv();
        // Both variables point at home, so the profile folder is the same whichever one the engine
        // reads.
        env.Var("HOME", "home");
        env.Var("USERPROFILE", "home");
        var original = env.File("home/Downloads/photo.jpg", text: "same picture bytes");
        var copy = env.File("home/Pictures/trip/photo (1).jpg", text: "same picture bytes");
        var renamed = env.File("home/Music/x.bin", text: "same picture bytes");
        env.File("home/Documents/other.jpg", text: "other picture bytes");   // same size, other content
        env.File("home/Videos/tiny.txt", text: "same");

        var paths = new List<string>();
        // The first argument is a size limit in bytes: 5 keeps the 18-byte copies, while the run
        // with 100 below finds nothing.
        var groups = DuplicateFinderEngine.Scan(5, paths.Add, CancellationToken.None);

        var group = Assert.Single(groups);
        Assert.Equal(new[] { copy, original, renamed }.OrderBy(p => p), group.Paths.OrderBy(p => p));
        Assert.Equal(18, group.Size);
        // Wasted counts every copy but one: 18 × (3 − 1) = 36.
        Assert.Equal(36, group.Wasted);
        Assert.Equal(12, group.HashShort.Length);
        // x.bin has the shortest path. Between the equal-length /a/c.jpg and /a/b.jpg the keeper
        // is /a/b.jpg, even though it comes second in the list.
        Assert.Equal(renamed, DuplicateFinderEngine.PickKeeper(group.Paths));   // shortest path
        Assert.Equal("/a/b.jpg", DuplicateFinderEngine.PickKeeper(new[] { "/a/c.jpg", "/a/b.jpg", "/a/photo (1).jpg" }));
        Assert.Empty(DuplicateFinderEngine.Scan(100, _ => { }, CancellationToken.None));
    }

    [Fact]
    public void Storage_analysis_measures_each_location_recursively_largest_first()
    {
        using var env = new TestEnv();
        env.File("docs/a.txt", 100);
        env.File("docs/sub/b.txt", 250);
        env.File("media/c.mp4", 1000);
        var targets = new[]
        {
            new StorageTarget("Documents", Path.Combine(env.Root, "docs")),
            new StorageTarget("Videos", Path.Combine(env.Root, "media")),
            new StorageTarget("Missing", Path.Combine(env.Root, "missing")),
        };
        var usage = StorageAnalyzerEngine.Analyze(targets, _ => { }, CancellationToken.None);
        // docs includes its subfolder (100 + 250 = 350). The missing folder is dropped rather than
        // reported as zero, and the larger location comes first.
        Assert.Equal(new[] { ("Videos", 1000L), ("Documents", 350L) }, usage.Select(u => (u.Label, u.Bytes)));
        Assert.NotEmpty(StorageAnalyzerEngine.DefaultTargets());
    }

    [Fact]
    public void The_treemap_sums_each_folder_and_lists_children_largest_first()
    {
        using var env = new TestEnv();
        env.File("root/top.bin", 5);
        env.File("root/small/a.bin", 10);
        env.File("root/big/b.bin", 100);
        env.File("root/big/deeper/c.bin", 40);
        var tree = DiskTreemapEngine.Analyze(Path.Combine(env.Root, "root"), CancellationToken.None, _ => { });
        // The root total includes the loose top.bin: 5 + 10 + 100 + 40 = 155. Only folders appear
        // as children, and big adds deeper's 40 to its own 100.
        Assert.Equal(155, tree.Bytes);
        Assert.Equal(new[] { ("big", 140L), ("small", 10L) }, tree.Children.Select(c => (c.Name, c.Bytes)));
        Assert.Equal(40, tree.Children[0].Children.Single().Bytes);
    }
}
