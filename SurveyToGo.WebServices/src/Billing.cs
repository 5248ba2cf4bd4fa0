/*
 * Keeps one shared billing web service proxy and its login header in a keeper object, reached
 * through static members. BaseInit stores the keeper and settings. Init builds the proxy when the
 * keeper asks for it and sets the login header from the user, client type, key and app name.
 * BaseInit must run first.
 */
using SurveyToGo.WebServices.Services.Billing;

namespace SurveyToGo.WebServices {
	public class Billing {

		private static IWSKeeper sKeeper;
		private static IWSSettings sSettings;


		public static AuthInfoHeader AuthInfoHeader {
			get {
				return Service.AuthInfoHeaderValue;
			}
		}

		public static UserInfo UserInfo {
			get {
				return (UserInfo) sKeeper.UserInfo;
			}
		}

		public static WSBilling Service {
			get {
				return (WSBilling) sKeeper.Service;
			}
		}


		public static void BaseInit(IWSKeeper inKeeper, IWSSettings inSettings) {
			sKeeper = inKeeper;
			sSettings = inSettings;
		}

		public static void Init(UserInfo inUserInfo, eAuthClientType inType, string inUnique, string inAppName) {
			// The proxy's URL is the settings base URL with "WSBilling.asmx" appended.
			if (sKeeper.ShouldInit()) {
				sKeeper.Service = new WSBilling();
				sKeeper.Service.Url = sSettings.URLBase + "WSBilling.asmx";
				SetProxyDefaults(sKeeper.Service);
			}

			// The header is reset whenever the proxy was just built, or when the passed user
			// compares unequal to the stored one.
			if ((sKeeper.ShouldInit()) || (UserInfo != inUserInfo)) {
				//set our user info
				sKeeper.UserInfo = inUserInfo;
				((WSBilling) sKeeper.Service).UserLoginInfoHeaderValue = UserInfo.UserInfoHeader;

				((WSBilling) sKeeper.Service).UserLoginInfoHeaderValue.Key = inUnique;
				((WSBilling) sKeeper.Service).UserLoginInfoHeaderValue.ClientType = inType;
				((WSBilling) sKeeper.Service).UserLoginInfoHeaderValue.AppName = inAppName;
			}
		}
		public static void SetProxyDefaults(System.Web.Services.Protocols.SoapHttpClientProtocol ioService) {
			SettingsHelper.SetProxyDefaults(sSettings, ioService);
		}
	}
}
