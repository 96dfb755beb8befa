using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PrilaVia.Data.Util;
using PrilaVia.Utils;
using TellaLin.Dao.Core;
using TellaLin.Dao.Projects;
using TellaLin.Dao.Settings;
using TellaLin.Dao.Users;

namespace TellaLin.Dao.TimeEntries
{
    /// <summary>
    /// This class represents a time entry stored as a database entity.
    /// </summary>
    /// <remarks>Implementations of <see cref="IEntity"/> may never have any public fields. Make use of C# properties.</remarks>
    [Serializable]
    public class TimeEntryStub : AuditEntityStub, ITimeEntry
    {
        /// <summary>
        /// Gets the id of the <see cref="TimeEntry"/> object.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public Guid TimeEntryId
        {
            // Alias of the inherited Id, kept out of XML and SOAP serialization. The other
            // XmlIgnore/SoapIgnore properties here are computed from stored values and are not
            // serialized either.
            get { return Id; }
        }

        private Guid userId;
        /// <summary>
        /// Gets or sets the UserId of the <see cref="TimeEntry"/> object.
        /// </summary>
        public Guid UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        /// <summary>
        /// Gets or sets the project id of the <see cref="TimeEntry"/> object.
        /// </summary>
        private Guid projectId;
        public Guid ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }
        private string logonName;
        public string LogonName
        {
            get { return logonName; }
            set { logonName = value; }
        }
        private string projectName;
        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        private DateTime logonTime;
        /// <summary>
        /// Gets or sets the logon time of the <see cref="TimeEntry"/> object.
        /// </summary>
        public DateTime LogonTime
        {
            get { return logonTime; }
            set { logonTime = value; }
        }
        /// <summary>
        /// Gets or sets the logon time of the <see cref="TimeEntry"/> object.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double LogonTime100
        {
            // Hours since midnight as a fraction, e.g. 08:45 gives 8.75.
            get { return LogonTime.TimeOfDay.TotalHours; }
            // Keeps the date and replaces the time of day. AddHours lets 25.5 roll over to 01:30
            // on the next day, and a negative value moves into the previous day.
            set { LogonTime = LogonTime.Date.AddHours(value); }
        }

        private DateTime logoffTime;
        /// <summary>
        /// Gets or sets the logoff time of the <see cref="TimeEntry"/> object.
        /// </summary>
        public DateTime LogoffTime
        {
            get { return logoffTime; }
            set { logoffTime = value; }
        }
        /// <summary>
        /// Gets or sets the logoff time of the <see cref="TimeEntry"/> object.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double LogoffTime100
        {
            // Same conversion as LogonTime100, applied to LogoffTime, including the roll-over for
            // values of 24 or more.
            get { return LogoffTime.TimeOfDay.TotalHours; }
            set { LogoffTime = LogoffTime.Date.AddHours(value); }
        }

        private string description;
        /// <summary>
        /// Gets or sets the description of the <see cref="TimeEntry"/> object.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private TimeEntryType usage;
        /// <summary>
        /// Gets or sets the usage of the <see cref="TimeEntry"/> object.
        /// </summary>
        public TimeEntryType Usage
        {
            get { return usage; }
            set { usage = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this is the in <see cref="ITimeEntry.Usage"/> <see cref="TimeEntryType.WorkTime"/> of a <see cref="TimeEntry"/>.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public bool IsWorkTime
        {
            get { return usage == TimeEntryType.WorkTime; }
            // Assigning false is ignored rather than clearing the usage; only true changes it. All
            // Is* flags read the single usage field, so setting one to true makes the others read
            // false.
            set
            {
                if (value)
                {
                    this.usage = TimeEntryType.WorkTime;
                }

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is a TakeOvertime of a <see cref="TimeEntry"/>.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public bool IsTakeOvertime
        {
            get { return usage == TimeEntryType.TakeOvertime; }
            set
            {
                if (value)
                {
                    this.usage = TimeEntryType.TakeOvertime;
                }
            }
        }

        [XmlIgnore, SoapIgnore]
        public bool IsBankHoliday
        {
            get { return usage == TimeEntryType.BankHoliday; }
            set
            {
                if (value)
                {
                    this.usage = TimeEntryType.BankHoliday;
                }
            }
        }

        [XmlIgnore, SoapIgnore]
        public bool IsSickness
        {
            get { return usage == TimeEntryType.Sickness; }
            set
            {
                if (value)
                {
                    this.usage = TimeEntryType.Sickness;
                }
            }
        }

        [XmlIgnore, SoapIgnore]
        public bool IsLeave
        {
            get { return usage == TimeEntryType.Leave; }
            set
            {
                if (value)
                {
                    this.usage = TimeEntryType.Leave;
                }
            }
        }

        [XmlIgnore, SoapIgnore]
        public bool IsDrivingTime
        {
            get { return usage == TimeEntryType.DrivingTime; }
            set
            {
                if (value)
                {
                    this.usage = TimeEntryType.DrivingTime;
                }
            }
        }

        private double breakTime100;
        /// <summary>
        /// Gets or sets the break time for the <see cref="TimeEntry.LogonTime"/> of the <see cref="TimeEntry"/> object.
        /// </summary>
        public double BreakTime100
        {
            get { return breakTime100; }
            set { breakTime100 = value; }
        }
        /// <summary>
        /// Gets or sets the break time for the <see cref="TimeEntry.LogonTime"/> of the <see cref="TimeEntry"/> object.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public DateTime BreakTime
        {
            get { return TimeHelper.ToDateTime(this.BreakTime100); }
            // Only the time of day is kept, so a break of 24 hours or more cannot be stored this
            // way; 01:30 becomes 1.5.
            set { this.BreakTime100 = value.TimeOfDay.TotalHours; }
        }
        /// <summary>
        /// Gets or sets the logon date of the <see cref="TimeEntry"/> object.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public DateTime LogonDate
        {
            get { return LogonTime.Date; }
            set
            {
                this.LogonTime = TimeHelper.MergeDateTime(value, this.LogonTime);
            }
        }
        /// <summary>
        /// Gets or sets the logoff date of the <see cref="TimeEntry"/> object.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public DateTime LogoffDate
        {
            get { return LogoffTime.Date; }
            set
            {
                this.LogoffTime = TimeHelper.MergeDateTime(value, this.LogoffTime);
            }
        }
        /// <summary>
        /// Returns the duration of the <see cref="TimeEntry"/> object in hours
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double Duration100
        {
            get
            {
                // A LogoffTime of DateTime.MinValue marks an open entry, which is measured up to
                // DateTime.Now, so the value grows between reads. Unlike
                // TimeEntryHelper.DurationTimeSpan, the result is not clamped and goes negative
                // when LogonTime lies after the end point.
                if (!LogoffTime.Equals(DateTime.MinValue))
                {
                    TimeSpan duration = LogoffTime - LogonTime;
                    return duration.TotalHours;
                }
                return (DateTime.Now - LogonTime).TotalHours;

            }
        }
        /// <summary>
        /// Returns the duration of the <see cref="TimeEntry"/> object as <see cref="TimeSpan"/>.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public TimeSpan DurationTimeSpan
        {
            // The helper clamps this to zero, unlike Duration100, which can be negative.
            get { return TimeEntryHelper.DurationTimeSpan(this); }
        }
        /// <summary>
        /// Gets the duration of the <see cref="TimeEntry"/> object as day(s).
        /// </summary>
        private double durationAsDay;

        /// <summary>
        /// Stored, not derived from the logon and logoff times. The *AsDays properties return this
        /// value unchanged, so it has to be set separately to agree with Duration100.
        /// </summary>
        public double DurationAsDay
        {
            get { return durationAsDay; }
            set { durationAsDay = value; }
        }

        private double workTime100;
        /// <summary>
        /// Gets the WorkTime as hours for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.WorkTime"/>; otherwise 0.
        /// </summary>
        public double WorkTime100
        {
            // Stored as given. Unlike Leave100 or Sick100, nothing here checks Usage, so a zero
            // for other usages has to come from whoever sets it.
            get { return workTime100; }
            set { workTime100 = value; }
        }
        /// <summary>
        /// Gets the account of the leave as day(s).
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double LeaveAsDays
        {
            get
            {
                // Other usages report 0, so summing this over mixed entries adds only leave days.
                if (!IsLeave)
                    return 0.0;
                return DurationAsDay;
            }
        }
        /// <summary>
        /// Gets the account of the leave as hours for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.Leave"/>; otherwise 0.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double Leave100
        {
            get
            {
                if (!IsLeave)
                    return 0.0;
                // An open leave entry reports hours up to now, through Duration100.
                return Duration100;
            }
        }
        /// <summary>
        /// Gets the account of the leave <see cref="TimeSpan"/> for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.Leave"/>; otherwise "00:00 h".
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public TimeSpan Leave
        {
            get { return TimeHelper.ToTimeSpan(this.Leave100); }
        }
        /// <summary>
        /// Gets the account of the sickness as day(s).
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double SickAsDays
        {
            get
            {
                if (!IsSickness)
                    return 0.0;
                return DurationAsDay;
            }
        }
        /// <summary>
        /// Gets the account of the sickness as hours for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.Sickness"/>; otherwise 0.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double Sick100
        {
            get
            {
                if (!IsSickness)
                    return 0.0;
                return Duration100;
            }
        }
        /// <summary>
        /// Gets the account of the sickness <see cref="TimeSpan"/> for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.Sickness"/>; otherwise "00:00 h".
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public TimeSpan Sick
        {
            get { return TimeHelper.ToTimeSpan(this.Sick100); }
        }
        /// <summary>
        /// Gets the account of the driving time as day(s).
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double DrivingTimeAsDays
        {
            get
            {
                if (!IsDrivingTime)
                    return 0.0;
                return DurationAsDay;
            }
        }
        /// <summary>
        /// Gets the account of the driving time as hours for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.DrivingTime"/>; otherwise 0.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double DrivingTime100
        {
            get
            {
                if (!IsDrivingTime)
                    return 0.0;
                return Duration100;
            }
        }
        /// <summary>
        /// Gets the account of the driving <see cref="TimeSpan"/> for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.DrivingTime"/>; otherwise "00:00 h".
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public TimeSpan DrivingTime
        {
            get { return TimeHelper.ToTimeSpan(this.DrivingTime100); }
        }
        /// <summary>
        /// Gets the account of the taken overtime as day(s).
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double TakenOvertimeAsDays
        {
            get
            {
                if (!IsTakeOvertime)
                    return 0.0;
                return DurationAsDay;
            }
        }
        /// <summary>
        /// Gets the account of the taken overtime as hours for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.TakeOvertime"/>; otherwise 0.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public double TakenOvertime100
        {
            get
            {
                if (!IsTakeOvertime)
                    return 0.0;
                return Duration100;
            }
        }
        /// <summary>
        /// Gets the account of the taken overtime <see cref="TimeSpan"/> for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.TakeOvertime"/>; otherwise "00:00 h".
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public TimeSpan TakenOvertime
        {
            get { return TimeHelper.ToTimeSpan(this.TakenOvertime100); }
        }
        /// <summary>
        /// Gets the account of the WorkTime as <see cref="TimeSpan"/> for <see cref="TimeEntry"/> objects with <see cref="TimeEntry.Usage"/> is <see cref="TimeEntryType.WorkTime"/>; otherwise "00:00 h".
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public TimeSpan Worktime
        {
            // Reads the stored workTime100 field directly, independent of Usage and of the logon
            // and logoff times.
            get { return TimeHelper.ToTimeSpan(this.workTime100); }
        }

        private bool isPaid;
        /// <summary>
        /// Indicates whether this <see cref="TimeEntry"/> has been paid or not.
        /// </summary>
        public bool IsPaid
        {
            get { return isPaid; }
            set { isPaid = value; }
        }
        /// <summary>
        /// Gets the number of days this <see cref="TimeEntry"/> takes.
        /// </summary>
        [XmlIgnore, SoapIgnore]
        public int Days
        {
            // Recomputed on every read; for an open entry the count depends on the current date.
            get { return TimeEntryHelper.CalculateDays(this); }
        }
        private bool isVirtual;
        public bool IsVirtual
        {
            get { return isVirtual; }
            set { isVirtual = value; }
        }

        private long textColor;
        public long TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }
        private long backgroundColor;
        public long BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
        /// Sets the date portion of <see cref="LogonTime"/> to the specified date.
        /// </summary>
        public void SetLogonDate(DateTime logonDate)
        {
            LogonTime = TimeHelper.MergeDateTime(logonDate, LogonTime);
        }
        /// <summary>
        /// Sets the date portion of <see cref="LogoffTime"/> to the specified date.
        /// </summary>
        public void SetLogoffDate(DateTime logoffDate)
        {
            LogoffTime = TimeHelper.MergeDateTime(logoffDate, LogoffTime);
        }

        public int CompareTo(ITimeEntry other)
        {
            // Orders by user first, then by logon time within the same user. other is dereferenced
            // directly and must not be null.
            int compare = userId.CompareTo(other.UserId);
            if (compare != 0)
                return compare;
            return logonTime.CompareTo(other.LogonTime);
        }
    }

    /// <summary>
    /// Adds break start and end times to a time entry. Its CurrentWorktime100 builds on
    /// Duration100, so for an open entry it rises with the clock.
    /// </summary>
    [Serializable]
    public class ActiveTimeEntryStub : TimeEntryStub, IActiveTimeEntry
    {
        private DateTime breakStartTime;
        public DateTime BreakStartTime
        {
            get { return breakStartTime; }
            set { breakStartTime = value; }
        }

        private DateTime breakEndTime;
        public DateTime BreakEndTime
        {
            get { return breakEndTime; }
            set { breakEndTime = value; }
        }

        public double CurrentWorktime100
        {
            get
            {
                // Subtracts break hours from elapsed hours and floors the result at zero. For
                // example, 8.5 h elapsed with a 0.75 h break gives 7.75, while a break longer than
                // the elapsed time gives 0, never a negative value.
                double workingtime = Duration100 - BreakTime100;
                if (workingtime < 0) workingtime = 0;
                return workingtime;
            }
        }
    }

    /// <summary>
    /// Defines a range of dates beginning with <see cref="FirstEntry"/> and ending with <see cref="LastEntry"/>.
    /// </summary>
    [Serializable]
    public class TimeEntryRange
    {
        #region fields

        /// <summary>
        /// The first date of the range.
        /// </summary>
        public Nullable<DateTime> FirstEntry;

        /// <summary>
        /// The last date of the range.
        /// </summary>
        public Nullable<DateTime> LastEntry;

        #endregion
    }

    /// <summary>
    /// Utility class providing common functions related to a <see cref="ITimeEntry"/>
    /// </summary>
    public static class TimeEntryHelper
    {
        public static TimeSpan DurationTimeSpan(ITimeEntry entry)
        {
            TimeSpan duration;
            // MinValue marks an entry that is still open; its duration runs to DateTime.Now.
            if (entry.LogoffTime.Equals(DateTime.MinValue))
                duration = DateTime.Now - entry.LogonTime;
            else
                duration = entry.LogoffTime - entry.LogonTime;

            // A logon after the end point would give a negative span, which is reported as zero
            // instead.
            if (duration.Ticks < 0)
                duration = new TimeSpan();
            return duration;
        }

        public static int CalculateDays(ITimeEntry entry)
        {
            // An open entry, with LogoffTime at MinValue, is counted up to the current time.
            DateTime logoffTime = entry.LogoffTime.Equals(DateTime.MinValue) ? DateTime.Now : entry.LogoffTime;
            // Counts the calendar dates touched, with both ends inclusive: logon at 22:00 and
            // logoff at 02:00 the next day gives 1 + 1 = 2.
            int days = (logoffTime.Date - entry.LogonTime.Date).Days + 1;
            // A logoff at exactly midnight does not count the day it lands on, so 08:00 to 00:00
            // the next day gives 2 - 1 = 1. Milliseconds are not checked, and an entry starting
            // and ending at the same midnight yields 0.
            if (logoffTime.Hour == 0 && logoffTime.Minute == 0 && logoffTime.Second == 0)
                days--;
            return days;
        }

        public static string ToString(double time, ViewingSystem viewingSystem)
        {
            string timeString = " ";
            // Zero returns a single space rather than "00:00 h" or "0.00 h". Any ViewingSystem
            // value other than the two handled cases also yields the space.
            if( time == 0.0 )
                return timeString;
            switch (viewingSystem)
            {
                case ViewingSystem.System60:
                    TimeSpan timeSpan = TimeHelper.ToTimeSpan(time);
                    // TotalHours, not Hours, keeps whole days in the hour count, so 26.5 hours
                    // prints as 26:30 h instead of wrapping at 24.
                    int hours = (int)timeSpan.TotalHours;
                    timeString = hours.ToString("00") + ":" + timeSpan.Minutes.ToString("00") + " h";
                    break;
                case ViewingSystem.System100:
                    // Formatted with the current culture, so the decimal separator follows it,
                    // e.g. "7.50 h" or "7,50 h".
                    timeString = time.ToString("0.00") + " h";
                    break;
            }
            return timeString;
        }
    }

    /// <summary>
    /// Implements an object transfer object of a <see cref="ITimeEntryFilter"/>.
    /// </summary>
    /// <remarks>Implementations of <see cref="IEntity"/> may never have any public fields. Make use of C# properties.</remarks>
    [Serializable]
    public class TimeEntryFilterStub : PagingContextStub, ITimeEntryFilter
    {
        private DateTime logoffTime;
        private DateTime logonTime;
        private Confidentiality confidentiality;
        private string reportTitle;
        private TimeEntrySearchPayment payment;
        private TimeEntrySearchTimeFrame timeFrame;
        /// <summary>
        /// Start as empty arrays so a new filter exposes no null lists; the interface getters wrap
        /// whichever array is stored.
        /// </summary>
        private ProjectStub[] filteredProjects = new ProjectStub[] { };
        private UserStub[] filteredUsers = new UserStub[] { };
        private bool filterProjects;
        private bool filterUsers;
        private bool showPublicHolidays;
        private bool showWeekends;
        private Guid userId;
        private Guid projectId;

        public TimeEntryFilterStub()
        {
            // Every new filter starts from SetDefault, including the UserDefined frame, which
            // keeps both dates at MinValue.
            TimeEntryFilterHelper.SetDefault(this);
        }
        public DateTime LogoffTime
        {
            get { return logoffTime; }
            set { logoffTime = value; }
        }

        public DateTime LogonTime
        {
            get { return logonTime; }
            set { logonTime = value; }
        }
        public Confidentiality Confidentiality
        {
            get { return confidentiality; }
            set { confidentiality = value; }
        }
        public string ReportTitle
        {
            get { return reportTitle; }
            set { reportTitle = value; }
        }
        public TimeEntrySearchPayment Payment
        {
            get { return payment; }
            set { payment = value; }
        }
        public TimeEntrySearchTimeFrame TimeFrame
        {
            get { return timeFrame; }
            // Setting this rewrites LogonTime and LogoffTime from today's date, except for
            // UserDefined, which leaves them as they are. Set explicit dates after the frame, not
            // before. Undefined, or a value cast from outside the enum, throws
            // ArgumentOutOfRangeException before the field changes.
            set { timeFrame = TimeEntryFilterHelper.SetTimeFrame(this, value); }
        }
        public ProjectStub[] FilteredProjects
        {
            get { return filteredProjects; }
            set { filteredProjects = value; }
        }
        public UserStub[] FilteredUsers
        {
            get { return filteredUsers; }
            set { filteredUsers = value; }
        }
        List<IProject> ITimeEntryFilter.FilteredProjects
        {
            // Builds a fresh list on each read, so adding to or removing from the returned list
            // leaves the stored array unchanged.
            get { return new List<IProject>(new ListAdapter<IProject>(this.filteredProjects)); }
            set { this.filteredProjects = ObjectHelper.CloneCollection<ProjectStub, IProject>(value).ToArray(); }
        }
        List<IUser> ITimeEntryFilter.FilteredUsers
        {
            get { return new List<IUser>(new ListAdapter<IUser>(this.filteredUsers)); }
            set { this.filteredUsers = ObjectHelper.CloneCollection<UserStub, IUser>(value).ToArray(); }
        }
        public bool FilterProjects
        {
            get { return filterProjects; }
            set { filterProjects = value; }
        }
        public bool FilterUsers
        {
            get { return filterUsers; }
            set { filterUsers = value; }
        }
        public bool ShowPublicHolidays
        {
            get { return showPublicHolidays; }
            set { showPublicHolidays = value; }
        }
        public bool ShowWeekends
        {
            get { return showWeekends; }
            set { showWeekends = value; }
        }

        public Guid UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public Guid ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        public void CopyFrom(ITimeEntryFilter filter)
        {
            TimeEntryFilterHelper.Copy(this, filter);
        }
    }

    /// <summary>
    /// This helper class contains operations for <see cref="ITimeEntryFilter"/>.
    /// </summary>
    public static class TimeEntryFilterHelper
    {
        /// <summary>
        /// Sets logon and logoff time of the specified <see cref="ITimeEntryFilter"/> according to the new time frame.
        /// </summary>
        /// <param name="filter">The <see cref="ITimeEntryFilter"/> to set the time frame for.</param>
        /// <param name="timeFrame">The time frame to set.</param>
        public static TimeEntrySearchTimeFrame SetTimeFrame(ITimeEntryFilter filter, TimeEntrySearchTimeFrame timeFrame)
        {
            DateTime today = DateTime.Today;

            switch (timeFrame)
            {
                case TimeEntrySearchTimeFrame.AllEntries:
                    // Both bounds are MinValue, the same values SetDefault uses.
                    filter.LogonTime = filter.LogoffTime = DateTime.MinValue;
                    break;
                case TimeEntrySearchTimeFrame.CurrentWeek:
                    // Bounds are dates at midnight taken from today.Date; the range runs from a
                    // Monday to the Sunday found after it.
                    filter.LogonTime = TimeHelper.PreviousWeekday(DayOfWeek.Monday, today.Date);
                    filter.LogoffTime = TimeHelper.NextWeekday(DayOfWeek.Sunday, filter.LogonTime);
                    break;
                case TimeEntrySearchTimeFrame.CurrentMonth:
                    // First to last day of the current month, e.g. the 1st to the 30th in a 30-day
                    // month. LogoffTime is the start of that last day.
                    filter.LogonTime = new DateTime(today.Year, today.Month, 1);
                    filter.LogoffTime = filter.LogonTime.AddMonths(1).AddDays(-1.0);
                    break;
                case TimeEntrySearchTimeFrame.CurrentYear:
                    filter.LogonTime = new DateTime(today.Year, 1, 1);
                    filter.LogoffTime = filter.LogonTime.AddYears(1).AddDays(-1.0);
                    break;
                case TimeEntrySearchTimeFrame.PreviousWeek:
                    // Searches from the date seven days back, so the Monday found lies in the week
                    // before the current one.
                    filter.LogonTime = TimeHelper.PreviousWeekday(DayOfWeek.Monday, today.Date.AddDays(-7));
                    filter.LogoffTime = TimeHelper.NextWeekday(DayOfWeek.Sunday, filter.LogonTime);
                    break;
                case TimeEntrySearchTimeFrame.PreviousMonth:
                    // Stepping back from the 1st avoids day clamping; in January this lands on
                    // December of the previous year.
                    filter.LogonTime = new DateTime(today.Year, today.Month, 1).AddMonths(-1);
                    filter.LogoffTime = filter.LogonTime.AddMonths(1).AddDays(-1.0);
                    break;
                case TimeEntrySearchTimeFrame.PreviousYear:
                    filter.LogonTime = new DateTime(today.Year, 1, 1).AddYears(-1);
                    filter.LogoffTime = filter.LogonTime.AddYears(1).AddDays(-1.0);
                    break;
                case TimeEntrySearchTimeFrame.Last30Days:
                    // Both ends are dates, so the range spans 31 calendar days counting today.
                    filter.LogonTime = today.AddDays(-30);
                    filter.LogoffTime = today;
                    break;
                case TimeEntrySearchTimeFrame.Last3Month:
                    // AddMonths clamps to the end of a shorter month: on the 31st, going back to a
                    // 30-day month gives the 30th.
                    filter.LogonTime = today.AddMonths(-3);
                    filter.LogoffTime = today;
                    break;
                case TimeEntrySearchTimeFrame.Last6Month:
                    filter.LogonTime = today.AddMonths(-6);
                    filter.LogoffTime = today;
                    break;
                // Leaves both dates as they are, so explicitly entered bounds survive.
                case TimeEntrySearchTimeFrame.UserDefined:
                    break;
                default:
                    // Reached by Undefined and by values cast from outside the enum; no date has
                    // been changed at this point.
                    throw new ArgumentOutOfRangeException();
            }
            // The setter stores the returned value, so the frame field changes only after the
            // dates were written.
            return timeFrame;
        }

        public static void Copy(ITimeEntryFilter target, ITimeEntryFilter from)
        {
            target.Confidentiality = from.Confidentiality;
            target.ReportTitle = from.ReportTitle;
            target.LogoffTime = from.LogoffTime;
            target.LogonTime = from.LogonTime;
            target.Payment = from.Payment;
            // TimeFrame is assigned after the two dates. Its setter recomputes them from today for
            // every frame except UserDefined, so the copied dates survive only for UserDefined. A
            // source whose frame is Undefined makes this throw.
            target.TimeFrame = from.TimeFrame;
            target.FilterProjects = from.FilterProjects;
            target.FilteredProjects = from.FilteredProjects;
            target.FilterUsers = from.FilterUsers;
            target.FilteredUsers = from.FilteredUsers;
            target.ShowPublicHolidays = from.ShowPublicHolidays;
            target.ShowWeekends = from.ShowWeekends;
            target.UserId = from.UserId;
            target.ProjectId = from.ProjectId;
        }

        public static void SetDefault(ITimeEntryFilter filter)
        {
            filter.LogoffTime = DateTime.MinValue;
            filter.LogonTime = DateTime.MinValue;
            filter.Payment = TimeEntrySearchPayment.SearchAllEntries;
            // Goes through the TimeFrame setter and so through SetTimeFrame. UserDefined keeps the
            // MinValue dates set just above; any other frame would overwrite them with ranges from
            // today.
            filter.TimeFrame = TimeEntrySearchTimeFrame.UserDefined;
            filter.Confidentiality = Confidentiality.Private;
        }
    }

    /// <summary>
    /// This object describes all common properties -combinable with other property combinations- for searching
    /// time sheets by different criteria.
    /// </summary>
    [Serializable]
    public class TimeEntryFilterSearchStub : SearchCriteriaStub, ITimeEntryFilterSearch
    {
        private Guid userId;
        private Confidentiality confidentiality;
        private bool deepLoad;

        public Guid UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public Confidentiality Confidentiality
        {
            get { return confidentiality; }
            set { confidentiality = value; }
        }

        /// <summary>
        /// Indicates that CrossReferenced objects get loaded aswell.
        /// </summary>
        public bool DeepLoad
        {
            get { return deepLoad; }
            set { deepLoad = value; }
        }
    }

    [Serializable]
    public class TimeEntryRangeProjectionStub : ITimeEntryRangeProjection
    {
        private Guid userId;
        public Guid UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        private DateTime logonTime;
        public DateTime LogonTime
        {
            get { return logonTime; }
            set { logonTime = value; }
        }

        private DateTime logoffTime;
        public DateTime LogoffTime
        {
            get { return logoffTime; }
            set { logoffTime = value; }
        }
    }
}
