/*
 * Adds creation and last-update audit data to an entity, with the user as a Guid and the time as a
 * DateTime. Until set, these hold Guid.Empty and DateTime.MinValue, which TypeHelper.IsEmpty
 * treats as empty.
 */
using System;

namespace TellaLin.Dao.Core
{
  [Serializable()]
  public class AuditEntityStub: EntityStub,IAuditEntity
  {
    #region IAuditEntity Members

    public Guid CreatedBy {
      get { return createdBy; }
      set { createdBy = value; }
    }
    public DateTime Created {
      get { return created; }
      set { created = value; }
    }
    public Guid LastUpdateBy {
      get { return lastUpdateBy; }
      set { lastUpdateBy = value; }
    }
    public DateTime LastUpdate {
      get { return lastUpdate; }
      set { lastUpdate = value; }
    }
    #endregion

    private Guid createdBy;
    private DateTime created;
    private Guid lastUpdateBy;
    private DateTime lastUpdate;
  }
}
