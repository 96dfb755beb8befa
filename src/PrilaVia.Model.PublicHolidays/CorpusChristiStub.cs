/*
 * Gives Corpus Christi by moving the inherited Easter Sunday date 60 days forward.
 */
using System;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Fronleichnam, abgeleitet vom Ostersonntag
  /// </summary>
  [Serializable()]
  public class CorpusChristiStub : EasterDayStub, ICorpusChristi
  {
    #region ICorpusChristi Members
    public override DateTime GetDate(int year) {
      // Example: Easter on 31 March 2024 gives 30 May 2024.
      return base.GetDate(year).AddDays(60);
    }
    #endregion
  }			
}
