/*
 * Plain holder with four string properties: a web id, a password, a hashed password and a
 * connection string. Each is stored and returned exactly as set.
 */
namespace TellaLin.Dao.Settings
{
	using TellaLin.Dao.Core;

	public class TpWebToDbMappingStub : ITpWebToDbMapping
	{
		string webId;
		string webPwd;
		string hashedWebPwd;
		string connectionString;

		public string WebId
		{
			get { return webId; }
			set { webId = value; }
		}

		public string WebPwd
		{
			get { return webPwd; }
			set { webPwd = value; }
		}

		public string HashedWebPwd
		{
			get { return hashedWebPwd; }
			set { hashedWebPwd = value; }
		}

		public string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; }
		}
	}
}
