/*
 * Links a user, by Guid, to an application license by its Guid and app key. It is a serializable
 * entity with plain get/set properties and no logic of its own.
 */
namespace TellaLin.Dao.Licensing
{
	using System;

	using TellaLin.Dao.Core;

	[Serializable]
	public class UserLicenseStub : EntityStub, IUserLicense
	{
		Guid userId;
		string appKey;
		Guid applicationLicenseId;

		public Guid UserId
		{
			get { return userId; }
			set { userId = value; }
		}

		public string AppKey
		{
			get { return appKey; }
			set { appKey = value; }
		}

		public Guid ApplicationLicenseId
		{
			get { return applicationLicenseId; }
			set { applicationLicenseId = value; }
		}
	}
}
