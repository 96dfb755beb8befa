#region

using System;
using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.TimeEntries
{
    /// <summary>
    /// Tellalin time entry
    /// </summary>
    public interface IActiveTimeEntry : ITimeEntry, IAuditEntity, IEntity, IComparable<ITimeEntry>
    {
        /// <summary>
        /// Gets or sets the start break time.
        /// </summary>
        /// <value>The start break time.</value>
        DateTime BreakStartTime { get; set; }

        /// <summary>
        /// Gets or sets the end break time.
        /// </summary>
        /// <value>The end break time.</value>
        DateTime BreakEndTime { get; set; }

        /// <summary>
        /// Gets the current worktime, uptodate
        /// </summary>
        double CurrentWorktime100 { get; }
    }
}
