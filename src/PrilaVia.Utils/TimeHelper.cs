using System;

namespace PrilaVia.Utils
{
  /// <summary>
  /// Conversions between decimal hours, times of day and dates.
  /// </summary>
  public static class TimeHelper
  {
    /// <summary>
    /// The time of day that <paramref name="hours"/> decimal hours after midnight stand for.
    /// </summary>
    public static DateTime ToDateTime(double hours) {
      // The date part is DateTime.MinValue, so only the time of day has meaning; 24 hours or more
      // spill into the following days.
      return DateTime.MinValue.Add(ToTimeSpan(hours));
    }
    /// <summary>
    /// Decimal hours as a time span, rounded to the second.
    /// </summary>
    public static TimeSpan ToTimeSpan(double hours) {
      // 3600 seconds per hour, rounded to whole seconds; e.g. 1.5 h gives 5400 s, and 8.0001 h
      // gives 28800.36, which rounds to 28800 s.
      return TimeSpan.FromSeconds(Math.Round(hours * 3600.0));
    }
    /// <summary>
    /// The date of <paramref name="datePart"/> with the time of day of <paramref name="timePart"/>.
    /// </summary>
    public static DateTime MergeDateTime(DateTime datePart, DateTime timePart) {
      return datePart.Date.Add(timePart.TimeOfDay);
    }
    /// <summary>
    /// The last <paramref name="day"/> on or before <paramref name="from"/>.
    /// </summary>
    public static DateTime PreviousWeekday(DayOfWeek day, DateTime from) {
      // Adding 7 keeps the left side of % non-negative; e.g. from Wednesday (3) to Monday (1)
      // gives (3 - 1 + 7) % 7 = 2 days back. The same weekday gives 0, so from is returned.
      return from.AddDays(-(((int)from.DayOfWeek - (int)day + 7) % 7));
    }
    /// <summary>
    /// The next <paramref name="day"/> on or after <paramref name="from"/>.
    /// </summary>
    public static DateTime NextWeekday(DayOfWeek day, DateTime from) {
      // e.g. from Friday (5) to Monday (1) gives (1 - 5 + 7) % 7 = 3 days ahead; the same weekday
      // gives 0.
      return from.AddDays(((int)day - (int)from.DayOfWeek + 7) % 7);
    }
    public static DateTime FirstDateInMonth(DateTime d) {
      return new DateTime(d.Year, d.Month, 1);
    }
    public static DateTime LastDateInMonth(DateTime d) {
      // One month past the first, then one day back; this handles 28 to 31 day months and leap
      // years. The time of day is midnight.
      return FirstDateInMonth(d).AddMonths(1).AddDays(-1);
    }
  }
}
