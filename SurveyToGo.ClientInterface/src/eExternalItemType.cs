namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Kinds of external items, passed as the int external type of an item. Type 0 is the plain
	/// project item.
	/// </summary>
	public enum eExternalItemType
	{
		POSTemplate = 1
	}
}
