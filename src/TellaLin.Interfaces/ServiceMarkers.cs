// Services that Factory hands out but whose members no part of TellaLin calls.
namespace TellaLin.Interfaces.TimeEntryFilterService
{
    public interface ITimeEntryFilterService { }
}

namespace TellaLin.Interfaces.SummaryService
{
    public interface ISummaryServiceCache { }
}

namespace TellaLin.Interfaces.TimeEntryLoggingService
{
    public interface ITimeEntryLoggingServiceCache { }

    public interface ITimeEntryLoggingService { }
}

namespace TellaLin.Interfaces.WebServiceProvider
{
    public interface IWebServiceProvider { }
}

namespace TellaLin.Interfaces.DatabaseProvider
{
    /// <summary>
    /// This marker sits in the DatabaseProvider namespace with the database interfaces, unlike the
    /// others here.
    /// </summary>
    public interface IUpdateService { }
}
