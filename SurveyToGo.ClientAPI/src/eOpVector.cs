namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// The notify type sent with a notification request; mail notifications send 0.
	/// </summary>
	internal enum eOpVector
	{
		OnlyForNotified = 1
	}
}
