namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// Fixed columns of the subject execution data table; the names are the column names.
	/// </summary>
	public enum eSubjectExecutionDataStaticColumns
	{
		SubjectID_Int
	}
}
