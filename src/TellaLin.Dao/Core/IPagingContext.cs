/*
 * Search criteria with a first and last row bound and a row count for paging.
 */
namespace TellaLin.Dao.Core
{
    /// <summary>
    /// Paging context
    /// </summary>
    public interface IPagingContext : ISearchCriteria
    {
        int FirstRow { get; set; }
        int LastRow { get; set; }

        int RowCount { get; set; }

    }
}
