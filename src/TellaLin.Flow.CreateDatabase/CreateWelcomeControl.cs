namespace TellaLin.Flow.CreateDatabase
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using TellaLin.Locale;
    using TellaLin.Flow.OpenDatabase;

    using PrilaVia.Windows;

    /// <summary>
    /// Summary description for WelcomeControl.
    /// </summary>
    public class CreateWelcomeControl : WelcomeControl
    {
        private IContainer components;

        public CreateWelcomeControl()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor subscribes DoNextStep to this virtual method, so this override
        /// picks the next page: the create flow continues with CreateChooseDatabase instead of
        /// ChooseDatabase.
        /// </summary>
        protected override PrilaVia.Windows.AssistentControl OnNextStep()
        {
            return new CreateChooseDatabase();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and only the
            // base disposal runs.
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
            // CreateWelcomeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CreateWelcomeControl";
            this.Size = new System.Drawing.Size(555, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
