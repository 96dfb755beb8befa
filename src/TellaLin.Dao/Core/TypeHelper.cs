/*
 * Static helpers for entity lists, emptiness checks and shortened display text. The list methods
 * match entities by Id only, so objects with equal Ids count as the same entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace TellaLin.Dao.Core
{
  public static class TypeHelper
  {
    /// <summary>
    /// Linear search that returns the first entry with the same Id, or null; every item must be an
    /// IEntity, or the cast in the loop throws.
    /// </summary>
    public static IEntity MatchSourceInList(IList searchInList, IEntity sourceObject)
    {
      foreach(IEntity entry in searchInList)
      {
        if(entry.Id.Equals(sourceObject.Id))
        {
          return entry;
        }
      }
      return null;
    }
    public static IEntity MatchSourceInList(IList searchInList, Guid id)
    {
      foreach(IEntity entry in searchInList)
      {
        if(entry.Id.Equals(id))
        {
          return entry;
        }
      }
      return null;
    }
    /// <summary>
    /// Appends each source entry whose Id is not yet in target, changing target in place; because
    /// target grows during the loop, a later source entry that repeats an Id is skipped.
    /// </summary>
    public static IList MergeToList(IList target, IList source)
    {
      foreach(IEntity entry in source)
      {
        IEntity inTarget = MatchSourceInList(target, entry);
        if(inTarget == null)
        {
          target.Add(entry);
        }
      }
      return target;
    }
    [DebuggerStepThrough]
    public static bool IsEmpty(Array array)
    {
      return array == null || array.Length == 0;
    }
    [DebuggerStepThrough]
    public static bool IsEmpty(ICollection collection)
    {
      return collection == null || collection.Count == 0;
    }
    [DebuggerStepThrough]
    public static bool IsEmpty(IEnumerable enumerable)
    {
      if(enumerable == null)
      {
        return true;
      }
      else
      {
        IEnumerator enumerator = enumerable.GetEnumerator();
        // Only tries to fetch the first element, so the sequence is never walked through.
        return enumerator == null || !enumerator.MoveNext();
      }
    }
    [DebuggerStepThrough]
    public static bool IsEmpty(Guid guid)
    {
      return guid == Guid.Empty;
    }
    public static bool IsEmpty(DateTime date)
    {
      return DateTime.MinValue.Equals(date);
    }
    public static bool IsEmpty(string text)
    {
      return String.IsNullOrEmpty(text);
    }
    public static string Limit(string text, int size)
    {
      if(text.Length <= size)
      {
        return text;
      }
      // Keeps the result at size characters: size 10 on "Hello World!" gives "Hello " plus " ...";
      // a size below 4 makes Substring throw.
      return text.Substring(0, size - 4) + " ...";
    }
    public static string LimitOneLine(string text, int size)
    {
      int newline = text.IndexOfAny(new char[] { '\n', '\r' });
      // Cuts at the first line break only when the text does not start with one, then applies
      // Limit.
      if(newline > 0)
      {
        text = text.Substring(0, newline).Trim(new char[] { '\n', '\r', ' ' }) + " ...";
      }
      return Limit(text, size);
    }
    public static List<Guid> ExtractIds<T>(List<T> list) where T: IEntity
    {
      List<Guid> ids = new List<Guid>(list.Count);
      foreach(T entry in list)
      {
        ids.Add(entry.Id);
      }
      return ids;
    }
    public static T SetAsNew<T>(T vo) where T: IEntity
    {
      vo.Id = Guid.NewGuid();
      vo.IsNew = true;
      return vo;
    }
    public static string Nvl(string value)
    {
      return value != null ? value : String.Empty;
    }
  }
}
