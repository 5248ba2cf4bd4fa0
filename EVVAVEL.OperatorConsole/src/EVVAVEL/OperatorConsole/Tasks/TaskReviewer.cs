namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>The task grid's reviewing modes: the tasks of the whole organisation, or of one project.</summary>
	public class TaskReviewer
	{
		public enum TaskReViewerMode
		{
			Organization,
			Project
		}
	}
}
