namespace TellaLin.Dao.Users
{
    /// <summary>
    /// The generation result of a summary
    /// </summary>
    public enum SummaryResult
    {
        /// <summary>
        /// Summary generated successfully
        /// </summary>
        Ok = 0,

        /// <summary>
        /// Summary should be generated in the future
        /// </summary>
        Forecast = 1,

        /// <summary>
        /// Summary should be generated in the past. This is not supported yet.
        /// </summary>
        Backcast = 2
    }
}
