/*
 * Holds one application license as a serializable entity: a key and holder, a code, how many keys
 * it grants and how many are used, an expiry date and a version string. Every property reads and
 * writes its own field, except FreeKeys, which is computed.
 */
namespace TellaLin.Dao.Licensing
{
	using System;

	using TellaLin.Dao.Core;

	[Serializable]
	public class ApplicationLicenseStub : EntityStub, IApplicationLicense
		{
			string appKey;
			string licensedFor;
			string licenseCode;
			int countKeys;
			int usedKeys;
			DateTime validUntil;
			string validForVersion;

			public string AppKey
			{
				get { return appKey; }
				set { appKey = value; }
			}

			public string LicensedFor
			{
				get { return licensedFor; }
				set { licensedFor = value; }
			}

			public string LicenseCode
			{
				get { return licenseCode; }
				set { licenseCode = value; }
			}

			public int CountKeys
			{
				get { return countKeys; }
				set { countKeys = value; }
			}

			public int UsedKeys
			{
				get { return usedKeys; }
				set { usedKeys = value; }
			}

			public int FreeKeys
			{
				// Plain subtraction with no clamping, so 10 keys with 3 used gives 7, and 5 keys
				// with 7 used gives -2.
				get { return CountKeys - UsedKeys; }
			}

			public DateTime ValidUntil
			{
				get { return validUntil; }
				set { validUntil = value; }
			}

			public string ValidForVersion
			{
				get { return validForVersion; }
				set { validForVersion = value; }
			}
		}
}
