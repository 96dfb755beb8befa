/*
 * Builds an assistant page that shows a scrolling list of messages and a progress bar. Worker
 * threads may call it, because every public setter checks InvokeRequired and re-enters itself on
 * the UI thread through Control.Invoke, which blocks until that call completes. Progress is kept
 * as a base offset plus a count of increments. Setting BaseStep moves the bar to the base and
 * resets the count; each IncStep then adds one to it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaVia.Windows;
using TellaLin.Dao.Core;

namespace TellaLin.Flow.Core
{
    /// <summary>
    /// Summary description for ProgressAssistentControl.
    /// </summary>
    public class ProgressAssistentControl : AssistentControl
    {
        /// <summary>
        /// baseStep is the offset last set through BaseStep; step counts IncStep calls since then.
        /// </summary>
        private int baseStep, step;
        /// <summary>
        /// One delegate per method signature, used to marshal calls onto the UI thread; SetMaxSteps
        /// reuses SetStepCallback.
        /// </summary>
        private delegate void SetStepCallback(int newStep);
        private delegate void IncStepCallback();
        private delegate void AddItemCallback(string text);
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblInfo;
        private ListBox listBox;
        private Label lblProgress;
        private ProgressBar progressBar;

        public ProgressAssistentControl()
            : base("TpFlow")
        {
            InitializeComponent();
        }


        /// <summary>
        /// Example: BaseStep = 10 shows 10, and two IncStep calls then show 11 and 12. The fields
        /// are set on the calling thread, while the bar is updated through SetStep.
        /// </summary>
        [Category("Assistent")]
        [Browsable(true)]
        public int BaseStep
        {
            get { return baseStep; }
            set
            {
                baseStep = value;
                SetStep(baseStep);
                step = 0;
            }
        }

        [Category("Assistent")]
        [Browsable(true)]
        public int MaxSteps
        {
            // Reads the control directly, so unlike the setters it does not marshal to the UI
            // thread.
            get
            {
                return progressBar.Maximum;
            }
        }

        public void SetMaxSteps(int maxSteps)
        {
            if (progressBar.InvokeRequired)
            {
                SetStepCallback d = new SetStepCallback(SetMaxSteps);
                Invoke(d, new object[] { maxSteps });
            }
            else
            {
                progressBar.Maximum = maxSteps;
            }
        }

        /// <summary>
        /// Returns the bar's current value, which is baseStep plus step, not the step field.
        /// </summary>
        public int Step
        {
            get { return progressBar.Value; }
        }

        /// <summary>
        /// Setzt den Fortschrittsbalkenstabs
        /// </summary>
        /// <param name="newStep">Neue Größe des Fortschrittsbalken</param>
        public void SetStep(int newStep)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // SetMaxSteps must come first.
            if (progressBar.InvokeRequired)
            {
                SetStepCallback d = new SetStepCallback(SetStep);
                Invoke(d, new object[] { newStep });
            }
            else
            {
                progressBar.Value = newStep;
            }
        }
        /// <summary>
        /// Erhöht die SChrittgröße
        /// </summary>
        public void IncStep()
        {
            if (progressBar.InvokeRequired)
            {
                IncStepCallback d = new IncStepCallback(IncStep);
                Invoke(d);
            }
            else
            {
                // step is increased before the bar is set, so if baseStep + step exceeds Maximum
                // the count has still advanced when the assignment throws.
                step++;
                progressBar.Value = baseStep + step;
            }
        }

        /// <summary>
        /// Füge einen Eintrag in der Liste hinzu
        /// </summary>
        public void AddItem(string information)
        {
            // Eintrag hinzufügen
            if (TypeHelper.IsEmpty(information))
                return;

            // The empty check runs on the calling thread, before any marshaling, so empty messages
            // never reach the UI thread.
            if (listBox.InvokeRequired)
            {
                AddItemCallback d = new AddItemCallback(AddItem);
                Invoke(d, new object[] { information });
            }
            else
            {
                listBox.Items.Add(information);
                // Selecting the newest entry scrolls the list so the latest message stays visible.
                listBox.SelectedIndex = listBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.listBox = new System.Windows.Forms.ListBox();
            this.lblProgress = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblInfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.listBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblProgress, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(488, 248);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Location = new System.Drawing.Point(3, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(482, 25);
            this.lblInfo.TabIndex = 11;
            this.lblInfo.Text = "Information:";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBox
            // 
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox.HorizontalScrollbar = true;
            this.listBox.ItemHeight = 15;
            this.listBox.Location = new System.Drawing.Point(3, 28);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(482, 154);
            this.listBox.TabIndex = 7;
            // 
            // lblProgress
            // 
            this.lblProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProgress.Location = new System.Drawing.Point(3, 194);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(482, 25);
            this.lblProgress.TabIndex = 8;
            this.lblProgress.Text = "Fortschrittsanzeige:";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new System.Drawing.Point(3, 222);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(482, 23);
            this.progressBar.TabIndex = 10;
            // 
            // ProgressAssistentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ProgressAssistentControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
