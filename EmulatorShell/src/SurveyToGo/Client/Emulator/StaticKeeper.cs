/*
 * Keeps the SOAP client and user-info object that IWSKeeper callers set, in plain fields, and
 * reports that initialization is always needed.
 */
using SurveyToGo.WebServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace SurveyToGo.Client.Emulator {
	class StaticKeeper : IWSKeeper {
		object mUserInfo;
		SoapHttpClientProtocol mService;
		SoapHttpClientProtocol IWSKeeper.Service {
			get {
				return mService;
			}
			set {
				mService = value;
			}
		}
		object IWSKeeper.UserInfo {
			get {
				return mUserInfo;
			}
			set {
				mUserInfo = value;
			}
		}

    /// <summary>
    /// Returns true on every call, even when Service is already set.
    /// </summary>
    bool IWSKeeper.ShouldInit() {
      return true;
    }
	}
}
