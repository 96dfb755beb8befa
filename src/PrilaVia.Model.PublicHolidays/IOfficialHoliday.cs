/*
 * Common holiday contract: a name, an optional range of valid years, a check for a given year, the
 * date for a year, and a copy operation.
 */
#region

using System;
using TellaLin.Dao.Core;

#endregion

namespace PrilaVia.Model.PublicHolidays
{
    public interface IOfficialHoliday : IEntity {
        string Name { get; set; }
        int? ValidSinceYear { get; set; }
        int? ValidUntilYear { get; set; }

        bool IsValidFor(int year);
        string ValidationInformation { get; }
        DateTime GetDate(int year);
        IOfficialHoliday Copy();
    }
}
