/*
 * Builds the defaults page of the add-user assistant. The page sits between the worktime page and
 * the finish page. The constructor fills in a display name and loads the user into the defaults
 * panel straight away. When the next step is requested, the panel writes its data back and the
 * user is handed on to the finish page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TellaLin.CommonDialogs.Common.Controls;
using TellaLin.Dao.Users;
using TellaLin.Utils;

namespace TellaLin.Flow.AddUserProfile
{
	public class UserDefaultsAssistentControl : PrilaVia.Windows.AssistentControl
	{
		readonly IUser user;
		private System.ComponentModel.IContainer components;
		private UserDefaultsControl userDefaultsControl;

		public UserDefaultsAssistentControl(TellaLin.Dao.Users.IUser userParameter)
			: base("TpFlow")
		{
			InitializeComponent();

			user = userParameter;

			// A user without a display name gets its logon name as one; an existing name is kept.
			if(string.IsNullOrEmpty(user.UserName))
				user.UserName = user.LogonName;
			// Runs in the constructor, so the panel already shows the user before the page is
			// displayed.
			userDefaultsControl.Initialize(user, false);
		}

		PrilaVia.Windows.AssistentControl OnNextStep()
		{
			try
			{
				// If TakeData throws, the error is shown and the assistant stays on this page.
				userDefaultsControl.TakeData();

				return new AddUserFinishControl(user);
			}
			catch(Exception exception)
			{
				TellaLin.Utils.ApplicationHelper.ShowException(this, null, exception);
				return this;
			}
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
			this.userDefaultsControl = new UserDefaultsControl();
			this.SuspendLayout();
			// 
			// userDefaultsControl
			// 
			this.userDefaultsControl.AutoSize = true;
			this.userDefaultsControl.Dock = DockStyle.Fill;
			this.userDefaultsControl.LocalizationSource = "TpCommonDialogs";
			this.userDefaultsControl.Location = new Point(0, 0);
			this.userDefaultsControl.Name = "userDefaultsControl";
			this.userDefaultsControl.ShowInformation = false;
			this.userDefaultsControl.Size = new Size(488, 248);
			this.userDefaultsControl.TabIndex = 0;
			// 
			// UserDefaultsAssistentControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.userDefaultsControl);
			this.Name = "UserDefaultsAssistentControl";
			this.DoNextStep += new PrilaVia.Windows.NextStepDelegate(this.OnNextStep);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
