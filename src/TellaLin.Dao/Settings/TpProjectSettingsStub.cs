/*
 * Serializable settings entity with one flag, InstantProjectCreation, read and written without
 * checks.
 */
namespace TellaLin.Dao.Settings
{
	using System;

	using TellaLin.Dao.Core;

	[Serializable]
	public class TpProjectSettingsStub : EntityStub, ITpProjectSettings
	{
		bool instantProjectCreation;

		public bool InstantProjectCreation
		{
			get { return instantProjectCreation; }
			set { instantProjectCreation = value; }
		}
	}
}
