/*
 * Finds the first given weekday on or after a fixed day and month.
 */
using System;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// bestimmter Wochentag nach einem bestimmten Datum
  /// </summary>
  [Serializable()]
  public class WeekdayAfterDateStub : FixHolidayStub, IWeekdayAfterDate
  {
    #region IWeekdayAfterDate Members
    public int WeekDay {
      get { return (int)weekDay; }
      set { weekDay = (DayOfWeek)value; }
    }
    public override DateTime GetDate(int year) {
      DateTime date = base.GetDate(year);

      // The base date counts when it already falls on the weekday; searching for Monday from
      // Saturday 1 June 2024 gives 3 June.
      while(date.DayOfWeek != weekDay) {
        date = date.AddDays(1);
      }

      return date;
    }
    #endregion

    private DayOfWeek weekDay;
    }
}
