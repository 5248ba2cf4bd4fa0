namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The kind of client a licence (CAL) is counted for. The values are the server's client
	/// type numbers, passed through unchanged.
	/// </summary>
	public enum eLicenseClientType
	{
	}
}
