/*
 * Project search criteria that extend SearchCriteriaStub with a name, a user Guid and a time-frame
 * flag. Unset values stay null, Guid.Empty and false.
 */
namespace TellaLin.Dao.Projects
{
	using System;

	using TellaLin.Dao.Core;

	[Serializable]
	public class ProjectSearchStub : SearchCriteriaStub, IProjectSearch
	{
		string projectName;
		Guid userId;
		bool inTimeFrame;

		public string ProjectName
		{
			get { return projectName; }
			set { projectName = value; }
		}

		public Guid UserId
		{
			get { return userId; }
			set{ userId = value; }
		}

		public bool InTimeFrame
		{
			get { return inTimeFrame; }
			set { inTimeFrame = value; }
		}
	}
}
