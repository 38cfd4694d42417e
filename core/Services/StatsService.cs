using System.Globalization;
using CleanSweep.Core.Data;

namespace CleanSweep.Core.Services;

/// <summary>Lifetime figures, read from the clean history in the database.</summary>
public sealed class StatsService
{
    /// <summary>Where autoclean.log and crash.log are written.</summary>
    public static string LogDirectory => CleanSweepDatabase.DefaultDirectory;

    private readonly CleanSweepDatabase _db;

    public StatsService(CleanSweepDatabase db)
    {
        _db = db;
        var settings = db.ReadSettings();
        if (settings.TryGetValue("stats.first_run", out var first)
            && DateTimeOffset.TryParse(first, CultureInfo.InvariantCulture, DateTimeStyles.None, out var at))
        {
            FirstRun = at;
        }
        else
        {
            FirstRun = DateTimeOffset.UtcNow;
            db.WriteSetting("stats.first_run", FirstRun.ToString("O", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>When this PC first ran the app.</summary>
    public DateTimeOffset FirstRun { get; }

    public long LifetimeBytesFreed => _db.CleanTotals().Bytes;

    public long LifetimeCleans => _db.CleanTotals().Count;

    /// <summary>Null when nothing was ever cleaned.</summary>
    public DateTimeOffset? LastCleanUtc => _db.CleanTotals().LastUtc is { } s
        ? DateTimeOffset.Parse(s, CultureInfo.InvariantCulture)
        : null;

    /// <summary>Adds one clean to the history; the id it returns links the clean's operation log.</summary>
    public long RecordClean(string category, long bytesFreed, int deleted, int skipped, bool recycled = false) =>
        _db.InsertClean(DateTimeOffset.UtcNow, category, bytesFreed, deleted, skipped, recycled);
}
