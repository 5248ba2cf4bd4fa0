// Stand-in for the remote server: the Sampler service (WSSampler.asmx). The suite sets up its proxy
// SurveyToGo.WebServices.Services.Sampler.WSSampler (sign-in header, timeout) but calls none of its web
// methods, so the endpoint has none.
using System.Web.Services;

namespace STGServer.Services
{
	[WebService(Namespace = WSSampler.Namespace)]
	[WebServiceBinding(Name = "WSSamplerSoap", Namespace = WSSampler.Namespace)]
	public class WSSampler : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
	}
}
