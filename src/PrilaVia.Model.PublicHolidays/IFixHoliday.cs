/*
 * Official holiday pinned to a Day and a Month value.
 */
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays {
    public interface IFixHoliday : IOfficialHoliday, IEntity {
        int Day { get; set; }
        int Month { get; set; }
    }
}
