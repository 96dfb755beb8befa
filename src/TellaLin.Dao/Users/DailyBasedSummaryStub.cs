/*
 * Holds one user's figures for a single day as a serializable entity: a user id, a date and six
 * double totals, each stored and returned unchanged, with no derived values and no checks between
 * them.
 */
using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users
{
    /// <summary>
    /// This class represents a daily summary stored as a database entity.
    /// </summary>
    /// <remarks>Implementations of <see cref="IEntity"/> may never have any public fields. Make use of C# properties.</remarks>
    [Serializable]
    public class DailyBasedSummaryStub : EntityStub, IDailyBasedSummary
    {

        private Guid userId;
        public Guid UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// The setter keeps any time-of-day part of the value and nothing truncates it to midnight,
        /// so two values for the same day with different times are stored as different dates.
        /// </summary>
        private DateTime date;
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// No setter in this class clamps or rounds, so a negative or fractional value is kept
        /// exactly as assigned.
        /// </summary>
        private double estimatedWorktime;
        public double EstimatedWorktime
        {
            get { return estimatedWorktime; }
            set { estimatedWorktime = value; }
        }

        private double worktime;
        public double Worktime
        {
            get { return worktime; }
            set { worktime = value; }
        }

        private double overtime;
        public double Overtime
        {
            get { return overtime; }
            set { overtime = value; }
        }

        private double sick;
        public double Sick
        {
            get { return sick; }
            set { sick = value; }
        }

        private double takenOvertime;
        public double TakenOvertime
        {
            get { return takenOvertime; }
            set { takenOvertime = value; }
        }

        private double leave;
        public double Leave
        {
            get { return leave; }
            set { leave = value; }
        }
    }
}
