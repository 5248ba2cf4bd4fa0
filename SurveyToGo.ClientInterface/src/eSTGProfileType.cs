namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The profile kinds sent to the server as plain numbers; the values are the server's profile
	/// type numbers (WebReports is its reports site profile, 9).
	/// </summary>
	public enum eSTGProfileType
	{
		WebReports = 9
	}
}
