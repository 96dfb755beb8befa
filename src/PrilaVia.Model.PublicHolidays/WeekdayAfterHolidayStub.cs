/*
 * Finds the Number-th given weekday after Easter Sunday, or before it when Revers is set.
 */
using System;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// bestimmter Wochentag nach dem Ostersonntag
  /// </summary>
  [Serializable()]
  public class WeekdayAfterHolidayStub : NumberedHolidayStub, IWeekdayAfterHoliday
  {
    #region WeekdayAfterHolidayStub Members
    public int WeekDay {
      get { return (int)weekDay; }
      set { weekDay = (DayOfWeek)value; }
    }

    public override DateTime GetDate(int year) {
      DateTime result = reference.GetDate(year);
      // Stepping one day first keeps Easter Sunday from counting; the first Thursday after Easter
      // 2024 starts on 1 April and returns 4 April.
      result = result.AddDays(Revers ? -1 : 1);

      for(int i = 0; i < Number; i++) {
        while(result.DayOfWeek != weekDay) {
          result = result.AddDays(Revers ? -1 : 1);
        }
        if(i + 1 < Number) {
          result = result.AddDays(Revers ? -1 : 1);
        }
      }

      return result;
    }
    #endregion

    private readonly EasterDayStub reference = new EasterDayStub();
    private DayOfWeek weekDay;
  }
}
