/*
 * Holds a SOAP client proxy and a user-info object for the web-service layer, and always reports
 * that initialization should run.
 */
using System.Web.Services.Protocols;

namespace SurveyToGo.ClientAPI
{
	internal class LocaWSKeeper : SurveyToGo.WebServices.IWSKeeper
	{
		private object mUserInfo;
		private SoapHttpClientProtocol mService;

		public LocaWSKeeper()
		{
		}

		#region IWSKeeper Members

		public SoapHttpClientProtocol Service
		{
			get	{ return mService;	}
			set	{ mService = value;	}
		}

		public object UserInfo
		{
			get	{ return mUserInfo;	}
			set	{ mUserInfo = value;	}
		}

		public bool ShouldInit()
		{
			return true;
		}

		#endregion
	}
}
