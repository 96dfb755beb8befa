namespace TellaLin.Studio
{
    using TellaLin.Dao;
    using TellaLin.Dao.Users;

    /// <summary>
    /// An item in the user list. This is a staging area for some changes.
    /// </summary>
    public class UserListItem
    {
        /// <summary>
        /// The user, who can be updated using this item.
        /// </summary>
        private IUser user;

        /// <summary>
        /// Set the user.
        /// </summary>
        /// <param name="user">The user for this item.</param>
        public UserListItem(IUser user)
        {
            // A null user is accepted here, but ToString would then throw when it reads
            // SaveAsName.
            this.User = user;
        }

        /// <summary>
        /// Gets or sets the user encapsulated by this class
        /// </summary>
        public IUser User
        {
            get => user;
            // The setter is private, so an item stays bound to the user it was created with.
            private set => user = value;
        }

        /// <summary>
        /// Returns a user-readable representation of the user.
        /// </summary>
        /// <returns>a user-readable representation of the user.</returns>
        public override string ToString()
        {
            // The list shows this text for the item.
            return user.SaveAsName;
        }
    }
}
