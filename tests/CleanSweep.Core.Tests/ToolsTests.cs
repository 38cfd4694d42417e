/*
 * Drives the tool services through PATH stubs whose JSON state each test writes under TestEnv. The
 * services tested are the winget updater, the Appx debloater, a Defender quick scan, and the hosts
 * file editor. The stubs keep state between calls, so a listing done after an upgrade or removal
 * shows the change. The hosts test points SystemRoot into the temp root and checks the backup file
 * left next to hosts.
 */
using CleanSweep.Core.Management;
using CleanSweep.Core.Security;

namespace CleanSweep.Core.Tests;

public class ToolsTests
{
    [Fact]
    public void The_updater_lists_upgradable_packages_and_upgrade_all_installs_them()
    {
        using var env = new TestEnv();
        // Of the three packages, the one with an empty "available" version is not listed as
        // upgradable.
        File.WriteAllText(env.StubState("winget"), """
            {"packages": [
              {"name": "Git", "id": "Git.Git", "version": "2.40.0", "available": "2.45.1", "source": "winget"},
              {"name": "7-Zip 23.01 (x64)", "id": "7zip.7zip", "version": "23.01", "available": "24.08", "source": "winget"},
              {"name": "Current App", "id": "Contoso.Current", "version": "1.0", "available": "", "source": "winget"}
            ]}
            """);
        Assert.True(WingetService.IsAvailable());
        var updates = WingetService.ListUpgradable().ToList();
        Assert.Equal(new[] { ("Git", "Git.Git", "2.40.0", "2.45.1"), ("7-Zip 23.01 (x64)", "7zip.7zip", "23.01", "24.08") },
            updates.Select(u => (u.Name, u.Id, u.Version, u.Available)));
        Assert.All(updates, u => Assert.True(u.HasUpdate));

        var (ok, message) = WingetService.UpgradeAll();
        Assert.True(ok);
        // The message counts the two upgraded packages, and a fresh listing then comes back empty.
        Assert.Equal("Upgraded 2 package(s).", message);
        Assert.Empty(WingetService.ListUpgradable());
    }

    [Fact]
    public void The_debloater_lists_removable_bloatware_and_removes_a_package()
    {
        using var env = new TestEnv();
        // The framework package and the system-signed package are left out of the four user
        // packages. Contoso.Notes is a user package but not bloatware.
        File.WriteAllText(env.StubState("appx"), """
            {"packages": [
              {"Name": "Microsoft.ZuneMusic", "PackageFullName": "Microsoft.ZuneMusic_11.2_x64__8wekyb3d8bbwe"},
              {"Name": "Contoso.Notes", "PackageFullName": "Contoso.Notes_1.0_x64__abc"},
              {"Name": "Microsoft.BingNews", "PackageFullName": "Microsoft.BingNews_4.1_x64__8wekyb3d8bbwe"},
              {"Name": "king.com.CandyCrushSaga", "PackageFullName": "king.com.CandyCrushSaga_1.0_x86__kgqvnymyfvs32"},
              {"Name": "Microsoft.VCLibs.140.00", "PackageFullName": "Microsoft.VCLibs.140.00_14.0_x64__8wekyb3d8bbwe", "IsFramework": true},
              {"Name": "Microsoft.Windows.ShellExperienceHost", "PackageFullName": "Microsoft.Windows.ShellExperienceHost_10.0_neutral__cw5n1h2txyewy", "SignatureKind": "System"}
            ]}
            """);
        Assert.Equal(4, AppxDebloatService.ListUserPackages().Count());
        var bloat = AppxDebloatService.ListBloatware().Select(p => p.Name).ToList();
        Assert.Equal(new[] { "Microsoft.BingNews", "Microsoft.ZuneMusic", "king.com.CandyCrushSaga" }, bloat);

        // A full package name is removed. Removing a package that is not installed returns Ok as
        // false.
        Assert.True(AppxDebloatService.Remove("Microsoft.BingNews_4.1_x64__8wekyb3d8bbwe").Ok);
        Assert.DoesNotContain("Microsoft.BingNews", AppxDebloatService.ListBloatware().Select(p => p.Name));
        Assert.False(AppxDebloatService.Remove("Not.Installed_1.0_x64__zzz").Ok);
    }

    [Fact]
    public void The_malware_scan_reports_the_test_file_in_the_folders_it_covers()
    {
        using var env = new TestEnv();
        var folder = env.Dir("scan");
        env.File("scan/readme.txt", text: "nothing here");
        // The doubled dollar signs let the JSON braces stay literal while the folder path is
        // interpolated.
        File.WriteAllText(env.StubState("mpcmdrun"), $$"""{"folders": ["{{folder}}"]}""");
        var clean = DefenderScanner.QuickScan();
        Assert.Equal((true, 0), (clean.Completed, clean.ThreatsFound));
        Assert.Contains("no threats", clean.Message);

        // The standard antivirus test file is placed in a subfolder, so the scan must reach nested
        // folders to count it.
        env.File("scan/sub/eicar.com", text: @"X5O!P%@AP[4\PZX54(P^)7CC)7}$EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
        var infected = DefenderScanner.QuickScan();
        Assert.Equal((true, 1), (infected.Completed, infected.ThreatsFound));
        Assert.Contains("EICAR", infected.Message);
    }

    [Fact]
    public void The_hosts_editor_saves_the_text_and_keeps_a_backup()
    {
        using var env = new TestEnv();
        env.Var("SystemRoot", "Windows");
        // No hosts file exists yet, so reading returns an empty string.
        Assert.Equal("", HostsFileService.Read());
        Assert.True(HostsFileService.Save("127.0.0.1 localhost\n").Ok);
        var (ok, message) = HostsFileService.Save("127.0.0.1 localhost\n0.0.0.0 ads.example\n");
        Assert.True(ok, message);
        Assert.Equal("127.0.0.1 localhost\n0.0.0.0 ads.example\n", HostsFileService.Read());
        // The second save copies the text from the first save into hosts.bak before writing the
        // new content.
        Assert.Equal("127.0.0.1 localhost\n", File.ReadAllText(Path.Combine(env.Root, "Windows", "System32", "drivers", "etc", "hosts.bak")));
    }
}
