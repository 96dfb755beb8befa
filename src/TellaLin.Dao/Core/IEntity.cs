#region

using System;

#endregion

namespace TellaLin.Dao.Core
{
    /// <summary>
    /// Entity Class for all Entities
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Id of the entity
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// If entity is unsaved in the Db.
        /// True is Entity is not Dirty
        /// </summary>
        bool IsNew { get; set; }
    }
}
