/*
 * Serializable user search criteria on AuditEntityStub: rights, logon name, computer name and
 * project id, each a plain get/set.
 */
using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users {
    [Serializable]
    public class UserSearchStub : AuditEntityStub, IUserSearch {
        /// <summary>
        /// Nullable, unlike UserStub.Rights, so a criteria object can leave rights unset as null.
        /// </summary>
        private UserRights? rights;
        private string logonName;
        private string computer;
        private Guid projectId;

        public UserRights? Rights
        {
            get { return rights; }
            set { rights = value; }
        }
        public string LogonName
        {
            get { return logonName; }
            set { logonName = value; }
        }

        public string Computer
        {
            get { return computer; }
            set { computer = value; }
        }
        public Guid ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }
    }
}
