namespace CleanSweep.Core.Scheduling;

/// <summary>How often the scheduled AutoClean runs.</summary>
public enum ScheduleTrigger { Daily, Weekly, Monthly }

/// <summary>The AutoClean schedule as the side panel edits it and the settings store it.</summary>
public sealed record ScheduleSettings(
    bool Enabled,
    ScheduleTrigger Trigger,
    DayOfWeek DayOfWeek,
    int DayOfMonth,
    TimeOnly TimeOfDay,
    bool IncludeDeepClean)
{
    public static ScheduleSettings Default { get; } =
        new(false, ScheduleTrigger.Weekly, DayOfWeek.Monday, 1, new TimeOnly(18, 27), false);
}

/// <summary>When the schedule runs next, in the same terms Task Scheduler uses.</summary>
public static class ScheduleCalculator
{
    private static readonly System.Globalization.CultureInfo English = System.Globalization.CultureInfo.GetCultureInfo("en-US");

    /// <summary>"Next run: Monday 18:27", or that AutoClean is off.</summary>
    public static string Describe(ScheduleSettings schedule, DateTimeOffset now)
    {
        if (!schedule.Enabled) return "AutoClean is off.";
        var next = NextRun(schedule, now);
        if (next.Date == now.Date) return $"Next run: today {next.ToString("HH:mm", English)}";
        // Within a week the weekday alone is unambiguous; further out the date is added.
        return next - now < TimeSpan.FromDays(6)
            ? $"Next run: {next.ToString("dddd HH:mm", English)}"
            : $"Next run: {next.ToString("dddd d MMMM HH:mm", English)}";
    }

    /// <summary>
    /// The first run strictly after <paramref name="now"/>, in now's offset. A monthly schedule on
    /// a day a month lacks (e.g. the 31st) skips that month, as Task Scheduler does.
    /// </summary>
    internal static DateTimeOffset NextRun(ScheduleSettings s, DateTimeOffset now)
    {
        DateTimeOffset At(DateTime day) => new(day.Date + s.TimeOfDay.ToTimeSpan(), now.Offset);
        var today = now.Date;
        switch (s.Trigger)
        {
            case ScheduleTrigger.Daily:
            {
                var t = At(today);
                return t > now ? t : At(today.AddDays(1));
            }
            case ScheduleTrigger.Weekly:
            {
                int ahead = ((int)s.DayOfWeek - (int)today.DayOfWeek + 7) % 7;
                var t = At(today.AddDays(ahead));
                return t > now ? t : At(today.AddDays(ahead + 7));
            }
            default:
            {
                int day = Math.Clamp(s.DayOfMonth, 1, 31);
                var month = new DateTime(today.Year, today.Month, 1);
                for (int i = 0; i < 24; i++, month = month.AddMonths(1))
                {
                    if (day > DateTime.DaysInMonth(month.Year, month.Month)) continue;
                    var t = At(month.AddDays(day - 1));
                    if (t > now) return t;
                }
                throw new InvalidOperationException("No monthly run found.");
            }
        }
    }
}
