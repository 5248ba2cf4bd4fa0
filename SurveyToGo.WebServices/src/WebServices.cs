/*
 * Wraps two SOAP proxies, one for task management and one for assignment, in static facades, and
 * gives login header fields to callers through a user info class. BaseInit must run first to store
 * the keeper and settings. Init then builds the proxy when the keeper asks for it, aims it at the
 * base URL plus the service's .asmx page and applies proxy defaults. It also copies the user's
 * login header onto the proxy with the key, client type and app name. Each facade keeps its own
 * static state.
 */
using SurveyToGo.WebServices.Services.TaskMng;
using System.Web.Services.Protocols;
using SurveyToGo.WebServices.Services.STGUsersStore;
using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.WebServices
{
	public class TaskMng 
	{
		/// <summary>
		/// One keeper for the whole process, shared by all callers; it is null until BaseInit runs,
		/// and every other member uses it.
		/// </summary>
		private static IWSKeeper sKeeper;
		private static IWSSettings sSettings;

		public static Services.TaskMng.AuthInfoHeader AuthInfoHeader
		{
			get { return Service.AuthInfoHeaderValue; }
		}
		
		public static Services.TaskMng.UserInfo UserInfo
		{
			get { return (Services.TaskMng.UserInfo) sKeeper.UserInfo; }
		}

		public static WSTaskMng Service
		{
			get { return (WSTaskMng) sKeeper.Service; }
		}
		
		
		public static void BaseInit(IWSKeeper inKeeper, IWSSettings inSettings)
		{
			sKeeper = inKeeper;
			sSettings = inSettings;
		}

		public static void Init(Services.TaskMng.UserInfo inUserInfo, Services.TaskMng.eAuthClientType inType, string inUnique, string inAppName)
		{
			// When the keeper asks for setup, a new proxy replaces any earlier one, so its URL and
			// proxy defaults are set again.
			if (sKeeper.ShouldInit()) {
				sKeeper.Service = new WSTaskMng();
				sKeeper.Service.Url = sSettings.URLBase + "WSTaskMng.asmx";
				SetProxyDefaults(sKeeper.Service);
			}
			
			// The header is reassigned after a rebuild or when a different user object is passed;
			// a fresh proxy would otherwise lack login details.
			if (sKeeper.ShouldInit() || UserInfo != inUserInfo) {
				sKeeper.UserInfo = inUserInfo;

				// The proxy takes the user's own header object, so setting Key, ClientType and
				// AppName below also changes UserInfo.UserInfoHeader.
				Service.UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
				Service.UserLoginInfoHeaderValue.Key = inUnique;
				Service.UserLoginInfoHeaderValue.ClientType = inType;
                Service.UserLoginInfoHeaderValue.AppName = inAppName;
			}
		}
		
		public static void SetProxyDefaults(SoapHttpClientProtocol ioService)
		{
			SettingsHelper.SetProxyDefaults(sSettings, ioService);
		}
	}
}

namespace SurveyToGo.WebServices.Services.STGUsersStore
{
	public class UserInfo
	{
		/// <summary>
		/// Created up front so the field accessors below have a header to work on until someone
		/// assigns null.
		/// </summary>
		protected UserLoginInfoHeader mUserInfo = new UserLoginInfoHeader();
		
		public UserLoginInfoHeader UserInfoHeader
		{
			get { return mUserInfo; }
			set { mUserInfo = value; }
		}
		
		public string Organization
		{
			get { return mUserInfo.Organization; }
			set { mUserInfo.Organization = value; }
		}
		
		public string UserName
		{
			get { return mUserInfo.UserName; }
			set { mUserInfo.UserName = value; }
		}
		
		public string Password
		{
			get { return mUserInfo.Password; }
			set { mUserInfo.Password = value; }
		}
		
		public string ExtRefNum
		{
			get { return mUserInfo.ExtRefNum; }
			set { mUserInfo.ExtRefNum = value; }
		}
		
		
		public UserInfo(string inOrganization, string inUserName, string inPassword, string inExtRefNum)
		{
			Organization = inOrganization;
			UserName = inUserName;
			Password = inPassword;
			ExtRefNum = inExtRefNum;
		}
		
		public UserInfo()
		{
		}
	}
}

namespace SurveyToGo.WebServices
{
	/// <summary>
	/// Follows the same flow as TaskMng, with its own static keeper and settings.
	/// </summary>
	public class Assigner 
	{
		private static IWSKeeper sKeeper;
		private static IWSSettings sSettings;

		public static Services.Assigner.AuthInfoHeader AuthInfoHeader
		{
			get { return Service.AuthInfoHeaderValue; }
		}
		
		public static Services.Assigner.UserInfo UserInfo
		{
			get { return (Services.Assigner.UserInfo) sKeeper.UserInfo; }
		}

		public static WSAssigner Service
		{
			get { return (WSAssigner) sKeeper.Service; }
		}
		
		
		public static void BaseInit(IWSKeeper inKeeper, IWSSettings inSettings)
		{
			sKeeper = inKeeper;
			sSettings = inSettings;
		}

		public static void Init(Services.Assigner.UserInfo inUserInfo, Services.Assigner.eAuthClientType inType, string inUnique, string inAppName)
		{
			if (sKeeper.ShouldInit()) {
				sKeeper.Service = new WSAssigner();
				// URLBase is joined as-is, so it must end with '/' for the page name to form a
				// valid path.
				sKeeper.Service.Url = sSettings.URLBase + "WSAssigner.asmx";
				SetProxyDefaults(sKeeper.Service);
			}
			
			if (sKeeper.ShouldInit() || UserInfo != inUserInfo) {
				sKeeper.UserInfo = inUserInfo;

				Service.UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;
				Service.UserLoginInfoHeaderValue.Key = inUnique;
				Service.UserLoginInfoHeaderValue.ClientType = inType;
                Service.UserLoginInfoHeaderValue.AppName = inAppName;
			}
		}
		
		public static void SetProxyDefaults(SoapHttpClientProtocol ioService)
		{
			// Uses the settings stored by BaseInit, so BaseInit must run first.
			SettingsHelper.SetProxyDefaults(sSettings, ioService);
		}
	}
}
