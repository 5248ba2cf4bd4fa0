namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Fixed columns of a subject store view; the names are the column names.
	/// </summary>
	public enum eSubjectStoreViewStaticColumn
	{
		LocationID,
		LocationName
	}
}
