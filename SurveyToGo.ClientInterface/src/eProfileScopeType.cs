namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Who a profile belongs to. Sent to the server as a number, so the values follow the
	/// server's scope numbers from Server (0) to User (4).
	/// </summary>
	public enum eProfileScopeType
	{
		Server = 0,
		Org = 1,
		ExternalRefNum = 2,
		Group = 3,
		User = 4
	}
}
