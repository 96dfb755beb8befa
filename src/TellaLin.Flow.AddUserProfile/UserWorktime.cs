/*
 * Builds the worktime page of the add-user assistant. Its constructor loads the user into a
 * worktime settings panel. When the next step is requested, the panel writes its values back and
 * the user is handed on to the defaults page.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TellaLin.CommonDialogs.Common.Controls;
using TellaLin.Dao.Users;
using TellaLin.Utils;

namespace TellaLin.Flow.AddUserProfile
{
	public class UserWorktimeControl : PrilaVia.Windows.AssistentControl
	{
		readonly IUser user;
		private System.ComponentModel.IContainer components;
		private WorktimeSettingsControl worktimeSettingsControl;

		public UserWorktimeControl(TellaLin.Dao.Users.IUser userParameter)
			: base("TpFlow")
		{
			InitializeComponent();

			user = userParameter;
			// Loaded in the constructor, before the page is shown; no connection is passed.
			worktimeSettingsControl.Initialize(user);
		}

		/// <summary>
		/// Unlike the other pages, this handler has no try/catch, so an exception from TakeData
		/// propagates to whatever raised DoNextStep.
		/// </summary>
		PrilaVia.Windows.AssistentControl OnNextStep()
		{
			worktimeSettingsControl.TakeData();

			return new UserDefaultsAssistentControl(user);
		}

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
		/// Der Inhalt der Methode mit dem Code-Editor nicht ändern.
		/// </summary>
		private void InitializeComponent()
		{
			this.worktimeSettingsControl = new WorktimeSettingsControl();
			this.SuspendLayout();
			// 
			// worktimeSettingsControl
			// 
			this.worktimeSettingsControl.AutoSize = true;
			this.worktimeSettingsControl.Dock = DockStyle.Fill;
			this.worktimeSettingsControl.LocalizationSource = "TpCommonDialogs";
			this.worktimeSettingsControl.Location = new Point(0, 0);
			this.worktimeSettingsControl.Name = "worktimeSettingsControl";
			this.worktimeSettingsControl.ShowInformation = false;
			this.worktimeSettingsControl.Size = new Size(488, 248);
			this.worktimeSettingsControl.TabIndex = 0;
			// 
			// UserWorktimeControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.worktimeSettingsControl);
			this.Name = "UserWorktimeControl";
			this.DoNextStep += new PrilaVia.Windows.NextStepDelegate(this.OnNextStep);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
