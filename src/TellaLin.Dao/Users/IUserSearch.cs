/*
 * Declares user search fields; Rights is nullable, so it can stay unset.
 */
using System;
using TellaLin.Dao.Core;

namespace TellaLin.Dao.Users
{
    public interface IUserSearch : IAuditEntity
    {
        UserRights? Rights { get; set; }
        string LogonName { get; set; }
        string Computer { get; set; }
        Guid ProjectId { get; set; }
    }
}
