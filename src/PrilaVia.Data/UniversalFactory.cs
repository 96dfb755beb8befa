using System;

namespace PrilaVia.Data
{
  /// <summary>
  /// Creates the objects that <see cref="ObjectMapper"/> loads.
  /// </summary>
  public interface IObjectFactory
  {
    object CreateObject(Type type);
  }

  /// <summary>
  /// Creates objects of any type through their parameterless constructor,
  /// or through <see cref="ICreateObject.CreateNewObject"/> where the type offers it.
  /// </summary>
  public class UniversalFactory : IObjectFactory
  {
    public object CreateObject(Type type) {
      // true also allows a non-public parameterless constructor.
      object created = Activator.CreateInstance(type, true);
      ICreateObject creator = created as ICreateObject;
      // For an ICreateObject, the object returned by CreateNewObject is handed back, and the
      // instance created above is dropped.
      return creator != null ? creator.CreateNewObject() : created;
    }
  }
}
