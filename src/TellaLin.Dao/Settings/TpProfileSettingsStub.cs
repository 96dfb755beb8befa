/*
 * Serializable settings entity with a single UserRights value, read and written with no further
 * logic.
 */
namespace TellaLin.Dao.Settings
{
	using System;

	using TellaLin.Dao.Core;
	using TellaLin.Dao.Users;

	[Serializable]
	public class TpProfileSettingsStub : EntityStub, ITpProfileSettings
	{
		UserRights defaultUserRights;

		public UserRights DefaultUserRights
		{
			get { return defaultUserRights; }
			set { defaultUserRights = value; }
		}
	}
}
