namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// How a mail was sent: the default way, or with its text in the subject (as for SMS).
	/// </summary>
	public enum eSendMethod
	{
		Default = 0,
		Subject = 1
	}
}
