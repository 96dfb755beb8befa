/*
 * Names the columns of the time sheet and of the user list. For each time-sheet column it holds
 * visibility, display position and width in three dictionaries that start empty.
 */
using System.Collections.Generic;

namespace TellaLin.UIDataModel.Grids
{
    /// <summary>
    /// The columns of the time sheet.
    /// </summary>
    public enum TimeSheetColumn
    {
        Date,
        Day,
        Paid,
        Description,
        Project,
        Logon,
        Logoff,
        WorkTime,
        BreakTime,
        Leave,
        Overtime,
        Sick,
        DrivingTime
    }

    /// <summary>
    /// Visibility, order and width of the time sheet's columns.
    /// </summary>
    public class TimeSheetColumns
    {
        /// <summary>
        /// The properties hand out these dictionaries themselves, so changes made through them
        /// change this object. A column with no entry has no stored value, and indexing it throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<TimeSheetColumn, bool> visibility = new Dictionary<TimeSheetColumn, bool>();
        private readonly Dictionary<TimeSheetColumn, int> displayIndex = new Dictionary<TimeSheetColumn, int>();
        private readonly Dictionary<TimeSheetColumn, int> width = new Dictionary<TimeSheetColumn, int>();

        public Dictionary<TimeSheetColumn, bool> Visibility
        {
            get { return visibility; }
        }

        public Dictionary<TimeSheetColumn, int> DisplayIndex
        {
            get { return displayIndex; }
        }

        public Dictionary<TimeSheetColumn, int> Width
        {
            get { return width; }
        }
    }

    /// <summary>
    /// The columns of the user list.
    /// </summary>
    public enum UserColumn
    {
        Name,
        Password,
        FullName,
        Rights,
        SelfEmployed,
        OvtCut,
        OvtPaid,
        PreviousOvertime,
        PreviousSick,
        PreviousBow
    }
}
