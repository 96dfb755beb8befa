/*
 * Runs the web update assistant against a local HttpListener that serves PAD files for the release
 * and beta channels and an installer body. The test switches channels to see each outcome on the
 * check step: no file, a version that counts as installed already, a newer one, and a server error
 * while the failing flag is set. It then downloads the offered installer into the temp folder and
 * checks its size. A separate download of a missing file shows the 404 being reported.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PrilaVia.Windows;
using TellaLin.Flow;
using TellaLin.Flow.WebUpdate;
using TellaLin.UIDataModel.WebUpdate;
using Xunit;

namespace TellaLin.Tests.Flow
{
  public class WebUpdateTest
  {
    /// <summary>
    /// The listener prefix and the URLs inside the PAD files share this address, so downloads come
    /// back to the same listener.
    /// </summary>
    private const string Site = "http://localhost:18093/tellalin/";
    /// <summary>
    /// The listener thread reads this on every request, and volatile makes the test's changes
    /// visible there.
    /// </summary>
    private static volatile bool failing;

    /// <summary>
    /// Builds a minimal PAD document whose download URL is TellaLinSetup-&lt;version&gt;.exe on the
    /// same site.
    /// </summary>
    private static string Pad(string version) {
      return "<XML_DIZ_INFO><Program_Info><Program_Name>TellaLin</Program_Name><Program_Version>" + version + "</Program_Version></Program_Info>"
             + "<Web_Info><Application_URLs><Application_Info_URL>" + Site + "</Application_Info_URL></Application_URLs>"
             + "<Download_URLs><Primary_Download_URL>" + Site + "TellaLinSetup-" + version + ".exe</Primary_Download_URL></Download_URLs></Web_Info></XML_DIZ_INFO>";
    }

    /// <summary>
    /// Serves the PAD files of the release (newer) and beta (this) channels and the installer; nightly has none.
    /// While failing, every request fails with a server error.
    /// </summary>
    private static HttpListener Serve() {
      HttpListener listener = new HttpListener();
      listener.Prefixes.Add(Site);
      listener.Start();
      new Thread(() => {
        while (listener.IsListening) {
          HttpListenerContext context;
          try {
            // GetContext throws once the listener is stopped, and that ends the thread.
            context = listener.GetContext();
          } catch (Exception) {
            return;
          }
          string name = context.Request.Url.AbsolutePath.Substring("/tellalin/".Length);
          string body = name == "release.xml" ? Pad("1.9.4.0") : name == "beta.xml" ? Pad("1.9.3.0") : name.EndsWith(".exe") ? new string('x', 100000) : null;
          // While failing is set every answer is 500; otherwise a request without a body gets 404
          // with an empty response.
          context.Response.StatusCode = failing ? 500 : body == null ? 404 : 200;
          byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
          context.Response.ContentLength64 = bytes.Length;
          context.Response.OutputStream.Write(bytes, 0, bytes.Length);
          context.Response.Close();
        }
      }) { IsBackground = true }.Start();
      return listener;
    }

    [Fact]
    public void OffersTheNewerVersionOfAChannelAndDownloadsIt() {
      string installer = Path.Combine(Path.GetTempPath(), "TellaLinSetup-1.9.4.0.exe");
      // Deleting the installer first makes the size check below depend on this run's download.
      File.Delete(installer);
      using (HttpListener listener = Serve())
      using (AssistentForm assistent = AssistentFlows.Create("update"))
      using (Dialogs dialogs = new Dialogs()) {
        assistent.Show();
        Application.DoEvents();
        CheckForUpdatesControl check = (CheckForUpdatesControl)assistent.CurrentStep;
        ComboBox channels = (ComboBox)Find(check, "chkCheckFor");
        Label hint = (Label)Find(check, "lblHinweis");
        Assert.Equal(new object[] { "Release versions", "Release candidates", "All versions" }, new System.Collections.ArrayList(channels.Items).ToArray());

        // Index 2, all versions, asks for a file the server does not have, so no update is
        // offered.
        channels.SelectedIndex = 2;
        Assert.Equal("No update is available on this channel.", hint.Text);
        Assert.False(check.IsNextStepEnabled);
        channels.SelectedIndex = 1;
        Assert.Equal("The offered version is installed already.", hint.Text);
        channels.SelectedIndex = 0;
        Assert.Equal("1.9.4.0", Find(check, "txtWebVersion").Text);
        Assert.True(check.IsNextStepEnabled);
        // The flag is set only while this selection change runs, so just that request gets the
        // 500, reported in the first message.
        failing = true;
        channels.SelectedIndex = 1;
        failing = false;
        Assert.Contains("500", dialogs.Messages[0]);
        Assert.False(check.IsNextStepEnabled);
        // With Next disabled after the error, Next does not leave the check step.
        assistent.Next();
        Assert.Same(check, assistent.CurrentStep);
        channels.SelectedIndex = 0;

        assistent.Next();
        Assert.IsType<DownloadUpdateControl>(assistent.CurrentStep);
        // The download finishes asynchronously; once the step allows Finish, the file holds all
        // 100000 bytes.
        Assert.True(Dialogs.WaitFor(() => assistent.CurrentStep.CanFinishAssistent));
        Assert.Equal(100000, new FileInfo(installer).Length);

        // A download step built on its own, for a URL the server answers with 404.
        using (AssistentForm download = new AssistentForm("", new DownloadUpdateControl(new WebUpdateInfo("TellaLin", "1.9.5.0", Site + "missing.msi", Site)), null)) {
          download.Show();
          Assert.True(Dialogs.WaitFor(() => dialogs.Messages.Count > 1));
          Assert.Contains("404", dialogs.Messages[1]);
          Assert.False(download.CurrentStep.CanFinishAssistent);
        }
        PrilaVia.Utils.Action cancel;
        // DownloadWebUpdate rejects null arguments with ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => new TellaLin.Business.Client.WebUpdateService().DownloadWebUpdate(null, null, null, out cancel));
        listener.Stop();
      }
    }

    private static Control Find(Control parent, string name) {
      // Searches all descendants and takes the first control with that name; a missing name throws
      // on the index.
      return parent.Controls.Find(name, true)[0];
    }
  }
}
