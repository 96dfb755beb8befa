/*
 * Describes the TellaLin tables in code and turns them into SQL and back. Column maps a .NET type
 * to its SQL type, to the type the ODBC driver reports, and to the value read back. Table builds
 * its columns from explicit ones plus the simple properties of an entity interface. It generates
 * CREATE TABLE, INSERT, UPDATE and SELECT statements with positional ? parameters, taking values
 * from an object's properties or a dictionary. Schema lists every table; DatabaseProvider creates
 * and checks them in that order, and the services read rows through them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using PrilaVia.Data.Repository;
using PrilaVia.Utils;
using TellaLin.Dao.Licensing;
using TellaLin.Dao.Projects;
using TellaLin.Dao.Settings;
using TellaLin.Dao.TimeEntries;
using TellaLin.Dao.Users;
using PrilaVia.Model.PublicHolidays;

namespace TellaLin.Facade
{
  /// <summary>
  /// A column of a TellaLin table.
  /// </summary>
  internal class Column
  {
    public Column(string name, Type type, bool required) {
      Name = name;
      // Nullable types are stored like their underlying type, so int? maps to INTEGER.
      Type = Nullable.GetUnderlyingType(type) ?? type;
      Required = required;
      // Only Guid (CHAR(36)) and string (VARCHAR(255)) columns have a size; CheckIntegrity
      // compares sizes only where it is above 0.
      Size = Type == typeof(Guid) ? 36 : Type == typeof(string) ? 255 : 0;
    }

    public readonly string Name;
    public readonly Type Type;
    public readonly bool Required;
    public readonly int Size;

    /// <summary>
    /// The type the database hands back for this column.
    /// </summary>
    public Type StoredType {
      get {
        // Sized columns come back as text, booleans as SMALLINT, enums as INTEGER and long values
        // as DOUBLE, matching Definition.
        if (Size > 0) return typeof(string);
        if (Type == typeof(bool)) return typeof(short);
        if (Type.IsEnum) return typeof(int);
        return Type == typeof(long) ? typeof(double) : Type;
      }
    }

    public string Definition {
      get {
        // Every type not listed, including enums and other integer types, becomes INTEGER.
        string type = Type == typeof(Guid) ? "CHAR(36)" : Type == typeof(string) ? "VARCHAR(255)"
                      : Type == typeof(bool) ? "SMALLINT" : Type == typeof(double) || Type == typeof(long) ? "DOUBLE" : Type == typeof(DateTime) ? "DATETIME" : "INTEGER";
        return "`" + Name + "` " + type + (Required ? " NOT NULL" : "");
      }
    }

    public object FromDatabase(object value) {
      if (value == null) {
        return null;
      }
      // Guids are stored as strings by DatabaseSession.ToDatabase and parsed back here; a stored 1
      // in a bool column gives true, and 0 gives false.
      if (Type == typeof(Guid)) return new Guid(value.ToString());
      if (Type == typeof(bool)) return Convert.ToInt32(value) != 0;
      if (Type.IsEnum) return Enum.ToObject(Type, Convert.ToInt32(value));
      // Other values are converted to Type, for example a DOUBLE back to long.
      return Convert.ChangeType(value, Type);
    }
  }

  /// <summary>
  /// A table of a TellaLin database: the Id, the given columns and one column for every simple
  /// read/write property of the entity interface. Values are read from and written to those properties,
  /// or to the public properties of the same name of the entity's class.
  /// </summary>
  internal class Table
  {
    public Table(string name, Type entity, params Column[] columns) {
      Name = name;
      this.entity = entity;
      entityProperties = entity == null ? new List<PropertyInfo>() : new List<PropertyInfo>(ObjectHelper.GetProperties(entity));
      // Id is always Columns[0]; Update and CheckIntegrity rely on that position.
      Columns.Add(new Column("Id", typeof(Guid), true));
      Columns.AddRange(columns);
      if (entity != null) {
        foreach (PropertyInfo property in entityProperties) {
          Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
          // Only writable, non-indexed properties of a simple type become columns. Id and IsNew
          // are skipped, and a name already given as an explicit column keeps the explicit
          // definition.
          if (property.Name != "Id" && property.Name != "IsNew" && property.CanWrite && property.GetIndexParameters().Length == 0
              && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid) || type == typeof(DateTime))
              && Columns.Find(c => c.Name == property.Name) == null) {
            Columns.Add(new Column(property.Name, property.PropertyType, false));
          }
        }
      }
    }

    public readonly string Name;
    public readonly List<Column> Columns = new List<Column>();
    private readonly Type entity;
    private readonly List<PropertyInfo> entityProperties;

    public string CreateSql {
      get { return "CREATE TABLE `" + Name + "` (" + string.Join(", ", Columns.ConvertAll(c => c.Definition).ToArray()) + ", PRIMARY KEY (`Id`))"; }
    }

    /// <summary>
    /// Inserts the entity; <paramref name="values"/> gives the columns that are no property of it.
    /// </summary>
    public void Insert(DatabaseSession session, object item, IDictionary<string, object> values) {
      // One parameter per column, in Columns order, matching the column list and the ? marks. When
      // item is null, values must hold every column, because Property then calls item.GetType().
      List<object> args = Columns.ConvertAll(c => Value(item, c, values));
      session.Execute("INSERT INTO `" + Name + "` (" + string.Join(", ", Columns.ConvertAll(c => "`" + c.Name + "`").ToArray())
                      + ") VALUES (" + string.Join(", ", Columns.ConvertAll(c => "?").ToArray()) + ")", args.ToArray());
    }

    public void Insert(DatabaseSession session, object item) {
      Insert(session, item, null);
    }

    /// <summary>
    /// Updates the entity's row; false when it has none.
    /// </summary>
    public bool Update(DatabaseSession session, object item, IDictionary<string, object> values) {
      List<Column> columns = Columns.FindAll(c => c.Name != "Id");
      // Parameters cover every column but Id, then the Id last for the WHERE clause; the result is
      // true when at least one row changed.
      List<object> args = columns.ConvertAll(c => Value(item, c, values));
      args.Add(Value(item, Columns[0], values));
      return session.Execute("UPDATE `" + Name + "` SET " + string.Join(", ", columns.ConvertAll(c => "`" + c.Name + "` = ?").ToArray())
                             + " WHERE `Id` = ?", args.ToArray()) > 0;
    }

    /// <summary>
    /// The rows that <paramref name="where"/> selects (all when null).
    /// </summary>
    public List<Dictionary<string, object>> Select(DatabaseSession session, string where, params object[] args) {
      // args are bound to the ? marks of where in order, as in "`CountryId` = ?".
      return session.Query("SELECT * FROM `" + Name + "`" + (where == null ? "" : " WHERE " + where), args);
    }

    /// <summary>
    /// A new <typeparamref name="T"/> with the values of a row.
    /// </summary>
    public T Read<T>(Dictionary<string, object> row) where T : new() {
      return (T)Read(typeof(T), row);
    }

    /// <summary>
    /// A new object of <paramref name="type"/> with the values of a row.
    /// </summary>
    public object Read(Type type, Dictionary<string, object> row) {
      // The type needs a public parameterless constructor.
      object item = Activator.CreateInstance(type);
      foreach (Column column in Columns) {
        object value;
        PropertyInfo property = Property(item, column.Name);
        // A null value is skipped for a non-nullable value type, which keeps its default. A column
        // with no row entry or no matching property is skipped too.
        if (property != null && row.TryGetValue(column.Name, out value) && (value != null || !property.PropertyType.IsValueType
            || Nullable.GetUnderlyingType(property.PropertyType) != null)) {
          property.SetValue(item, column.FromDatabase(value), null);
        }
      }
      // Where an IsNew property is found, it is set to false, since the object came from the
      // database.
      PropertyInfo isNew = Property(item, "IsNew");
      if (isNew != null) {
        isNew.SetValue(item, false, null);
      }
      return item;
    }

    public object Value(Dictionary<string, object> row, string column) {
      object value;
      row.TryGetValue(column, out value);
      // column must name a column of this table; a missing row entry is passed on as null.
      return Columns.Find(c => c.Name == column).FromDatabase(value);
    }

    /// <summary>
    /// Compares the table in the database with its definition.
    /// </summary>
    public IntegrityInfo CheckIntegrity(DatabaseSession session) {
      DataTable schema = session.ColumnsOf(Name);
      List<FieldIntegrity> mismatches = new List<FieldIntegrity>();
      // A table whose probing SELECT fails is reported with false and no field details.
      if (schema == null) {
        return new IntegrityInfo(Name, false, mismatches);
      }
      // Some drivers (MariaDB's) give the size of text columns in bytes of the connection's character set:
      // the Id column, 36 characters long, tells the bytes per character.
      DataRow[] id = schema.Select("ColumnName = 'Id'");
      // Example: a driver that reports 144 for Id gives 144 / 36 = 4, so a text column reported as
      // 1020 counts as 255. With no Id column, or a size below 36, the unit is 1.
      int unit = id.Length == 0 ? 1 : Math.Max(1, Convert.ToInt32(id[0]["ColumnSize"]) / Columns[0].Size);
      foreach (Column column in Columns) {
        DataRow[] rows = schema.Select("ColumnName = '" + column.Name + "'");
        FieldIntegrity field = new FieldIntegrity(column.Name);
        if (rows.Length == 0) {
          field.MissingField = true;
        } else {
          // DataType is compared with StoredType rather than Type, because of the storage mapping.
          field.TypeFailure = (Type)rows[0]["DataType"] != column.StoredType;
          int size = Convert.ToInt32(rows[0]["ColumnSize"]) / unit;
          field.FieldIsLonger = column.Size > 0 && size > column.Size;
          field.FieldIsShorter = column.Size > 0 && size < column.Size;
          // Flags a mismatch when a column is required but allows null, or is optional but does
          // not.
          field.RequiredFailure = column.Required == Convert.ToBoolean(rows[0]["AllowDBNull"]);
        }
        if (field.MissingField || field.TypeFailure || field.FieldIsLonger || field.FieldIsShorter || field.RequiredFailure) {
          mismatches.Add(field);
        }
      }
      // The table exists, so true is passed even when mismatches were found; the list holds only
      // fields with a flag set.
      return new IntegrityInfo(Name, true, mismatches);
    }

    private object Value(object item, Column column, IDictionary<string, object> values) {
      // An entry in values wins over the property, even when the entry is null.
      if (values != null && values.ContainsKey(column.Name)) {
        return values[column.Name];
      }
      PropertyInfo property = Property(item, column.Name);
      return property == null ? null : property.GetValue(item, null);
    }

    private PropertyInfo Property(object item, string name) {
      // The entity's properties are tried first. Otherwise only writable, non-indexed public
      // instance properties of the object's own class count.
      if (entity != null && entity.IsInstanceOfType(item)) {
        PropertyInfo property = entityProperties.Find(p => p.Name == name);
        if (property != null) {
          return property;
        }
      }
      PropertyInfo own = item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
      return own != null && own.CanWrite && own.GetIndexParameters().Length == 0 ? own : null;
    }
  }

  /// <summary>
  /// The tables of a TellaLin database.
  /// </summary>
  internal static class Schema
  {
    /// <summary>
    /// Tables without an entity get only Id and their explicit columns, and their rows are read
    /// into classes with matching public properties.
    /// </summary>
    public static readonly Table Version = new Table("TpVersion", null, new Column("Version", typeof(double), true));
    public static readonly Table User = new Table("TpUser", typeof(IUser));
    public static readonly Table WorkModel = new Table("TpWorkModel", typeof(IWorkModel), new Column("UserId", typeof(Guid), true));
    public static readonly Table Workday = new Table("TpWorkday", typeof(IWorkday), new Column("WorkModelId", typeof(Guid), true), new Column("DayOfWeek", typeof(DayOfWeek), true));
    public static readonly Table Country = new Table("TpCountry", null, new Column("Name", typeof(string), true), new Column("Culture", typeof(string), false));
    public static readonly Table District = new Table("TpDistrict", null, new Column("CountryId", typeof(Guid), true), new Column("Name", typeof(string), true));
    public static readonly Table OfficialHoliday = new Table("TpOfficialHoliday", typeof(IOfficialHoliday),
      new Column("DistrictId", typeof(Guid), true), new Column("Kind", typeof(string), true), new Column("Day", typeof(int), false),
      new Column("Month", typeof(int), false), new Column("WeekDay", typeof(int), false), new Column("Number", typeof(int), false),
      new Column("Revers", typeof(bool), false));
    public static readonly Table Project = new Table("TpProject", typeof(IProject));
    public static readonly Table TimeEntry = new Table("TpTimeEntry", typeof(ITimeEntry));
    public static readonly Table ClientSettings = new Table("TpClientSettings", typeof(ITpClientSettings), new Column("UserId", typeof(Guid), true));
    public static readonly Table ApplicationLicense = new Table("TpApplicationLicense", typeof(IApplicationLicense));
    public static readonly Table UserLicense = new Table("TpUserLicense", typeof(IUserLicense));

    /// <summary>
    /// Static fields initialize in textual order, so Tables must stay below the tables it lists.
    /// This order is also the order of CREATE TABLE and of the integrity results.
    /// </summary>
    public static readonly Table[] Tables = {
      Version, User, WorkModel, Workday, Country, District, OfficialHoliday, Project, TimeEntry, ClientSettings, ApplicationLicense, UserLicense
    };
  }
}
