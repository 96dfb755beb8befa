/*
 * Numbered holiday rule extended with a WeekDay value.
 */
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
    public interface IWeekdayAfterHoliday : INumberedHoliday, IEntity {
        int WeekDay { get; set; }
    }
}
