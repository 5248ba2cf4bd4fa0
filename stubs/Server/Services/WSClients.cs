// Stand-in for the remote server: the Clients service (WSClients.asmx) of the field clients, with
// the SOAP actions, namespaces, headers and wire types of the suite's proxy
// SurveyToGo.WebServices.Services.Clients.WSClients, and only the web methods the suite calls.
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using SurveyToGo.WebServices.Services.Clients;

namespace STGServer.Services
{
	[WebService(Namespace = WSClients.Namespace)]
	[WebServiceBinding(Name = "WSClientsSoap", Namespace = WSClients.Namespace)]
	public partial class WSClients : WebService
	{
		public const string Namespace = "http://STG_WebServices/";

		public UserLoginInfoHeader UserLoginInfoHeaderValue;
		public AuthInfoHeader AuthInfoHeaderValue;

		/// <summary>Checks the caller's login header and answers it in the AuthInfoHeader; null when it fails.</summary>
		private Account Auth()
		{
			string error;
			UserLoginInfoHeader login = UserLoginInfoHeaderValue ?? new UserLoginInfoHeader();
			Account account = SignIn.Check(login.Organization, login.UserName, login.Password, out error);
			AuthInfoHeaderValue = new AuthInfoHeader();
			AuthInfoHeaderValue.NotLoggedin = account == null;
			AuthInfoHeaderValue.ErrorMessage = error;
			return account;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "Login", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool Login(out User outUser)
		{
			outUser = null;
			Account account = Auth();
			if (account == null)
				return false;
			outUser = new User();
			outUser.UserID = account.UserID;
			outUser.OrgID = account.OrgID;
			return true;
		}

		/// <summary>The server's version: the one the suite reports.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetVersion", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string GetVersion()
		{
			return SignIn.SuiteVersion;
		}
	}
}
