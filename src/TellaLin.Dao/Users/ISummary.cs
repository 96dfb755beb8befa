/*
 * Declares a user's time account for one Month and Year, with audit data from IAuditEntity, time
 * totals, totals up to a date, overtime handling settings and a locking state whose changes are
 * tracked.
 */
using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users
{
    public interface ISummary : IAuditEntity, IEntity
    {
        Guid UserId { get; set; }
        
        int Month { get; set; }
        
        int Year { get; set; }
        
        double EstimatedWorktime { get; set; }
        
        double Overtime { get; set; }

        double Breaktime { get; set; }

        double Drivetime { get; set; }

        double Sparetime { get; set; }

        double Worktime { get; set; }

        double TakenOvertime { get; set; }

        double Leave { get; set; }
        
        double LeaveAsDays { get; set; }
        
        double Sick { get; set; }

        double SickAsDays { get; set; }

        double SickAsDaysInYear { get; set; }

        double TotalOvertime { get; set; }

        bool Locked { get; set; }
        
        double WorktimeUntilDate { get; set; }
        
        double OvertimeUntilDate { get; set; }

        double EstimatedWorktimeUntilDate { get; set; }

        double TotalOvertimeUntilDate { get; set; }

        /// <summary>
        /// Date has no setter, so it cannot be assigned through this interface, unlike Month and
        /// Year.
        /// </summary>
        DateTime Date { get; }

        /// <summary>
        /// These overtime, district, country, vacation and journey-time members share names with
        /// IUser's Default-prefixed settings.
        /// </summary>
        OvertimeCutMode OvertimeCutMode { get; set; }

        bool IsOvertimePaid { get; set; }

        bool IsOvertimeCut { get; set; }

        double PaidOvertime { get; set; }

        double RemainingLeaveAsDaysInYear { get; set; }

        double LeaveAsDaysInYear { get; set; }

        double ChargingJourneyTime { get; set; }

        Guid DistrictId { get; set; }

        Guid CountryId { get; set; }

        int AnnualVacation { get; set; }

        double MaximumOvertime { get; set; }

        double RemainingLeaveAsDays { get; set; }

        /// <summary>
        /// OrgLocked is nullable, unlike Locked, so it can also hold no value.
        /// </summary>
        bool? OrgLocked { get; set; }

        /// <summary>
        /// LockingChanged is read-only here, and ResetLockingChange is the only member declared to
        /// act on it.
        /// </summary>
        bool LockingChanged { get; }

        void ResetLockingChange();
    }
}
