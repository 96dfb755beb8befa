/*
 * Moves users and their work models between objects and the database tables, and derives the
 * workday of each date from the models. CreateUser builds an unsaved user with a Monday-to-Friday
 * model. SaveUser writes or updates the user row and then replaces all of its models and workdays.
 * Load reads users with their models sorted by ValidSince, and GetWorkDayModels relies on that
 * order to pick the latest model in force on each date.
 */
using System;
using System.Collections.Generic;
using TellaLin.Dao;
using TellaLin.Dao.Users;
using TellaLin.Interfaces.UserService;

namespace TellaLin.Facade
{
  /// <summary>
  /// Creates, stores and loads users with their work models.
  /// </summary>
  public class UserService : IUserService, IWorkModelService
  {
    public IUser CreateUser(ITellaLinConnection connection, string logonName) {
      UserStub user = new UserStub { LogonName = logonName, UserName = logonName, Rights = UserRights.View, Employed = true };
      user.UserId = user.Id;
      // With ValidSince at DateTime.MinValue, GetWorkDayModels applies this model to every date.
      WorkModelStub model = new WorkModelStub { ValidSince = DateTime.MinValue, WorkdaysPerWeek = 5, HoursPerWeek = 40 };
      IWorkModel days = model;
      days.Monday = Workday(true);
      days.Tuesday = Workday(true);
      days.Wednesday = Workday(true);
      days.Thursday = Workday(true);
      days.Friday = Workday(true);
      days.Saturday = Workday(false);
      days.Sunday = Workday(false);
      IUser result = user;
      result.WorkModels = new List<IWorkModel> { model };
      result.DefaultWorkModel = model;
      return result;
    }

    private static IWorkday Workday(bool hasToWork) {
      DateTime day = DateTime.MinValue;
      // Only the time of day counts, as offsets from DateTime.MinValue: work from 08:00 to 16:30
      // with a break from 12:00 to 12:30, which gives 8 hours net. Free days get 0 hours and have
      // the time-frame and break flags off.
      return new WorkdayStub {
        HasToWork = hasToWork, EstimatedWorkTime = hasToWork ? 8 : 0, IsTimeFrameDefined = hasToWork, BeginOfWork = day.AddHours(8),
        EndOfWork = day.AddHours(16.5), IsBreakDefined = hasToWork, BeginOfBreak = day.AddHours(12), EndOfBreak = day.AddHours(12.5)
      };
    }

    public void SaveUser(ITellaLinConnection connection, IUser user) {
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        // Logon names are unique: any other user row with this name stops the save before anything
        // is written.
        if (Schema.User.Select(session, "`LogonName` = ? AND `Id` <> ?", user.LogonName, user.Id).Count > 0) {
          throw new ArgumentException("The logon name '" + user.LogonName + "' is used by another user.", "user");
        }
        // When Update reports no row was changed, the user is inserted.
        if (!Schema.User.Update(session, user, null)) {
          Schema.User.Insert(session, user);
        }
        // The workdays are deleted before the models because they are found through the ids of the
        // stored models.
        foreach (Dictionary<string, object> row in Schema.WorkModel.Select(session, "`UserId` = ?", user.Id)) {
          session.Execute("DELETE FROM `TpWorkday` WHERE `WorkModelId` = ?", Schema.WorkModel.Value(row, "Id"));
        }
        session.Execute("DELETE FROM `TpWorkModel` WHERE `UserId` = ?", user.Id);
        // A user with no models but a default model has that default stored as its only model;
        // otherwise the list is stored as it is, even when empty.
        List<IWorkModel> models = user.WorkModels.Count > 0 || user.DefaultWorkModel == null ? user.WorkModels : new List<IWorkModel> { user.DefaultWorkModel };
        foreach (IWorkModel model in models) {
          Schema.WorkModel.Insert(session, model, new Dictionary<string, object> { { "UserId", user.Id } });
          foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek))) {
            IWorkday workday = WorkModelDays.Get(model, day);
            // A day with no workday gets no row, so Load leaves that day unset.
            if (workday != null) {
              Schema.Workday.Insert(session, workday, new Dictionary<string, object> { { "Id", Guid.NewGuid() }, { "WorkModelId", model.Id }, { "DayOfWeek", day } });
            }
          }
        }
        // Runs only after every write has succeeded; an exception earlier leaves IsNew unchanged.
        user.IsNew = false;
      }
    }

    public IUser LoadUser(ITellaLinConnection connection, Guid id) {
      // Find(u => true) returns the first user, or null when no row matches.
      return Load(connection, "`Id` = ?", id).Find(u => true);
    }

    public IUser LoadUserByLogonName(ITellaLinConnection connection, string logonName) {
      return Load(connection, "`LogonName` = ?", logonName).Find(u => true);
    }

    public List<IUser> GetUsers(ITellaLinConnection connection) {
      List<IUser> users = Load(connection, null);
      users.Sort((a, b) => string.Compare(a.LogonName, b.LogonName, StringComparison.OrdinalIgnoreCase));
      return users;
    }

    public Dictionary<DateTime, IWorkday> GetWorkDayModels(ITellaLinConnection connection, Guid userId, DateTime from, DateTime to) {
      Dictionary<DateTime, IWorkday> result = new Dictionary<DateTime, IWorkday>();
      IUser user = LoadUser(connection, userId);
      if (user == null) {
        return result;
      }
      for (DateTime date = from.Date; date <= to.Date; date = date.AddDays(1)) {
        // This relies on Load's ascending order: with models valid since A and a later B, dates
        // from B on get B's days and earlier ones get A's. A date before every ValidSince gets no
        // key.
        IWorkModel valid = user.WorkModels.FindLast(m => m.ValidSince <= date);
        if (valid != null) {
          result[date] = WorkModelDays.Get(valid, date.DayOfWeek);
        }
      }
      return result;
    }

    private static List<IUser> Load(ITellaLinConnection connection, string where, params object[] args) {
      List<IUser> users = new List<IUser>();
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        foreach (Dictionary<string, object> row in Schema.User.Select(session, where, args)) {
          IUser user = Schema.User.Read<UserStub>(row);
          List<IWorkModel> models = new List<IWorkModel>();
          foreach (Dictionary<string, object> modelRow in Schema.WorkModel.Select(session, "`UserId` = ?", user.Id)) {
            IWorkModel model = Schema.WorkModel.Read<WorkModelStub>(modelRow);
            foreach (Dictionary<string, object> dayRow in Schema.Workday.Select(session, "`WorkModelId` = ?", model.Id)) {
              WorkModelDays.Set(model, (DayOfWeek)Schema.Workday.Value(dayRow, "DayOfWeek"), Schema.Workday.Read<WorkdayStub>(dayRow));
            }
            models.Add(model);
          }
          // The ascending sort makes models[0] the earliest model, which becomes the default.
          models.Sort((a, b) => a.ValidSince.CompareTo(b.ValidSince));
          user.WorkModels = models;
          if (models.Count > 0) {
            user.DefaultWorkModel = models[0];
          }
          users.Add(user);
        }
      }
      return users;
    }
  }
}
