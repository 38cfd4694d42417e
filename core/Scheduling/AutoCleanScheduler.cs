using System.Globalization;
using CleanSweep.Core.Engine;

namespace CleanSweep.Core.Scheduling;

/// <summary>
/// The Windows scheduled task that starts "exe --autoclean", kept in step with the schedule
/// through schtasks.
/// </summary>
public static class AutoCleanScheduler
{
    internal const string TaskName = @"RalreRio\AutoClean";

    /// <summary>Creates or replaces the task when the schedule is on, deletes it when off.</summary>
    public static void Sync(ScheduleSettings schedule, string exePath)
    {
        try
        {
            if (!schedule.Enabled)
            {
                // Deleting a task that doesn't exist fails harmlessly.
                ProcessRunner.TryRun("schtasks", new[] { "/Delete", "/TN", TaskName, "/F" }, out _, 30_000);
                return;
            }
            ProcessRunner.TryRun("schtasks", CreateArguments(schedule, exePath), out _, 30_000);
        }
        catch (Exception ex) when (ex is IOException or OperationCanceledException)
        {
            // A scheduler that can't be reached leaves the settings saved; the next launch syncs again.
        }
    }

    internal static List<string> CreateArguments(ScheduleSettings s, string exePath)
    {
        var args = new List<string>
        {
            "/Create", "/F", "/TN", TaskName,
            "/TR", $"\"{exePath}\" --autoclean",
            "/ST", s.TimeOfDay.ToString("HH:mm", CultureInfo.InvariantCulture),
        };
        switch (s.Trigger)
        {
            case ScheduleTrigger.Daily:
                args.AddRange(new[] { "/SC", "DAILY" });
                break;
            case ScheduleTrigger.Weekly:
                args.AddRange(new[] { "/SC", "WEEKLY", "/D", s.DayOfWeek.ToString()[..3].ToUpperInvariant() });
                break;
            default:
                args.AddRange(new[] { "/SC", "MONTHLY", "/D", Math.Clamp(s.DayOfMonth, 1, 31).ToString(CultureInfo.InvariantCulture) });
                break;
        }
        return args;
    }
}
