/*
 * Turns a time entry filter into a parameterised WHERE clause, adding one condition and its
 * positional arguments for each set field, and reads the matching rows ordered by logon time.
 * GetTimeEntryRange folds that result into one logon-to-logoff span per user.
 */
using System;
using System.Collections.Generic;
using TellaLin.Dao;
using TellaLin.Dao.Projects;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using TellaLin.Interfaces.TimeEntryService;

namespace TellaLin.Facade
{
  /// <summary>
  /// Searches the time entries of a database.
  /// </summary>
  public class TimeEntryService : ITimeEntryService
  {
    /// <summary>
    /// The entries that begin in the filter's range (from LogonTime to the whole day of LogoffTime; an unset bound is open),
    /// of its user, of its filtered users and projects, and of its payment, ordered by logon time.
    /// </summary>
    public List<ITimeEntry> SearchTimeEntries(ITellaLinConnection connection, ITimeEntryFilter filter) {
      // "1 = 1" keeps the AND-joined clause valid when no field is set, in which case every entry
      // is read.
      List<string> where = new List<string> { "1 = 1" };
      // Arguments are added in the same order as their conditions, so they line up with the ?
      // placeholders in the joined clause.
      List<object> args = new List<object>();
      if (filter.LogonTime != DateTime.MinValue) {
        where.Add("`LogonTime` >= ?");
        args.Add(filter.LogonTime.Date);
      }
      if (filter.LogoffTime != DateTime.MinValue) {
        where.Add("`LogonTime` < ?");
        // The bound is the midnight after LogoffTime's date and is exclusive, so with LogoffTime
        // at any hour of day D, an entry logged on at 23:59 of D is still found.
        args.Add(filter.LogoffTime.Date.AddDays(1));
      }
      if (filter.UserId != Guid.Empty) {
        where.Add("`UserId` = ?");
        args.Add(filter.UserId);
      }
      if (filter.Payment != TimeEntrySearchPayment.SearchAllEntries) {
        where.Add("`IsPaid` = ?");
        args.Add(filter.Payment == TimeEntrySearchPayment.PaidEntries);
      }
      if (filter.FilterUsers && filter.FilteredUsers != null) {
        where.Add(In("UserId", filter.FilteredUsers.ConvertAll(u => (object)u.Id), args));
      }
      if (filter.FilterProjects && filter.FilteredProjects != null) {
        where.Add(In("ProjectId", filter.FilteredProjects.ConvertAll(p => (object)p.Id), args));
      }
      List<ITimeEntry> entries = new List<ITimeEntry>();
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        foreach (Dictionary<string, object> row in Schema.TimeEntry.Select(session, string.Join(" AND ", where.ToArray()) + " ORDER BY `LogonTime`", args.ToArray())) {
          entries.Add(Schema.TimeEntry.Read<TimeEntryStub>(row));
        }
      }
      return entries;
    }

    public List<ITimeEntryRangeProjection> GetTimeEntryRange(ITellaLinConnection connection, ITimeEntryFilter filter) {
      List<ITimeEntryRangeProjection> ranges = new List<ITimeEntryRangeProjection>();
      foreach (ITimeEntry entry in SearchTimeEntries(connection, filter)) {
        ITimeEntryRangeProjection range = ranges.Find(r => r.UserId == entry.UserId);
        if (range == null) {
          // The entries come in logon order, so a user's first entry holds the earliest logon;
          // later entries can only push the logoff later.
          ranges.Add(new TimeEntryRangeProjectionStub { UserId = entry.UserId, LogonTime = entry.LogonTime, LogoffTime = entry.LogoffTime });
        } else if (entry.LogoffTime > range.LogoffTime) {
          range.LogoffTime = entry.LogoffTime;
        }
      }
      return ranges;
    }

    private static string In(string column, List<object> values, List<object> args) {
      args.AddRange(values);
      // An empty list gives "1 = 0", which matches nothing and avoids an invalid "IN ()". The
      // values go into args before the clause is returned, which keeps placeholders and arguments
      // aligned.
      return values.Count == 0 ? "1 = 0" : "`" + column + "` IN (" + string.Join(", ", values.ConvertAll(v => "?").ToArray()) + ")";
    }
  }
}
