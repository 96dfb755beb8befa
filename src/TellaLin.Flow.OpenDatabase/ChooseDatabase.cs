/*
 * Wizard page where the user picks a data source (Access file, SQL Server or web service) and
 * enters its connection details. On initialization it reads the default connection, preselects the
 * matching radio button and fills the matching input panel, while the radio handlers switch which
 * panel is visible. When the wizard asks for the next step, the checked source is validated
 * through an overridable Validate method. Its values are then written into the ITellaLinConnection
 * held in Tag, and NextControl is returned. Subclasses change the flow by overriding NextControl
 * and the Validate methods.
 */
namespace TellaLin.Flow.OpenDatabase
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using TellaLin.Dao;
    using TellaLin.ClientFacade;
    using TellaLin.Utils;

    using TellaLin.Dao.Core;

    /// <summary>
    /// Summary description for ChooseDatabase.
    /// </summary>
    public class ChooseDatabase : PrilaVia.Windows.AssistentControl
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grpDatasource;
        private System.Windows.Forms.Label lblHinweis;
        private System.Windows.Forms.RadioButton btnAccess;
        private System.Windows.Forms.RadioButton btnSQLServer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private SqlDatabaseInputFields sqlDatabaseInputFields;
        private AccessDatabaseInputFields accessDatabaseInputFields;
        private WebServiceInputFields webServiceInputFields;
        private System.Windows.Forms.RadioButton btnWebService;

        public ChooseDatabase()
            : base("TpFlow")
        {
            InitializeComponent();
        }

        // Hosts may override NextControl
        protected virtual PrilaVia.Windows.AssistentControl NextControl
        {
            // By default a successful choice leads to FinishControl; CreateChooseDatabase
            // overrides this.
            get { return new FinishControl(); }
        }

        /// <summary>
        /// Returning this keeps the wizard on the current page. The source is taken from the first
        /// checked button in the order Access, SQL Server, web service, and if none is checked the
        /// result is null.
        /// </summary>
        public PrilaVia.Windows.AssistentControl OnNextStep()
        {
            // Setting default next step
            PrilaVia.Windows.AssistentControl nextStep = null;
            string validateErrorMessage = "";
            try
            {
                if (BtnAccess.Checked)
                {
                    if (!ValidateAccess(ref validateErrorMessage))
                    {
                        // revert to old one
                        nextStep = this;
                    }
                    else
                    {
                        // The connection in Tag receives the input values only after validation
                        // succeeds, so rejected input leaves it unchanged.
                        this.AccessDatabaseInputFields.StoreInHash(((ITellaLinConnection)this.Tag));
                        nextStep = NextControl;
                    }
                }
                else if (BtnSQLServer.Checked)
                {
                    if (!ValidateSqlServer(ref validateErrorMessage))
                    {
                        // revert to old one
                        nextStep = this;
                    }
                    else
                    {
                        this.SqlDatabaseInputFields.StoreInHash(((ITellaLinConnection)this.Tag));
                        nextStep = NextControl;
                    }
                }
                else if (BtnWebService.Checked)
                {
                    if (!ValidateWebService(ref validateErrorMessage))
                    {
                        // revert to old one
                        nextStep = this;
                    }
                    else
                    {
                        this.WebServiceInputFields.StoreInHash(((ITellaLinConnection)this.Tag));
                        nextStep = NextControl;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including one from the Tag cast or from StoreInHash, keeps the
                // wizard on this page without a message of its own.
                nextStep = this;
            }

            // Only a failed validation fills this string, so an empty string means there is
            // nothing to report.
            if (!string.IsNullOrEmpty(validateErrorMessage))
                ApplicationHelper.ShowInformation(this, validateErrorMessage);

            return nextStep;
        }

        /// <summary>
        /// All three Validate methods follow one pattern: read the panel's IsValid and, on failure,
        /// copy the panel's ErrorMessage into error. On success error is left untouched.
        /// </summary>
        protected virtual bool ValidateSqlServer(ref string error)
        {
            bool isValid = this.SqlDatabaseInputFields.IsValid;
            if (!isValid)
            {
                error = this.SqlDatabaseInputFields.ErrorMessage;
            }
            return isValid;
        }

        protected virtual bool ValidateAccess(ref string error)
        {
            bool isValid = this.AccessDatabaseInputFields.IsValid;
            if (!isValid)
            {
                error = this.AccessDatabaseInputFields.ErrorMessage;
            }
            return isValid;
        }

        protected virtual bool ValidateWebService(ref string error)
        {
            bool isValid = this.WebServiceInputFields.IsValid;
            if (!isValid)
            {
                error = this.WebServiceInputFields.ErrorMessage;
            }
            return isValid;
        }

        /// <summary>
        /// Each handler sets the visibility of all three panels without reading Checked, showing
        /// only its own panel.
        /// </summary>
        private void btnAccess_CheckedChanged(object sender, System.EventArgs e)
        {
            this.AccessDatabaseInputFields.Visible = true;
            this.SqlDatabaseInputFields.Visible = false;
            this.WebServiceInputFields.Visible = false;
        }

        private void btnSQLServer_CheckedChanged(object sender, System.EventArgs e)
        {
            this.AccessDatabaseInputFields.Visible = false;
            this.SqlDatabaseInputFields.Visible = true;
            this.WebServiceInputFields.Visible = false;
        }

        private void btnWebService_CheckedChanged(object sender, System.EventArgs e)
        {
            this.AccessDatabaseInputFields.Visible = false;
            this.SqlDatabaseInputFields.Visible = false;
            this.WebServiceInputFields.Visible = true;


        }

        /// <summary>
        /// Setting Checked here raises the button's CheckedChanged handler, which brings the
        /// matching panel into view. Both SqlServer and SqlServer2000 select the SQL Server panel.
        /// </summary>
        private void ChooseDatabase_OnInitControl()
        {
            ITellaLinConnection first = ClientFactory.TpClientGuiProvider.GetDefaultConnection();
            if (first.TpDatabaseType == TpDatabaseType.Access)
            {
                BtnAccess.Checked = true;
                this.AccessDatabaseInputFields.SetData(first.DatabaseFile, first.Password);
            }

            if (first.TpDatabaseType == TpDatabaseType.SqlServer || first.TpDatabaseType == TpDatabaseType.SqlServer2000)
            {
                BtnSQLServer.Checked = true;
                this.SqlDatabaseInputFields.SetData(first.TrustedConnection, first.DatabaseName, first.ServerName,
                                                    first.UserName, first.Password);
            }

            if (first.TpDatabaseType == TpDatabaseType.WebService)
            {
                BtnWebService.Checked = true;
                this.WebServiceInputFields.SetData(first);

            }
            else
            {
                // For every type other than WebService, the web service panel is given SetDefaults
                // instead of data from the connection.
                this.webServiceInputFields.SetDefaults();
            }


        }

        /// <summary>
        /// These protected accessors let subclasses such as CreateChooseDatabase reach the radio
        /// buttons and input panels.
        /// </summary>
        protected RadioButton BtnAccess { get { return btnAccess; } }
        protected RadioButton BtnWebService { get { return btnWebService; } }
        protected SqlDatabaseInputFields SqlDatabaseInputFields { get { return sqlDatabaseInputFields; } }
        protected WebServiceInputFields WebServiceInputFields { get { return webServiceInputFields; } }
        protected AccessDatabaseInputFields AccessDatabaseInputFields { get { return accessDatabaseInputFields; } }
        protected RadioButton BtnSQLServer { get { return btnSQLServer; } }

        #region Designer generated code
        //--------------------------------------------------------------------------------        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpDatasource = new System.Windows.Forms.GroupBox();
            this.lblHinweis = new System.Windows.Forms.Label();
            this.btnAccess = new System.Windows.Forms.RadioButton();
            this.btnWebService = new System.Windows.Forms.RadioButton();
            this.btnSQLServer = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.sqlDatabaseInputFields = new TellaLin.Flow.OpenDatabase.SqlDatabaseInputFields();
            this.accessDatabaseInputFields = new TellaLin.Flow.OpenDatabase.AccessDatabaseInputFields();
            this.webServiceInputFields = new TellaLin.Flow.OpenDatabase.WebServiceInputFields();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpDatasource.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.grpDatasource, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(476, 419);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // grpDatasource
            // 
            this.grpDatasource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(231)))));
            this.grpDatasource.Controls.Add(this.lblHinweis);
            this.grpDatasource.Controls.Add(this.btnAccess);
            this.grpDatasource.Controls.Add(this.btnWebService);
            this.grpDatasource.Controls.Add(this.btnSQLServer);
            this.grpDatasource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDatasource.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDatasource.Location = new System.Drawing.Point(2, 2);
            this.grpDatasource.Margin = new System.Windows.Forms.Padding(2);
            this.grpDatasource.Name = "grpDatasource";
            this.grpDatasource.Padding = new System.Windows.Forms.Padding(2);
            this.grpDatasource.Size = new System.Drawing.Size(472, 96);
            this.grpDatasource.TabIndex = 1;
            this.grpDatasource.TabStop = false;
            this.grpDatasource.Text = "Datenspeicherung in ";
            // 
            // lblHinweis
            // 
            this.lblHinweis.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblHinweis.BackColor = System.Drawing.SystemColors.Control;
            this.lblHinweis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHinweis.Location = new System.Drawing.Point(230, 15);
            this.lblHinweis.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHinweis.Name = "lblHinweis";
            this.lblHinweis.Size = new System.Drawing.Size(224, 71);
            this.lblHinweis.TabIndex = 1;
            this.lblHinweis.Text = "Wenn TellaLin im Netzwerk genutzt werden soll, ist die Verwendung eines Microsoft" +
    " SQL Servers zu empfehlen.";
            this.lblHinweis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAccess
            // 
            this.btnAccess.AutoSize = true;
            this.btnAccess.Checked = true;
            this.btnAccess.Location = new System.Drawing.Point(18, 20);
            this.btnAccess.Margin = new System.Windows.Forms.Padding(2);
            this.btnAccess.Name = "btnAccess";
            this.btnAccess.Size = new System.Drawing.Size(138, 17);
            this.btnAccess.TabIndex = 0;
            this.btnAccess.TabStop = true;
            this.btnAccess.Text = "TellaLin Datenbank ";
            this.btnAccess.CheckedChanged += new System.EventHandler(this.btnAccess_CheckedChanged);
            // 
            // btnWebService
            // 
            this.btnWebService.AutoSize = true;
            this.btnWebService.Location = new System.Drawing.Point(18, 63);
            this.btnWebService.Margin = new System.Windows.Forms.Padding(2);
            this.btnWebService.Name = "btnWebService";
            this.btnWebService.Size = new System.Drawing.Size(144, 17);
            this.btnWebService.TabIndex = 0;
            this.btnWebService.Text = "TellaLin Web Service";
            this.btnWebService.Visible = false;
            this.btnWebService.CheckedChanged += new System.EventHandler(this.btnWebService_CheckedChanged);
            // 
            // btnSQLServer
            // 
            this.btnSQLServer.AutoSize = true;
            this.btnSQLServer.Location = new System.Drawing.Point(18, 42);
            this.btnSQLServer.Margin = new System.Windows.Forms.Padding(2);
            this.btnSQLServer.Name = "btnSQLServer";
            this.btnSQLServer.Size = new System.Drawing.Size(126, 17);
            this.btnSQLServer.TabIndex = 0;
            this.btnSQLServer.Text = "Microsoft SQL Server";
            this.btnSQLServer.CheckedChanged += new System.EventHandler(this.btnSQLServer_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.sqlDatabaseInputFields);
            this.flowLayoutPanel1.Controls.Add(this.accessDatabaseInputFields);
            this.flowLayoutPanel1.Controls.Add(this.webServiceInputFields);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 102);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(472, 315);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // sqlDatabaseInputFields
            // 
            this.sqlDatabaseInputFields.AutoSize = true;
            this.sqlDatabaseInputFields.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(231)))));
            this.sqlDatabaseInputFields.DbmsMustExists = true;
            this.sqlDatabaseInputFields.DbmsMustNotExists = false;
            this.sqlDatabaseInputFields.ErrorMessage = null;
            this.sqlDatabaseInputFields.LocalizationSource = "TpFlow";
            this.sqlDatabaseInputFields.Location = new System.Drawing.Point(3, 3);
            this.sqlDatabaseInputFields.Name = "sqlDatabaseInputFields";
            this.sqlDatabaseInputFields.Size = new System.Drawing.Size(451, 120);
            this.sqlDatabaseInputFields.TabIndex = 4;
            this.sqlDatabaseInputFields.Visible = false;
            // 
            // accessDatabaseInputFields
            // 
            this.accessDatabaseInputFields.AutoSize = true;
            this.accessDatabaseInputFields.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(231)))));
            this.accessDatabaseInputFields.Database = "";
            this.accessDatabaseInputFields.DbmsMustExists = true;
            this.accessDatabaseInputFields.DbmsMustNotExists = false;
            this.accessDatabaseInputFields.ErrorMessage = null;
            this.accessDatabaseInputFields.LocalizationSource = "TpFlow";
            this.accessDatabaseInputFields.Location = new System.Drawing.Point(3, 129);
            this.accessDatabaseInputFields.Name = "accessDatabaseInputFields";
            this.accessDatabaseInputFields.Size = new System.Drawing.Size(467, 50);
            this.accessDatabaseInputFields.TabIndex = 5;
            // 
            // webServiceInputFields
            // 
            this.webServiceInputFields.AutoSize = true;
            this.webServiceInputFields.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(231)))));
            this.webServiceInputFields.DbmsMustExists = true;
            this.webServiceInputFields.DbmsMustNotExists = false;
            this.webServiceInputFields.ErrorMessage = null;
            this.webServiceInputFields.LocalizationSource = "TpFlow";
            this.webServiceInputFields.Location = new System.Drawing.Point(3, 185);
            this.webServiceInputFields.Name = "webServiceInputFields";
            this.webServiceInputFields.Size = new System.Drawing.Size(467, 104);
            this.webServiceInputFields.TabIndex = 5;
            this.webServiceInputFields.Visible = false;
            // 
            // ChooseDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel1);
            this.LocalizationSource = "OpenDatabase";
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ChooseDatabase";
            this.Size = new System.Drawing.Size(476, 419);
            this.StepName = "Datenbank Quelle auswählen";
            this.DoNextStep += new PrilaVia.Windows.NextStepDelegate(this.OnNextStep);
            this.DoInitControl += new PrilaVia.Utils.Action(this.ChooseDatabase_OnInitControl);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpDatasource.ResumeLayout(false);
            this.grpDatasource.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
