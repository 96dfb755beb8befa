/*
 * Payment filter for time entry searches; SearchAllEntries is the default value 0.
 */
namespace TellaLin.Dao.TimeEntries
{
    public enum TimeEntrySearchPayment
    {
        SearchAllEntries,
        PaidEntries,
        NonPaidEntries
    } ;
}
