/*
 * Serializable kind of a time entry; WorkTime is the default value 0, so an unset field of this
 * type reads as WorkTime.
 */
#region

using System;

#endregion

namespace TellaLin.Dao.TimeEntries 
{
    /// <summary>
    /// Time entry type
    /// </summary>
    [Serializable]
    public enum TimeEntryType {
        WorkTime, DrivingTime, Leave, Sickness, TakeOvertime, BankHoliday, OfficialBankHoliday, Weekend
    }
}
