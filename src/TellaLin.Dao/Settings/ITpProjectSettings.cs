#region

using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Settings
{
    /// <summary>
    /// Project settings class.
    /// </summary>
    public interface ITpProjectSettings : IEntity
    {
        /// <summary>
        /// This is the only project setting held by this interface.
        /// </summary>
        bool InstantProjectCreation { get; set; }
    }
}
