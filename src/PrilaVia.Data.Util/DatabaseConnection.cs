/*
 * Carries the settings for reaching one database as plain get-set properties with no checks or
 * logic, plus the identity and new flag inherited from ValueObject. The class is marked
 * serializable, so its private fields are what a binary serializer copies.
 */
using System;
using PrilaVia.Data;

namespace PrilaVia.Data.Util
{
  /// <summary>
  /// Holds the fields of a connection to a database.
  /// </summary>
  [Serializable]
  public class DatabaseConnection : ValueObject
  {
    /// <summary>
    /// Both versions are doubles held side by side; nothing here compares them or keeps them in
    /// step.
    /// </summary>
    public double DatabaseVersion {
      get { return databaseVersion; }
      set { databaseVersion = value; }
    }
    public double PhysicalDatabaseVersion {
      get { return physicalDatabaseVersion; }
      set { physicalDatabaseVersion = value; }
    }
    public string DatabaseFile {
      get { return databaseFile; }
      set { databaseFile = value; }
    }
    public string ServerName {
      get { return serverName; }
      set { serverName = value; }
    }
    public string DatabaseName {
      get { return databaseName; }
      set { databaseName = value; }
    }
    public string DbAlias {
      get { return dbAlias; }
      set { dbAlias = value; }
    }
    public string DsnName {
      get { return dsnName; }
      set { dsnName = value; }
    }
    public string UserName {
      get { return userName; }
      set { userName = value; }
    }
    public string Password {
      get { return password; }
      set { password = value; }
    }
    public bool TrustedConnection {
      get { return trustedConnection; }
      set { trustedConnection = value; }
    }
    /// <summary>
    /// Until it is set, this is Undefined, the enum's first member and so its default value.
    /// </summary>
    public DatabaseType DatabaseType {
      get { return databaseType; }
      set { databaseType = value; }
    }

    private double databaseVersion;
    private double physicalDatabaseVersion;
    /// <summary>
    /// Starts as an empty string, unlike the other text fields, which stay null until assigned.
    /// </summary>
    private string databaseFile = "";
    private string serverName;
    private string databaseName;
    private string dbAlias;
    private string dsnName;
    private string userName;
    private string password;
    private bool trustedConnection;
    private DatabaseType databaseType;
  }
}
