/*
 * Serializable value pair identifying a country and one of its districts by Guid.
 */
using System;

namespace PrilaVia.Model.PublicHolidays
{
    [Serializable]
    public struct CountryInfo
    {
        public Guid CountryId;
        public Guid DistrictId;
    }
}
