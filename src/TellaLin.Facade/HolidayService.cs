/*
 * Reads countries and districts from the TpCountry, TpDistrict and TpOfficialHoliday tables into
 * Country and District objects, each with its official holidays, within one session per call.
 * Holidays are found by DistrictId, which for a country is its own Id. Every list is sorted by
 * name in the current culture.
 */
using System;
using System.Collections.Generic;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Dao;
using TellaLin.Interfaces.HolidayService;

namespace TellaLin.Facade
{
  /// <summary>
  /// Loads the countries and districts of a database with their official holidays.
  /// </summary>
  public class HolidayService : IHolidayService
  {
    public List<ICountry> GetCountryCollection(ITellaLinConnection connection) {
      List<ICountry> countries = new List<ICountry>();
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        foreach (Dictionary<string, object> row in Schema.Country.Select(session, null)) {
          Country country = Schema.Country.Read<Country>(row);
          country.OfficialHolidays = LoadHolidays(session, country.Id);
          // The ? is bound to the country's Id by position.
          country.Districts = LoadDistricts(session, "`CountryId` = ?", country.Id);
          countries.Add(country);
        }
      }
      countries.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCulture));
      return countries;
    }

    public List<IDistrict> GetDistrictCollection(ITellaLinConnection connection, Guid countryId) {
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        // Guid.Empty selects the districts of every country.
        return countryId == Guid.Empty ? LoadDistricts(session, null) : LoadDistricts(session, "`CountryId` = ?", countryId);
      }
    }

    private static List<IDistrict> LoadDistricts(DatabaseSession session, string where, params object[] args) {
      List<IDistrict> districts = new List<IDistrict>();
      foreach (Dictionary<string, object> row in Schema.District.Select(session, where, args)) {
        District district = Schema.District.Read<District>(row);
        district.OfficialHolidays = LoadHolidays(session, district.Id);
        districts.Add(district);
      }
      districts.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCulture));
      return districts;
    }

    private static List<IOfficialHoliday> LoadHolidays(DatabaseSession session, Guid districtId) {
      List<IOfficialHoliday> holidays = new List<IOfficialHoliday>();
      foreach (Dictionary<string, object> row in Schema.OfficialHoliday.Select(session, "`DistrictId` = ?", districtId)) {
        // Kind names a class in the namespace and assembly of OfficialHolidayStub; an unknown name
        // throws, because throwOnError is true.
        Type kind = typeof(OfficialHolidayStub).Assembly.GetType(typeof(OfficialHolidayStub).Namespace + "." + row["Kind"], true);
        // Read creates the object with its parameterless constructor and fills it from the table's
        // columns.
        holidays.Add((IOfficialHoliday)Schema.OfficialHoliday.Read(kind, row));
      }
      return holidays;
    }
  }
}
