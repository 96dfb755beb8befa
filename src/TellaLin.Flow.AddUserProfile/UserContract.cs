/*
 * Builds the contract page of the add-user assistant for the user created on the first page. When
 * the page is initialised, it loads that user into a work-contract panel and a holiday-region
 * selector. The employed and self-employed choices switch the working-time-model button on or off.
 * That button opens a dialog for the same user. When the next step is requested, the panel data
 * and the selected holiday country and district are written back, and the worktime page follows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TellaLin.CommonDialogs.Common.Controls;
using TellaLin.Dao.Users;
using TellaLin.Utils;

namespace TellaLin.Flow.AddUserProfile
{
	public class UserContractControl : PrilaVia.Windows.AssistentControl
	{
		readonly IUser user;
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayout;
		private GroupBox calculateHolidays;
		private HolidaySelectionControl holidaySelection;
		private Button cmdWorkTimeModel;
		private UserWorkContractControl userWorkContractControl;

		TellaLin.Dao.ITellaLinConnection Connection
		{
			get { return this.Tag as TellaLin.Dao.ITellaLinConnection; }
		}

		public UserContractControl(TellaLin.Dao.Users.IUser userParameter)
			: base("TpFlow")
		{
			InitializeComponent();

			user = userParameter;
		}

		/// <summary>
		/// Raised by the work-contract panel; it re-enables the working-time-model button.
		/// </summary>
		void OnEmployedClick()
		{
			cmdWorkTimeModel.Enabled = true;
		}

		void OnSelfEmployedClick()
		{
			cmdWorkTimeModel.Enabled = false;
		}

		/// <summary>
		/// The dialog works on the same user object, and it is disposed once it closes.
		/// </summary>
		void OnWorkingTimeModel(object sender, EventArgs e)
		{
			using (var dialog = new TellaLin.CommonDialogs.WorkModelDialog(this.Connection, user))
			{
				dialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// TakeData runs first, so if it throws, the holiday ids are not assigned and the page
		/// stays open.
		/// </summary>
		PrilaVia.Windows.AssistentControl OnNextStep()
		{
			try
			{
				userWorkContractControl.TakeData();

				user.DefaultCountryId = holidaySelection.SelectedCountryId;
				user.DefaultDistrictId = holidaySelection.SelectedDistrictId;

				return new UserWorktimeControl(user);
			}
			catch(Exception exception)
			{
				TellaLin.Utils.ApplicationHelper.ShowException(this, null, exception);
				return this;
			}
		}

		/// <summary>
		/// Needs Tag to hold the connection before it runs, because the holiday selector gets it
		/// from there.
		/// </summary>
		void OnInitControl()
		{
			holidaySelection.Initialize(this.Connection, user);
			userWorkContractControl.Initialize(user);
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
			this.tableLayout = new TableLayoutPanel();
			this.calculateHolidays = new GroupBox();
			this.cmdWorkTimeModel = new Button();
			this.userWorkContractControl = new UserWorkContractControl();
			this.holidaySelection = new HolidaySelectionControl();
			this.tableLayout.SuspendLayout();
			this.calculateHolidays.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayout
			// 
			this.tableLayout.ColumnCount = 2;
			this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayout.Controls.Add(this.userWorkContractControl, 0, 0);
			this.tableLayout.Controls.Add(this.calculateHolidays, 1, 0);
			this.tableLayout.Controls.Add(this.cmdWorkTimeModel, 0, 1);
			this.tableLayout.Dock = DockStyle.Fill;
			this.tableLayout.Location = new Point(0, 0);
			this.tableLayout.Name = "tableLayout";
			this.tableLayout.RowCount = 2;
			this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.tableLayout.Size = new Size(488, 248);
			this.tableLayout.TabIndex = 0;
			// 
			// calculateHolidays
			// 
			this.calculateHolidays.Controls.Add(this.holidaySelection);
			this.calculateHolidays.Dock = DockStyle.Fill;
			this.calculateHolidays.Location = new Point(247, 3);
			this.calculateHolidays.Name = "calculateHolidays";
			this.calculateHolidays.Size = new Size(238, 118);
			this.calculateHolidays.TabIndex = 3;
			this.calculateHolidays.TabStop = false;
			this.calculateHolidays.Text = "Calculate Holidays for";
			// 
			// cmdWorkTimeModel
			// 
			this.cmdWorkTimeModel.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.cmdWorkTimeModel.AutoSize = true;
			this.tableLayout.SetColumnSpan(this.cmdWorkTimeModel, 2);
			this.cmdWorkTimeModel.Location = new Point(100, 173);
			this.cmdWorkTimeModel.Margin = new Padding(100, 3, 100, 3);
			this.cmdWorkTimeModel.Name = "cmdWorkTimeModel";
			this.cmdWorkTimeModel.Size = new Size(288, 25);
			this.cmdWorkTimeModel.TabIndex = 34;
			this.cmdWorkTimeModel.Text = "Working time model";
			this.cmdWorkTimeModel.UseVisualStyleBackColor = true;
			this.cmdWorkTimeModel.Click += new EventHandler(this.OnWorkingTimeModel);
			// 
			// userWorkContractControl
			// 
			this.userWorkContractControl.AutoSize = true;
			this.userWorkContractControl.Dock = DockStyle.Fill;
			this.userWorkContractControl.LocalizationSource = "TpCommonDialogs";
			this.userWorkContractControl.Location = new Point(3, 3);
			this.userWorkContractControl.Name = "userWorkContractControl";
			this.userWorkContractControl.Size = new Size(238, 118);
			this.userWorkContractControl.TabIndex = 0;
			this.userWorkContractControl.OnEmployedClicked += new PrilaVia.Utils.Action(this.OnEmployedClick);
			this.userWorkContractControl.OnSelfEmployedClicked += new PrilaVia.Utils.Action(this.OnSelfEmployedClick);
			// 
			// holidaySelection
			// 
			this.holidaySelection.AutoSize = true;
			this.holidaySelection.LocalizationSource = "TpCommonDialogs";
			this.holidaySelection.Location = new Point(17, 20);
			this.holidaySelection.Name = "holidaySelection";
			this.holidaySelection.SelectedCountryId = new Guid("00000000-0000-0000-0000-000000000000");
			this.holidaySelection.SelectedDistrictId = new Guid("00000000-0000-0000-0000-000000000000");
			this.holidaySelection.Size = new Size(180, 58);
			this.holidaySelection.TabIndex = 0;
			// 
			// UserContractControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayout);
			this.Name = "UserContractControl";
			this.DoNextStep += new PrilaVia.Windows.NextStepDelegate(this.OnNextStep);
			this.DoInitControl += new PrilaVia.Utils.Action(this.OnInitControl);
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			this.calculateHolidays.ResumeLayout(false);
			this.calculateHolidays.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
