namespace TellaLin.Dao.Users
{
    /// <summary>
    /// The filtering mode for users.
    /// </summary>
    public enum UserFiltering
    {
        /// <summary>
        /// Filter for the current user
        /// </summary>
        CurrentUser = 0,

        /// <summary>
        /// Filter for all users
        /// </summary>
        AllUser = 1,

        /// <summary>
        /// Filter for some self defined users
        /// </summary>
        SelfDefined = 2,
    }
}
