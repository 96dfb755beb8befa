/*
 * Official holiday with a Number and a Revers flag; INumberedWeekday and IWeekdayAfterHoliday
 * build on it.
 */
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
    public interface INumberedHoliday : IOfficialHoliday, IEntity {
        bool Revers { get; set; }
        int Number { get; set; }
    }
}
