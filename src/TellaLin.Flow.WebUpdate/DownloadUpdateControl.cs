/*
 * Wizard page that downloads the update chosen on the previous page and then starts its installer.
 * OnLoad starts the download through the web update service, which reports back through
 * OnDownloadProgress and OnDownloadCompleted and hands out a cancel action used by OnCancel.
 * Finish is enabled only by a download that ends without error or cancellation, and OnFinish then
 * launches the installer named in downloadedInstaller.
 */
namespace TellaLin.Flow.WebUpdate
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Net;
	using System.Windows.Forms;

	using PrilaVia.Utils;
	using PrilaVia.Windows;

	using TellaLin.ClientFacade;
	using TellaLin.UIDataModel.WebUpdate;
	using TellaLin.Utils;

	public partial class DownloadUpdateControl : AssistentControl
	{
		private readonly WebUpdateInfo updateInfo;
		/// <summary>
		/// Filled through DownloadWebUpdate's out parameter; it stays null until OnLoad starts a
		/// download, so OnCancel does nothing before then.
		/// </summary>
		private PrilaVia.Utils.Action CancelDownload;
		/// <summary>
		/// Value returned by DownloadWebUpdate and passed to StartWebUpdateInstallation in
		/// OnFinish.
		/// </summary>
		private string downloadedInstaller;

		public DownloadUpdateControl()
			: base("TpFlow")
		{
			this.InitializeComponent();
		}

		public DownloadUpdateControl(WebUpdateInfo info)
			: base("TpFlow")
		{
			this.updateInfo = info;

			this.InitializeComponent();
		}

		private void OnInitControl()
		{
		}

		private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// A cancelled download leaves Finish disabled and shows no message here.
			if (!e.Cancelled && e.Error == null)
			{
				CanFinishAssistent = true;
				this.lblFinish.Visible = this.lblFinish2.Visible = true;
			}
			else if (e.Error != null)
			{
				ApplicationHelper.ShowException(this, null, e.Error);
			}
		}

		private void OnDownloadProgress(object sender, DownloadProgressChangedEventArgs e)
		{
			this.downloadProgress.Value = e.ProgressPercentage;
			this.downloadProgress.Refresh();
		}

		private void OnCancel()
		{
			try
			{
				if (CancelDownload != null)
				{
					CancelDownload();
					ApplicationHelper.ShowInformation(this, this.Reader, Resource.DownloadCancelled);
				}
			}
			catch (Exception vex)
			{
				ApplicationHelper.ShowException(this, null, vex);
			}
		}

		private void OnFinish()
		{
			try
			{
				Process process;

				bool cont = ClientFactory.WebUpdateService.StartWebUpdateInstallation(this.downloadedInstaller, out process);

				// App exit:
				if (cont)
				{
					// Kill ends this process at once, without the normal shutdown; when the
					// service returns false the wizard stays open.
					Process.GetCurrentProcess().Kill();
				}
			}
			catch (Exception vex)
			{
				ApplicationHelper.ShowException(this, null, vex);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// Without update info, as after the parameterless constructor, nothing is downloaded
			// and the page keeps its designer texts.
			if (this.updateInfo == null || DesignMode)
			{
				return;
			}

			IsNextStepEnabled = CanFinishAssistent = false;
			this.lblFinish.Visible = this.lblFinish2.Visible = false;

			this.lblIntroduction.Text = string.Format(this.lblIntroduction.Text, this.updateInfo.Application, this.updateInfo.Version);

			this.downloadedInstaller = ClientFactory.WebUpdateService.DownloadWebUpdate(updateInfo, new DownloadProgressChangedEventHandler(this.OnDownloadProgress),
			        new AsyncCompletedEventHandler(this.OnDownloadCompleted), out CancelDownload);
		}
	}
}
