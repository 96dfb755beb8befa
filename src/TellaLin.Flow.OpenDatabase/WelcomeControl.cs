/*
 * Opening wizard page showing introductory text. When the wizard asks for the next step,
 * OnNextStep returns a new ChooseDatabase page, and subclasses override it to start a different
 * flow.
 */
namespace TellaLin.Flow.OpenDatabase
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

    using PrilaVia.Windows;
    using TellaLin.Locale;



	/// <summary>
	/// Summary description for WelcomeControl.
	/// </summary>
	public class WelcomeControl : PrilaVia.Windows.AssistentControl
	{
		private System.Windows.Forms.Label lblIntroduction;
        public WelcomeControl() : base("TpFlow")
		{
			InitializeComponent();
		}

        private System.Windows.Forms.Label lblStepInfo;
        protected virtual PrilaVia.Windows.AssistentControl OnNextStep()
        {
            return new ChooseDatabase();
        }

		#region Designer generated code
		private void InitializeComponent()
		{
            this.lblIntroduction = new System.Windows.Forms.Label();
            this.lblStepInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblIntroduction
            // 
            this.lblIntroduction.AutoEllipsis = true;
            this.lblIntroduction.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIntroduction.Location = new System.Drawing.Point(8, 16);
            this.lblIntroduction.Name = "lblIntroduction";
            this.lblIntroduction.Size = new System.Drawing.Size(472, 86);
            this.lblIntroduction.TabIndex = 0;
            this.lblIntroduction.Text = "Der TellaLin Datenbank Update Assistent hilft Ihnen schnell und zuverlässig Ihre" +
    " bestehende TellaLin Datenbank auf die aktuelle Version zu migrieren. ";
            // 
            // lblStepInfo
            // 
            this.lblStepInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStepInfo.Location = new System.Drawing.Point(8, 115);
            this.lblStepInfo.Name = "lblStepInfo";
            this.lblStepInfo.Size = new System.Drawing.Size(472, 81);
            this.lblStepInfo.TabIndex = 2;
            this.lblStepInfo.Text = "Folgen Sie hierzu einfach nur den angezeigten Schritten.";
            // 
            // WelcomeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.Controls.Add(this.lblStepInfo);
            this.Controls.Add(this.lblIntroduction);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LocalizationSource = "OpenDatabase";
            this.Name = "WelcomeControl";
            this.StepName = "Willkommen";
            this.DoNextStep += new PrilaVia.Windows.NextStepDelegate(this.OnNextStep);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
