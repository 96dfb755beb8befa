namespace TellaLin.Dao.Core
{
    /// <summary>
    /// Marks the criteria of a search.
    /// </summary>
    public interface ISearchCriteria {
    }
}
