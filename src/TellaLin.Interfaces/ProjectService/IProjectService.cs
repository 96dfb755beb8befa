/*
 * Loads a project by its id over a given connection.
 */
using System;
using TellaLin.Dao;
using TellaLin.Dao.Projects;

namespace TellaLin.Interfaces.ProjectService
{
    public interface IProjectService
    {
        IProject LoadProject(ITellaLinConnection connection, Guid projectId);
    }
}
