/*
 * Checks that every generated SOAP proxy can be built with a default endpoint ending in .asmx, and
 * that the static helpers point their proxy at the configured base URL. DBMain and Security are
 * each set up with BaseInit (keeper and settings) and then Init (login info, client type, device
 * key, app name), which is the order used here. The asserts then read the resulting Url, Timeout
 * and login header from Service.
 */
using System;
using System.Web.Services.Protocols;
using SurveyToGo.WebServices;
using Xunit;

namespace SurveyToGo.Tests
{
	public class WebServicesTests
	{
		[Fact]
		public void EveryProxyCanBeConstructed()
		{
			// Building a proxy reads its SOAP metadata (bindings, headers, wire types, extensions), so
			// a bad attribute or wire type throws here.
			SoapHttpClientProtocol[] proxies =
			{
				new SurveyToGo.WebServices.Services.DBMain.WSDBMain(),
				new SurveyToGo.WebServices.Services.Security.WSSecurity(),
				new SurveyToGo.WebServices.Services.STGSubjStore.WSSTGSubjStore(),
				new SurveyToGo.WebServices.Services.Billing.WSBilling(),
				new SurveyToGo.WebServices.Services.Payments.WSPayments(),
				new SurveyToGo.WebServices.Services.TaskMng.WSTaskMng(),
				new SurveyToGo.WebServices.Services.Assigner.WSAssigner(),
				new SurveyToGo.WebServices.Services.ActiveMng.WSActiveMng(),
				new SurveyToGo.WebServices.Services.Sampler.WSSampler(),
				new SurveyToGo.WebServices.Services.STGUsersStore.WSSTGUsersStore(),
				new SurveyToGo.WebServices.Services.Clients.WSClients(),
			};
			foreach (SoapHttpClientProtocol proxy in proxies)
			{
				// The match ignores case, so ".ASMX" would also pass.
				Assert.EndsWith(".asmx", proxy.Url, StringComparison.OrdinalIgnoreCase);
			}
		}

		[Fact]
		public void HelperPointsTheProxyAtURLBasePlusServiceName()
		{
			// The third argument is the URL base, ending in a slash so the service file name
			// follows it directly; 30 is the timeout in seconds.
			STDLocalSettings settings = new STDLocalSettings(false, false, "http://127.0.0.1:8123/STG_WS_DB/", string.Empty,
				string.Empty, string.Empty, string.Empty, false, 30, false, string.Empty, string.Empty, string.Empty);
			DBMain.BaseInit(new STDLocalWSKeeper(), settings);
			DBMain.Init(new SurveyToGo.WebServices.Services.DBMain.UserInfo("Org", "User", "Pass", string.Empty),
				SurveyToGo.WebServices.Services.DBMain.eAuthClientType.Login, "device", "Tests");

			Assert.Equal("http://127.0.0.1:8123/STG_WS_DB/WSDBMain.asmx", DBMain.Service.Url);
			Assert.Equal(DBMain.BaseURL, settings.URLBase);
			// The settings give seconds, the proxy takes milliseconds.
			Assert.Equal(30000, DBMain.Service.Timeout);
			// The login header takes the user name from UserInfo's second argument and Key from
			// the device argument.
			Assert.Equal("User", DBMain.Service.UserLoginInfoHeaderValue.UserName);
			Assert.Equal("device", DBMain.Service.UserLoginInfoHeaderValue.Key);
			Assert.Equal("Tests", DBMain.Service.UserLoginInfoHeaderValue.AppName);

			// The same settings give a different file name here, so each helper appends its own
			// service name.
			Security.BaseInit(new STDLocalWSKeeper(), settings);
			Security.Init(new SurveyToGo.WebServices.Services.Security.UserInfo("Org", "User", "Pass", string.Empty),
				SurveyToGo.WebServices.Services.Security.eAuthClientType.STGCI, "device", "Tests");
			Assert.Equal("http://127.0.0.1:8123/STG_WS_DB/WSSecurity.asmx", Security.Service.Url);
		}
	}
}
