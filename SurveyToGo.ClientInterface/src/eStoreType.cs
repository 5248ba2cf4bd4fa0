namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The kind of a subject store. Sent to the server as a number: Subjects 0, Locations 1.
	/// </summary>
	public enum eStoreType
	{
		Subjects = 0,
		Locations = 1
	}
}
