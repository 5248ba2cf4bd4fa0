/*
 * Read-only connection state and credentials, plus a method that applies proxy defaults to a given
 * request or proxy object.
 */
namespace SurveyToGo.UserLogic.Interfaces
{
	public interface IConnectionMgr
	{
		bool IsConnected { get;}
		string BaseURL{ get;}
		string UserName{ get;}
		string Password{ get;}
		string Organization { get;}
		void SetProxyDefaults(object inWebRequestOrProxy);
	}
}
