using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Odbc;
using System.IO;
using TellaLin.Dao;
using TellaLin.Dao.Core;

namespace TellaLin.Facade
{
  /// <summary>
  /// An open ODBC connection to a TellaLin database. The ODBC connection-string templates are the
  /// appSettings "OdbcAccess" ({0} = database file) and "OdbcSqlServer" ({0} = server, {1} = database,
  /// {2} = user, {3} = password). Between BeginLogicalTransaction and CommitLogicalTransaction (or RollbackLogicalTransaction) all sessions
  /// of a database share one connection and one transaction.
  /// </summary>
  internal class DatabaseSession : IDisposable
  {
    /// <summary>
    /// Maps ConnectionString to the shared session of an open logical transaction. Every access
    /// locks on the dictionary itself.
    /// </summary>
    private static readonly Dictionary<string, DatabaseSession> logicalTransactions = new Dictionary<string, DatabaseSession>();

    private readonly OdbcConnection connection;
    /// <summary>
    /// Non-null only for the shared session of a logical transaction. Dispose relies on this to
    /// decide whether to close the connection.
    /// </summary>
    private OdbcTransaction transaction;

    private DatabaseSession(OdbcConnection connection) {
      this.connection = connection;
    }

    /// <summary>
    /// Opens the database; a missing database file raises <see cref="FileNotFoundException"/> unless it is to be created.
    /// </summary>
    public static DatabaseSession Open(ITellaLinConnection tellaLinConnection, bool create) {
      // A shared session is returned before the file check and ignores create. Its transaction
      // keeps the caller's using block from closing it.
      lock (logicalTransactions) {
        DatabaseSession shared;
        if (logicalTransactions.TryGetValue(tellaLinConnection.ConnectionString, out shared)) {
          return shared;
        }
      }
      // Only Access is checked up front. SQL Server failures come from odbc.Open.
      if (tellaLinConnection.TpDatabaseType == TpDatabaseType.Access && !create && !File.Exists(tellaLinConnection.DatabaseFile)) {
        throw new FileNotFoundException("The database file does not exist: " + tellaLinConnection.DatabaseFile, tellaLinConnection.DatabaseFile);
      }
      OdbcConnection odbc = new OdbcConnection(OdbcConnectionString(tellaLinConnection));
      odbc.Open();
      return new DatabaseSession(odbc);
    }

    public static DatabaseSession Open(ITellaLinConnection tellaLinConnection) {
      return Open(tellaLinConnection, false);
    }

    private static string OdbcConnectionString(ITellaLinConnection c) {
      switch (c.TpDatabaseType) {
        case TpDatabaseType.Access:
          // A missing appSettings key makes string.Format throw ArgumentNullException.
          return string.Format(ConfigurationManager.AppSettings["OdbcAccess"], c.DatabaseFile);
        case TpDatabaseType.SqlServer:
        case TpDatabaseType.SqlServer2000:
          return string.Format(ConfigurationManager.AppSettings["OdbcSqlServer"], c.ServerName, c.DatabaseName, c.UserName, c.Password);
        default:
          throw new NotSupportedException("The data source " + c.TpDatabaseType + " cannot be opened here.");
      }
    }

    public static void BeginLogicalTransaction(ITellaLinConnection c) {
      DatabaseSession session = Open(c, true);
      // The session is registered only after BeginTransaction succeeds, so a shared session always
      // carries a transaction.
      session.transaction = session.connection.BeginTransaction();
      lock (logicalTransactions) {
        logicalTransactions[c.ConnectionString] = session;
      }
    }

    public static void CommitLogicalTransaction(ITellaLinConnection c) {
      // Removed from the map before Commit, so later Opens get fresh connections even when Commit
      // throws.
      DatabaseSession session = TakeLogicalTransaction(c);
      // With no logical transaction open, this does nothing.
      if (session == null) {
        return;
      }
      try {
        session.transaction.Commit();
      } finally {
        // Clearing transaction first lets Dispose actually close the connection.
        session.transaction = null;
        session.Dispose();
      }
    }

    public static void RollbackLogicalTransaction(ITellaLinConnection c) {
      DatabaseSession session = TakeLogicalTransaction(c);
      if (session != null) {
        // closing the connection rolls its open transaction back
        session.transaction = null;
        session.Dispose();
      }
    }

    /// <summary>
    /// Removes the shared session of the database's logical transaction and returns it, or null when none is open.
    /// </summary>
    private static DatabaseSession TakeLogicalTransaction(ITellaLinConnection c) {
      DatabaseSession session;
      lock (logicalTransactions) {
        if (logicalTransactions.TryGetValue(c.ConnectionString, out session)) {
          logicalTransactions.Remove(c.ConnectionString);
        }
      }
      return session;
    }

    /// <summary>
    /// ODBC binds parameters by position, so args must follow the order of the ? markers. The names
    /// p0, p1, … play no part.
    /// </summary>
    public int Execute(string sql, params object[] args) {
      using (OdbcCommand command = Command(sql, args)) {
        return command.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// The rows of a query, each by column name.
    /// </summary>
    public List<Dictionary<string, object>> Query(string sql, params object[] args) {
      List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
      using (OdbcCommand command = Command(sql, args))
      using (OdbcDataReader reader = command.ExecuteReader()) {
        while (reader.Read()) {
          // Column lookup ignores case, so row["Version"] also finds VERSION. Database NULL
          // becomes null.
          Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
          for (int i = 0; i < reader.FieldCount; i++) {
            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
          }
          rows.Add(row);
        }
      }
      return rows;
    }

    /// <summary>
    /// The columns of a table (name, .NET type, size, whether it allows null), or null when the table does not exist.
    /// </summary>
    public DataTable ColumnsOf(string table) {
      // WHERE 1 = 0 returns the schema without any rows. The table name is pasted into the SQL
      // text, so it must be a plain table name. Any OdbcException, not only a missing table,
      // returns null.
      try {
        using (OdbcCommand command = Command("SELECT * FROM " + table + " WHERE 1 = 0"))
        using (OdbcDataReader reader = command.ExecuteReader(CommandBehavior.KeyInfo)) {
          return reader.GetSchemaTable();
        }
      } catch (OdbcException) {
        return null;
      }
    }

    private OdbcCommand Command(string sql, params object[] args) {
      OdbcCommand command = connection.CreateCommand();
      command.CommandText = sql;
      // While a logical transaction is open, every command must carry it, or ADO.NET refuses to
      // execute on that connection.
      command.Transaction = transaction;
      foreach (object arg in args) {
        command.Parameters.Add(new OdbcParameter("p" + command.Parameters.Count, ToDatabase(arg)));
      }
      return command;
    }

    /// <summary>
    /// DateTime.MinValue (unset) and null become NULL. A Guid becomes its string form, a bool
    /// becomes short 1 or 0, and an enum becomes int. An enum value beyond int range throws
    /// OverflowException.
    /// </summary>
    private static object ToDatabase(object value) {
      if (value == null || (value is DateTime && (DateTime)value == DateTime.MinValue)) {
        return DBNull.Value;
      }
      if (value is Guid) {
        return value.ToString();
      }
      if (value is bool) {
        return (short)((bool)value ? 1 : 0);
      }
      if (value is Enum) {
        return Convert.ToInt32(value);
      }
      return value;
    }

    /// <summary>
    /// A session with an open transaction survives callers' using blocks. It is closed only by
    /// Commit- or RollbackLogicalTransaction.
    /// </summary>
    public void Dispose() {
      if (transaction == null) {
        connection.Dispose();
      }
    }
  }
}
