using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace PrilaVia.Utils
{
  /// <summary>
  /// Copies objects between their interfaces and the classes that hold them.
  /// </summary>
  public static class ObjectHelper
  {
    /// <summary>
    /// Creates a new <typeparamref name="TTarget"/> and copies every property of the
    /// interface <typeparamref name="TSource"/> from <paramref name="source"/> into it.
    /// </summary>
    public static TTarget Clone<TTarget, TSource>(this TSource source) where TTarget : new() {
      // A null source gives default(TTarget), which is null for a class target.
      if (source == null) {
        return default(TTarget);
      }
      TTarget target = new TTarget();
      foreach (PropertyInfo property in GetProperties(typeof(TSource))) {
        if (!property.CanRead || property.GetIndexParameters().Length > 0) {
          continue;
        }
        PropertyInfo setter = property;
        // A property declared on an interface that TTarget does not implement is looked up by name
        // on TTarget instead.
        if (!property.DeclaringType.IsAssignableFrom(typeof(TTarget))) {
          setter = typeof(TTarget).GetProperty(property.Name, BindingFlags.Public | BindingFlags.Instance);
        }
        if (setter == null || !setter.CanWrite || setter.GetSetMethod() == null) {
          continue;
        }
        // Lists are copied into a new list of the same class, so source and clone never share a
        // list. Arrays and the elements themselves are shared.
        object value = CopyList(property.GetValue(source, null));
        // A value the target property cannot hold is skipped, not converted.
        if (value == null || setter.PropertyType.IsInstanceOfType(value)) {
          setter.SetValue(target, value, null);
        }
      }
      return target;
    }

    /// <summary>
    /// Clones every element of <paramref name="source"/> into a new <typeparamref name="TTarget"/>.
    /// </summary>
    public static List<TTarget> CloneCollection<TTarget, TSource>(IEnumerable<TSource> source) where TTarget : new() {
      // A null source gives an empty list, not null.
      List<TTarget> result = new List<TTarget>();
      if (source != null) {
        foreach (TSource item in source) {
          result.Add(Clone<TTarget, TSource>(item));
        }
      }
      return result;
    }

    /// <summary>
    /// The properties of a type; for an interface also those of the interfaces it extends.
    /// </summary>
    internal static IEnumerable<PropertyInfo> GetProperties(Type type) {
      // On an interface, GetProperties returns only its own properties, hence the loop below.
      List<PropertyInfo> properties = new List<PropertyInfo>(type.GetProperties());
      if (type.IsInterface) {
        // GetInterfaces includes every inherited interface; for example, IWeekend also yields the
        // properties of IFixHoliday.
        foreach (Type inherited in type.GetInterfaces()) {
          properties.AddRange(inherited.GetProperties());
        }
      }
      return properties;
    }

    private static object CopyList(object value) {
      IList list = value as IList;
      if (list == null || value is Array) {
        return value;
      }
      IList copy = (IList)Activator.CreateInstance(value.GetType());
      foreach (object item in list) {
        copy.Add(item);
      }
      return copy;
    }
  }
}
