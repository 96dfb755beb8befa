using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users
{
    /// <summary>
    /// Settings for one weekday of an IWorkModel. Each begin and end pair has its own flag,
    /// IsTimeFrameDefined or IsBreakDefined, that marks it as defined. EstimatedBreakTime has no
    /// setter, so it cannot be assigned through this interface.
    /// </summary>
    public interface IWorkday : IEntity
    {
        /// <summary>
        /// User has to work at this day
        /// </summary>
        bool HasToWork { get; set; }
        /// <summary>
        /// Timeframe for work time is defined
        /// </summary>
        bool IsTimeFrameDefined { get; set; }
        /// <summary>
        /// The daily start point of work
        /// </summary>
        DateTime BeginOfWork { get; set; }
        /// <summary>
        /// The daily end of work
        /// </summary>
        DateTime EndOfWork { get; set; }
        /// <summary>
        /// Timeframe for break time is defined
        /// </summary>
        bool IsBreakDefined { get; set; }
        /// <summary>
        /// The daily start point of break
        /// </summary>
        DateTime BeginOfBreak { get; set; }
        /// <summary>
        /// The daily end point of break
        /// </summary>
        DateTime EndOfBreak { get; set; }
        /// <summary>
        /// The estimated work time without breaktimes
        /// </summary>
        double EstimatedWorkTime { get; set; }
        /// <summary>
        /// The estimated break time without worktimes
        /// </summary>
        double EstimatedBreakTime { get; }
    }
}
