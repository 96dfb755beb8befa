using System;
using System.Collections.Generic;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users
{
    /// <summary>
    /// Only AllEntries and UserDefined have fixed numbers. The later members count on from 1
    /// (CurrentMonth = 2 … Last6Month = 7), so inserting or reordering a member renumbers every
    /// member after it.
    /// </summary>
    public enum TimeFrameFiltering
    {
        AllEntries = 0,
        UserDefined = 1,
        CurrentMonth,
        CurrentYear,
        PreviousMonth,
        PreviousYear,
        Last3Month,
        Last6Month,
    }
    
    public interface ISummarySearch : ISearchCriteria
    {
        /// <summary>
        /// Defines the filtering mode for users.
        /// </summary>
        UserFiltering UserFiltering { get; set; }

        /// <summary>
        /// Defines the filtering mode for reporting time.
        /// </summary>
        TimeFrameFiltering TimeFrameFiltering { get; set; }

        /// <summary>
        /// List of users to filter when UserFiltering = SelfDefined.
        /// </summary>
        List<Guid> FilterUsers { get; set; }

        /// <summary>
        /// Nothing here requires StartReporting to come before EndReporting. An unset value is
        /// DateTime.MinValue.
        /// </summary>
        DateTime StartReporting { get; set; }
        DateTime EndReporting { get; set; }

        /// <summary>
        /// The user to report on when UserFiltering = CurrentUser.
        /// </summary>
        Guid UserId { get; set; }
    }
}
