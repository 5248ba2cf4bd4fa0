namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Opens the console's right pane tabs that 026 adds (organization tasks), each through the main window's TabManager.
	/// </summary>
	public class GlobalTabCreator
	{
		private static GlobalTabCreator sInstance = new GlobalTabCreator();

		public static GlobalTabCreator Instance
		{
			get { return sInstance; }
		}

		/// <summary>The tasks of the whole organization.</summary>
		public void OpenOrgTasksTab()
		{
			// Its control, TasksOrgWideTab, is not in the build yet (README): it needs the task grid and filter
			// controls (TaskProjectList, OrgTaskFilter, TaskReviewer) and the task dialogs.
			GlobalTabCreatorCommon.NotInBuild("The organization tasks tab (TasksOrgWideTab)");
		}
	}
}
