/*
 * Turns stored time entries and monthly summaries into the row lists behind a local report viewer,
 * and also lists, names and exports reports. CreateReport makes the LocalReport, and
 * InitializeReport then fills it. InitializeReport first gathers user and project ids from the
 * loaded entries or summaries. It then loads each user, their work models and each project once,
 * converts everything into report row objects, and binds five named data sources to the report
 * definition. ExportToExcel renders a report that has already been initialised. SearchReports
 * reads the configured report list and keeps the ones whose roles match the current principal.
 */
using System;
using System.Threading;
using PrilaVia.Utils;
using Microsoft.Reporting.WinForms;
using System.Configuration;
using System.Collections.Generic;
using TellaLin.Dao;
using TellaLin.Dao.Projects;
using TellaLin.Dao.Settings;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using TellaLin.Reports;
using TellaLin.UIDataModel.Grids;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Facade;
using TellaLin.Dao.Core;
using TellaLin.UIDataModel.Reports;
using TellaLin.Utils;
using TellaLin.ClientInterfaces.ReportService;
using ReportElement = TellaLin.UIDataModel.Reports.ReportElement;

namespace TellaLin.Business.Client
{
    /// <summary>
    /// Implements IReportService on top of ClientServiceBase, whose Factory property supplies every
    /// data service used here.
    /// </summary>
    public class ReportService : ClientServiceBase, IReportService
    {
        #region IReportService Members

        /// <summary>
        /// Creates an empty report and registers one trusted code module in the current AppDomain,
        /// so that code in the report definition can call into that assembly.
        /// </summary>
        public LocalReport CreateReport()
        {
            LocalReport report = new LocalReport();
            // The assembly name is built from the version returned by
            // ReportHelper.GetAssemblyVersion, so the name must match the version actually
            // deployed or the module will not be registered.
            report.AddTrustedCodeModuleInCurrentAppDomain(
                "TpUtils, Version=" + ReportHelper.GetAssemblyVersion() +
                ", Culture=neutral, PublicKeyToken=6d1c15bd239054aa");

            return report;
        }

        /// <summary>
        /// Loads all data for the report type in reportElement, converts it to report rows and
        /// binds it to report. It changes filterCriteria for MyDailyWorktimeReport and throws
        /// ArgumentOutOfRangeException for any report type not handled in the switch.
        /// </summary>
        public void InitializeReport(ITellaLinConnection connection, ReportElement reportElement, LocalReport report, Guid userId, ITimeEntryFilter filterCriteria)
        {
            using (new ProfileRegion("InitializeReport"))
            {
                #region Load Objects

                List<Guid> projectIds = new List<Guid>();
                List<Guid> userIds = new List<Guid>();
                List<TellaLin.Dao.TimeEntries.ITimeEntry> timeEntries = null;
                List<ISummary> summaries = null;
                List<IDailyBasedSummary> dailySummaries = null;
                // Settings, countries and districts are loaded whatever the report type is,
                // because the later row builders need the viewing system and the country and
                // district lookups.
                var tpClientSettings = Factory.ConfigurationProvider.LoadTpClientSettings(connection, userId);
                var countries = Factory.HolidayService.GetCountryCollection(connection);
                var districtCollection = Factory.HolidayService.GetDistrictCollection(connection, Guid.Empty);

                List<ITimeEntryRangeProjection> timeEntryRangeProjection = null;

                switch (reportElement.Type)
                {
                    case ReportType.MyDailyWorktimeReport:
                        // A user who is not an admin is limited to their own entries, and their id
                        // is added up front so their user data loads even when they have no
                        // entries.
                        if (!Thread.CurrentPrincipal.IsInRole("Admin"))
                        {
                            filterCriteria.UserId = userId;
                            userIds.Add(userId);
                        }
                        else
                        {
                            // An admin's search is not tied to one user; user filtering is
                            // switched on only when users were picked in the filter.
                            filterCriteria.UserId = Guid.Empty;
                            filterCriteria.FilterUsers = filterCriteria.FilteredUsers.Count != 0;
                        }
                        timeEntries = GetTimeEntries(connection, filterCriteria, userIds, projectIds, out timeEntryRangeProjection);
                        break;
                    case ReportType.DailyWorktime:
                        timeEntries = GetTimeEntries(connection, filterCriteria, userIds, projectIds, out timeEntryRangeProjection);
                        break;
                    case ReportType.MonthlyWorktimeOverviewPerUser:
                    case ReportType.PerformanceAndIncomeReview:
                        {
                            // Both summary-based report types share this search, and only
                            // PerformanceAndIncomeReview goes on to load daily summaries.
                            ISummarySearch summarySearch = new SummarySearchStub();

                            // Bestimmung der Benutzer bzgl. der Filterung
                            summarySearch.FilterUsers = new List<Guid>();
                            summarySearch.UserId = userId;
                            foreach (IUser user in filterCriteria.FilteredUsers)
                                summarySearch.FilterUsers.Add(user.Id);
                            // With no users picked, an admin gets all users and anyone else gets
                            // only the current user; any picked users give a self-defined list.
                            summarySearch.UserFiltering = summarySearch.FilterUsers.Count == 0
                                ? Thread.CurrentPrincipal.IsInRole("Admin") ? UserFiltering.AllUser : UserFiltering.CurrentUser
                                : UserFiltering.SelfDefined;

                            // Bestimmung des Zeitraumes
                            summarySearch.StartReporting = TimeHelper.FirstDateInMonth(filterCriteria.LogonTime);
                            // The reporting period is widened to whole months, from the first day
                            // of the logon month to the last day of the logoff month.
                            summarySearch.EndReporting = TimeHelper.LastDateInMonth(filterCriteria.LogoffTime);

                            // Interessen Filter
                            summarySearch.TimeFrameFiltering =
                                (TimeFrameFiltering)Enum.Parse(typeof(TimeFrameFiltering),
                                                               filterCriteria.TimeFrame.ToString());

                            //Auswertung holen und Liste der Benutzer bestimmen
                            summaries = Factory.SummaryService.SearchSummaries(connection, summarySearch);
                            // Collects each distinct, non-empty user id found in the summaries, so
                            // that each user is loaded once below.
                            foreach (ISummary summary in summaries)
                            {
                                if (!TypeHelper.IsEmpty(summary.UserId) && !userIds.Contains(summary.UserId))
                                    userIds.Add(summary.UserId);
                            }

                            // Daily summaries cover the same widened period as the monthly search
                            // and are loaded per user, so they come grouped by user.
                            if (reportElement.Type == ReportType.PerformanceAndIncomeReview)
                            {
                                dailySummaries = new List<IDailyBasedSummary>();
                                foreach (Guid id in userIds)
                                {
                                    dailySummaries.AddRange(Factory.SummaryService.LoadDailySummary(connection, id, summarySearch.StartReporting, summarySearch.EndReporting));
                                }
                            }
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("reportElement");
                }

                // Lade zusätzliche Informationen ein
                Dictionary<Guid, UserData> userData = new Dictionary<Guid, UserData>();
                List<IUser> users = new List<IUser>();
                foreach (Guid id in userIds)
                {
                    // Work models are loaded for the user's actual entry range when GetTimeEntries
                    // returned one. Otherwise the range falls back to the filter's logon and
                    // logoff times, which always happens for the summary reports because no
                    // projections exist there.
                    ITimeEntryRangeProjection range = timeEntryRangeProjection != null ? timeEntryRangeProjection.Find(projection => projection.UserId == id) : null;

                    if (range == null)
                    {
                        range = new TimeEntryRangeProjectionStub();
                        range.UserId = id;
                        range.LogonTime = filterCriteria.LogonTime;
                        range.LogoffTime = filterCriteria.LogoffTime;
                    }
                    UserData data = new UserData();
                    data.User = Factory.UserService.LoadUser(connection, id);
                    data.Workmodels = Factory.WorkModelService.GetWorkDayModels(connection, id, range.LogonTime, range.LogoffTime);

                    // userIds holds no duplicates, so Add cannot hit a duplicate key; the same
                    // holds for projectIds below.
                    userData.Add(id, data);
                    users.Add(data.User);
                }

                Dictionary<Guid, IProject> projects = new Dictionary<Guid, IProject>();
                foreach (Guid id in projectIds)
                {
                    projects.Add(id, Factory.ProjectService.LoadProject(connection, id));
                }

                #endregion

                #region Create Lists

                List<ReportTimeEntry> reportTimeEntries = new List<ReportTimeEntry>();
                if (timeEntries != null)
                {
                    foreach (ITimeEntry te in timeEntries)
                    {
                        // Entries without a logon date are left out of the report.
                        if (TypeHelper.IsEmpty(te.LogonDate))
                            continue;

                        // A missing user or project gives null in the row instead of an exception.
                        // The work model is looked up by the entry's logon date.
                        UserData data = userData.ContainsKey(te.UserId) ? userData[te.UserId] : null;

                        ReportTimeEntry reportTe = new ReportTimeEntry(te,
                                                                       data != null ? data.User : null,
                                                                       projects.ContainsKey(te.ProjectId) ? projects[te.ProjectId] : null,
                                                                       data != null ? data.Workmodels[te.LogonDate] : null,
                                                                       tpClientSettings.ViewingSystem);
                        reportTimeEntries.Add(reportTe);
                    }
                }

                List<ReportSummary> reportSummaries = new List<ReportSummary>();
                if (summaries != null)
                {
                    // Holds the summary before this one for the same user, used as the previous
                    // month, so the service is only asked for the month before a user's first
                    // summary.
                    ISummary lastSummary = null;

                    foreach (ISummary summary in summaries)
                    {
                        // When the user changes, the carried summary is dropped, so the next
                        // user's starting values are loaded fresh.
                        if (lastSummary != null && summary.UserId != lastSummary.UserId)
                            lastSummary = null;

                        Guid countryId = summary.CountryId;
                        Guid districtId = summary.DistrictId;
                        UserData data = userData.ContainsKey(summary.UserId) ? userData[summary.UserId] : null;

                        ICountry country = countries.Find((ICountry match) => match.Id == countryId);
                        IDistrict district = districtCollection.Find((IDistrict match) => match.Id == districtId);
                        ReportSummary reportSummary = new ReportSummary(summary,
                                                                         data != null ? data.User : null,
                                                                         country,
                                                                         district);

                        // The month before the summary's month, crossing year ends. For example,
                        // month 1 of year Y gives month 12 of year Y-1.
                        DateTime previousMonth = new DateTime(summary.Year, summary.Month, 1).AddMonths(-1);

                        // This treats the previous list item for the same user as last month. That
                        // only holds if the search returns each user's months in order with no
                        // gaps.
                        if (lastSummary == null)
                        {
                            lastSummary = Factory.SummaryService.LoadSummary(connection, summary.UserId, previousMonth.Month, previousMonth.Year);
                        }
                        // Without a previous summary, overtime and remaining leave start at 0.
                        reportSummary.PreviousMonthOvertime = lastSummary != null ? lastSummary.TotalOvertime : 0;
                        reportSummary.PreviousMonthRemainingLeaveAsDays = lastSummary != null ? lastSummary.RemainingLeaveAsDaysInYear : 0;
                        // In January, the year's vacation allowance is added to the leave carried
                        // over from December.
                        if (summary.Month == 1)
                        {
                            reportSummary.PreviousMonthRemainingLeaveAsDays += summary.AnnualVacation;
                        }

                        // Sick days count per year, so January starts at 0 instead of taking
                        // December's total.
                        reportSummary.PreviousMonthSickAsDays = lastSummary != null && summary.Month > 1
                            ? lastSummary.SickAsDaysInYear : 0;

                        reportSummaries.Add(reportSummary);
                        lastSummary = summary;
                    }
                }

                List<ReportUser> reportUsers = new List<ReportUser>();
                foreach (IUser user in users)
                    reportUsers.Add(new ReportUser(user));

                List<ReportProject> reportProjects = new List<ReportProject>();
                foreach (IProject project in projects.Values)
                    reportProjects.Add(new ReportProject(project));

                List<ReportDailySummary> reportDailySummaries = new List<ReportDailySummary>();
                Dictionary<string, double> overtime = new Dictionary<string, double>();
                if (dailySummaries != null)
                {
                    foreach (IDailyBasedSummary summary in dailySummaries)
                    {

                        // Each daily summary is matched to the monthly row for the same user,
                        // month and year; days with no matching monthly row are skipped.
                        ReportSummary reportSummary = reportSummaries.Find((ReportSummary match) =>
                        {
                            if (match.UserId == summary.UserId)
                                if (match.Month == summary.Date.Month)
                                    if (match.Year == summary.Date.Year)
                                        return true;

                            return false;
                        });
                        if (reportSummary == null)
                            continue;
                        ReportDailySummary reportDailySummary = new ReportDailySummary(reportSummary, summary);
                        // One running overtime total is kept per user and month. It starts at the
                        // previous month's overtime and adds each day in turn, so for a previous
                        // 5.0 and days of 1.5 and -0.5 the rows show 6.5 and then 6.0.
                        string keyname = summary.UserId + "_" + summary.Date.Month + "_" + summary.Date.Year;
                        if (!overtime.ContainsKey(keyname))
                        {
                            overtime.Add(keyname, reportSummary.PreviousMonthOvertime);
                        }
                        overtime[keyname] += summary.Overtime;
                        reportDailySummary.CurrentOvertime = overtime[keyname];
                        reportDailySummaries.Add(reportDailySummary);
                    }
                }

                #endregion

                #region Init ReportViewer

                // The definition must be loaded before data sources are bound. The data source
                // names are matched against the dataset names declared in that definition.
                report.LoadReportDefinition(ReportsFactory.GetReport(reportElement));

                // Clearing first keeps old data sources from an earlier call on the same report
                // object from staying bound.
                report.DataSources.Clear();
                report.DataSources.Add(new ReportDataSource("TimeEntries", reportTimeEntries));
                report.DataSources.Add(new ReportDataSource("Users", reportUsers));
                report.DataSources.Add(new ReportDataSource("Projects", reportProjects));
                report.DataSources.Add(new ReportDataSource("Summaries", reportSummaries));
                report.DataSources.Add(new ReportDataSource("DailySummaries", reportDailySummaries));
                #endregion
            }
        }

        /// <summary>
        /// Holds one loaded user together with their work models keyed by day, built once per user
        /// id.
        /// </summary>
        private class UserData
        {
            public IUser User;
            public Dictionary<DateTime, IWorkday> Workmodels;
        }

        /// <summary>
        /// Runs the time entry search and adds each distinct, non-empty project and user id to the
        /// caller's lists. It also returns range projections through rangeProjections, which is
        /// never null.
        /// </summary>
        private List<ITimeEntry> GetTimeEntries(ITellaLinConnection connection, ITimeEntryFilter filterCriteria, List<Guid> userIds, List<Guid> projectIds,out List<ITimeEntryRangeProjection> rangeProjections)
        {

            List<ITimeEntry> timeEntries = Factory.TimeEntryService.SearchTimeEntries(connection, filterCriteria);
            // Range projections are only fetched when entries exist and the filter is open-ended,
            // meaning a missing bound or an Undefined time frame. Otherwise the list is empty and
            // InitializeReport uses the filter's own bounds.
            if (timeEntries.Count > 0 && (TypeHelper.IsEmpty(filterCriteria.LogoffTime) || TypeHelper.IsEmpty(filterCriteria.LogonTime) || filterCriteria.TimeFrame == TimeEntrySearchTimeFrame.Undefined))
                rangeProjections = Factory.TimeEntryService.GetTimeEntryRange(connection, filterCriteria);
            else
                rangeProjections = new List<ITimeEntryRangeProjection>();

            foreach (ITimeEntry te in timeEntries)
            {
                if (!TypeHelper.IsEmpty(te.ProjectId) && !projectIds.Contains(te.ProjectId))
                    projectIds.Add(te.ProjectId);

                if (!TypeHelper.IsEmpty(te.UserId) && !userIds.Contains(te.UserId))
                    userIds.Add(te.UserId);
            }
            return timeEntries;
        }

        /// <summary>
        /// Renders the report, which must already be initialised, in Excel format and writes the
        /// bytes to excelFile.
        /// </summary>
        public void ExportToExcel(string excelFile, LocalReport report)
        {
            Warning[] warnings;
            string[] streamids;
            string mimeType, encoding, filenameExtension;

            // Passing null as device info makes the renderer use its default settings. The mime
            // type, encoding, extension, stream ids and warnings it returns are not used.
            byte[] bytes = report.Render(
                "Excel", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

            // FileMode.Create overwrites an existing file at this path.
            using (var fs = new System.IO.FileStream(excelFile, System.IO.FileMode.Create))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }
        }

        public string GetReportName(ReportElement reportElement)
        {
            return ReportsFactory.GetReportName(reportElement);
        }

        /// <summary>
        /// Reads the report list from the "uipReports" configuration section and keeps only the
        /// reports the current principal may see.
        /// </summary>
        public List<ReportElement> SearchReports()
        {
            ReportsSection section = (ReportsSection)ConfigurationManager.GetSection("uipReports");

            List<ReportElement> reports = new List<ReportElement>();
            foreach (ReportElement report in section.Reports)
            {
                bool reportAddNecessary = false;
                // A report is kept if the principal is in at least one of its roles; a report with
                // no roles is never kept.
                foreach (string role in report.RolesArray)
                {
                    reportAddNecessary |= System.Threading.Thread.CurrentPrincipal.IsInRole(role);
                }

                if (reportAddNecessary)
                    reports.Add(report);
            }

            return reports;
        }

        #endregion
    }
}
