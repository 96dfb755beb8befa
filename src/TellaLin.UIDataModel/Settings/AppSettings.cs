using System.Configuration;

namespace TellaLin.UIDataModel.Settings
{
    /// <summary>
    /// The kind of build a program belongs to.
    /// </summary>
    public enum AppBuildInfo
    {
        Development,
        Debug,
        Sweden,
        Live
    }

    /// <summary>
    /// The configuration section "uipAppSettings": &lt;uipAppSettings buildInfo="Live"/&gt;.
    /// </summary>
    public class AppSettings : ConfigurationSection
    {
        /// <summary>
        /// Without the attribute, BuildInfo is Development. A given value must name an AppBuildInfo
        /// member.
        /// </summary>
        [ConfigurationProperty("buildInfo", DefaultValue = AppBuildInfo.Development)]
        public AppBuildInfo BuildInfo
        {
            get { return (AppBuildInfo)this["buildInfo"]; }
        }
    }
}
