using System;

namespace TellaLin.Interfaces
{
    /// <summary>
    /// Writes the technical log of the TellaLin services.
    /// </summary>
    public interface ITechLogService
    {
        /// <summary>
        /// The type names the writer of the entry; args are the call's arguments in order and may
        /// be empty.
        /// </summary>
        void LogMethodInvocation(Type type, string method, params object[] args);
        void LogFieldContent(Type type, string field, object value);
        void LogInformation(Type type, string message);
        void LogWarning(Type type, string message);
        void LogException(Type type, Exception e);
    }

    /// <summary>
    /// Called when a service loses the connection to its database.
    /// </summary>
    public delegate void ConnectionFailed(Exception e);
}
