using System;
using System.Windows.Forms;

namespace TellaLin.Studio {
  /// <summary>
  /// TellaLin Studio: the settings window, from which the Studio window is opened.
  /// </summary>
  public static class Program {
    [STAThread]
    public static void Main(string[] args) {
      Application.EnableVisualStyles();
      using (MainForm mainForm = new MainForm()) {
        mainForm.ParseParameters(args);
        // When Initialize returns false the program ends without showing the window, and the form
        // is still disposed.
        if (mainForm.Initialize())
          Application.Run(mainForm);
      }
    }
  }
}
