using System;
using System.Collections.Generic;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Dao;

namespace TellaLin.Interfaces.HolidayService
{
    /// <summary>
    /// The countries, districts and official holidays of a database.
    /// </summary>
    public interface IHolidayService
    {
        /// <summary>
        /// All countries of the database; pass a country's id to GetDistrictCollection, or
        /// Guid.Empty for all districts.
        /// </summary>
        List<ICountry> GetCountryCollection(ITellaLinConnection connection);

        /// <summary>
        /// The districts of a country; <see cref="Guid.Empty"/> gives all districts.
        /// </summary>
        List<IDistrict> GetDistrictCollection(ITellaLinConnection connection, Guid countryId);
    }
}
