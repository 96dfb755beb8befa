/*
 * Serializable record of a project a user recently used: its id, name, task text and last-used
 * time. It implements only its interface and has no base class.
 */
namespace TellaLin.Dao.Projects
{
	using System;

	using PrilaVia.Utils;

	[Serializable]
	public class LastUsedProjectStub : ILastUsedProject
	{
		Guid projectId;
		string projectName;
		string taskDescription;
		DateTime lastUsed;

		public Guid ProjectId
		{
			get { return projectId; }
			set { projectId = value; }
		}

		public string ProjectName
		{
			get { return projectName;  }
			set { projectName = value; }
		}

		public string TaskDescription
		{
			get { return taskDescription; }
			set { taskDescription = value; }
		}

		public DateTime LastUsed
		{
			get { return lastUsed; }
			set { lastUsed = value; }
		}
	}
}
