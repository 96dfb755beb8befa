/*
 * Gives Good Friday by moving the inherited Easter Sunday date back two days.
 */
using System;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Karfreitag, abgeleitet vom Ostersonntag
  /// </summary>
  [Serializable()]
  public class GoodFridayStub : EasterDayStub, IGoodFriday
  {
    #region IGoodFriday Members
    public override DateTime GetDate(int iJahr) {
      // Example: Easter on 31 March 2024 gives 29 March 2024.
      return base.GetDate(iJahr).AddDays(-2);
    }
    #endregion
  }			
}
