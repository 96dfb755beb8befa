/*
 * Fixed day-and-month holiday extended with a WeekDay value.
 */
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
    public interface IWeekdayAfterDate : IFixHoliday, IEntity {
        int WeekDay { get; set; }
    }
}
