using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Dao;
using TellaLin.Dao.Localization;
using TellaLin.Dao.Settings;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using TellaLin.UIDataModel.Clipboard;
using TellaLin.UIDataModel.Grids;
using TellaLin.UIDataModel.Settings;
using TellaLin.UIDataModel.WebUpdate;

namespace TellaLin.ClientInterfaces.Core
{
    /// <summary>
    /// A service of the TellaLin client.
    /// </summary>
    public interface ITellaLinService
    {
    }
}

namespace TellaLin.ClientInterfaces.ExportService
{
    /// <summary>
    /// Exports time entries to the clipboard as text, CSV and HTML.
    /// </summary>
    public interface ITimeEntryExportService
    {
        /// <summary>
        /// One cell per handled column, in column order. Unhandled columns add no cell.
        /// </summary>
        List<string> ExportToLine(List<TimeSheetColumn> teColumns, ITimeEntry te, ViewingSystem viewingSystem);
        IDataObject CreateClipboardData(List<TimeSheetColumn> teColumns, List<ITimeEntry> lte, ViewingSystem viewingSystem, ClipboardCommand command);
    }

    /// <summary>
    /// Exports users to the clipboard as text, CSV and HTML.
    /// </summary>
    public interface IUserExportService
    {
        List<string> ExportToLine(List<UserColumn> userColumns, IUser user, ViewingSystem viewingSystem);
        IDataObject CreateClipboardData(List<UserColumn> userColumns, List<IUser> users, ViewingSystem viewingSystem, ClipboardCommand command);
    }
}

namespace TellaLin.ClientInterfaces.HolidayService
{
    /// <summary>
    /// Reads and writes holiday definitions in XML files.
    /// </summary>
    public interface IClientHolidayService
    {
        List<ICountry> GetDefaultHolidayDefinitions();
        void SetDefaultHolidayDefinitions(List<ICountry> countryVOCollection);
        List<ICountry> GetHolidayDefinitionsFromXml(string xmlFile);
        void SetHolidayDefinitionsToXml(string xmlFile, List<ICountry> countryVOCollection);
    }
}

namespace TellaLin.ClientInterfaces.LocalizationProvider
{
    /// <summary>
    /// The language of the client and the languages it offers.
    /// </summary>
    public interface ILocalizationProvider
    {
        CultureInfo CurrentCultureInfo { get; set; }
        List<ILanguage> AvailableLanguages { get; }
        CultureInfo ConvertToCulture(ILanguage language);
    }
}

namespace TellaLin.ClientInterfaces.WebUpdateService
{
    /// <summary>
    /// Finds, downloads and starts updates of TellaLin.
    /// </summary>
    public interface IWebUpdateService
    {
        /// <summary>
        /// Tries the configured channel, then the narrower ones down to Release. It is true when a
        /// channel offers a version newer than the running assembly. Web errors other than 404 are
        /// thrown.
        /// </summary>
        bool IsUpdateAvailable(out WebUpdateInfo updateInfo, out WebUpdateCheckEnum checkEnumRoutine);
        /// <summary>
        /// Never throws: the message goes to errorMsg, and the result is false with Off and null.
        /// </summary>
        bool IsUpdateAvailable(out WebUpdateInfo updateInfo, out WebUpdateCheckEnum checkEnumRoutine, out string errorMsg);
        /// <summary>
        /// Returns the local file path immediately. The download runs asynchronously, and the out
        /// delegate cancels it.
        /// </summary>
        string DownloadWebUpdate(WebUpdateInfo updateInfo, DownloadProgressChangedEventHandler downloadProgress, AsyncCompletedEventHandler downloadCompleted, out PrilaVia.Utils.Action cancelDownload);
        /// <summary>
        /// Null when the PAD file answers 404.
        /// </summary>
        WebUpdateInfo GetWebUpdateInfo(string padUrl);
        /// <summary>
        /// Only the widest allowed channel is fetched, with no fallback. Null for Off or when the
        /// configuration section is missing.
        /// </summary>
        WebUpdateInfo GetWebUpdateInfo(WebUpdateCheckEnum webUpdateCheckEnum);
        /// <summary>
        /// False if the file does not exist. Otherwise the other TellaLin programs are killed
        /// before the installer starts.
        /// </summary>
        bool StartWebUpdateInstallation(string localInstallationFile, out Process installationProcess);
        IRegWebUpdate LoadWebUpdateSettings();
        void SaveWebUpdateSettings(IRegWebUpdate webUpdate);
    }
}

namespace TellaLin.ClientInterfaces.ConfigurationProvider
{
    /// <summary>
    /// The client's settings in TellaLin.ini.
    /// </summary>
    public interface ITpClientGuiProvider
    {
        TimeSheetColumns GetTimeSheetColumns();
        void SetTimeSheetColumns(TimeSheetColumns columns);
        void SaveFormPositioning(Form form);
        void RestoreFormPositioning(Form form);
        void SetDefaultConnection(ITellaLinConnection connection);
        /// <summary>
        /// The database version is always the build constant, not a stored value.
        /// </summary>
        ITellaLinConnection GetDefaultConnection();
        IRegTpClientSettings LoadRegTpClientSettings();
        /// <summary>
        /// Any implementation is accepted. It is converted before saving.
        /// </summary>
        void SaveRegTpClientSettings(IRegTpClientSettings settings);
        IRegTpStudioSettings LoadRegTpStudioSettings();
        void SaveRegTpStudioSettings(IRegTpStudioSettings settings);

        /// <summary>
        /// The logon name of this computer's user in the database: trimmed, blanks as '_', lower case.
        /// </summary>
        string GetLogonName(ITellaLinConnection connection);
    }
}

namespace TellaLin.ClientInterfaces.ReportService
{
    using System;
    using Microsoft.Reporting.WinForms;
    using TellaLin.UIDataModel.Reports;

    /// <summary>
    /// Lists, prepares and exports the reports of TellaLin.
    /// </summary>
    public interface IReportService
    {
        LocalReport CreateReport();
        void InitializeReport(ITellaLinConnection connection, ReportElement reportElement, LocalReport report, Guid userId, ITimeEntryFilter filterCriteria);
        void ExportToExcel(string excelFile, LocalReport report);
        string GetReportName(ReportElement reportElement);

        /// <summary>
        /// The configured reports that the current principal may see.
        /// </summary>
        List<ReportElement> SearchReports();
    }
}
