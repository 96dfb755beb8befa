namespace TellaLin.Dao.Users
{
    /// <summary>
    /// The mode how a delete should take place
    /// </summary>
    public enum DeleteMode
    {
        /// <summary>
        /// The object is physically deleted from database.
        /// </summary>
        Physical = 0,
        /// <summary>
        /// The object is logically deleted. It will be marked as deleted, but will stay in the database.
        /// </summary>
        Logical = 1
    }
}
