/*
 * Checks how a connection parsed from one connection string exposes its parts: an Access file path
 * with an optional PWD, an ODBC string naming a SQL Server host and database, and a WEB string
 * naming a service URL and alias. Each test builds the connection from text, then reads back its
 * type, fields, display name and the unchanged connection string. The last test covers the empty
 * connection built without text.
 */
using TellaLin.Dao;
using TellaLin.Dao.Core;
using Xunit;

namespace TellaLin.Tests.Dao
{
  public class TellaLinConnectionTest
  {
    [Fact]
    public void AccessConnectionString() {
      // The part before ;PWD= becomes the file and the rest the password, while the whole text is
      // still kept as the connection string.
      TellaLinConnection connection = new TellaLinConnection(@"/data/time.mdb;PWD=secret");
      Assert.Equal(TpDatabaseType.Access, connection.TpDatabaseType);
      Assert.Equal("/data/time.mdb", connection.DatabaseFile);
      Assert.Equal("secret", connection.Password);
      Assert.Equal("/data/time.mdb", connection.DisplayName);
      Assert.Equal("/data/time.mdb;PWD=secret", connection.ConnectionString);
      Assert.False(connection.IsEmpty);
      // Setting the string again re-parses it, so the database file follows the new text.
      connection.ConnectionString = "/data/other.mdb";
      Assert.Equal("/data/other.mdb", connection.DatabaseFile);
    }

    [Fact]
    public void SqlServerConnectionString() {
      string text = "ODBC;DSN=tp;APP=TellaLin;WSID=dbhost;DATABASE=tellalin;UID=sa;PWD=pw;TRUSTED_CONNECTION=yes";
      TellaLinConnection connection = new TellaLinConnection(text);
      Assert.Equal(TpDatabaseType.SqlServer, connection.TpDatabaseType);
      Assert.Equal("dbhost", connection.ServerName);
      Assert.Equal("tellalin", connection.DatabaseName);
      Assert.Equal("sa", connection.UserName);
      Assert.True(connection.TrustedConnection);
      // The SQL Server display name joins the WSID host and the DATABASE value with " / ".
      Assert.Equal("dbhost / tellalin", connection.DisplayName);
      Assert.Equal(text, connection.ConnectionString);
    }

    [Fact]
    public void WebServiceConnectionString() {
      string text = "WEB;URL=http://localhost/tpHost;ALIAS=main;UID=me;PWD=pw;EXTEND=no";
      TellaLinConnection connection = new TellaLinConnection(text);
      Assert.Equal(TpDatabaseType.WebService, connection.TpDatabaseType);
      Assert.Equal("main", connection.DbAlias);
      // The web display name puts the ALIAS value in parentheses after the URL.
      Assert.Equal("http://localhost/tpHost (WebId: main)", connection.DisplayName);
      Assert.Equal(text, connection.ConnectionString);
    }

    [Fact]
    public void UnknownConnectionIsEmpty() {
      TellaLinConnection connection = new TellaLinConnection();
      Assert.True(connection.IsEmpty);
      // An empty connection shows a dash as its name and an empty connection string.
      Assert.Equal("-", connection.DisplayName);
      Assert.Equal("", connection.ConnectionString);
    }
  }
}
