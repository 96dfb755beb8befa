/*
 * Edits the address, database alias and login of a web-service connection. SetData copies them
 * from an existing connection, SetDefaults puts in the address that a fresh connection starts
 * with, and StoreInHash writes the boxes back into a connection that it marks as web service.
 */
namespace TellaLin.Flow.OpenDatabase
{
    using System.Windows.Forms;
    using TellaLin.Dao;
    using TellaLin.Dao.Core;

    /// <summary>
    /// Address, database alias and login of a TellaLin web service.
    /// </summary>
    public class WebServiceInputFields : DbmsConnection
    {
        private readonly TextBox txtUrl = new TextBox();
        private readonly TextBox txtAlias = new TextBox();
        private readonly TextBox txtUser = new TextBox();
        private readonly TextBox txtPassword = new TextBox();

        public WebServiceInputFields()
        {
            this.txtPassword.UseSystemPasswordChar = true;
            InputLayout.Build(this, new string[] { "URL", "Database alias", "User", "Password" },
                              new Control[] { this.txtUrl, this.txtAlias, this.txtUser, this.txtPassword }, null);
        }

        public void SetData(ITellaLinConnection connection)
        {
            this.txtUrl.Text = connection.Url;
            this.txtAlias.Text = connection.DbAlias;
            this.txtUser.Text = connection.UserName;
            this.txtPassword.Text = connection.Password;
        }

        /// <summary>
        /// Shows the address a new connection has.
        /// </summary>
        public void SetDefaults()
        {
            // A new connection is built only to read its initial Url; the other boxes keep what
            // they already hold.
            this.txtUrl.Text = new TellaLinConnection().Url;
        }

        /// <summary>
        /// Every text except the password is trimmed before it is stored, so spaces around a
        /// password are kept.
        /// </summary>
        public override void StoreInHash(ITellaLinConnection assistentVo)
        {
            assistentVo.TpDatabaseType = TpDatabaseType.WebService;
            assistentVo.Url = this.txtUrl.Text.Trim();
            assistentVo.DbAlias = this.txtAlias.Text.Trim();
            assistentVo.UserName = this.txtUser.Text.Trim();
            assistentVo.Password = this.txtPassword.Text;
        }
    }
}
