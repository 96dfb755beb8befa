using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace TellaLin.Tests
{
  /// <summary>
  /// Answers the message boxes and dialogs that a step of the program opens, as a user would,
  /// and waits for the program's worker threads while the window's messages are handled.
  /// </summary>
  public class Dialogs : IDisposable
  {
    /// <summary>
    /// A Windows Forms timer ticks on the UI thread, so it still fires inside the message loop of
    /// an open modal dialog.
    /// </summary>
    private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
    private readonly List<Form> known = new List<Form>();

    /// <summary>
    /// The texts of the message boxes that were closed.
    /// </summary>
    public readonly List<string> Messages = new List<string>();

    /// <summary>
    /// Called with each dialog that is not a message box; it fills and closes it.
    /// </summary>
    public Action<Form> Answer;

    public Dialogs() {
      // Forms already open before this object was created are never touched.
      foreach (Form form in Application.OpenForms) {
        known.Add(form);
      }
      timer.Interval = 50;
      timer.Tick += delegate { Close(); };
      timer.Start();
    }

    private void Close() {
      // A copy is iterated because closing a form changes Application.OpenForms.
      foreach (Form form in new List<Form>(OpenForms())) {
        if (known.Contains(form) || !form.Visible || !form.Modal) {
          continue;
        }
        // Message boxes are recognised by type name, answered with Yes and their text recorded
        // first.
        if (form.GetType().Name.Contains("MessageBox")) {
          Messages.Add(MessageOf(form));
          form.DialogResult = DialogResult.Yes;
          form.Close();
        } else if (Answer != null) {
          // Marked as known before Answer runs, so later ticks do not answer the same dialog again
          // while it is still open.
          known.Add(form);
          Form dialog = form;
          // BeginInvoke lets Answer run after this tick returns, on the dialog's own thread.
          dialog.BeginInvoke(new MethodInvoker(() => Answer(dialog)));
        }
      }
    }

    private static IEnumerable<Form> OpenForms() {
      List<Form> forms = new List<Form>();
      foreach (Form form in Application.OpenForms) {
        forms.Add(form);
      }
      return forms;
    }

    private static string MessageOf(Form messageBox) {
      string text = "";
      // The text is the space-joined values of all non-public string fields of the message box,
      // trimmed at both ends.
      foreach (FieldInfo field in messageBox.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)) {
        if (field.FieldType == typeof(string)) {
          text += field.GetValue(messageBox) + " ";
        }
      }
      return text.Trim();
    }

    /// <summary>
    /// Handles the window messages until the condition holds (or 20 seconds have passed).
    /// </summary>
    public static bool WaitFor(Func<bool> condition) {
      // Gives up after 20 seconds; the final check tells the caller whether the condition was met.
      DateTime end = DateTime.Now.AddSeconds(20);
      while (!condition() && DateTime.Now < end) {
        Application.DoEvents();
        Thread.Sleep(20);
      }
      // One last pass of messages so work queued just before the condition held is handled too.
      Application.DoEvents();
      return condition();
    }

    /// <summary>
    /// The controls of a type below a control, in the order they were added.
    /// </summary>
    public static List<T> All<T>(Control parent) where T : Control {
      List<T> found = new List<T>();
      // Depth first: each control comes before its own children.
      foreach (Control child in parent.Controls) {
        if (child is T) {
          found.Add((T)child);
        }
        found.AddRange(All<T>(child));
      }
      return found;
    }

    public void Dispose() {
      timer.Dispose();
    }
  }
}
