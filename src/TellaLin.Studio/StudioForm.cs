/*
 * Shows the studio window. It loads the studio settings and uses them to lay out a title label and
 * a list of the database's users. On closing it asks for the closing password if one is set, and
 * it cancels the close when the answer differs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TellaLin.ClientFacade;
using TellaLin.Dao;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.UIDataModel.Settings;

namespace TellaLin.Studio {
  /// <summary>
  /// The TellaLin Studio window: the title and the users of the database, laid out by the studio settings.
  /// Closing asks for the closing password when one is set.
  /// </summary>
  public class StudioForm : Form {
    private readonly IRegTpStudioSettings settings;
    private readonly Label lblTitle = new Label();
    private readonly ListBox lstUsers = new ListBox();

    public StudioForm(ITellaLinConnection connection) {
      // The settings must be loaded before InitializeComponent, because that method reads them.
      settings = ClientFactory.TpClientGuiProvider.LoadRegTpStudioSettings();
      InitializeComponent();
      foreach (IUser user in Factory.UserService.GetUsers(connection))
        lstUsers.Items.Add(new UserListItem(user));
    }

    /// <summary>
    /// The list is added before the title, so the title, docked last, takes the full top width and
    /// the list fills the left side below it. The full-screen setting overrides the border chosen
    /// just before.
    /// </summary>
    private void InitializeComponent() {
      lblTitle.Dock = DockStyle.Top;
      lblTitle.AutoSize = false;
      lblTitle.Height = settings.TitleFont.Height * 2;
      lblTitle.TextAlign = ContentAlignment.MiddleCenter;
      lblTitle.BackColor = Color.Transparent;
      lblTitle.Text = settings.TitleText;
      lblTitle.Font = settings.TitleFont;
      lblTitle.ForeColor = settings.TitleFontColor;
      lstUsers.Dock = DockStyle.Left;
      lstUsers.Width = 320;
      lstUsers.Font = settings.TextFont;
      lstUsers.ForeColor = settings.TextFontColor;
      lstUsers.IntegralHeight = false;
      Controls.Add(lstUsers);
      Controls.Add(lblTitle);
      if (File.Exists(settings.TpStudioWindowBackground)) {
        BackgroundImage = Image.FromFile(settings.TpStudioWindowBackground);
        BackgroundImageLayout = ImageLayout.Stretch;
      }
      Text = settings.TitleText;
      StartPosition = FormStartPosition.CenterScreen;
      Size = settings.TpStudioWindowSize;
      FormBorderStyle = settings.TpStudioWindowSizeable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle;
      MaximizeBox = settings.TpStudioWindowSizeable;
      if (settings.TpStudioWindowFullScreen) {
        FormBorderStyle = FormBorderStyle.None;
        WindowState = FormWindowState.Maximized;
      }
    }

    /// <summary>
    /// The background image is loaded from a file in InitializeComponent, so the form releases it
    /// here.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && BackgroundImage != null)
        BackgroundImage.Dispose();
      base.Dispose(disposing);
    }

    protected override void OnFormClosing(FormClosingEventArgs e) {
      base.OnFormClosing(e);
      // No password, or an empty one, lets the window close. A dialog closed without OK returns
      // null, which never equals a set password, so the window stays open.
      if (!string.IsNullOrEmpty(settings.PasswordForClosing) && AskClosingPassword() != settings.PasswordForClosing)
        e.Cancel = true;
    }

    /// <summary>
    /// The password the user enters to close the window, or null.
    /// </summary>
    private string AskClosingPassword() {
      using (Form dialog = new Form()) {
        TextBox password = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Top };
        Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        dialog.Text = "Password for closing";
        dialog.ClientSize = new Size(260, 60);
        dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
        dialog.StartPosition = FormStartPosition.CenterParent;
        dialog.Controls.Add(password);
        dialog.Controls.Add(ok);
        dialog.AcceptButton = ok;
        return dialog.ShowDialog(this) == DialogResult.OK ? password.Text : null;
      }
    }
  }
}
