using System;

using System.IO;

using Spring.Core.IO;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Xml;
using TellaLin.Interfaces;
using TellaLin.Interfaces.Core;
using TellaLin.Interfaces.DatabaseProvider;
using TellaLin.Interfaces.HolidayService;
using TellaLin.Interfaces.LicensingService;
using TellaLin.Interfaces.ProjectService;
using TellaLin.Interfaces.SummaryService;
using TellaLin.Interfaces.TimeEntryFilterService;
using TellaLin.Interfaces.TimeEntryLoggingService;
using TellaLin.Interfaces.TimeEntryService;
using TellaLin.Interfaces.UserService;
using TellaLin.Interfaces.WebServiceProvider;

namespace TellaLin.Facade {
  /// <summary>
  /// UpdateServices lists these in ascending order. A new member needs a case in UpdateService and
  /// an object id in factory.config.
  /// </summary>
  public enum UpdateTo {
    v190,
    v191,
    v193
  };

  /// <summary>
  /// Creates instances of the different classes of the business logic.
  /// </summary>
  public class Factory {
    /// <summary>
    /// Used to trigger events if a connection failed.
    /// </summary>
    private static ConnectionFailed connectionFailed;

    /// <summary>
    /// Used to trigger events if a connection failed.
    /// </summary>
    public static ConnectionFailed OnConnectionFailed {
      // The getter is protected, so only Factory and its subclasses can read it. SpringInside
      // reads the field directly.
      protected get {
        return Factory.connectionFailed;
      }
      set {
        Factory.connectionFailed = value;
      }
    }

    /// <summary>
    /// Gets the Instance of the <see cref="Facade.TpClientLicensingService"/> class.
    /// </summary>
    /// <value>The instance.</value>
    public static ILicensingService TpClientLicensingService {
      get {
        // Every property read asks the container again. Whether the same instance comes back is
        // decided by factory.config, not here.
        return (ILicensingService)factory.Get("TpClientLicensingService");
      }
    }

    /// <summary>
    /// Gets the Instance of the Project Service.
    /// </summary>
    /// <value>The instance.</value>
    public static IProjectService ProjectService {
      get {
        return (IProjectService)factory.Get("ProjectService");
      }
    }

    /// <summary>
    /// Gets the time entry filter service.
    /// </summary>
    /// <value>The time entry filter service.</value>
    public static ITimeEntryFilterService TimeEntryFilterService {
      get {
        return (ITimeEntryFilterService)factory.Get("TimeEntryFilterService");
      }
    }

    /// <summary>
    /// Gets the Instance of the Database Provider.
    /// </summary>
    /// <value>The instance.</value>
    public static IDatabaseProvider DatabaseProvider {
      get {
        return (IDatabaseProvider)factory.Get("DatabaseProvider");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.IHolidayService"/> class.
    /// </summary>
    /// <value>The Holiday Service.</value>
    public static IHolidayService HolidayService {
      get {
        return (IHolidayService)factory.Get("HolidayService");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.TimeEntryService"/> class.
    /// </summary>
    /// <value>The instance.</value>
    public static ITimeEntryService TimeEntryService {
      get {
        return (ITimeEntryService)factory.Get("TimeEntryService");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.SummaryServiceName"/> class.
    /// </summary>
    /// <value>The summary service.</value>
    public static ISummaryService SummaryService {
      get {
        return (ISummaryService)factory.Get("SummaryService");
      }
    }

    /// <summary>
    /// Summaries the service cache.
    /// </summary>
    /// <value>The summary service cache.</value>
    public static ISummaryServiceCache SummaryServiceCache {
      get {
        // Uses the same object id as SummaryService. That object must also implement
        // ISummaryServiceCache, or the cast throws InvalidCastException.
        return (ISummaryServiceCache)factory.Get("SummaryService");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.TechLogServiceName"/> class.
    /// </summary>
    /// <value>The tech log service.</value>
    public static ITechLogService TechLogService {
      get {
        return (ITechLogService)factory.Get("TechLogService");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.UserServiceName"/> class.
    /// </summary>
    /// <value>The user service.</value>
    public static IUserService UserService {
      get {
        return (IUserService)factory.Get("UserService");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.WorkModelServiceName"/> class.
    /// </summary>
    /// <value>The work model service.</value>
    public static IWorkModelService WorkModelService {
      get {
        return (IWorkModelService)factory.Get("WorkModelService");
      }
    }

    /// <summary>
    /// The names must match object ids in factory.config.
    /// </summary>
    public static IUpdateService UpdateService(UpdateTo updateTo) {
      switch(updateTo) {
        case UpdateTo.v190:
          return (IUpdateService)factory.Get("UpdateTo190");
        case UpdateTo.v191:
          return (IUpdateService)factory.Get("UpdateTo191");
        case UpdateTo.v193:
          return (IUpdateService)factory.Get("UpdateTo193");
        default:
          throw new NotSupportedException("An update to " + updateTo + " is not supported anymore.");
      }
    }

    /// <summary>
    /// A new list on every read, ordered from the oldest update to the newest.
    /// </summary>
    public static System.Collections.Generic.List<IUpdateService> UpdateServices {
      get {
        System.Collections.Generic.List<IUpdateService> services = new System.Collections.Generic.List<IUpdateService>();
        services.Add(UpdateService(UpdateTo.v190));
        services.Add(UpdateService(UpdateTo.v191));
        services.Add(UpdateService(UpdateTo.v193));
        return services;
      }
    }

    /// <summary>
    /// Gets the Instance of the <see cref="Facade.ConfigurationProvider"/> class.
    /// </summary>
    /// <value>The Configuration Provider.</value>
    public static TellaLin.Interfaces.ConfigurationProvider.IConfigurationProvider ConfigurationProvider {
      get {
        return (TellaLin.Interfaces.ConfigurationProvider.IConfigurationProvider)
          factory.Get("ConfigurationProvider");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.ITimeEntryLoggingService"/> class.
    /// </summary>
    /// <value>The instance.</value>
    public static TellaLin.Interfaces.TimeEntryLoggingService.ITimeEntryLoggingService TimeEntryLoggingService {
      get {
        return (TellaLin.Interfaces.TimeEntryLoggingService.ITimeEntryLoggingService)factory.Get("TimeEntryLoggingService");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.ITimeEntryLoggingService"/> as
    /// a <see cref="Interfaces.TimeEntryLoggingService.ITimeEntryLoggingServiceCache"/> class.
    /// </summary>
    /// <value>The instance.</value>
    public static ITimeEntryLoggingServiceCache TimeEntryLoggingServiceCache {
      get {
        // Same object id as TimeEntryLoggingService. That object must implement
        // ITimeEntryLoggingServiceCache too.
        return (ITimeEntryLoggingServiceCache)factory.Get("TimeEntryLoggingService");
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="Interfaces.WebServiceProvider.IWebServiceProvider"/> class.
    /// </summary>
    /// <value>The instance.</value>
    public static IWebServiceProvider WebServiceProvider {
      get {
        return (IWebServiceProvider)factory.Get("WebServiceProvider");
      }
    }

    #region Nested Classes Spring

    /// <summary>
    /// Built when Factory is first used. If factory.config is missing or invalid, the error arrives
    /// as TypeInitializationException, and every later use of Factory in the process fails the same
    /// way.
    /// </summary>
    private static readonly SpringInside factory = new SpringInside();

    /// <summary>
    /// Nested class for singleton pattern.
    /// </summary>
    private class SpringInside {

      #region Fields

      /// <summary>
      /// The spring factory.
      /// </summary>
      private readonly IObjectFactory factory;
      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the SpringInside class.
      /// </summary>
      public SpringInside() {
        // factory.config is read from the assembly folder, or from its parent when that folder
        // ends in \bin.
        IResource res = new FileSystemResource(Path.Combine(this.StartUpPath, "factory.config"));
        this.factory = new XmlObjectFactory(res);
      }
      #endregion

      #region Methods

      /// <summary>
      /// Gets a object from the factory method.
      /// </summary>
      /// <param name="name">The name.</param>
      /// <returns></returns>
      public object Get(string name) {
        try {
          Object instance = this.factory.GetObject(name);
          ITellaLinService service = instance as ITellaLinService;
          if(service != null) {
            // Every ITellaLinService gets the current handler each time it is fetched. A handler
            // set later reaches objects fetched after that point.
            service.OnConnectionFailed = connectionFailed;
          }
          return instance;
        } catch(Exception e) {
          // Not logged for TechLogService itself, because logging would fetch that service again
          // and fail the same way. throw; keeps the original stack trace.
          if(name != "TechLogService")
            Factory.TechLogService.LogException(this.GetType(), e);
          throw;
        }
      }
      #endregion

      #region Properties

      /// <summary>
      /// Gets the start up path.
      /// </summary>
      /// <value>The start up path.</value>
      private string StartUpPath {
        get {
          string path = Path.GetDirectoryName(this.GetType().Assembly.Location);
          // The match is case-sensitive and needs a backslash. For example, ...\App\bin becomes
          // ...\App, but ...\App\Bin is left unchanged.
          if(path.EndsWith(@"\bin")) 
            path = path.Substring(0, path.Length - 4);

          return path;
        }
      }
      #endregion
    }
    #endregion
  }
}
