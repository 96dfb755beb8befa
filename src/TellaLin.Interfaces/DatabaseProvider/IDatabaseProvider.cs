using System.Collections.Generic;
using PrilaVia.Data.Repository;
using PrilaVia.Model.PublicHolidays;
using TellaLin.Dao;

namespace TellaLin.Interfaces.DatabaseProvider
{
    /// <summary>
    /// Creates, opens, checks and fills TellaLin databases.
    /// </summary>
    public interface IDatabaseProvider
    {
        /// <summary>
        /// A new, empty connection.
        /// </summary>
        ITellaLinConnection CreateConnection();

        /// <summary>
        /// Opens the database once; throws <see cref="System.IO.FileNotFoundException"/> for a missing database file.
        /// </summary>
        void IsDatabaseAvailable(ITellaLinConnection connection);

        /// <summary>
        /// The version of the TellaLin database, 0 when it holds none.
        /// </summary>
        double GetDatabaseVersion(ITellaLinConnection connection);

        /// <summary>
        /// Throws when the database is older than this program or fails its integrity check.
        /// </summary>
        void IsDatabaseValid(ITellaLinConnection connection);

        /// <summary>
        /// The integrity findings as a list to inspect, whereas IsDatabaseValid throws instead.
        /// </summary>
        List<IntegrityInfo> CheckDatabaseIntegrity(ITellaLinConnection connection);

        /// <summary>
        /// Builds the TellaLin structure in the connected database; PreFillDatabase then stores the
        /// first data into it.
        /// </summary>
        void CreateDatabase(ITellaLinConnection connection);

        /// <summary>
        /// Pair with CommitLogicalTransaction on the same connection; RollbackLogicalTransaction
        /// drops the changes and does nothing when none is open.
        /// </summary>
        void BeginLogicalTransaction(ITellaLinConnection connection);

        void CommitLogicalTransaction(ITellaLinConnection connection);

        /// <summary>
        /// Ends a logical transaction without keeping its changes; does nothing when none is open.
        /// </summary>
        void RollbackLogicalTransaction(ITellaLinConnection connection);

        /// <summary>
        /// Stores the holiday definitions and the current principal's user as the first administrator.
        /// </summary>
        void PreFillDatabase(ITellaLinConnection connection, List<ICountry> defaultHolidays);
    }
}
