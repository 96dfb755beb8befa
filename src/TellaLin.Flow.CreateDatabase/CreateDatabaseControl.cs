/*
 * Runs database creation on a worker thread as a two-step progress page of the wizard. Showing the
 * page starts the thread, which creates the database and then, inside one logical transaction,
 * sets up the principal and pre-fills data. It commits at the end, or rolls back on any failure or
 * cancellation. Cancel aborts the thread while it runs, and IsNextStepEnabled is turned on only
 * after a successful commit.
 */
namespace TellaLin.Flow.CreateDatabase
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;

    using TellaLin.Dao;
    using TellaLin.Flow.OpenDatabase;
    using TellaLin.Flow.Core;
    using TellaLin.Utils;

    using PrilaVia.Windows;

    using Factory=TellaLin.Facade.Factory;



    /// <summary>
    /// Summary description for CreateDatabaseControl.
    /// </summary>
    public class CreateDatabaseControl : ProgressAssistentControl
    {
        private enum Resources
        {
            CreateDatabase,
            PreFillDatabase,
            DatabaseCreationCancelled
        }

        private Thread creationThread;
        private IContainer components;

        public CreateDatabaseControl()
        {
            InitializeComponent();

            // Two steps, matching the two IncStep calls in CreateDatabaseThread.
            SetMaxSteps(2);
        }

        private void CreateDatabaseControl_OnShowControl()
        {
            // A new thread is started each time the page is shown, and the field keeps only the
            // latest one.
            this.creationThread = new System.Threading.Thread(new ThreadStart(CreateDatabaseThread));
            this.creationThread.Start();
        }

        private void CreateDatabaseThread()
        {
            try
            {
                // The connection settings are expected in Tag; when Tag holds none, the thread
                // returns without doing anything.
                ITellaLinConnection conn = this.Tag as ITellaLinConnection;
                if (conn == null)
                    return;
                IsNextStepEnabled = false;
                // In this case we create the Database from scratch
                AddItem(
                    this.Reader.GetRegisteredString(this, Resources.CreateDatabase));

                // Creation happens before BeginLogicalTransaction, outside the transaction that
                // the error paths roll back.
                Factory.DatabaseProvider.CreateDatabase(conn);

                Factory.DatabaseProvider.BeginLogicalTransaction(conn);

                IncStep();

                // init eines Default-Typs muss vor PreFillDatabase erfolgen 
                ApplicationHelper.InitTellaLinPrincipal(conn);

                AddItem(
                    this.Reader.GetRegisteredString(this, Resources.PreFillDatabase));
                Factory.DatabaseProvider.PreFillDatabase(conn, TellaLin.ClientFacade.ClientFactory.ClientHolidayService.GetDefaultHolidayDefinitions());

                IncStep();

                Factory.DatabaseProvider.CommitLogicalTransaction(conn);
                this.IsNextStepEnabled = true;

            }
            catch (ThreadAbortException)
            {
                // An Abort from the cancel handler lands here: the transaction is rolled back,
                // Next stays disabled, and the user is told the run was cancelled.
                Factory.DatabaseProvider.RollbackLogicalTransaction((ITellaLinConnection)this.Tag);
                IsNextStepEnabled = false;
                AddItem(
                    this.Reader.GetRegisteredString(this, Resources.DatabaseCreationCancelled));
                ApplicationHelper.ShowInformation(this, this.Reader, Resources.DatabaseCreationCancelled);
            }
            catch (Exception e)
            {
                Factory.DatabaseProvider.RollbackLogicalTransaction((ITellaLinConnection)this.Tag);
                IsNextStepEnabled = false;
                // An abort that surfaces wrapped inside another exception is reported as a
                // cancellation. Anything else adds its message to the list and shows an error
                // dialog.
                if (e.InnerException is ThreadAbortException)
                {
                    AddItem(
                        this.Reader.GetRegisteredString(this, Resources.DatabaseCreationCancelled));
                    ApplicationHelper.ShowInformation(this, this.Reader, Resources.DatabaseCreationCancelled);
                }
                else
                {
                    AddItem(e.Message);
                    ApplicationHelper.ShowException(this, null, e);
                }
            }
        }

        private AssistentControl CreateDatabaseControl_NextStepDelegate()
        {
            AssistentControl next;
            // Until the worker thread has been created the wizard stays on this page; after that
            // it moves to the finish page.
            if (this.creationThread == null) next = this;
            else
                next = new TellaLin.Flow.OpenDatabase.FinishControl();

            return next;
        }

        private void CreateDatabaseControl_DoCancel()
        {
            // Only a thread whose state is exactly Running is aborted; one that has not started,
            // has finished or is blocked in a wait is left as it is.
            if (this.creationThread != null && this.creationThread.ThreadState == System.Threading.ThreadState.Running)
                this.creationThread.Abort();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            // CreateDatabaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.IsNextStepEnabled = false;
            this.Name = "CreateDatabaseControl";
            this.Size = new System.Drawing.Size(494, 291);
            this.DoNextStep += new PrilaVia.Windows.NextStepDelegate(this.CreateDatabaseControl_NextStepDelegate);
            this.DoCancel += new PrilaVia.Utils.Action(this.CreateDatabaseControl_DoCancel);
            this.DoShowControl += new PrilaVia.Utils.Action(this.CreateDatabaseControl_OnShowControl);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
