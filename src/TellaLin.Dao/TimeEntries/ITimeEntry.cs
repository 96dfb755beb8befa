using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.TimeEntries
{
    /// <summary>
    /// Tellalin time entry
    /// </summary>
    public interface ITimeEntry : IAuditEntity, IEntity, IComparable<ITimeEntry>
    {
        /// <summary>
        /// The Id of the logon entry
        /// </summary>
        Guid TimeEntryId { get; }

        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>The user id.</value>
        Guid UserId { get; set; }

        /// <summary>
        /// Gets or sets the project id.
        /// </summary>
        /// <value>The project id.</value>
        Guid ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the is paid.
        /// </summary>
        /// <value>The is paid.</value>
        bool IsPaid { get; set; }

        /// <summary>
        /// Gets or sets the worked time, the duration between login and logoff
        /// </summary>
        /// <value>The work time100.</value>
        double WorkTime100 { get; set; }
        
        /// <summary>
        /// Gets or sets the log on time.
        /// </summary>
        /// <value>The log on time.</value>
        DateTime LogonTime { get; set; }

        /// <summary>
        /// Gets the the LogonTime in a decimal representation. 
        /// </summary>
        double LogonTime100 { get; }

        /// <summary>
        /// Gets the logon date.
        /// </summary>
        /// <value>The logon date.</value>
        DateTime LogonDate { get; }
        
        /// <summary>
        /// Gets or sets the log off time.
        /// </summary>
        /// <value>The log off time.</value>
        DateTime LogoffTime { get; set; }

        /// <summary>
        /// Gets the the LogoffTime in a decimal representation. 
        /// </summary>
        double LogoffTime100 { get; }

        /// <summary>
        /// Gets the log off date.
        /// </summary>
        /// <value>The log off date.</value>
        DateTime LogoffDate { get; }
        

        /// <summary>
        /// Gets or sets the entry type
        /// </summary>
        /// <value>The entry type.</value>
        TimeEntryType Usage { get; set; }

        /// <summary>
        /// TimeEntryType has eight members, and there is no flag here for OfficialBankHoliday or
        /// Weekend.
        /// </summary>
        bool IsWorkTime { get; }
        bool IsTakeOvertime { get; }
        bool IsBankHoliday { get; }
        bool IsSickness { get; }
        bool IsLeave { get; }
        bool IsDrivingTime { get; }

        /// <summary>
        /// Gets or sets the break time.
        /// </summary>
        /// <value>The break time.</value>
        double BreakTime100 { get; set; }
                
        /// <summary>
        /// Gets the break time.
        /// </summary>
        /// <value>The break time.</value>
        DateTime BreakTime { get; }

        /// <summary>
        /// Duration of the tellalin in decimal
        /// </summary>
        double Duration100 { get; }

        /// <summary>
        /// Duration of the tellalin in a time span
        /// </summary>
        TimeSpan DurationTimeSpan { get; }
        
        /// <summary>
        /// Gets or sets the duration in day.
        /// </summary>
        /// <value>The duration in day.</value>
        double DurationAsDay { get; set; }

        /// <summary>
        /// Leave, sickness, driving time and taken overtime each come in three read-only forms:
        /// AsDays, a 100 value in the decimal notation of ViewingSystem.System100, and a TimeSpan.
        /// Only DurationAsDay among the day values is settable.
        /// </summary>
        double LeaveAsDays { get; }
        double Leave100 { get; }
        TimeSpan Leave { get; }

        double SickAsDays { get; }
        double Sick100 { get; }
        TimeSpan Sick { get; }

        double DrivingTimeAsDays { get; }
        double DrivingTime100 { get; }
        TimeSpan DrivingTime { get; }

        double TakenOvertimeAsDays { get; }
        double TakenOvertime100 { get; }
        TimeSpan TakenOvertime { get; }

        /// <summary>
        /// Gets the worktime
        /// </summary>
        TimeSpan Worktime { get; }

        /// <summary>
        /// Gets the count of days between logon and logoff.
        /// </summary>
        /// <value>The days.</value>
        int Days { get; }

        /// <summary>
        /// LogonDate and LogoffDate have no setters, so their dates are changed through these two
        /// methods.
        /// </summary>
        void SetLogonDate(DateTime logonDate);
        void SetLogoffDate(DateTime logoffDate);

        /// <summary>
        /// The names are stored on the entry beside the UserId and ProjectId fields.
        /// </summary>
        string LogonName { get; set; }
        string ProjectName { get; set; }

        bool IsVirtual { get; set; }

        /// <summary>
        /// Colors are held as long, with the same names and types as TextColor and BackgroundColor
        /// on IProject.
        /// </summary>
        long TextColor { get; set; }
        long BackgroundColor { get; set; }
    }    
}
