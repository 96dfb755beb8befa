// Stand-in for Microsoft ReportViewer (Microsoft.Reporting.WinForms), which no package registry here serves for
// this platform. It does not lay out reports: Render("Excel", ...) writes the rows of every data set that the loaded
// report definition (RDLC) declares, with the fields the definition names, as one sheet per data set of an
// XML spreadsheet (SpreadsheetML) that Excel and LibreOffice open.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
  /// <summary>
  /// Imitates the LocalReport rendering path: sources are matched to the loaded definition's data
  /// sets by name, and Render reads each named field of each row by reflection into one row of
  /// cells.
  /// </summary>
  public class ReportDataSource
  {
    public ReportDataSource(string name, object value) {
      Name = name;
      Value = value;
    }

    public string Name { get; set; }
    public object Value { get; set; }
  }

  public class ReportDataSourceCollection : Collection<ReportDataSource>
  {
  }

  public class Warning
  {
    public Warning(string message) {
      Message = message;
    }

    public string Message { get; private set; }
  }

  public class LocalReport
  {
    private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
    private readonly List<KeyValuePair<string, List<string>>> dataSets = new List<KeyValuePair<string, List<string>>>();

    public ReportDataSourceCollection DataSources {
      get { return dataSources; }
    }

    /// <summary>
    /// Expressions of definitions may call the assembly; the stand-in evaluates no expressions, so there is nothing to do.
    /// </summary>
    public void AddTrustedCodeModuleInCurrentAppDomain(string assemblyName) {
    }

    /// <summary>
    /// Reads the data sets of an RDLC definition: each with the data fields of its fields.
    /// </summary>
    public void LoadReportDefinition(Stream definition) {
      XmlDocument document = new XmlDocument();
      using (definition) {
        document.Load(definition);
      }
      dataSets.Clear();
      foreach (XmlElement dataSet in document.GetElementsByTagName("DataSet", document.DocumentElement.NamespaceURI)) {
        List<string> fields = new List<string>();
        foreach (XmlElement field in dataSet.GetElementsByTagName("DataField", document.DocumentElement.NamespaceURI)) {
          fields.Add(field.InnerText);
        }
        dataSets.Add(new KeyValuePair<string, List<string>>(dataSet.GetAttribute("Name"), fields));
      }
    }

    public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension,
                         out string[] streams, out Warning[] warnings) {
      // Only "Excel" is accepted here and deviceInfo is ignored, whereas ReportViewer also renders
      // formats such as PDF and Word and reads settings from deviceInfo.
      if (format != "Excel") {
        throw new NotSupportedException("The report stand-in renders the format Excel only, not " + format + ".");
      }
      List<Warning> problems = new List<Warning>();
      StringBuilder xml = new StringBuilder();
      using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { Indent = true })) {
        const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
        writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
        writer.WriteStartElement("Workbook", ss);
        writer.WriteAttributeString("xmlns", "ss", null, ss);
        foreach (KeyValuePair<string, List<string>> dataSet in dataSets) {
          ReportDataSource source = null;
          foreach (ReportDataSource candidate in dataSources) {
            if (candidate.Name == dataSet.Key) {
              source = candidate;
            }
          }
          // A data set without a source only adds a warning and gets no sheet here, whereas
          // ReportViewer fails the rendering.
          if (source == null) {
            problems.Add(new Warning("The data set " + dataSet.Key + " has no data source."));
            continue;
          }
          writer.WriteStartElement("Worksheet", ss);
          writer.WriteAttributeString("Name", ss, dataSet.Key);
          writer.WriteStartElement("Table", ss);
          WriteRow(writer, ss, dataSet.Value.ConvertAll(f => (object)f));
          foreach (object row in (IEnumerable)source.Value ?? new object[0]) {
            WriteRow(writer, ss, dataSet.Value.ConvertAll(f => FieldOf(row, f, dataSet.Key, problems)));
          }
          writer.WriteEndElement();
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
      }
      mimeType = "application/vnd.ms-excel";
      encoding = "utf-8";
      fileNameExtension = "xls";
      streams = new string[0];
      warnings = problems.ToArray();
      return new UTF8Encoding(false).GetBytes(xml.ToString().Replace("encoding=\"utf-16\"", "encoding=\"utf-8\""));
    }

    private static object FieldOf(object row, string field, string dataSet, List<Warning> problems) {
      System.Reflection.PropertyInfo property = row.GetType().GetProperty(field);
      if (property == null) {
        problems.Add(new Warning("The rows of " + dataSet + " have no field " + field + "."));
        return null;
      }
      return property.GetValue(row, null);
    }

    private static void WriteRow(XmlWriter writer, string ss, List<object> cells) {
      writer.WriteStartElement("Row", ss);
      foreach (object cell in cells) {
        bool number = cell is double || cell is int || cell is decimal || cell is float || cell is long;
        writer.WriteStartElement("Cell", ss);
        writer.WriteStartElement("Data", ss);
        writer.WriteAttributeString("Type", ss, number ? "Number" : "String");
        writer.WriteString(cell == null ? "" : number ? Convert.ToString(cell, CultureInfo.InvariantCulture)
                           : cell is DateTime ? ((DateTime)cell).ToString("yyyy-MM-dd HH:mm") : cell.ToString());
        writer.WriteEndElement();
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }
  }
}
