#region

using System;
using System.Collections.Generic;
using TellaLin.Dao.Core;
using PrilaVia.Utils;
using TellaLin.Dao.Projects;
using TellaLin.Dao.Users;

#endregion

namespace TellaLin.Dao.TimeEntries
{
    /// <summary>
    /// Time entry filter for searching time entries
    /// </summary>
    public interface ITimeEntryFilter : IPagingContext {   

        /// <summary>
        /// Gets or sets the logoff time.
        /// </summary>
        /// <value>The end date time.</value>
        DateTime LogoffTime { get; set; }

        /// <summary>
        /// Gets or sets the logon time.
        /// </summary>
        /// <value>The start date time.</value>
        DateTime LogonTime{ get; set; }

        /// <summary>
        /// Gets/ Sets the confidentiality.
        /// </summary>
        /// <value>The confidentiality.</value>
        Confidentiality Confidentiality { get; set; }

        /// <summary>
        /// Gets or sets the report title.
        /// </summary>
        /// <value>The report title.</value>
        string ReportTitle { get; set; }

        /// <summary>
        /// Gets or sets the payment.
        /// </summary>
        /// <value>The payment.</value>
        TimeEntrySearchPayment Payment { get; set; }

        /// <summary>
        /// Gets or sets the time frame.
        /// </summary>
        /// <value>The time frame.</value>
        TimeEntrySearchTimeFrame TimeFrame { get; set; }

        /// <summary>
        /// Gets/ Sets the selected projects.
        /// </summary>
        /// <value>The filtered projects.</value>
        List<IProject> FilteredProjects { get; set; }

        /// <summary>
        /// Gets/ Sets the selected users.
        /// </summary>
        /// <value>The filtered users.</value>
        List<IUser> FilteredUsers { get; set; }

        /// <summary>
        /// Each flag stands beside a list, FilteredProjects or FilteredUsers. Flag and list are set
        /// independently of each other.
        /// </summary>
        bool FilterProjects { get; set; }
        bool FilterUsers { get; set; }

        /// <summary>
        /// ITpClientSettings also has a ShowWeekends property; that one and this one are separate
        /// properties.
        /// </summary>
        bool ShowPublicHolidays { get; set; }
        bool ShowWeekends { get; set; }

        /// <summary>
        /// A single UserId and ProjectId, held in addition to the FilteredUsers and
        /// FilteredProjects lists above.
        /// </summary>
        Guid UserId { get; set; }
        Guid ProjectId { get; set; }
        /// <summary>
        /// Takes any ITimeEntryFilter implementation as the source.
        /// </summary>
        void CopyFrom(ITimeEntryFilter filter);
    }
}
