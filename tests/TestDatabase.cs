using System;
using System.IO;
using System.Threading;
using TellaLin.Dao;
using TellaLin.Dao.Security;
using TellaLin.Dao.Users;
using TellaLin.Facade;

namespace TellaLin.Tests
{
  /// <summary>
  /// A TellaLin file database in a temporary folder, created and filled with the default holidays
  /// and an administrator (the current principal), as the database assistant does.
  /// </summary>
  public class TestDatabase : IDisposable
  {
    public TestDatabase() : this(true) {
    }

    public TestDatabase(bool create) {
      Connection = new TellaLinConnection(Path.Combine(Path.GetTempPath(), "tellalin-" + Guid.NewGuid().ToString("N") + ".mdb"));
      if (create) {
        Login(new UserStub { LogonName = "admin", Rights = UserRights.Admin });
        Factory.DatabaseProvider.CreateDatabase(Connection);
        Factory.DatabaseProvider.PreFillDatabase(Connection, TellaLin.ClientFacade.ClientFactory.ClientHolidayService.GetDefaultHolidayDefinitions());
      }
    }

    public TellaLinConnection Connection { get; private set; }

    public static void Login(IUser user) {
      Thread.CurrentPrincipal = new TellaLinPrincipal(user, new TellaLinIdentity(user));
    }

    public void Dispose() {
      File.Delete(Connection.DatabaseFile);
    }
  }
}
