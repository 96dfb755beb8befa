/*
 * Entity recording an installed version string per application key, with install date and an
 * inconsistency flag.
 */
using System;

namespace TellaLin.Dao.Core {
    public interface IAppVersion : IEntity  {
        string AppKey { get; set; }
        string Version { get; set; }
        DateTime InstallDate { get; set; }
        bool IsInconsistent { get; set; }
    }
}
