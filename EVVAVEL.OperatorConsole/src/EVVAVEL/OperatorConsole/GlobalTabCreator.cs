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

		/// <summary>A project's collected data: its surveys, to view (tabulate) or export one.</summary>
		public void OpenTabulationDataTab(System.Guid inProjectID, string inProjectName)
		{
			TabControls.CollectedDataTab control = new TabControls.CollectedDataTab();
			ALVATRA.SOSurvey[] surveys;
			string error;
			if (!StaticUtils.ALVATRA.GetSOSurveysByProjectID(inProjectID, out surveys, out error))
			{
				System.Windows.Forms.MessageBox.Show("Could not read the project's surveys.\n" + error, "SurveyToGo Management Console Error");
				return;
			}
			System.Guid[] surveyIDs = new System.Guid[surveys == null ? 0 : surveys.Length];
			for (int i = 0; i < surveyIDs.Length; i++)
			{
				surveyIDs[i] = surveys[i].STGSurveyID;
			}
			control.Init(inProjectID, inProjectName, surveyIDs);
			ShowTab("Collected Data - " + inProjectName, control);
		}

		/// <summary>The tabulation of a survey's collected data.</summary>
		public void OpenViewSurveyDataTab(System.Guid inSurveyID, string inSurveyName)
		{
			TabControls.ViewSurveyTabulationDataTab control = new TabControls.ViewSurveyTabulationDataTab();
			control.Init(inSurveyID, inSurveyName);
			ShowTab("Tabulation - " + inSurveyName, control);
		}

		/// <summary>A project's samples: the list of its samples, and new ones made through the sample wizard.</summary>
		public void OpenProjectSampleTab(ALVATRA.SOProject inProject)
		{
			ShowTab("Samples - " + inProject.ProjectName, new ProjectSampleTab(inProject));
		}

		/// <summary>A project's tasks: its batches' tasks, new batches (CreateBatchForm) and changes to the tasks.</summary>
		public void OpenProjectTasksTab(ALVATRA.SOProject inProject, ALVATRA.SOClient inClient)
		{
			ShowTab("Tasks - " + inProject.ProjectName, new TabControls.TasksForProjectsTab(inProject, inClient, -1));
		}

		/// <summary>Shows the control's tab, or the tab already open for the same data.</summary>
		private void ShowTab(string inTitle, TabManager.IInnerTab inControl)
		{
			TabManager tabs = GlobalTabCreatorCommon.Instance.TabManager;
			Lorbenix.CoolTabControl.FATabStripItem open = tabs == null ? null : tabs.FindTab(inControl.GetTabData());
			if (open != null)
			{
				tabs.TabStrip.SelectedTab = open;
				return;
			}
			GlobalTabCreatorCommon.Instance.ShowTab(inTitle, inControl);
		}
	}
}
