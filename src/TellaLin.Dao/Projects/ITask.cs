#region

using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Projects
{

    /// <summary>
    /// Task Interface
    /// </summary>
    public interface ITask : IEntity
    {
        /// <summary>
        /// Task Description
        /// </summary>
        string Description { get; set; }
    }
}
