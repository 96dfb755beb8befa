using System;
using System.Collections.Generic;
using TellaLin.Dao.Core;
using TellaLin.Dao.Settings;

namespace TellaLin.Dao.Users
{
    /// <summary>
    /// User account together with the per-user defaults used for summaries and work models.
    /// </summary>
    public interface IUser : IAuditEntity, IEntity
    {
        /// <summary>
        /// The user's ID
        /// </summary>
        Guid UserId { get; set; }

        /// <summary>
        /// The user's LogonName to login to database
        /// </summary>
        string LogonName { get; set; }

        /// <summary>
        /// The user's rights in this database
        /// </summary>
        UserRights Rights { get; set; }

        /// <summary>
        /// The cut mode for overtime in MonthlySummary table
        /// </summary>
        OvertimeCutMode DefaultOvertimeCutMode { get; set; }

        /// <summary>
        /// Whether overtime should be cut or not
        /// </summary>
        bool DefaultIsOvertimeCut { get; set; }

        /// <summary>
        /// Whether overtime should be paid or not
        /// </summary>
        bool DefaultIsOvertimePaid { get; set; }
        
        /// <summary>
        /// The daily start point of work
        /// </summary>
        DateTime DefaultBeginOfWork { get; set; }

        /// <summary>
        /// The user is a self-employment
        /// </summary>
        bool SelfEmployed { get; set; }

        /// <summary>
        /// The user is employment
        /// </summary>
        bool Employed { get; set; }

        /// <summary>
        /// The amount of previous overtime in hours
        /// </summary>
        double PreviousOvertime { get; set; }

        /// <summary>
        /// The amount of previous sickdays in hours
        /// </summary>
        double PreviousSickdays { get; set; }

        /// <summary>
        /// The user's name to identify
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// SaveAsName has no setter, so it cannot be assigned through this interface.
        /// </summary>
        string SaveAsName { get; }
        /// <summary>
        /// These defaults share their names with ISummary members, minus the Default prefix, as do
        /// the overtime defaults above.
        /// </summary>
        double DefaultChargingJourneyTime { get; set; }
        Guid DefaultDistrictId { get; set; }
        Guid DefaultCountryId { get; set; }
        int DefaultAnnualVacation { get; set; }
        double DefaultMaximumOvertime { get; set; }
        double DefaultRemainingLeaveAsDays { get; set; }
        
        /// <summary>
        /// Password encrypted with a MD5 hash algorithm
        /// </summary>
        string Md5PassHash { get; set; }

        /// <summary>
        /// The workingdays per week by the user
        /// </summary>
        List<IWorkModel> WorkModels { get; set; }

        /// <summary>
        /// DefaultWorkModel is held apart from the WorkModels list. Nothing here requires it to be
        /// one of the list's entries.
        /// </summary>
        IWorkModel DefaultWorkModel { get; set; }

        /// <summary>
        /// Both settings objects are exposed only as interfaces from TellaLin.Dao.Settings.
        /// </summary>
        ITpWatcherSettings WatcherSettings { get; set; }
        ITpClientSettings ClientSettings { get; set; }
    }
}
