namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The outside system that owns an external folder item. The values are the numbers stored with
	/// the item; None (-1) means no system is set.
	/// </summary>
	public enum eExternalSystem
	{
		None = -1,
		SurveyOffice = 2
	}
}
