// Stand-in for the remote server: the ActiveMng service (WSActiveMng.asmx), the server-side plug-in
// DLLs (subject store providers) that an organisation may use. The stand-in runs no plug-ins: none is
// available to add, and the one active provider is the organisation's own subject stores (ID 1, whose
// sub-stores WSAssigner.GetSubStores lists).
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using SurveyToGo.WebServices.Services.ActiveMng;

namespace STGServer.Services
{
	[WebService(Namespace = WSActiveMng.Namespace)]
	[WebServiceBinding(Name = "WSActiveMngSoap", Namespace = WSActiveMng.Namespace)]
	public class WSActiveMng : WebService
	{
		public const string Namespace = "http://STG_WebServices/";

		public UserLoginInfoHeader UserLoginInfoHeaderValue;
		public AuthInfoHeader AuthInfoHeaderValue;

		/// <summary>Checks the caller's login header and answers it in the AuthInfoHeader.</summary>
		private bool Auth()
		{
			string error;
			UserLoginInfoHeader login = UserLoginInfoHeaderValue ?? new UserLoginInfoHeader();
			Account account = SignIn.Check(login.Organization, login.UserName, login.Password, out error);
			AuthInfoHeaderValue = new AuthInfoHeader();
			AuthInfoHeaderValue.NotLoggedin = account == null;
			AuthInfoHeaderValue.ErrorMessage = error;
			return account != null;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAvailableProviders", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public ServerSideDll[] GetAvailableProviders()
		{
			return Auth() ? new ServerSideDll[0] : null;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAcitve", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public ActiveDll[] GetAcitve()
		{
			if (!Auth())
				return null;
			ActiveDll stores = new ActiveDll();
			stores.ID = kSubjectStores;
			stores.Name = "Subject Stores";
			stores.Description = "The organisation's subject stores";
			stores.InitValues = new string[0];
			return new ActiveDll[] { stores };
		}

		/// <summary>The ID of the active provider of the organisation's own subject stores.</summary>
		private const int kSubjectStores = 1;
	}
}
