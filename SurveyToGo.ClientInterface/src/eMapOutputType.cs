namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The output format of the map gateway; the values are the server's numbers.
	/// </summary>
	public enum eMapOutputType
	{
	}
}
