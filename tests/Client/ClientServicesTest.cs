/*
 * Runs the client services end to end, without mocks. The holiday service writes its default
 * definitions to a temporary XML file and reads them back. The user and time-entry export services
 * build clipboard data in several formats. The factory hands out a log service that writes method
 * calls and exceptions to its log file. Each test compares the output with literal expected
 * strings, so any change to headers, quoting, number formats or log layout shows up here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Business.Client;
using TellaLin.Dao.Settings;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.UIDataModel.Clipboard;
using TellaLin.UIDataModel.Grids;
using Xunit;

namespace TellaLin.Tests.Client
{
  public class ClientServicesTest
  {
    [Fact]
    public void HolidayDefinitionsSurviveAnXmlRoundTrip() {
      ClientHolidayService service = new ClientHolidayService();
      List<ICountry> defaults = service.GetDefaultHolidayDefinitions();
      // The defaults are expected to begin with Germany and its four districts, and the district
      // lookups by name further down rely on this.
      ICountry germany = defaults[0];
      Assert.Equal("Germany", germany.Name);
      Assert.Equal(4, germany.Districts.Count);

      // A fresh GUID in the file name keeps repeated or parallel runs from sharing a file. The
      // file is deleted right after it is read and before the asserts, so a failing assert does
      // not leave it behind.
      string file = Path.Combine(Path.GetTempPath(), "holidays-" + Guid.NewGuid() + ".xml");
      service.SetHolidayDefinitionsToXml(file, defaults);
      ICountry read = service.GetHolidayDefinitionsFromXml(file)[0];
      File.Delete(file);

      Assert.Equal(germany.Id, read.Id);
      Assert.Equal(germany.OfficialHolidays.Count, read.OfficialHolidays.Count);
      // Comparing resolved dates for one year checks that the rules themselves survived the round
      // trip. Easter 2026 is April 5, so Good Friday is April 3 and Shrove Tuesday, 47 days
      // earlier, is February 17.
      Assert.Equal(new DateTime(2026, 4, 3), read.GoodFriday.GetDate(2026));
      IDistrict saxony = read.Districts.Find(d => d.Name == "Saxony");
      Assert.Equal(new DateTime(2026, 11, 18), saxony.WeekdayAfterDate[0].GetDate(2026));
      IDistrict palatinate = read.Districts.Find(d => d.Name == "Rhineland-Palatinate");
      Assert.Equal(new DateTime(2026, 2, 17), palatinate.ShroveTuesday.GetDate(2026));
      Assert.Equal(new DateTime(2026, 9, 7), palatinate.NumberedWeekdays[0].GetDate(2026));
    }

    [Fact]
    public void UsersAreExportedWithEnglishHeaders() {
      // The full name holds quotes and angle brackets so that one row exercises both CSV quoting,
      // where quotes are doubled, and HTML escaping, where they become entities.
      UserStub user = new UserStub { LogonName = "anna", UserName = "Anna \"Bee\" <Berg>", Rights = UserRights.Admin, SelfEmployed = true, PreviousOvertime = 2.5, Md5PassHash = "x" };
      List<UserColumn> columns = new List<UserColumn> { UserColumn.Name, UserColumn.FullName, UserColumn.Password, UserColumn.Rights, UserColumn.SelfEmployed, UserColumn.OvtPaid, UserColumn.PreviousOvertime };
      IDataObject data = new UserExportService().CreateClipboardData(columns, new List<IUser> { user }, ViewingSystem.System100, ClipboardCommand.Copy);

      // The CSV text is split on newline sequences with empty entries dropped, so csv[0] is the
      // header row and csv[1] is the single user row.
      string[] csv = ((string)data.GetData(DataFormats.CommaSeparatedValue)).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
      Assert.Equal("Logon name;Full name;Password;Rights;Self-employed;Overtime paid;Previous overtime", csv[0]);
      // Every field is quoted and separated by semicolons. The password is masked as five
      // asterisks, the rights appear as a readable name and the booleans as Yes/No. The overtime
      // is built with ToString("0.00") so the expected text follows the current culture's decimal
      // separator.
      Assert.Equal("\"anna\";\"Anna \"\"Bee\"\" <Berg>\";\"*****\";\"Administrator\";\"Yes\";\"No\";\"" + 2.5.ToString("0.00") + "\"", csv[1]);
      Assert.StartsWith("Logon name\tFull name", (string)data.GetData(DataFormats.Text));
      Assert.Contains("<th>Rights</th>", (string)data.GetData(DataFormats.Html));
      Assert.Contains("<td>Anna &quot;Bee&quot; &lt;Berg&gt;</td>", (string)data.GetData(DataFormats.Html));
      // The clipboard command is expected as its own data entry, keyed by the ClipboardCommand
      // type.
      Assert.Equal(ClipboardCommand.Copy, data.GetData(typeof(ClipboardCommand)));
    }

    [Fact]
    public void TimeEntriesShowLogonTimesForWorkOnly() {
      TimeEntryStub work = new TimeEntryStub { LogonTime = new DateTime(2024, 5, 6, 8, 0, 0), LogoffTime = new DateTime(2024, 5, 6, 16, 30, 0), WorkTime100 = 7.5, BreakTime100 = 1, IsPaid = true, Usage = TimeEntryType.WorkTime };
      TimeEntryStub leave = new TimeEntryStub { LogonTime = new DateTime(2024, 5, 7), LogoffTime = new DateTime(2024, 5, 7, 8, 0, 0), Usage = TimeEntryType.Leave };
      List<TimeSheetColumn> columns = new List<TimeSheetColumn> { TimeSheetColumn.Day, TimeSheetColumn.Paid, TimeSheetColumn.Logon, TimeSheetColumn.Logoff, TimeSheetColumn.WorkTime, TimeSheetColumn.Leave };
      TimeEntryExportService service = new TimeEntryExportService();

      // In the 60-minute system, 7.5 hours appear as "07:30 h". A column that does not apply, here
      // Leave for a work entry, holds a single space rather than an empty string.
      List<string> workLine = service.ExportToLine(columns, work, ViewingSystem.System60);
      Assert.Equal(new[] { "Monday", "paid", work.LogonTime.ToShortTimeString(), work.LogoffTime.ToShortTimeString(), "07:30 h", " " }, workLine.ToArray());
      // For a leave entry, the logon, logoff and work-time columns are blank. The leave from
      // midnight to 08:00 shows as 8.00 h in decimal hours, and an unset IsPaid shows as "not
      // paid".
      List<string> leaveLine = service.ExportToLine(columns, leave, ViewingSystem.System100);
      Assert.Equal(new[] { "Tuesday", "not paid", " ", " ", " ", 8.0.ToString("0.00") + " h" }, leaveLine.ToArray());

      string text = (string)service.CreateClipboardData(columns, new List<ITimeEntry> { work, leave }, ViewingSystem.System60, ClipboardCommand.Cut).GetData(DataFormats.Text);
      Assert.StartsWith("Day\tPaid\tLogon\tLogoff\tWork time\tLeave", text);
    }

    [Fact]
    public void TechLogServiceComesFromTheFactoryAndWritesLines() {
      // The cast expects the factory to map the log service to TechLogService. Assert.Same checks
      // that a second request returns the same instance.
      TechLogService log = (TechLogService)Factory.TechLogService;
      Assert.Same(log, Factory.TechLogService);
      // A GUID marker lets the asserts find this run's lines in a log file that may already hold
      // earlier output.
      string marker = Guid.NewGuid().ToString();
      log.LogMethodInvocation(GetType(), "Probe", marker, 3);
      log.LogException(GetType(), new InvalidOperationException("boom " + marker));
      string text = File.ReadAllText(log.LogFile);
      Assert.Contains("Probe(" + marker + ", 3)", text);
      // Exception lines are expected to start with ERROR and the full name of the logging type,
      // followed by the exception's type and message.
      Assert.Contains("ERROR TellaLin.Tests.Client.ClientServicesTest: System.InvalidOperationException: boom " + marker, text);
    }
  }
}
