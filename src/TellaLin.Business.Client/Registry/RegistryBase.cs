using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;
using System.IO;

namespace TellaLin.Business.Client.Registry
{
	/// <summary>
	/// Each instance reads and writes one section, named by the constructor argument, of
	/// TellaLin.ini next to the executable.
	/// </summary>
	internal class RegistryBase
	{
        #region Private variables
        //String for registry base key we work
		private string category;
		#endregion

		/// <summary>
		/// Declaration for win32 functions we're using
		/// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(
            string lpAppName, // points to section name(s)
            string lpKeyName, // points to key name
            string lpDefault, // points to default string
            string lpReturnString, // points to destination buffer
            int nSize, // size of destination buffer
            string lpFilename // points to initialization filename
        );

        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int WritePrivateProfileString(
            string lpAppName, // points to section name
            string lpKeyName, // points to key name
            string lpString, // points to string to add
            string lpFilename // points to initialization filename
        );
        protected RegistryBase(string pValueKey)
		{
			// The section name used by every read and write on this instance.
			category = pValueKey;
		}
		/* Functions for reading */
		protected string GetString(string key)
		{
			// Declarations for win32 call
			string lpAppName = category;
			string lpKeyName = key;
			// A missing key comes back as an empty string, which the callers below treat as "use
			// the default".
			string lpDefault = "";
			// The buffer is 1000 characters and 999 are offered to the call, so a value longer
			// than that is cut short.
			string lpReturnString = new string(' ', 1000);

			// Get current location of the application
			string path = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;

			// Read string from .ini-file
			GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnString, 999, path + "TellaLin.ini");
			
			string ret = lpReturnString;

			// Remove unneccessary zeros at the end of the string
			if (ret.IndexOf('\0') >= 0)
			{
				// The native call ends the value with a NUL; everything after it is leftover
				// buffer padding.
				ret = ret.Substring(0, ret.IndexOf('\0'));
			}
			// Trimming drops the padding spaces, but it also strips any leading or trailing
			// whitespace the stored value had.
			return ret.Trim();
		}
		protected string GetString(string key, string defaultValue)
		{
			string val = GetString(key);
			// An empty value counts as missing, so an empty string can never override a non-empty
			// default.
			if (val != null && val != "")
			{
				return val;
			}

			return defaultValue;
		}

		protected long GetLong(string name, long defaultValue)
		{
			try
			{
				string val=GetString(name);
				if(val==string.Empty)
					return defaultValue;
				
				return long.Parse( val );
			}
			catch(Exception)
			{
				return defaultValue;
			}
		}

		protected int GetInteger(string name, int defaultValue)
		{
			try
			{
				string val=GetString(name);
				if(val==string.Empty)
					return defaultValue;
				
				// Parsed with the current culture. Any parse failure, including overflow, returns
				// defaultValue because of the catch below.
				return int.Parse( val );
			}
			catch(Exception)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Returns the boolean value stored in the field "key".
		/// If key is not existing, use defaultValue.
		/// </summary>
		protected bool GetBoolean(string name, bool defaultValue)
		{
			try
			{
				string val=GetString(name);
				if(val==string.Empty)
					return defaultValue;

				// bool.Parse accepts "True" or "False" in any casing, which is what SetBoolean
				// writes. Any other text yields defaultValue.
				return bool.Parse( val );
			}
			catch(Exception)
			{
				return defaultValue;
			}
		}

		protected void SetInteger(string name, int intValue)
		{
			// Integers are written with the current culture's formatting and read back with
			// int.Parse, which uses the same culture.
			WriteString(name, intValue.ToString());
		}

		protected void SetLong(string name, long longValue)
		{
			WriteString(name, longValue.ToString());
		}

		/// <summary>
		/// Sets 'key' to 'boolValue'.
		/// </summary>
		/// <param name="name">The key</param>
		/// <param name="boolValue">Value</param>
		protected void SetBoolean(string name, bool boolValue)
		{
			WriteString(name, boolValue.ToString());
		}

		/// <summary>
		/// Writes 'keyValue' to the field 'key'.
		/// Overwrites existing fields!
		/// </summary>
		protected void WriteString(string key, string keyValue)
		{
			// Get current location of the application
			string path = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;

			// Write string to .ini-file
			WritePrivateProfileString(category, key, keyValue, path + "TellaLin.ini");
		}
	}
}
