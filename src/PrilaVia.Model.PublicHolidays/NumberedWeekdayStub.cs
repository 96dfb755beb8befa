/*
 * Finds the Number-th given weekday in a month, counting forward from the first day or, when
 * Revers is set, backward from the last day.
 */
using System;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
  [Serializable()]
  public class NumberedWeekdayStub : NumberedHolidayStub, INumberedWeekday
  {
    #region INumberedWeekday Members

    public int WeekDay {
      get { return (int)weekDay; }
      set { weekDay = (DayOfWeek)value; }
    }
    public int Month {
      get { return month; }
      set { month = value; }
    }
    public override DateTime GetDate(int year) {

      DateTime result;
      try {
        result = new DateTime(year, month, 1);
      } catch (ArgumentOutOfRangeException) {
        // An invalid Month falls back to the current month of the system clock.
        result = new DateTime(year, DateTime.Now.Month, 1);
      }

      if(!Revers) {
        // Each round walks to the next matching weekday and steps past it, except in the last
        // round; the 4th Thursday of November 2024 goes 7, 14, 21, then 28.
        for(int i = 0; i < Number; i++) {
          while(result.DayOfWeek != weekDay) {
            result = result.AddDays(1);
          }
          if(i + 1 < Number) {
            result = result.AddDays(1);
          }
        }
      } else {
        // Adding a month and then removing a day gives the month's last day.
        result = result.AddMonths(1);
        result = result.AddDays(-1);

        for(int i = 0; i < Number; i++) {
          while(result.DayOfWeek != weekDay) {
            result = result.AddDays(-1);
          }
          if(i + 1 < Number) {
            result = result.AddDays(-1);
          }
        }
      }

      return result;
    }
    #endregion

    private DayOfWeek weekDay;
    private int month;
  }
}
