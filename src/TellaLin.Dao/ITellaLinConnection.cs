#region

using TellaLin.Dao.Core;

#endregion

namespace TellaLin.Dao
{
    /// <summary>
    /// Describes one database connection. The properties below cover server, file, DSN and web
    /// service settings, and TpDatabaseType selects among these kinds.
    /// </summary>
    public interface ITellaLinConnection : IEntity {
        TpDatabaseType TpDatabaseType { get; set; }

        string ConnectionString { get; set; }

        /// <summary>
        /// Id Of the current logon User
        /// </summary>
        System.Guid CurrentUserId { get; set; }

        /// <summary>
        /// LogonName of the current User
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Gets or sets the version of the database.
        /// Handled by Db Load method
        /// </summary>
        /// <value>The version.</value>
        double DatabaseVersion { get; set; }

        /// <summary>
        /// This is a separate property from DatabaseVersion, so the two values can differ.
        /// </summary>
        double PhysicalDatabaseVersion { get; set; }

        string ServerVersion { get; set; }

        /// <summary>
        /// Read-only, unlike ServerVersion, which is a settable string.
        /// </summary>
        int MajorServerVersion { get; }

        /// <summary>
        /// User password
        /// </summary>
        string Password { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is empty.
        /// </summary>
        /// <value><c>true</c> if this instance is empty; otherwise, <c>false</c>.</value>
        bool IsEmpty { get; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        string DisplayName { get; }

        string ServerName { get; set; }
        string DatabaseName { get; set; }

        bool TrustedConnection { get; set; }

        string DatabaseFile { get; set; }
        string DsnName { get; set; }
        string DbAlias { get; set; }

        string Url { get; set; }
        string QualifiedUrl { get; }

        /// <summary>
        /// A second settable password property besides Password.
        /// </summary>
        string UserPassword { get; set; }

        bool ExtendWebServiceUrl { get; set; }

        /// <summary>
        /// Copy returns the interface type, so the concrete class of the copy is up to the
        /// implementation.
        /// </summary>
        ITellaLinConnection Copy();
    }
}
