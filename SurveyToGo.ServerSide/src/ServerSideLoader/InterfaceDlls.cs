using System;

namespace SurveyToGo.ServerSideLoader
{
	/// <summary>
	/// Structure describing username, orgaization for store access.
	/// </summary>
	public class CBUserInfo
	{
		public CBUserInfo()
		{}
		public CBUserInfo(string inOrg, string inUserName, string inPass)
		{
			Organization = inOrg;
			UserName = inUserName;
			Password = inPass;
		}

		public string Organization;
		public string UserName;
		public string Password;

		/// <summary>
		/// Two CBUserInfo objects are equal only when organization, user name and password all
		/// match by ordinal string comparison. GetHashCode is not overridden, so equal objects may
		/// hash differently.
		/// </summary>
		public override bool Equals(object obj)
		{
			CBUserInfo testObj = obj as CBUserInfo;
			if(testObj != null)
				return testObj.Organization == this.Organization && testObj.UserName == this.UserName && testObj.Password == this.Password;
			return false;
		}

		/// <summary>
		/// Shared instance built by the parameterless constructor, so all three fields are null.
		/// Any CBUserInfo whose three fields are null compares equal to it.
		/// </summary>
		public static readonly CBUserInfo Empty = new CBUserInfo();
	}

	/// <summary>
	/// All default providers
	/// </summary>
	public class DefaultProviders
	{
		public DefaultProviders()
		{
		}
		/// <summary>
		/// Fixed provider IDs; changing a value makes it a different provider ID.
		/// </summary>
		public static readonly Guid kDefaultStoreProviderID = new Guid("{6891F48A-1153-45cc-AA54-43434B59E3A8}");
		public static readonly Guid kDefaultGSF = new Guid("{A878B013-829B-42b1-AF5B-43E03816778D}");

	}

	/// <summary>
	/// Server Info. 
	/// </summary>
	public class CBServerInfo
	{
		/// <summary>
		/// Initializes a new instance of CBServerInfo with URL and temporary directory.
		/// </summary>
		/// <param name="inURL">Server URL.</param>
		/// <param name="inTempPath">Server temp directory.</param>
		public CBServerInfo(string inURL, string inTempPath)
		{
			mURL = inURL;
			mTempPath = inTempPath;
		}
		#region -= private, protected members =-
		private string mURL;
		private string mTempPath;
		#endregion

		#region -= public properties =-
		/// <summary>
		/// Returns server URL.
		/// </summary>
		public string URL
		{
			get
			{
				return mURL;
			}
		}
		/// <summary>
		/// Returns server temp directory
		/// </summary>
		public string TempPath
		{
			get
			{
				return mTempPath;
			}
		}
		#endregion
	}

	/// <summary>
	/// Interface for callbacks from notifier and other services 
	/// </summary>
	public interface IServerCallback
	{
		CBUserInfo UserInfo
		{
			get;
		}

		CBServerInfo ServerInfo
		{
			get;
		}
	}
	
	public enum eLogMessageType
	{
		eInformation,
		eWarning,
		eError,
		eCriticalError
	}
	
	/// <summary>
	/// essdtLast ends the list and is not itself a dll type; new types go before it.
	/// </summary>
	public enum eServerSideDllType
	{
		essdtSubjectStore,
		essdtNotifier,
		essdtDataFormatter,
		essdtTriggerHandler,
		essdtLast
	}
	public interface IServerSideDll
	{
		/// <summary>
		/// Called with the organization, an ID and the server callback. The return value reports
		/// whether initialization succeeded.
		/// </summary>
		bool Init(string[] inInitParams, string inOrgID, int inID, IServerCallback inCallback);
		Guid ProviderID{get;}
		int VersionNum{get;}
		eServerSideDllType Type{get;}
		string Provider{get;}
		string DllName{get;}
		string DllDescription{get;}
		string[] InitParams{get;}
		string Version{get;}
		int ID{get;}
		bool IsSingleton{get;}
	}
}
