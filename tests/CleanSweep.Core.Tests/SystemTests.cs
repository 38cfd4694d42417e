/*
 * Exercises the system services against the live machine and against stub tools. The live part
 * covers a drive, memory and CPU snapshot. The stubbed part drives the defragmenter from JSON
 * state that each test writes before the call, then measures and removes System Slim components
 * through the elevated job round trip of WriteJob, Execute and ReadResult. Drive maps, startup
 * flags, command lines, program entries, orphan checks and tweak states are checked as pure
 * functions. Tests that touch files or tools open a TestEnv first, so PATH and the folder
 * variables point into a temp root.
 */
using CleanSweep.Core.Disks;
using CleanSweep.Core.Engine;
using CleanSweep.Core.Management;
using CleanSweep.Core.Tweaks;

namespace CleanSweep.Core.Tests;

public class SystemTests
{
    [Fact]
    public void The_snapshot_reports_a_mounted_drive_as_the_system_sees_it()
    {
        // Runs without TestEnv, so the values come from the real machine and only ranges and a
        // match with DriveInfo can be asserted.
        var snapshot = SystemInfoService.Capture();
        var root = new DriveInfo("/");
        var drive = Assert.Single(snapshot.Drives, d => d.Name == "/");
        Assert.Equal(root.TotalSize, drive.TotalBytes);
        Assert.InRange(drive.UsedFraction, 0, 1);
        Assert.True(snapshot.CpuCores > 0 && snapshot.RamTotalBytes > 0);
        Assert.InRange(snapshot.RamUsedFraction, 0, 1);
        // The used figure must lie between 1 and the total, so a zero reading fails.
        var (used, total) = SystemInfoService.MemoryUsage();
        Assert.InRange(used, 1, total);
        var cpu = new SystemInfoService.CpuUsageSampler();
        Assert.Equal(0, cpu.Sample());   // the first sample only primes the delta
        Assert.InRange(cpu.Sample(), 0, 100);
    }

    [Fact]
    public void A_drive_is_analysed_and_optimised_through_the_defragmenter()
    {
        // TestEnv puts the stubs folder first on PATH, so the defragmenter calls reach the stub
        // instead of a real tool.
        using var env = new TestEnv();
        var drive = Assert.Single(DriveOptimizerEngine.ListDrives(), d => d.Name == "/");
        // No stub state has been written yet, so the analysis throws.
        Assert.Throws<InvalidOperationException>(() => DriveOptimizerEngine.Analyze(drive, _ => { }, CancellationToken.None));
        File.WriteAllText(env.StubState("defrag-_"),
            """{"fragmented": 17, "media": "Hard disk drive", "files": 12345, "folders": 678, "unmovable": 25}""");

        var progress = new List<int>();
        // The "unmovable" field in the state is not part of DriveAnalysis, so it does not appear
        // in the expected record.
        var before = DriveOptimizerEngine.Analyze(drive, progress.Add, CancellationToken.None);
        Assert.Equal(new DriveAnalysis(17, "Unknown", 12345, 678), before);   // the media type comes from Windows
        Assert.Equal(100, progress.Max());

        var after = DriveOptimizerEngine.Optimize(drive, _ => { }, CancellationToken.None);
        // The analysis reported 17 percent and the optimisation result reports 0, which shows
        // Optimize returns the report made after optimising.
        Assert.Equal(0, after.FragmentedPercent);   // the report after optimising, not the one before

        var job = ElevatedRunner.WriteJob(new ElevatedJob { Op = ElevatedOp.Defrag, Paths = { "/" }, Mode = "/A" });
        // The job runs in this process, and its result carries the raw report text, which Parse
        // turns back into a DriveAnalysis.
        ElevatedRunner.Execute(job);   // the elevated helper's run hands defrag's report back
        Assert.Equal(12345, DriveOptimizerEngine.Parse(ElevatedRunner.ReadResult(job)!.Report!, "Unknown").FileCount);

        File.WriteAllText(env.StubState("defrag-_"), """{"fragmented": 9, "media": "Solid state drive", "files": 1, "folders": 1}""");
        // With the stub reporting a solid state drive, the result keeps the stub's 9 percent.
        Assert.Equal(9, DriveOptimizerEngine.Optimize(drive, _ => { }, CancellationToken.None).FragmentedPercent);   // an SSD is retrimmed, not defragmented
    }

    [Fact]
    public void The_drive_map_shows_used_fragmented_and_free_space_in_proportion()
    {
        // For 1000 bytes with 250 free and 20 percent fragmentation over 100 cells, 25 cells are
        // free, and 15 of the 75 used cells (20 percent) are fragmented.
        var map = DriveOptimizerEngine.Map(new DriveEntry("C:\\", 1000, 250), 20, 100);
        Assert.Equal(100, map.Count);
        Assert.Equal(25, map.Count(c => c == DriveMapCell.Free));
        Assert.Equal(15, map.Count(c => c == DriveMapCell.Fragmented));
        // Free cells are laid out at the end, after every used cell.
        Assert.All(map.Skip(75), c => Assert.Equal(DriveMapCell.Free, c));
        // A null fragmentation figure yields no fragmented cells.
        Assert.DoesNotContain(DriveMapCell.Fragmented, DriveOptimizerEngine.Map(new DriveEntry("D:\\", 1000, 0), null, 10));
    }

    [Fact]
    public void System_Slim_measures_components_in_place_and_the_helper_removes_them()
    {
        using var env = new TestEnv();
        // SystemRoot and SystemDrive point into the temp root, so each component path resolves to
        // the files written below.
        env.Var("SystemRoot", "Windows");
        env.Var("SystemDrive", "drive");
        env.File("Windows/SoftwareDistribution/Download/abc/update.cab", 4000);
        env.File("drive/Windows.old/Windows/explorer.exe", 6000);
        env.File("Windows/MEMORY.DMP", 500);
        var components = SystemSlimService.BuildComponents().ToList();
        foreach (var c in components) SystemSlimService.Measure(c, CancellationToken.None);

        // Only components whose files exist are kept, and each is keyed by name with the byte size
        // Measure gave it.
        var present = components.Where(c => c.Present).ToDictionary(c => c.Name, c => c.Bytes);
        Assert.Equal(new Dictionary<string, long>
        {
            ["Windows Update download cache"] = 4000, ["Previous Windows installation"] = 6000, ["Crash and kernel reports"] = 500,
        }, present);

        var update = components.First(c => c.Name == "Windows Update download cache");
        var job = ElevatedRunner.WriteJob(new ElevatedJob { Op = ElevatedOp.RemoveFileTargets, Paths = update.Paths.ToList() });
        ElevatedRunner.Execute(job);
        var result = ElevatedRunner.ReadResult(job)!;
        Assert.True(result.Ok);
        // One 4000-byte file was under the download cache, so the helper reports 4000 bytes freed
        // and one deletion.
        Assert.Equal((4000L, 1), (result.BytesFreed, result.Deleted));
        // Measuring again after removal refreshes Present, which shows the component is gone.
        SystemSlimService.Measure(update, CancellationToken.None);
        Assert.False(update.Present);
    }

    [Fact]
    public void A_startup_entry_is_on_unless_Windows_recorded_it_as_switched_off()
    {
        // A missing value counts as on.
        Assert.True(StartupManager.IsApproved(null));
        Assert.True(StartupManager.IsApproved(new byte[] { 6, 0, 0, 0 }));
        Assert.False(StartupManager.IsApproved(new byte[] { 3, 0, 0, 0 }));
        // The stored value keeps the time as a FILETIME Int64 at byte offset 4, which the next
        // assert reads back.
        var off = StartupManager.ApprovedValue(false, new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc));
        Assert.False(StartupManager.IsApproved(off));
        Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc), DateTime.FromFileTimeUtc(BitConverter.ToInt64(off, 4)));
        Assert.True(StartupManager.IsApproved(StartupManager.ApprovedValue(true, DateTime.UtcNow)));
    }

    /// <summary>
    /// The cases cover a quoted path, an unquoted path with spaces, a DLL call with comma
    /// arguments, an executable without an extension, and blank input, which gives null.
    /// </summary>
    [Theory]
    [InlineData("\"C:\\Program Files\\App\\app.exe\" --tray", "C:\\Program Files\\App\\app.exe")]
    [InlineData("C:\\Program Files\\App\\app.exe --tray", "C:\\Program Files\\App\\app.exe")]
    [InlineData("rundll32.exe shell32.dll,Control_RunDLL", "rundll32.exe")]
    [InlineData("C:\\Tools\\sync /background", "C:\\Tools\\sync")]
    [InlineData("  ", null)]
    public void The_program_file_is_read_out_of_a_command_line(string command, string? expected) =>
        Assert.Equal(expected, CommandLine.ExecutablePath(command));

    [Fact]
    public void Programs_are_listed_as_Windows_lists_them()
    {
        // Builds an entry from name and value pairs, as they would be read from an uninstall key.
        InstalledApp? App(params (string, object?)[] values) =>
            InstalledAppsService.FromValues(values.ToDictionary(v => v.Item1, v => v.Item2));

        var app = App(("DisplayName", " Contoso Editor "), ("Publisher", "Contoso"), ("DisplayVersion", "2.1"),
            ("EstimatedSize", 2048), ("UninstallString", "\"C:\\Contoso\\uninst.exe\""))!;
        // The display name is trimmed, and EstimatedSize is multiplied by 1024, so 2048 becomes
        // 2,097,152 bytes.
        Assert.Equal(new InstalledApp("Contoso Editor", "Contoso", "2.1", 2048 * 1024, "\"C:\\Contoso\\uninst.exe\""), app);
        Assert.True(app.CanUninstall);
        Assert.False(App(("DisplayName", "No uninstaller"))!.CanUninstall);
        Assert.Equal("", App(("DisplayName", "No publisher"))!.Publisher);
        // An entry is dropped if it has no DisplayName, is a system component, has a parent key,
        // or has a release type.
        Assert.Null(App(("Publisher", "Nameless")));
        Assert.Null(App(("DisplayName", "Runtime part"), ("SystemComponent", 1)));
        Assert.Null(App(("DisplayName", "Office add-on"), ("ParentKeyName", "Office16")));
        Assert.Null(App(("DisplayName", "KB5001"), ("ReleaseType", "Security Update")));
    }

    [Fact]
    public void An_uninstall_entry_is_orphaned_when_its_folder_or_uninstaller_is_gone()
    {
        using var env = new TestEnv();
        var folder = env.Dir("App");
        var uninstaller = env.File("App/uninst.exe");
        // When the folder and the quoted uninstaller both exist, there is no orphan reason.
        Assert.Null(Registry(folder, $"\"{uninstaller}\" /S"));
        // Installer and ClickOnce commands with no install folder are not reported, even though no
        // file path can be checked.
        Assert.Null(Registry(null, "MsiExec.exe /X{1234}"));
        Assert.Null(Registry(null, "rundll32.exe dfshim.dll,ShArpMaintain App.application, Culture=neutral"));   // ClickOnce
        // The reason text names what is missing: the install folder or the uninstaller file.
        Assert.StartsWith("Install folder", Registry(Path.Combine(env.Root, "Gone"), null));
        Assert.StartsWith("Uninstaller", Registry(folder, Path.Combine(env.Root, "Gone", "uninst.exe")));

        static string? Registry(string? location, string? uninstall) => RegistryCleanerEngine.OrphanReason(location, uninstall);
    }

    [Fact]
    public void A_tweak_reads_as_on_off_or_unknown_from_its_registry_value()
    {
        // Picks one tweak that defines an OffValue and one that does not, because they treat a
        // missing value differently.
        var withOff = SystemTweaksService.All.First(t => t.OffValue is not null);
        var absentIsOff = SystemTweaksService.All.First(t => t.OffValue is null);
        Assert.True(SystemTweaksService.Evaluate(withOff, withOff.OnValue));
        Assert.False(SystemTweaksService.Evaluate(withOff, withOff.OffValue));
        // When an OffValue exists, a missing value or an unrecognised one such as 42 reads as
        // unknown.
        Assert.Null(SystemTweaksService.Evaluate(withOff, null));
        Assert.Null(SystemTweaksService.Evaluate(withOff, 42));
        Assert.False(SystemTweaksService.Evaluate(absentIsOff, null));
        Assert.Equal(3, SystemTweaksService.All.Select(t => t.Category).Distinct().Count());
    }
}
