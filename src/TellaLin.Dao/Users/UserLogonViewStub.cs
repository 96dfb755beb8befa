/*
 * Serializable read model of a user's logon on EntityStub: logon and display names, rights, and
 * nullable first and last entry dates.
 */
using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users {
    [Serializable]
    public class UserLogonViewStub : EntityStub, IUserLogonView {
        private string logonName;
        private string userName;
        private UserRights rights;
        /// <summary>
        /// Nullable, so null means no date is held.
        /// </summary>
        private DateTime? firstEntry;
        private DateTime? lastEntry;

        public string LogonName { get { return logonName; } set { logonName = value; } }
        public string UserName { get { return userName; } set { userName = value; } }
        public UserRights Rights { get { return rights; } set { rights = value; } }
        public DateTime? FirstEntry { get { return firstEntry; } set { firstEntry = value; } }
        public DateTime? LastEntry { get { return lastEntry; } set { lastEntry = value; } }
        /// <summary>
        /// Uses UserStub.GetSaveAsName, so this view and UserStub produce the same label.
        /// </summary>
        public string SaveAsName { get { return UserStub.GetSaveAsName(UserName, LogonName); } }
    }
}
