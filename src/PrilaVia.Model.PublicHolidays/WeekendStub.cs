using TellaLin.Dao.Core;
using System;
namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Samstag und Sonntag
  /// </summary>
  [Serializable()]
  public class WeekendStub : FixHolidayStub, IWeekend
  {
  }
}
