/*
 * A country extends the district contract, adding its own district list and a culture string.
 */
#region

using System.Collections.Generic;
using TellaLin.Dao.Core;

#endregion

namespace PrilaVia.Model.PublicHolidays
{
    public interface ICountry : IDistrict, IEntity {
        List<IDistrict> Districts { get; set; }
        string Culture { get; set; }
    }
}
