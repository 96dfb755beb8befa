/*
 * Search criteria selecting holidays in a date range for one country and district by Guid.
 */
using System;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
    public interface IHolidaySearch : ISearchCriteria {
        DateTime EndRange { get; set; }
        DateTime StartRange { get; set; }
        Guid CountryId { get; set; }
        Guid DistrictId { get; set; }
    }
}
