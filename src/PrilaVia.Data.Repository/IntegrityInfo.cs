using System.Collections.Generic;

namespace PrilaVia.Data.Repository
{
  /// <summary>
  /// The result of checking one table of a database against its definition.
  /// </summary>
  public class IntegrityInfo
  {
    /// <summary>
    /// The list is stored as given, not copied, so later changes to it show in MismatchedFields and
    /// IsValid.
    /// </summary>
    public IntegrityInfo(string tableName, bool tableExists, List<FieldIntegrity> mismatchedFields) {
      this.tableName = tableName;
      this.tableExists = tableExists;
      this.mismatchedFields = mismatchedFields;
    }

    public string TableName {
      get { return tableName; }
    }
    public bool TableExists {
      get { return tableExists; }
    }
    public IEnumerable<FieldIntegrity> MismatchedFields {
      get { return mismatchedFields; }
    }
    /// <summary>
    /// A missing table is never valid, even when no field is listed.
    /// </summary>
    public bool IsValid {
      get { return tableExists && mismatchedFields.Count == 0; }
    }

    private readonly string tableName;
    private readonly bool tableExists;
    private readonly List<FieldIntegrity> mismatchedFields;
  }

  /// <summary>
  /// How a field of a table differs from its definition.
  /// </summary>
  public class FieldIntegrity
  {
    public FieldIntegrity(string name) {
      this.name = name;
    }

    public string Name {
      get { return name; }
    }
    /// <summary>
    /// The flags are separate, so one field can carry several of them.
    /// </summary>
    public bool MissingField { get; set; }
    public bool TypeFailure { get; set; }
    public bool FieldIsLonger { get; set; }
    public bool FieldIsShorter { get; set; }
    public bool RequiredFailure { get; set; }

    private readonly string name;
  }
}
