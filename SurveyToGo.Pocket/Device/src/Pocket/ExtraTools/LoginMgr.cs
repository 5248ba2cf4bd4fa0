/*
 * Handles user login on the device, either online against the web service or offline against a
 * cached users table, and exposes organisation settings read from the first row of that table.
 * Login resets the shared client credentials and then hands off to LoginToServer or
 * LoginFromCache. Both write the resolved user and organisation IDs into WebServices.Clients, and
 * the static ID and credential properties read them back from there. Organisation values are read
 * lazily from base64 columns, kept in nullable fields, and fall back to defaults when absent or
 * unreadable. Offline login checks stored SHA-1 password hashes, first as typed and then
 * upper-cased.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace SurveyToGo.Pocket.ExtraTools
{
	/// <summary>
	/// manages all logins and offline distibution related issues 
	/// </summary>
	public class LoginMgr
	{
		/// <summary>
		/// Backing field for Manager; it is created on first access and reused after that.
		/// </summary>
		static LoginMgr sThis;
		
		/// <summary>
		/// Set only by LoginToServer, to true exactly when its result is LoggedIn; Login clears it
		/// before each attempt.
		/// </summary>
		protected bool mWasConnected = false;

		/// <summary>
		/// Cached users data; a null value makes UsersTable call LoadUsersTable on its next read.
		/// </summary>
		protected DataSet mUsersDataSet = null;

		/// <summary>
		/// Lazily read organisation values; null means not read yet, and ClearCachedUserValues
		/// resets all four to null so the next read goes back to the table.
		/// </summary>
		protected ServerClientEnums.eOrgFlags? mOrgFlags = null;
		protected ServerClientEnums.eStdOrgRights? mOrgRights = null;
		protected int? mMaxFileSize = null;
		protected string mExtRefID = null;

		/// <summary>
		/// Returns the "Users" table, loading the data set first when it has not been loaded.
		/// </summary>
		protected DataTable UsersTable
		{
			get
			{
				if (mUsersDataSet == null)
				{
					LoadUsersTable();
				}

				return mUsersDataSet.Tables["Users"];    
			}
		}

		private LoginMgr() {}

		/// <summary>
		/// Read once from the first user row and then cached; a missing column, an empty table or
		/// an exception all leave it as string.Empty, so later reads never touch the table again.
		/// </summary>
		public string ExtRefID
		{
			get
			{
				if (mExtRefID == null)
				{
					try
					{
                        mExtRefID = GetString(UsersTable, ServerClientEnums.eExtraColNames.Users_ExtRefID.ToString());
                    }
                    catch (System.Exception exp)
                    {
                        Logger.AddExceptionTraceHard("LoginMgr::ExtRefID", exp);
                    }

                    if (mExtRefID == null)
					{
						mExtRefID = string.Empty;
					}
				}

				return mExtRefID;
			}
		}

        /// <summary>
        /// Decoded from the org max-file-size column; when the column is missing, empty or fails to
        /// decode, -1 is cached and returned instead.
        /// </summary>
        public int MaxFileSize
		{
			get
            {
				if (mMaxFileSize == null || !mMaxFileSize.HasValue)
				{
                    int? tvMaxFileSize = null;

					try
					{
                        tvMaxFileSize = GetBase64Int(UsersTable, ServerClientEnums.eExtraColNames.Users_OrgMaxFileSize.ToString() );
					}
					catch(Exception exp)
					{
                        Logger.AddExceptionTraceHard("LoginMgr::OrgMaxFileSize", exp);
					}

                    if (tvMaxFileSize != null && tvMaxFileSize.HasValue)
					{
                        this.mMaxFileSize = new Nullable<int>(tvMaxFileSize.Value);
                    }
                    else
					{
                        this.mMaxFileSize = new Nullable<int>(- 1);
					}
				}

				return mMaxFileSize.Value;
			}
		}

		/// <summary>
		/// Decoded from the org rights column and cast to the enum; on a missing value or an error
		/// the enum's default (zero) value is cached.
		/// </summary>
		public ServerClientEnums.eStdOrgRights OrgRights
		{
			get
			{
                if (mOrgRights == null || !mOrgRights.HasValue)
                {
                    Int32? tvOrgRights = null;

                    try
					{
                        tvOrgRights = GetBase64Int(UsersTable, ServerClientEnums.eExtraColNames.Users_OrgPropsRights.ToString());
					}
					catch(Exception exp)
					{
                        Logger.AddExceptionTraceHard("LoginMgr::OrgRights", exp);
					}

                    if (tvOrgRights != null && tvOrgRights.HasValue)
					{
                        this.mOrgRights = new Nullable<ServerClientEnums.eStdOrgRights>((ServerClientEnums.eStdOrgRights)tvOrgRights.Value);
                    }
                    else
					{
                        this.mOrgRights = new Nullable<ServerClientEnums.eStdOrgRights>(default(ServerClientEnums.eStdOrgRights));
					}
				}

				return mOrgRights.Value;
			}
		}

		/// <summary>
		/// Decoded from the org flags column; on a missing value or an error eOrgFlags.None is
		/// cached, so later reads do not retry.
		/// </summary>
		public ServerClientEnums.eOrgFlags OrgFlags
		{
			get
			{
                if (mOrgFlags == null || !mOrgFlags.HasValue)
                {
                    Int32? tvOrgFlags = null;

                    try
					{
                        tvOrgFlags = GetBase64Int(UsersTable, ServerClientEnums.eExtraColNames.Users_OrgPropsFlags.ToString());
					}
					catch(Exception exp)
					{
                        Logger.AddExceptionTraceHard("LoginMgr::OrgRights", exp);
					}

                    if (tvOrgFlags != null && tvOrgFlags.HasValue)
					{
                        this.mOrgFlags = new Nullable<ServerClientEnums.eOrgFlags>((ServerClientEnums.eOrgFlags)tvOrgFlags.Value);
                    }
                    else
					{
                        this.mOrgFlags = new Nullable<ServerClientEnums.eOrgFlags>(ServerClientEnums.eOrgFlags.None);
					}
				}

				return mOrgFlags.Value;
			}
		}

		/// <summary>
		/// returns the value of inColumn in inTable if is not null and empty otherwise
		/// </summary>
		/// <param name="inTable"></param>
		/// <param name="inColumn"></param>
		/// <returns></returns>
		private static string GetString(DataTable inTable, string inColumn)
		{
			string tResult = null;

			// Only the first row is read; a null table, no rows or an absent column give null
			// rather than throwing.
			if (inTable != null && inTable.Rows.Count > 0 && inTable.Columns.Contains(inColumn))
			{
				 tResult = inTable.Rows[0][inColumn].ToString();
			}

			return tResult;
		}

		/// <summary>
		/// returns the int value sotred as base64 string in inColumn in inTable if is not null and empty otherwise
		/// </summary>
		/// <param name="inTable"></param>
		/// <param name="inColumn"></param>
		/// <returns></returns>
		private static Int32? GetBase64Int(DataTable inTable, string inColumn)
		{
            Int32? tResult = null;

			string tBase64 = GetString(inTable, inColumn);

            // Null or empty text yields null, so callers fall back to their defaults.
            if (!String.IsNullOrEmpty(tBase64))
			{
				// Throws on text that is not valid base64 or decodes to fewer than four bytes; the
				// property getters catch and log this.
				byte[] tBytes = Convert.FromBase64String(tBase64);
                // Reads the first four decoded bytes as an Int32 in the platform byte order; any
                // extra bytes are ignored.
                tResult = BitConverter.ToInt32(tBytes, 0);
			}

			return tResult;
		}

		//////////////////// OLD LOGIN MANAGER /////////////////

		public static LoginMgr Manager
		{
			get
			{
				if (sThis == null)
				{
					sThis = new LoginMgr();
				}

				return sThis;
			}
		}

		/// <summary>
		/// Pass-through to the value set by the last successful login.
		/// </summary>
		public static string OrgID
		{
			get
			{
				return WebServices.Clients.OrgID;
			}
		}

        public static string UserID
		{
			get
			{
                return WebServices.Clients.UserID;
			}
		}

		public static string Username
		{
			get
			{
                return WebServices.Clients.UserInfo.UserName;
			}
		}

		public static string Password
		{
			get
			{
                return WebServices.Clients.UserInfo.Password;
			}
		}

		/// <summary>
	    /// Checks the login and sets Clients.OrgID and Clients.UserID
		/// </summary>
		/// <param name="inUserName"></param>
		/// <param name="inPassword"></param>
		public eLoginResults Login(string inUserName, string inPassword, string inOrgName, bool inOnLine)
		{
			// Starts as UnKnown and is always replaced by the result of one of the two login
			// paths.
			eLoginResults tResult = eLoginResults.UnKnown;

			// reset clients
			WebServices.Clients.Init(
				new WebServices.Services.Clients.UserInfo(inOrgName, inUserName, inPassword, string.Empty), 
				WebServices.Services.Clients.eAuthClientType.SrvToGoMobileEmu,
				GenInfo.DeviceID,
				string.Empty
				);

			// Cleared so a previous session's connected state cannot short-circuit LoginToServer.
			mWasConnected = false;

			// Online login always asks for a version check; offline login compares against the
			// cached hashes only.
			if (inOnLine)
			{
				tResult = LoginToServer(inOnLine, true);
			}
			else
			{
				tResult = LoginFromCache();
			}
		
			return tResult;
		}
				
		/// <summary>
		/// Any exception while reading the table is swallowed and reported as not empty (false).
		/// </summary>
		public bool CacheIsEmpty
		{
			get 
			{
				bool tResult = false;

				try
				{
					tResult = UsersTable.Rows.Count == 0;
				}
				catch{}

				return tResult;
			}
		}
		
		/// <summary>
		/// logs into the cached data
		/// </summary>
		/// <returns></returns>
		public eLoginResults LoginFromCache()
		{
            // Column names come from the enum's member names, so the cached table must use those
            // exact names.
            string tString1 = ServerClientEnums.eExtraColNames.Users_UserName.ToString();
            string tString2 = ServerClientEnums.eExtraColNames.Users_OrgName.ToString();
            string tString3 = ServerClientEnums.eExtraColNames.Users_HashedPassword.ToString();
            string tString4 = ServerClientEnums.eExtraColNames.Users_UserID.ToString();
            string tString5 = ServerClientEnums.eExtraColNames.Users_OrgID.ToString();

			// Stays EmptyCache only when the table has no rows; any row moves it to NoOffLineUser
			// until a match is found.
			eLoginResults tResult = eLoginResults.EmptyCache;
			
			if (UsersTable != null)
			{
				//Two rows means a user that has been downloaded to the Mobile is still in the server.
				foreach (DataRow tRow in UsersTable.Rows)
				{
					tResult = eLoginResults.NoOffLineUser;
					
					// User and organisation names are compared ignoring case; the password must
					// match a stored hash. The first matching row wins and supplies the UserID and
					// OrgID.
					if (String.Compare(WebServices.Clients.UserInfo.UserName, tRow[tString1].ToString(), true) == 0
						&& String.Compare(WebServices.Clients.UserInfo.Organization, tRow[tString2].ToString(), true) == 0
						&& ComparePasswords(WebServices.Clients.UserInfo.Password, (byte[])tRow[tString3]))
					{
						tResult = eLoginResults.LoggedIn;
                        WebServices.Clients.UserID = (string)tRow[tString4];
                        WebServices.Clients.OrgID = (string)tRow[tString5];
						break;
					}
				}		
			}

			return tResult;
		}

		/// <summary>
		/// performs login to the server
		/// </summary>
		/// <returns></returns>
		public eLoginResults LoginToServer(bool inOnLine, bool inCheckVer)
		{
            WebServices.Services.Clients.User tUserInfo;
			eLoginResults tResult = eLoginResults.UnKnown;

            // Only a caller passing inOnLine false after a successful connect skips the web call;
            // Login always passes true.
            if (mWasConnected && !inOnLine)//if we are called second time there is no real need to call a web service methods the second time.
			{
				return eLoginResults.LoggedIn;
			}

			try
			{
				//validates user credentials
				if (WebServices.Clients.Service.Login(out tUserInfo))
				{
					tResult = LoginMgr.eLoginResults.LoggedIn;
					
					if (inCheckVer)
					{
                        // IDs are stored only when inCheckVer is set, so a call without it
                        // validates credentials without changing the current IDs.
                        WebServices.Clients.OrgID = tUserInfo.OrgID;
                        WebServices.Clients.UserID = tUserInfo.UserID;

						// get the server version and check to see if it's higher or equal to the mobile version then, accept...
                        string tServerVersion = WebServices.Clients.Service.GetVersion();
                        if (!this.CheckServerVersion(tServerVersion))
                        {
                            tResult = eLoginResults.VersionError;
                        }
					}
				}
				else
				{
					tResult = eLoginResults.NoOnLineUser;
				}
			}
			catch(System.Net.WebException exp)
			{
                Logger.AddExceptionTrace("Login to server", exp);

				// The kind of network error is chosen by searching the exception message for
				// "proxy" (case-sensitive); every other WebException is reported as bad settings.
				if (exp.Message.IndexOf("proxy") != -1)
				{
					tResult = eLoginResults.ProxyError;
				}
				else
				{
					tResult = eLoginResults.BadOnLineSettings;
				}
			}
			catch(System.InvalidOperationException exp)
			{
                Logger.AddExceptionTrace("Login to server", exp);

				tResult = eLoginResults.ServerError;
			}
			catch(Exception exp)
			{
                Logger.AddExceptionTrace("Login to server", exp);

				tResult = eLoginResults.UnKnown;
			}

			// A VersionError or any failure leaves this false, so the next offline call makes the
			// web call again.
			mWasConnected = tResult == LoginMgr.eLoginResults.LoggedIn;

			return tResult;
		}

        /// <summary>
        /// Compares the server version to the mobile version
        /// </summary>
        /// <param name="inServerVersion"></param>
        /// <returns></returns>
        public bool CheckServerVersion(string inServerVersion)
        {
 
            // Only the second dot-separated part of each version is compared. Example: app "2.5.1"
            // and server "2.4.0" give 4 <= 5, so true; server "3.6.0" gives 6 > 5, so false. A
            // version with fewer than two parts throws.
            string[] tCheckVer_Mobile = GenInfo.AppVersion.Split('.');

            string[] tCheckVer_Server = inServerVersion.Split('.');

            int tMobileMinor = int.Parse(tCheckVer_Mobile[1]);
            int tServerMinor = int.Parse(tCheckVer_Server[1]);

            bool tVersionOk = tServerMinor <= tMobileMinor;
 
            return tVersionOk;
        }
        #region Password related

		/// <summary>
		/// returns a hashed value for inPass
		/// </summary>
		/// <param name="inPass"></param>
		/// <returns></returns>
		internal protected static byte[] GetHashedPass(string inPass)
		{
			// UTF-16 uses two bytes per char, so this buffer holds the whole encoded password
			// before it is hashed.
			byte[] tResult = new byte[inPass.Length * 2];
			
			try
			{
				// for sha1 the password must be stored case SENSITIVE
				SHA1 tHasher = SHA1.Create();
				Encoder tEncoder = Encoding.Unicode.GetEncoder(); 
			
				tEncoder.GetBytes(inPass.ToCharArray(), 0, inPass.Length, tResult, 0, true);

				// SHA-1 replaces the buffer with a 20-byte digest, whatever the password length.
				tResult = tHasher.ComputeHash(tResult);
			}
			catch{}

			return tResult;
		}
		
		/// <summary>
		/// compares inPassword with inHashedPassword
		/// </summary>
		/// <param name="inPassword"></param>
		/// <param name="inHashedPassword"></param>
		/// <returns></returns>
		protected bool ComparePasswords(string inPassword, byte[] inHashedPassword)
		{
			bool tResult= true;
            bool tIsPasswordCorrect = true;

			// Upper-cased hash, used as the second try when the as-typed hash does not match.
			byte[] tPassword = GetHashedPass(inPassword.ToUpper());
            
			byte[] tPasswordCaseSensitive;
            
			// create as case sensitive
            tPasswordCaseSensitive = GetHashedPass(inPassword);

			// Stops at the first differing byte; the stored hash's length sets how many bytes are
			// compared.
			for(int i=0; tIsPasswordCorrect && i < inHashedPassword.Length; i++)
			{
				if(inHashedPassword[i] != tPasswordCaseSensitive[i])
				{
					tIsPasswordCorrect = false;
				}
			}
			
			//Not case Sensitive version
			if(!tIsPasswordCorrect)
			{
                // Resets the flag so the upper-cased hash gets a fresh byte-by-byte comparison.
                tIsPasswordCorrect = true;
				for(int i=0; tIsPasswordCorrect && i < inHashedPassword.Length; i++)
				{
					if(inHashedPassword[i] != tPassword[i])
					{
                        tIsPasswordCorrect = false;
					}
				}
			}

            tResult = tIsPasswordCorrect;

			return tResult;
		}
        #endregion

		#region Logins

		protected void LoadUsersTable()
		{
		}
		#endregion
		
		#region Updates

        public void Update(DataSet inPackageDS)
		{
		}
		#endregion

		/// <summary>
		/// Clears the lazily read organisation values so the next property read decodes them again
		/// from UsersTable.
		/// </summary>
		private void ClearCachedUserValues()
		{
			mOrgRights = null;
			mOrgFlags = null;
			mMaxFileSize = null;
			mExtRefID = null;
		}

		#region LogTypes Enum
		/// <summary>
		/// Results returned by the login paths. LoggedIn means credentials matched; EmptyCache
		/// means the offline table had no rows; the other values name a failure case.
		/// </summary>
		public enum eLoginResults
		{
			LoggedIn, 
			NoOffLineUser, 
			NoOnLineUser,
			BadOnLineSettings,
			ProxyError,
			ServerError,
			VersionError,
			UnKnown, 
            EmptyCache
		}
		#endregion
	}
}
