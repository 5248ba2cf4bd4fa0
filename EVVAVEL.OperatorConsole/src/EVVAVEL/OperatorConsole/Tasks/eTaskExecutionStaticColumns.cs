namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>
	/// The fixed columns of the task table that the task tabs read by name: the task's own ID and the
	/// project it belongs to (the server gives a project's tasks the project's ID as their ExtRefNum).
	/// </summary>
	public enum eTaskExecutionStaticColumns
	{
		TaskID,
		ProjectId
	}
}
