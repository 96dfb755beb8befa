/*
 * Two loaders that read one row by key. LoadProject returns null when no project has the Id, while
 * LoadTpClientSettings returns a new TpClientSettingsStub when the user has no settings row. Only
 * the first matching row is read.
 */
using System;
using System.Collections.Generic;
using TellaLin.Dao;
using TellaLin.Dao.Projects;
using TellaLin.Dao.Settings;
using TellaLin.Interfaces.ConfigurationProvider;
using TellaLin.Interfaces.ProjectService;

namespace TellaLin.Facade
{
  /// <summary>
  /// Loads projects.
  /// </summary>
  public class ProjectService : IProjectService
  {
    public IProject LoadProject(ITellaLinConnection connection, Guid projectId) {
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        List<Dictionary<string, object>> rows = Schema.Project.Select(session, "`Id` = ?", projectId);
        return rows.Count == 0 ? null : Schema.Project.Read<ProjectStub>(rows[0]);
      }
    }
  }

  /// <summary>
  /// Loads the users' client settings.
  /// </summary>
  public class ConfigurationProvider : IConfigurationProvider
  {
    public ITpClientSettings LoadTpClientSettings(ITellaLinConnection connection, Guid userId) {
      using (DatabaseSession session = DatabaseSession.Open(connection)) {
        List<Dictionary<string, object>> rows = Schema.ClientSettings.Select(session, "`UserId` = ?", userId);
        // Read copies the row into a new object and sets IsNew to false where that property is
        // found.
        return rows.Count == 0 ? new TpClientSettingsStub() : Schema.ClientSettings.Read<TpClientSettingsStub>(rows[0]);
      }
    }
  }
}
