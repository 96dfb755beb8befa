using System.Windows.Forms;

namespace TellaLin.UIDataModel.Clipboard
{
    /// <summary>
    /// A copy or cut command stored in the clipboard object.
    /// </summary>
    public enum ClipboardCommand
    {
        /// <summary>
        /// The export services store this value in the clipboard data under its type,
        /// typeof(ClipboardCommand).
        /// </summary>
        Copy,
        Cut
    }

    /// <summary>
    /// Clipboard data holding a list of <typeparamref name="T"/> besides its text, CSV and HTML forms.
    /// </summary>
    public class ClipboardWrapper<T> : DataObject
    {
    }
}
