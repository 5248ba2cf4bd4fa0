using System;
using System.Data;
using System.Windows.Forms;
using Lorbenix.CoolTabControl;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.SMC.SubjectStoreManager;
using SurveyToGo.SMC.UI;
using EVVAVEL.OperatorConsole.UI;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// Opens the console's common right pane tabs (subject stores, GPS tracking, organization
	/// operations, billing and usage reports, the purchase page): each Open* builds the tab's control
	/// and shows it through the main window's TabManager, or shows the tab already open for it.
	/// </summary>
	public class GlobalTabCreatorCommon
	{
		private static GlobalTabCreatorCommon sInstance = new GlobalTabCreatorCommon();
		private TabManager mTabManager;

		public static GlobalTabCreatorCommon Instance
		{
			get { return sInstance; }
		}

		/// <summary>The tabs of the main window; set when the window is built.</summary>
		public TabManager TabManager
		{
			get { return mTabManager; }
			set { mTabManager = value; }
		}

		/// <summary>Shows the inner tab in the main window's tab strip under the title.</summary>
		public FATabStripItem ShowTab(string inTitle, TabManager.IInnerTab inInnerTab)
		{
			if (mTabManager == null)
			{
				throw new InvalidOperationException("The console's main window has no tabs yet.");
			}
			return mTabManager.OpenTab(inTitle, inInnerTab);
		}

		/// <summary>Shows the tab of the given data when it is open already; true when it was.</summary>
		private bool ShowOpenTab(TabManager.TabData inData)
		{
			FATabStripItem tab = mTabManager == null ? null : mTabManager.FindTab(inData);
			if (tab != null)
			{
				mTabManager.TabStrip.SelectedTab = tab;
			}
			return tab != null;
		}

		private static TabManager.TabData NewTabData(TabManager.eTabType inType, TabManager.eTabParamNames inName, object inValue)
		{
			TabManager.TabData data = new TabManager.TabData();
			data.TabType = inType;
			data.AddParam(inName, inValue);
			return data;
		}

		public void OpenSubjectStoreTab(int inStoreID, string inStoreName, SnappyTreeView inTree)
		{
			FATabStripItem open = mTabManager == null ? null : mTabManager.GetSubjectStoreTab(inStoreID);
			if (open != null)
			{
				mTabManager.TabStrip.SelectedTab = open;
				return;
			}
			SubjectStoreEditControl control = new SubjectStoreEditControl(Guid.Empty, inStoreID, inStoreName, false,
				StaticUtils.STGAPI.STGSubjStoreService.GetData(inStoreID), inTree);
			control.SaveButtonClicked += new EventHandler(SubjectStore_SaveButtonClicked);
			ShowTab(inStoreName, control);
		}

		/// <summary>Sends the changed rows of a store's tab to the server (as the store's node does in its pane).</summary>
		private void SubjectStore_SaveButtonClicked(object sender, EventArgs e)
		{
			SubjectStoreEditControl control = (SubjectStoreEditControl)sender;
			int storeID = (int)control.GetTabData().GetParam(TabManager.eTabParamNames.StoreID);
			int orgTimeout = StaticUtils.STGAPI.STGSubjStoreService.Timeout;
			try
			{
				StaticUtils.STGAPI.STGSubjStoreService.Timeout = 10 * 60 * 1000;
				StaticUtils.STGAPI.STGSubjStoreService.SetData(storeID, control.SubjectStoreData.GetChanges(), null, null);
				control.SubjectStoreData.AcceptChanges();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Exception occurred while saving the data list\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
			}
			finally
			{
				StaticUtils.STGAPI.STGSubjStoreService.Timeout = orgTimeout;
			}
		}

		public void OpenSurveyorLocationTab(eSurveyorLocationTypes inType)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.LocationNode, TabManager.eTabParamNames.StoreName, inType);
			if (ShowOpenTab(data))
			{
				return;
			}
			Control control;
			string title;
			if (inType == eSurveyorLocationTypes.ShowRoute)
			{
				control = new ControlGetUsersRoute(StaticUtils.STGAPI);
				title = "Surveyor Route";
			}
			else
			{
				control = new ControlLatestLocations(StaticUtils.STGAPI);
				title = "Latest Locations";
			}
			ShowTab(title, new ControlTab(control, data));
		}

		/// <summary>The organization-wide operations: the filter panel above the results grid.</summary>
		public void OpenOrgOperationTab(string inOrgName)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.OperationNode, TabManager.eTabParamNames.OrgName, inOrgName);
			if (ShowOpenTab(data))
			{
				return;
			}
			OrgOperationControlPanel panel = new OrgOperationControlPanel();
			OperationGridV2 grid = new OperationGridV2();
			Panel host = new Panel();
			panel.Dock = DockStyle.Top;
			grid.Dock = DockStyle.Fill;
			host.Controls.Add(grid);
			host.Controls.Add(panel);
			ShowTab(inOrgName + " Operations", new ControlTab(host, data));
			panel.MyInit(StaticUtils.ALVATRA, grid, GenUtils.GetFullRowSelectionMode(), GenUtils.GetGroupByMode());
		}

		/// <summary>A project's collected data: the operations panel (the project's filter panel above the results grid).</summary>
		public void OpenProjectOperationTab(ALVATRA.SOProject inProject)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.OperationNode, TabManager.eTabParamNames.ProjectID, inProject.ID);
			data.AddParam(TabManager.eTabParamNames.ClientName, inProject.ProjectName);
			if (ShowOpenTab(data))
			{
				return;
			}
			// The panel's "Edit Columns..." link edits the project's grid columns.
			GenUtils.EditColumns -= OpGridColumnsDlg.EditColumns;
			GenUtils.EditColumns += OpGridColumnsDlg.EditColumns;
			OperationsPanel panel = new OperationsPanel();
			ShowTab(inProject.ProjectName + " Operations", panel);
			panel.MyInit(StaticUtils.ALVATRA, inProject, inProject.ProjectName, null, OperationsPanel.eFlags.IsProjectTab);
		}

		/// <summary>A survey folder's collected data: the operations panel over the folder's surveys, its Assign button opening the subjects' assigning.</summary>
		public void OpenFolderOperationTab(SurveyToGo.ClientInterface.FileSystem.IFolder inFolder)
		{
			OpenFolderOperationTab(inFolder.ID, Guid.Empty, inFolder.Name, OperationsPanel.eFlags.IsFolderTab);
		}

		/// <summary>A folder survey's collected data: the operations panel over the survey, its Assign button opening the subjects' assigning.</summary>
		public void OpenFolderSurveyOperationTab(SurveyToGo.ClientInterface.Surveys.ISurvey inSurvey)
		{
			OpenFolderOperationTab(-1, inSurvey.ID, inSurvey.Name, OperationsPanel.eFlags.IsFolderSurveyTab);
		}

		private void OpenFolderOperationTab(int inFolderID, Guid inSurveyID, string inName, OperationsPanel.eFlags inFlags)
		{
			TabManager.TabData data;
			if (inFlags == OperationsPanel.eFlags.IsFolderTab)
			{
				data = NewTabData(TabManager.eTabType.FolderOperation, TabManager.eTabParamNames.FolderID, inFolderID);
				data.AddParam(TabManager.eTabParamNames.FolderName, inName);
			}
			else
			{
				data = NewTabData(TabManager.eTabType.FolderSurveyOperation, TabManager.eTabParamNames.SurveyID, inSurveyID);
				data.AddParam(TabManager.eTabParamNames.SurveyName, inName);
			}
			if (ShowOpenTab(data))
			{
				return;
			}
			OperationsPanel panel = new OperationsPanel();
			ShowTab(inName + " Operations", panel);
			panel.MyInit(StaticUtils.STGAPI, inFolderID, inSurveyID, null, inFlags | OperationsPanel.eFlags.ShowAssign, inName);
		}

		/// <summary>A project's quotas: its surveys to pick from, above the picked survey's quota editor.</summary>
		public void OpenEditQuotasTab(Guid inProjectID, string inProjectName)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.eEditQuotasTab, TabManager.eTabParamNames.eProjectID, inProjectID);
			data.AddParam(TabManager.eTabParamNames.eProjectName, inProjectName);
			if (ShowOpenTab(data))
			{
				return;
			}
			ALVATRA.SOSurvey[] surveys;
			string error;
			if (!StaticUtils.ALVATRA.GetSOSurveysByProjectID(inProjectID, out surveys, out error))
			{
				MessageBox.Show("Could not read the project's surveys.\n" + error, "SurveyToGo Management Console Error");
				return;
			}
			Guid[] surveyIDs = new Guid[surveys == null ? 0 : surveys.Length];
			for (int i = 0; i < surveyIDs.Length; i++)
			{
				surveyIDs[i] = surveys[i].STGSurveyID;
			}
			TabControls.EditQuotasTab control = new TabControls.EditQuotasTab();
			control.Init(inProjectID, inProjectName, surveyIDs);
			ShowTab("Quotas - " + inProjectName, control);
		}

		public void OpenBillingTab(string inOrgID, string inOrgName, bool inIsLocalOrg, bool inShowOrgName, bool inShowBalance)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.Billing, TabManager.eTabParamNames.OrgID, inOrgID);
			data.AddParam(TabManager.eTabParamNames.OrgName, inOrgName);
			if (!ShowOpenTab(data))
			{
				ShowTab("Usage - " + inOrgName, new BillingRightPaneControl(StaticUtils.STGAPI, inOrgID, inOrgName, inIsLocalOrg, inShowOrgName, inShowBalance));
			}
		}

		/// <summary>The purchase page of the billing site, in a web tab.</summary>
		public void OpenWebTab(TabManager.eWebTabSubType inSubType)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.WebTab, TabManager.eTabParamNames.OrgID, inSubType);
			if (ShowOpenTab(data))
			{
				return;
			}
			string error;
			string url = StaticUtils.STGAPI.GetAccountManager().GetBillingURL(out error);
			if (string.IsNullOrEmpty(url))
			{
				MessageBox.Show("The purchase page is not available.\n" + error, "SurveyToGo Management Console");
				return;
			}
			WebBrowser browser = new WebBrowser();
			browser.Navigate(url);
			ShowTab("Purchase Interviews", new ControlTab(browser, data));
		}

		/// <summary>The results' attachments by month (the last 12 months); a month's row, double-clicked, archives its attachments (ArchiveAttachments).</summary>
		public void OpenResultAttachmentReportTab(string inOrgID, string inOrgName)
		{
			DataGridView grid = OpenMonthsReport(TabManager.eTabType.ResultAttachmentReport, inOrgID, "Result Attachment Usage - " + inOrgName,
				delegate(IAccountManager inAccount, MonthYear inStart, MonthYear inEnd, out string outError)
				{
					return inAccount.GetResultAttachmentSummaryByMonth(inStart, inEnd, null, out outError);
				});
			if (grid != null)
			{
				grid.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
				{
					int month = e.RowIndex < 0 ? 0 : Convert.ToInt32(grid.Rows[e.RowIndex].Cells[eSMSUsageSummaryColumns.CreationMonth.ToString()].Value);
					if (month > 0)
					{
						UI.ArchiveAttachments.Archive(grid.FindForm(), new DateTime(month / 100, month % 100, 1), null, inOrgName);
					}
				};
			}
		}

		/// <summary>The SMS messages sent by month (the last 12 months).</summary>
		public void OpenSMSUsageReportTab(string inOrgID, string inOrgName)
		{
			OpenMonthsReport(TabManager.eTabType.SMSUsage, inOrgID, "SMS Usage - " + inOrgName,
				delegate(IAccountManager inAccount, MonthYear inStart, MonthYear inEnd, out string outError)
				{
					return inAccount.GetSMSUseSummaryByMonth(inStart, inEnd, null, out outError);
				});
		}

		private delegate DataTable MonthsReport(IAccountManager inAccount, MonthYear inStart, MonthYear inEnd, out string outError);

		/// <summary>The report's grid in a new tab; null when its tab was open already or the report failed.</summary>
		private DataGridView OpenMonthsReport(TabManager.eTabType inType, string inOrgID, string inTitle, MonthsReport inReport)
		{
			TabManager.TabData data = NewTabData(inType, TabManager.eTabParamNames.OrgID, inOrgID);
			if (ShowOpenTab(data))
			{
				return null;
			}
			string error;
			DataTable table = inReport(StaticUtils.STGAPI.GetAccountManager(), new MonthYear(DateTime.Today.AddMonths(-11)), new MonthYear(DateTime.Today), out error);
			if (table == null && !string.IsNullOrEmpty(error))
			{
				MessageBox.Show("Could not read the report.\n" + error, "SurveyToGo Management Console Error");
				return null;
			}
			DataGridView grid = new DataGridView();
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			// No table and no error: nothing was used in these months.
			grid.DataSource = table ?? new DataTable();
			ShowTab(inTitle, new ControlTab(grid, data));
			return grid;
		}

		/// <summary>The organization's storage: used, allowed, and the largest file allowed.</summary>
		public void OpenStorageUsageReport(string inOrgID, string inOrgName)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.StorageUsage, TabManager.eTabParamNames.OrgID, inOrgID);
			if (ShowOpenTab(data))
			{
				return;
			}
			int maxSizePerFile;
			int maxStorage;
			string error;
			long used = StaticUtils.STGAPI.GetAccountManager().GetOrgStorageUsage(out maxSizePerFile, out maxStorage, out error);
			if (used < 0)
			{
				MessageBox.Show("Could not read the storage usage.\n" + error, "SurveyToGo Management Console Error");
				return;
			}
			Label text = new Label();
			text.Text = string.Format("Storage used: {0}\r\nStorage allowed: {1} MB\r\nLargest file allowed: {2} MB",
				GenUtils.GetFileSizeString(used), maxStorage, maxSizePerFile);
			ShowTab("Storage Usage - " + inOrgName, new ControlTab(text, data));
		}

		public void OpenMonthlyUsageReportTab(string inOrgID, string inOrgName)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.MonthlyUsageReport, TabManager.eTabParamNames.OrgID, inOrgID);
			data.AddParam(TabManager.eTabParamNames.OrgName, inOrgName);
			if (!ShowOpenTab(data))
			{
				ShowTab("Monthly Usage - " + inOrgName, new MonthlyUsageReport(StaticUtils.STGAPI.GetAccountManager()));
			}
		}

		public void OpenUsageByPeriodReport(string inOrgID, string inOrgName)
		{
			TabManager.TabData data = NewTabData(TabManager.eTabType.UsageByPeriod, TabManager.eTabParamNames.OrgID, inOrgID);
			data.AddParam(TabManager.eTabParamNames.OrgName, inOrgName);
			if (!ShowOpenTab(data))
			{
				ShowTab("Usage By Period - " + inOrgName, new UsageByPeriodReport(StaticUtils.STGAPI.GetAccountManager()));
			}
		}

		/// <summary>A payments view of the organisation (or of the survey inSurveyID) in its tab, made (and loaded) by inCreate when the tab is not open yet.</summary>
		public void OpenPaymentTab(TabManager.eTabType inType, string inTitle, Func<Control> inCreate, Guid? inSurveyID = null)
		{
			TabManager.TabData data = NewTabData(inType, TabManager.eTabParamNames.OrgID, StaticUtils.STGAPI.LocalUser.OrgID);
			if (inSurveyID.HasValue)
			{
				data.AddParam(TabManager.eTabParamNames.SurveyID, inSurveyID.Value);
			}
			if (!ShowOpenTab(data))
			{
				ShowTab(inTitle, new ControlTab(inCreate(), data));
			}
		}

		/// <summary>Tells the user that a tab's control is not in this build (the README names each).</summary>
		public static void NotInBuild(string inTab)
		{
			MessageBox.Show(inTab + " is not in this build yet.", "SurveyToGo Management Console");
		}

		/// <summary>A console tab around a control that is not an inner tab itself; the tab is named by inData.</summary>
		public class ControlTab : UserControl, TabManager.IInnerTab
		{
			public event EventHandler Dirty_Changed = null;
			private TabManager.TabData mData;

			public ControlTab(Control inControl, TabManager.TabData inData)
			{
				mData = inData;
				inControl.Dock = DockStyle.Fill;
				Controls.Add(inControl);
			}

			public bool TabClosing()
			{
				return true;
			}

			public void TabClosed()
			{
			}

			public bool IsDirty
			{
				get { return false; }
				set { }
			}

			public Control GetControl()
			{
				return this;
			}

			public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
			{
				outMenuStrip = null;
				outToolStrip = null;
			}

			public TabManager.TabData GetTabData()
			{
				return mData;
			}
		}
	}
}
