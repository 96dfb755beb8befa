/*
 * Implements the facade's database operations on DatabaseSession and Schema, opening and disposing
 * a session per call. Inside a logical transaction, disposing keeps the shared connection open.
 * Validation reads the version and then checks each table. Creation runs each table's CREATE TABLE
 * and records the program's version; PreFillDatabase stores holidays and makes the current user an
 * administrator.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PrilaVia.Data.Repository;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Dao;
using TellaLin.Dao.Security;
using TellaLin.Dao.Users;
using TellaLin.Interfaces.DatabaseProvider;

namespace TellaLin.Facade
{
  /// <summary>
  /// Creates, opens, checks and fills TellaLin databases through ODBC.
  /// </summary>
  public class DatabaseProvider : IDatabaseProvider
  {
    public ITellaLinConnection CreateConnection() {
      return new TellaLinConnection();
    }

    /// <summary>
    /// Reports by exception only: it returns when the database opens and passes on whatever Open
    /// throws.
    /// </summary>
    public void IsDatabaseAvailable(ITellaLinConnection connection) {
      using (DatabaseSession.Open(connection)) {
      }
    }

    public double GetDatabaseVersion(ITellaLinConnection connection) {
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        double version = 0;
        // A missing TpVersion table makes ColumnsOf return null, so the version stays 0, as it
        // does for an empty table; with several rows the highest wins.
        if (session.ColumnsOf(Schema.Version.Name) != null) {
          foreach (Dictionary<string, object> row in Schema.Version.Select(session, null)) {
            version = Math.Max(version, Convert.ToDouble(row["Version"]));
          }
        }
        connection.PhysicalDatabaseVersion = version;
        return version;
      }
    }

    public void IsDatabaseValid(ITellaLinConnection connection) {
      double version = GetDatabaseVersion(connection);
      // 0 means there is no version row. A version below TpConst.DATABASE_VERSION stops the check
      // before the tables are compared.
      if (version == 0) {
        throw new DatabaseNotInitializedException();
      }
      if (version < TpConst.DATABASE_VERSION) {
        throw new InvalidOperationException(string.Format("The database has version {0}, this program needs version {1}. Update the database first.", version, TpConst.DATABASE_VERSION));
      }
      // Collects the names of the tables whose IntegrityInfo is not valid.
      List<string> failed = CheckDatabaseIntegrity(connection).FindAll(i => !i.IsValid).ConvertAll(i => i.TableName);
      if (failed.Count > 0) {
        throw new InvalidOperationException("The database failed its integrity check in the tables " + string.Join(", ", failed.ToArray()) + ".");
      }
    }

    public List<IntegrityInfo> CheckDatabaseIntegrity(ITellaLinConnection connection) {
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        return new List<Table>(Schema.Tables).ConvertAll(t => t.CheckIntegrity(session));
      }
    }

    public void CreateDatabase(ITellaLinConnection connection) {
      // create is true so that a missing Access file does not raise FileNotFoundException before
      // ODBC is asked to open it.
      using (DatabaseSession session = DatabaseSession.Open(connection, true)) {
        foreach (Table table in Schema.Tables) {
          session.Execute(table.CreateSql);
        }
        // The version row is given wholly in the values, because this table has no entity and item
        // is null.
        Schema.Version.Insert(session, null, new Dictionary<string, object> { { "Id", Guid.NewGuid() }, { "Version", TpConst.DATABASE_VERSION } });
      }
    }

    public void BeginLogicalTransaction(ITellaLinConnection connection) {
      DatabaseSession.BeginLogicalTransaction(connection);
    }

    public void CommitLogicalTransaction(ITellaLinConnection connection) {
      DatabaseSession.CommitLogicalTransaction(connection);
    }

    public void RollbackLogicalTransaction(ITellaLinConnection connection) {
      DatabaseSession.RollbackLogicalTransaction(connection);
    }

    public void PreFillDatabase(ITellaLinConnection connection, List<ICountry> defaultHolidays) {
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        foreach (ICountry country in defaultHolidays) {
          // A country is stored with its own holidays, which carry the country's Id as DistrictId,
          // and then its districts with their CountryId.
          Schema.Country.Insert(session, country);
          InsertHolidays(session, country);
          foreach (IDistrict district in country.Districts) {
            Schema.District.Insert(session, district, new Dictionary<string, object> { { "CountryId", country.Id } });
            InsertHolidays(session, district);
          }
        }
      }
      // The cast throws InvalidCastException unless the thread's principal carries a
      // TellaLinIdentity.
      TellaLinIdentity identity = (TellaLinIdentity)Thread.CurrentPrincipal.Identity;
      IUser admin = Factory.UserService.CreateUser(connection, identity.Name);
      admin.Id = admin.UserId = identity.UserId;
      admin.Rights = UserRights.Admin;
      Factory.UserService.SaveUser(connection, admin);
    }

    private static void InsertHolidays(DatabaseSession session, IDistrict district) {
      foreach (IOfficialHoliday holiday in district.OfficialHolidays) {
        // Kind stores the holiday's class name; HolidayService.LoadHolidays uses it to create the
        // same class when reading.
        Schema.OfficialHoliday.Insert(session, holiday, new Dictionary<string, object> { { "DistrictId", district.Id }, { "Kind", holiday.GetType().Name } });
      }
    }
  }
}
