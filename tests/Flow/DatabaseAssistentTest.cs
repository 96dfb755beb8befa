/*
 * Drives the assistants that create, open and validate a database through their steps. Each test
 * checks the step reached, the messages shown and the default connection left behind. Creation and
 * validation finish asynchronously, so the tests wait for Next to become enabled while window
 * messages are handled. One test corrupts the holiday file that creation reads, to check that a
 * failed fill still ends its logical transaction, and restores the file afterwards. Find walks the
 * control tree for the first visible control of a type.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PrilaVia.Windows;
using TellaLin.ClientFacade;
using TellaLin.Dao;
using TellaLin.Facade;
using TellaLin.Flow;
using TellaLin.Flow.OpenDatabase;
using Xunit;

namespace TellaLin.Tests.Flow
{
  public class DatabaseAssistentTest
  {
    [Fact]
    public void CreateMakesAFilledDatabaseTheDefault() {
      // A unique path in the temp folder, so the file does not exist before creation.
      string file = Path.Combine(Path.GetTempPath(), "created-" + Guid.NewGuid() + ".mdb");
      using (AssistentForm assistent = AssistentFlows.Create("create"))
      using (Dialogs dialogs = new Dialogs()) {
        assistent.Show();
        // The first Next leaves the opening step, and the second starts creation on the chosen
        // file.
        assistent.Next();
        Find<AccessDatabaseInputFields>(assistent.CurrentStep, f => true).Database = file;
        assistent.Next();
        // Creation ends by enabling Next; if that never happens within the wait, the collected
        // message texts become the failure message.
        Assert.True(Dialogs.WaitFor(() => assistent.CurrentStep.IsNextStepEnabled), string.Join("; ", dialogs.Messages.ToArray()));
        assistent.Next();
        Assert.IsType<FinishControl>(assistent.CurrentStep);
        assistent.Finish();
        Assert.Equal(DialogResult.OK, assistent.DialogResult);
      }
      // Finishing makes the new file the default connection, holding a valid, seeded database
      // whose logon user is an admin.
      ITellaLinConnection connection = ClientFactory.TpClientGuiProvider.GetDefaultConnection();
      Assert.Equal(file, connection.DatabaseFile);
      Factory.DatabaseProvider.IsDatabaseValid(connection);
      Assert.Equal("Germany", Factory.HolidayService.GetCountryCollection(connection)[0].Name);
      string logonName = ClientFactory.TpClientGuiProvider.GetLogonName(connection);
      Assert.Equal(TellaLin.Dao.Users.UserRights.Admin, Factory.UserService.LoadUserByLogonName(connection, logonName).Rights);
      File.Delete(file);
    }

    [Fact]
    public void CreateEndsItsTransactionWhenPrefillingFails() {
      string holidays = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "holidays", "Holidays.xml");
      // The holiday file is backed up and replaced by unclosed XML, so filling the new database
      // fails.
      File.Copy(holidays, holidays + ".bak", true);
      File.WriteAllText(holidays, "<Holiday>");
      try {
        using (AssistentForm assistent = AssistentFlows.Create("create"))
        using (Dialogs dialogs = new Dialogs()) {
          assistent.Show();
          assistent.Next();
          Find<AccessDatabaseInputFields>(assistent.CurrentStep, f => true).Database = Path.Combine(Path.GetTempPath(), "failed-" + Guid.NewGuid() + ".mdb");
          assistent.Next();
          // The failure shows a message box and leaves Next disabled.
          Assert.True(Dialogs.WaitFor(() => dialogs.Messages.Count > 0));
          Assert.False(assistent.CurrentStep.IsNextStepEnabled);
          // The step keeps its connection in Tag, and a begin and commit on it must succeed after
          // the failed creation.
          ITellaLinConnection connection = (ITellaLinConnection)assistent.CurrentStep.Tag;
          Factory.DatabaseProvider.BeginLogicalTransaction(connection);
          Factory.DatabaseProvider.CommitLogicalTransaction(connection);
          File.Delete(connection.DatabaseFile);
        }
      } finally {
        // The original holiday file is restored even when an assertion fails.
        File.Delete(holidays);
        File.Move(holidays + ".bak", holidays);
      }
    }

    [Fact]
    public void CreateRefusesAnExistingFile() {
      using (TestDatabase tellaLin = new TestDatabase())
      using (TestDatabase other = new TestDatabase(false))
      using (AssistentForm assistent = AssistentFlows.Create("create"))
      using (Dialogs dialogs = new Dialogs()) {
        // One file exists but is empty, the other already holds a TellaLin database; each is
        // refused with its own message.
        File.WriteAllText(other.Connection.DatabaseFile, "");
        assistent.Show();
        assistent.Next();
        AssistentControl choose = assistent.CurrentStep;
        AccessDatabaseInputFields fields = Find<AccessDatabaseInputFields>(choose, f => true);
        fields.Database = other.Connection.DatabaseFile;
        assistent.Next();
        fields.Database = tellaLin.Connection.DatabaseFile;
        assistent.Next();
        // After both tries the assistant is still on the choose step.
        Assert.Same(choose, assistent.CurrentStep);
        Assert.Contains("exists already", dialogs.Messages[0]);
        Assert.Contains("already holds a TellaLin database", dialogs.Messages[1]);
      }
    }

    [Fact]
    public void OpenAcceptsATellaLinDatabase() {
      using (TestDatabase db = new TestDatabase())
      using (AssistentForm assistent = AssistentFlows.Create("open")) {
        assistent.Show();
        assistent.Next();
        Find<AccessDatabaseInputFields>(assistent.CurrentStep, f => true).Database = db.Connection.DatabaseFile;
        assistent.Next();
        Assert.IsType<FinishControl>(assistent.CurrentStep);
        assistent.Finish();
        // Finishing the open assistant makes the chosen file the default connection.
        Assert.Equal(db.Connection.DatabaseFile, ClientFactory.TpClientGuiProvider.GetDefaultConnection().DatabaseFile);
      }
    }

    [Fact]
    public void ValidateListsEveryTable() {
      using (TestDatabase db = new TestDatabase()) {
        ClientFactory.TpClientGuiProvider.SetDefaultConnection(db.Connection);
        using (AssistentForm assistent = AssistentFlows.Create("validate")) {
          assistent.Show();
          Assert.True(Dialogs.WaitFor(() => assistent.CurrentStep.IsNextStepEnabled));
          ListBox list = Find<ListBox>(assistent.CurrentStep, l => true);
          // Thirteen lines are listed, the last one being the summary.
          Assert.Equal(13, list.Items.Count);
          Assert.Equal("Table TpUser: valid", list.Items[1]);
          Assert.Equal("The validation of the database is OK.", list.Items[12]);
          assistent.Next();
          Assert.IsType<FinishControl>(assistent.CurrentStep);
        }
      }
    }

    [Fact]
    public void OpenRefusesAMissingFile() {
      string file = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid() + ".mdb");
      using (AssistentForm assistent = AssistentFlows.Create("open"))
      using (Dialogs dialogs = new Dialogs()) {
        assistent.Show();
        assistent.Next();
        ChooseDatabase choose = (ChooseDatabase)assistent.CurrentStep;
        Find<AccessDatabaseInputFields>(choose, f => true).Database = file;
        assistent.Next();
        Assert.Same(choose, assistent.CurrentStep);
        // A missing file keeps the assistant on the choose step with a does-not-exist message.
        Assert.Contains("does not exist", dialogs.Messages[0]);
      }
    }

    /// <summary>
    /// Searches depth first and returns the first visible control of the type that the match
    /// accepts. A hidden or rejected control does not end the search, which goes on into its
    /// children. Returns null when nothing matches.
    /// </summary>
    private static T Find<T>(Control parent, Func<T, bool> match) where T : Control {
      foreach (Control child in parent.Controls) {
        T found = child as T;
        if (found != null && found.Visible && match(found)) {
          return found;
        }
        found = Find(child, match);
        if (found != null) {
          return found;
        }
      }
      return null;
    }
  }
}
