/*
 * Tests the stored-data and formatting foundations: the database with its stats and settings
 * services, notification timing, byte and finding texts, and localization. The database tests
 * write through one CleanSweepDatabase, dispose it, and read the values back through a new one on
 * the same file. They therefore check what reached the file, not only in-memory state.
 */
using CleanSweep.Core.Data;
using CleanSweep.Core.Formatting;
using CleanSweep.Core.Scheduling;
using CleanSweep.Core.Services;

namespace CleanSweep.Core.Tests;

public class FoundationTests
{
    [Fact]
    public void A_recorded_clean_and_its_operations_are_read_back_from_the_same_file()
    {
        using var env = new TestEnv();
        var file = Path.Combine(env.Root, "db", "test.db");
        long id;
        DateTimeOffset firstRun;
        using (var db = new CleanSweepDatabase(file))
        {
            var stats = new StatsService(db);
            firstRun = stats.FirstRun;
            // A fresh database has no last clean, and FirstRun must come back unchanged after the
            // reopen.
            Assert.Null(stats.LastCleanUtc);
            // RecordClean returns the row id that InsertOperations and ReadOperations key on.
            id = stats.RecordClean("Quick Clean", 4096, 3, 1, recycled: true);
            db.InsertOperations(id, new List<(string, string, long, string)>
            {
                ("user-temp", "/tmp/a", 4000, "deleted"),
                ("user-temp", "/tmp/b", 96, "deleted"),
            });
            stats.RecordClean("System Slim", 1000, 1, 0);
            db.Checkpoint();
        }

        using var reopened = new CleanSweepDatabase(file);
        var again = new StatsService(reopened);
        // Lifetime totals add both cleans: 4096 + 1000 = 5096 bytes over 2 cleans.
        Assert.Equal(5096, again.LifetimeBytesFreed);
        Assert.Equal(2, again.LifetimeCleans);
        Assert.NotNull(again.LastCleanUtc);
        Assert.Equal(firstRun, again.FirstRun);
        var ops = reopened.ReadOperations(id);
        // Operations come back in insertion order, and their bytes add up to the clean's 4096.
        Assert.Equal(new[] { "/tmp/a", "/tmp/b" }, ops.Select(o => o.Name));
        Assert.Equal(4096, ops.Sum(o => o.Bytes));
        var cleans = reopened.ReadCleans();
        // ReadCleans lists the newest clean first, so the Quick Clean row sits at index 1 with its
        // recycled flag kept.
        Assert.Equal(new[] { "System Slim", "Quick Clean" }, cleans.Select(c => c.Category));
        Assert.True(cleans[1].Recycled);
    }

    [Fact]
    public void Settings_written_by_one_service_are_read_by_the_next()
    {
        using var env = new TestEnv();
        var file = Path.Combine(env.Root, "settings.db");
        var schedule = new ScheduleSettings(true, ScheduleTrigger.Monthly, DayOfWeek.Friday, 15, new TimeOnly(7, 5), true);
        using (var db = new CleanSweepDatabase(file))
        {
            var s = new SettingsService(db);
            // Defaults match the settings texts: tray on, recycle bin and statistics off.
            Assert.True(s.CloseToTray);
            Assert.False(s.UseRecycleBin);
            Assert.False(s.AnonymousStatistics);
            Assert.False(s.Schedule.Enabled);
            Assert.Contains("*.bak", s.DeepCleanPatterns);
            // No save call follows these setters, yet the reopened service reads every value back,
            // so each setter stores its value.
            s.Schedule = schedule;
            s.Theme = AppTheme.Dark;
            s.UseRecycleBin = true;
            s.CloseToTray = false;
            s.Language = "de";
            s.UncheckedRuleIds = new HashSet<string> { "prefetch", "user-temp" };
            s.ContactName = "Ana Lopez";
            s.DeepCleanPatterns = "*.foo";
        }
        using var reopened = new CleanSweepDatabase(file);
        var next = new SettingsService(reopened);
        // ScheduleSettings compares by value, so every field of the stored schedule must
        // round-trip.
        Assert.Equal(schedule, next.Schedule);
        Assert.Equal(AppTheme.Dark, next.Theme);
        Assert.True(next.UseRecycleBin);
        Assert.False(next.CloseToTray);
        Assert.Equal("de", next.Language);
        // SetEquals ignores order, so the id set need not come back in the order it was written.
        Assert.True(next.UncheckedRuleIds.SetEquals(new[] { "prefetch", "user-temp" }));
        Assert.Equal("Ana Lopez", next.ContactName);
        Assert.Equal("*.foo", next.DeepCleanPatterns);
    }

    [Fact]
    public void A_notification_is_due_until_shown_then_again_after_its_cadence()
    {
        using var env = new TestEnv();
        using var db = new CleanSweepDatabase(Path.Combine(env.Root, "n.db"));
        var s = new SettingsService(db);
        Assert.True(s.NotificationDue("reminder", TimeSpan.FromDays(7)));
        s.MarkShownNow("reminder");
        // Right after MarkShownNow a 2-hour cadence is not due, while a zero cadence is due at
        // once.
        Assert.False(s.NotificationDue("reminder", TimeSpan.FromHours(2)));
        Assert.True(s.NotificationDue("reminder", TimeSpan.Zero));
        // Each key has its own clock.
        Assert.True(s.NotificationDue("unregistered", TimeSpan.FromHours(2)));
    }

    /// <summary>
    /// Units step by 1024, and a value that would round to 1024 of one unit moves up a unit. For
    /// example, 1048575 bytes is 1023.999 KB and shows as 1 MB, and 3554067824 bytes is about
    /// 3.30998 GB and shows as 3.31 GB.
    /// </summary>
    [Theory]
    [InlineData(0, "0 Bytes")]
    [InlineData(1023, "1023 Bytes")]
    [InlineData(1024, "1 KB")]
    [InlineData(512L * 1024 * 1024, "512 MB")]
    [InlineData(3554067824L, "3.31 GB")]
    [InlineData(13314398618L, "12.4 GB")]
    [InlineData(1048575, "1 MB")]
    [InlineData(-2048, "-2 KB")]
    public void Sizes_are_a_number_a_space_and_a_unit(long bytes, string expected) =>
        Assert.Equal(expected, ByteFormatter.Format(bytes));

    [Fact]
    public void Finding_text_counts_files_and_size()
    {
        // Zero files gives a fixed text, one file takes the singular, and larger counts are
        // grouped with commas, as in 1,200.
        Assert.Equal("Nothing found", ByteFormatter.FormatFinding(0, 0));
        Assert.Equal("1 file, 10 KB", ByteFormatter.FormatFinding(1, 10240));
        Assert.Equal("1,200 files, 2 MB", ByteFormatter.FormatFinding(1200, 2 * 1024 * 1024));
    }

    [Fact]
    public void The_language_falls_back_to_English_and_missing_keys_to_the_callers_text()
    {
        try
        {
            Assert.Equal("en", LocalizationService.SupportedLocales[0].Code);
            // An unsupported code such as xx falls back to English, and SetLanguage accepts DE for
            // de.
            LocalizationService.Initialize("xx");
            Assert.Equal("Language", LocalizationService.Get("settings.language", "?"));
            LocalizationService.SetLanguage("DE");
            Assert.Equal("Sprache", LocalizationService.Get("settings.language", "?"));
            Assert.Equal("fallback", LocalizationService.Get("no.such.key", "fallback"));
        }
        finally
        {
            // The language is static state, so it is reset here; otherwise later tests would read
            // German text.
            LocalizationService.Initialize(null);
        }
    }
}
