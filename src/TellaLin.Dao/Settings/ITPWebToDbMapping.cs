using PrilaVia.Utils;
#region

#endregion

namespace TellaLin.Dao.Settings
{
    /// <summary>
    /// Mapping of WebId to a valid DB connection string
    /// </summary>
    public interface ITpWebToDbMapping
    {   
        /// <summary>
        /// Gets or sets the web Id.
        /// </summary>
        /// <value>The web Id.</value>
        string WebId { get; set; }

        /// <summary>
        /// Gets or sets the WebId Pwd.
        /// </summary>
        /// <value>Web Pwd</value>
        string WebPwd { get; set; }

        /// <summary>
        /// Gets or sets the hashed web pwd.
        /// </summary>
        /// <value>The hashed web pwd.</value>
        string HashedWebPwd { get; set; }

        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        string ConnectionString { get; set; }
    }

}
