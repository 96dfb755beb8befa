/*
 * Gives Ash Wednesday by moving the inherited Easter Sunday date back 46 days.
 */
using System;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Aschermittwoch
  /// </summary>
  [Serializable()]
  public class AshWednesdayStub : EasterDayStub, IAshWednesday
  {
    #region IAshWednesday Members
    public override DateTime GetDate(int iJahr) {
      // Example: Easter on 31 March 2024 gives 14 February 2024.
      return base.GetDate(iJahr).AddDays(-46);
    }
    #endregion
  }
}
