namespace SurveyToGo.SMC.Execution
{
	/// <summary>
	/// The named columns of the execute-data table (IInstanceAssignment.GetExecuteData) that the
	/// execution views read, and eObjectStringColumn, the column name that an instance list is
	/// bound under when no table column stands behind it.
	/// </summary>
	public enum eExecutionStaticColumns
	{
		Ticket,
		InstanceID,
		SubjectType,
		UserName,
		Status,
		ResultID,
		UserUnique,
		StoreUnique,
		SubjectUnique,
		Date,
		History,
		UserID,
		eObjectStringColumn
	}

	/// <summary>Progress of an assigned subject: the execute-data table's Status (column 4).</summary>
	public enum eSubjectProgress
	{
		NotSet,
		Complete,
		Partial
	}

	/// <summary>The values of the execute-data table's Status column, as the history's status filter lists them.</summary>
	public enum eStatus
	{
		NotStarted,
		Completed,
		Partially
	}
}
