namespace TellaLin.Dao.Settings
{
    /// <summary>
    /// ViewingSystem
    /// </summary>
    public enum ViewingSystem
    {
        /// <summary>
        /// Decimal value as minutes
        /// </summary>
        System60,
           
        /// <summary>
        /// Decimal value as hour
        /// </summary>
        System100
    }
}
