using System;
using System.Collections.Generic;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Dao;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using TellaLin.Interfaces.SummaryService;

namespace TellaLin.Facade
{
  /// <summary>
  /// Sums the time entries of the users per month and per day. The estimated work time of a day is that of its
  /// workday when the user has to work and it is no official holiday of the user's country or district; overtime is
  /// work + driving + leave + sick time less the estimated work time; the recording starts in the month of the user's
  /// first entry (no work time is estimated before), and the total overtime runs on from the user's previous overtime; leave and sick days of the year are summed
  /// from January; the remaining leave of the year is the annual vacation plus the remaining leave less the leave days of the year.
  /// </summary>
  public class SummaryService : ISummaryService, ISummaryServiceCache
  {
    public List<ISummary> SearchSummaries(ITellaLinConnection connection, ISummarySearch search) {
      List<IUser> users;
      switch (search.UserFiltering) {
        case UserFiltering.AllUser:
          users = Factory.UserService.GetUsers(connection);
          break;
        case UserFiltering.CurrentUser:
          // LoadUser may give null. The loop below skips such users.
          users = new List<IUser> { Factory.UserService.LoadUser(connection, search.UserId) };
          break;
        default:
          users = Factory.UserService.GetUsers(connection).FindAll(u => search.FilterUsers.Contains(u.Id));
          break;
      }
      List<ISummary> summaries = new List<ISummary>();
      foreach (IUser user in users) {
        if (user != null) {
          summaries.AddRange(Months(connection, user, search.StartReporting, search.EndReporting));
        }
      }
      return summaries;
    }

    public ISummary LoadSummary(ITellaLinConnection connection, Guid userId, int month, int year) {
      IUser user = Factory.UserService.LoadUser(connection, userId);
      if (user == null) {
        return null;
      }
      DateTime date = new DateTime(year, month, 1);
      // With start equal to end, Months returns exactly one summary, for that month.
      return Months(connection, user, date, date)[0];
    }

    public List<IDailyBasedSummary> LoadDailySummary(ITellaLinConnection connection, Guid userId, DateTime start, DateTime end) {
      List<IDailyBasedSummary> days = new List<IDailyBasedSummary>();
      IUser user = Factory.UserService.LoadUser(connection, userId);
      if (user == null) {
        return days;
      }
      Calendar calendar = new Calendar(connection, user, start.Date, end.Date);
      for (DateTime date = start.Date; date <= end.Date; date = date.AddDays(1)) {
        DailyBasedSummaryStub day = new DailyBasedSummaryStub { UserId = userId, Date = date, EstimatedWorktime = calendar.Estimated(date) };
        foreach (ITimeEntry entry in calendar.Entries(date, date)) {
          day.Worktime += entry.WorkTime100;
          day.Leave += entry.Leave100;
          day.Sick += entry.Sick100;
          day.TakenOvertime += entry.TakenOvertime100;
          // All contributions are summed first and the estimate is subtracted once: a day with an
          // estimate of 8 and no entries gives -8.
          day.Overtime += entry.WorkTime100 + entry.DrivingTime100 + entry.Leave100 + entry.Sick100;
        }
        day.Overtime -= day.EstimatedWorktime;
        days.Add(day);
      }
      return days;
    }

    /// <summary>
    /// The summaries of the user's months from <paramref name="start"/> to <paramref name="end"/>, computed from the user's first entry on.
    /// </summary>
    private static List<ISummary> Months(ITellaLinConnection connection, IUser user, DateTime start, DateTime end) {
      // Both bounds move to the first of their month, so the last month is always summed whole.
      start = new DateTime(start.Year, start.Month, 1);
      end = new DateTime(end.Year, end.Month, 1);
      Calendar calendar = new Calendar(connection, user, start, end.AddMonths(1).AddDays(-1));
      // Months from the recording start on are summed too, so the running totals include them, but
      // only months from start are returned. With no entries RecordingStart is MaxValue and the
      // loop begins at start.
      DateTime first = calendar.RecordingStart < start ? calendar.RecordingStart : start;
      List<ISummary> summaries = new List<ISummary>();
      double totalOvertime = user.PreviousOvertime, leaveInYear = 0, sickInYear = 0;
      for (DateTime month = first; month <= end; month = month.AddMonths(1)) {
        // The yearly sums restart each January. Before the first January they only cover the
        // months from first.
        if (month.Month == 1) {
          leaveInYear = sickInYear = 0;
        }
        SummaryStub summary = new SummaryStub {
          UserId = user.Id, Month = month.Month, Year = month.Year, AnnualVacation = user.DefaultAnnualVacation,
          MaximumOvertime = user.DefaultMaximumOvertime, ChargingJourneyTime = user.DefaultChargingJourneyTime,
          CountryId = user.DefaultCountryId, DistrictId = user.DefaultDistrictId, IsOvertimeCut = user.DefaultIsOvertimeCut,
          IsOvertimePaid = user.DefaultIsOvertimePaid, OvertimeCutMode = user.DefaultOvertimeCutMode, RemainingLeaveAsDays = user.DefaultRemainingLeaveAsDays
        };
        DateTime last = month.AddMonths(1).AddDays(-1);
        for (DateTime date = month; date <= last; date = date.AddDays(1)) {
          summary.EstimatedWorktime += calendar.Estimated(date);
        }
        foreach (ITimeEntry entry in calendar.Entries(month, last)) {
          summary.Worktime += entry.WorkTime100;
          summary.Breaktime += entry.BreakTime100;
          summary.Drivetime += entry.DrivingTime100;
          summary.Leave += entry.Leave100;
          summary.LeaveAsDays += entry.LeaveAsDays;
          summary.Sick += entry.Sick100;
          summary.SickAsDays += entry.SickAsDays;
          summary.TakenOvertime += entry.TakenOvertime100;
        }
        summary.Overtime = summary.Worktime + summary.Drivetime + summary.Leave + summary.Sick - summary.EstimatedWorktime;
        // Overtime runs on from the previous overtime: 10 followed by months of +2 and -3 gives
        // 12, then 9.
        summary.TotalOvertime = totalOvertime += summary.Overtime;
        summary.LeaveAsDaysInYear = leaveInYear += summary.LeaveAsDays;
        summary.SickAsDaysInYear = sickInYear += summary.SickAsDays;
        // This uses the user's defaults every month, not values kept per month.
        summary.RemainingLeaveAsDaysInYear = user.DefaultAnnualVacation + user.DefaultRemainingLeaveAsDays - summary.LeaveAsDaysInYear;
        if (month >= start) {
          summaries.Add(summary);
        }
      }
      return summaries;
    }

    /// <summary>
    /// The entries, workdays and official holidays of a user in a range of dates.
    /// </summary>
    private class Calendar
    {
      private readonly List<ITimeEntry> entries;
      private readonly Dictionary<DateTime, IWorkday> workdays;
      private readonly List<IOfficialHoliday> holidays = new List<IOfficialHoliday>();

      /// <summary>
      /// The user's entries up to <paramref name="to"/>, and the workdays from <paramref name="from"/>
      /// (or the start of the recording, when that is earlier) to <paramref name="to"/>.
      /// </summary>
      public Calendar(ITellaLinConnection connection, IUser user, DateTime from, DateTime to) {
        // There is no lower bound: the earliest entry, first by the LogonTime ordering, sets
        // RecordingStart.
        entries = Factory.TimeEntryService.SearchTimeEntries(connection, new TimeEntryFilterStub { UserId = user.Id, LogoffTime = to });
        // MaxValue when there are no entries, so Estimated is 0 for every date.
        RecordingStart = entries.Count > 0 ? new DateTime(entries[0].LogonTime.Year, entries[0].LogonTime.Month, 1) : DateTime.MaxValue;
        workdays = Factory.WorkModelService.GetWorkDayModels(connection, user.Id, RecordingStart < from ? RecordingStart : from, to);
        // Every country with all its districts and holidays is loaded for each Calendar.
        ICountry country = Factory.HolidayService.GetCountryCollection(connection).Find(c => c.Id == user.DefaultCountryId);
        if (country != null) {
          holidays.AddRange(country.OfficialHolidays);
          IDistrict district = country.Districts.Find(d => d.Id == user.DefaultDistrictId);
          if (district != null) {
            holidays.AddRange(district.OfficialHolidays);
          }
        }
      }

      /// <summary>
      /// The first day of the month of the user's first entry.
      /// </summary>
      public readonly DateTime RecordingStart;

      /// <summary>
      /// The work time estimated for the date: none before the month of the user's first entry.
      /// </summary>
      public double Estimated(DateTime date) {
        IWorkday workday;
        // A date with no workday, or a workday where the user has no work, estimates nothing.
        if (date < RecordingStart || !workdays.TryGetValue(date, out workday) || workday == null || !workday.HasToWork) {
          return 0;
        }
        foreach (IOfficialHoliday holiday in holidays) {
          // Weekend holidays are ignored here. A holiday counts only when valid for the year and
          // falling exactly on the date.
          if (!(holiday is IWeekend) && holiday.IsValidFor(date.Year) && holiday.GetDate(date.Year) == date) {
            return 0;
          }
        }
        return workday.EstimatedWorkTime;
      }

      public List<ITimeEntry> Entries(DateTime from, DateTime to) {
        // Entries are matched by the date of their logon only, so work past midnight counts for
        // the day it began.
        return entries.FindAll(e => e.LogonTime.Date >= from && e.LogonTime.Date <= to);
      }
    }
  }
}
