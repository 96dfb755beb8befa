/*
 * Turns one time entry into a row of strings, one cell for each requested time-sheet column in the
 * given order, for the shared export base class. Dates and times use the short date and time
 * formats of the current culture. Durations are formatted by TimeEntryHelper for the chosen
 * viewing system. Weekday names and the paid or not-paid labels come from registered resource
 * strings.
 */
using System;
using System.Collections.Generic;
using PrilaVia.Model.ProgramResources;
using TellaLin.Dao.Core;
using TellaLin.Dao.Settings;
using TellaLin.Dao.TimeEntries;
using TellaLin.ClientInterfaces.ExportService;
using TellaLin.UIDataModel.Grids;

namespace TellaLin.Business.Client
{
    public class TimeEntryExportService : BaseExportService<TimeSheetColumn, ITimeEntry>, ITimeEntryExportService
    {
        /// <summary>
        /// Columns are written in the order of teColumns. A column with no case below adds no cell,
        /// so the row can be shorter than the column list.
        /// </summary>
        public override List<string> ExportToLine(List<TimeSheetColumn> teColumns, ITimeEntry te, ViewingSystem viewingSystem)
        {
            List<string> line = new List<string>();

            foreach (TimeSheetColumn column in teColumns)
            {
                switch (column)
                {
                    case TimeSheetColumn.Date:
                        line.Add(te.LogonTime.Date.ToShortDateString());
                        break;
                    case TimeSheetColumn.Day:
                        // The weekday enum value is the key for looking up a localised day name.
                        line.Add(Reader.GetRegisteredString(this, te.LogonTime.Date.DayOfWeek));
                        break;
                    case TimeSheetColumn.Paid:
                        line.Add(te.IsPaid
                                     ? Reader.GetRegisteredString(this, TimeSheetResources.Paid)
                                     : Reader.GetRegisteredString(this, TimeSheetResources.NotPaid));
                        break;
                    case TimeSheetColumn.Description:
                        line.Add(te.Description);
                        break;
                    case TimeSheetColumn.Project:
                        line.Add(te.ProjectName);
                        break;
                    case TimeSheetColumn.Logon:
                        // Only usage values ordered below Leave in TimeEntryType have clock times.
                        // Leave and the values after it get a single space, which keeps the cell
                        // present but blank.
                        if (te.Usage < TimeEntryType.Leave)
                        {
                            line.Add(te.LogonTime.ToShortTimeString());
                        }
                        else
                        {
                            line.Add(" ");
                        }
                        break;
                    case TimeSheetColumn.Logoff:
                        if (te.Usage < TimeEntryType.Leave)
                        {
                            // An entry that is still open has no logoff time yet and shows "---".
                            if (!TypeHelper.IsEmpty(te.LogoffTime))
                                line.Add(te.LogoffTime.ToShortTimeString());
                            else
                                line.Add("---");
                        }
                        else
                        {
                            line.Add(" ");
                        }
                        break;
                    case TimeSheetColumn.WorkTime:
                        // A running entry reports its work time so far through IActiveTimeEntry
                        // instead of the stored work time.
                        IActiveTimeEntry activeTe = te as IActiveTimeEntry;
                        if (activeTe == null)
                            line.Add(TimeEntryHelper.ToString(te.WorkTime100, viewingSystem));
                        else
                            line.Add(TimeEntryHelper.ToString(activeTe.CurrentWorktime100, viewingSystem));
                        break;
                    case TimeSheetColumn.BreakTime:
                        line.Add(TimeEntryHelper.ToString(te.BreakTime100, viewingSystem));
                        break;
                    case TimeSheetColumn.Leave:
                        line.Add(TimeEntryHelper.ToString(te.Leave100, viewingSystem));
                        break;
                    case TimeSheetColumn.Overtime:
                        line.Add(TimeEntryHelper.ToString(te.TakenOvertime100, viewingSystem));
                        break;
                    case TimeSheetColumn.Sick:
                        line.Add(TimeEntryHelper.ToString(te.Sick100, viewingSystem));
                        break;
                    case TimeSheetColumn.DrivingTime:
                        line.Add(TimeEntryHelper.ToString(te.DrivingTime100, viewingSystem));
                        break;
                }
            }

            return line;
        }

        /// <summary>
        /// Keys for looking up the localised paid and not-paid labels.
        /// </summary>
        private enum TimeSheetResources
        {
            Paid,
            NotPaid
        }
    }
}
