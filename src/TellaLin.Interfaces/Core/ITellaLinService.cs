namespace TellaLin.Interfaces.Core
{
    /// <summary>
    /// A service of the TellaLin business logic.
    /// </summary>
    public interface ITellaLinService
    {
        /// <summary>
        /// Called when the service loses the connection to its database.
        /// </summary>
        ConnectionFailed OnConnectionFailed { set; }
    }
}
