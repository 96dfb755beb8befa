using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PrilaVia.Utils
{
  /// <summary>
  /// Hands out the readers of the localized texts, one per localization source.
  /// </summary>
  public class Localization
  {
    private static readonly Localization singleton = new Localization();

    public static Localization Singleton {
      get { return singleton; }
    }

    /// <summary>
    /// The reader of the texts of a localization source (an assembly or a part of the program).
    /// </summary>
    public ReadLocalization GetReader(string source) {
      // The lock gives exactly one reader per source, even when first calls overlap.
      lock (readers) {
        ReadLocalization reader;
        if (!readers.TryGetValue(source, out reader)) {
          // All readers share one text table; the source names the reader but selects no other
          // file.
          reader = new ReadLocalization(Texts);
          readers[source] = reader;
        }
        return reader;
      }
    }

    /// <summary>
    /// The texts of Locale/Strings.xml beside the program, by key.
    /// </summary>
    private Dictionary<string, string> Texts {
      get {
        // Loaded on first use. If the file is missing or unreadable, this throws and nothing is
        // cached, so the next call tries again.
        if (texts == null) {
          Dictionary<string, string> loaded = new Dictionary<string, string>();
          // The file is looked up beside the assembly holding Localization, not in the working
          // directory.
          string file = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), Path.Combine("Locale", "Strings.xml"));
          XmlDocument document = new XmlDocument();
          document.Load(file);
          foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("String")) {
            // A duplicate key keeps the text of its last element.
            loaded[element.GetAttribute("Key")] = element.InnerText;
          }
          texts = loaded;
        }
        return texts;
      }
    }

    private readonly Dictionary<string, ReadLocalization> readers = new Dictionary<string, ReadLocalization>();
    private Dictionary<string, string> texts;
  }

  /// <summary>
  /// Reads the localized texts of one localization source.
  /// </summary>
  public class ReadLocalization
  {
    internal ReadLocalization(Dictionary<string, string> texts) {
      this.texts = texts;
    }

    /// <summary>
    /// The text of an enum value: the key "Type.Value" first, then "Value".
    /// </summary>
    public string GetRegisteredString(object caller, Enum key) {
      string text;
      // For example, DayOfWeek.Monday looks up "DayOfWeek.Monday", then "Monday", and returns
      // "Monday" itself when neither key exists.
      if (texts.TryGetValue(key.GetType().Name + "." + key, out text)) {
        return text;
      }
      return GetRegisteredString(caller, key.ToString());
    }

    /// <summary>
    /// The text of a key; a key without text is returned as it is.
    /// </summary>
    public string GetRegisteredString(object caller, string key) {
      string text;
      return texts.TryGetValue(key, out text) ? text : key;
    }

    private readonly Dictionary<string, string> texts;
  }
}
