/*
 * License entity for one application key: who it is licensed for, a license code, total and used
 * key counts with a read-only FreeKeys, an expiry date and the version it covers.
 */
#region

using System;
using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Licensing
{
    public interface IApplicationLicense : IEntity
    {
        string AppKey { get; set; }
        string LicensedFor { get; set; }
        string LicenseCode { get; set; }
        int CountKeys { get; set; }
        int UsedKeys { get; set; }
        int FreeKeys { get; }

        DateTime ValidUntil { get; set; }
        string ValidForVersion  { get; set; }
    }
}
