/*
 * Gives Easter Monday as the inherited Easter Sunday date plus one day.
 */
using System;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Ostermontag, abgeleitet vom Ostersonntag
  /// </summary>
  [Serializable()]
  public class EasterMondayStub : EasterDayStub, IEasterMonday
  {
    #region IEasterMonday Members
    public override DateTime GetDate(int year) {
      // Example: Easter on 31 March 2024 gives 1 April 2024.
      return base.GetDate(year).AddDays(1);
    }
    #endregion
  }			
}
