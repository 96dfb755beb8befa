/*
 * Record of a recently used project: its id and name, a task description and when it was last
 * used; unlike IProject and ITask it is not an IEntity.
 */
#region

using System;

#endregion

namespace TellaLin.Dao.Projects
{
    /// <summary>
    /// A recently used project
    /// </summary>
    public interface ILastUsedProject
    {
        Guid ProjectId { get; set; }
        string ProjectName { get; set; }
        string TaskDescription { get; set; }
        DateTime LastUsed { get; set; }
    }
}
