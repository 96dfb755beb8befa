using System.Collections.Generic;
using TellaLin.Dao;
using TellaLin.Dao.TimeEntries;

namespace TellaLin.Interfaces.TimeEntryService
{
    public interface ITimeEntryService
    {
        /// <summary>
        /// All entries the filter selects; GetTimeEntryRange reduces the same selection to one
        /// range per user.
        /// </summary>
        List<ITimeEntry> SearchTimeEntries(ITellaLinConnection connection, ITimeEntryFilter filter);

        /// <summary>
        /// Per user, the first logon and the last logoff of the entries the filter selects.
        /// </summary>
        List<ITimeEntryRangeProjection> GetTimeEntryRange(ITellaLinConnection connection, ITimeEntryFilter filter);
    }
}
