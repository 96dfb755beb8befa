/*
 * Maps a flow name to a ready AssistentForm with its title, its first step control and its
 * connection. Create and open start on a new connection from the database provider. Validate and
 * adduser use the client's default connection, and update gets none.
 */
namespace TellaLin.Flow
{
    using System;
    using PrilaVia.Windows;
    using TellaLin.ClientFacade;
    using TellaLin.Facade;
    using TellaLin.Flow.AddUserProfile;
    using TellaLin.Flow.CreateDatabase;
    using TellaLin.Flow.OpenDatabase;
    using TellaLin.Flow.UpdateDatabase;
    using TellaLin.Flow.WebUpdate;

    /// <summary>
    /// The flows of the database assistant, each with its first step and the connection it works on.
    /// </summary>
    public static class AssistentFlows
    {
        /// <summary>
        /// These are the names Create accepts, and its error message lists them, so a flow added to
        /// the switch belongs here too.
        /// </summary>
        public static readonly string[] Names = { "create", "open", "validate", "update", "adduser" };

        public static AssistentForm Create(string flow)
        {
            switch (flow)
            {
                case "create":
                    return new AssistentForm("Create a TellaLin database", new CreateWelcomeControl(), Factory.DatabaseProvider.CreateConnection());
                case "open":
                    return new AssistentForm("Open a TellaLin database", new WelcomeControl(), Factory.DatabaseProvider.CreateConnection());
                case "validate":
                    return new AssistentForm("Validate the TellaLin database", new ValidateDatabaseControl(), ClientFactory.TpClientGuiProvider.GetDefaultConnection());
                case "adduser":
                    return new AssistentForm("Add a user profile", new AddUserProfileControl(), ClientFactory.TpClientGuiProvider.GetDefaultConnection());
                case "update":
                    // The web update flow is given a null connection.
                    return new AssistentForm("TellaLin web update", new CheckForUpdatesControl(), null);
                default:
                    // Matching is exact and case-sensitive, so "Open" lands here. A null flow also
                    // lands here, and it shows as '' in the message.
                    throw new ArgumentException("Unknown flow '" + flow + "'; the flows are " + string.Join(", ", Names) + ".", "flow");
            }
        }
    }
}
