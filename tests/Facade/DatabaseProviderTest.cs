/*
 * Checks the database provider against a throwaway database. A freshly created database reports
 * its version, passes validation and has a valid integrity entry for each table, along with the
 * seeded admin user and holiday country. The other tests change the file outside the provider and
 * check how each fault is reported. One reshapes and drops tables through a direct ODBC
 * connection. Another leaves the file missing, then empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PrilaVia.Data.Repository;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.Interfaces.DatabaseProvider;
using Xunit;

namespace TellaLin.Tests.Facade
{
  public class DatabaseProviderTest
  {
    [Fact]
    public void CreatedDatabaseIsFilledAndValid() {
      using (TestDatabase db = new TestDatabase()) {
        Assert.Equal(1.93, Factory.DatabaseProvider.GetDatabaseVersion(db.Connection));
        Factory.DatabaseProvider.IsDatabaseValid(db.Connection);
        List<IntegrityInfo> integrity = Factory.DatabaseProvider.CheckDatabaseIntegrity(db.Connection);
        // Integrity is reported once per table, twelve entries here, and each must be valid; the
        // table name serves as the failure message.
        Assert.Equal(12, integrity.Count);
        Assert.All(integrity, i => Assert.True(i.IsValid, i.TableName));

        IUser admin = Factory.UserService.LoadUserByLogonName(db.Connection, TestDatabase.AdminName);
        Assert.Equal(UserRights.Admin, admin.Rights);
        Assert.Equal("Germany", Factory.HolidayService.GetCountryCollection(db.Connection)[0].Name);
      }
    }

    [Fact]
    public void IntegrityCheckReportsAnAlteredTable() {
      using (TestDatabase db = new TestDatabase()) {
        // The tables are changed through a separate ODBC connection on the same file, outside the
        // provider.
        using (var odbc = new System.Data.Odbc.OdbcConnection("Driver={SQLite3};Database=" + db.Connection.DatabaseFile)) {
          odbc.Open();
          var command = odbc.CreateCommand();
          command.CommandText = "DROP TABLE TpProject";
          command.ExecuteNonQuery();
          // The new TpProject keeps Id unchanged, shortens ProjectName, gives Vat another type and
          // leaves out Currency, which is one case for each kind of mismatch asserted below.
          command.CommandText = "CREATE TABLE TpProject (Id CHAR(36) NOT NULL, ProjectName VARCHAR(100), Vat VARCHAR(10), PRIMARY KEY (Id))";
          command.ExecuteNonQuery();
          command.CommandText = "DROP TABLE TpUserLicense";
          command.ExecuteNonQuery();
        }
        List<IntegrityInfo> integrity = Factory.DatabaseProvider.CheckDatabaseIntegrity(db.Connection);
        IntegrityInfo project = integrity.Find(i => i.TableName == "TpProject");
        List<FieldIntegrity> fields = new List<FieldIntegrity>(project.MismatchedFields);
        Assert.True(project.TableExists);
        Assert.True(fields.Find(f => f.Name == "ProjectName").FieldIsShorter);
        Assert.True(fields.Find(f => f.Name == "Vat").TypeFailure);
        Assert.True(fields.Find(f => f.Name == "Currency").MissingField);
        // A column that matches is not listed among the mismatched fields.
        Assert.Null(fields.Find(f => f.Name == "Id"));
        Assert.False(integrity.Find(i => i.TableName == "TpUserLicense").TableExists);
        Exception e = Assert.Throws<InvalidOperationException>(() => Factory.DatabaseProvider.IsDatabaseValid(db.Connection));
        // Validation throws one exception naming every faulty table, joined by a comma.
        Assert.Contains("TpProject, TpUserLicense", e.Message);
      }
    }

    [Fact]
    public void MissingAndEmptyDatabaseFilesAreToldApart() {
      using (TestDatabase db = new TestDatabase(false)) {
        // Here the database file does not exist yet, so the availability check throws
        // FileNotFoundException.
        Assert.Throws<FileNotFoundException>(() => Factory.DatabaseProvider.IsDatabaseAvailable(db.Connection));
        // An empty file counts as available but has version 0, and validating it throws
        // DatabaseNotInitializedException instead of a missing-file error.
        File.WriteAllBytes(db.Connection.DatabaseFile, new byte[0]);
        Factory.DatabaseProvider.IsDatabaseAvailable(db.Connection);
        Assert.Equal(0, Factory.DatabaseProvider.GetDatabaseVersion(db.Connection));
        Assert.Throws<DatabaseNotInitializedException>(() => Factory.DatabaseProvider.IsDatabaseValid(db.Connection));
      }
    }
  }
}
