/*
 * Describes a connection to one of several database kinds and converts it to and from one
 * connection string. The TpDatabaseType setter keeps the inherited DatabaseType in step.
 * ConnectionString switches on that type both ways, so setting it fills inherited fields such as
 * DatabaseFile, ServerName, UserName and Password, then sets the type. Url, ExtendWebServiceUrl
 * and DbAlias feed QualifiedUrl and DisplayName.
 */
namespace TellaLin.Dao
{
	using System;

	using PrilaVia.Utils;
	using PrilaVia.Data.Util;

	using TellaLin.Dao.Core;

	/// <summary>
	/// Describes a connection to a TellaLin database.
	/// </summary>
	[Serializable]
	public class TellaLinConnection : DatabaseConnection, ITellaLinConnection, IEntity
	{
		Guid currentUserId;
		/// <summary>
		/// Preset, so a connection has a Url before any web string is parsed. Parsing a WEB string
		/// with a URL part replaces it.
		/// </summary>
		string url = "http://localhost/tpHost";

		/// <summary>
		/// Instantiates TellaLinConnection with a connection string. 
		/// </summary>
		/// <param name="connectionString">
		/// Connection string formated for TellaLin use.
		/// </param>
		public TellaLinConnection(string connectionString)
		{
			// Parsing sets the type and the inherited fields first. DatabaseVersion is then set to
			// TpConst.DATABASE_VERSION, whatever the string held.
			ConnectionString = connectionString;
			DatabaseVersion = TpConst.DATABASE_VERSION;
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TellaLinConnection()
		{
			// empty
		}

		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		/// <summary>
		/// Checks the one field each type needs to find its data. Undefined, or any other value,
		/// counts as empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				switch(TpDatabaseType)
				{
					case TpDatabaseType.Access:
						return string.IsNullOrEmpty(DatabaseFile);
					case TpDatabaseType.SqlServer:
					case TpDatabaseType.SqlServer2000:
						return string.IsNullOrEmpty(ServerName);
					case TpDatabaseType.WebService:
						return string.IsNullOrEmpty(DbAlias);
				}

				return true;
			}
		}

		public Guid CurrentUserId
		{
			get { return currentUserId; }
			set { currentUserId = value; }
		}

		TpDatabaseType databaseType;

		public TpDatabaseType TpDatabaseType
		{
			get { return databaseType; }
			set
			{
				databaseType = value;

				// WebService maps to the inherited Undefined type. A value outside the enum throws
				// ArgumentOutOfRangeException.
				switch(databaseType)
				{
					case TpDatabaseType.Undefined:
						DatabaseType = PrilaVia.Data.Util.DatabaseType.Undefined;
						break;
					case TpDatabaseType.Access:
						DatabaseType = PrilaVia.Data.Util.DatabaseType.Access;
						break;
					case TpDatabaseType.SqlServer:
						DatabaseType = PrilaVia.Data.Util.DatabaseType.SqlServer;
						break;
					case TpDatabaseType.SqlServer2000:
						DatabaseType = PrilaVia.Data.Util.DatabaseType.SqlServer2000;
						break;
					case TpDatabaseType.WebService:
						DatabaseType = PrilaVia.Data.Util.DatabaseType.Undefined;
						break;
					default:
						throw new ArgumentOutOfRangeException("value");
				}
			}
		}

		string serverVersion;
		public string ServerVersion
		{
			get { return serverVersion; }
			set { serverVersion = value; }
		}

		public int MajorServerVersion
		{
			get
			{
				// Takes the text before the first dot, so "10.50.1600" gives 10. Null or empty
				// gives -1, and a non-numeric first part makes int.Parse throw FormatException.
				if(string.IsNullOrEmpty(serverVersion))
					return -1;

				string[] parts = serverVersion.Split('.');
				if(parts.Length <= 0)
					return -1;

				return int.Parse(parts[0]);
			}
		}

		public string DisplayName
		{
			get
			{
				// Server S with database D gives "S / D". A web connection gives QualifiedUrl
				// followed by " (WebId: alias)". Undefined gives "-".
				switch(TpDatabaseType)
				{
					case TpDatabaseType.SqlServer:
					case TpDatabaseType.SqlServer2000:
						return ServerName + " / " + DatabaseName;
					case TpDatabaseType.Access:
						return DatabaseFile;
					case TpDatabaseType.WebService:
						return QualifiedUrl + " (WebId: " + DbAlias+ ")";
					default:
						return "-";
				}
			}
		}

		public string QualifiedUrl
		{
			get
			{
				return !ExtendWebServiceUrl
				       ? Url
				       : Url + (!Url.EndsWith("/") ? "/" : "") + "tp" + typeof(TellaLinConnection).Assembly.GetName().Version;
			}
		}

		/// <summary>
		/// Kept apart from the inherited Password and never written into ConnectionString.
		/// </summary>
		string userPassword;
		public string UserPassword
		{
			get { return userPassword; }
			set { userPassword = value; }
		}

		public ITellaLinConnection Copy()
		{
			// Round-trips through ConnectionString, so only values the string encodes survive.
			// CurrentUserId, ServerVersion and UserPassword start fresh, DatabaseVersion is reset,
			// and a SqlServer2000 connection comes back as SqlServer.
			return new TellaLinConnection(ConnectionString);
		}

		public string ConnectionString
		{
			get
			{
				string result = "";

				switch(TpDatabaseType)
				{
					case TpDatabaseType.Access:
						// File db.mdb with password pw gives "db.mdb;PWD=pw"; without a password,
						// only the file name is written. Undefined yields an empty string.
						result = DatabaseFile;
						if(!string.IsNullOrEmpty(Password))
							result += ";PWD=" + Password;
						break;

					case TpDatabaseType.SqlServer:
					case TpDatabaseType.SqlServer2000:
						// Every key is written even when empty, as in "UID=;PWD=".
						// TRUSTED_CONNECTION is "yes" or "no".
						result = "ODBC;DSN=" + DsnName
								+ ";APP=TellaLin;WSID=" + ServerName
								+ ";DATABASE=" + DatabaseName
								+ ";UID=" + UserName
								+ ";PWD=" + Password
								+ ";TRUSTED_CONNECTION=" + (TrustedConnection ? "yes" : "no");
						break;

					case TpDatabaseType.WebService:
						result = "WEB"
								+ ";URL=" + Url
								+ ";ALIAS=" + DbAlias
								+ ";UID=" + UserName
								+ ";PWD=" + Password
                                + ";EXTEND=" + (ExtendWebServiceUrl ? "yes" : "no");
						break;
				}

				return result;
			}

			set
			{
				if(value == null)
				{
					// Only the type is reset; fields from an earlier string keep their values.
					TpDatabaseType = TpDatabaseType.Undefined;
					return;
				}

				// Checked first and anywhere in the text, ignoring case, so a string containing
				// ".mdb" is read as Access even if it starts with "odbc;". A string matching none
				// of the three branches changes nothing.
				if(value.Trim().ToLower().Contains(".mdb"))
				{
					DatabaseFile = "";
					string[] parts = value.Split(';');
					foreach(string part in parts)
					{
						if(part.ToUpper().EndsWith(".MDB")
							&& DatabaseFile == "")
							DatabaseFile = part.Trim();

						// The value is everything after the first "=", so "PWD=a=b" gives "a=b". A
						// part with no "=" makes IndexOf return -1, and the whole part is used.
						if(part.ToUpper().StartsWith("PWD"))
							Password = part.Substring(part.IndexOf("=") + 1);
					}

					TpDatabaseType = TpDatabaseType.Access;
				}
				else if(value.Trim().ToLower().StartsWith("odbc;"))
				{
					string[] parts = value.Split(';');
					// Keys match by prefix, ignoring case, but parts are not trimmed, so a key
					// preceded by a space does not match. Any odbc string ends as SqlServer, never
					// SqlServer2000.
					foreach(string part in parts)
					{
						if(part.ToUpper().StartsWith("DATABASE"))
							DatabaseName = part.Substring(part.IndexOf("=") + 1);

						if(part.ToUpper().StartsWith("UID"))
							UserName = part.Substring(part.IndexOf("=") + 1);

						if(part.ToUpper().StartsWith("PWD"))
							Password = part.Substring(part.IndexOf("=") + 1);

						if(part.ToUpper().StartsWith("DSN"))
							DsnName = part.Substring(part.IndexOf("=") + 1);

						if(part.ToUpper().StartsWith("WSID"))
							ServerName = part.Substring(part.IndexOf("=") + 1);

						if(part.ToUpper().StartsWith("TRUSTED_CONNECTION"))
							TrustedConnection = part.Substring(part.IndexOf("=")+1).ToLower() == "yes";
						}

					TpDatabaseType = TpDatabaseType.SqlServer;
				}
				else if(value.Trim().ToLower().StartsWith("web;"))
				{
					string[] parts = value.Split(';');
					foreach(string part in parts)
					{
						if(part.ToUpper().StartsWith("URL"))
							Url = part.Substring(part.IndexOf("=") + 1);

						if(part.ToUpper().StartsWith("UID"))
							UserName = part.Substring(part.IndexOf("=") + 1);

						if(part.ToUpper().StartsWith("ALIAS"))
							DbAlias = part.Substring(part.IndexOf("=") + 1);

						if(part.ToUpper().StartsWith("PWD"))
							Password = part.Substring(part.IndexOf("=") + 1);

						// Any casing of "yes" turns extension on; any other value turns it off.
						if(part.ToUpper().StartsWith("EXTEND"))
							ExtendWebServiceUrl = part.Substring(part.IndexOf("=")+1).ToLower() == "yes";
					}

					TpDatabaseType = TpDatabaseType.WebService;
				}
			}
		}

		bool extendWebServiceUrl = false;
		public bool ExtendWebServiceUrl
		{
			get { return extendWebServiceUrl; }
			set { extendWebServiceUrl = value; }
		}

		#region ITellaLinConnection explicit interface implementation

		/// <summary>
		/// Each explicit member below forwards an interface property to the inherited member of the
		/// same name, and IEntity.Id does the same for Id.
		/// </summary>
		string ITellaLinConnection.UserName
		{
			get
			{
				return UserName;
			}
			set
			{
				UserName =  value;
			}
		}

		double ITellaLinConnection.DatabaseVersion
		{
			get
			{
				return DatabaseVersion;
			}
			set
			{
				DatabaseVersion = value;
			}
		}

		double ITellaLinConnection.PhysicalDatabaseVersion
		{
			get
			{
				return PhysicalDatabaseVersion;
			}
			set
			{
				PhysicalDatabaseVersion = value;
			}
		}

		string ITellaLinConnection.Password
		{
			get
			{
				return Password;
			}
			set
			{
				Password = value;
			}
		}

		string ITellaLinConnection.ServerName
		{
			get
			{
				return ServerName;
			}
			set
			{
				ServerName = value;
			}
		}

		string ITellaLinConnection.DatabaseName
		{
			get
			{
				return DatabaseName;
			}
			set
			{
				DatabaseName = value;
			}
		}

		bool ITellaLinConnection.TrustedConnection
		{
			get
			{
				return TrustedConnection;
			}
			set
			{
				TrustedConnection = value;
			}
		}

		string ITellaLinConnection.DatabaseFile
		{
			get
			{
				return DatabaseFile;
			}
			set
			{
				DatabaseFile = value;
			}
		}

		string ITellaLinConnection.DsnName
		{
			get
			{
				return DsnName;
			}
			set
			{
				DsnName = value;
			}
		}

		string ITellaLinConnection.DbAlias
		{
			get
			{
				return DbAlias;
			}
			set
			{
				DbAlias = value;
			}
		}

		Guid IEntity.Id
		{
			get { return Id; }
			set { Id = value; }
		}

		#endregion

	}
}
