using System;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Opens the console's shared right pane tabs from the tree nodes.
	/// </summary>
	public class GlobalTabCreatorCommon
	{
		private static GlobalTabCreatorCommon sInstance = new GlobalTabCreatorCommon();

		public static GlobalTabCreatorCommon Instance
		{
			get { return sInstance; }
		}

		/// <summary>The organization's operations tab (OrgOperationControlPanel), which is not in this build yet.</summary>
		public void OpenOrgOperationTab(string inOrgName)
		{
			MessageBox.Show("The operations tab of organization " + inOrgName + " is not available in this version.", "SurveyToGo Management Console");
		}
	}
}
