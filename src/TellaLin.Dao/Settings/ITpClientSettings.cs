/*
 * Client display settings entity: a ViewingSystem choice between the 60 and 100 representations
 * with two read-only IsViewingSystem flags, and switches for showing weekends and holidays.
 */
#region

using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao.Settings
{
    /// <summary>
    /// Client settings class.
    /// </summary>
    public interface ITpClientSettings : IEntity
    {
        ViewingSystem ViewingSystem { get; set; }
        bool IsViewingSystem100 { get; }
        bool IsViewingSystem60 { get; }
        bool ShowWeekends { get; set; }
        bool ShowHolidays { get; set; }
    }
}
