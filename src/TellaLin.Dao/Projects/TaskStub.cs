/*
 * Serializable entity holding only a task's description text.
 */
namespace TellaLin.Dao.Projects
{
	using System;

	using TellaLin.Dao.Core;

	[Serializable]
	public class TaskStub : EntityStub, ITask
	{
		string description;

		public string Description
		{
			get { return description; }
			set { description = value; }
		}
	}
}
