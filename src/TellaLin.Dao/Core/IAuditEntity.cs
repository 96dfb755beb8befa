#region

using System;

#endregion

namespace TellaLin.Dao.Core
{
    /// <summary>
    /// Auditable Entity Class
    /// </summary>
    public interface IAuditEntity : IEntity
    {
        /// <summary>
        /// Who creates it
        /// </summary>
        Guid CreatedBy { get; set; }

        /// <summary>
        /// Create date
        /// </summary>
        DateTime Created { get; set; }

        /// <summary>
        /// Last change by ?
        /// </summary>
        Guid LastUpdateBy { get; set; }

        /// <summary>
        /// Last update date
        /// </summary>
        DateTime LastUpdate { get; set; }
    }
}
