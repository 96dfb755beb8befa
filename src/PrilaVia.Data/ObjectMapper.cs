/*
 * Turns objects into XML elements by reflection and back again. Save writes a whole graph under
 * the persister's root. Select and FlatSelect walk the root's children, keep those whose recorded
 * class fits the asked type, and rebuild them through the factory. Changes stay in the in-memory
 * document until Dispose flushes it, so a mapper must be disposed after saving for anything to
 * reach the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace PrilaVia.Data
{
  /// <summary>
  /// Stores value-object graphs in an <see cref="XmlPersister.XmlPersister"/> and loads them back by type.
  /// Each object is an element (named by its <see cref="TableAttribute"/> or its class) with its class in
  /// the attribute "Type", its simple properties as attributes and its object and list properties as child elements.
  /// </summary>
  public class ObjectMapper : IDisposable
  {
    public ObjectMapper(IObjectFactory factory, XmlPersister.XmlPersister persister) {
      this.factory = factory;
      this.persister = persister;
    }

    public ObjectMapper(XmlPersister.XmlPersister persister)
      : this(new UniversalFactory(), persister) {
    }

    /// <summary>
    /// Stores the object with all objects it holds.
    /// </summary>
    public void Save(object valueObject) {
      // Each call appends a new element, so saving the same object twice leaves two elements and
      // Select returns both.
      persister.Root.AppendChild(Write(valueObject, ElementName(valueObject.GetType())));
      modified = true;
    }

    /// <summary>
    /// The stored objects of the type (or derived from it) with all objects they hold.
    /// </summary>
    public IList Select(Type type, object criteria) {
      return Select(type, true);
    }

    /// <summary>
    /// The stored objects of the type (or derived from it) without the objects they hold.
    /// </summary>
    public IList FlatSelect(Type type, object criteria) {
      return Select(type, false);
    }

    public void Dispose() {
      if (modified) {
        persister.Flush();
        modified = false;
      }
    }

    private IList Select(Type type, bool deep) {
      List<object> result = new List<object>();
      foreach (XmlNode node in persister.Root.ChildNodes) {
        XmlElement element = node as XmlElement;
        if (element == null) {
          continue;
        }
        // An element whose Type attribute is missing or unknown still matches when its name is the
        // asked type's element name; the asked type is then used.
        Type stored = FindType(element.GetAttribute("Type"));
        if (stored == null && element.Name == ElementName(type)) {
          stored = type;
        }
        // IsAssignableFrom lets Select(typeof(District)) also return stored Country objects, each
        // rebuilt as its own stored class.
        if (stored != null && type.IsAssignableFrom(stored)) {
          result.Add(Read(element, stored, deep));
        }
      }
      return result;
    }

    private XmlElement Write(object value, string name) {
      XmlElement element = persister.Root.OwnerDocument.CreateElement(name);
      // The full class name, without the assembly, is what FindType later looks up among the
      // loaded assemblies.
      element.SetAttribute("Type", value.GetType().FullName);
      foreach (PropertyInfo property in Properties(value.GetType())) {
        object content = property.GetValue(value, null);
        // Null properties leave no trace, so on reading they keep whatever the created object
        // starts with.
        if (content == null) {
          continue;
        }
        if (IsSimple(property.PropertyType)) {
          element.SetAttribute(property.Name, ToText(content));
        } else {
          // A wrapper element named after the property holds one element per list item, or a
          // single element for one object, each written recursively.
          XmlElement child = element.OwnerDocument.CreateElement(property.Name);
          if (content is IList) {
            foreach (object item in (IList)content) {
              child.AppendChild(Write(item, ElementName(item.GetType())));
            }
          } else {
            child.AppendChild(Write(content, ElementName(content.GetType())));
          }
          element.AppendChild(child);
        }
      }
      return element;
    }

    private object Read(XmlElement element, Type type, bool deep) {
      // Attributes missing from the element leave the factory's values in place.
      object value = factory.CreateObject(type);
      foreach (PropertyInfo property in Properties(type)) {
        Type propertyType = property.PropertyType;
        if (IsSimple(propertyType)) {
          if (element.HasAttribute(property.Name)) {
            property.SetValue(value, FromText(element.GetAttribute(property.Name), propertyType), null);
          }
          continue;
        }
        // A flat read skips every object and list property, while nested elements are always read
        // deep.
        XmlElement child = deep ? element[property.Name] : null;
        if (child == null) {
          continue;
        }
        List<object> items = new List<object>();
        foreach (XmlNode node in child.ChildNodes) {
          XmlElement item = node as XmlElement;
          if (item != null) {
            // Without a readable Type, the item falls back to the property's element type, for
            // example IDistrict for a List<IDistrict> property.
            items.Add(Read(item, FindType(item.GetAttribute("Type")) ?? ElementType(propertyType), true));
          }
        }
        property.SetValue(value, ToPropertyValue(items, propertyType), null);
      }
      return value;
    }

    private static object ToPropertyValue(List<object> items, Type propertyType) {
      if (propertyType.IsArray) {
        Array array = Array.CreateInstance(propertyType.GetElementType(), items.Count);
        for (int i = 0; i < items.Count; i++) {
          array.SetValue(items[i], i);
        }
        return array;
      }
      // A single-object property gets the first rebuilt item, or null when the wrapper was empty.
      if (!typeof(IEnumerable).IsAssignableFrom(propertyType)) {
        return items.Count > 0 ? items[0] : null;
      }
      // An interface cannot be created, so a List<T> of its first type argument is made instead; a
      // concrete list type is created as it is.
      Type listType = propertyType.IsInterface ? typeof(List<>).MakeGenericType(ElementType(propertyType)) : propertyType;
      IList list = (IList)Activator.CreateInstance(listType);
      foreach (object item in items) {
        list.Add(item);
      }
      return list;
    }

    private static Type ElementType(Type type) {
      if (type.IsArray) {
        return type.GetElementType();
      }
      return type.IsGenericType ? type.GetGenericArguments()[0] : type;
    }

    private static IEnumerable<PropertyInfo> Properties(Type type) {
      foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
        // Only public, readable and writable, unindexed properties without XmlIgnore take part, so
        // explicit interface implementations are never stored.
        if (property.CanRead && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0
            && !property.IsDefined(typeof(XmlIgnoreAttribute), true)) {
          yield return property;
        }
      }
    }

    private static string ElementName(Type type) {
      TableAttribute table = (TableAttribute)Attribute.GetCustomAttribute(type, typeof(TableAttribute));
      return table != null ? table.TableName : type.Name;
    }

    private static Type FindType(string fullName) {
      if (string.IsNullOrEmpty(fullName)) {
        return null;
      }
      // Only assemblies loaded at the time of the call are searched, and the first match wins.
      foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
        Type type = assembly.GetType(fullName);
        if (type != null) {
          return type;
        }
      }
      return null;
    }

    private static bool IsSimple(Type type) {
      type = Nullable.GetUnderlyingType(type) ?? type;
      return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid)
             || type == typeof(DateTime) || type == typeof(decimal);
    }

    private static string ToText(object value) {
      // The round-trip format keeps the DateTime kind and full precision, which FromText restores
      // with RoundtripKind.
      if (value is DateTime) {
        return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
      }
      // The invariant culture makes a decimal 1.5 always come out as 1.5, never 1,5, whatever the
      // machine's culture.
      return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    private static object FromText(string text, Type type) {
      type = Nullable.GetUnderlyingType(type) ?? type;
      if (type.IsEnum) {
        // Enum values are written by name through Convert.ToString, so they are parsed back by
        // name.
        return Enum.Parse(type, text);
      }
      if (type == typeof(Guid)) {
        return new Guid(text);
      }
      if (type == typeof(DateTime)) {
        return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
      }
      return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    private readonly IObjectFactory factory;
    private readonly XmlPersister.XmlPersister persister;
    /// <summary>
    /// Save sets this flag and Dispose clears it, so a second Dispose without a new Save writes
    /// nothing.
    /// </summary>
    private bool modified;
  }
}
