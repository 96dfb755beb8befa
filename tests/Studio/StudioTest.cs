/*
 * Drives the administration window, MainForm, and the studio window, StudioForm, by code instead
 * of by hand. Each test starts from a new TestDatabase and sets it as the default connection. A
 * Dialogs instance collects the messages shown in its Messages list, and its Answer callback
 * handles each dialog that opens. Settings are written through TpClientGuiProvider and read back
 * by new forms, so the tests depend on the order of save, dispose and reload. Controls are found
 * by their designer names, and a text box is left through the form's private handler.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TellaLin.ClientFacade;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.Studio;
using TellaLin.UIDataModel.Settings;
using Xunit;

namespace TellaLin.Tests.Studio
{
  public class StudioTest
  {
    /// <summary>
    /// Searches child controls at every depth and takes the first match; if no control has that
    /// name, the index throws.
    /// </summary>
    private static T Find<T>(Form form, string name) where T : Control {
      return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Ends the editing of a text box, as leaving it does.
    /// </summary>
    private static void Leave(MainForm form, TextBox textBox) {
      // The handler is private, so it is reached by reflection; if it is renamed, GetMethod
      // returns null and Invoke throws a NullReferenceException.
      typeof(MainForm).GetMethod("OnLeaveTextBox", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { textBox, EventArgs.Empty });
    }

    /// <summary>
    /// A database whose administrator (this computer's user) is licensed, as the default connection.
    /// </summary>
    private static TestDatabase LicensedDatabase() {
      TestDatabase db = new TestDatabase();
      // Licenses the administrator user that the database creates under this computer's logon
      // name.
      db.License(Factory.UserService.LoadUserByLogonName(db.Connection, TestDatabase.AdminName).Id);
      ClientFactory.TpClientGuiProvider.SetDefaultConnection(db.Connection);
      return db;
    }

    [Fact]
    public void StartWithoutLicenceEndsInTheLicenceMessage() {
      // The database is left without a licence, so Initialize is expected to fail before the form
      // is shown.
      using (TestDatabase db = new TestDatabase())
      using (Dialogs dialogs = new Dialogs()) {
        ClientFactory.TpClientGuiProvider.SetDefaultConnection(db.Connection);
        using (MainForm form = new MainForm()) {
          Assert.False(form.Initialize());
          Assert.False(form.Visible);
        }
        Assert.Contains("holds no TellaLin licence", dialogs.Messages[0]);
      }
    }

    [Fact]
    public void OnlyAnAdministratorWithHisPasswordGetsIn() {
      using (TestDatabase db = LicensedDatabase())
      using (Dialogs dialogs = new Dialogs()) {
        using (MainForm form = new MainForm()) {
          // The administrator has no password hash yet, so the first start gets in without a
          // prompt.
          Assert.True(form.Initialize());
          Assert.Contains(db.Connection.DisplayName, form.Text);
        }

        IUser admin = Factory.UserService.LoadUserByLogonName(db.Connection, TestDatabase.AdminName);
        admin.Md5PassHash = TellaLin.CommonDialogs.Common.Controls.UserDefaultsControl.HashPassword("right");
        Factory.UserService.SaveUser(db.Connection, admin);
        string typed = "wrong";
        // Types the current value of typed into the prompt's first text box and accepts. If the
        // dialog stays open (DialogResult None), it is cancelled so that the test cannot wait
        // forever on a modal dialog.
        dialogs.Answer = dialog => {
          Dialogs.All<TextBox>(dialog)[0].Text = typed;
          ((Button)dialog.AcceptButton).PerformClick();
          if (dialog.DialogResult == DialogResult.None) {
            ((Button)dialog.CancelButton).PerformClick();
          }
        };
        using (MainForm form = new MainForm()) {
          Assert.False(form.Initialize());
        }
        // A wrong password gives two messages: the rejection, and then the one about 'Admin'
        // rights.
        Assert.Equal("The password is wrong.", dialogs.Messages[0]);
        Assert.Contains("rights 'Admin'", dialogs.Messages[1]);
        // The lambda captures typed, so this assignment changes what the next prompt receives.
        typed = "right";
        using (MainForm form = new MainForm()) {
          Assert.True(form.Initialize());
        }

        // Full rights are not Admin rights, so the start is refused even with the right password.
        admin.Rights = UserRights.Full;
        Factory.UserService.SaveUser(db.Connection, admin);
        using (MainForm form = new MainForm()) {
          Assert.False(form.Initialize());
        }
        Assert.Contains("rights 'Admin'", dialogs.Messages[2]);
      }
    }

    [Fact]
    public void EditedSettingsAreSavedAndReadBack() {
      using (TestDatabase db = LicensedDatabase())
      using (Dialogs dialogs = new Dialogs()) {
        IRegTpStudioSettings start = ClientFactory.TpClientGuiProvider.LoadRegTpStudioSettings();
        start.TitleText = "TellaLin Studio";
        // An empty closing password means the password box starts disabled, as the next assertions
        // check.
        start.PasswordForClosing = "";
        ClientFactory.TpClientGuiProvider.SaveRegTpStudioSettings(start);
        using (MainForm form = new MainForm()) {
          Assert.True(form.Initialize());
          form.Show();
          Button save = Find<Button>(form, "cmdSaveSettings");
          Assert.False(save.Enabled);
          Assert.False(Find<TextBox>(form, "txtPassword").Enabled);
          // Full screen is switched off first so that the width box can be edited.
          Find<CheckBox>(form, "chkStudioFullscreen").Checked = false;

          Find<TextBox>(form, "txtTitleText").Text = "Our time office";
          Leave(form, Find<TextBox>(form, "txtTitleText"));
          Find<TextBox>(form, "txtStudioWidth").Text = "1000";
          Leave(form, Find<TextBox>(form, "txtStudioWidth"));
          // Leaving a changed box enables Save; the width box stays editable while full screen is
          // off.
          Assert.True(save.Enabled);
          Assert.True(Find<TextBox>(form, "txtStudioWidth").Enabled);
          Find<CheckBox>(form, "chkStudioFullscreen").Checked = true;
          Assert.False(Find<TextBox>(form, "txtStudioWidth").Enabled);
          Assert.False(Find<CheckBox>(form, "chkStudioFixed").Enabled);

          Find<CheckBox>(form, "chkPasswordProtection").Checked = true;
          Assert.True(Find<TextBox>(form, "txtPassword").Enabled);
          Find<TextBox>(form, "txtPassword").Text = "close";
          Leave(form, Find<TextBox>(form, "txtPassword"));
          // The repeated password does not match, so saving must stop with a message and store
          // nothing.
          Find<TextBox>(form, "txtReType").Text = "clsoe";
          save.PerformClick();
          Assert.Equal("The password and its repetition do not match.", dialogs.Messages[0]);
          Assert.NotEqual("Our time office", ClientFactory.TpClientGuiProvider.LoadRegTpStudioSettings().TitleText);

          Find<TextBox>(form, "txtReType").Text = "close";
          save.PerformClick();
          // A successful save disables the button again until the next change.
          Assert.False(save.Enabled);
        }
        using (MainForm form = new MainForm()) {
          Assert.True(form.Initialize());
          Assert.Equal("Our time office", Find<TextBox>(form, "txtTitleText").Text);
          Assert.Equal("1000", Find<TextBox>(form, "txtStudioWidth").Text);
          Assert.True(Find<CheckBox>(form, "chkStudioFullscreen").Checked);
          // The saved closing password is loaded into the repeat box as well.
          Assert.Equal("close", Find<TextBox>(form, "txtReType").Text);
        }
      }
    }

    [Fact]
    public void OpeningTheStudioOffersToSaveTheChangesFirst() {
      using (TestDatabase db = LicensedDatabase())
      using (Dialogs dialogs = new Dialogs()) {
        IRegTpStudioSettings start = ClientFactory.TpClientGuiProvider.LoadRegTpStudioSettings();
        start.PasswordForClosing = "";
        ClientFactory.TpClientGuiProvider.SaveRegTpStudioSettings(start);
        string shownTitle = null;
        // The settings question goes into Messages; the dialog that reaches this callback holds
        // the studio title in its first label, which is read before the dialog is closed.
        dialogs.Answer = dialog => {
          shownTitle = Dialogs.All<Label>(dialog)[0].Text;
          dialog.Close();
        };
        using (MainForm form = new MainForm()) {
          Assert.True(form.Initialize());
          form.Show();
          Find<TextBox>(form, "txtTitleText").Text = "Saved first";
          Leave(form, Find<TextBox>(form, "txtTitleText"));
          Find<Button>(form, "cmdStart").PerformClick();
          Assert.True(form.Visible);
        }
        Assert.Equal("The settings have changed. Save them before the Studio opens?", dialogs.Messages[0]);
        Assert.Equal("Saved first", shownTitle);
        // The question was answered by saving, so the new title is both shown and stored.
        Assert.Equal("Saved first", ClientFactory.TpClientGuiProvider.LoadRegTpStudioSettings().TitleText);
      }
    }

    [Fact]
    public void StudioWindowShowsTheUsersAndAsksTheClosingPassword() {
      using (TestDatabase db = LicensedDatabase())
      using (Dialogs dialogs = new Dialogs()) {
        IUser eva = Factory.UserService.CreateUser(db.Connection, "eva");
        eva.UserName = "Eva Schulz";
        Factory.UserService.SaveUser(db.Connection, eva);
        IRegTpStudioSettings settings = ClientFactory.TpClientGuiProvider.LoadRegTpStudioSettings();
        settings.TitleText = "Time office";
        settings.PasswordForClosing = "close";
        settings.TpStudioWindowFullScreen = false;
        settings.TpStudioWindowSizeable = false;
        settings.TpStudioWindowBackground = Path.Combine(Path.GetTempPath(), "studio-background.jpg");
        // A 4 by 4 pixel JPEG serves as the background image file.
        new Bitmap(4, 4).Save(settings.TpStudioWindowBackground, ImageFormat.Jpeg);
        ClientFactory.TpClientGuiProvider.SaveRegTpStudioSettings(settings);

        Image background;
        using (StudioForm studio = new StudioForm(db.Connection)) {
          studio.Show();
          background = studio.BackgroundImage;
          Assert.Equal("Time office", Dialogs.All<Label>(studio)[0].Text);
          ListBox users = Dialogs.All<ListBox>(studio)[0];
          // Each list item shows the user name followed by the logon name in parentheses; the
          // administrator's user name equals its logon name.
          Assert.Equal(new[] { "Eva Schulz (eva)", TestDatabase.AdminName + " (" + TestDatabase.AdminName + ")" }, new[] { users.Items[0].ToString(), users.Items[1].ToString() });
          // A window that is neither full screen nor sizeable gets a fixed single border.
          Assert.Equal(FormBorderStyle.FixedSingle, studio.FormBorderStyle);

          string typed = "open";
          dialogs.Answer = dialog => {
            Dialogs.All<TextBox>(dialog)[0].Text = typed;
            ((Button)dialog.AcceptButton).PerformClick();
          };
          // The wrong closing password keeps the window open.
          studio.Close();
          Assert.True(studio.Visible);
          typed = "close";
          studio.Close();
          Assert.False(studio.Visible);
        }
        // Disposing the studio is expected to dispose its background image, and a disposed GDI+
        // image throws ArgumentException on Width; the file is deleted only after that.
        Assert.Throws<ArgumentException>(() => background.Width);
        File.Delete(settings.TpStudioWindowBackground);
      }
    }
  }
}
