/*
 * Drives the add-user assistant step by step as a user would, against a throwaway database set as
 * the default connection. Dialogs closes message boxes and fills in the work model dialog. The
 * test first checks that a blank logon name keeps the assistant on the profile step. It then
 * enters contract, work time and default values and finishes. The saved user is loaded again and
 * each entered value compared, including the logon name derived from the typed text and the hashed
 * password.
 */
using System;
using System.Windows.Forms;
using PrilaVia.Windows;
using TellaLin.ClientFacade;
using TellaLin.CommonDialogs;
using TellaLin.CommonDialogs.Common.Controls;
using TellaLin.Dao.Users;
using TellaLin.Facade;
using TellaLin.Flow;
using TellaLin.Flow.AddUserProfile;
using Xunit;

namespace TellaLin.Tests.Flow
{
  public class AddUserTest
  {
    [Fact]
    public void EnteredValuesArriveInTheSavedUser() {
      using (TestDatabase db = new TestDatabase()) {
        // The assistant uses the default connection, so that connection is pointed at the test
        // database before the form is created.
        ClientFactory.TpClientGuiProvider.SetDefaultConnection(db.Connection);
        using (AssistentForm assistent = AssistentFlows.Create("adduser"))
        using (Dialogs dialogs = new Dialogs()) {
          assistent.Show();
          AssistentControl profile = assistent.CurrentStep;
          ComboBox accounts = (ComboBox)profile.Controls.Find("cboWindowsProfile", true)[0];
          // The account list offers the current Windows user name.
          Assert.Contains(Environment.UserName, new System.Collections.ArrayList(accounts.Items).ToArray());

          ((RadioButton)profile.Controls.Find("radSelfDefined", true)[0]).Checked = true;
          TextBox name = (TextBox)profile.Controls.Find("txtSelfDefined", true)[0];
          // A name of only spaces counts as none: Next is refused, the step stays, and a message
          // box explains it.
          name.Text = "  ";
          assistent.Next();
          Assert.Same(profile, assistent.CurrentStep);
          Assert.Equal("Please choose an account or enter a logon name.", dialogs.Messages[0]);
          // The surrounding spaces are dropped, and the name is stored lowercase with an
          // underscore for the inner space, so the user is later found as eva_maria.
          name.Text = " Eva Maria ";
          assistent.Next();

          UserContractControl contract = (UserContractControl)assistent.CurrentStep;
          Dialogs.All<NumericUpDown>(contract)[0].Value = 27;
          ComboBox district = Dialogs.All<ComboBox>(Dialogs.All<HolidaySelectionControl>(contract)[0])[1];
          district.SelectedIndex = district.FindStringExact("Saxony");
          WorkModelDialog models = null;
          // Once the work model dialog opens, this handler adds a model valid from January 2025
          // with 30 hours a week. It then clears three day cells and accepts the dialog.
          dialogs.Answer = form => {
            models = (WorkModelDialog)form;
            Dialogs.All<DateTimePicker>(models)[0].Value = new DateTime(2025, 1, 1);
            models.AddWorkModel();
            Dialogs.All<NumericUpDown>(models)[1].Value = 30;
            DataGridView days = Dialogs.All<DataGridView>(models)[0];
            // Emptying cells 4 and 5 of the Monday row and cell 6 of the Saturday row later shows
            // as no break on Monday and zero hours on Saturday.
            days.Rows[0].Cells[4].Value = days.Rows[0].Cells[5].Value = days.Rows[5].Cells[6].Value = "";
            ((Button)models.AcceptButton).PerformClick();
          };
          ((Button)contract.Controls.Find("cmdWorkTimeModel", true)[0]).PerformClick();
          // PerformClick returns only after the modal dialog has closed, so the dialog is already
          // disposed here.
          Assert.True(models.IsDisposed);
          assistent.Next();

          // Today at 7:30 sets the default begin of work; only its time of day is checked at the
          // end.
          Dialogs.All<DateTimePicker>(assistent.CurrentStep)[0].Value = DateTime.Today.AddHours(7.5);
          Dialogs.All<CheckBox>(assistent.CurrentStep)[1].Checked = true;
          Dialogs.All<NumericUpDown>(assistent.CurrentStep)[1].Value = 1.5m;
          assistent.Next();

          Dialogs.All<TextBox>(assistent.CurrentStep)[0].Text = "Eva Maria Schulz";
          Dialogs.All<TextBox>(assistent.CurrentStep)[1].Text = "geheim";
          Dialogs.All<ComboBox>(assistent.CurrentStep)[0].SelectedItem = UserRights.Edit;
          assistent.Next();
          // After the defaults step the assistant reaches the finish step, and Finish saves the
          // user.
          Assert.IsType<AddUserFinishControl>(assistent.CurrentStep);
          assistent.Finish();
        }

        IUser user = Factory.UserService.LoadUserByLogonName(db.Connection, "eva_maria");
        Assert.Equal("Eva Maria Schulz", user.UserName);
        Assert.Equal(UserRights.Edit, user.Rights);
        // The stored value is compared with the hash the defaults control computes, not with the
        // plain password.
        Assert.Equal(UserDefaultsControl.HashPassword("geheim"), user.Md5PassHash);
        Assert.Equal(27, user.DefaultAnnualVacation);
        Assert.Equal("Saxony", Factory.HolidayService.GetDistrictCollection(db.Connection, user.DefaultCountryId).Find(d => d.Id == user.DefaultDistrictId).Name);
        Assert.True(user.DefaultIsOvertimePaid);
        Assert.Equal(1.5, user.DefaultChargingJourneyTime);
        Assert.Equal(2, user.WorkModels.Count);
        Assert.Equal(new DateTime(2025, 1, 1), user.WorkModels[1].ValidSince);
        Assert.Equal(30, user.WorkModels[1].HoursPerWeek);
        Assert.Equal(8, user.WorkModels[1].Monday.EstimatedWorkTime);
        Assert.False(user.WorkModels[1].Monday.IsBreakDefined);
        Assert.Equal(0, user.WorkModels[1].Saturday.EstimatedWorkTime);

        // The begin of work is checked through a WorktimeSettingsControl that is initialized from
        // the user and writes its values back with TakeData.
        WorktimeSettingsControl worktime = new WorktimeSettingsControl();
        worktime.Initialize(user);
        worktime.TakeData();
        Assert.Equal(new TimeSpan(7, 30, 0), user.DefaultBeginOfWork.TimeOfDay);
      }
    }
  }
}
