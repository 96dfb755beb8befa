// Stand-in for Spring.NET (Spring.Core), which no package registry here serves.
// Only what TellaLin.Facade.Factory calls: an XML object factory that reads
// <object id="..." type="Namespace.Class, Assembly"/> definitions and creates each object once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Spring.Core.IO
{
  /// <summary>
  /// A resource that can be read as a stream.
  /// </summary>
  public interface IResource
  {
    Stream InputStream { get; }
  }

  /// <summary>
  /// A file of the file system.
  /// </summary>
  public class FileSystemResource : IResource
  {
    public FileSystemResource(string path) {
      this.path = path;
    }

    public Stream InputStream {
      get { return File.OpenRead(path); }
    }

    private readonly string path;
  }
}

namespace Spring.Objects.Factory
{
  /// <summary>
  /// Hands out objects by their name.
  /// </summary>
  public interface IObjectFactory
  {
    object GetObject(string name);
  }
}

namespace Spring.Objects.Factory.Xml
{
  using Spring.Core.IO;

  /// <summary>
  /// Creates the objects defined in an XML resource, one instance per definition.
  /// </summary>
  public class XmlObjectFactory : IObjectFactory
  {
    public XmlObjectFactory(IResource resource) {
      XmlDocument document = new XmlDocument();
      using (Stream stream = resource.InputStream) {
        document.Load(stream);
      }
      foreach (XmlNode node in document.DocumentElement.ChildNodes) {
        XmlElement element = node as XmlElement;
        if (element != null && element.LocalName == "object") {
          types[element.GetAttribute("id")] = element.GetAttribute("type");
        }
      }
    }

    public object GetObject(string name) {
      lock (objects) {
        object result;
        if (!objects.TryGetValue(name, out result)) {
          string typeName;
          if (!types.TryGetValue(name, out typeName)) {
            throw new ArgumentException("No object named '" + name + "' is defined.", "name");
          }
          Type type = Type.GetType(typeName, true);
          result = Activator.CreateInstance(type);
          objects[name] = result;
        }
        return result;
      }
    }

    private readonly Dictionary<string, string> types = new Dictionary<string, string>();
    private readonly Dictionary<string, object> objects = new Dictionary<string, object>();
  }
}
