/*
 * Flattens TellaLin data objects into plain row classes for the report data sets. Each row copies
 * its source values once, in the constructor, into properties with private setters. Time-entry
 * rows fall back to the entry's own logon and project names when the user or project is missing,
 * and summary rows fall back to empty strings. ReportDailySummary takes its user name from a month
 * row that is already built, and a few public setters are left for the caller to fill after
 * construction.
 */
using System;
using System.Globalization;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Dao.Projects;
using TellaLin.Dao.Settings;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;

namespace TellaLin.Reports
{
    /// <summary>
    /// The assembly the report definitions may call.
    /// </summary>
    public static class ReportHelper
    {
        /// <summary>
        /// Reads the version of the assembly that holds the report types, not the version of the
        /// calling program.
        /// </summary>
        public static string GetAssemblyVersion()
        {
            return typeof(ReportHelper).Assembly.GetName().Version.ToString();
        }
    }

    /// <summary>
    /// A row of the data set "TimeEntries".
    /// </summary>
    public class ReportTimeEntry
    {
        public ReportTimeEntry(ITimeEntry te, IUser user, IProject project, IWorkday workday, ViewingSystem viewingSystem)
        {
            // Only the date part of the logon time is kept, so an entry that runs past midnight
            // stays under the day it began.
            Date = te.LogonTime.Date;
            // The day name comes from the current culture of the thread that builds the row, so
            // the same data gives different names under another language setting.
            Day = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(te.LogonTime.DayOfWeek);
            // A null user falls back to the logon name stored on the entry.
            UserName = user != null ? user.SaveAsName : te.LogonName;
            // A null project falls back to the project name stored on the entry.
            ProjectName = project != null ? project.ProjectName : te.ProjectName;
            Usage = te.Usage.ToString();
            Description = te.Description;
            IsPaid = te.IsPaid;
            Logon = te.LogonTime;
            Logoff = te.LogoffTime;
            WorkTime = te.WorkTime100;
            BreakTime = te.BreakTime100;
            DrivingTime = te.DrivingTime100;
            Leave = te.Leave100;
            Sick = te.Sick100;
            TakenOvertime = te.TakenOvertime100;
            // Only this text form uses the viewing system; the numeric WorkTime keeps the raw
            // value.
            WorkTimeText = TimeEntryHelper.ToString(te.WorkTime100, viewingSystem);
            // The value is zero when there is no workday model or the model says the day is not
            // worked. For example, a workday with HasToWork false gives 0 however large its
            // EstimatedWorkTime is.
            EstimatedWorkTime = workday != null && workday.HasToWork ? workday.EstimatedWorkTime : 0;
        }

        public DateTime Date { get; private set; }
        public string Day { get; private set; }
        public string UserName { get; private set; }
        public string ProjectName { get; private set; }
        public string Usage { get; private set; }
        public string Description { get; private set; }
        public bool IsPaid { get; private set; }
        public DateTime Logon { get; private set; }
        public DateTime Logoff { get; private set; }
        public double WorkTime { get; private set; }
        public double BreakTime { get; private set; }
        public double DrivingTime { get; private set; }
        public double Leave { get; private set; }
        public double Sick { get; private set; }
        public double TakenOvertime { get; private set; }
        public string WorkTimeText { get; private set; }
        public double EstimatedWorkTime { get; private set; }
    }

    /// <summary>
    /// A row of the data set "Summaries": a user's month.
    /// </summary>
    public class ReportSummary
    {
        public ReportSummary(ISummary summary, IUser user, ICountry country, IDistrict district)
        {
            UserId = summary.UserId;
            // A missing user, country or district becomes an empty string, so these name
            // properties never hold null.
            UserName = user != null ? user.SaveAsName : "";
            Month = summary.Month;
            Year = summary.Year;
            Country = country != null ? country.Name : "";
            District = district != null ? district.Name : "";
            EstimatedWorktime = summary.EstimatedWorktime;
            Worktime = summary.Worktime;
            Drivetime = summary.Drivetime;
            Overtime = summary.Overtime;
            TotalOvertime = summary.TotalOvertime;
            LeaveAsDays = summary.LeaveAsDays;
            SickAsDays = summary.SickAsDays;
            RemainingLeaveAsDaysInYear = summary.RemainingLeaveAsDaysInYear;
        }

        public Guid UserId { get; private set; }
        public string UserName { get; private set; }
        public int Month { get; private set; }
        public int Year { get; private set; }
        public string Country { get; private set; }
        public string District { get; private set; }
        public double EstimatedWorktime { get; private set; }
        public double Worktime { get; private set; }
        public double Drivetime { get; private set; }
        public double Overtime { get; private set; }
        public double TotalOvertime { get; private set; }
        public double LeaveAsDays { get; private set; }
        public double SickAsDays { get; private set; }
        public double RemainingLeaveAsDaysInYear { get; private set; }
        /// <summary>
        /// These three properties are not set by the constructor and stay 0 until the caller
        /// assigns them.
        /// </summary>
        public double PreviousMonthOvertime { get; set; }
        public double PreviousMonthRemainingLeaveAsDays { get; set; }
        public double PreviousMonthSickAsDays { get; set; }
    }

    /// <summary>
    /// A row of the data set "DailySummaries": a user's day with the overtime run up in its month.
    /// </summary>
    public class ReportDailySummary
    {
        /// <summary>
        /// The month row supplies only the user name; all the figures come from the day.
        /// </summary>
        public ReportDailySummary(ReportSummary month, IDailyBasedSummary day)
        {
            UserName = month.UserName;
            Date = day.Date;
            EstimatedWorktime = day.EstimatedWorktime;
            Worktime = day.Worktime;
            Leave = day.Leave;
            Sick = day.Sick;
            Overtime = day.Overtime;
        }

        public string UserName { get; private set; }
        public DateTime Date { get; private set; }
        public double EstimatedWorktime { get; private set; }
        public double Worktime { get; private set; }
        public double Leave { get; private set; }
        public double Sick { get; private set; }
        public double Overtime { get; private set; }
        /// <summary>
        /// This is not set by the constructor and stays 0 until the caller assigns it.
        /// </summary>
        public double CurrentOvertime { get; set; }
    }

    /// <summary>
    /// A row of the data set "Users".
    /// </summary>
    public class ReportUser
    {
        public ReportUser(IUser user)
        {
            // Unlike the time-entry and summary rows, there is no null check here, so a null user
            // throws.
            LogonName = user.LogonName;
            UserName = user.UserName;
            Rights = user.Rights.ToString();
        }

        public string LogonName { get; private set; }
        public string UserName { get; private set; }
        public string Rights { get; private set; }
    }

    /// <summary>
    /// A row of the data set "Projects".
    /// </summary>
    public class ReportProject
    {
        public ReportProject(IProject project)
        {
            // There is no null check, so a null project throws.
            ProjectName = project.ProjectName;
            ProjectDescription = project.ProjectDescription;
            PricePerHour = project.PricePerHour;
            Currency = project.Currency;
        }

        public string ProjectName { get; private set; }
        public string ProjectDescription { get; private set; }
        public double PricePerHour { get; private set; }
        public string Currency { get; private set; }
    }
}
