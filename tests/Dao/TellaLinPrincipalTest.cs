/*
 * Checks that a principal built from a user answers role questions from that user's rights, where
 * a higher right implies the lower ones and role names must match exactly. Downgrading changes
 * only the principal and refuses a higher right.
 */
using System;
using TellaLin.Dao.Security;
using TellaLin.Dao.Users;
using Xunit;

namespace TellaLin.Tests.Dao
{
  public class TellaLinPrincipalTest
  {
    [Fact]
    public void RolesFollowTheUsersRightsAndCanOnlyBeDowngraded() {
      UserStub user = new UserStub { LogonName = "anna", Rights = UserRights.Edit };
      TellaLinPrincipal principal = new TellaLinPrincipal(user, new TellaLinIdentity(user));

      Assert.Equal(user.Id, principal.LogonUserId);
      Assert.Equal("anna", principal.Identity.Name);
      Assert.True(principal.IsInRole("View"));
      Assert.True(principal.IsInRole(UserRights.Edit));
      Assert.False(principal.IsInRole("Admin"));
      Assert.False(principal.IsInRole("Manager"));
      // Lowercase "view" is refused, so role names are compared with their exact casing.
      Assert.False(principal.IsInRole("view"));

      principal.DowngradePrincipal(UserRights.View);
      Assert.False(principal.IsInRole(UserRights.Edit));
      Assert.Throws<ArgumentException>(() => principal.DowngradePrincipal(UserRights.Admin));
      // The downgrade leaves the user object itself at Edit.
      Assert.Equal(UserRights.Edit, user.Rights);
    }
  }
}
