/*
 * Tests the scheduling and background parts of the app: syncing the scheduled task, describing the
 * next run, running AutoClean unattended and choosing health tips. The scheduler test reads back
 * the JSON state that the schtasks calls leave under TestEnv. The other tests feed fixed times,
 * files and figures and compare the texts and counts that come back.
 */
using System.Text.Json;
using CleanSweep.Core.Data;
using CleanSweep.Core.Insights;
using CleanSweep.Core.Models;
using CleanSweep.Core.Scheduling;
using CleanSweep.Core.Services;

namespace CleanSweep.Core.Tests;

public class ShellTests
{
    [Fact]
    public void The_scheduled_task_follows_the_schedule_on_change_and_goes_when_disabled()
    {
        using var env = new TestEnv();
        var weekly = new ScheduleSettings(true, ScheduleTrigger.Weekly, DayOfWeek.Monday, 1, new TimeOnly(18, 27), false);
        // The task runs the quoted exe path with --autoclean. A weekly day is a three-letter code
        // and the start time is HH:mm.
        AutoCleanScheduler.Sync(weekly, "/opt/app/CleanSweep.exe");
        Assert.Equal(("\"/opt/app/CleanSweep.exe\" --autoclean", "WEEKLY", "18:27", "MON"), Task());

        // Syncing again replaces the task rather than adding one, since disabling later leaves the
        // dictionary empty. The start time is zero-padded, as in 07:05.
        AutoCleanScheduler.Sync(weekly with { Trigger = ScheduleTrigger.Monthly, DayOfMonth = 31, TimeOfDay = new TimeOnly(7, 5) }, "/opt/app/CleanSweep.exe");
        Assert.Equal(("\"/opt/app/CleanSweep.exe\" --autoclean", "MONTHLY", "07:05", "31"), Task());
        AutoCleanScheduler.Sync(weekly with { Trigger = ScheduleTrigger.Daily }, "/opt/app/CleanSweep.exe");
        Assert.Equal("DAILY", Task().Schedule);

        // A disabled schedule removes the task entry.
        AutoCleanScheduler.Sync(weekly with { Enabled = false }, "/opt/app/CleanSweep.exe");
        Assert.Empty(JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(env.StubState("schtasks")))!);
        AutoCleanScheduler.Sync(weekly with { Enabled = false }, "/opt/app/CleanSweep.exe");   // nothing to delete is fine

        (string Run, string Schedule, string Start, string? Day) Task()
        {
            // Day is typed string? because GetString returns null for a JSON null.
            var t = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(env.StubState("schtasks")))![@"RalreRio\AutoClean"];
            return (t.GetProperty("run").GetString()!, t.GetProperty("schedule").GetString()!, t.GetProperty("start").GetString()!,
                t.GetProperty("day").GetString());
        }
    }

    /// <summary>
    /// Daily runs read today before 18:27 and name the next weekday after it. A weekly run asked at
    /// exactly 18:27 on its Monday counts as passed and shows next Monday with day and month, while
    /// from a Wednesday the Monday five days ahead shows only its weekday.
    /// </summary>
    [Theory]
    [InlineData(ScheduleTrigger.Daily, 1, "2026-03-02T09:00:00+01:00", "Next run: today 18:27")]
    [InlineData(ScheduleTrigger.Daily, 1, "2026-03-02T19:00:00+01:00", "Next run: Tuesday 18:27")]
    [InlineData(ScheduleTrigger.Weekly, 1, "2026-03-02T18:27:00+01:00", "Next run: Monday 9 March 18:27")]
    [InlineData(ScheduleTrigger.Weekly, 1, "2026-03-04T08:00:00+01:00", "Next run: Monday 18:27")]
    [InlineData(ScheduleTrigger.Monthly, 31, "2026-02-10T08:00:00+01:00", "Next run: Tuesday 31 March 18:27")]
    [InlineData(ScheduleTrigger.Monthly, 1, "2026-12-20T08:00:00+01:00", "Next run: Friday 1 January 18:27")]
    public void The_next_run_is_described_for_every_trigger(ScheduleTrigger trigger, int dayOfMonth, string now, string expected)
    {
        var s = new ScheduleSettings(true, trigger, DayOfWeek.Monday, dayOfMonth, new TimeOnly(18, 27), false);
        // A monthly day 31 asked in February gives the 31st of March rather than the end of
        // February. A late-December run rolls over to 1 January.
        Assert.Equal(expected, ScheduleCalculator.Describe(s, DateTimeOffset.Parse(now)));
        Assert.Equal("AutoClean is off.", ScheduleCalculator.Describe(s with { Enabled = false }, DateTimeOffset.Parse(now)));
    }

    [Fact]
    public void AutoClean_cleans_the_default_selection_and_records_the_clean()
    {
        using var env = new TestEnv();
        env.Var("TEMP", "tmp");
        env.Var("LOCALAPPDATA", "local");
        env.Var("APPDATA", "roaming");
        env.Var("SystemRoot", "Windows");
        var temp = env.File("tmp/a.tmp", 1000);
        var dump = env.File("local/CrashDumps/x.dmp", 500);
        var recent = env.File("roaming/Microsoft/Windows/Recent/doc.lnk", 20);
        var cookies = env.File("local/Google/Chrome/User Data/Default/Network/Cookies", 30);   // consequential
        var systemTemp = env.File("Windows/Temp/admin.tmp", 40);                                  // needs admin
        using var db = new CleanSweepDatabase(Path.Combine(env.Root, "auto.db"));
        // crash-dumps is unchecked in the settings, so its dump is left.
        var settings = new SettingsService(db) { UncheckedRuleIds = new HashSet<string> { "crash-dumps" } };
        var stats = new StatsService(db);

        // Of the five files only the temp file and the recent link go, 1000 + 20 = 1020 bytes, and
        // the recorded clean adds that to the lifetime total.
        var result = AutoCleanRunner.Run(RuleCatalog.LoadDefault(), settings, stats);

        Assert.False(File.Exists(temp) || File.Exists(recent));
        Assert.True(File.Exists(dump) && File.Exists(cookies) && File.Exists(systemTemp));
        Assert.Equal(2, result.Deleted);
        Assert.Equal(1020, result.BytesFreed);
        Assert.True(result.HistoryId > 0);
        Assert.Equal(1020, stats.LifetimeBytesFreed);
        Assert.Contains(result.Log!, l => l.RuleId == "recent-documents" && l.Outcome == "trace-cleared");
        Assert.StartsWith("AutoClean: 2 item(s)", result.Message);
    }

    [Fact]
    public void Tips_follow_the_users_own_figures()
    {
        // Joins each tip's Action and Title with a colon, so a tip without an action starts with
        // the colon.
        string[] Titles(IReadOnlyList<HealthTip> tips) => tips.Select(t => t.Action + ":" + t.Title).ToArray();
        var now = DateTimeOffset.UtcNow;

        // With zero figures, no last clean and false as the fourth argument, both the
        // first-cleanup tip and the AutoClean tip appear, the latter with no action.
        Assert.Equal(new[] { "QuickClean:Run your first cleanup", ":Turn on AutoClean" },
            Titles(HealthAdvisor.Analyze(0, 0, null, false, null, startupEnabledCount: 0)));
        // Ten days since the last clean raises that tip while 8 startup programs don't. The next
        // case shows 9 do.
        Assert.Equal(new[] { "QuickClean:10 days since your last cleanup" },
            Titles(HealthAdvisor.Analyze(5000, 3, now.AddDays(-10), true, null, startupEnabledCount: 8)));
        Assert.Equal(new[] { "StartupApps:9 programs start with Windows" },
            Titles(HealthAdvisor.Analyze(5000, 3, now.AddDays(-1), true, null, startupEnabledCount: 9)));
        var usage = new[] { new FolderUsageSnapshot("Downloads", 12L << 30), new FolderUsageSnapshot("Music", 1L << 30) };
        // 12 GB in Downloads raises a LargeFiles tip, while 1 GB in Music alone leaves only the
        // good-shape tip.
        Assert.Equal(new[] { "LargeFiles:Downloads uses 12 GB" },
            Titles(HealthAdvisor.Analyze(5000, 3, now.AddHours(-1), true, usage, startupEnabledCount: 2)));
        var fine = Assert.Single(HealthAdvisor.Analyze(5000, 3, now.AddHours(-1), true, usage.Skip(1).ToList(), startupEnabledCount: 2));
        Assert.Equal(("", "Your PC is in good shape"), (fine.Action, fine.Title));
    }
}
