using System;
using System.Collections.Generic;
using System.Data.Odbc;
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

    /// <summary>
    /// With create false, only the path is made and no file is written.
    /// </summary>
    public TestDatabase(bool create) {
      Connection = new TellaLinConnection(Path.Combine(Path.GetTempPath(), "tellalin-" + Guid.NewGuid().ToString("N") + ".mdb"));
      if (create) {
        // Creating and prefilling run as this principal, which the prefill makes the
        // administrator.
        Login(new UserStub { LogonName = AdminName, Rights = UserRights.Admin });
        Factory.DatabaseProvider.CreateDatabase(Connection);
        Factory.DatabaseProvider.PreFillDatabase(Connection, TellaLin.ClientFacade.ClientFactory.ClientHolidayService.GetDefaultHolidayDefinitions());
      }
    }

    public TellaLinConnection Connection { get; private set; }

    /// <summary>
    /// The logon name of this computer's user, the administrator of the database.
    /// </summary>
    public static string AdminName {
      get { return TellaLin.ClientFacade.ClientFactory.TpClientGuiProvider.GetLogonName(null); }
    }

    /// <summary>
    /// Gives the user a valid TellaLin licence of the database, as a purchase would.
    /// </summary>
    public void License(Guid userId) {
      // The licence runs for one year from today.
      Guid license = Insert("TpApplicationLicense", "AppKey", "Tp", "ValidUntil", DateTime.Today.AddYears(1), "CountKeys", 5);
      Insert("TpUserLicense", "UserId", userId, "AppKey", "Tp", "ApplicationLicenseId", license);
    }

    public static void Login(IUser user) {
      // The principal belongs to the current thread, so later logins on it replace earlier ones.
      Thread.CurrentPrincipal = new TellaLinPrincipal(user, new TellaLinIdentity(user));
    }

    /// <summary>
    /// Inserts a row as the program's other parts would (time entries, licences), straight through ODBC.
    /// </summary>
    public Guid Insert(string table, params object[] columnsAndValues) {
      Guid id = Guid.NewGuid();
      // Needs the SQLite ODBC driver installed.
      using (OdbcConnection odbc = new OdbcConnection("Driver={SQLite3};Database=" + Connection.DatabaseFile)) {
        odbc.Open();
        OdbcCommand command = odbc.CreateCommand();
        List<string> columns = new List<string> { "Id" };
        command.Parameters.Add(new OdbcParameter("Id", id.ToString()));
        // Arguments come in name and value pairs. An odd count makes the index run past the end.
        for (int i = 0; i < columnsAndValues.Length; i += 2) {
          object value = columnsAndValues[i + 1];
          columns.Add((string)columnsAndValues[i]);
          // Guids are written as text, like the Id, and booleans as 0 or 1. The enum cast works
          // only for enums whose underlying type is int.
          command.Parameters.Add(new OdbcParameter("p" + i, value is Guid ? value.ToString() : value is bool ? (object)((bool)value ? 1 : 0) : value is Enum ? (int)value : value));
        }
        // The ? markers bind by position in the order the parameters were added, and the parameter
        // names are not used.
        command.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", columns.ToArray()) + ") VALUES (" + string.Join(", ", columns.ConvertAll(c => "?").ToArray()) + ")";
        command.ExecuteNonQuery();
      }
      return id;
    }

    public virtual void Dispose() {
      // Deleting a file that was never created is no error.
      File.Delete(Connection.DatabaseFile);
    }
  }
}
