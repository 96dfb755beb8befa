/*
 * Preset time frames for time entry searches; AllEntries is the default value 0, and Undefined
 * sits last rather than first.
 */
namespace TellaLin.Dao.TimeEntries
{
    public enum TimeEntrySearchTimeFrame
    {
        AllEntries,
        UserDefined,
        CurrentWeek,
        CurrentMonth,
        CurrentYear,
        PreviousWeek,
        PreviousMonth,
        PreviousYear,
        Last30Days,
        Last3Month, 
        Last6Month,
        Undefined
    };
}
