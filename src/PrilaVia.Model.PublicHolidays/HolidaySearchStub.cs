/*
 * Holds holiday search criteria: a start and end date plus the Guid ids of a country and a
 * district, along with the inherited audit fields. Unset fields keep DateTime.MinValue and
 * Guid.Empty.
 */
using System;
using TellaLin.Dao.Core;

namespace PrilaVia.Model.PublicHolidays
{
  [Serializable()]
  public class HolidaySearchStub : AuditEntityStub, IHolidaySearch
  {
    #region IHolidaySearch Members
    public DateTime EndRange {
      get { return endRange; }
      set { endRange = value; }
    }
    public DateTime StartRange {
      get { return startRange; }
      set { startRange = value; }
    }
    public Guid CountryId {
      get { return countryId; }
      set { countryId = value; }
    }
    public Guid DistrictId {
      get { return districtId; }
      set { districtId = value; }
    }
    #endregion

    private DateTime endRange;
    private DateTime startRange;
    private Guid countryId;
    private Guid districtId;
  }
}
