/*
 * Serializable description of one weekday in a work model: whether work is required, an optional
 * work time frame, an optional break window, and a stored estimated work time. Only the break
 * estimate is computed; everything else is plain get/set.
 */
#region

using System;
using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Users
{
    [Serializable]
    public class WorkdayStub : EntityStub, IWorkday {
        private bool hasToWork;
        private bool isTimeFrameDefined;

        private DateTime beginOfWork;
        private DateTime endOfWork;
        private bool isBreakDefined;

        private DateTime beginOfBreak;
        private DateTime endOfBreak;

        public bool HasToWork
        {
            get { return hasToWork; }
            set { hasToWork = value; }
        }

        public bool IsTimeFrameDefined
        {
            get { return isTimeFrameDefined; }
            set { isTimeFrameDefined = value; }
        }

        public DateTime BeginOfWork
        {
            get { return beginOfWork; }
            set { beginOfWork = value; }
        }

        public DateTime EndOfWork
        {
            get { return endOfWork; }
            set { endOfWork = value; }
        }

        public bool IsBreakDefined
        {
            get { return isBreakDefined; }
            set { isBreakDefined = value; }
        }

        public DateTime BeginOfBreak
        {
            get { return beginOfBreak; }
            set { beginOfBreak = value; }
        }

        public DateTime EndOfBreak
        {
            get { return endOfBreak; }
            set { endOfBreak = value; }
        }

        #region Implementation of IWorkday

        /// <summary>
        /// Stored value, not derived from BeginOfWork and EndOfWork.
        /// </summary>
        private double estimatedWorkTime;
    
        public double EstimatedWorkTime
        {
            get { return estimatedWorkTime; }
            set { estimatedWorkTime = value; }
        }

        public double EstimatedBreakTime { get { return GetEstimatedBreakTime(this); } }

        /// <summary>
        /// Returns 0 unless both IsBreakDefined and HasToWork are true. Otherwise it returns
        /// EndOfBreak minus BeginOfBreak in ticks, converted to hours; e.g. 12:00 to 12:45 gives
        /// 0.75. The date parts count too, so both times need the same date, and an end before the
        /// begin gives a negative value.
        /// </summary>
        public static double GetEstimatedBreakTime(IWorkday workday) {
            if (!workday.IsBreakDefined || !workday.HasToWork) return 0;
            var timeSpan = new TimeSpan(workday.EndOfBreak.Ticks - workday.BeginOfBreak.Ticks);
            return timeSpan.TotalHours;
        }
        #endregion
    }
}
