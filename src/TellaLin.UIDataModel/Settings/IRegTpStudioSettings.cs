using System.Drawing;

namespace TellaLin.UIDataModel.Settings
{
    /// <summary>
    /// The settings of TellaLin Studio, kept in section [TpStudio] of TellaLin.ini.
    /// </summary>
    public interface IRegTpStudioSettings
    {
        /// <summary>
        /// StudioForm treats null or empty as no closing password.
        /// </summary>
        string PasswordForClosing { get; set; }
        bool AnonymizeUserInformations { get; set; }
        string TitleText { get; set; }
        /// <summary>
        /// StudioForm sets the title's height to twice this font's height.
        /// </summary>
        Font TitleFont { get; set; }
        Font SubTitleFont { get; set; }
        Font InfoFont { get; set; }
        Font TextFont { get; set; }
        Color TitleFontColor { get; set; }
        Color SubTitleFontColor { get; set; }
        Color InfoFontColor { get; set; }
        Color TextFontColor { get; set; }
        /// <summary>
        /// A path to a file that does not exist leaves the window without a background.
        /// </summary>
        string TpStudioWindowBackground { get; set; }
        /// <summary>
        /// When true, the window is borderless and maximized, so Sizeable and Size lose their
        /// effect.
        /// </summary>
        bool TpStudioWindowFullScreen { get; set; }
        bool TpStudioWindowSizeable { get; set; }
        Size TpStudioWindowSize { get; set; }
        string TpProjectWindowBackground { get; set; }
        bool TpProjectWindowSizeable { get; set; }
        Size TpProjectWindowSize { get; set; }
    }

    /// <summary>
    /// The settings of the TellaLin client, kept in section [TpClient] of TellaLin.ini.
    /// </summary>
    public interface IRegTpClientSettings
    {
        bool AskOnClose { get; set; }
        string StandardReport { get; set; }
    }
}
