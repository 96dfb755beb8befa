using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;
using TellaLin.Dao.Settings;
using TellaLin.UIDataModel.Clipboard;

namespace TellaLin.Business.Client
{
    /// <summary>
    /// Subclasses this abstract class to enable export of a single generic object to serveral destinations like text, csv, html and clipboard.
    /// </summary>
    /// <typeparam name="TEnum">The type of the column <see cref="System.Enum"/> that represents the fields of the generic object to export.</typeparam>
    /// <typeparam name="TObject">The type of the object to export.</typeparam>
    public abstract class BaseExportService<TEnum, TObject>: ClientServiceBase
    {
        /// <summary>
        /// Exports a generic object to a collection of its string representation (or an empty string if the object does not support the specified <typeparamref name="TEnum"/>) depending on the <paramref name="viewingSystem"/>.
        /// </summary>
        /// <param name="teColumns">The order and types of the fields of the generic <typeparamref name="TObject"/> to extract. Must support the type <typeparamref name="TEnum"/>.</param>
        /// <param name="te">The instance of the generic <typeparamref name="TObject"/> to extract.</param>
        /// <param name="viewingSystem">Specifies which type of string representation to return for a generic object.</param>
        /// <returns>A collection of extracted values of the specified generic <typeparamref name="TObject"/>.</returns>
        public abstract List<string> ExportToLine(List<TEnum> teColumns, TObject te, ViewingSystem viewingSystem);

        /// <summary>
        /// Exports the header values of the <typeparamref name="TEnum"/> column collection to a list.
        /// </summary>
        /// <param name="teColumns">The column collection.</param>
        /// <returns>A list of localized string identifiers that link the columns.</returns>
        protected List<string> ExportHeaderToLine(IList<TEnum> teColumns)
        {
            List<string> list = new List<string>();

            foreach (TEnum teColumn in teColumns)
            {
                // The header text is looked up under "Header" plus the enum name; e.g. the column
                // Name uses the key "HeaderName".
                list.Add(Reader.GetRegisteredString(this, "Header" + teColumn.ToString()));
            }

            return list;
        }

        /// <summary>
        /// Exports the header values of the <typeparamref name="TEnum"/> column collection to a csv or tip formatted string.
        /// </summary>
        /// <param name="teColumns">The column collection.</param>
        /// <param name="asCSV"><c>true</c>, the header will be formatted as csv and formatted as tip otherwise.</param>
        /// <returns>A tab or semicolon ('\t' or ';') separated string that links the columns.</returns>
        protected string ExportHeaderToText(List<TEnum> teColumns, bool asCSV)
        {
            List<string> headers = ExportHeaderToLine(teColumns);

            StringBuilder sb = new StringBuilder();
            // Separators go only between headers, so n headers give n - 1 separators, and no
            // columns give an empty string.
            bool first = true;
            foreach (string header in headers)
            {
                if (!first)
                {
                    sb.Append(asCSV ? ";" : "\t");
                }
                sb.Append(header);
                first = false;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Exports the header values of the <typeparamref name="TEnum"/> column collection to a html formatted string.
        /// </summary>
        /// <param name="teColumns">The column collection.</param>
        /// <returns>A html representation that links the columns.</returns>
        protected string ExportHeaderToHtml(List<TEnum> teColumns)
        {
            List<string> headers = ExportHeaderToLine(teColumns);

            StringBuilder sb = new StringBuilder();
            sb.Append("<tr>");
            foreach (string header in headers)
            {
                sb.Append("<th>");
                sb.Append(header);
                sb.Append("</th>");
            }
            sb.Append("</tr>");

            return sb.ToString();
        }

        /// <summary>
        /// Exports the <paramref name="te">generic object</paramref> to a tab or semi-colon (<paramref name="asCSV"> specify param</paramref>) seperated string for supported columns (<paramref name="teColumns">specify field order of <paramref name="te">generic object</paramref></paramref>). This string representation's type depends on the <paramref name="viewingSystem"/>.
        /// </summary>
        /// <param name="teColumns">The order and types of the fields of the generic <paramref name="te">object</paramref> to extract. Must support the type <typeparamref name="TEnum"/>.</param>
        /// <param name="te">The instance of the <typeparamref name="TObject"/> to extract.</param>
        /// <param name="viewingSystem">Specifies which type of string representation to return for a generic object.</param>
        /// <param name="asCSV"><c>true</c>, to use semi-colon as the field separator; otherwise tap '	'.</param>
        /// <returns>A tab or semicolon ('\t' or ';') separated string of the specified <typeparamref name="TObject"/> values.</returns>
        protected string ExportToText(List<TEnum> teColumns, TObject te, ViewingSystem viewingSystem, bool asCSV)
        {
            // ExportToLine decides how many values there are and in which order; they are expected
            // to line up with the header columns.
            List<string> lvalues = ExportToLine(teColumns, te, viewingSystem);
            
            StringBuilder sb = new StringBuilder();
            for (int index = 0; index < lvalues.Count; index++)
            {
                if (index > 0)
                {
                    sb.Append(asCSV ? ";" : "\t");
                }
                // A null value becomes empty, and each '\r' becomes a space.
                string value = (lvalues[index] != null) ? lvalues[index].Replace('\r', ' ') : String.Empty;
                if (asCSV)
                {
                    // CSV values are always quoted, and inner quotes are doubled; e.g. a "b"
                    // becomes "a ""b""", so a ';' inside a value does not split it.
                    sb.Append("\"");
                    sb.Append(value.Replace("\"", "\"\""));
                    sb.Append("\"");
                }
                else
                {
                    sb.Append(value);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Exports the <paramref name="te">generic object</paramref> to a html string for supported columns (<paramref name="teColumns">specify field order of <paramref name="te">generic object</paramref></paramref>). This string representation's type depends on the <paramref name="viewingSystem"/>.
        /// </summary>
        /// <param name="teColumns">The order and types of the fields of the generic <paramref name="te">object</paramref> to extract. Must support the type <typeparamref name="TEnum"/>.</param>
        /// <param name="te">The instance of the <typeparamref name="TObject"/> to extract.</param>
        /// <param name="viewingSystem">Specifies which type of string representation to return for a generic object.</param>
        /// <returns>A string in html format of the specified <typeparamref name="TObject"/> values.</returns>
        protected string ExportToHtml(List<TEnum> teColumns, TObject te, ViewingSystem viewingSystem)
        {
            List<string> lvalues = ExportToLine(teColumns, te, viewingSystem);

            StringBuilder sb = new StringBuilder();
            sb.Append("<tr>");
            foreach (string l in lvalues)
            {
                string value;
                if (l != null)
                {
                    // Encoded first and '\r' replaced afterwards, so the inserted <br> is not
                    // escaped.
                    value = WebUtility.HtmlEncode(l).Replace("\r", "<br>");
                }
                else
                {
                    // A non-breaking space keeps an empty cell from collapsing in the table.
                    value = "&nbsp;";
                }
                sb.Append("<td>");
                sb.Append(value);
                sb.Append("</td>");
            }
            sb.Append("</tr>");
            return sb.ToString();
        }

        /// <summary>
        /// Creates a clipboard data object for supported columns of the generic <typeparamref name="TObject"/>. This clipboard object's type depends on the <paramref name="viewingSystem"/>.
        /// The clipboard contains the string representation in text, csv and html format.
        /// </summary>
        /// <param name="teColumns">The order and types of the fields of the generic <paramref name="lte">object</paramref> to extract. Must support the type <typeparamref name="TEnum"/>.</param>
        /// <param name="lte">The collection of <typeparamref name="TObject"/>s to export.</param>
        /// <param name="viewingSystem">Specifies which type of string representation to store in the clipboard.</param>
        /// <param name="command">A copy or cut command stored in the clipboard object.</param>
        /// <returns>A clipboard object.</returns>
        public virtual IDataObject CreateClipboardData(List<TEnum> teColumns, List<TObject> lte, ViewingSystem viewingSystem, ClipboardCommand command)
        {
            // Besides the three text formats, the command and the list of objects themselves are
            // stored, each under its own type.
            ClipboardWrapper<TObject> clipboard = new ClipboardWrapper<TObject>();
            clipboard.SetData(typeof(ClipboardCommand), command);
            clipboard.SetData(typeof(TObject), lte);

            // Create csv
            StringBuilder csv = new StringBuilder();
            // Create text
            StringBuilder text = new StringBuilder();
            // Create html
            StringBuilder html = new StringBuilder();
            html.Append("<TABLE>");

            // Each format starts with its header row, and every row ends with a line break. An
            // empty lte still gives header-only output.
            csv.AppendLine(ExportHeaderToText(teColumns, true));
            text.AppendLine(ExportHeaderToText(teColumns, false));
            html.AppendLine(ExportHeaderToHtml(teColumns));

            foreach (TObject te in lte)
            {
                csv.AppendLine(ExportToText(teColumns, te, viewingSystem, true));
                text.AppendLine(ExportToText(teColumns, te, viewingSystem, false));
                html.AppendLine(ExportToHtml(teColumns, te, viewingSystem));
            }

            html.Append("</TABLE>");

            // Text is tab separated, CSV is semicolon separated and quoted, and HTML has one table
            // row per object.
            clipboard.SetData(DataFormats.Text, text.ToString());
            clipboard.SetData(DataFormats.CommaSeparatedValue, csv.ToString());
            clipboard.SetData(DataFormats.Html, html.ToString());

            return clipboard;
        }
    }
}
