using System;
using System.Configuration;

namespace TellaLin.UIDataModel.WebUpdate
{
    /// <summary>
    /// The update channel to check. Each channel has three names: the one of the web update service,
    /// the one of the check-for-updates list and the one of the build that it is the default for.
    /// A higher value also offers the versions of the lower channels.
    /// </summary>
    public enum WebUpdateCheckEnum
    {
        /// <summary>
        /// 0 is also the enum's default, so an unset value means no check.
        /// </summary>
        Off = 0,
        Release = 1,
        /// <summary>
        /// Aliases share a value, so a switch or comparison cannot tell Stable from Release.
        /// ToString of 1 may give any of its names.
        /// </summary>
        Stable = Release,
        Production = Release,
        Beta = 2,
        ReleaseCandidate = Beta,
        Integration = Beta,
        Nightly = 3,
        All = Nightly,
        Development = Nightly
    }

    /// <summary>
    /// The web update settings, kept in section [WebUpdate] of TellaLin.ini.
    /// </summary>
    public interface IRegWebUpdate
    {
        bool IsWebUpdateCheckActive { get; set; }
        DateTime LastWebUpdateCheck { get; set; }
        WebUpdateCheckEnum WebUpdateCheckEnum { get; set; }
        int TimeSpanInDaysBetweenCheck { get; set; }
        bool UseProxySettings { get; set; }
        string ProxyHost { get; set; }
        int ProxyPort { get; set; }
        string Domain { get; set; }
        string User { get; set; }
        string Password { get; set; }
    }

    /// <summary>
    /// A version offered for download, read from a PAD file.
    /// </summary>
    public class WebUpdateInfo
    {
        /// <summary>
        /// No argument is checked. A null or malformed version only fails in CompareTo.
        /// </summary>
        public WebUpdateInfo(string application, string version, string downloadUrl, string infoUrl)
        {
            this.application = application;
            this.version = version;
            this.downloadUrl = downloadUrl;
            this.infoUrl = infoUrl;
        }

        public string Application
        {
            get { return application; }
        }

        public string Version
        {
            get { return version; }
        }

        public string DownloadUrl
        {
            get { return downloadUrl; }
        }

        public string InfoUrl
        {
            get { return infoUrl; }
        }

        /// <summary>
        /// Greater than 0 when the offered version is newer than <paramref name="installed"/>, 0 when equal.
        /// </summary>
        public int CompareTo(Version installed)
        {
            // new Version throws for a version string that is not dotted numbers. Missing parts
            // count as lower: "1.2" is older than "1.2.0". Any version is newer than a null
            // installed one. Example: "2.1" against 2.0.5 gives a positive result.
            return new Version(version).CompareTo(installed);
        }

        private readonly string application;
        private readonly string version;
        private readonly string downloadUrl;
        private readonly string infoUrl;
    }

    /// <summary>
    /// The configuration section "uipWebUpdate": the URLs of the PAD files of the three channels.
    /// </summary>
    public class WebUpdateSection : ConfigurationSection
    {
        [ConfigurationProperty("nightly")]
        public string Nightly
        {
            get { return (string)this["nightly"]; }
        }

        [ConfigurationProperty("beta")]
        public string Beta
        {
            get { return (string)this["beta"]; }
        }

        [ConfigurationProperty("release")]
        public string Release
        {
            get { return (string)this["release"]; }
        }
    }
}
