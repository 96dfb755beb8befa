using System.IO;
using System.Xml;

namespace PrilaVia.Data.XmlPersister
{
  /// <summary>
  /// Keeps value objects in an XML file below a root element of the given name.
  /// </summary>
  public class XmlPersister
  {
    public XmlPersister(string rootName, string xmlFilePath) {
      this.xmlFilePath = xmlFilePath;
      // An existing file is loaded as it is. rootName is used only for a new document, so the root
      // of a loaded file may carry another name.
      if (File.Exists(xmlFilePath)) {
        document.Load(xmlFilePath);
      } else {
        document.AppendChild(document.CreateElement(rootName));
      }
    }

    /// <summary>
    /// The root element that holds the stored objects.
    /// </summary>
    public XmlElement Root {
      get { return document.DocumentElement; }
    }

    /// <summary>
    /// Writes the document to its file.
    /// </summary>
    public void Flush() {
      // Nothing is written before this call. The folder is created first because Save fails on a
      // missing folder.
      string folder = Path.GetDirectoryName(Path.GetFullPath(xmlFilePath));
      Directory.CreateDirectory(folder);
      document.Save(xmlFilePath);
    }

    private readonly XmlDocument document = new XmlDocument();
    private readonly string xmlFilePath;
  }
}
