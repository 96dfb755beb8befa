/*
 * Edits the server, database, trusted-connection flag and login of a SQL Server connection.
 * SetData fills the controls, and StoreInHash writes their contents into a connection that it
 * marks as SQL Server. Ticking the trusted-connection box disables the user and password boxes.
 */
namespace TellaLin.Flow.OpenDatabase
{
    using System.Windows.Forms;
    using TellaLin.Dao;
    using TellaLin.Dao.Core;

    /// <summary>
    /// Server, database and login of a database on a database server.
    /// </summary>
    public class SqlDatabaseInputFields : DbmsConnection
    {
        private readonly TextBox txtServer = new TextBox();
        private readonly TextBox txtDatabase = new TextBox();
        private readonly CheckBox chkTrustedConnection = new CheckBox();
        private readonly TextBox txtUser = new TextBox();
        private readonly TextBox txtPassword = new TextBox();

        public SqlDatabaseInputFields()
        {
            this.txtPassword.UseSystemPasswordChar = true;
            // This runs on every change of Checked, including the change SetData makes, so the
            // login boxes follow the flag whichever way it is set.
            this.chkTrustedConnection.CheckedChanged += delegate { this.txtUser.Enabled = this.txtPassword.Enabled = !this.chkTrustedConnection.Checked; };
            // The captions and the controls are listed in matching order, so reordering one array
            // without the other would put the wrong caption on a field.
            InputLayout.Build(this, new string[] { "Server", "Database", "Trusted connection", "User", "Password" },
                              new Control[] { this.txtServer, this.txtDatabase, this.chkTrustedConnection, this.txtUser, this.txtPassword }, null);
        }

        public void SetData(bool trustedConnection, string databaseName, string serverName, string userName, string password)
        {
            this.chkTrustedConnection.Checked = trustedConnection;
            this.txtDatabase.Text = databaseName;
            this.txtServer.Text = serverName;
            this.txtUser.Text = userName;
            this.txtPassword.Text = password;
        }

        /// <summary>
        /// Server, database and user are trimmed, but the password is stored as typed, so its
        /// leading or trailing spaces are kept. The user name is copied even when the trusted flag
        /// is set.
        /// </summary>
        public override void StoreInHash(ITellaLinConnection assistentVo)
        {
            assistentVo.TpDatabaseType = TpDatabaseType.SqlServer;
            assistentVo.ServerName = this.txtServer.Text.Trim();
            assistentVo.DatabaseName = this.txtDatabase.Text.Trim();
            assistentVo.TrustedConnection = this.chkTrustedConnection.Checked;
            assistentVo.UserName = this.txtUser.Text.Trim();
            assistentVo.Password = this.txtPassword.Text;
        }
    }
}
