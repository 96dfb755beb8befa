/*
 * Adapts the database-choice step of the wizard for creating a new database: the chosen Access
 * file must not exist yet, and passing validation leads to the creation step. The constructor
 * presets an Access file next to the running assembly and clears DbmsMustExists on both input
 * panels before the user edits anything. ValidateAccess wraps the base validation with its own
 * checks, and NextControl hands the flow to CreateDatabaseControl once the base OnNextStep accepts
 * the input.
 */
namespace TellaLin.Flow.CreateDatabase
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;

    using Dao.Core;

    using Interfaces.DatabaseProvider;

    using TellaLin.Flow.OpenDatabase;

    using PrilaVia.Windows;


    /// <summary>
    /// Summary description for ChooseDatabase.
    /// </summary>
    public class CreateChooseDatabase : ChooseDatabase
    {
        private IContainer components;
        public CreateChooseDatabase()
        {
            InitializeComponent();

            // Setting the default-path to the opened database
            this.AccessDatabaseInputFields.Database = Path.Combine(this.StartUpPath, "TellaLin.mdb");

            // Cleared on both panels because the database is to be created here rather than
            // opened.
            SqlDatabaseInputFields.DbmsMustExists =
            AccessDatabaseInputFields.DbmsMustExists = false;
        }

        // Hosts may override NextControl
        protected override PrilaVia.Windows.AssistentControl NextControl
        {

            get { return new CreateDatabaseControl(); }
        }

        private string StartUpPath
        {
            get
            {
                // Uses the assembly of the runtime type, so a subclass compiled into another
                // assembly resolves to that assembly's folder.
                return Path.GetDirectoryName(GetType().Assembly.Location);
            }
        }

        /// <summary>
        /// Checks run in a fixed order: a non-empty path, then the base validation, then that no
        /// file exists at that path. The first failure puts a localized message into error and
        /// returns false.
        /// </summary>
        protected override bool ValidateAccess(ref string error)
        {
            bool isValid = !TypeHelper.IsEmpty(AccessDatabaseInputFields.Database);
            if (!isValid)
            {
                error = this.Reader.GetRegisteredString(AccessDatabaseInputFields, AccessDatabaseInputFields.Resources.NoDatabase);
                return false;
            }
            if (!base.ValidateAccess(ref error)) return false;

            isValid = !File.Exists(AccessDatabaseInputFields.Database);
            if (!isValid)
            {
                error = this.Reader.GetRegisteredString(AccessDatabaseInputFields, AccessDatabaseInputFields.Resources.DatabaseDoesExist);
                return false;
            }
            return true;
        }

        protected override bool ValidateSqlServer(ref string error)
        {
            if (!base.ValidateSqlServer(ref error))
                return false;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        //--------------------------------------------------------------------------------        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CreateChooseDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CreateChooseDatabase";
            this.Size = new System.Drawing.Size(492, 254);
            this.ResumeLayout(false);

        }
        #endregion


    }
}
