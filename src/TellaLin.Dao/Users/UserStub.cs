/*
 * Serializable user record on AuditEntityStub implementing IUser: logon identity, rights,
 * overtime, leave and sickness defaults, default country and district ids, and a password hash
 * string. It also holds a list of work models, a default work model, and watcher and client
 * settings. These contained objects are exposed twice. Public members use the concrete stub types
 * and store what they get. Explicit IUser members use interfaces, and their setters for single
 * objects pass values through Clone so the fields keep stub types. UserId is an alias for the
 * entity Id, and the static GetSaveAsName is shared with UserLogonViewStub.
 */
#region

using System;
using System.Collections.Generic;
using PrilaVia.Data.Util;
using PrilaVia.Utils;
using TellaLin.Dao.Core;
using TellaLin.Dao.Settings;

#endregion

namespace TellaLin.Dao.Users
{
    [Serializable]
    public class UserStub : AuditEntityStub, IUser {
        private string logonName;
        private UserRights rights;
        private bool defaultIsOvertimeCut;
        private bool defaultIsOvertimePaid;
        private DateTime defaultBeginOfWork;
        private bool selfEmployed;
        private bool employed;
        private double previousOvertime;
        private double previousSickdays;
        private string userName;
        private double defaultChargingJourneyTime;
        private Guid defaultDistrictId;
        private Guid defaultCountryId;
        private int defaultAnnualVacation;
        private double defaultMaximumOvertime;
        private double defaultRemainingLeaveAsDays;
        /// <summary>
        /// Stored exactly as given; this class neither computes nor compares the hash.
        /// </summary>
        private string md5PassHash;
        
        //containment
        private List<IWorkModel> workModels = new List<IWorkModel>();
        /// <summary>
        /// Default work model, kept apart from the workModels list; nothing here requires it to be
        /// one of the list's entries.
        /// </summary>
        private WorkModelStub defaultWorkModel;
        private TpWatcherSettingsStub  watcherSettings;
        private TpClientSettingsStub clientSettings;
        private OvertimeCutMode defaultOvertimeCutMode;

        #region Implementation of IUser

        /// <summary>
        /// Reads and writes the inherited Id, so setting UserId changes Id and the other way round.
        /// </summary>
        public Guid UserId {
            get { return Id; }
            set { Id = value; }
        }

        public string LogonName
        {
            get { return logonName; }
            set { logonName = value; }
        }

        public UserRights Rights
        {
            get { return rights; }
            set { rights = value; }
        }
        public bool DefaultIsOvertimeCut
        {
            get { return defaultIsOvertimeCut; }
            set { defaultIsOvertimeCut = value; }
        }

        public bool DefaultIsOvertimePaid
        {
            get { return defaultIsOvertimePaid; }
            set { defaultIsOvertimePaid = value; }
        }

        public DateTime DefaultBeginOfWork
        {
            get { return defaultBeginOfWork; }
            set { defaultBeginOfWork = value; }
        }

        public bool SelfEmployed
        {
            get { return selfEmployed; }
            set { selfEmployed = value; }
        }

        public bool Employed
        {
            get { return employed; }
            set { employed = value; }
        }

        public double PreviousOvertime
        {
            get { return previousOvertime; }
            set { previousOvertime = value; }
        }

        public double PreviousSickdays
        {
            get { return previousSickdays; }
            set { previousSickdays = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string SaveAsName { get { return GetSaveAsName(UserName, LogonName); } }
        /// <summary>
        /// Returns the logon name alone when userName is null or empty, otherwise "userName
        /// (logonName)"; e.g. "Support" and "sup1" give "Support (sup1)". An empty userName with a
        /// null logonName yields null, and a non-empty userName with a null logonName gives
        /// "Support ()".
        /// </summary>
        public static string GetSaveAsName(string userName, string logonName) {
            return string.IsNullOrEmpty(userName) ? logonName : userName + " (" + logonName + ")";
        }

        public double DefaultChargingJourneyTime
        {
            get { return defaultChargingJourneyTime; }
            set { defaultChargingJourneyTime = value; }
        }

        public Guid DefaultDistrictId
        {
            get { return defaultDistrictId; }
            set { defaultDistrictId = value; }
        }

        public Guid DefaultCountryId
        {
            get { return defaultCountryId; }
            set { defaultCountryId = value; }
        }

        public int DefaultAnnualVacation
        {
            get { return defaultAnnualVacation; }
            set { defaultAnnualVacation = value; }
        }

        public double DefaultMaximumOvertime
        {
            get { return defaultMaximumOvertime; }
            set { defaultMaximumOvertime = value; }
        }

        public double DefaultRemainingLeaveAsDays
        {
            get { return defaultRemainingLeaveAsDays; }
            set { defaultRemainingLeaveAsDays = value; }
        }

        public string Md5PassHash
        {
            get { return md5PassHash; }
            set { md5PassHash = value; }
        }

        /// <summary>
        /// The getter runs the list through ObjectHelper.CloneCollection and then ToArray, so each
        /// call returns a new WorkModelStub array, and adding or removing items in it leaves the
        /// list unchanged. The setter wraps the array in a ListAdapter and fills a new List from
        /// it, replacing the old list.
        /// </summary>
        public WorkModelStub[] WorkModels {
            get { return ObjectHelper.CloneCollection<WorkModelStub, IWorkModel>(workModels).ToArray(); }
            set { workModels = new List<IWorkModel>(new ListAdapter<IWorkModel>(value)); }
        }

        /// <summary>
        /// Stores the given instance as is, whereas the IUser setter below goes through Clone.
        /// </summary>
        public WorkModelStub DefaultWorkModel
        {
            get { return defaultWorkModel; }
            set { defaultWorkModel = value; }
        }

        public TpWatcherSettingsStub WatcherSettings
        {
            get { return watcherSettings; }
            set { watcherSettings = value; }
        }

        public TpClientSettingsStub  ClientSettings
        {
            get { return clientSettings; }
            set { clientSettings = value; }
        }

        /// <summary>
        /// Interface view of the same fields. IUser.WorkModels hands out and accepts the live list
        /// reference, unlike the public array property, so changes made through it alter this
        /// user's list directly.
        /// </summary>
        List<IWorkModel> IUser.WorkModels { get { return workModels; } set { workModels = value; } }
        /// <summary>
        /// These IUser setters pass the value through Clone&lt;stub, interface&gt; to obtain the
        /// concrete stub type the field is declared with; the getters return the stored field
        /// itself.
        /// </summary>
        IWorkModel IUser.DefaultWorkModel { get { return defaultWorkModel; } set { defaultWorkModel = value.Clone<WorkModelStub, IWorkModel>(); } }
        ITpWatcherSettings IUser.WatcherSettings { get { return watcherSettings; } set { watcherSettings = value.Clone<TpWatcherSettingsStub, ITpWatcherSettings>(); } }
        ITpClientSettings IUser.ClientSettings { get { return clientSettings; } set { clientSettings = value.Clone<TpClientSettingsStub, ITpClientSettings>(); } }


        /// <summary>
        /// Plain get/set over the stored OvertimeCutMode, with no link to DefaultIsOvertimeCut.
        /// </summary>
        public OvertimeCutMode DefaultOvertimeCutMode
        {
            get { return defaultOvertimeCutMode; }
            set { defaultOvertimeCutMode = value; }
        }

        #endregion
    }
}
