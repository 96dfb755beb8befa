/*
 * Computes Easter Sunday with Gauss's Easter rule; other stubs shift this date by fixed day
 * counts.
 */
using System;

namespace PrilaVia.Model.PublicHolidays
{
  /// <summary>
  /// Ostersonntag, Berechnuung des Datums siehe OTTO-A
  /// </summary>
  [Serializable()]
  public class EasterDayStub : OfficialHolidayStub, IEasterDay
  {
    #region  Member
    public override DateTime GetDate(int year) {
      int a = year % 19;
      int b = year % 4;
      int c = year % 7;
      int d = (19 * a + 24) % 30;
      int e = (2 * b + 4 * c + 6 * d + 5) % 7;
      int m = 22 + d + e;
      int n = 3;

      // Past 31 March the day rolls into April; for 2025, d=23 and e=6 give m=51, which becomes 20
      // April.
      if(m > 31) {
        m = d + e - 9;
        n = 4;
      }

      // Gauss's exceptions move 26 April, and the special 25 April case, back one week.
      if(m == 26 && n == 4) {
        m = 19;
      }

      if(m == 25 && n == 4 && d == 28 && e == 6 && a > 10) {
        m = 18;
      }
      return new DateTime(year, n, m);
    }
    #endregion
  }			
}
