/*
 * Builds a modal password prompt for the logged-on user. The constructor loads that user's stored
 * hash once, and OK hashes the typed text with UserDefaultsControl.HashPassword, closing with
 * DialogResult.OK only when both strings are equal.
 */
using System.Windows.Forms;
using TellaLin.CommonDialogs.Common.Controls;
using TellaLin.Dao;
using TellaLin.Dao.Security;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.Utils;

namespace TellaLin.CommonDialogs
{
    /// <summary>
    /// Asks the logged-on user for his password; OK only with the right one.
    /// </summary>
    public class QueryPasswordDialog : Form
    {
        private readonly string md5PassHash;
        private readonly TextBox txtPassword = new TextBox();

        public QueryPasswordDialog(ITellaLinConnection connection, TellaLinPrincipal principal)
        {
            IUser user = Factory.UserService.LoadUser(connection, principal.LogonUserId);
            // A user that cannot be loaded leaves the hash null, so IsPasswordAssigned is false.
            this.md5PassHash = user == null ? null : user.Md5PassHash;
            Button cmdOk = new Button();
            Button cmdCancel = new Button();
            cmdOk.Text = "OK";
            cmdOk.Click += delegate { OnOk(); };
            cmdCancel.Text = "Cancel";
            // Cancel closes through its DialogResult without calling OnOk.
            cmdCancel.DialogResult = DialogResult.Cancel;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Width = 200;
            FieldLayout.Build(this, "Password of " + principal.Identity.Name, this.txtPassword, null, FieldLayout.Dialog(this, "TellaLin", cmdOk, cmdCancel));
        }

        /// <summary>
        /// Whether the user has a password to ask for.
        /// </summary>
        public bool IsPasswordAssigned
        {
            get { return !string.IsNullOrEmpty(this.md5PassHash); }
        }

        private void OnOk()
        {
            if (UserDefaultsControl.HashPassword(this.txtPassword.Text) == this.md5PassHash)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // A wrong password keeps the dialog open and selects the typed text, so the next
            // attempt replaces it.
            ApplicationHelper.ShowInformation(this, "The password is wrong.");
            this.txtPassword.SelectAll();
        }
    }
}
