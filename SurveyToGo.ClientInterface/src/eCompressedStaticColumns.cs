namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The fixed columns at the start of a compressed results table, in column order; the names
	/// are the column names. ga_id stays last: it is the one left out of a results table.
	/// </summary>
	public enum eCompressedStaticColumns
	{
		SubjectID,
		ga_id
	}
}
