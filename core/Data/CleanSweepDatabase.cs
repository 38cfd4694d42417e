/*
 * Keeps the app's settings, clean history and per-clean operation logs in one SQLite file that the
 * constructor opens and whose tables it creates. A clean is recorded in two steps. InsertClean
 * returns the new row's id, and InsertOperations stores the per-file log under that id. ReadCleans
 * and ReadOperations read that history back. Every command runs on the single shared connection
 * while holding _gate. Dispose checkpoints the write-ahead log before closing the connection.
 */
using Microsoft.Data.Sqlite;

namespace CleanSweep.Core.Data;

/// <summary>One recorded clean, as the history shows it.</summary>
public sealed record CleanRecord(long Id, DateTimeOffset AtUtc, string Category, long BytesFreed, int Deleted, int Skipped, bool Recycled);

/// <summary>One line of a clean's operation log.</summary>
public sealed record OperationRecord(string RuleId, string Name, long Bytes, string Outcome);

/// <summary>
/// The app's SQLite file: settings, the clean history and each clean's operation log. One
/// connection is shared, so every command runs under one lock.
/// </summary>
public sealed class CleanSweepDatabase : IDisposable
{
    /// <summary>%LOCALAPPDATA%\RalreRio — the database, the licence cache and the logs live here.</summary>
    public static string DefaultDirectory => Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify),
        "RalreRio");

    /// <summary>
    /// Opened in the constructor and closed only by Dispose; no method opens or closes it in
    /// between.
    /// </summary>
    private readonly SqliteConnection _connection;
    /// <summary>
    /// Monitor locks are re-entrant, so Dispose can call Checkpoint, which takes this lock again
    /// through Execute, without deadlocking.
    /// </summary>
    private readonly object _gate = new();

    /// <param name="path">The database file; null means cleansweep.db under <see cref="DefaultDirectory"/>.</param>
    public CleanSweepDatabase(string? path)
    {
        path ??= Path.Combine(DefaultDirectory, "cleansweep.db");
        // GetFullPath matters for a bare name such as "x.db": GetDirectoryName would return an
        // empty string, and CreateDirectory throws on that.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path))!);
        // With pooling off, disposing the connection really closes the file instead of parking it
        // in a pool.
        _connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString());
        _connection.Open();
        // Every statement is IF NOT EXISTS, so reopening an existing file leaves its data alone;
        // the index serves ReadOperations' lookup by clean_id.
        Execute("""
            PRAGMA journal_mode = WAL;
            CREATE TABLE IF NOT EXISTS settings (key TEXT PRIMARY KEY, value TEXT NOT NULL);
            CREATE TABLE IF NOT EXISTS cleans (
                id INTEGER PRIMARY KEY AUTOINCREMENT,
                at_utc TEXT NOT NULL,
                category TEXT NOT NULL,
                bytes_freed INTEGER NOT NULL,
                deleted INTEGER NOT NULL,
                skipped INTEGER NOT NULL,
                recycled INTEGER NOT NULL);
            CREATE TABLE IF NOT EXISTS operations (
                id INTEGER PRIMARY KEY AUTOINCREMENT,
                clean_id INTEGER NOT NULL REFERENCES cleans(id),
                rule_id TEXT NOT NULL,
                name TEXT NOT NULL,
                bytes INTEGER NOT NULL,
                outcome TEXT NOT NULL);
            CREATE INDEX IF NOT EXISTS operations_clean ON operations(clean_id);
            """);
    }

    /// <summary>Stores a clean's operation log under the id its history row was given.</summary>
    public void InsertOperations(long cleanId, IEnumerable<(string RuleId, string Name, long Bytes, string Outcome)> operations)
    {
        lock (_gate)
        {
            // One transaction per log: if any insert throws, the transaction is disposed without
            // Commit and none of the rows stay.
            using var tx = _connection.BeginTransaction();
            using var cmd = _connection.CreateCommand();
            cmd.Transaction = tx;
            cmd.CommandText = "INSERT INTO operations (clean_id, rule_id, name, bytes, outcome) VALUES ($clean, $rule, $name, $bytes, $outcome)";
            // The parameters are created once and only their values change per row, so one
            // prepared command serves the whole log.
            var clean = cmd.Parameters.Add("$clean", SqliteType.Integer);
            var rule = cmd.Parameters.Add("$rule", SqliteType.Text);
            var name = cmd.Parameters.Add("$name", SqliteType.Text);
            var bytes = cmd.Parameters.Add("$bytes", SqliteType.Integer);
            var outcome = cmd.Parameters.Add("$outcome", SqliteType.Text);
            foreach (var op in operations)
            {
                clean.Value = cleanId;
                // The columns are NOT NULL, so a null field is stored as an empty string instead
                // of failing the insert.
                rule.Value = op.RuleId ?? "";
                name.Value = op.Name ?? "";
                bytes.Value = op.Bytes;
                outcome.Value = op.Outcome ?? "";
                cmd.ExecuteNonQuery();
            }
            tx.Commit();
        }
    }

    /// <summary>Moves the write-ahead log into the main file, so a process exit loses nothing.</summary>
    public void Checkpoint() => Execute("PRAGMA wal_checkpoint(TRUNCATE);");

    /// <summary>The most recent cleans, newest first.</summary>
    public IReadOnlyList<CleanRecord> ReadCleans(int limit = 500) => Query(
        "SELECT id, at_utc, category, bytes_freed, deleted, skipped, recycled FROM cleans ORDER BY id DESC LIMIT $limit",
        r => new CleanRecord(r.GetInt64(0), DateTimeOffset.Parse(r.GetString(1), System.Globalization.CultureInfo.InvariantCulture),
            r.GetString(2), r.GetInt64(3), r.GetInt32(4), r.GetInt32(5), r.GetInt64(6) != 0),
        ("$limit", limit));

    /// <summary>The operation log stored for one clean.</summary>
    public IReadOnlyList<OperationRecord> ReadOperations(long cleanId) => Query(
        "SELECT rule_id, name, bytes, outcome FROM operations WHERE clean_id = $clean ORDER BY id",
        r => new OperationRecord(r.GetString(0), r.GetString(1), r.GetInt64(2), r.GetString(3)),
        ("$clean", cleanId));

    /// <summary>
    /// The SELECT runs in the same batch on the same connection, so ExecuteScalar returns this
    /// insert's id, the one InsertOperations expects.
    /// </summary>
    internal long InsertClean(DateTimeOffset atUtc, string category, long bytesFreed, int deleted, int skipped, bool recycled)
    {
        lock (_gate)
        {
            // The time is stored as UTC round-trip text, which ReadCleans parses back with the
            // invariant culture; recycled is stored as 1 or 0.
            using var cmd = Command(
                "INSERT INTO cleans (at_utc, category, bytes_freed, deleted, skipped, recycled) VALUES ($at, $category, $bytes, $deleted, $skipped, $recycled); SELECT last_insert_rowid();",
                ("$at", atUtc.ToUniversalTime().ToString("O")), ("$category", category), ("$bytes", bytesFreed),
                ("$deleted", deleted), ("$skipped", skipped), ("$recycled", recycled ? 1 : 0));
            return (long)cmd.ExecuteScalar()!;
        }
    }

    /// <summary>
    /// On an empty table, COALESCE turns SUM's null into 0, COUNT gives 0 and MAX gives null, so
    /// the result is (0, 0, null).
    /// </summary>
    internal (long Bytes, long Count, string? LastUtc) CleanTotals()
    {
        lock (_gate)
        {
            using var cmd = Command("SELECT COALESCE(SUM(bytes_freed), 0), COUNT(*), MAX(at_utc) FROM cleans");
            using var r = cmd.ExecuteReader();
            // An aggregate query without GROUP BY yields exactly one row, so Read's result needs
            // no check.
            r.Read();
            return (r.GetInt64(0), r.GetInt64(1), r.IsDBNull(2) ? null : r.GetString(2));
        }
    }

    internal Dictionary<string, string> ReadSettings()
    {
        var all = Query("SELECT key, value FROM settings", r => (r.GetString(0), r.GetString(1)));
        // key is the table's primary key, so ToDictionary never meets a duplicate.
        return all.ToDictionary(kv => kv.Item1, kv => kv.Item2);
    }

    internal void WriteSetting(string key, string value)
    {
        lock (_gate)
        {
            // Upsert: a new key is inserted, and an existing one has its value replaced.
            using var cmd = Command("INSERT INTO settings (key, value) VALUES ($key, $value) ON CONFLICT(key) DO UPDATE SET value = excluded.value",
                ("$key", key), ("$value", value));
            cmd.ExecuteNonQuery();
        }
    }

    public void Dispose()
    {
        lock (_gate)
        {
            // A failed checkpoint is ignored, so the connection is still disposed.
            try { Checkpoint(); } catch (SqliteException) { }
            _connection.Dispose();
        }
    }

    private void Execute(string sql)
    {
        lock (_gate)
        {
            using var cmd = Command(sql);
            cmd.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// All rows are read into the list before the lock is released, so callers never hold a reader
    /// on the shared connection.
    /// </summary>
    private List<T> Query<T>(string sql, Func<SqliteDataReader, T> map, params (string Name, object Value)[] args)
    {
        lock (_gate)
        {
            using var cmd = Command(sql, args);
            using var r = cmd.ExecuteReader();
            var list = new List<T>();
            while (r.Read()) list.Add(map(r));
            return list;
        }
    }

    /// <summary>
    /// Takes no lock itself; every caller already holds _gate.
    /// </summary>
    private SqliteCommand Command(string sql, params (string Name, object Value)[] args)
    {
        var cmd = _connection.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (name, value) in args) cmd.Parameters.AddWithValue(name, value);
        return cmd;
    }
}
