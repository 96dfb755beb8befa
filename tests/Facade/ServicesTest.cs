/*
 * Exercises the facade services on a throwaway database: saving and loading users with their work
 * models, picking the work model valid on each day, listing holiday countries and districts,
 * searching time entries by range, user and payment, and reading licence state. Most tests insert
 * rows directly with TestDatabase.Insert and read them back through Factory. The last test loads
 * the factory in a separate application domain whose factory.config names an unknown type, so the
 * failure is checked without touching the factory of the running domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TellaLin.Dao.Licensing;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using Xunit;

namespace TellaLin.Tests.Facade
{
  public class ServicesTest
  {
    [Fact]
    public void UsersAreSavedAndLoadedWithTheirWorkModels() {
      using (TestDatabase db = new TestDatabase()) {
        // A new user starts with one work model of 8 hours on Monday and Sunday off, and counts as
        // new until saved.
        IUser user = Factory.UserService.CreateUser(db.Connection, "bert");
        Assert.True(user.IsNew);
        Assert.Equal(8, user.WorkModels[0].Monday.EstimatedWorkTime);
        Assert.False(user.WorkModels[0].Sunday.HasToWork);
        user.UserName = "Bert Meier";
        user.DefaultAnnualVacation = 28;
        user.DefaultBeginOfWork = new DateTime(2000, 1, 1, 7, 30, 0);
        // The second model applies from July 2024; it is added after the default one and so is
        // read back at index 1.
        IWorkModel partTime = new WorkModelStub { ValidSince = new DateTime(2024, 7, 1), WorkdaysPerWeek = 3, HoursPerWeek = 24 };
        partTime.Monday = new WorkdayStub { HasToWork = true, EstimatedWorkTime = 8 };
        partTime.Saturday = new WorkdayStub { HasToWork = false };
        user.WorkModels.Add(partTime);
        Factory.UserService.SaveUser(db.Connection, user);

        IUser read = Factory.UserService.LoadUser(db.Connection, user.Id);
        Assert.Equal("Bert Meier", read.UserName);
        Assert.Equal(28, read.DefaultAnnualVacation);
        Assert.Equal(user.DefaultBeginOfWork, read.DefaultBeginOfWork);
        Assert.Equal(2, read.WorkModels.Count);
        Assert.Equal(24, read.WorkModels[1].HoursPerWeek);
        Assert.True(read.WorkModels[1].Monday.HasToWork);
        // The admin of the created database and bert make two users.
        Assert.Equal(2, Factory.UserService.GetUsers(db.Connection).Count);

        read.UserName = "B. Meier";
        // Saving a loaded user updates it, and the lookup by logon name returns the new name.
        Factory.UserService.SaveUser(db.Connection, read);
        Assert.Equal("B. Meier", Factory.UserService.LoadUserByLogonName(db.Connection, "bert").UserName);

        IUser twin = Factory.UserService.CreateUser(db.Connection, "bert");
        // A second new user with the same logon name is refused on save with ArgumentException.
        Assert.Throws<ArgumentException>(() => Factory.UserService.SaveUser(db.Connection, twin));
      }
    }

    [Fact]
    public void WorkdaysFollowTheWorkModelValidThatDay() {
      using (TestDatabase db = new TestDatabase()) {
        IUser user = Factory.UserService.CreateUser(db.Connection, "carla");
        IWorkModel fromJuly = new WorkModelStub { ValidSince = new DateTime(2024, 7, 1) };
        fromJuly.Monday = new WorkdayStub { HasToWork = true, EstimatedWorkTime = 4 };
        user.WorkModels.Add(fromJuly);
        Factory.UserService.SaveUser(db.Connection, user);

        // June 24 to July 7 2024 spans 14 days, and the result has one entry for each day.
        Dictionary<DateTime, IWorkday> days = Factory.WorkModelService.GetWorkDayModels(db.Connection, user.Id, new DateTime(2024, 6, 24), new DateTime(2024, 7, 7));
        Assert.Equal(14, days.Count);
        // Before July 1 the default model applies (8 hours on Monday), and from July 1 the new one
        // applies (4 hours). The new model's unset Tuesday, July 2, maps to null.
        Assert.Equal(8, days[new DateTime(2024, 6, 24)].EstimatedWorkTime);
        Assert.Equal(4, days[new DateTime(2024, 7, 1)].EstimatedWorkTime);
        Assert.Null(days[new DateTime(2024, 7, 2)]);
      }
    }

    [Fact]
    public void CountriesAndDistrictsAreListed() {
      using (TestDatabase db = new TestDatabase()) {
        var germany = Factory.HolidayService.GetCountryCollection(db.Connection)[0];
        // Germany is seeded with 11 official holidays; Good Friday is computed per year, April 18
        // in 2025.
        Assert.Equal(11, germany.OfficialHolidays.Count);
        Assert.Equal(new DateTime(2025, 4, 18), germany.GoodFriday.GetDate(2025));
        var districts = Factory.HolidayService.GetDistrictCollection(db.Connection, germany.Id);
        Assert.Equal(new[] { "Bavaria", "Berlin", "Rhineland-Palatinate", "Saxony" }, districts.ConvertAll(d => d.Name).ToArray());
        // Bavaria is the first district listed; its Corpus Christi in 2025 falls on June 19.
        Assert.Equal(new DateTime(2025, 6, 19), districts[0].CorpusChristi.GetDate(2025));
        // With Guid.Empty all four districts come back as well, while an unknown country id
        // returns none.
        Assert.Equal(4, Factory.HolidayService.GetDistrictCollection(db.Connection, Guid.Empty).Count);
        Assert.Empty(Factory.HolidayService.GetDistrictCollection(db.Connection, Guid.NewGuid()));
      }
    }

    [Fact]
    public void TimeEntriesAreSearchedByRangeUserAndPayment() {
      using (TestDatabase db = new TestDatabase()) {
        Guid anna = Guid.NewGuid(), bert = Guid.NewGuid();
        // Four entries in all. Anna has two in May, one paid and one not. Bert has one paid
        // driving entry in May. Anna's June 1 entry lies outside the May filter.
        db.Insert("TpTimeEntry", "UserId", anna, "LogonTime", new DateTime(2024, 5, 6, 8, 0, 0), "LogoffTime", new DateTime(2024, 5, 6, 16, 0, 0), "IsPaid", true, "Usage", TimeEntryType.WorkTime);
        db.Insert("TpTimeEntry", "UserId", anna, "LogonTime", new DateTime(2024, 5, 31, 9, 0, 0), "LogoffTime", new DateTime(2024, 5, 31, 17, 0, 0), "IsPaid", false, "Usage", TimeEntryType.WorkTime);
        db.Insert("TpTimeEntry", "UserId", bert, "LogonTime", new DateTime(2024, 5, 15, 7, 0, 0), "LogoffTime", new DateTime(2024, 5, 15, 15, 0, 0), "IsPaid", true, "Usage", TimeEntryType.DrivingTime);
        db.Insert("TpTimeEntry", "UserId", anna, "LogonTime", new DateTime(2024, 6, 1, 8, 0, 0), "LogoffTime", new DateTime(2024, 6, 1, 12, 0, 0), "IsPaid", true, "Usage", TimeEntryType.WorkTime);
        // The filter ends on May 31 at midnight, yet the entry starting at 9:00 that day is found,
        // since three results come back; the end date takes in its whole day.
        TimeEntryFilterStub may = new TimeEntryFilterStub { LogonTime = new DateTime(2024, 5, 1), LogoffTime = new DateTime(2024, 5, 31) };

        List<ITimeEntry> all = Factory.TimeEntryService.SearchTimeEntries(db.Connection, may);
        Assert.Equal(3, all.Count);
        // In logon order, bert's May 15 entry is second, and its 7:00 to 15:00 span gives a
        // Duration100 of 8.
        Assert.Equal(TimeEntryType.DrivingTime, all[1].Usage);
        Assert.Equal(8, all[1].Duration100);

        may.Payment = TimeEntrySearchPayment.NonPaidEntries;
        Assert.Single(Factory.TimeEntryService.SearchTimeEntries(db.Connection, may));
        may.Payment = TimeEntrySearchPayment.SearchAllEntries;
        may.UserId = anna;
        // Only anna's two May entries remain, because her June entry is still outside the range.
        Assert.Equal(2, Factory.TimeEntryService.SearchTimeEntries(db.Connection, may).Count);
        may.UserId = Guid.Empty;
        may.FilterUsers = true;
        ((ITimeEntryFilter)may).FilteredUsers = new List<IUser> { new UserStub { Id = bert } };
        // FilterUsers limits the search to the listed users, matched by id, which leaves bert's
        // single entry.
        Assert.Single(Factory.TimeEntryService.SearchTimeEntries(db.Connection, may));

        may.FilterUsers = false;
        // The range projection gives one row per user with the earliest logon and latest logoff in
        // the filter, so anna's row runs from May 6 8:00 to May 31 17:00.
        List<ITimeEntryRangeProjection> ranges = Factory.TimeEntryService.GetTimeEntryRange(db.Connection, may);
        ITimeEntryRangeProjection annaRange = ranges.Find(r => r.UserId == anna);
        Assert.Equal(2, ranges.Count);
        Assert.Equal(new DateTime(2024, 5, 6, 8, 0, 0), annaRange.LogonTime);
        Assert.Equal(new DateTime(2024, 5, 31, 17, 0, 0), annaRange.LogoffTime);
      }
    }

    [Fact]
    public void LicensingStateComesFromTheLicenceTables() {
      using (TestDatabase db = new TestDatabase()) {
        Guid user = Guid.NewGuid();
        // Without licence rows the user has no licence.
        Assert.Equal(LicensingState.NoLicense, Factory.TpClientLicensingService.GetLicensingState(db.Connection, ApplicationKeys.TellaLin, user));

        // An application licence that expired yesterday and is assigned to the user yields
        // LicenseExpired.
        Guid expired = db.Insert("TpApplicationLicense", "AppKey", "Tp", "ValidUntil", DateTime.Today.AddDays(-1));
        db.Insert("TpUserLicense", "UserId", user, "AppKey", "Tp", "ApplicationLicenseId", expired);
        Assert.Equal(LicensingState.LicenseExpired, Factory.TpClientLicensingService.GetLicensingState(db.Connection, ApplicationKeys.TellaLin, user));

        Guid valid = db.Insert("TpApplicationLicense", "AppKey", "Tp", "ValidUntil", DateTime.Today.AddYears(1), "CountKeys", 5);
        // A valid licence with five keys that is not assigned to the user gives NoLicense. Only
        // assigning it below yields LicenseFound.
        Assert.Equal(LicensingState.NoLicense, Factory.TpClientLicensingService.GetLicensingState(db.Connection, ApplicationKeys.TellaLin, user));
        db.Insert("TpUserLicense", "UserId", user, "AppKey", "Tp", "ApplicationLicenseId", valid);
        Assert.Equal(LicensingState.LicenseFound, Factory.TpClientLicensingService.GetLicensingState(db.Connection, ApplicationKeys.TellaLin, user));
      }
    }

    [Fact]
    public void ATechLogServiceThatCannotBeCreatedIsReported() {
      string folder = Path.Combine(Path.GetTempPath(), "tellalin-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      // Both assemblies are copied into the folder, next to the factory.config written below, so
      // the new domain loads them from its own base directory.
      File.Copy(typeof(Factory).Assembly.Location, Path.Combine(folder, "TellaLin.dll"));
      File.Copy(GetType().Assembly.Location, Path.Combine(folder, "TellaLin.Tests.dll"));
      // The configuration maps TechLogService to a type name the TellaLin assembly does not hold.
      File.WriteAllText(Path.Combine(folder, "factory.config"), "<objects><object id=\"TechLogService\" type=\"TellaLin.Facade.None, TellaLin\" /></objects>");
      AppDomain domain = AppDomain.CreateDomain("factory", null, new AppDomainSetup { ApplicationBase = folder });
      try {
        // The callback runs inside the new domain, where reading the property makes the factory
        // resolve that type; the TypeLoadException crosses back into the test.
        Assert.Throws<TypeLoadException>(() => domain.DoCallBack(ReadTechLogService));
      } finally {
        // The domain is unloaded before the folder is deleted, so the copied assemblies are no
        // longer in use.
        AppDomain.Unload(domain);
        Directory.Delete(folder, true);
      }
    }

    private static void ReadTechLogService() {
      // KeepAlive gives the property read a use, so the getter runs.
      GC.KeepAlive(Factory.TechLogService);
    }
  }
}
