namespace TellaLin.Flow.WebUpdate
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using PrilaVia.Windows;

	using TellaLin.ClientFacade;
	using TellaLin.UIDataModel.WebUpdate;
	using TellaLin.Utils;

	partial class DownloadUpdateControl
	{
		private enum Resource
		{
			DownloadCancelled,
		}
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblIntroduction = new System.Windows.Forms.Label();
			this.downloadProgress = new System.Windows.Forms.ProgressBar();
			this.lblFinish = new System.Windows.Forms.Label();
			this.lblFinish2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblIntroduction
			// 
			this.lblIntroduction.AutoEllipsis = true;
			this.lblIntroduction.AutoSize = true;
			this.lblIntroduction.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIntroduction.Location = new System.Drawing.Point(8, 16);
			this.lblIntroduction.Name = "lblIntroduction";
			this.lblIntroduction.Size = new System.Drawing.Size(87, 16);
			this.lblIntroduction.TabIndex = 8;
			this.lblIntroduction.Text = "Download: {0}";
			// 
			// downloadProgress
			// 
			this.downloadProgress.Location = new System.Drawing.Point(16, 44);
			this.downloadProgress.Name = "downloadProgress";
			this.downloadProgress.Size = new System.Drawing.Size(456, 23);
			this.downloadProgress.TabIndex = 9;
			// 
			// lblFinish
			// 
			this.lblFinish.AutoEllipsis = true;
			this.lblFinish.AutoSize = true;
			this.lblFinish.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinish.Location = new System.Drawing.Point(13, 70);
			this.lblFinish.Name = "lblFinish";
			this.lblFinish.Size = new System.Drawing.Size(216, 16);
			this.lblFinish.TabIndex = 8;
			this.lblFinish.Text = "The download has been completed. ";
			// 
			// lblFinish2
			// 
			this.lblFinish2.AutoEllipsis = true;
			this.lblFinish2.AutoSize = true;
			this.lblFinish2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinish2.Location = new System.Drawing.Point(13, 223);
			this.lblFinish2.Name = "lblFinish2";
			this.lblFinish2.Size = new System.Drawing.Size(343, 16);
			this.lblFinish2.TabIndex = 8;
			this.lblFinish2.Text = "Installation will be started when clicking the Finish Button.";
			// 
			// DownloadUpdateControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.downloadProgress);
			this.Controls.Add(this.lblFinish2);
			this.Controls.Add(this.lblFinish);
			this.Controls.Add(this.lblIntroduction);
			this.IsNextStepEnabled = false;
			this.Name = "DownloadUpdateControl";
			this.Load += new System.EventHandler(this.OnLoad);
			this.DoCancel += new PrilaVia.Utils.Action(this.OnCancel);
			this.DoInitControl += new PrilaVia.Utils.Action(this.OnInitControl);
			this.DoFinish += new PrilaVia.Utils.Action(this.OnFinish);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblIntroduction;
		private System.Windows.Forms.ProgressBar downloadProgress;
		private Label lblFinish;
		private Label lblFinish2;
	}
}
