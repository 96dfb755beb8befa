/*
 * Checks the date rules for public holidays: Easter and the holidays at fixed offsets from it, a
 * fixed day and month, the n-th weekday of a month counted from either end, and a weekday after a
 * date or around Easter. It also checks the range of years a rule holds for, and how a district's
 * separate holiday properties feed its list of official holidays. Each rule's GetDate takes a year
 * and returns that year's date; the fixed-date rule returns DateTime.MinValue when the year lacks
 * the day.
 */
using System;
using System.Collections.Generic;
using PrilaVia.Model.PublicHolidays;
using Xunit;

namespace TellaLin.Tests.Dao
{
  public class HolidayRulesTest
  {
    /// <summary>
    /// The three years place Easter once in March and twice in April.
    /// </summary>
    [Theory]
    [InlineData(2024, 3, 31)]
    [InlineData(2025, 4, 20)]
    [InlineData(2026, 4, 5)]
    public void EasterAndTheDaysDerivedFromIt(int year, int month, int day) {
      DateTime easter = new DateTime(year, month, day);
      Assert.Equal(easter, new EasterDayStub().GetDate(year));
      Assert.Equal(easter.AddDays(-2), new GoodFridayStub().GetDate(year));
      Assert.Equal(easter.AddDays(1), new EasterMondayStub().GetDate(year));
      // The offsets count from Easter Sunday. Pentecost is expected at +50 days, which falls on a
      // Monday.
      Assert.Equal(easter.AddDays(39), new AscensionStub().GetDate(year));
      Assert.Equal(easter.AddDays(50), new PentecostStub().GetDate(year));
      Assert.Equal(easter.AddDays(60), new CorpusChristiStub().GetDate(year));
      Assert.Equal(easter.AddDays(-46), new AshWednesdayStub().GetDate(year));
      Assert.Equal(easter.AddDays(-47), new ShroveTuesdayStub().GetDate(year));
    }

    [Fact]
    public void FixedDateHasNoDateInAYearWithoutIt() {
      // February 29 exists in 2024 but not in 2025, where the rule is expected to yield
      // DateTime.MinValue rather than throw.
      FixHolidayStub leapDay = new FixHolidayStub { Day = 29, Month = 2 };
      Assert.Equal(new DateTime(2024, 2, 29), leapDay.GetDate(2024));
      Assert.Equal(DateTime.MinValue, leapDay.GetDate(2025));
    }

    [Fact]
    public void NumberedWeekdayCountsFromTheStartOrTheEndOfTheMonth() {
      // Revers = true counts from the end of the month, so Number 1 means the last Monday. In May
      // 2024 that is the 27th, because the 31st is a Friday.
      NumberedWeekdayStub fourthThursday = new NumberedWeekdayStub { Number = 4, WeekDay = (int)DayOfWeek.Thursday, Month = 11 };
      NumberedWeekdayStub lastMonday = new NumberedWeekdayStub { Number = 1, WeekDay = (int)DayOfWeek.Monday, Month = 5, Revers = true };
      Assert.Equal(new DateTime(2024, 11, 28), fourthThursday.GetDate(2024));
      Assert.Equal(new DateTime(2024, 5, 27), lastMonday.GetDate(2024));
    }

    [Fact]
    public void WeekdayAfterADateOrAfterEaster() {
      // 16 November 2024 is a Saturday, so the next Wednesday is the 20th. Easter 2024 is Sunday,
      // March 31, so the first Thursday after it is April 4 and, with Revers, the one before it is
      // March 28.
      WeekdayAfterDateStub afterDate = new WeekdayAfterDateStub { Day = 16, Month = 11, WeekDay = (int)DayOfWeek.Wednesday };
      WeekdayAfterHolidayStub afterEaster = new WeekdayAfterHolidayStub { Number = 1, WeekDay = (int)DayOfWeek.Thursday };
      WeekdayAfterHolidayStub beforeEaster = new WeekdayAfterHolidayStub { Number = 1, WeekDay = (int)DayOfWeek.Thursday, Revers = true };
      Assert.Equal(new DateTime(2024, 11, 20), afterDate.GetDate(2024));
      Assert.Equal(new DateTime(2024, 4, 4), afterEaster.GetDate(2024));
      Assert.Equal(new DateTime(2024, 3, 28), beforeEaster.GetDate(2024));
    }

    [Fact]
    public void IsValidForHonoursBothBounds() {
      // Both bounds are inclusive. A rule with no bounds is valid for any year, checked here with
      // 1800.
      FixHolidayStub holiday = new FixHolidayStub { ValidSinceYear = 2000, ValidUntilYear = 2010 };
      Assert.False(holiday.IsValidFor(1999));
      Assert.True(holiday.IsValidFor(2000));
      Assert.True(holiday.IsValidFor(2010));
      Assert.False(holiday.IsValidFor(2011));
      Assert.Equal("2000 - 2010", holiday.ValidationInformation);
      Assert.True(new FixHolidayStub().IsValidFor(1800));
    }

    [Fact]
    public void DistrictHolidaysAreSetAndReadThroughTheInterface() {
      // Builds a district through the interface to check that the setters feed one list. Setting
      // Easter twice replaces the first value instead of adding an entry, so four holidays remain,
      // with the Weekend entry last.
      IDistrict district = new DistrictStub();
      district.EasterDay = new EasterDayStub { Name = "Easter" };
      district.GoodFriday = new GoodFridayStub { Name = "Good Friday" };
      district.FixHolidays = new IFixHoliday[] { new FixHolidayStub { Name = "New Year", Day = 1, Month = 1 }, new WeekendStub { Name = "Weekend" } };
      district.EasterDay = new EasterDayStub { Name = "Easter Sunday" };

      Assert.Equal(4, district.OfficialHolidays.Count);
      Assert.Equal("Easter Sunday", district.EasterDay.Name);
      Assert.Equal("Good Friday", district.GoodFriday.Name);
      // A holiday that was never set reads as null.
      Assert.Null(district.Pentecost);
      Assert.Equal(new[] { "New Year", "Weekend" }, Array.ConvertAll(district.FixHolidays, h => h.Name));
      Assert.IsType<WeekendStub>(district.OfficialHolidays[3]);

      // An empty array and a null remove the fixed holidays and Good Friday, leaving Easter as the
      // single entry.
      district.FixHolidays = new IFixHoliday[0];
      district.GoodFriday = null;
      Assert.Single(district.OfficialHolidays);

      // The country is expected to return the district objects it was given, with their holidays
      // intact.
      ICountry country = new CountryStub();
      country.Districts = new List<IDistrict> { district };
      Assert.Equal("Easter Sunday", country.Districts[0].EasterDay.Name);
    }
  }
}
