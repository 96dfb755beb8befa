/*
 * Builds the last page of the add-user assistant, which saves the user object handed along by the
 * earlier pages. The designer code disables a further step and lets this page finish the
 * assistant. Finishing raises DoFinish, which runs OnFinish, and OnFinish passes the user to the
 * user service. It uses the connection that the host stored in Tag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TellaLin.Dao;
using TellaLin.Dao.Users;

namespace TellaLin.Flow.AddUserProfile
{
	public class AddUserFinishControl : PrilaVia.Windows.AssistentControl
	{
		readonly IUser user;
		private System.Windows.Forms.Label lblFinish;
		private System.Windows.Forms.Label lblFinish2;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Yields null when Tag holds no ITellaLinConnection.
		/// </summary>
		TellaLin.Dao.ITellaLinConnection Connection
		{
			get { return this.Tag as TellaLin.Dao.ITellaLinConnection; }
		}

		public AddUserFinishControl(TellaLin.Dao.Users.IUser userParameter)
			: base("TpFlow")
		{
			InitializeComponent();

			user = userParameter;
		}

		/// <summary>
		/// Wired to DoFinish; a failed save is shown to the user and not rethrown.
		/// </summary>
		void OnFinish()
		{
			try
			{
				TellaLin.Facade.Factory.UserService.SaveUser(this.Connection, user);
			}
			catch (Exception exception)
			{
				TellaLin.Utils.ApplicationHelper.ShowException(this, null, exception);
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
			this.lblFinish = new System.Windows.Forms.Label();
			this.lblFinish2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblFinish
			// 
			this.lblFinish.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinish.Location = new System.Drawing.Point(8, 16);
			this.lblFinish.Name = "lblFinish";
			this.lblFinish.Size = new System.Drawing.Size(456, 42);
			this.lblFinish.TabIndex = 2;
			this.lblFinish.Text = "The user has been set up correctly. ";
			// 
			// lblFinish2
			// 
			this.lblFinish2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinish2.Location = new System.Drawing.Point(8, 40);
			this.lblFinish2.Name = "lblFinish2";
			this.lblFinish2.Size = new System.Drawing.Size(456, 40);
			this.lblFinish2.TabIndex = 3;
			this.lblFinish2.Text = "When you click the Finish Button, the new user will be created within the TellaLin Database.";
			// 
			// AddUserFinishControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanFinishAssistent = true;
			this.Controls.Add(this.lblFinish2);
			this.Controls.Add(this.lblFinish);
            this.IsNextStepEnabled = false;
			this.Name = "AddUserFinishControl";
			this.DoFinish += new PrilaVia.Utils.Action(this.OnFinish);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
