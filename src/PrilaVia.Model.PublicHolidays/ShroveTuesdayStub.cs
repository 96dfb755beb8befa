/*
 * Gives the day before the inherited Ash Wednesday, which is 47 days before Easter.
 */
using System;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Faschingsdienstag
  /// </summary>
  [Serializable()]
  public class ShroveTuesdayStub : AshWednesdayStub, IShroveTuesday
  {
    #region IShroveTuesday Members
    public override DateTime GetDate(int year) {
      // Example: 2024 gives 13 February.
      return base.GetDate(year).AddDays(-1);
    }
    #endregion
  }
}
