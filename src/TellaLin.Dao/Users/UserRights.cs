namespace TellaLin.Dao.Users
{
    /// <summary>
    /// Defines the user context
    /// </summary>
    public enum UserRights
    {
        /// <summary>
        /// User isn't logged on
        /// </summary>
        None = -1,

        /// <summary>
        /// Simple user
        /// Has rights to manage own tellalines
        /// </summary> 
        View = 0,

        /// <summary>
        /// Manager user
        /// Has rights to manage all users' tellalines
        /// </summary>
        Edit = (int)View + 1,

        /// <summary>
        /// Advanced Manager user
        /// Has rights to manage users, projects and tellalines
        /// </summary>
        Full = (int)Edit + 1,

        /// <summary>
        /// Administrator user
        /// Has rights to manage everything
        /// </summary>
        Admin = (int)Full + 1
    }

    /// <summary>
    /// Each constant equals the name of the UserRights member of the same name. They serve where a
    /// compile-time string is needed, such as attribute arguments. Keep both in step when renaming.
    /// </summary>
    public static class URC
    {
        public const string None = "None";
        public const string View = "View";
        public const string Edit = "Edit";
        public const string Full = "Full";
        public const string Admin = "Admin";
    }
}
