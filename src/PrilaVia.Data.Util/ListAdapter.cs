using System.Collections;
using System.Collections.Generic;

namespace PrilaVia.Data.Util
{
  /// <summary>
  /// Exposes an untyped collection as a sequence of <typeparamref name="T"/>, casting each element.
  /// </summary>
  public class ListAdapter<T> : IEnumerable<T>
  {
    public ListAdapter(IEnumerable source) {
      this.source = source;
    }

    public IEnumerator<T> GetEnumerator() {
      // A null source enumerates as empty.
      if (source == null) {
        yield break;
      }
      foreach (object item in source) {
        // The cast happens only when an element is reached, so an element that is not a T throws
        // InvalidCastException partway through the enumeration.
        yield return (T)item;
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    private readonly IEnumerable source;
  }
}
