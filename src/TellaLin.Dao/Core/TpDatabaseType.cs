namespace TellaLin.Dao.Core
{
    /// <summary>
    /// Database Types enumeration
    /// </summary>
    public enum TpDatabaseType
    {
        /// <summary>
        /// Undefined is first, so a value that was never set reads as Undefined.
        /// </summary>
        Undefined,
        Access,

        SqlServer,

        SqlServer2000
        ,
        WebService
    }
}
