/*
 * Holds one user's summary for a month and year as a serializable audited entity, mostly plain
 * stored figures with no checks between them. Only two members derive anything: Date builds the
 * first day of the month from Year and Month, and Locked works with OrgLocked to track whether the
 * lock state differs from a baseline. The first assignment to Locked while OrgLocked is null
 * captures that value as the baseline, LockingChanged reports a difference from it, and
 * ResetLockingChange adopts the current state as the new baseline.
 */
using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users
{
    /// <summary>
    /// This class represents a monthly summary stored as a database entity.
    /// </summary>
    /// <remarks>Implementations of <see cref="IEntity"/> may never have any public fields. Make use of C# properties.</remarks>
    [Serializable]
    public class SummaryStub : AuditEntityStub, ISummary
    {

        private Guid userId;
        public Guid UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        /// <summary>
        /// Month needs to be 1 to 12 because Date passes it straight to the DateTime constructor,
        /// and nothing here checks it on assignment.
        /// </summary>
        private int month;
        public int Month
        {
            get { return month; }
            set { month = value; }
        }

        private int year;
        public int Year
        {
            get { return year; }
            set { year = value; }
        }

        /// <summary>
        /// No setter here validates, rounds or relates one figure to another, so totals such as
        /// TotalOvertime are only as consistent as whatever assigns them.
        /// </summary>
        private double estimatedWorktime;
        public double EstimatedWorktime
        {
            get { return estimatedWorktime; }
            set { estimatedWorktime = value; }
        }

        private double overtime;
        public double Overtime
        {
            get { return overtime; }
            set { overtime = value; }
        }

        private double breaktime;
        public double Breaktime
        {
            get { return breaktime; }
            set { breaktime = value; }
        }

        private double drivetime;
        public double Drivetime
        {
            get { return drivetime; }
            set { drivetime = value; }
        }

        private double sparetime;
        public double Sparetime
        {
            get { return sparetime; }
            set { sparetime = value; }
        }

        private double worktime;
        public double Worktime
        {
            get { return worktime; }
            set { worktime = value; }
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

        private double leaveAsDays;
        public double LeaveAsDays
        {
            get { return leaveAsDays; }
            set { leaveAsDays = value; }
        }

        private double sick;
        public double Sick
        {
            get { return sick; }
            set { sick = value; }
        }

        private double sickAsDays;
        public double SickAsDays
        {
            get { return sickAsDays; }
            set { sickAsDays = value; }
        }

        private double sickAsDaysInYear;
        public double SickAsDaysInYear
        {
            get { return sickAsDaysInYear; }
            set { sickAsDaysInYear = value; }
        }

        private double totalOvertime;
        public double TotalOvertime
        {
            get { return totalOvertime; }
            set { totalOvertime = value; }
        }

        private bool locked;
        public bool Locked
        {
            get { return locked; }
            set 
            {
                locked = value;

                // Only the first assignment while OrgLocked is null records a baseline, and later
                // assignments change Locked alone. Example: on a new object, Locked = false sets
                // OrgLocked to false, and a following Locked = true leaves OrgLocked false, so
                // LockingChanged becomes true.
                if(!this.OrgLocked.HasValue)
                    this.OrgLocked = locked;
            
            }
        }

        private double worktimeUntilDate;
        public double WorktimeUntilDate
        {
            get { return worktimeUntilDate; }
            set { worktimeUntilDate = value; }
        }

        private double overtimeUntilDate;
        public double OvertimeUntilDate
        {
            get { return overtimeUntilDate; }
            set { overtimeUntilDate = value; }
        }

        private double estimatedWorktimeUntilDate;
        public double EstimatedWorktimeUntilDate
        {
            get { return estimatedWorktimeUntilDate; }
            set { estimatedWorktimeUntilDate = value; }
        }

        private double totalOvertimeUntilDate;
        public double TotalOvertimeUntilDate
        {
            get { return totalOvertimeUntilDate; }
            set { totalOvertimeUntilDate = value; }
        }

        /// <summary>
        /// Represents <see cref="Summary.Year"/> and <see cref="Summary.Month"/> as <see cref="DateTime"/> so that it can be used
        /// for calculations. Day is always the 1st day in the month.
        /// </summary>
        public DateTime Date
        {
            // Month 3 gives the 1st of March of Year at midnight. On a new object Year and Month
            // are both 0, so reading Date throws ArgumentOutOfRangeException until both hold valid
            // values.
            get { return new DateTime(this.Year, this.Month, 1); }
        }

        private bool isOvertimePaid;
        public bool IsOvertimePaid
        {
            get { return isOvertimePaid; }
            set { isOvertimePaid = value; }
        }

        private OvertimeCutMode overtimeCutMode;
        public OvertimeCutMode OvertimeCutMode
        {
            get { return overtimeCutMode; }
            set { overtimeCutMode = value; }
        }

        private bool isOvertimeCut;
        public bool IsOvertimeCut
        {
            get { return isOvertimeCut; }
            set { isOvertimeCut = value; }
        }

        private double paidOvertime;
        public double PaidOvertime
        {
            get { return paidOvertime; }
            set { paidOvertime = value; }
        }

        private double remainingLeaveAsDaysInYear;
        public double RemainingLeaveAsDaysInYear
        {
            get { return remainingLeaveAsDaysInYear; }
            set { remainingLeaveAsDaysInYear = value; }
        }

        private double leaveAsDaysInYear;
        public double LeaveAsDaysInYear
        {
            get { return leaveAsDaysInYear; }
            set { leaveAsDaysInYear = value; }
        }

        private double chargingJourneyTime;
        public double ChargingJourneyTime
        {
            get { return chargingJourneyTime; }
            set { chargingJourneyTime = value; }
        }


        private Guid districtId;
        public Guid DistrictId
        {
            get { return districtId; }
            set { districtId = value; }
        }

        private Guid countryId;
        public Guid CountryId
        {
            get { return countryId; }
            set { countryId = value; }
        }

        /// <summary>
        /// Stored as a whole number, unlike the double leave figures such as LeaveAsDays and
        /// RemainingLeaveAsDays, so it cannot hold fractional days.
        /// </summary>
        private int annualVacation;
        public int AnnualVacation
        {
            get { return annualVacation; }
            set { annualVacation = value; }
        }

        private double maximumOvertime;
        public double MaximumOvertime
        {
            get { return maximumOvertime; }
            set { maximumOvertime = value; }
        }

        private double remainingLeaveAsDays;
        public double RemainingLeaveAsDays
        {
            get { return remainingLeaveAsDays; }
            set { remainingLeaveAsDays = value; }
        }

        /// <summary>
        /// Null means no baseline has been captured yet. The Locked setter fills it once, and
        /// assigning null here makes the next Locked assignment capture a fresh baseline.
        /// </summary>
        private bool? orgLocked;
        public bool? OrgLocked
        {
            get { return orgLocked; }
            set { orgLocked = value; }
        }

        /// <summary>
        /// Always true if <see cref="Locked"/> and <see cref="OrgLocked"/> are no longer the same
        /// or true if <see cref="OrgLocked"/> is <c>null</c>.
        /// </summary>
        /// <remarks>If true you have to sync the summaries.</remarks>
        public bool LockingChanged
        {
            // The comparison lifts Locked to bool?, so it is already true when OrgLocked is null,
            // and the HasValue test states that case explicitly. Example: Locked true with
            // OrgLocked false gives true, and both true gives false.
            get { return ((this.Locked != this.OrgLocked) || !this.OrgLocked.HasValue); }
        }

        /// <summary>
        /// Makes the current Locked value the baseline, so LockingChanged returns false until
        /// Locked is assigned a different value; on an object whose Locked was never assigned this
        /// records false, where LockingChanged would otherwise stay true.
        /// </summary>
        public void ResetLockingChange()
        {
            this.OrgLocked = this.Locked;
        }
    }
}
