namespace TellaLin.Dao.Users
{
    /// <summary>
    /// The Overtime cut modes in summary table.
    /// Overtime can be cut every month or cummulative in permanent summary.
    /// </summary>
    public enum OvertimeCutMode
    {
        /// <summary>
        /// Monthly overtime cut every month.
        /// </summary>
        Monthly = 0,

        /// <summary>
        /// Cumulative overtime is cut in permanent summary.
        /// </summary>
        Cumulative = 1,
    }
}
