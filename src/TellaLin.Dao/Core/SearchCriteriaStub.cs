/*
 * Declares no members of its own; it carries only inherited entity and audit fields.
 */
using System;

namespace TellaLin.Dao.Core
{
  [Serializable()]
  public class SearchCriteriaStub: AuditEntityStub, ISearchCriteria
  {
    #region ISearchCriteria Members
    #endregion
  }
}
