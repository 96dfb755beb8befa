/*
 * Checks the configured update channels for a version newer than the running assembly, downloads
 * the installer in the background and launches it. IsUpdateAvailable reads the "uipWebUpdate"
 * configuration section. It takes the channel level stored in RegWebUpdate and passes the nightly,
 * beta and release PAD URLs in turn to GetWebUpdateInfo, which parses each XML file into a
 * WebUpdateInfo. DownloadWebUpdate saves the file at that info's download URL to the temp folder
 * asynchronously and hands back a cancel delegate; StartWebUpdateInstallation then stops related
 * processes and runs that file. Each web request takes credentials and proxy from a new
 * RegWebUpdate and sends a user agent built from the assembly version.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using PrilaVia.Utils;
using TellaLin.Business.Client.Registry;
using TellaLin.ClientInterfaces.WebUpdateService;
using TellaLin.UIDataModel.WebUpdate;

namespace TellaLin.Business.Client {
    public class WebUpdateService : ClientServiceBase, IWebUpdateService {
        /// <summary>
        /// Checks if a new Version is available
        /// </summary>
        /// <param name="updateInfo">Returns the information about the update or null if no update is found.</param>
        public bool IsUpdateAvailable(out WebUpdateInfo updateInfo, out WebUpdateCheckEnum checkEnumRoutine) {
                // The outputs are preset so that the early return for a missing section leaves Off
                // and null.
                checkEnumRoutine = WebUpdateCheckEnum.Off;
                updateInfo = null;
                var regWebUpdate = new RegWebUpdate();
                LogService.LogMethodInvocation(GetType(), "CheckForNewerVersion");

                var webUpdateConfigSection = ConfigurationManager.GetSection("uipWebUpdate") as WebUpdateSection;
                if (webUpdateConfigSection == null) {
                    LogService.LogInformation(GetType(), "No WebUpdate Section found in configuration file");
                    return false;
                }
    
                Version currentVersion = GetType().Assembly.GetName().Version;

                // The check date is saved before any request, so it is recorded even when every
                // channel fails or throws.
                regWebUpdate.LastWebUpdateCheck = DateTime.Today;
                regWebUpdate.Save();
                
                // Channels cascade: a level at or above Nightly tries nightly first, then falls
                // through to beta and release if no newer version was found. With the setting
                // Beta, only beta and then release are fetched. When false is returned,
                // checkEnumRoutine names the last channel tried and updateInfo may still hold that
                // channel's older info.
                if (regWebUpdate.WebUpdateCheckEnum >= WebUpdateCheckEnum.Nightly) {
                    checkEnumRoutine = WebUpdateCheckEnum.Nightly;
                    updateInfo = GetWebUpdateInfo(webUpdateConfigSection.Nightly);
                    // CompareTo above zero means the PAD version is newer than the running one; a
                    // null result from a missing PAD file moves on to the next channel.
                    if (updateInfo != null && updateInfo.CompareTo(currentVersion) > 0) return true;
                }
                if (regWebUpdate.WebUpdateCheckEnum >= WebUpdateCheckEnum.Beta) {
                    checkEnumRoutine = WebUpdateCheckEnum.Beta;
                    updateInfo = GetWebUpdateInfo(webUpdateConfigSection.Beta);
                    if (updateInfo != null && updateInfo.CompareTo(currentVersion) > 0) return true;
                }
                if (regWebUpdate.WebUpdateCheckEnum >= WebUpdateCheckEnum.Release) {
                    checkEnumRoutine = WebUpdateCheckEnum.Release;
                    updateInfo = GetWebUpdateInfo(webUpdateConfigSection.Release);
                    if (updateInfo != null && updateInfo.CompareTo(currentVersion) > 0) return true;
                }
                //else  =  Off
                return false;
        }

        /// <summary>
        /// Any exception from the check becomes errorMsg, is logged, and the outputs are reset to
        /// Off and null with a false result.
        /// </summary>
        public bool IsUpdateAvailable(out WebUpdateInfo updateInfo, out WebUpdateCheckEnum checkEnumRoutine, out string errorMsg) {
            try {
                errorMsg = string.Empty;
                return IsUpdateAvailable(out updateInfo, out checkEnumRoutine);
            } catch (Exception e) {
                errorMsg = e.Message;
                LogService.LogException(GetType(), e);
            }
            checkEnumRoutine = WebUpdateCheckEnum.Off;
            updateInfo = null;
            return false;
        }

        public string DownloadWebUpdate(WebUpdateInfo updateInfo, DownloadProgressChangedEventHandler downloadProgress, AsyncCompletedEventHandler downloadCompleted, out PrilaVia.Utils.Action cancelDownload) {
            IsNotNull(updateInfo, "The updateInfo object is null");
            LogService.LogMethodInvocation(GetType(), "DownloadWebUpdate", updateInfo.DownloadUrl);
            // The local name is the last segment of the download URL placed in the temp folder, so
            // two downloads with the same file name target the same path.
            string fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(updateInfo.DownloadUrl));
            var regWebUpdate = new RegWebUpdate();

            var webClient = new WebClient();
            webClient.Credentials = regWebUpdate.Credentials;
            webClient.Proxy = regWebUpdate.Proxy;
            webClient.Headers.Add("user-agent", UserAgent);
            webClient.DownloadProgressChanged += downloadProgress;
            webClient.DownloadFileCompleted += downloadCompleted;
            // The call returns as soon as the download starts, so the returned path is only
            // complete once downloadCompleted reports success.
            webClient.DownloadFileAsync(new Uri(updateInfo.DownloadUrl), fileName);
            // The cancel delegate is bound to this WebClient instance, so it stops only this
            // download.
            cancelDownload = webClient.CancelAsync;
            return fileName;
        }

        private string UserAgent {
            get {
                Version currentVersion = GetType().Assembly.GetName().Version;
                return "TellaLin " + currentVersion;
            }
        }

        public WebUpdateInfo GetWebUpdateInfo(string padUrl) {
            LogService.LogMethodInvocation(GetType(), "GetWebUpdateInfo", padUrl);
            // The URL must be non-empty before any request is made.
            IsNotEmpty(padUrl, "No url for the pad file specified");

            var regWebUpdate = new RegWebUpdate();
            using (var webClient = new WebClient()) {
                webClient.Credentials = regWebUpdate.Credentials;
                webClient.Proxy = regWebUpdate.Proxy;
                webClient.Headers.Add("user-agent", UserAgent);
                try {
                    // DTD processing is prohibited and no resolver is set, so the parser does not
                    // fetch external entities.
                    using (var padStream = webClient.OpenRead(padUrl))
                    using (var padReader = XmlReader.Create(padStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        var padDocument = new XPathDocument(padReader);
                        XPathNavigator navigator = padDocument.CreateNavigator();

                        XPathNodeIterator programName = navigator.Select("/XML_DIZ_INFO/Program_Info/Program_Name");
                        XPathNodeIterator programVersion = navigator.Select("/XML_DIZ_INFO/Program_Info/Program_Version");
                        XPathNodeIterator infoUrl = navigator.Select("/XML_DIZ_INFO/Web_Info/Application_URLs/Application_Info_URL");
                        XPathNodeIterator downloadUrl = navigator.Select("/XML_DIZ_INFO/Web_Info/Download_URLs/Primary_Download_URL");

                        // Only the first match of each path is read.
                        programName.MoveNext();
                        programVersion.MoveNext();
                        infoUrl.MoveNext();
                        downloadUrl.MoveNext();
                        // The constructor takes name, version, download URL and then info URL, in
                        // that order.
                        return new WebUpdateInfo(programName.Current.Value, programVersion.Current.Value, downloadUrl.Current.Value, infoUrl.Current.Value);
                    }
                }
                catch (WebException webException) {
                    // Only an HTTP 404 counts as no update on this channel and yields null; any
                    // other web error is rethrown to the caller.
                    var response = webException.Response as HttpWebResponse;
                    if (response != null && response.StatusCode == HttpStatusCode.NotFound) {
                        LogService.LogWarning(GetType(), string.Format("Not found: {0}", padUrl));
                        return null;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// The same level thresholds are used as in IsUpdateAvailable, but there is no fallback:
        /// only the highest matching channel is fetched, so Nightly returns nightly info or null.
        /// </summary>
        public WebUpdateInfo GetWebUpdateInfo(WebUpdateCheckEnum webUpdateCheckEnum) {
            var webUpdateConfigSection = ConfigurationManager.GetSection("uipWebUpdate") as WebUpdateSection;
            if (webUpdateConfigSection == null) {
                LogService.LogInformation(GetType(), "No WebUpdate Section found in configuration file");
                return null;
            }
            LogService.LogMethodInvocation(GetType(), "GetWebUpdateInfo", webUpdateCheckEnum);
            if (webUpdateCheckEnum >= WebUpdateCheckEnum.Nightly) {
                return GetWebUpdateInfo(webUpdateConfigSection.Nightly);
            }
            if (webUpdateCheckEnum >= WebUpdateCheckEnum.Beta) {
                return GetWebUpdateInfo(webUpdateConfigSection.Beta);
            }
            if (webUpdateCheckEnum >= WebUpdateCheckEnum.Release) {
                return GetWebUpdateInfo(webUpdateConfigSection.Release);
            }
            return null;
        }

        public bool StartWebUpdateInstallation(string localInstallationFile, out Process installationProcess) {
            installationProcess = null;
            // A missing installer returns false with no process started.
            if (!File.Exists(localInstallationFile)) return false;
            // Running instances of these process names are killed, except those sharing the
            // current process's name, so the caller survives to start the installer.
            string[] processes = {"HolidayEditor", "TpClientGui", "TpDatabaseAssistent", "TpWatcher"};
            string currentprc = Process.GetCurrentProcess().ProcessName;
            foreach (string prc in processes) {
                if (prc!=currentprc) {
                    Process[] ps = Process.GetProcessesByName(prc);
                    foreach (Process p in ps) p.Kill();
                }
            }

            installationProcess = new Process();
            installationProcess.StartInfo.FileName = localInstallationFile;
            // The installer runs with the base class's StartUpPath as its working directory.
            installationProcess.StartInfo.WorkingDirectory = StartUpPath;
            // Returns Process.Start's result; the caller gets the process object through
            // installationProcess.
            return installationProcess.Start();
        }

        public IRegWebUpdate LoadWebUpdateSettings() {
            return new RegWebUpdate();
        }

        public void SaveWebUpdateSettings(IRegWebUpdate webUpdate) {
            // The interface values are cloned into a RegWebUpdate, and that copy is what gets
            // saved.
            var regWebUpdate = webUpdate.Clone<RegWebUpdate, IRegWebUpdate>();
            regWebUpdate.Save();
        }
    }
}
