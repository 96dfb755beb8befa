using System;

namespace PrilaVia.Data
{
  /// <summary>
  /// An object that <see cref="ObjectMapper"/> can store and load.
  /// </summary>
  public interface IValueObject
  {
    Guid Id { get; set; }
    bool IsNew { get; set; }
  }

  /// <summary>
  /// Creates new value objects of its own kind.
  /// </summary>
  public interface ICreateObject
  {
    IValueObject CreateNewObject();
  }

  /// <summary>
  /// Names the table (the XML element) a value object is stored in.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class TableAttribute : Attribute
  {
    public TableAttribute(string tableName) {
      this.tableName = tableName;
    }

    public string TableName {
      get { return tableName; }
    }

    private readonly string tableName;
  }

  /// <summary>
  /// The base of value objects: an identity and whether it has been stored.
  /// </summary>
  [Serializable]
  public class ValueObject : IValueObject
  {
    public Guid Id {
      get { return id; }
      set { id = value; }
    }
    public bool IsNew {
      get { return isNew; }
      set { isNew = value; }
    }

    /// <summary>
    /// Each new instance gets a fresh Id. Loading replaces it whenever the stored element has an Id
    /// attribute.
    /// </summary>
    private Guid id = Guid.NewGuid();
    /// <summary>
    /// IsNew is stored like any other property, so a loaded object keeps the value it had when
    /// saved.
    /// </summary>
    private bool isNew = true;
  }
}
