/*
 * Opens a TellaLin database, signs in under the logon name derived for this computer's user and
 * prints the names of the visible reports. It then renders the first report for the current year
 * into an .xls file and writes the users as CSV. The first argument picks the database file and
 * the second the output folder; without them the saved default connection and the working
 * directory are used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using TellaLin.Business.Client;
using TellaLin.ClientFacade;
using TellaLin.Dao;
using TellaLin.Dao.Settings;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.UIDataModel.Clipboard;
using TellaLin.UIDataModel.Grids;
using TellaLin.UIDataModel.Reports;
using TellaLin.Utils;

namespace TellaLin.Examples
{
    /// <summary>
    /// Example of the TellaLin library: ReportExample.exe [database.mdb] [output folder].
    /// Opens the database (else the default one) as this computer's user, lists the reports he may see,
    /// renders the first one for the current year to an Excel file and exports the users as CSV.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            ITellaLinConnection connection = args.Length > 0 ? new TellaLinConnection(args[0]) : ClientFactory.TpClientGuiProvider.GetDefaultConnection();
            string output = args.Length > 1 ? args[1] : ".";
            // The principal has to be in place first: SearchReports lists the reports it may see,
            // and its LogonUserId is passed to InitializeReport below.
            ApplicationHelper.InitTellaLinPrincipal(connection, ClientFactory.TpClientGuiProvider.GetLogonName(connection));

            ReportService reports = new ReportService();
            List<ReportElement> visible = reports.SearchReports();
            foreach (ReportElement element in visible)
            {
                Console.WriteLine("Report: " + reports.GetReportName(element));
            }

            TimeEntryFilterStub filter = new TimeEntryFilterStub();
            // Limits the report's time entries to the current year.
            TimeEntryFilterHelper.SetTimeFrame(filter, TimeEntrySearchTimeFrame.CurrentYear);
            LocalReport report = reports.CreateReport();
            reports.InitializeReport(connection, visible[0], report, ApplicationHelper.Principal.Value.LogonUserId, filter);
            // The file is named after the report's type, so a type named Hours gives Hours.xls in
            // the output folder.
            string excelFile = Path.Combine(output, visible[0].Type + ".xls");
            reports.ExportToExcel(excelFile, report);
            Console.WriteLine("Written: " + excelFile);

            List<UserColumn> columns = new List<UserColumn> { UserColumn.Name, UserColumn.FullName, UserColumn.Rights, UserColumn.PreviousOvertime };
            // Builds clipboard data for these four columns in this order; only its CSV format is
            // written out below.
            IDataObject data = new UserExportService().CreateClipboardData(columns, Factory.UserService.GetUsers(connection), ViewingSystem.System100, ClipboardCommand.Copy);
            string csvFile = Path.Combine(output, "Users.csv");
            // The cast expects the CSV format of the data object to hold a string.
            File.WriteAllText(csvFile, (string)data.GetData(DataFormats.CommaSeparatedValue));
            Console.WriteLine("Written: " + csvFile);
        }
    }
}
