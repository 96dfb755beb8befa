using System;

namespace TellaLin.Interfaces.DatabaseProvider
{
    /// <summary>
    /// The program has no database that it can open.
    /// </summary>
    public class DatabaseNotAvailableException : Exception
    {
        /// <summary>
        /// The fixed message points the user to the database assistant and carries no inner
        /// exception or detail.
        /// </summary>
        public DatabaseNotAvailableException()
            : base("No TellaLin database is available. Choose or create one with the database assistant.")
        {
        }
    }

    /// <summary>
    /// The database holds no TellaLin data.
    /// </summary>
    public class DatabaseNotInitializedException : Exception
    {
        public DatabaseNotInitializedException()
            : base("The database is not a TellaLin database. Create it with the database assistant first.")
        {
        }
    }

    /// <summary>
    /// The database holds TellaLin data already.
    /// </summary>
    public class DatabaseAlreadyInUseException : Exception
    {
        /// <summary>
        /// This is the opposite of DatabaseNotInitializedException: here TellaLin data is present,
        /// not missing.
        /// </summary>
        public DatabaseAlreadyInUseException()
            : base("The database already holds a TellaLin database.")
        {
        }
    }
}
