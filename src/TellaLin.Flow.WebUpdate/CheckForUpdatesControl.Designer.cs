namespace TellaLin.Flow.WebUpdate
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using PrilaVia.Windows;

	using TellaLin.ClientFacade;
	using TellaLin.UIDataModel.WebUpdate;
	using TellaLin.Utils;

	partial class CheckForUpdatesControl
	{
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
			this.lblIntroduction2 = new System.Windows.Forms.Label();
			this.lblCheckFor = new System.Windows.Forms.Label();
			this.chkCheckFor = new System.Windows.Forms.ComboBox();
			this.lblInstalledVersion = new System.Windows.Forms.Label();
			this.txtInstalledVersion = new System.Windows.Forms.Label();
			this.lblWebVersion = new System.Windows.Forms.Label();
			this.txtWebVersion = new System.Windows.Forms.Label();
			this.lblHinweis = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblIntroduction
			// 
			this.lblIntroduction.AutoEllipsis = true;
			this.lblIntroduction.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIntroduction.Location = new System.Drawing.Point(8, 16);
			this.lblIntroduction.Name = "lblIntroduction";
			this.lblIntroduction.Size = new System.Drawing.Size(450, 56);
			this.lblIntroduction.TabIndex = 1;
			this.lblIntroduction.Text = "Using the Web Update Check you can update to the newest version of TellaLin.";
			// 
			// lblIntroduction2
			// 
			this.lblIntroduction2.AutoEllipsis = true;
			this.lblIntroduction2.AutoSize = true;
			this.lblIntroduction2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIntroduction2.Location = new System.Drawing.Point(8, 72);
			this.lblIntroduction2.Name = "lblIntroduction2";
			this.lblIntroduction2.Size = new System.Drawing.Size(445, 16);
			this.lblIntroduction2.TabIndex = 7;
			this.lblIntroduction2.Text = "Please choose what type of Download you want to check for new Releases.";
			// 
			// lblCheckFor
			// 
			this.lblCheckFor.AutoSize = true;
			this.lblCheckFor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblCheckFor.Location = new System.Drawing.Point(39, 100);
			this.lblCheckFor.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.lblCheckFor.Name = "lblCheckFor";
			this.lblCheckFor.Size = new System.Drawing.Size(53, 13);
			this.lblCheckFor.TabIndex = 8;
			this.lblCheckFor.Text = "Check for";
			// 
			// chkCheckFor
			// 
			this.chkCheckFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.chkCheckFor.FormattingEnabled = true;
			this.chkCheckFor.Location = new System.Drawing.Point(145, 97);
			this.chkCheckFor.Name = "chkCheckFor";
			this.chkCheckFor.Size = new System.Drawing.Size(176, 21);
			this.chkCheckFor.TabIndex = 9;
			this.chkCheckFor.SelectedIndexChanged += new System.EventHandler(this.OnIndexChanged);
			// 
			// lblInstalledVersion
			// 
			this.lblInstalledVersion.AutoSize = true;
			this.lblInstalledVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblInstalledVersion.Location = new System.Drawing.Point(39, 145);
			this.lblInstalledVersion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.lblInstalledVersion.Name = "lblInstalledVersion";
			this.lblInstalledVersion.Size = new System.Drawing.Size(84, 13);
			this.lblInstalledVersion.TabIndex = 8;
			this.lblInstalledVersion.Text = "Installed Version";
			// 
			// txtInstalledVersion
			// 
			this.txtInstalledVersion.AutoSize = true;
			this.txtInstalledVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.txtInstalledVersion.Location = new System.Drawing.Point(142, 145);
			this.txtInstalledVersion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.txtInstalledVersion.Name = "txtInstalledVersion";
			this.txtInstalledVersion.Size = new System.Drawing.Size(43, 13);
			this.txtInstalledVersion.TabIndex = 8;
			this.txtInstalledVersion.Text = "x.x.x.x";
			// 
			// lblWebVersion
			// 
			this.lblWebVersion.AutoSize = true;
			this.lblWebVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblWebVersion.Location = new System.Drawing.Point(39, 126);
			this.lblWebVersion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.lblWebVersion.Name = "lblWebVersion";
			this.lblWebVersion.Size = new System.Drawing.Size(68, 13);
			this.lblWebVersion.TabIndex = 8;
			this.lblWebVersion.Text = "Web Version";
			// 
			// txtWebVersion
			// 
			this.txtWebVersion.AutoSize = true;
			this.txtWebVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.txtWebVersion.Location = new System.Drawing.Point(142, 126);
			this.txtWebVersion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
			this.txtWebVersion.Name = "txtWebVersion";
			this.txtWebVersion.Size = new System.Drawing.Size(43, 13);
			this.txtWebVersion.TabIndex = 8;
			this.txtWebVersion.Text = "x.x.x.x";
			// 
			// lblHinweis
			// 
			this.lblHinweis.BackColor = System.Drawing.SystemColors.Control;
			this.lblHinweis.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHinweis.Location = new System.Drawing.Point(3, 182);
			this.lblHinweis.Name = "lblHinweis";
			this.lblHinweis.Size = new System.Drawing.Size(482, 66);
			this.lblHinweis.TabIndex = 10;
			this.lblHinweis.Text = "Wenn TellaLin im Netzwerk genutzt werden soll, ist die Verwendung eines Microsof" +
				"t SQL Servers zu empfehlen.";
			this.lblHinweis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CheckForUpdatesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblHinweis);
			this.Controls.Add(this.lblIntroduction2);
			this.Controls.Add(this.txtWebVersion);
			this.Controls.Add(this.lblWebVersion);
			this.Controls.Add(this.txtInstalledVersion);
			this.Controls.Add(this.lblInstalledVersion);
			this.Controls.Add(this.lblCheckFor);
			this.Controls.Add(this.chkCheckFor);
			this.Controls.Add(this.lblIntroduction);
			this.Name = "CheckForUpdatesControl";
			this.DoNextStep += new PrilaVia.Windows.NextStepDelegate(this.OnNextStep);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label lblIntroduction;
		private System.Windows.Forms.Label lblIntroduction2;
		private System.Windows.Forms.Label lblCheckFor;
		private System.Windows.Forms.ComboBox chkCheckFor;
		private System.Windows.Forms.Label lblInstalledVersion;
		private System.Windows.Forms.Label txtInstalledVersion;
		private System.Windows.Forms.Label lblWebVersion;
		private System.Windows.Forms.Label txtWebVersion;
		private System.Windows.Forms.Label lblHinweis;
	}
}
