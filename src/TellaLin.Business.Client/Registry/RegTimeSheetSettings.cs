/*
 * Keeps the time sheet grid's per-column visibility, display order and width in the "TimeSheet"
 * registry area, with three values for each TimeSheetColumn member.
 */
using System;
using TellaLin.UIDataModel.Grids;

namespace TellaLin.Business.Client.Registry
{
    internal class RegTimeSheetSettings : RegistryBase
    {
        private readonly TimeSheetColumns columns = new TimeSheetColumns();

        public TimeSheetColumns Columns
        {
            get { return columns; }
        }

        public RegTimeSheetSettings()
            : base("TimeSheet")
        {
            ReadEntries();
        }

        /// <summary>
        /// Takes the columns from the caller and skips ReadEntries, so this object only serves to
        /// Save those columns.
        /// </summary>
        public RegTimeSheetSettings(TimeSheetColumns columnsParameter) : base("TimeSheet")
        {
            columns = columnsParameter;
        }

        private void ReadEntries()
        {
            foreach(TimeSheetColumn tsc in Enum.GetValues(typeof(TimeSheetColumn)))
            {
                columns.Visibility[tsc] = GetBoolean(tsc + "_Visible", true);
                // Keys are the member name plus a suffix, so a member X gives X_Visible, X_Index
                // and X_Width. The default index is the member's numeric value and the default
                // width is 0.
                columns.DisplayIndex[tsc] = GetInteger(tsc + "_Index", (int) tsc);
                columns.Width[tsc] = GetInteger(tsc + "_Width", 0);
            }
        }

        public void Save()
        {
            foreach (TimeSheetColumn tsc in Enum.GetValues(typeof(TimeSheetColumn)))
            {
                SetBoolean(tsc + "_Visible", columns.Visibility[tsc]);
                SetInteger(tsc + "_Index", columns.DisplayIndex[tsc]);
                SetInteger(tsc + "_Width", columns.Width[tsc]);
            }
        }
    }
}
