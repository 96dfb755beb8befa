using System;
using PrilaVia.Data;

namespace TellaLin.Dao.Core
{
  /// <summary>
  /// Defines some critierias for paging
  /// </summary>
	[Serializable()]
  public class PagingContextStub : AuditEntityStub, IPagingContext
  {
    #region IPagingContext Members
    /// <summary>
    /// page range start row
    /// </summary>
    public int FirstRow {
      get { return firstRow; }
      set { firstRow = value; }
    }
    /// <summary>
    /// page range last row
    /// </summary>
    public int LastRow {
      get { return lastRow; }
      set { lastRow = value; }
    }
    public int RowCount {
      get { return rowCount; }
      set { rowCount = value; }
    }
		#endregion

    /// <summary>
    /// The defaults cover every row, from row 1 up to Int32.MaxValue. RowCount stays 0 until
    /// someone sets it.
    /// </summary>
    private int firstRow = 1;
    private int lastRow = Int32.MaxValue;
    private int rowCount = 0;
  }
}
