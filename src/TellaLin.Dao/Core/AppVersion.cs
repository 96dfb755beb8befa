/*
 * Records one installed version of an application key: the version string, the install time, and a
 * flag marking it inconsistent, along with the Id and IsNew state inherited from EntityStub.
 */
using System;

namespace TellaLin.Dao.Core
{
  [Serializable()]
  public class AppVersionStub: EntityStub, IAppVersion
  {
    #region IAppVersion Members
    public string AppKey {
      get { return appKey; }
      set { appKey = value; }
    }
    public string Version {
      get { return version; }
      set { version = value; }
    }
    public DateTime InstallDate {
      get { return installDate; }
      set { installDate = value; }
    }
    public bool IsInconsistent {
      get { return isInconsistent; }
      set { isInconsistent = value; }
    }
    #endregion

    private string appKey;
    private string version;
    private DateTime installDate;
    private bool isInconsistent;
  }
}
