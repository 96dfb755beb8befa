/*
 * Serializable summary search criteria on SearchCriteriaStub: plain get/set properties for a user
 * filtering mode, a time frame mode, a list of user ids, a reporting start and end, and a user id.
 * No property validates or derives anything, so nothing checks that StartReporting comes before
 * EndReporting.
 */
#region

using System;
using System.Collections.Generic;
using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Users
{
    [Serializable]
    public class SummarySearchStub : SearchCriteriaStub, ISummarySearch {
        private UserFiltering userFiltering;
        private TimeFrameFiltering timeFrameFiltering;
        /// <summary>
        /// Null until FilterUsers is set; the setter stores the caller's list reference, so later
        /// changes to that list show up here.
        /// </summary>
        private List<Guid> filterUsers;
        /// <summary>
        /// Unset reporting dates stay DateTime.MinValue and an unset userId stays Guid.Empty.
        /// </summary>
        private DateTime startReporting;
        private DateTime endReporting;
        private Guid userId;

        public UserFiltering UserFiltering {
            get { return userFiltering; }
            set { userFiltering = value; }
        }

        public TimeFrameFiltering TimeFrameFiltering {
            get { return timeFrameFiltering; }
            set { timeFrameFiltering = value; }
        }

        public List<Guid> FilterUsers {
            get { return filterUsers; }
            set { filterUsers = value; }
        }

        public DateTime StartReporting {
            get { return startReporting; }
            set { startReporting = value; }
        }

        public DateTime EndReporting {
            get { return endReporting; }
            set { endReporting = value; }
        }

        public Guid UserId {
            get { return userId; }
            set { userId = value; }
        }
    }
}
