using System;
using System.Collections.Generic;
using TellaLin.Dao;
using TellaLin.Dao.Licensing;
using TellaLin.Interfaces.LicensingService;

namespace TellaLin.Facade
{
  /// <summary>
  /// Reads the licences of a database. Nothing in TellaLin writes them: they come with a purchase.
  /// </summary>
  public class TpClientLicensingService : ILicensingService
  {
    /// <summary>
    /// <see cref="LicensingState.LicenseFound"/> only when a licence of the application is still valid
    /// and the user holds one of its keys.
    /// </summary>
    public LicensingState GetLicensingState(ITellaLinConnection connection, string appKey, Guid userId) {
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        List<Dictionary<string, object>> licenses = Schema.ApplicationLicense.Select(session, "`AppKey` = ?", appKey);
        // NoLicense when the application has no licence row at all.
        if (licenses.Count == 0) {
          return LicensingState.NoLicense;
        }
        List<Guid> valid = new List<Guid>();
        foreach (Dictionary<string, object> row in licenses) {
          IApplicationLicense license = Schema.ApplicationLicense.Read<ApplicationLicenseStub>(row);
          // A licence counts through the whole day of ValidUntil, whatever its time.
          if (license.ValidUntil >= DateTime.Today) {
            valid.Add(license.Id);
          }
        }
        if (valid.Count == 0) {
          // LicenseExpired only when every licence of the application has passed.
          return LicensingState.LicenseExpired;
        }
        // The user's key must point to a still-valid licence. A key of an expired licence gives
        // NoLicense, not LicenseExpired.
        foreach (Dictionary<string, object> row in Schema.UserLicense.Select(session, "`UserId` = ? AND `AppKey` = ?", userId, appKey)) {
          if (valid.Contains(Schema.UserLicense.Read<UserLicenseStub>(row).ApplicationLicenseId)) {
            return LicensingState.LicenseFound;
          }
        }
        return LicensingState.NoLicense;
      }
    }
  }
}
