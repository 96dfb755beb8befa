using System;
using TellaLin.Dao;
using TellaLin.Dao.Licensing;

namespace TellaLin.Interfaces.LicensingService
{
    /// <summary>
    /// Tells whether a user holds a licence for an application.
    /// </summary>
    public interface ILicensingService
    {
        /// <summary>
        /// The licence state of one user for the application named by appKey.
        /// </summary>
        LicensingState GetLicensingState(ITellaLinConnection connection, string appKey, Guid userId);
    }
}
