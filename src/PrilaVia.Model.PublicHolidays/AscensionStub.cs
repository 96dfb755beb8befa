using System;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Christi Himmelfahrt, abgeleitet vom Ostersonntag
  /// </summary>
  [Serializable()]
  public class AscensionStub : EasterDayStub, IAscension
  {
    #region IAscension Members
    /// <summary>
    /// 39 days after Easter Sunday, so always a Thursday; Easter 2024 (March 31) gives May 9.
    /// </summary>
    public override DateTime GetDate(int iJahr) {
      return base.GetDate(iJahr).AddDays(39);
    }
    #endregion
  }			
}
