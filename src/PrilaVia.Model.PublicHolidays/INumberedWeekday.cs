/*
 * Numbered holiday rule that adds a weekday and a month.
 */
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
    public interface INumberedWeekday : INumberedHoliday, IEntity {
        int WeekDay { get; set; }
        int Month { get; set; }
    }
}
