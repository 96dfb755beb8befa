using System;
using System.Windows.Forms;
using PrilaVia.Windows;
using TellaLin.ClientFacade;
using TellaLin.Dao;
using TellaLin.Dao.Licensing;
using TellaLin.Dao.Security;
using TellaLin.Flow;
using TellaLin.Interfaces.LicensingService;

namespace TellaLin.Utils
{
  /// <summary>
  /// The database connection and the licence of the TellaLin programs.
  /// </summary>
  public static class TellaLinHelper
  {
    /// <summary>
    /// Lets the user choose a database with the open-database assistant: the connection it saved, else the current one.
    /// </summary>
    public static ITellaLinConnection EstablishNewConnection(IWin32Window owner, ITellaLinConnection current) {
      // OK means the assistant stored the chosen connection as the default, which is then read
      // back. Any other result returns the current connection unchanged, even null.
      using (AssistentForm assistent = AssistentFlows.Create("open")) {
        if (assistent.ShowDialog(owner) == DialogResult.OK) {
          return ClientFactory.TpClientGuiProvider.GetDefaultConnection();
        }
      }
      return current;
    }

    /// <summary>
    /// Refuses the principal unless it holds a valid TellaLin licence of the database.
    /// </summary>
    public static void CheckLicense(IWin32Window owner, ITellaLinConnection connection, TellaLinPrincipal principal, ILicensingService licensingService) {
      LicensingState state = licensingService.GetLicensingState(connection, ApplicationKeys.TellaLin, principal.LogonUserId);
      // Only LicenseFound passes. Both expired states get the expiry message, and every other
      // state, including later ones, is refused as holding no licence.
      switch (state) {
        case LicensingState.LicenseFound:
          return;
        case LicensingState.LicenseExpired:
        case LicensingState.TestLicenseExpired:
          throw new UnauthorizedAccessException("The TellaLin licence of this database has expired.");
        default:
          throw new UnauthorizedAccessException("The user " + principal.Identity.Name + " holds no TellaLin licence of this database.");
      }
    }
  }
}
