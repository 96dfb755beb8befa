using TellaLin.Dao.Licensing;

namespace TellaLin.Dao
{
    /// <summary>
    /// Constants Class
    /// </summary>
    public static class TpConst
    {
        /// <summary>
        /// The database version
        /// </summary>
        public const double DATABASE_VERSION = 1.93;
    }
}
