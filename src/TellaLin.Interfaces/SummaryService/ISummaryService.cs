using System;
using System.Collections.Generic;
using TellaLin.Dao;
using TellaLin.Dao.Users;

namespace TellaLin.Interfaces.SummaryService
{
    /// <summary>
    /// Monthly and daily summaries of the users' time entries.
    /// </summary>
    public interface ISummaryService
    {
        /// <summary>
        /// All summaries the search selects, in the same form LoadSummary gives for one month.
        /// </summary>
        List<ISummary> SearchSummaries(ITellaLinConnection connection, ISummarySearch search);

        /// <summary>
        /// The summary of a user's month, or null when the user is unknown.
        /// </summary>
        ISummary LoadSummary(ITellaLinConnection connection, Guid userId, int month, int year);

        /// <summary>
        /// Day by day for one user from start to end, unlike the monthly ISummary.
        /// </summary>
        List<IDailyBasedSummary> LoadDailySummary(ITellaLinConnection connection, Guid userId, DateTime start, DateTime end);
    }
}
