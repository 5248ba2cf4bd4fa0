namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The kind of client that wrote a log entry. Unknown is the cleared filter value.
	/// </summary>
	public enum eLogClientType
	{
		Unknown = 0
	}
}
