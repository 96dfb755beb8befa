/*
 * Principal that answers role checks from the rights level of a stored user. A role is the name of
 * a UserRights value, and the user holds it when the user's level is at or above that value. The
 * identity is excluded from binary and XML serialization, so only the user travels.
 */
namespace TellaLin.Dao.Security
{
	using System;
	using System.Security.Principal;
	using System.Xml.Serialization;

	using PrilaVia.Utils;

	using TellaLin.Dao.Users;

	[Serializable]
	public class TellaLinPrincipal : MarshalByRefObject, IPrincipal
	{
		[NonSerialized]
		[XmlIgnore]
		TellaLinIdentity identity;

		IUser logonUser;

		public TellaLinPrincipal()
		{
			// empty
		}

		public TellaLinPrincipal(IUser logonUserParam, TellaLinIdentity identityParam)
		{
			identity = identityParam;
			logonUser = ObjectHelper.Clone<UserStub, IUser>(logonUserParam);
		}

		public bool IsInRole(string role)
		{
			if(logonUser == null)
				return false;

			UserRights reqRights;
			// Parsing is case-sensitive. An unknown name returns false instead of throwing.
			if(!Enum.TryParse(role, out reqRights))
				return false;
			return logonUser.Rights >= reqRights;
		}

		public bool IsInRole(UserRights role)
		{
			return IsInRole(role.ToString());
		}

		[XmlIgnore]
		public IIdentity Identity
		{
			get { return identity; }
			set { identity = value as TellaLinIdentity; }
		}

		public Guid LogonUserId
		{
			get
			{
				if(logonUser != null)
					return logonUser.Id;

				return Guid.Empty;
			}
		}

		public IUser LogonUser
		{
			set { logonUser = value; }
		}

		public void DowngradePrincipal(UserRights rights)
		{
			// Equal rights pass; only an attempt to raise the rights throws.
			if(logonUser.Rights < rights)
				throw new ArgumentException("You can only downgrade the rights of a principal.", "rights");

			logonUser.Rights = rights;
		}
	}
}
