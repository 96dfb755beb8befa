/*
 * Checks the date and display rules of time entries and their filters: the time frames a filter
 * can be set to, copying a filter's user and day settings, the text form of hour values, the
 * number of days an entry spans, and how break time and logon date map onto dates. The time frame
 * tests depend on the current day, so they compute the expected bounds from DateTime.Today rather
 * than using fixed dates.
 */
using System;
using System.Collections.Generic;
using TellaLin.Dao.Settings;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using Xunit;

namespace TellaLin.Tests.Dao
{
  public class TimeEntryRulesTest
  {
    [Fact]
    public void PreviousMonthIsAWholeCalendarMonth() {
      TimeEntryFilterStub filter = new TimeEntryFilterStub();
      TimeEntryFilterHelper.SetTimeFrame(filter, TimeEntrySearchTimeFrame.PreviousMonth);
      // For a today in March 2024 this gives February 1, and the expected end is March 1 minus one
      // day, February 29.
      DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
      Assert.Equal(first, filter.LogonTime);
      Assert.Equal(first.AddMonths(1).AddDays(-1), filter.LogoffTime);
    }

    [Fact]
    public void CurrentWeekRunsFromMondayToSundayAroundToday() {
      TimeEntryFilterStub filter = new TimeEntryFilterStub();
      TimeEntryFilterHelper.SetTimeFrame(filter, TimeEntrySearchTimeFrame.CurrentWeek);
      Assert.Equal(DayOfWeek.Monday, filter.LogonTime.DayOfWeek);
      Assert.Equal(DayOfWeek.Sunday, filter.LogoffTime.DayOfWeek);
      // A whole week: Monday plus six days reaches Sunday, and today must fall inside it.
      Assert.Equal(6, (filter.LogoffTime - filter.LogonTime).Days);
      Assert.InRange(DateTime.Today, filter.LogonTime, filter.LogoffTime);
    }

    [Fact]
    public void CopyFromTakesTheUserFilterAndTheShownDays() {
      TimeEntryFilterStub filter = new TimeEntryFilterStub { FilterUsers = true, ShowWeekends = true, ShowPublicHolidays = true, UserId = Guid.NewGuid() };
      ((ITimeEntryFilter)filter).FilteredUsers = new List<IUser> { new UserStub { LogonName = "anna" } };
      TimeEntryFilterStub copy = new TimeEntryFilterStub();
      copy.CopyFrom(filter);
      Assert.True(copy.FilterUsers && copy.ShowWeekends && copy.ShowPublicHolidays);
      Assert.Equal(filter.UserId, copy.UserId);
      Assert.Equal("anna", Assert.Single(copy.FilteredUsers).LogonName);
    }

    [Fact]
    public void TimesAreShownInHoursAndMinutesOrDecimalHours() {
      // 7.75 hours show as 7 hours and 0.75 × 60 = 45 minutes in the 60 system. The decimal system
      // shows 7.75 with the current culture's separator.
      Assert.Equal("07:45 h", TimeEntryHelper.ToString(7.75, ViewingSystem.System60));
      Assert.Equal(7.75.ToString("0.00") + " h", TimeEntryHelper.ToString(7.75, ViewingSystem.System100));
      // A zero time is shown as a single space, not as "00:00 h".
      Assert.Equal(" ", TimeEntryHelper.ToString(0.0, ViewingSystem.System60));
    }

    [Fact]
    public void CalculateDaysDoesNotCountAnEndAtMidnightAndCountsAnOpenEntryToNow() {
      TimeEntryStub entry = new TimeEntryStub { LogonTime = new DateTime(2024, 5, 6), LogoffTime = new DateTime(2024, 5, 10) };
      // May 6 to midnight of May 10 counts 4 days, because an end exactly at midnight does not add
      // a day. Moving the end to noon of May 10 makes it 5.
      Assert.Equal(4, TimeEntryHelper.CalculateDays(entry));
      entry.LogoffTime = new DateTime(2024, 5, 10, 12, 0, 0);
      Assert.Equal(5, TimeEntryHelper.CalculateDays(entry));
      entry = new TimeEntryStub { LogonTime = DateTime.Now.AddDays(-2) };
      // An entry without a logoff counts up to now: one begun two days ago spans 3 calendar days.
      Assert.Equal(3, TimeEntryHelper.CalculateDays(entry));
    }

    [Fact]
    public void BreakTimeIsTheTimeOfDayOfItsDecimalHours() {
      TimeEntryStub entry = new TimeEntryStub { LogonTime = new DateTime(2024, 5, 6, 8, 15, 0), BreakTime100 = 0.5 };
      // BreakTime holds the 0.5 decimal hours as a DateTime whose time of day is 30 minutes.
      Assert.Equal(new TimeSpan(0, 30, 0), entry.BreakTime.TimeOfDay);
      // Setting LogonDate replaces the date part of LogonTime and keeps its 08:15 time of day.
      entry.LogonDate = new DateTime(2024, 6, 1);
      Assert.Equal(new DateTime(2024, 6, 1, 8, 15, 0), entry.LogonTime);
    }
  }
}
