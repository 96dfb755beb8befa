/*
 * Tests the report service and the monthly summaries against one shared set of time entries.
 * ReportDatabase builds a fresh database holding two users and five entries in May and June 2024.
 * One test checks, by hand-computed numbers, the target hours, overtime and leave that the summary
 * service returns. Another fills a single LocalReport with each report type in turn, counts the
 * rows of its data sets, and exports the last one to Excel. Report() logs in as an administrator
 * as a side effect, so any other login has to come after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Reporting.WinForms;
using TellaLin.Business.Client;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.UIDataModel.Reports;
using Xunit;

namespace TellaLin.Tests.Reports
{
  public class ReportTest
  {
    /// <summary>
    /// Anna (Bavaria, 30 days of vacation, 2 hours of previous overtime) works, takes leave and is sick in May 2024
    /// and works in June; Bert works once in May.
    /// </summary>
    private class ReportDatabase : TestDatabase
    {
      /// <summary>
      /// Users created by the constructor; the summary and report tests look up their entries by
      /// these ids.
      /// </summary>
      public readonly IUser Anna, Bert;

      public ReportDatabase() {
        // Takes the first country of the holiday service's list and looks up its "Bavaria"
        // district; Find returns null if no district has that name, and reading Id then throws.
        var germany = Factory.HolidayService.GetCountryCollection(Connection)[0];
        Anna = Factory.UserService.CreateUser(Connection, "anna");
        Anna.DefaultCountryId = germany.Id;
        Anna.DefaultDistrictId = germany.Districts.Find(d => d.Name == "Bavaria").Id;
        Anna.DefaultAnnualVacation = 30;
        Anna.PreviousOvertime = 2;
        Factory.UserService.SaveUser(Connection, Anna);
        Bert = Factory.UserService.CreateUser(Connection, "bert");
        Factory.UserService.SaveUser(Connection, Bert);
        // Each entry starts at the given time, lasts the given hours and records the given hours
        // of work; this one is 9 hours long with 8.5 counted as work.
        Entry(Anna, TimeEntryType.WorkTime, new DateTime(2024, 5, 2, 8, 0, 0), 9, 8.5);
        Entry(Anna, TimeEntryType.Leave, new DateTime(2024, 5, 3, 8, 0, 0), 8, 0);
        Entry(Anna, TimeEntryType.Sickness, new DateTime(2024, 5, 6, 8, 0, 0), 8, 0);
        Entry(Anna, TimeEntryType.WorkTime, new DateTime(2024, 6, 3, 8, 0, 0), 10, 10);
        Entry(Bert, TimeEntryType.WorkTime, new DateTime(2024, 5, 7, 7, 0, 0), 8, 8);
      }

      /// <summary>
      /// Writes the row through TestDatabase.Insert, with the logoff time set to logon plus hours;
      /// every entry is stored as one full, paid day.
      /// </summary>
      private void Entry(IUser user, TimeEntryType usage, DateTime logon, double hours, double work) {
        Insert("TpTimeEntry", "UserId", user.Id, "Usage", usage, "LogonTime", logon, "LogoffTime", logon.AddHours(hours),
               "WorkTime100", work, "DurationAsDay", 1.0, "IsPaid", true);
      }
    }

    /// <summary>
    /// SearchReports lists reports by the rights of the logged-in user, and only Admin sees all
    /// four types, so Find can fail to find a type under a weaker login; the Admin principal stays
    /// in place after this returns.
    /// </summary>
    private static ReportElement Report(ReportType type) {
      TestDatabase.Login(new UserStub { LogonName = "Admin", Rights = UserRights.Admin });
      return new ReportService().SearchReports().Find(r => r.Type == type);
    }

    /// <summary>
    /// Returns -1 when no data source has the given name, so an assertion on a missing data set
    /// fails instead of throwing; the source's value must be an IList.
    /// </summary>
    private static int Rows(LocalReport report, string dataSet) {
      foreach (ReportDataSource source in report.DataSources) {
        if (source.Name == dataSet) {
          return ((IList)source.Value).Count;
        }
      }
      return -1;
    }

    private static TimeEntryFilterStub May() {
      return new TimeEntryFilterStub { LogonTime = new DateTime(2024, 5, 1), LogoffTime = new DateTime(2024, 5, 31) };
    }

    [Fact]
    public void ReportsAreListedByTheRightsOfTheUser() {
      ReportService service = new ReportService();
      TestDatabase.Login(new UserStub { LogonName = "View", Rights = UserRights.View });
      Assert.Equal(new[] { "My daily work time" }, service.SearchReports().ConvertAll(r => service.GetReportName(r)).ToArray());
      TestDatabase.Login(new UserStub { LogonName = "Edit", Rights = UserRights.Edit });
      Assert.Equal(2, service.SearchReports().Count);
      TestDatabase.Login(new UserStub { LogonName = "Admin", Rights = UserRights.Admin });
      Assert.Equal(4, service.SearchReports().Count);
    }

    [Fact]
    public void MonthlySummariesFollowTheRules() {
      using (ReportDatabase db = new ReportDatabase()) {
        ISummary may = Factory.SummaryService.LoadSummary(db.Connection, db.Anna.Id, 5, 2024);
        // May 2024 is expected to have 19 working days of 8 hours, 152 hours of target work time,
        // for a user in Bavaria.
        Assert.Equal(19 * 8, may.EstimatedWorktime);
        Assert.Equal(8.5, may.Worktime);
        Assert.Equal(8, may.Leave);
        Assert.Equal(1, may.LeaveAsDays);
        Assert.Equal(8, may.Sick);
        // Leave and sickness count as worked hours: 8.5 + 8 + 8 - 152 = -127.5 hours of overtime.
        Assert.Equal(8.5 + 8 + 8 - 152, may.Overtime);
        // The previous overtime of 2 is carried forward: 2 - 127.5 = -125.5.
        Assert.Equal(2 + may.Overtime, may.TotalOvertime);
        ISummary april = Factory.SummaryService.LoadSummary(db.Connection, db.Anna.Id, 4, 2024);
        // April comes before any entry, so it is expected to have no target hours and only the
        // previous overtime.
        Assert.Equal(0, april.EstimatedWorktime);
        Assert.Equal(2, april.TotalOvertime);

        List<ISummary> summaries = Factory.SummaryService.SearchSummaries(db.Connection, new SummarySearchStub {
          UserFiltering = UserFiltering.SelfDefined, FilterUsers = new List<Guid> { db.Anna.Id },
          StartReporting = new DateTime(2024, 6, 1), EndReporting = new DateTime(2024, 6, 30) });
        ISummary june = summaries[0];
        Assert.Single(summaries);
        // June 2024 has 20 weekdays, giving 160 target hours.
        Assert.Equal(20 * 8, june.EstimatedWorktime);
        // Carries May forward: -125.5 + 10 - 160 = -275.5.
        Assert.Equal(may.TotalOvertime + 10 - 160, june.TotalOvertime);
        Assert.Equal(1, june.LeaveAsDaysInYear);
        Assert.Equal(1, june.SickAsDaysInYear);
        // The one day of leave in May is taken from the 30 days a year, leaving 29.
        Assert.Equal(29, june.RemainingLeaveAsDaysInYear);

        List<IDailyBasedSummary> days = Factory.SummaryService.LoadDailySummary(db.Connection, db.Anna.Id, new DateTime(2024, 5, 1), new DateTime(2024, 5, 3));
        // The first day of May is expected to have no target hours; the second day has 8.5 worked
        // against 8, so 0.5 overtime; on the third, 8 hours of leave exactly meet the target.
        Assert.Equal(new double[] { 0, 8, 8 }, days.ConvertAll(d => d.EstimatedWorktime).ToArray());
        Assert.Equal(new double[] { 0, 0.5, 0 }, days.ConvertAll(d => d.Overtime).ToArray());
      }
    }

    [Fact]
    public void EachReportTypeGetsItsRows() {
      using (ReportDatabase db = new ReportDatabase()) {
        ReportService service = new ReportService();
        LocalReport report = service.CreateReport();

        service.InitializeReport(db.Connection, Report(ReportType.DailyWorktime), report, db.Anna.Id, May());
        // The May filter holds Anna's three entries and Bert's one.
        Assert.Equal(4, Rows(report, "TimeEntries"));
        Assert.Equal(2, Rows(report, "Users"));

        service.InitializeReport(db.Connection, Report(ReportType.MonthlyWorktimeOverviewPerUser), report, db.Anna.Id, May());
        Assert.Equal(3, Rows(report, "Summaries"));

        service.InitializeReport(db.Connection, Report(ReportType.PerformanceAndIncomeReview), report, db.Anna.Id, May());
        // One daily row for each of three users on each of May's 31 days: 93 rows.
        Assert.Equal(3 * 31, Rows(report, "DailySummaries"));

        // Fetched before logging in as Anna, because Report() logs in as Admin again and would
        // replace her principal.
        ReportElement mine = Report(ReportType.MyDailyWorktimeReport);
        TestDatabase.Login(db.Anna);
        service.InitializeReport(db.Connection, mine, report, db.Anna.Id, May());
        // Only the logged-in user's own three May entries are listed.
        Assert.Equal(3, Rows(report, "TimeEntries"));

        string file = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid() + ".xls");
        service.ExportToExcel(file, report);
        string sheet = File.ReadAllText(file);
        File.Delete(file);
        Assert.Contains("Worksheet ss:Name=\"TimeEntries\"", sheet);
        // Splitting on the row tag gives one more part than there are tags; the test expects four
        // rows in the sheet of the last report, which holds three entries.
        Assert.Equal(4, sheet.Split(new[] { "<ss:Row>" }, StringSplitOptions.None).Length - 1);
        Assert.Contains(">Sickness<", sheet);
      }
    }
  }
}
