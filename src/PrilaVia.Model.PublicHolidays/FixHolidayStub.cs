/*
 * A holiday on the same day and month every year, built directly from Day and Month.
 */
using System;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
  [Serializable()]
  public class FixHolidayStub : OfficialHolidayStub, IFixHoliday
  {
    #region IFixHoliday Members
    public int Day {
      get { return day; }
      set { day = value; }
    }
    public int Month {
      get { return month; }
      set { month = value; }
    }
    public override DateTime GetDate(int year) {
			try
			{
				return new DateTime(year, month, day);
			}
			catch (ArgumentOutOfRangeException)
			{
				//e.g. isSchaltjahr
			}
			// An impossible date, such as 29 February in 2023, ends here as DateTime.MinValue
			// instead of throwing.
			return DateTime.MinValue;
    }
    #endregion

    private int day;
    private int month;
  }
}
