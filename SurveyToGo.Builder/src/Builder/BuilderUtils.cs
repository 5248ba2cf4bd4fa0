/*
 * Supplies the settings objects used to set up web-service calls. StaticKeeper holds a SOAP client
 * and user info that callers set and read back. RegistrySettings reads each connection setting
 * from common registry values every time a property is read, passing a default with each read.
 */
using System;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using SurveyToGo.Print;
using SurveyToGo.WebServices;
using SurveyToGo.Storing;
using SurveyToGo.RegistryServices;
using SurveyToGo.ExecuteEngines;

namespace SurveyToGo.Builder
{
	public class StaticKeeper: IWSKeeper
	{
		private object mUserInfo;
		private SoapHttpClientProtocol mService;
		
		public SoapHttpClientProtocol Service
		{
			get{return mService;}
			set{mService = value;}
		}
		
		public object UserInfo
		{
			get{return mUserInfo;}
			set{mUserInfo = value;}
		}
		
		/// <summary>
		/// Always returns true, so callers that check it are told to initialize every time.
		/// </summary>
		public bool ShouldInit()
		{
			return true;
		}
	}
	
	public class RegistrySettings:IWSSettings
	{
		public string Proxy
		{
			get{return (string)RegServices.GetCommonValue(eCommonRegValNames.ProxyServer, string.Empty);}
		}
		
		public string URLBase
		{
			get{return (string)RegServices.GetCommonValue(eCommonRegValNames.ServerUrl, "http://127.0.0.1:8090/");}
		}
		
		public bool UseIE
		{
			get{return Convert.ToBoolean(RegServices.GetCommonValue(eCommonRegValNames.UseProxyIE, true));}
		}

		public bool UseUserDefinedCredentials
		{
			// The stored NTLM flag is inverted: true yields false, and the default false yields
			// true.
			get{return !Convert.ToBoolean(RegServices.GetCommonValue(eCommonRegValNames.UseProxyNTLM, false));}
		}
		
		public bool UseDefaultTimeouts
		{
			get{return Convert.ToBoolean(RegServices.GetCommonValue(eCommonRegValNames.UseDefaultTimeout, true));}
		}

		public int Timeout
		{
			get{return Convert.ToInt32(RegServices.GetCommonValue(eCommonRegValNames.Timeout, 100));}
		}
		
		public string ProxyCredUser
		{
			get{return (string)RegServices.GetCommonValue(eCommonRegValNames.ProxyUser, "");}
		}

		public string ProxyCredPassword
		{
			get{return (string)RegServices.GetCommonValue(eCommonRegValNames.ProxyPassword, "");}			
		}

		public string ProxyCredDomain
		{
			get{return (string)RegServices.GetCommonValue(eCommonRegValNames.ProxyDomain, "");}
		}
		
		public bool UseUserDefinedProxyCredentials
		{
			// Mirrors UseUserDefinedCredentials, so both follow the same NTLM registry value.
			get{return UseUserDefinedCredentials;}
		}
		
		public string CredUser
		{
			// Service credentials are always empty; only proxy credentials come from the registry.
			get{return string.Empty;}
		}
		
		public string CredPassword
		{
			get{return string.Empty;}
		}

		public string CredDomain
		{
			get{return string.Empty;}
		}
	}
}
