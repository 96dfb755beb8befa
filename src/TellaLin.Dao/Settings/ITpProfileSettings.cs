/*
 * Profile settings entity holding a default UserRights value.
 */
#region

using TellaLin.Dao.Core;
using TellaLin.Dao.Users;

#endregion

namespace TellaLin.Dao.Settings
{
    /// <summary>
    /// Profile settings class.
    /// </summary>
    public interface ITpProfileSettings : IEntity
    {
        UserRights DefaultUserRights { get; set; }
    }
}
