namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The kind of information page asked for; the values are the server's numbers, passed
	/// through unchanged.
	/// </summary>
	public enum eInfoUrlType
	{
	}
}
