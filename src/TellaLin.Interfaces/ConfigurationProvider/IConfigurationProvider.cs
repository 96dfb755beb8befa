using System;
using TellaLin.Dao;
using TellaLin.Dao.Settings;

namespace TellaLin.Interfaces.ConfigurationProvider
{
    /// <summary>
    /// This loads client settings for one user on a given connection.
    /// </summary>
    public interface IConfigurationProvider
    {
        /// <summary>
        /// The user's client settings, or the defaults.
        /// </summary>
        ITpClientSettings LoadTpClientSettings(ITellaLinConnection connection, Guid userId);
    }
}
