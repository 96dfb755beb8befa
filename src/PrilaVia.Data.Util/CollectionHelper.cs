using System.Collections.Generic;
using PrilaVia.Utils;

namespace PrilaVia.Data.Util
{
  /// <summary>
  /// Finds and replaces the elements of a list by the interface they implement.
  /// </summary>
  public class CollectionHelper<T> where T : class
  {
    public CollectionHelper(List<T> inner) {
      innerList = inner;
    }

    public List<T> InnerList {
      get { return innerList; }
      // Null becomes an empty list, so the finders can always loop over it.
      set { innerList = value ?? new List<T>(); }
    }

    /// <summary>
    /// The first element that implements <typeparamref name="TI"/>, or null.
    /// </summary>
    public TI FindByInterface<TI>() where TI : class {
      foreach (T item in innerList) {
        if (item is TI) {
          return item as TI;
        }
      }
      return null;
    }

    /// <summary>
    /// All elements that implement <typeparamref name="TI"/>.
    /// </summary>
    public TI[] FindAllByInterface<TI>() where TI : class {
      List<TI> result = new List<TI>();
      foreach (T item in innerList) {
        if (item is TI) {
          result.Add(item as TI);
        }
      }
      return result.ToArray();
    }

    /// <summary>
    /// Replaces the element that implements <typeparamref name="TI"/> by <paramref name="value"/>
    /// (held as a <typeparamref name="TStub"/>); null removes it.
    /// </summary>
    public void SetByInterface<TStub, TI>(TI value) where TStub : class, T, TI, new() where TI : class {
      // Only the first match is replaced; any later matches stay in the list.
      int index = innerList.FindIndex(delegate(T item) { return item is TI; });
      if (index >= 0) {
        innerList.RemoveAt(index);
      }
      if (value != null) {
        // The new value takes the old element's position. When nothing matched, it is appended at
        // the end.
        innerList.Insert(index >= 0 ? index : innerList.Count, ToStub<TStub, TI>(value));
      }
    }

    /// <summary>
    /// Replaces all elements that implement <typeparamref name="TI"/> by <paramref name="values"/>.
    /// </summary>
    public void SetAllByInterface<TStub, TI>(TI[] values) where TStub : class, T, TI, new() where TI : class {
      // Every match is removed first, so the list ends up holding exactly the given values,
      // appended at the end. Null only removes.
      innerList.RemoveAll(delegate(T item) { return item is TI; });
      if (values != null) {
        foreach (TI value in values) {
          innerList.Add(ToStub<TStub, TI>(value));
        }
      }
    }

    private static T ToStub<TStub, TI>(TI value) where TStub : class, T, TI, new() where TI : class {
      // A value that already is a TStub is kept as the same instance. Any other value is copied
      // into a new TStub through its TI properties.
      return value as TStub ?? ObjectHelper.Clone<TStub, TI>(value);
    }

    private List<T> innerList;
  }
}
