/*
 * Round-trips client settings through TellaLin.ini: studio fonts and colours, the time-sheet
 * column layout, the default connection, form positions, the web update and proxy settings, and
 * the chosen culture. Each test saves through a provider or service, loads again with the same
 * object and compares the values. Several tests also read the raw ini text to check how a value is
 * stored, such as a section name or the absence of a plain password. All tests write the same
 * file, so they share its state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TellaLin.Business.Client;
using TellaLin.Dao;
using TellaLin.UIDataModel.Grids;
using TellaLin.UIDataModel.Settings;
using TellaLin.UIDataModel.WebUpdate;
using Xunit;

namespace TellaLin.Tests.Client
{
  public class ClientSettingsTest
  {
    /// <summary>
    /// Reads the raw ini text from the directory of the running executable, so asserts can check
    /// the stored form and not only the values the API returns.
    /// </summary>
    private static string IniText {
      get { return File.ReadAllText(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TellaLin.ini")); }
    }

    [Fact]
    public void StudioSettingsAreWrittenAndReadBack() {
      TpClientGuiProvider provider = new TpClientGuiProvider();
      IRegTpStudioSettings settings = provider.LoadRegTpStudioSettings();
      settings.TitleText = "Time office";
      // A fractional point size and a non-regular style check that the font keeps more than its
      // family name.
      settings.TitleFont = new Font("Verdana", 20.5f, FontStyle.Italic);
      settings.TextFontColor = Color.DarkBlue;
      settings.InfoFontColor = Color.FromArgb(18, 52, 86);
      settings.TpStudioWindowSize = new Size(800, 600);
      settings.TpStudioWindowFullScreen = true;
      settings.PasswordForClosing = "close";
      provider.SaveRegTpStudioSettings(settings);

      IRegTpStudioSettings read = provider.LoadRegTpStudioSettings();
      Assert.Equal("Time office", read.TitleText);
      Assert.Equal(20.5f, read.TitleFont.SizeInPoints);
      Assert.Equal(FontStyle.Italic, read.TitleFont.Style);
      // The named colour is compared by name and the custom colour by its ARGB value, so both
      // kinds are checked after being stored as text.
      Assert.Equal(Color.DarkBlue.Name, read.TextFontColor.Name);
      Assert.Equal(Color.FromArgb(18, 52, 86).ToArgb(), read.InfoFontColor.ToArgb());
      Assert.Equal(new Size(800, 600), read.TpStudioWindowSize);
      Assert.True(read.TpStudioWindowFullScreen);
      Assert.Equal("close", read.PasswordForClosing);
      Assert.Contains("[TpStudio]", IniText);
    }

    [Fact]
    public void TimeSheetColumnsAreWrittenAndReadBack() {
      TpClientGuiProvider provider = new TpClientGuiProvider();
      TimeSheetColumns columns = provider.GetTimeSheetColumns();
      // Hides one column and moves it, and widens another. Date was left unchanged and must still
      // be visible after the reload.
      columns.Visibility[TimeSheetColumn.Project] = false;
      columns.DisplayIndex[TimeSheetColumn.Project] = 11;
      columns.Width[TimeSheetColumn.Description] = 240;
      provider.SetTimeSheetColumns(columns);

      TimeSheetColumns read = provider.GetTimeSheetColumns();
      Assert.False(read.Visibility[TimeSheetColumn.Project]);
      Assert.True(read.Visibility[TimeSheetColumn.Date]);
      Assert.Equal(11, read.DisplayIndex[TimeSheetColumn.Project]);
      Assert.Equal(240, read.Width[TimeSheetColumn.Description]);
      // Visibility is expected under a key made of the column name plus "_Visible", with the bool
      // written as False or True.
      Assert.Contains("Project_Visible=False", IniText);
    }

    [Fact]
    public void DefaultConnectionIsStoredEncrypted() {
      TpClientGuiProvider provider = new TpClientGuiProvider();
      string file = Path.Combine(Path.GetTempPath(), "settings-test.mdb");
      // The path must come back unchanged through the API, yet it must not appear in the ini text.
      provider.SetDefaultConnection(new TellaLinConnection(file));

      ITellaLinConnection read = provider.GetDefaultConnection();
      Assert.Equal(file, read.DatabaseFile);
      Assert.DoesNotContain("settings-test", IniText);
    }

    [Fact]
    public void FormPositionIsRestored() {
      TpClientGuiProvider provider = new TpClientGuiProvider();
      using (Form form = new Form { StartPosition = FormStartPosition.Manual, Left = 40, Top = 50, Width = 300, Height = 200 }) {
        provider.SaveFormPositioning(form);
      }
      // Saving a minimized form afterwards must not replace the stored bounds, because the
      // restored form is expected to get the first form's position and size.
      using (Form form = new Form { WindowState = FormWindowState.Minimized }) {
        provider.SaveFormPositioning(form);
      }
      using (Form form = new Form { StartPosition = FormStartPosition.Manual }) {
        // Restoring is also expected to leave the window state at Normal.
        provider.RestoreFormPositioning(form);
        Assert.Equal(FormWindowState.Normal, form.WindowState);
        Assert.Equal(40, form.Left);
        Assert.Equal(50, form.Top);
        Assert.Equal(300, form.Width);
      }
    }

    [Fact]
    public void WebUpdateSettingsKeepTheProxyPasswordEncrypted() {
      WebUpdateService service = new WebUpdateService();
      IRegWebUpdate settings = service.LoadWebUpdateSettings();
      // Beta has the same value, 2, as ReleaseCandidate and Integration, so the read-back
      // comparison matches any of these names.
      settings.WebUpdateCheckEnum = WebUpdateCheckEnum.Beta;
      settings.UseProxySettings = true;
      settings.ProxyHost = "proxy.local";
      settings.User = "anna";
      settings.Password = "s3cret-pw";
      service.SaveWebUpdateSettings(settings);

      IRegWebUpdate read = service.LoadWebUpdateSettings();
      Assert.Equal(WebUpdateCheckEnum.Beta, read.WebUpdateCheckEnum);
      Assert.True(read.UseProxySettings);
      Assert.Equal("proxy.local", read.ProxyHost);
      Assert.Equal("s3cret-pw", read.Password);
      // The password must be readable after loading yet absent from the ini text, so it is
      // expected to be stored in an encoded form.
      Assert.DoesNotContain("s3cret-pw", IniText);
    }

    [Fact]
    public void CultureIsStoredAndLanguagesAreListed() {
      LocalizationProvider provider = new LocalizationProvider();
      provider.CurrentCultureInfo = new System.Globalization.CultureInfo("de-DE");
      // A new provider reads the culture back, which shows the culture is stored rather than only
      // held in the instance.
      Assert.Equal("de-DE", new LocalizationProvider().CurrentCultureInfo.Name);

      var languages = provider.AvailableLanguages;
      Assert.Equal(new[] { "English", "Deutsch" }, languages.ConvertAll(l => l.Name).ToArray());
      // Languages are listed as English, then Deutsch, and English maps to the en-GB culture.
      Assert.Equal("en-GB", provider.ConvertToCulture(languages[0]).Name);
    }
  }
}
