/*
 * An input panel for an Access database file and its password, laid out as labelled rows with a
 * browse button next to the file field. IsValid refuses a missing file when the step needs an
 * existing database. StoreInHash copies the trimmed path and the password into the connection.
 * Browse offers an open or a save dialog by the same rule.
 */
namespace TellaLin.Flow.OpenDatabase
{
    using System.IO;
    using System.Windows.Forms;
    using TellaLin.Dao;
    using TellaLin.Dao.Core;

    /// <summary>
    /// The file of a TellaLin database and its password.
    /// </summary>
    public class AccessDatabaseInputFields : DbmsConnection
    {
        /// <summary>
        /// These member names are the keys of the texts read through Reader.GetRegisteredString;
        /// the DatabaseDoesNotExist text takes the path as {0}.
        /// </summary>
        public enum Resources
        {
            NoDatabase,
            DatabaseDoesExist,
            DatabaseDoesNotExist
        }

        private readonly TextBox txtDatabase = new TextBox();
        private readonly TextBox txtPassword = new TextBox();

        public AccessDatabaseInputFields()
        {
            Button cmdBrowse = new Button();
            cmdBrowse.Text = "...";
            cmdBrowse.Width = 30;
            cmdBrowse.Click += delegate { Browse(); };
            this.txtPassword.UseSystemPasswordChar = true;
            InputLayout.Build(this, new string[] { "Database file", "Password" }, new Control[] { this.txtDatabase, this.txtPassword }, cmdBrowse);
        }

        public string Database
        {
            // Trimmed, so spaces around the path never reach File.Exists or the connection.
            get { return this.txtDatabase.Text.Trim(); }
            set { this.txtDatabase.Text = value; }
        }

        /// <summary>
        /// A database that must exist is refused when its file is missing.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // For a database that may be created, a missing file passes this check and only
                // the base checks apply.
                if (this.DbmsMustExists && !File.Exists(this.Database))
                {
                    this.ErrorMessage = string.Format(this.Reader.GetRegisteredString(this, Resources.DatabaseDoesNotExist), this.Database);
                    return false;
                }
                return base.IsValid;
            }
        }

        public void SetData(string databaseFile, string password)
        {
            this.Database = databaseFile;
            this.txtPassword.Text = password;
        }

        public override void StoreInHash(ITellaLinConnection assistentVo)
        {
            assistentVo.TpDatabaseType = TpDatabaseType.Access;
            assistentVo.DatabaseFile = this.Database;
            assistentVo.Password = this.txtPassword.Text;
        }

        private void Browse()
        {
            // The cast gives both branches the type FileDialog: an open dialog when the file must
            // exist, a save dialog when it may be new.
            using (FileDialog dialog = this.DbmsMustExists ? (FileDialog)new OpenFileDialog() : new SaveFileDialog())
            {
                dialog.Filter = "TellaLin database (*.mdb)|*.mdb";
                // The dialog starts on the current path; on Cancel the field keeps its text.
                dialog.FileName = this.Database;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.Database = dialog.FileName;
                }
            }
        }
    }

    /// <summary>
    /// Lays out the labelled input fields of a data source.
    /// </summary>
    internal static class InputLayout
    {
        /// <summary>
        /// labels needs at least as many items as fields. Label i and field i share row i, and
        /// extra goes in the third column of the first row.
        /// </summary>
        public static void Build(UserControl owner, string[] labels, Control[] fields, Control extra)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.AutoSize = true;
            table.ColumnCount = 3;
            for (int row = 0; row < fields.Length; row++)
            {
                Label label = new Label();
                label.Text = labels[row];
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                fields[row].Width = 260;
                table.Controls.Add(label, 0, row);
                table.Controls.Add(fields[row], 1, row);
            }
            if (extra != null)
            {
                table.Controls.Add(extra, 2, 0);
            }
            // AutoSize lets the owner grow to fit the table, which is also auto-sized.
            owner.AutoSize = true;
            owner.Controls.Add(table);
        }
    }
}
