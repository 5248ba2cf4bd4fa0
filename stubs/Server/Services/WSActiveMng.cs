// Stand-in for the remote server: the ActiveMng service (WSActiveMng.asmx). The suite sets up its proxy
// SurveyToGo.WebServices.Services.ActiveMng.WSActiveMng (sign-in header, timeout) but calls none of its web
// methods, so the endpoint has none.
using System.Web.Services;

namespace STGServer.Services
{
	[WebService(Namespace = WSActiveMng.Namespace)]
	[WebServiceBinding(Name = "WSActiveMngSoap", Namespace = WSActiveMng.Namespace)]
	public class WSActiveMng : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
	}
}
