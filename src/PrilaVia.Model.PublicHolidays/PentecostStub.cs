/*
 * Gives the holiday 50 days after the inherited Easter Sunday.
 */
using System;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Pfingstmontag, abgeleitet vom Ostersonntag
  /// </summary>
  [Serializable()]
  public class PentecostStub : EasterDayStub, IPentecost
  {
    #region IPentecost Members
    public override DateTime GetDate(int year) {
      // Example: Easter on 31 March 2024 gives Monday 20 May 2024.
      return base.GetDate(year).AddDays(50);
    }
    #endregion
  }			
}
