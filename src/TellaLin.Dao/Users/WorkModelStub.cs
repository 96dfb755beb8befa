/*
 * Serializable work model on EntityStub: a date from which it applies, workdays and hours per
 * week, and one WorkdayStub for each weekday. Each day is reachable through two properties that
 * share one field. The public WorkdayStub property stores the given object directly. The explicit
 * IWorkModel property, typed IWorkday, converts through Clone on set. Reading through either view
 * therefore returns the same stored object. DisplayName labels the model by its start date or as
 * the default model.
 */
#region

using System;
using PrilaVia.Utils;
using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Users
{
    [Serializable]
    public class WorkModelStub : EntityStub, IWorkModel {
        private DateTime validSince;
        private int workdaysPerWeek;
        private double hoursPerWeek;
        private WorkdayStub monday;
        private WorkdayStub tuesday;
        private WorkdayStub wednesday;
        private WorkdayStub thursday;
        private WorkdayStub friday;
        private WorkdayStub saturday;
        private WorkdayStub sunday;

        /// <summary>
        /// Derived on every read from validSince; nothing is cached.
        /// </summary>
        public string DisplayName { get { return GetDisplayName(validSince); } }

        /// <summary>
        /// Returns "Default" when validSince equals DateTime.MinValue, which is also the value of a
        /// never-set field. Otherwise it returns the date formatted by ToShortDateString in the
        /// current culture. It is static so a date can be labelled without an instance.
        /// </summary>
        public static string GetDisplayName(DateTime validSince) {
            return validSince != DateTime.MinValue ? validSince.ToShortDateString() : "Default";
        }

        public DateTime ValidSince
        {
            get { return validSince; }
            set { validSince = value; }
        }

        public int WorkdaysPerWeek
        {
            get { return workdaysPerWeek; }
            set { workdaysPerWeek = value; }
        }

        public double HoursPerWeek
        {
            get { return hoursPerWeek; }
            set { hoursPerWeek = value; }
        }

        #region Interface

        /// <summary>
        /// Explicit IWorkModel members share the seven day fields with the public WorkdayStub
        /// properties below. Their setters convert an IWorkday through Clone&lt;WorkdayStub,
        /// IWorkday&gt; because the fields are typed WorkdayStub, and their getters return the
        /// stored field.
        /// </summary>
        IWorkday IWorkModel.Monday
        {
            get { return monday; }
            set { monday = value.Clone<WorkdayStub, IWorkday>(); }
        }

        IWorkday IWorkModel.Tuesday
        {
            get { return tuesday; }
            set { tuesday = value.Clone<WorkdayStub, IWorkday>(); }
        }

        IWorkday IWorkModel.Wednesday
        {
            get { return wednesday; }
            set { wednesday= value.Clone<WorkdayStub, IWorkday>(); }
        }

        IWorkday IWorkModel.Thursday
        {
            get { return thursday; }
            set { thursday = value.Clone<WorkdayStub, IWorkday>(); }
        }

        IWorkday IWorkModel.Friday
        {
            get { return friday; }
            set { friday = value.Clone<WorkdayStub, IWorkday>();}
        }

        IWorkday IWorkModel.Saturday
        {
            get { return saturday; }
            set { saturday = value.Clone<WorkdayStub, IWorkday>(); }
        }

        IWorkday IWorkModel.Sunday
        {
            get { return sunday; }
            set { sunday = value.Clone<WorkdayStub, IWorkday>(); }
        }

        #endregion Interface

        #region Implementation of IWorkModel

        /// <summary>
        /// The public typed setters store the given WorkdayStub directly, without Clone.
        /// </summary>
        public WorkdayStub Monday
        {
            get { return monday; }
            set { monday = value; }
        }

        public WorkdayStub Tuesday
        {
            get { return tuesday; }
            set { tuesday= value; }
        }

        public WorkdayStub Wednesday
        {
            get { return wednesday; }
            set { wednesday = value; }
        }

        public WorkdayStub Thursday
        {
            get { return thursday; }
            set { thursday = value; }
        }

        public WorkdayStub Friday
        {
            get { return friday; }
            set { friday = value; }
        }

        public WorkdayStub Saturday
        {
            get { return saturday; }
            set { saturday = value; }
        }

        public WorkdayStub Sunday
        {
            get { return sunday; }
            set { sunday = value; }
        }

        #endregion
    }
}
