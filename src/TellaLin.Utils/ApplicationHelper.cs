using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using PrilaVia.Utils;
using TellaLin.ClientFacade;
using TellaLin.Dao;
using TellaLin.Dao.Security;
using TellaLin.Dao.Users;
using TellaLin.Facade;

namespace TellaLin.Utils
{
  /// <summary>
  /// Message boxes and the logged-on user of the TellaLin programs.
  /// </summary>
  public static class ApplicationHelper
  {
    private const string Caption = "TellaLin";

    /// <summary>
    /// The principal of the logged-on user, set by <see cref="InitTellaLinPrincipal(ITellaLinConnection, string)"/>.
    /// </summary>
    public static readonly StrongBox<TellaLinPrincipal> Principal = new StrongBox<TellaLinPrincipal>();

    public static void ShowException(IWin32Window owner, string caption, Exception e) {
      // Only the message is shown, not the stack trace. A null caption falls back to "TellaLin".
      Show(owner, e.Message, caption ?? Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static void ShowInformation(IWin32Window owner, ReadLocalization reader, Enum key) {
      ShowInformation(owner, reader.GetRegisteredString(owner, key));
    }

    public static void ShowInformation(IWin32Window owner, string text) {
      Show(owner, text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public static DialogResult ShowQuestion(IWin32Window owner, ReadLocalization reader, Enum key) {
      return Show(owner, reader.GetRegisteredString(owner, key), Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
    }

    /// <summary>
    /// Logs the user of this computer in on a database that is being created: the user as stored, or a new administrator.
    /// </summary>
    public static void InitTellaLinPrincipal(ITellaLinConnection connection) {
      string logonName = ClientFactory.TpClientGuiProvider.GetLogonName(connection);
      IUser user = Factory.UserService.LoadUserByLogonName(connection, logonName);
      // An unknown logon name gets a new user with administrator rights.
      if (user == null) {
        user = Factory.UserService.CreateUser(connection, logonName);
        user.Rights = UserRights.Admin;
      }
      SetPrincipal(user);
    }

    /// <summary>
    /// Logs the user with the logon name in; on an empty connection the user has no rights.
    /// An unknown logon name is refused.
    /// </summary>
    public static void InitTellaLinPrincipal(ITellaLinConnection connection, string logonName) {
      IUser user;
      // On an empty connection no lookup is made, and any logon name is accepted with no rights.
      if (connection.IsEmpty) {
        user = new UserStub { LogonName = logonName, Rights = UserRights.None };
      } else {
        user = Factory.UserService.LoadUserByLogonName(connection, logonName);
        if (user == null) {
          throw new UnauthorizedAccessException("The user '" + logonName + "' is not registered in the database " + connection.DisplayName + ".");
        }
      }
      SetPrincipal(user);
    }

    /// <summary>
    /// Lowers the rights of the logged-on user.
    /// </summary>
    public static void DowngradePrincipal(UserRights rights) {
      // The principal is changed in place. Thread.CurrentPrincipal holds the same instance, so it
      // sees the lowered rights too.
      Principal.Value.DowngradePrincipal(rights);
    }

    private static void SetPrincipal(IUser user) {
      // Both the static box and the calling thread's CurrentPrincipal get the same instance.
      // CurrentPrincipal covers only this thread.
      TellaLinPrincipal principal = new TellaLinPrincipal(user, new TellaLinIdentity(user));
      Principal.Value = principal;
      Thread.CurrentPrincipal = principal;
    }

    private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) {
      Control control = owner as Control;
      // Invoke runs the box on the control's UI thread and blocks until it closes. An owner that
      // is not a Control is shown on the calling thread.
      if (control != null && control.InvokeRequired) {
        return (DialogResult)control.Invoke(new Func<DialogResult>(() => Show(owner, text, caption, buttons, icon)));
      }
      return MessageBox.Show(owner, text, caption, buttons, icon);
    }
  }
}
