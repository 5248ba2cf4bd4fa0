using System;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Opens the console's right pane tabs that 026 adds (tasks, survey data, tabulation).
	/// </summary>
	public class GlobalTabCreator
	{
		private static GlobalTabCreator sInstance = new GlobalTabCreator();

		public static GlobalTabCreator Instance
		{
			get { return sInstance; }
		}

		/// <summary>The organization-wide tasks tab (TasksOrgWideTab), which is not in this build yet.</summary>
		public void OpenOrgTasksTab()
		{
			MessageBox.Show("The organization tasks tab is not available in this version.", "SurveyToGo Management Console");
		}
	}
}
