/*
 * Shows the stored studio settings for editing, saves them back through the client GUI provider,
 * and opens the studio window. The constructor sets up the database connection. Initialize must
 * then succeed before any handler runs, because it loads the shared tpStudioSettings object that
 * every handler reads and writes. Each edit updates that object and the matching control, sets
 * SettingsChanged, and calls RefreshControlState so the control-state extender re-evaluates.
 * Saving persists the whole object and clears the flag. The public predicates that take a caller
 * argument expose that flag and parts of the current settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PrilaVia.IO;
using TellaLin.Business.Client;
using TellaLin.CommonDialogs;
using TellaLin.CommonDialogs.Core;
using TellaLin.Dao.Users;
using TellaLin.Interfaces.Calculation;
using TellaLin.Interfaces.Client;
using TellaLin.Interfaces.Core;
using TellaLin.Interfaces.DatabaseProvider;
using TellaLin.Interfaces.Dba;
using TellaLin.Locale.Interfaces.Controls;
using TellaLin.Locale.Interfaces.Resources;
using TellaLin.UIDataModel.Settings;
using TellaLin.Utils;
using TellaLin.Xtras;
using TellaLin.Business;
using TellaLin.Facade;
using ClientFactory=TellaLin.ClientFacade.ClientFactory;
// ReSharper disable LocalizableElement


namespace TellaLin.Studio {
  public partial class MainForm : TellaLinForm {
    #region Member

    /// <summary>
    /// Filled from the process arguments by ParseParameters.
    /// </summary>
    private readonly CommandLine commandLine = new CommandLine();
    /// <summary>
    /// Stays null until Initialize loads it; only IsNotFullscreen guards against null, so every
    /// other handler depends on Initialize having succeeded.
    /// </summary>
    private IRegTpStudioSettings tpStudioSettings = null;
    /// <summary>
    /// Backing field for SettingsChanged; true once the in-memory settings differ from what was
    /// last loaded or saved.
    /// </summary>
    private Boolean settingsChanged = false;
    #endregion

    #region Constructor
    public MainForm() {
      InitializeComponent();
      // Returning here lets the designer construct the form without opening a database connection.
      if (DesignMode)
        return;
      InitializeParameters();
      InitializeDefaultConnection();
      SetStudioContent();
    }
    #endregion

    #region Private
    #region Methods

    private void InitializeParameters() {
    }

    #endregion
    #endregion
    #region Private
    #region Methods

    private void InitializeDefaultConnection() {
      // Starts from the provider's default connection and asks the helper for a new one only when
      // that connection is not open.
      this.Connection = ClientFactory.TpClientGuiProvider.GetDefaultConnection();
      if (!IsConnected)
        Connection = TellaLinHelper.EstablishNewConnection(null, Connection);
    }
    #endregion
    #endregion

    #region Public
    #region Methods
    /// <summary>
    /// Returns false when InitialLoad fails; by then the error has been shown and the form closed,
    /// so the caller should not continue. On success it copies every stored setting into its
    /// control.
    /// </summary>
    public bool Initialize() {
      if (!InitialLoad())
        return false;
      tpStudioSettings = ClientFactory.TpClientGuiProvider.LoadRegTpStudioSettings();

      this.chkAnonymize.Checked = tpStudioSettings.AnonymizeUserInformations;
      // Protection is shown as on exactly when a non-empty closing password is stored; null or
      // empty means off.
      this.chkPasswordProtection.Checked = !string.IsNullOrEmpty(tpStudioSettings.PasswordForClosing);
      this.txtPassword.Text = tpStudioSettings.PasswordForClosing;
      this.txtReType.Text = tpStudioSettings.PasswordForClosing;
      this.txtTitleText.Text = tpStudioSettings.TitleText;
      this.boxTitle.Font = tpStudioSettings.TitleFont;
      this.boxTitle.ForeColor = tpStudioSettings.TitleFontColor;
      this.boxSubTitle.Font = tpStudioSettings.SubTitleFont;
      this.boxSubTitle.ForeColor = tpStudioSettings.SubTitleFontColor;
      this.boxInfo.Font = tpStudioSettings.InfoFont;
      this.boxInfo.ForeColor = tpStudioSettings.InfoFontColor;
      this.boxText.Font = tpStudioSettings.TextFont;
      this.boxText.ForeColor = tpStudioSettings.TextFontColor;
      this.txtStudioBackground.Text = tpStudioSettings.TpStudioWindowBackground;
      // The preview is loaded only when the stored path names an existing file, so an empty or
      // missing path leaves the picture blank.
      if (File.Exists(tpStudioSettings.TpStudioWindowBackground)) 
        this.picStudioBackground.Image = Image.FromFile(tpStudioSettings.TpStudioWindowBackground);
      this.chkStudioFullscreen.Checked = tpStudioSettings.TpStudioWindowFullScreen;      
      // The checkbox means "fixed", so it shows the inverse of the stored Sizeable flag.
      this.chkStudioFixed.Checked = !tpStudioSettings.TpStudioWindowSizeable;
      // Sizes are shown as decimal text and parsed back with Int32.Parse when the box loses focus.
      this.txtStudioWidth.Text = tpStudioSettings.TpStudioWindowSize.Width.ToString();
      this.txtStudioHeight.Text = tpStudioSettings.TpStudioWindowSize.Height.ToString();

      this.txtProjectBackground.Text = tpStudioSettings.TpProjectWindowBackground;
      if (File.Exists(tpStudioSettings.TpProjectWindowBackground)) 
        this.picProjectBackground.Image = Image.FromFile(tpStudioSettings.TpProjectWindowBackground);
      this.chkProjectFixed.Checked = !tpStudioSettings.TpProjectWindowSizeable;
      this.txtProjectWidth.Text = tpStudioSettings.TpProjectWindowSize.Width.ToString();
      this.txtProjectHeight.Text = tpStudioSettings.TpProjectWindowSize.Height.ToString();

      // The Checked assignments above can raise CheckedChanged, whose handler sets the flag, so it
      // is cleared only after all controls are filled.
      SettingsChanged = false;

      RefreshControlState();
      return true;
    }
    /// <summary>
    /// Any exception from context setup is caught here: a fresh connection and principal are
    /// created so the exception can be shown, then the form closes and false is returned.
    /// </summary>
    private bool InitialLoad() {
      try {
        controlState.Initialize(this);
        InitializeContext();
        SetApplicationLabel();
        RefreshControlState();
        return true;
      } catch (Exception e) {
        Connection = Factory.DatabaseProvider.CreateConnection();
        ApplicationHelper.InitTellaLinPrincipal(Connection, ClientFactory.TpClientGuiProvider.GetLogonName(Connection));
        ApplicationHelper.ShowException(this, null, e);
        Close();
        return false;
      }
    }

    /// <summary>
    /// 	Initialisert den gesamten Applikationskontext.
    /// </summary>
    private void InitializeContext() {
      // Thrown before any principal or license work, so an offline database ends in InitialLoad's
      // error path.
      if (!IsConnected)
        throw new DatabaseNotAvailableException();
      ApplicationHelper.InitTellaLinPrincipal(
        Connection, ClientFactory.TpClientGuiProvider.GetLogonName(Connection));
      Factory.DatabaseProvider.IsDatabaseValid(Connection);

      TellaLinHelper.CheckLicense(this, Connection,
        ApplicationHelper.Principal.Value, Factory.TpClientLicensingService);

      // If the user has a password and the dialog is not confirmed with OK, the principal is
      // downgraded to no rights before the Admin check below.
      using (QueryPasswordDialog queryPasswordDialog = new QueryPasswordDialog(
        Connection, ApplicationHelper.Principal.Value)) {
        if (queryPasswordDialog.IsPasswordAssigned &&
            queryPasswordDialog.ShowDialog(this) != DialogResult.OK)
          ApplicationHelper.DowngradePrincipal(
            UserRights.None);
      }
      // Only the Admin role may continue; anything else throws, which InitialLoad turns into an
      // error message and closing the form.
      if (Thread.CurrentPrincipal.IsInRole("Admin")) {
        SetStudioContent();
      } else 
        throw new NoSufficientRightsException(
          NoSufficientRightsException.WhatDoDo.ProceedWithCurrentRoles, UserRights.Admin);
    }


    
    private void RefreshControlState() {
      controlState.Refresh();
    }

    private void RefreshContent() {
     
    }

    public void ParseParameters(string[] args) {
      commandLine.ParseParameters(args);
    }
    #endregion
    #region Private
    #region Methods
  
    private void SetStudioContent() {
    
    }
    #endregion
    #endregion
 
    #region Event Handling Methods

    /// <summary>
    /// With unsaved changes the user is asked first. Yes saves, and if the flag is still set
    /// afterwards (mismatched password or failed save) the studio is not opened. No opens it
    /// without saving. The main form is hidden while the modal studio form runs and shown again
    /// afterwards.
    /// </summary>
    private void OnOpenStudio(object sender, EventArgs e) {
      if (SettingsChanged) {
        if (ApplicationHelper.ShowQuestion(this, 
                                      Reader,
                                      Resources.SettingsChanged) == DialogResult.Yes) {
          OnSaveSettings(sender, e);
          if (SettingsChanged)
            return;
        }
      }
      using (StudioForm studioForm = new StudioForm(Connection)) {
        this.Visible = false;
        studioForm.ShowDialog(this);
        this.Visible = true;
      }
    }

    private void OnClose(object sender, EventArgs e) {
      Close();
    }

    /// <summary>
    /// Seeds the dialog with the current font and colour. Cancel changes nothing; OK writes the
    /// chosen values to both the settings and the preview box through chained assignment. The three
    /// other font handlers follow the same steps.
    /// </summary>
    private void OnChangeTitleFont(object sender, EventArgs e) {
      fontDialog.Font = tpStudioSettings.TitleFont;
      fontDialog.Color = tpStudioSettings.TitleFontColor;
      if (fontDialog.ShowDialog(this) != DialogResult.OK)
        return;
      tpStudioSettings.TitleFont = this.boxTitle.Font = fontDialog.Font;
      tpStudioSettings.TitleFontColor = this.boxTitle.ForeColor = fontDialog.Color;

      SettingsChanged = true;
      RefreshControlState();
    }

    private void OnChangeSubTitleFont(object sender, EventArgs e) {
      fontDialog.Font = tpStudioSettings.SubTitleFont;
      fontDialog.Color = tpStudioSettings.SubTitleFontColor;
      if (fontDialog.ShowDialog(this) != DialogResult.OK)
        return;
      tpStudioSettings.SubTitleFont = this.boxSubTitle.Font = fontDialog.Font;
      tpStudioSettings.SubTitleFontColor = this.boxSubTitle.ForeColor = fontDialog.Color;

      SettingsChanged = true;
      RefreshControlState();
    }

    private void OnChangeInfoFont(object sender, EventArgs e) {
      fontDialog.Font = tpStudioSettings.InfoFont;
      fontDialog.Color = tpStudioSettings.InfoFontColor;
      if (fontDialog.ShowDialog(this) != DialogResult.OK)
        return;
      tpStudioSettings.InfoFont = this.boxInfo.Font = fontDialog.Font;
      tpStudioSettings.InfoFontColor = this.boxInfo.ForeColor = fontDialog.Color;

      SettingsChanged = true;
      RefreshControlState();
    }



    private void OnTextFontChanged(object sender, EventArgs e) {
      fontDialog.Font = tpStudioSettings.TextFont;
      fontDialog.Color = tpStudioSettings.TextFontColor;
      if (fontDialog.ShowDialog(this) != DialogResult.OK)
        return;
      tpStudioSettings.TextFont = this.boxText.Font = fontDialog.Font;
      tpStudioSettings.TextFontColor = this.boxText.ForeColor = fontDialog.Color;

      SettingsChanged = true;
      RefreshControlState();
    }

    /// <summary>
    /// Cancel returns early, yet the finally block still refreshes control state. The old preview
    /// image is disposed only after the new one is in place, which releases the file handle
    /// Image.FromFile keeps on it. Any load error is shown to the user.
    /// </summary>
    private void OnChangeStudioBackground(object sender, EventArgs e) {
      try {
        fileDialog.FileName = tpStudioSettings.TpStudioWindowBackground;
        if (fileDialog.ShowDialog() != DialogResult.OK)
          return;

        this.txtStudioBackground.Text = tpStudioSettings.TpStudioWindowBackground = fileDialog.FileName;
        Image previous = this.picStudioBackground.Image;
        this.picStudioBackground.Image = Image.FromFile(tpStudioSettings.TpStudioWindowBackground);
        if (previous != null)
          previous.Dispose();

        SettingsChanged = true;
      } catch (Exception ex) {
        ApplicationHelper.ShowException(this, null, ex);
      } finally {
        RefreshControlState();
      }
    }

    /// <summary>
    /// Same steps as the studio background handler, applied to the project selection window.
    /// </summary>
    private void OnChangeProjectBackground(object sender, EventArgs e) {
      try {
        fileDialog.FileName = tpStudioSettings.TpProjectWindowBackground;
        if (fileDialog.ShowDialog() != DialogResult.OK)
          return;

        this.txtProjectBackground.Text = tpStudioSettings.TpProjectWindowBackground = fileDialog.FileName;
        Image previous = this.picProjectBackground.Image;
        this.picProjectBackground.Image = Image.FromFile(tpStudioSettings.TpProjectWindowBackground);
        if (previous != null)
          previous.Dispose();

        SettingsChanged = true;
      } catch (Exception ex) {
        ApplicationHelper.ShowException(this, null, ex);
      } finally {
        RefreshControlState();
      }
    }

    /// <summary>
    /// Works out which checkbox fired by reference. Unchecking protection clears the stored
    /// password and both text boxes. Checking it stores nothing, because the password is taken from
    /// txtPassword when that box loses focus. Every change, including a check, sets the flag.
    /// </summary>
    private void OnCheckboxChanged(object sender, EventArgs e) {
      CheckBox checkBox = sender as CheckBox;
      if (checkBox == null)
        return;
      try {
        if (checkBox == chkAnonymize)
          tpStudioSettings.AnonymizeUserInformations = checkBox.Checked;
        if (checkBox == chkPasswordProtection && !checkBox.Checked)
          tpStudioSettings.PasswordForClosing = txtPassword.Text = txtReType.Text = String.Empty;
        if (checkBox == chkStudioFullscreen)
          tpStudioSettings.TpStudioWindowFullScreen = checkBox.Checked;        
        if (checkBox == chkStudioFixed)
          tpStudioSettings.TpStudioWindowSizeable = !checkBox.Checked;
        if (checkBox == chkProjectFixed)
          tpStudioSettings.TpProjectWindowSizeable = !checkBox.Checked;

        SettingsChanged = true;
      } catch (Exception ex) {
        ApplicationHelper.ShowException(this, null, ex);
      } finally {
        RefreshControlState();
      }
    }
    /// <summary>
    /// The handlers set this flag, OnSaveSettings clears it, and OnOpenStudio and IsAllowedToSave
    /// read it.
    /// </summary>
    protected bool SettingsChanged {
      get { return settingsChanged; }
      set { settingsChanged = value; }
    }

    /// <summary>
    /// A setting is updated and flagged only when the text differs from the stored value. Size
    /// boxes go through Int32.Parse, so empty or non-numeric text throws and is reported while the
    /// stored size stays unchanged. Example: stored 800x600 and a width of "1024" gives a new
    /// Size(1024, 600). txtReType has no Leave handler and is compared only when saving.
    /// </summary>
    private void OnLeaveTextBox(object sender, EventArgs e) {
      TextBox textBox = sender as TextBox;
      if (textBox == null)
        return;
      try {
        if (textBox == txtTitleText)
          if (tpStudioSettings.TitleText != textBox.Text) {
            tpStudioSettings.TitleText = textBox.Text;
            SettingsChanged = true;
          }
        if (textBox == txtPassword)
          if (tpStudioSettings.PasswordForClosing != textBox.Text) {
            tpStudioSettings.PasswordForClosing = textBox.Text;
            SettingsChanged = true;
          }
        if (textBox == txtStudioWidth)
          if (tpStudioSettings.TpStudioWindowSize.Width != Int32.Parse(textBox.Text)) {
            tpStudioSettings.TpStudioWindowSize = new Size(Int32.Parse(textBox.Text), tpStudioSettings.TpStudioWindowSize.Height);
            SettingsChanged = true;
          }

        if (textBox == txtStudioHeight)
          if (tpStudioSettings.TpStudioWindowSize.Height != Int32.Parse(textBox.Text)) {
            tpStudioSettings.TpStudioWindowSize = new Size(tpStudioSettings.TpStudioWindowSize.Width, Int32.Parse(textBox.Text));
            SettingsChanged = true;
          }
        if (textBox == txtProjectWidth)
          if (tpStudioSettings.TpProjectWindowSize.Width != Int32.Parse(textBox.Text)) {
            tpStudioSettings.TpProjectWindowSize = new Size(Int32.Parse(textBox.Text), tpStudioSettings.TpProjectWindowSize.Height);
            SettingsChanged = true;
          }

        if (textBox == txtProjectHeight)
          if (tpStudioSettings.TpProjectWindowSize.Height != Int32.Parse(textBox.Text)) {
            tpStudioSettings.TpProjectWindowSize = new Size(tpStudioSettings.TpProjectWindowSize.Width, Int32.Parse(textBox.Text));
            SettingsChanged = true;
          }

      } catch (Exception ex) {
        ApplicationHelper.ShowException(this, null, ex);
      } finally {
        RefreshControlState();
      }
   }
    /// <summary>
    /// Saving is allowed only while there are unsaved changes.
    /// </summary>
    public Boolean IsAllowedToSave(Object caller) {
      return SettingsChanged;
    }

    /// <summary>
    /// Returns true before Initialize has loaded settings, so the check can run while
    /// tpStudioSettings is still null.
    /// </summary>
    public Boolean IsNotFullscreen(Object caller) {
      if (tpStudioSettings == null)
        return true;
      return !tpStudioSettings.TpStudioWindowFullScreen;
    }
    /// <summary>
    /// Reads the checkbox itself, not the stored password.
    /// </summary>
    public Boolean IsPasswordChecked(Object caller) {
      return chkPasswordProtection.Checked;
    }
    /// <summary>
    /// A mismatch between the two password boxes shows a message and returns with the flag still
    /// set, so nothing is persisted. OnOpenStudio relies on that flag. The settings object already
    /// holds txtPassword's last value at this point.
    /// </summary>
    private void OnSaveSettings(object sender, EventArgs e) {
      try {
        if (txtPassword.Text != txtReType.Text) {
          ApplicationHelper.ShowInformation(this, Reader, Resources.PasswordDoesNotMatch);
          return;
        }
        ClientFactory.TpClientGuiProvider.SaveRegTpStudioSettings(tpStudioSettings);
        SettingsChanged = false;
      } catch (Exception ex) {
        ApplicationHelper.ShowException(this, null, ex);
      } finally {
        RefreshControlState();
      }
    }
    #endregion


    /// <summary>
    /// Disposes the designer's component container when disposing is true, then lets the base form
    /// release the rest.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    /// <summary>
    /// Message keys passed with Reader to the ApplicationHelper dialogs, which show the question
    /// about unsaved settings and the password mismatch notice.
    /// </summary>
    public enum Resources {
      SettingsChanged,
      PasswordDoesNotMatch
    }

  }
}
