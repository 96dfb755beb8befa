/*
 * Keeps one client service of each kind in a static read-only field, created when the class is
 * first used. Every property call returns that same instance, so any state a service keeps is
 * shared by all its callers in the client.
 */
using TellaLin.Business.Client;
using TellaLin.ClientInterfaces.ConfigurationProvider;
using TellaLin.ClientInterfaces.HolidayService;
using TellaLin.ClientInterfaces.WebUpdateService;

namespace TellaLin.ClientFacade
{
    /// <summary>
    /// Hands out the services of the TellaLin client, one instance each.
    /// </summary>
    public static class ClientFactory
    {
        private static readonly IWebUpdateService webUpdateService = new WebUpdateService();
        private static readonly ITpClientGuiProvider tpClientGuiProvider = new TpClientGuiProvider();
        private static readonly IClientHolidayService clientHolidayService = new ClientHolidayService();

        public static IWebUpdateService WebUpdateService
        {
            get { return webUpdateService; }
        }

        public static ITpClientGuiProvider TpClientGuiProvider
        {
            get { return tpClientGuiProvider; }
        }

        public static IClientHolidayService ClientHolidayService
        {
            get { return clientHolidayService; }
        }
    }
}
