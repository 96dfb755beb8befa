#region

using System;

#endregion

namespace TellaLin.Dao.Enums
{
    /// <summary>
    /// Logging state of the tellalin entry
    /// </summary>
    [Serializable]
    public enum TimeEntryLoggingState
    {
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined,

        /// <summary>
        /// No entry logged
        /// </summary>
        NoActiveEntry,

        /// <summary>
        /// Work time is loogged
        /// </summary>
        WorkTimeLogging,

        /// <summary>
        /// Break time is logged
        /// </summary>
        BreakTimeLogging,
    }
}
