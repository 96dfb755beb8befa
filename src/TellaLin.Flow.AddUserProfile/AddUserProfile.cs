/*
 * Builds the first page of the add-user assistant, where a logon name is chosen. The name comes
 * either from a list of Windows logons of the current domain, filled when the page is initialised,
 * or from free text. When the next step is requested, the page creates a user through the user
 * service and passes it on to the contract page. Any exception, or an empty name, keeps the
 * assistant on this page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TellaLin.Locale;

namespace TellaLin.Flow.AddUserProfile
{
	public class AddUserProfileControl : PrilaVia.Windows.AssistentControl
	{
		private enum Resources
		{
			NoLogonName
		}

		TellaLin.Dao.Users.IUser newUser;
		private System.Windows.Forms.Label lblIntroduction;
		private System.Windows.Forms.RadioButton radWindowsProfile;
		private System.Windows.Forms.RadioButton radSelfDefined;
		private System.Windows.Forms.ComboBox cboWindowsProfile;
		private System.Windows.Forms.TextBox txtSelfDefined;
		private System.ComponentModel.IContainer components;

		TellaLin.Dao.ITellaLinConnection Connection
		{
			get { return this.Tag as TellaLin.Dao.ITellaLinConnection; }
		}

		/// <summary>
		/// Reads whichever input the radio buttons select, then trims it, turns spaces into
		/// underscores and lowercases it; for example "  Anna Berg " becomes "anna_berg".
		/// </summary>
		string LogonName
		{
			get
			{
				string name = radWindowsProfile.Checked ? cboWindowsProfile.Text : txtSelfDefined.Text;
				return name.Trim().Replace(" ", "_").ToLower();
			}
		}

		public AddUserProfileControl()
			: base("TpFlow")
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returning this instead of a new page keeps the assistant on the current step.
		/// </summary>
		PrilaVia.Windows.AssistentControl OnNextStep()
		{
			// A whitespace-only entry counts as empty too, because LogonName trims first; so does
			// an empty combo box while the Windows option is selected.
			if(string.IsNullOrEmpty(LogonName))
			{
				TellaLin.Utils.ApplicationHelper.ShowInformation(
					this, this.Reader, Resources.NoLogonName);
				return this;
			}

			try
			{
				// The user is created once only; a repeated call keeps the same object and just
				// renames it.
				if(null == newUser)
				{
					newUser = TellaLin.Facade.Factory.UserService.CreateUser(this.Connection, this.LogonName);
				}
				else
				{
					newUser.LogonName = this.LogonName;
				}

				return new UserContractControl(newUser);
			}
			catch(Exception ex)
			{
				TellaLin.Utils.ApplicationHelper.ShowException(this, null, ex);
				return this;
			}
		}

		/// <summary>
		/// The combo box is cleared first so repeated initialisation does not duplicate entries; it
		/// is sorted, so index 0 is the first name alphabetically.
		/// </summary>
		void OnInitControl()
		{
			try
			{
				cboWindowsProfile.Items.Clear();
				var result = PrilaVia.Utils.NetworkApi.EnumerateWindowsLogons(Environment.UserDomainName);
				foreach(var userInfo in result)
				{
					cboWindowsProfile.Items.Add(userInfo.Username);
				}

				if(cboWindowsProfile.Items.Count > 0)
				{
					cboWindowsProfile.SelectedIndex = 0;
				}
			}
			catch(Exception ex)
			{
				TellaLin.Utils.ApplicationHelper.ShowException(this, null, ex);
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
			this.lblIntroduction = new System.Windows.Forms.Label();
			this.radWindowsProfile = new System.Windows.Forms.RadioButton();
			this.radSelfDefined = new System.Windows.Forms.RadioButton();
			this.cboWindowsProfile = new System.Windows.Forms.ComboBox();
			this.txtSelfDefined = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblIntroduction
			// 
			this.lblIntroduction.AutoEllipsis = true;
			this.lblIntroduction.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblIntroduction.Location = new System.Drawing.Point(8, 16);
			this.lblIntroduction.Name = "lblIntroduction";
			this.lblIntroduction.Size = new System.Drawing.Size(472, 36);
			this.lblIntroduction.TabIndex = 1;
			this.lblIntroduction.Text = "Please choose the name of the user profile you want to add.";
			// 
			// radWindowsProfile
			// 
			this.radWindowsProfile.AutoSize = true;
			this.radWindowsProfile.Checked = true;
			this.radWindowsProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.radWindowsProfile.Location = new System.Drawing.Point(45, 70);
			this.radWindowsProfile.Name = "radWindowsProfile";
			this.radWindowsProfile.Size = new System.Drawing.Size(126, 17);
			this.radWindowsProfile.TabIndex = 2;
			this.radWindowsProfile.TabStop = true;
			this.radWindowsProfile.Text = "Windows User Profile";
			this.radWindowsProfile.UseVisualStyleBackColor = true;
			// 
			// radSelfDefined
			// 
			this.radSelfDefined.AutoSize = true;
			this.radSelfDefined.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.radSelfDefined.Location = new System.Drawing.Point(45, 125);
			this.radSelfDefined.Name = "radSelfDefined";
			this.radSelfDefined.Size = new System.Drawing.Size(113, 17);
			this.radSelfDefined.TabIndex = 2;
			this.radSelfDefined.Text = "Self defined Profile";
			this.radSelfDefined.UseVisualStyleBackColor = true;
			// 
			// cboWindowsProfile
			// 
			this.cboWindowsProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboWindowsProfile.FormattingEnabled = true;
			this.cboWindowsProfile.Location = new System.Drawing.Point(231, 66);
			this.cboWindowsProfile.Name = "cboWindowsProfile";
			this.cboWindowsProfile.Size = new System.Drawing.Size(184, 21);
			this.cboWindowsProfile.Sorted = true;
			this.cboWindowsProfile.TabIndex = 3;
			// 
			// txtSelfDefined
			// 
			this.txtSelfDefined.Location = new System.Drawing.Point(231, 122);
			this.txtSelfDefined.Name = "txtSelfDefined";
			this.txtSelfDefined.Size = new System.Drawing.Size(184, 20);
			this.txtSelfDefined.TabIndex = 4;
			// 
			// AddUserProfileControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtSelfDefined);
			this.Controls.Add(this.cboWindowsProfile);
			this.Controls.Add(this.radSelfDefined);
			this.Controls.Add(this.radWindowsProfile);
			this.Controls.Add(this.lblIntroduction);
			this.Name = "AddUserProfileControl";
			this.DoNextStep += new PrilaVia.Windows.NextStepDelegate(this.OnNextStep);
			this.DoInitControl += new PrilaVia.Utils.Action(this.OnInitControl);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
