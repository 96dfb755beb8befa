/*
 * Abstract base for holidays counted as the Number-th match of a weekday; subclasses read Revers
 * to count backwards instead of forwards.
 */
using System;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
  [Serializable()]
  public abstract class NumberedHolidayStub : OfficialHolidayStub, INumberedHoliday
  {
    #region INumberedHoliday Members
    public bool Revers {
      get { return revers; }
      set { revers = value; }
    }
    public int Number {
      get { return number; }
      set { number = value; }
    }

	#endregion

    private bool revers = false;
    private int number;
  }
}
