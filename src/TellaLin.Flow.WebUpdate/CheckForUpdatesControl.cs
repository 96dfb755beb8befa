/*
 * Wizard page that asks which release channel to check, fetches the matching update info from the
 * web update service and compares it with the running assembly's version. OnLoad fills the channel
 * list, restores the stored channel and then runs OnIndexChanged, which sets the version labels,
 * the notice and whether Next is enabled. The fetched info is kept in updateInfo, and OnNextStep
 * passes it to a DownloadUpdateControl only when it is set.
 */
namespace TellaLin.Flow.WebUpdate
{
	using System;
	using System.Windows.Forms;

	using PrilaVia.Windows;
	using PrilaVia.Utils;

	using TellaLin.ClientFacade;
	using TellaLin.UIDataModel.WebUpdate;
	using TellaLin.Utils;

	public partial class CheckForUpdatesControl : AssistentControl
	{
		private enum Resources
		{
			NoUpdateAvailable,
			CurrentVersionInstalled,
			NewerVersionInstalled
		}

		/// <summary>
		/// Null when no update was found or fetching failed; OnNextStep then keeps the wizard on
		/// this page.
		/// </summary>
		private WebUpdateInfo updateInfo;

		public CheckForUpdatesControl()
			: base("TpFlow")
		{
			this.InitializeComponent();
		}

		private void OnLoad(object sender, EventArgs e)
		{
			if (DesignMode)
			{
				return;
			}

			this.chkCheckFor.Items.Clear();

			// Item order must follow the enum's order, because the list index and the enum value
			// differ by exactly one in both directions.
			this.chkCheckFor.Items.Add(this.Reader.GetRegisteredString(this, WebUpdateCheckEnum.Stable));
			this.chkCheckFor.Items.Add(this.Reader.GetRegisteredString(this, WebUpdateCheckEnum.ReleaseCandidate));
			this.chkCheckFor.Items.Add(this.Reader.GetRegisteredString(this, WebUpdateCheckEnum.All));

			IRegWebUpdate data = ClientFactory.WebUpdateService.LoadWebUpdateSettings();

			// The stored value minus one gives the list index, so a stored value of 2 selects the
			// second item.
			this.chkCheckFor.SelectedIndex = (int)data.WebUpdateCheckEnum - 1;

			var ver = this.GetType().Assembly.GetName().Version;

			this.lblHinweis.Visible = false;
			this.txtInstalledVersion.Text = ver.ToString();

			OnIndexChanged(sender, e);
		}


		private AssistentControl OnNextStep()
		{
			if (this.updateInfo == null)
			{
				return this;
			}

			return new DownloadUpdateControl(this.updateInfo);
		}

		private void OnIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Adding one turns the list index back into the enum value, so index 0 asks for
				// value 1.
				this.updateInfo = ClientFactory.WebUpdateService.GetWebUpdateInfo((WebUpdateCheckEnum)(this.chkCheckFor.SelectedIndex + 1));

				this.lblWebVersion.Visible = this.txtWebVersion.Visible = (this.updateInfo != null);

				if (this.updateInfo == null)
				{
					this.lblHinweis.Visible = true;
					this.lblHinweis.Text = this.Reader.GetRegisteredString(this, Resources.NoUpdateAvailable);

					IsNextStepEnabled = false;
				}
				else
				{
					this.txtWebVersion.Text = this.updateInfo.Version;

					var ver = this.GetType().Assembly.GetName().Version;

					// CompareTo is zero when the web version equals the running one and negative
					// when the running one is newer; only a positive result enables Next.
					if (this.updateInfo.CompareTo(ver) == 0)
					{
						this.lblHinweis.Visible = true;
						this.lblHinweis.Text = this.Reader.GetRegisteredString(this, Resources.CurrentVersionInstalled);

						IsNextStepEnabled = false;
					}
					else if (this.updateInfo.CompareTo(ver) < 0)
					{
						this.lblHinweis.Visible = true;
						this.lblHinweis.Text = this.Reader.GetRegisteredString(this, Resources.NewerVersionInstalled);

						IsNextStepEnabled = false;
					}
					else
					{
						this.lblHinweis.Visible = false;
						IsNextStepEnabled = true;
					}
				}
			}
			catch (Exception vex)
			{
				// Clearing the info keeps OnNextStep from opening a download after a failed fetch.
				this.updateInfo = null;
				this.lblWebVersion.Visible = this.txtWebVersion.Visible = false;
				IsNextStepEnabled = false;
				ApplicationHelper.ShowException(this, null, vex);
			}
		}
	}
}
