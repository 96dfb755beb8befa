namespace TellaLin.Dao.Security
{
	using System;
	using System.Security.Principal;

	using TellaLin.Dao.Users;

	/// <summary>
	/// Is created when the user wants a principal
	/// </summary>
	[Serializable]
	public class TellaLinIdentity : GenericIdentity
	{
		readonly Guid userId;

		/// <summary>
		/// Reads LogonName before the base constructor runs, so a null userIdentity throws before
		/// UserId is set.
		/// </summary>
		public TellaLinIdentity(IUser userIdentity)
			: base(userIdentity.LogonName)
		{
			userId = userIdentity.Id;
		}

		/// <summary>
		/// Id of the user.
		/// </summary>
		public Guid UserId
		{
			// Taken once at construction; later changes to the IUser do not reach this identity.
			get{ return userId; }
		}
	}
}
