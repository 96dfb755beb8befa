/*
 * Base entity with a Guid identity and an IsNew flag.
 */
using System;

namespace TellaLin.Dao.Core
{
  [Serializable()]
  public class EntityStub: IEntity
  {
    #region IEntity Members
    public Guid Id {
      get { return id; }
      set { id = value; }
    }
    public bool IsNew {
      get { return isNew; }
      set { isNew = value; }
    }
    #endregion

    /// <summary>
    /// Each instance starts with a fresh Id and as new.
    /// </summary>
    private Guid id = Guid.NewGuid();
    private bool isNew = true;
  }
}
