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
			TabManager.TabData data = new TabManager.TabData();
			data.TabType = TabManager.eTabType.TasksOrgWide;
			TabManager tabs = GlobalTabCreatorCommon.Instance.TabManager;
			Lorbenix.CoolTabControl.FATabStripItem open = tabs == null ? null : tabs.FindTab(data);
			if (open != null)
			{
				tabs.TabStrip.SelectedTab = open;
				return;
			}
			GlobalTabCreatorCommon.Instance.ShowTab("Organization Tasks", new TabControls.TasksOrgWideTab());
		}
	}
}
