/*
 * Lets an operator view and change, subject by subject, how each survey's default instance is
 * assigned. Init loads surveyor users and groups into the combos, the subject stores into the
 * tree, and the instances of one survey (or of a folder's non-deleted surveys) into the checked
 * list. Selecting a store fills a virtual grid with one AssignCellColumn per checked instance,
 * followed by the store's own columns. Instance cells hold SubjectInfo objects, built on demand
 * from each instance's execute data and cached per instance and subject. Double-clicks apply the
 * action chosen in cmbAction to a cell, a row or a column, and each action re-reads the
 * SubjectInfo it touched. Refreshes and reloads run on one-shot timer ticks, with the wait cursor
 * set before the timer is enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ClientInterface;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface.Surveys;
using System.Data;
using SurveyToGo.ClientInterface.Instances;
using System.Drawing;
using System.Drawing.Imaging;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ControlLib;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.SMC.Execution
{
	public partial class AssignSubjects : Form
	{
		/// <summary>
		/// Set by Init; every load, query and assignment call in this form goes through it.
		/// </summary>
		private ISTGAPI mAPI;
		/// <summary>
		/// Non-null only in folder mode; the execution-history view, the operations view and its
		/// title all branch on it to choose the folder or the single survey.
		/// </summary>
		private IFolder mFolder;
		/// <summary>
		/// In survey mode this holds exactly the one survey passed to Init, which
		/// btnViewSubject_Click reads as mSurveys[0]. In folder mode LoadFolderData refills it.
		/// </summary>
		private List<ISurvey> mSurveys = new List<ISurvey>();
		/// <summary>
		/// Null while nothing is selected or while the root "Subject Stores" node is selected,
		/// because that node is a plain TreeNode and the cast in tvwStores_AfterSelect yields null.
		/// </summary>
		private StoreTreeViewNode mSelectedStore;
		/// <summary>
		/// The next three maps are keyed by instance ID and rebuilt together by LoadSurveys.
		/// </summary>
		private Dictionary<decimal, ISurvey> mInstanceIDToSurvey = new Dictionary<decimal, ISurvey>();
		/// <summary>
		/// Holds only instances whose GetInstanceAssignments returned non-null, so LoadData queries
		/// just these and instance actions look their assignment up here.
		/// </summary>
		private Dictionary<decimal, IInstanceAssignment> mInstanceAssignmentsByID = new Dictionary<decimal, IInstanceAssignment>();
		private Dictionary<decimal, IInstance> mInstancesByID = new Dictionary<decimal, IInstance>();
		/// <summary>
		/// Pairs each kept instance ID with its survey name; this is the list bound to
		/// fclbInstances.
		/// </summary>
		private List<ObjectString<decimal>> mInstanceNames = new List<ObjectString<decimal>>();
		/// <summary>
		/// Execute data per instance ID, filled by LoadData for non-empty results only;
		/// GetSubjectInfo selects subject rows from it.
		/// </summary>
		private Dictionary<decimal, DataTable> mTables = new Dictionary<decimal, DataTable>();
		/// <summary>
		/// Becomes true at the end of Init; the refresh handlers start tmrRefresh only when it is
		/// set.
		/// </summary>
		private bool mLoaded = false;
		/// <summary>
		/// Number of instance columns at the left of the grid. Grid columns at or past this index
		/// map to store table columns by subtracting it: with 3 checked instances, grid column 5
		/// shows store column 2.
		/// </summary>
		private int mStartOfSubjectCols = 0;
		/// <summary>
		/// When true, LoadFolderData asks for sealed surveys and LoadSurveys keeps only instances
		/// active on Pocket or Windows. Survey-mode Init sets it to false and hides the checkbox.
		/// </summary>
		private bool mOnlySealed = true;
		/// <summary>
		/// Set only by cmbAction_SelectedIndexChanged; the double-click paths switch on it.
		/// </summary>
		private eActionType mAction = eActionType.Nothing;
		/// <summary>
		/// Null when "&lt;NONE&gt;" is chosen. ResetSubject and UnAssignAll then act on every user
		/// of the subject instead of one.
		/// </summary>
		private IUser mUser;
		private IUsers mUsers;
		private IGroups mGroups;
		/// <summary>
		/// Set from cmbGroup and passed to AssignGroup.
		/// </summary>
		private IGroup mGroup;
		/// <summary>
		/// Cache of instance ID, then subject unique value, mapped to SubjectInfo. LoadData clears
		/// it and GetSubjectInfo fills it, so every SubjectInfo reflects the latest fetch of
		/// mTables.
		/// </summary>
		Dictionary<decimal, Dictionary<string, SubjectInfo>> mSubjectInfos = new Dictionary<decimal, Dictionary<string, SubjectInfo>>();

		/// <summary>
		/// Builds the action and assign-mode lists. The Assign Subject action and the
		/// execution-history menu item are dropped when GeneralInfo.IsINETInstall. Setting
		/// SelectedIndex to 0 raises cmbAction_SelectedIndexChanged, which sets mAction to Nothing
		/// and disables the user, group and assign controls.
		/// </summary>
		public AssignSubjects()
		{
			InitializeComponent();
			// Mono's grid shows no row template's menu: the grid itself carries it (its Opening handler checks the row).
			dgvExecuteInfo.ContextMenuStrip = ctmRow;
			cmbAction.Items.Add(new ObjectString<eActionType>(eActionType.Nothing, "Nothing"));
			cmbAction.Items.Add(new ObjectString<eActionType>(eActionType.ResetSubject, "Reset Subject"));
			cmbAction.Items.Add(new ObjectString<eActionType>(eActionType.UnassignAll, "Unassign survey"));
			if (!GeneralInfo.IsINETInstall)
			{
				cmbAction.Items.Add(new ObjectString<eActionType>(eActionType.AssignSubject, "Assign Subject"));
			}
			cmbAction.Items.Add(new ObjectString<eActionType>(eActionType.AssignSurveyor, "Assign Surveyor"));
			cmbAction.Items.Add(new ObjectString<eActionType>(eActionType.AssignGroup, "Assign Group"));
			cmbAction.SelectedIndex = 0;
			cmbAssignMode.Items.Add(new ObjectString<eAssignModeUser>(eAssignModeUser.Ask, "Ask"));
			cmbAssignMode.Items.Add(new ObjectString<eAssignModeUser>(eAssignModeUser.Append, "Append"));
			cmbAssignMode.Items.Add(new ObjectString<eAssignModeUser>(eAssignModeUser.Override, "Override"));
			cmbAssignMode.SelectedIndex = 0;
			if (GeneralInfo.IsINETInstall)
			{
				ctmRow.Items.Remove(viewSubjectExeHistoryToolStripMenuItem);
			}
		}

		/// <summary>
		/// Resolves the survey by its Guid and continues with the ISurvey overload.
		/// </summary>
		public void Init(ISTGAPI inAPI, System.Guid inSurvey)
		{
			Init(inAPI, inAPI.GetSurveyByID(inSurvey)); 
		}

		/// <summary>
		/// Survey mode shows every instance of the one survey, whatever its platforms. LoadUsers
		/// has to run before any SubjectInfo is built, because SubjectInfo.Refresh resolves user
		/// IDs through GetUser, which reads mUsers.
		/// </summary>
		public void Init(ISTGAPI inAPI, ISurvey inSurvey)
		{
			Text = "Assigning subjects for survey: " + inSurvey.Name;
			mAPI = inAPI;
			mSurveys.Clear();
			mSurveys.Add(inSurvey);
			chkOnlySealed.Visible = false;
			mOnlySealed = false;
			LoadUsers();
			LoadStores();
			LoadSurveys();
			mLoaded = true;
		}

		/// <summary>
		/// Resolves the folder by its ID and continues with the IFolder overload.
		/// </summary>
		public void Init(ISTGAPI inAPI, int inFolderID)
		{
			Init(inAPI, inAPI.GetFolderByID(inFolderID)); 
		}

		/// <summary>
		/// Folder mode keeps mOnlySealed at its starting value of true, which matches
		/// chkOnlySealed's initial Checked state, so the first load shows active surveys only.
		/// </summary>
		public void Init(ISTGAPI inAPI, IFolder inFolder)
		{
			mAPI = inAPI;
			Text = "Assigning subjects for folder: " + inFolder.Name;
			mFolder = inFolder;
			LoadUsers();
			LoadStores();
			LoadFolderData();
			mLoaded = true;
		}

		/// <summary>
		/// The user combo starts with a "&lt;NONE&gt;" entry whose value is null, so picking it
		/// clears mUser. Surveyor users follow. If GetUsers returns null, that entry is the only
		/// one. Groups are bound through DataSource rather than added as items.
		/// </summary>
		private void LoadUsers()
		{
			List<IUser> lUsers = new List<IUser>();
			string lErr;
			mUsers = mAPI.UserManager.GetUsers(eUserGroupType.Surveyor, out lErr);
			if (mUsers != null)
			{
				foreach (IUser lUser in mUsers)
				{
					lUsers.Add(lUser);
				}
			}
			ObjectString<IUser>[] lUsersOS = ObjectStringUtils.FromArray<IUser>(lUsers.ToArray(), delegate(IUser i) { return i.Name; });
			cmbUser.Items.Add(new ObjectString<IUser>(null, "<NONE>"));
			cmbUser.Items.AddRange(lUsersOS);
			List<IGroup> lGroups = new List<IGroup>();
			mGroups = mAPI.UserManager.GetGroups(eUserGroupType.Surveyor, out lErr);
			if (mGroups != null)
			{
				foreach (IGroup lGroup in mGroups)
				{
					lGroups.Add(lGroup);
				}
			}
			cmbGroup.DataSource = lGroups;
			cmbGroup.DisplayMember = "Name";
		}
		
		/// <summary>
		/// Builds a two-level tree: a plain root node with one StoreTreeViewNode for each sub-store
		/// of each provider. Providers whose GetSubStores returns null add no nodes.
		/// </summary>
		private void LoadStores()
		{
			tvwStores.Nodes.Clear();
			TreeNode lRootNode = tvwStores.Nodes.Add("Subject Stores");
			ISubjectStoreProviderInstances lProviders = mAPI.GetSubjectStoreProviderInstances();
			foreach (ISubjectStoreProviderInstance lProvider in lProviders)
			{
				ISubjectStores lSubStores = lProvider.GetSubStores();
				if (lSubStores != null)
				{
					foreach (ISubjectStore lSubStore in lSubStores)
					{
						lRootNode.Nodes.Add(new StoreTreeViewNode(lSubStore));
					}
				}
			}
		}

		/// <summary>
		/// Queries the folder's surveys with the sealed filter taken from mOnlySealed. Surveys
		/// marked Deleted are dropped, and the instance lists are then rebuilt from what remains.
		/// </summary>
		private void LoadFolderData()
		{
			ISurveyFilter lFilter = (ISurveyFilter)mAPI.CreateFilter(eFilterType.eftSurvey);
			lFilter.FolderIDs = new int[] { mFolder.ID };
			lFilter.Sealed = mOnlySealed ? eFilter.Yes : eFilter.No;
			ISurveys lSurveys = mAPI.FindSurveys(lFilter);
			mSurveys.Clear();
			foreach (ISurvey lSurvey in lSurveys)
			{
				if (!lSurvey.Deleted)
				{
					mSurveys.Add(lSurvey);
				}
			}
			LoadSurveys();
		}

		/// <summary>
		/// Clears and refills the instance maps from each survey's default instance, skipping
		/// surveys that have none. Because Dictionary.Add throws on a repeated key, two surveys
		/// that return the same default instance ID would stop the load. The grid itself is not
		/// rebuilt here.
		/// </summary>
		private void LoadSurveys()
		{
			mInstanceNames.Clear();
			mInstancesByID.Clear();
			mInstanceAssignmentsByID.Clear();
			mInstanceIDToSurvey.Clear();
			foreach (ISurvey lSurvey in mSurveys)
			{
				IInstance lInstance = lSurvey.GetDefaultInstance();
				if (lInstance != null)
				{
					// ActiveOn is tested as bit flags. With mOnlySealed set, an instance whose
					// flags include Pocket or Windows is kept, and one active on neither is
					// skipped. With mOnlySealed clear, every instance passes.
					if ((!mOnlySealed) || ((lInstance.ActiveOn & eDeploymentPlatforms.Pocket) != 0 || (lInstance.ActiveOn & eDeploymentPlatforms.Windows) != 0))
					{
						mInstanceIDToSurvey.Add(lInstance.ID, lSurvey);
						mInstanceNames.Add(new ObjectString<decimal>(lInstance.ID, lSurvey.Name));
						mInstancesByID.Add(lInstance.ID, lInstance);
						IInstanceAssignment lInstanceAssign = lInstance.GetInstanceAssignments();
						if (lInstanceAssign != null)
						{
							mInstanceAssignmentsByID.Add(lInstance.ID, lInstanceAssign);
						}
					}
				}
			}
			// Binds the names to the checked list. fclbInstances is set to StartChecked, so the
			// bound entries become the grid's instance columns in SetGrid.
			fclbInstances.Bind(mInstanceNames, eExecutionStaticColumns.eObjectStringColumn.ToString());
		}

		/// <summary>
		/// Empties the grid before loading, and DoEvents lets the cleared grid and status text
		/// paint before the possibly slow fetch. With no store selected, only the status message is
		/// shown.
		/// </summary>
		private void LoadSubjects()
		{
			this.UseWaitCursor = true;
			stsStatusLabel.Text = "Refreshing data...";
			dgvExecuteInfo.RowCount = 0;
			dgvExecuteInfo.Columns.Clear();
			Application.DoEvents();
			if (mSelectedStore != null)
			{
				LoadData();
			}
			else
			{
				stsStatusLabel.Text = "No subject store selected";
			}
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// Fetches current (non-history) execute data for the selected store, one call per instance
		/// assignment, with DateTime.MaxValue as the unused history date. Instances that return
		/// null or no rows get no table, so GetSubjectInfo builds an empty, gray SubjectInfo for
		/// their cells. The cache is cleared so no SubjectInfo from an earlier fetch is reused.
		/// </summary>
		private void LoadData()
		{
			this.UseWaitCursor = true;
			Application.DoEvents();
			mTables.Clear();
			mSubjectInfos.Clear();
			DataTable lTable = null;
			bool lbHistory = false;
			DateTime ldtHistory = DateTime.MaxValue;
			foreach (IInstanceAssignment lInstanceAssign in mInstanceAssignmentsByID.Values)
			{
				lTable = lInstanceAssign.GetExecuteData(lbHistory, ldtHistory, eExecuteSubjectType.Subjects, mSelectedStore.Store, null, null);
				if ((lTable != null) && (lTable.Rows.Count > 0))
				{
					mTables.Add(lInstanceAssign.Instance.ID, lTable);
				}
			}
			SetGrid();
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// Rebuilds the grid's columns from the currently checked instances and then the store's
		/// columns, so it must also run after the filter changes. Each instance column's Tag holds
		/// its instance ID, which the cell handlers cast back to decimal. Setting RowCount last
		/// makes the virtual grid request values through CellValueNeeded.
		/// </summary>
		private void SetGrid()
		{
			dgvExecuteInfo.ClearSelection();
			dgvExecuteInfo.Columns.Clear();
			mStartOfSubjectCols = 0;
			// Up to 10 instance columns are frozen at 40 pixels wide so they stay visible while
			// the store columns scroll. With 11 or more checked, they keep the default width and
			// scroll with the rest.
			bool lFreezeCols = (fclbInstances.CheckedItems.Count <= 10);
			stsStatusLabel.Text = string.Format("Subject count: {0}", mSelectedStore.SubjectsTable.Rows.Count);
			foreach (ObjectString<decimal> lInstance in fclbInstances.CheckedItems)
			{
				AssignCellColumn lCol = new AssignCellColumn();
				lCol.HeaderText = lCol.Name = lInstance.String;
				lCol.Tag = lInstance.Value;
				lCol.Frozen = lFreezeCols;
				if (lFreezeCols)
				{
					lCol.Width = 40;
				}
				dgvExecuteInfo.Columns.Add(lCol);
				mStartOfSubjectCols++;
			}
			foreach (DataColumn lColumn in mSelectedStore.SubjectsTable.Columns)
			{
				DataGridViewTextBoxColumn lCol = new DataGridViewTextBoxColumn();
				lCol.HeaderText = lColumn.Caption;
				lCol.Name = lColumn.ColumnName;
				lCol.Tag = lColumn.Ordinal;
				lCol.SortMode = DataGridViewColumnSortMode.Automatic;
				dgvExecuteInfo.Columns.Add(lCol);
			}
			dgvExecuteInfo.RowCount = mSelectedStore.SubjectsTable.Rows.Count;
		}

		/// <summary>
		/// Returns false, so btnExport_Click exports only the rows already selected.
		/// </summary>
		private bool CheckExpandSelection(string inAction)
		{
			return false;
		}

		/// <summary>
		/// Exports the grid's current selection through its clipboard content, which includes
		/// header text because of ClipboardCopyMode. FilterIndex 2 is the dialog's HTML entry; any
		/// other index writes CSV using Encoding.Default.
		/// </summary>
		private void btnExport_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				bool lSelectedAll = false;
				if (CheckExpandSelection("Would you like to export all the rows?"))
				{
					dgvExecuteInfo.SelectAll();
					lSelectedAll = true;
				}
				string lFile = saveFileDialog1.FileName;
				bool lbCSV = (saveFileDialog1.FilterIndex != 2);
				DataObject lData = dgvExecuteInfo.GetClipboardContent();
				if (lSelectedAll)
				{
					dgvExecuteInfo.ClearSelection();
				}
				if (lData != null)
				{
					string lStr = (lData.GetData(lbCSV ? DataFormats.CommaSeparatedValue : DataFormats.Html)) as string;
					if (lStr != null)
					{
						if (lbCSV == false)
						{
							// The HTML clipboard format begins with a description header. Cutting
							// at "<HTML>" keeps only the markup, and if the tag is missing nothing
							// is written.
							int lIdx = lStr.IndexOf("<HTML>");
							if (lIdx != -1)
							{
								lStr = lStr.Substring(lIdx);
							}
							else
							{
								lStr = string.Empty;
							}
						}
						if (lStr != string.Empty)
						{
							if (lbCSV)
							{
								System.IO.File.WriteAllText(lFile, lStr, System.Text.Encoding.Default);
							}
							else
							{
								System.IO.File.WriteAllText(lFile, lStr);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Resets subject assignments on every loaded instance, then schedules a refresh so the
		/// grid shows the result.
		/// </summary>
		private void btnResetSubjects_Click(object sender, EventArgs e)
		{
			foreach (IInstanceAssignment lInstanceAssign in mInstanceAssignmentsByID.Values)
			{
				lInstanceAssign.ResetSubjectAssignments(true);
			}
			this.UseWaitCursor = true;
			tmrRefresh.Enabled = mLoaded;
		}

		/// <summary>
		/// Defers the reload to tmrRefresh_Tick, and only once Init has finished.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			this.UseWaitCursor = true;
			tmrRefresh.Enabled = mLoaded;
		}

		private void btnClearSelection_Click(object sender, EventArgs e)
		{
			dgvExecuteInfo.ClearSelection();
		}

		/// <summary>
		/// Schedules the same deferred reload as the refresh button.
		/// </summary>
		private void dtpHistory_ValueChanged(object sender, EventArgs e)
		{
			this.UseWaitCursor = true;
			tmrRefresh.Enabled = mLoaded;
		}

		/// <summary>
		/// Closes the dialog with an OK result.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// With exactly one instance, the single-instance notify form is opened for it. Otherwise
		/// each instance's mail of each of the four types is collected into per-type lists, and
		/// instances with no mail of a type add nothing to that list.
		/// </summary>
		private void btnNotify_Click(object sender, EventArgs e)
		{
			if (mInstancesByID.Count == 1)
			{
				IInstance lInstance = null;
				foreach (IInstance lInstanceI in mInstancesByID.Values)
				{
					lInstance = lInstanceI;
				}
				NotifySubjectsForm.ShowNotify(this, lInstance);
			}
			else
			{
				Dictionary<eNotificationMailType, List<INotificationMail>> dic = new Dictionary<eNotificationMailType, List<INotificationMail>>();
				dic[eNotificationMailType.Unspecified] = new List<INotificationMail>();
				dic[eNotificationMailType.Regular] = new List<INotificationMail>();
				dic[eNotificationMailType.Reminder] = new List<INotificationMail>();
				dic[eNotificationMailType.StartedReminder] = new List<INotificationMail>();
				INotificationMail lNotificationMail = null;
				INotificationMails lNotificationMails = null;
				foreach (IInstance lInstance in mInstancesByID.Values)
				{
					lNotificationMails = lInstance.GetNotificationMails();
					lNotificationMail = lNotificationMails.GetByType(eNotificationMailType.Unspecified);
					if (lNotificationMail != null)
					{
						dic[eNotificationMailType.Unspecified].Add(lNotificationMail);
					}
					lNotificationMail = lNotificationMails.GetByType(eNotificationMailType.Regular);
					if (lNotificationMail != null)
					{
						dic[eNotificationMailType.Regular].Add(lNotificationMail);
					}
					lNotificationMail = lNotificationMails.GetByType(eNotificationMailType.Reminder);
					if (lNotificationMail != null)
					{
						dic[eNotificationMailType.Reminder].Add(lNotificationMail);
					}
					lNotificationMail = lNotificationMails.GetByType(eNotificationMailType.StartedReminder);
					if (lNotificationMail != null)
					{
						dic[eNotificationMailType.StartedReminder].Add(lNotificationMail);
					}
				}
				NotifySubjectsForm.ShowNotify(this, dic, mInstancesByID.Count);
			}
		}

		/// <summary>
		/// The context menu enables this item only when exactly one row is selected, which the
		/// SelectedRows[0] lookup relies on. The subject's unique value comes from the store's
		/// unique column; the name comes from its name column, or is empty if NameColIdx is -1.
		/// </summary>
		private void btnViewSubject_Click(object sender, EventArgs e)
		{
			int lRowIdx = dgvExecuteInfo.SelectedRows[0].Index;
			if (lRowIdx >= 0 && mSelectedStore != null && lRowIdx < mSelectedStore.SubjectsTable.Rows.Count)
			{
				string lSubjectUnique = mSelectedStore.SubjectsTable.Rows[lRowIdx][mSelectedStore.UniqueColIdx].ToString();
				string lSubjectName = (mSelectedStore.NameColIdx != -1) ? mSelectedStore.SubjectsTable.Rows[lRowIdx][mSelectedStore.NameColIdx].ToString() : string.Empty;
				ShowExecutionHistory lform = new ShowExecutionHistory();
				if (mFolder != null)
				{
					lform.Init(mAPI, mFolder, null, mSelectedStore.Store, lSubjectUnique, lSubjectName);
				}
				else
				{
					lform.Init(mAPI, mSurveys[0], null, mSelectedStore.Store, lSubjectUnique, lSubjectName);
				}
				lform.ShowDialog(this);
			}
		}

		/// <summary>
		/// Rebuilding the columns is enough here, because mTables already holds data for every
		/// loaded instance, not only the checked ones.
		/// </summary>
		private void OnFilterChanged(object sender, FilterCheckedListBox.FilterEventArgs e)
		{
			if (mSelectedStore != null)
			{
				SetGrid();
			}
		}

		/// <summary>
		/// Hit-tests the mouse position. Only a cell in an instance column records
		/// mSelectedContextColumn and mSelectedContextRow and enables the status and operations
		/// items. The history item needs exactly one selected row and always stays off on INET
		/// installs. If neither kind of item applies, the menu does not open at all.
		/// </summary>
		private void ctmRow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool lShow = false;
			bool lShowColumn = false;
			if (!Control.MousePosition.IsEmpty)
			{
				Point lPointInGrid = dgvExecuteInfo.PointToClient(Control.MousePosition);
				DataGridView.HitTestInfo lInfo = dgvExecuteInfo.HitTest(lPointInGrid.X, lPointInGrid.Y);
				if (lInfo != null && lInfo.Type == DataGridViewHitTestType.Cell && lInfo.ColumnIndex >= 0 && lInfo.ColumnIndex < mStartOfSubjectCols)
				{
					mSelectedContextColumn = lInfo.ColumnIndex;
					mSelectedContextRow = lInfo.RowIndex;
					lShowColumn = true;
				}
			}
			viewOperationConsoleToolStripMenuItem.Enabled = lShowColumn;
			viewCurrentStatusToolStripMenuItem.Enabled = lShowColumn;
			viewOperationConsoleForUsersToolStripMenuItem.Enabled = lShowColumn;
			if (!GeneralInfo.IsINETInstall)
			{
				lShow = dgvExecuteInfo.SelectedRows.Count == 1;
				viewSubjectExeHistoryToolStripMenuItem.Enabled = lShow;
			}
			if (!lShow && !lShowColumn)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Stores the new flag and defers the folder reload to tmrReload_Tick.
		/// </summary>
		private void chkOnlySealed_CheckedChanged(object sender, EventArgs e)
		{
			this.UseWaitCursor = true;
			tmrReload.Enabled = true;
			mOnlySealed = chkOnlySealed.Checked;
		}

		/// <summary>
		/// Disabling the timer first makes each tick a one-shot. The reload rebuilds the instance
		/// list from the folder using mOnlySealed.
		/// </summary>
		private void tmrReload_Tick(object sender, EventArgs e)
		{
			tmrReload.Enabled = false;
			LoadFolderData();
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// A one-shot tick, like tmrReload_Tick. It re-fetches execute data, which also clears the
		/// SubjectInfo cache and rebuilds the grid.
		/// </summary>
		private void tmrRefresh_Tick(object sender, EventArgs e)
		{
			tmrRefresh.Enabled = false;
			if (mSelectedStore != null)
			{
				LoadData();
			}
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// Any node selection reloads the grid; selecting the root node leaves mSelectedStore null
		/// and shows "No subject store selected".
		/// </summary>
		private void tvwStores_AfterSelect(object sender, TreeViewEventArgs e)
		{
			mSelectedStore = e.Node as StoreTreeViewNode;
			LoadSubjects();
		}

		/// <summary>
		/// Store columns read the store table directly at the shifted index. Instance columns get a
		/// SubjectInfo, not text: AssignCell.Paint colours the cell from it, and its ToString
		/// supplies the shown user names.
		/// </summary>
		private void dgvExecuteInfo_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex >= 0 && mSelectedStore != null && e.RowIndex < mSelectedStore.SubjectsTable.Rows.Count)
			{
				if (e.ColumnIndex >= mStartOfSubjectCols)
				{
					e.Value = mSelectedStore.SubjectsTable.Rows[e.RowIndex][e.ColumnIndex - mStartOfSubjectCols];
				}
				else
				{
					string lSubjectUnique = mSelectedStore.SubjectsTable.Rows[e.RowIndex][mSelectedStore.UniqueColIdx].ToString();
					decimal lInstanceID = (decimal)dgvExecuteInfo.Columns[e.ColumnIndex].Tag;
					e.Value = GetSubjectInfo(lSubjectUnique, lInstanceID);
				}
			}
		}

		/// <summary>
		/// Store cells show their raw value as the tooltip; instance cells show the SubjectInfo's
		/// joined user names.
		/// </summary>
		private void dgvExecuteInfo_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && mSelectedStore != null && e.RowIndex < mSelectedStore.SubjectsTable.Rows.Count)
			{
				if (e.ColumnIndex >= mStartOfSubjectCols)
				{
					e.ToolTipText = mSelectedStore.SubjectsTable.Rows[e.RowIndex][e.ColumnIndex - mStartOfSubjectCols].ToString();
				}
				else
				{
					string lSubjectUnique = mSelectedStore.SubjectsTable.Rows[e.RowIndex][mSelectedStore.UniqueColIdx].ToString();
					decimal lInstanceID = (decimal)dgvExecuteInfo.Columns[e.ColumnIndex].Tag;
					e.ToolTipText = GetSubjectInfo(lSubjectUnique, lInstanceID).Text;
				}
			}
		}

		/// <summary>
		/// Summary of one subject's assignments for one instance, derived from that instance's
		/// execute data rows. UserUnique holds the subject's unique value from the store.
		/// </summary>
		public class SubjectInfo
		{
			public string UserUnique;
			public decimal InstanceID;
			public bool HasUserAssignment;
			public bool HasSubjectAssignment;
			public bool HasHistoricUserAssignment;
			public bool HasHistoricSubjectAssignment;
			public bool HasManyUsers;
			public eSubjectProgress SubjectProgress;
			/// <summary>
			/// Null when the instance had no execute data; Refresh then leaves every flag false.
			/// </summary>
			public DataRow[] Rows;
			/// <summary>
			/// Set by ResetSubject and cleared by every Refresh.
			/// </summary>
			public bool Modified;
			/// <summary>
			/// Resolved users from current (non-historic) rows that carry a user ID. More than one
			/// makes HasManyUsers true.
			/// </summary>
			public IUser[] Users;
			private AssignSubjects mParent;
			/// <summary>
			/// One entry per user in Users, carrying that row's ticket and progress.
			/// </summary>
			public UserTicket[] UserTickets;
			/// <summary>
			/// Ticket of the first current row without a user. GetSubjectInfo sorts rows by date
			/// descending, so this is the newest such row.
			/// </summary>
			public string SubjectTicket;

			/// <summary>
			/// Computes all the flags immediately from the given rows.
			/// </summary>
			public SubjectInfo(AssignSubjects inParent, string inUserUnique, decimal inInstanceID, DataRow[] inRows)
			{
				mParent = inParent;
				UserUnique = inUserUnique;
				InstanceID = inInstanceID;
				Refresh(inRows);
			}

			/// <summary>
			/// A null user checks every user's tickets. The result is true when no matching ticket
			/// exists. Tickets [Complete, Partial] give false, and the loop stops at the first
			/// incomplete ticket.
			/// </summary>
			public bool AllUserComplete(IUser inUser)
			{
				bool rVal = true;
				foreach (UserTicket lUserTicket in UserTickets)
				{
					if (inUser == null || string.Compare(inUser.ID, lUserTicket.UserID) == 0)
					{
						if (lUserTicket.Progress != eSubjectProgress.Complete)
						{
							rVal = false;
							break;
						}
					}
				}
				return rVal;
			}

			/// <summary>
			/// Returns the tickets of the given user, or of all users when the user is null; the
			/// list is empty if none match.
			/// </summary>
			public string[] GetUserTickets(IUser inUser)
			{
				List<string> lTickets = new List<string>();
				foreach (UserTicket lUserTicket in UserTickets)
				{
					if (inUser == null || string.Compare(inUser.ID, lUserTicket.UserID) == 0)
					{
						lTickets.Add(lUserTicket.Ticket);
					}
				}
				return lTickets.ToArray();
			}

			/// <summary>
			/// True as soon as a matching ticket is Partial. A null user checks all tickets.
			/// </summary>
			public bool HasUserPartial(IUser inUser)
			{
				bool rVal = false;
				foreach (UserTicket lUserTicket in UserTickets)
				{
					if (inUser == null || string.Compare(inUser.ID, lUserTicket.UserID) == 0)
					{
						if (lUserTicket.Progress == eSubjectProgress.Partial)
						{
							rVal = true;
							break;
						}
					}
				}
				return rVal;
			}

			/// <summary>
			/// Recomputes everything from the rows. Each row is read by position: 10 as the
			/// historic flag (1 means historic), 11 as the user ID (empty means a subject
			/// assignment), 0 as the ticket, and 4 as the progress. Historic rows only set the
			/// historic flags. Current rows with a user that GetUser resolves append that user's
			/// name, so rows for A then B give Text "A;B" and HasManyUsers true. Users that do not
			/// resolve are skipped.
			/// </summary>
			public void Refresh(DataRow[] inRows)
			{
				Rows = inRows;
				HasUserAssignment = false;
				HasSubjectAssignment = false;
				HasHistoricUserAssignment = false;
				HasHistoricSubjectAssignment = false;
				SubjectProgress = eSubjectProgress.NotSet;
				Modified = false;
				Text = string.Empty;
				List<IUser> lUsers = new List<IUser>();
				List<UserTicket> lUserTickets = new List<UserTicket>();
				if (Rows != null)
				{
					foreach (DataRow lItem in Rows)
					{
						bool lbHistoric = ((int)lItem[10]) == 1;
						string lUserID = (string)lItem[11];
						bool lbHasUser = lUserID != string.Empty;
						string lTicket = (string)lItem[0];
						eSubjectProgress lProg = (eSubjectProgress)(int)lItem[4];
						if (lbHistoric)
						{
							HasHistoricUserAssignment = HasHistoricUserAssignment || lbHasUser;
							HasHistoricSubjectAssignment = HasHistoricSubjectAssignment || !lbHasUser;
						}
						else
						{
							if (lbHasUser)
							{
								IUser lUser = mParent.GetUser(lUserID);
								if (lUser != null)
								{
									if (Text != string.Empty)
									{
										Text += ";";
									}
									Text += lUser.Name;
									lUsers.Add(lUser);
									lUserTickets.Add(new UserTicket(lUser.ID, lTicket, lProg));
									HasUserAssignment = true;
								}
							}
							// The !HasSubjectAssignment guard is checked before the flag is set
							// below, so only the first current subject row supplies
							// SubjectProgress and SubjectTicket.
							if ((!lbHasUser) && !HasSubjectAssignment)
							{
								SubjectProgress = lProg;
								SubjectTicket = lTicket;
							}
							HasSubjectAssignment = HasSubjectAssignment || !lbHasUser;
						}
					}
				}
				Users = lUsers.ToArray();
				HasManyUsers = Users.Length > 1;
				UserTickets = lUserTickets.ToArray();
			}

			/// <summary>
			/// Joined names of the current assigned users; empty when there is no current user
			/// assignment.
			/// </summary>
			public string Text;

			public override string ToString()
			{
				return Text;
			}

			/// <summary>
			/// One current user assignment: the user's ID, its ticket and its progress.
			/// </summary>
			public class UserTicket
			{
				public string UserID;
				public string Ticket;
				public eSubjectProgress Progress;

				public UserTicket(string inUserID, string inTicket, eSubjectProgress inProgress)
				{
					UserID = inUserID;
					Ticket = inTicket;
					Progress = inProgress;
				}
			}		
		}

		/// <summary>
		/// Returns the cached SubjectInfo or builds and caches one. An instance with no table still
		/// gets an entry, built with null rows. Single quotes in the unique value are doubled for
		/// the DataTable filter, so O'Neil becomes 'O''Neil'. Rows come newest first by Date.
		/// </summary>
		private SubjectInfo GetSubjectInfo(string inUserUnique, decimal inInstanceID)
		{
			SubjectInfo rVal = null;
			Dictionary<string, SubjectInfo> lInstanceSubjInfos;
			if (!mSubjectInfos.TryGetValue(inInstanceID, out lInstanceSubjInfos))
			{
				lInstanceSubjInfos = new Dictionary<string, SubjectInfo>();
				mSubjectInfos.Add(inInstanceID, lInstanceSubjInfos);
			}
			if (!lInstanceSubjInfos.TryGetValue(inUserUnique, out rVal))
			{
				DataTable lTable;
				DataRow[] lRows = null;
				if (mTables.TryGetValue(inInstanceID, out lTable))
				{
					string lEscapedUnique = (inUserUnique ?? string.Empty).Replace("'", "''");
					lRows = lTable.Select(string.Format("UserUnique = '{0}' and InstanceID = {1}", lEscapedUnique, inInstanceID), "Date desc");
				}
				rVal = new SubjectInfo(this, inUserUnique, inInstanceID, lRows);
				lInstanceSubjInfos.Add(inUserUnique, rVal);
			}
			return rVal;
		}

		/// <summary>
		/// Refreshes only a SubjectInfo that is already cached. It re-fetches that one subject's
		/// execute data and replaces the info's rows; mTables is left unchanged.
		/// </summary>
		private void RefreshSubjectInfo(string inUserUnique, decimal inInstanceID)
		{
			SubjectInfo lSubjInfo = null;
			Dictionary<string, SubjectInfo> lInstanceSubjInfos;
			if (!mSubjectInfos.TryGetValue(inInstanceID, out lInstanceSubjInfos))
			{
				lInstanceSubjInfos = new Dictionary<string, SubjectInfo>();
				mSubjectInfos.Add(inInstanceID, lInstanceSubjInfos);
			}
			if (lInstanceSubjInfos.TryGetValue(inUserUnique, out lSubjInfo))
			{
				DataTable lTable;
				bool lbHistory = false;
				DateTime ldtHistory = DateTime.MaxValue;
				lTable = mInstanceAssignmentsByID[inInstanceID].GetExecuteData(lbHistory, ldtHistory, eExecuteSubjectType.Subjects, mSelectedStore.Store, inUserUnique, null);
				lSubjInfo.Refresh(lTable.Select());
			}
		}

		/// <summary>
		/// The user combo serves surveyor assignment, unassign and reset (where no user means all
		/// users). The group combo serves group assignment. The mode and limit panel serves both
		/// kinds of assignment.
		/// </summary>
		private void cmbAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			mAction = eActionType.Nothing;
			if (cmbAction.SelectedIndex != -1)
			{
				mAction = (cmbAction.SelectedItem as ObjectString<eActionType>).Value;
			}
			cmbUser.Enabled = mAction == eActionType.AssignSurveyor || mAction == eActionType.UnassignAll || mAction == eActionType.ResetSubject;
			cmbGroup.Enabled = mAction == eActionType.AssignGroup;
			pnlAssign.Enabled = mAction == eActionType.AssignSurveyor || mAction == eActionType.AssignGroup;
		}

		/// <summary>
		/// A "&lt;NONE&gt;" selection, or no selection, leaves mUser null.
		/// </summary>
		private void cmbUser_SelectedIndexChanged(object sender, EventArgs e)
		{
			ObjectString<IUser> lUserOS = cmbUser.SelectedItem as ObjectString<IUser>;
			mUser = lUserOS != null ? lUserOS.Value : null;
		}

		/// <summary>
		/// Acts only on instance columns and the row header. Column index -1 (row header) applies
		/// mAction to the whole row, row index -1 (column header) applies it to the whole column,
		/// and the top-left corner (both -1) does nothing. A plain cell resolves its subject,
		/// instance and SubjectInfo, then applies the action to that one cell.
		/// </summary>
		private void dgvExecuteInfo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex < mStartOfSubjectCols)
			{
				bool lbAllCols = e.ColumnIndex == -1;
				bool lbAllRows = e.RowIndex == -1;
				if (lbAllCols && !lbAllRows)
				{
					DoRow(e.RowIndex);
				}
				if (lbAllRows && !lbAllCols)
				{
					DoColumn(e.ColumnIndex);
				}
				if (!lbAllCols && !lbAllRows)
				{
					string lSubjectUnique = mSelectedStore.SubjectsTable.Rows[e.RowIndex][mSelectedStore.UniqueColIdx].ToString();
					string lSubjectName = (mSelectedStore.NameColIdx != -1) ? mSelectedStore.SubjectsTable.Rows[e.RowIndex][mSelectedStore.NameColIdx].ToString() : string.Empty;
					decimal lInstanceID = (decimal)dgvExecuteInfo.Columns[e.ColumnIndex].Tag;
					IInstanceAssignment lInstanceAssign = mInstanceAssignmentsByID[lInstanceID];
					SubjectInfo lInfo = GetSubjectInfo(lSubjectUnique, lInstanceID);
					bool lbUnLimited;
					int lLimitCount;
					eAssignMode lMode;
					// For assign actions with the mode set to Ask, this may show a prompt before
					// anything changes.
					GetAssignParams(out lbUnLimited, out lLimitCount, out lMode);
					switch (mAction)
					{
						case eActionType.ResetSubject:
							ResetSubject(lInstanceAssign, lInfo, lSubjectUnique, mUser);
							break;
						case eActionType.UnassignAll:
							UnAssignAll(lInstanceAssign, lInfo, lSubjectUnique, mUser);
							break;
						case eActionType.AssignSubject:
							if (!GeneralInfo.IsINETInstall)
							{
								AssignSubject(lInstanceAssign, lInfo, lSubjectUnique, lSubjectName);
							}
							break;
						case eActionType.AssignSurveyor:
							if (mUser != null)
							{
								AssignSurveyor(lInstanceAssign, lInfo, mUser, lSubjectUnique, lSubjectName, lbUnLimited, lLimitCount, lMode);
							}
							else
							{
								MessageBox.Show(this, "Please select a user", "SurveyToGo", MessageBoxButtons.OK);
							}
							break;
						case eActionType.AssignGroup:
							AssignGroup(lInstanceAssign, lInfo, mGroup, lSubjectUnique, lSubjectName, lbUnLimited, lLimitCount, lMode);
							break;
					}
					dgvExecuteInfo.Refresh();
				}
			}
		}

		/// <summary>
		/// Defaults are Append with no limit, and only the two assign actions read the panel. With
		/// Ask selected, or nothing selected, the user is prompted: Yes means Append and No means
		/// Override. The cast from eAssignModeUser works because Append and Override are 0 and 1 in
		/// both enums. The quota is read only when Limit is checked, from the numQuota range 0 to
		/// 1000000.
		/// </summary>
		private void GetAssignParams(out bool outUnlimited, out int outMaxQuota, out eAssignMode outMode)
		{
			outMode = eAssignMode.Append;
			outUnlimited = true;
			outMaxQuota = -1;
			if (mAction == eActionType.AssignGroup || mAction == eActionType.AssignSurveyor)
			{
				ObjectString<eAssignModeUser> lModeOS = cmbAssignMode.SelectedItem as ObjectString<eAssignModeUser>;
				if (lModeOS == null || lModeOS.Value == eAssignModeUser.Ask)
				{
					outMode = MessageBox.Show(this, "Press Yes to append and No to override", "Assign Subjects", MessageBoxButtons.YesNo) == DialogResult.Yes ? eAssignMode.Append : eAssignMode.Override;
				}
				else
				{
					outMode = (eAssignMode)lModeOS.Value;
				}
				outUnlimited = !chkLimit.Checked;
				if (!outUnlimited)
				{
					outMaxQuota = (int)numQuota.Value;
				}
			}
		}

		/// <summary>
		/// Checks for a missing user before confirming, and asks for the assign parameters once for
		/// the whole column. It then applies the action to every store row for that column's
		/// instance. The grid repaints even when the user declines.
		/// </summary>
		private void DoColumn(int inColIdx)
		{
			if (mAction == eActionType.AssignSurveyor && mUser == null)
			{
				MessageBox.Show(this, "Please select a user", "SurveyToGo", MessageBoxButtons.OK);
				return;
			}
			if (MessageBox.Show(this, "This will affect all the subjects for this survey, are you sure?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				decimal lInstanceID = (decimal)dgvExecuteInfo.Columns[inColIdx].Tag;
				IInstanceAssignment lInstanceAssign = mInstanceAssignmentsByID[lInstanceID];
				bool lbUnLimited;
				int lLimitCount;
				eAssignMode lMode;
				GetAssignParams(out lbUnLimited, out lLimitCount, out lMode);
				for (int i = 0; i < mSelectedStore.SubjectsTable.Rows.Count; i++)
				{
					string lSubjectUnique = mSelectedStore.SubjectsTable.Rows[i][mSelectedStore.UniqueColIdx].ToString();
					string lSubjectName = (mSelectedStore.NameColIdx != -1) ? mSelectedStore.SubjectsTable.Rows[i][mSelectedStore.NameColIdx].ToString() : string.Empty;
					SubjectInfo lInfo = GetSubjectInfo(lSubjectUnique, lInstanceID);
					switch (mAction)
					{
						case eActionType.ResetSubject:
							ResetSubject(lInstanceAssign, lInfo, lSubjectUnique, mUser);
							break;
						case eActionType.UnassignAll:
							UnAssignAll(lInstanceAssign, lInfo, lSubjectUnique, mUser);
							break;
						case eActionType.AssignSubject:
							if (!GeneralInfo.IsINETInstall)
							{
								AssignSubject(lInstanceAssign, lInfo, lSubjectUnique, lSubjectName);
							}
							break;
						case eActionType.AssignSurveyor:
							if (mUser != null)
							{
								AssignSurveyor(lInstanceAssign, lInfo, mUser, lSubjectUnique, lSubjectName, lbUnLimited, lLimitCount, lMode);
							}
							else
							{
								MessageBox.Show(this, "Please select a user", "SurveyToGo", MessageBoxButtons.OK);
							}
							break;
						case eActionType.AssignGroup:
							AssignGroup(lInstanceAssign, lInfo, mGroup, lSubjectUnique, lSubjectName, lbUnLimited, lLimitCount, lMode);
							break;
					}
				}
			}
			dgvExecuteInfo.Refresh();
		}

		/// <summary>
		/// Applies the action to every instance column of one subject. Unlike DoColumn it does not
		/// check for a user up front, so AssignSurveyor without a user shows its message once per
		/// column.
		/// </summary>
		private void DoRow(int inRowIdx)
		{
			if (MessageBox.Show(this, "This will affect the entire subject row, are you sure?", "SurveyToGo", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				string lSubjectUnique = mSelectedStore.SubjectsTable.Rows[inRowIdx][mSelectedStore.UniqueColIdx].ToString();
				string lSubjectName = (mSelectedStore.NameColIdx != -1) ? mSelectedStore.SubjectsTable.Rows[inRowIdx][mSelectedStore.NameColIdx].ToString() : string.Empty;
				bool lbUnLimited;
				int lLimitCount;
				eAssignMode lMode;
				GetAssignParams(out lbUnLimited, out lLimitCount, out lMode);
				for (int i = 0; i < mStartOfSubjectCols; i++)
				{
					decimal lInstanceID = (decimal)dgvExecuteInfo.Columns[i].Tag;
					IInstanceAssignment lInstanceAssign = mInstanceAssignmentsByID[lInstanceID];
					SubjectInfo lInfo = GetSubjectInfo(lSubjectUnique, lInstanceID);
					switch (mAction)
					{
						case eActionType.ResetSubject:
							ResetSubject(lInstanceAssign, lInfo, lSubjectUnique, mUser);
							break;
						case eActionType.UnassignAll:
							UnAssignAll(lInstanceAssign, lInfo, lSubjectUnique, mUser);
							break;
						case eActionType.AssignSubject:
							if (!GeneralInfo.IsINETInstall)
							{
								AssignSubject(lInstanceAssign, lInfo, lSubjectUnique, lSubjectName);
							}
							break;
						case eActionType.AssignSurveyor:
							if (mUser != null)
							{
								AssignSurveyor(lInstanceAssign, lInfo, mUser, lSubjectUnique, lSubjectName, lbUnLimited, lLimitCount, lMode);
							}
							else
							{
								MessageBox.Show(this, "Please select a user", "SurveyToGo", MessageBoxButtons.OK);
							}
							break;
						case eActionType.AssignGroup:
							AssignGroup(lInstanceAssign, lInfo, mGroup, lSubjectUnique, lSubjectName, lbUnLimited, lLimitCount, lMode);
							break;
					}
				}
			}
			dgvExecuteInfo.Refresh();
		}

		/// <summary>
		/// A null user includes every user's tickets. If the subject-level ticket or any included
		/// user ticket is Partial, the user must confirm first. The collected tickets are reset in
		/// one call, and only when at least one was found, after which the cached info is re-read.
		/// </summary>
		public void ResetSubject(IInstanceAssignment inInstanceAssign, SubjectInfo ioInfo, string inUserUnique, IUser inUser)
		{
			List<string> lSubjectTickets = new List<string>();
			bool lbHasPartial = ((ioInfo.HasSubjectAssignment && ioInfo.SubjectProgress == eSubjectProgress.Partial) || (ioInfo.HasUserAssignment && ioInfo.HasUserPartial(inUser)));
			if (!lbHasPartial || MessageBox.Show(this, "This subject has parially completed surveys. Reseting the subject will prevent completing the surveys. Are you sure?", "SurveyToGO", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				if (ioInfo.HasSubjectAssignment)
				{
					lSubjectTickets.Add(ioInfo.SubjectTicket);
					ioInfo.SubjectProgress = eSubjectProgress.NotSet;
					ioInfo.Modified = true;
				}
				if (ioInfo.HasUserAssignment)
				{
					lSubjectTickets.AddRange(ioInfo.GetUserTickets(inUser));
					ioInfo.Modified = true;
				}
				if (lSubjectTickets.Count > 0)
				{
					inInstanceAssign.ResetSubjectAssignments(lSubjectTickets.ToArray(), true);
				}
				RefreshSubjectInfo(inUserUnique, inInstanceAssign.Instance.ID);
			}
		}

		/// <summary>
		/// Does nothing when the subject already has a current subject-level assignment. Otherwise
		/// it sends a one-entry list keyed by the provider ID as a string, the store ID, the
		/// subject's unique value and its name.
		/// </summary>
		public void AssignSubject(IInstanceAssignment inInstanceAssign, SubjectInfo ioInfo, string inUserUnique, string inSubjectName)
		{
			if (!ioInfo.HasSubjectAssignment)
			{
				IStoreSubjectList lSubjects = ((IStoreSubjectListFactory)mAPI.CreateListFactory(eListFactoryType.StoreSubjectsList)).CreateEmptyList();
				lSubjects.Add(mSelectedStore.Store.StoreProviderInstance.ID.ToString(), mSelectedStore.Store.ID, inUserUnique, inSubjectName);
				inInstanceAssign.AssignStoreSubjects(lSubjects);
				RefreshSubjectInfo(inUserUnique, inInstanceAssign.Instance.ID);
			}
		}

		/// <summary>
		/// In Override mode, every currently assigned user is removed first, and then the chosen
		/// user is assigned. A limited assignment passes inLimitCount; an unlimited one uses the
		/// overload without a count.
		/// </summary>
		private void AssignSurveyor(IInstanceAssignment inInstanceAssign, SubjectInfo ioInfo, IUser inUser, string inUserUnique, string inSubjectName, bool inUnLimited, int inLimitCount, eAssignMode inMode)
		{
			if (inMode == eAssignMode.Override)
			{
				if (ioInfo.HasUserAssignment)
				{
					foreach (IUser lUser in ioInfo.Users)
					{
						// we don't want to check why it's failing just make sure it gets unassigned
						inInstanceAssign.UnAssignSurveyorSubject(lUser, mSelectedStore.Store, ioInfo.UserUnique, eAssignmentMode.All);
					}
				}
			}
			if (inUnLimited)
			{
				inInstanceAssign.AssignSurveyorSubject(inUser, mSelectedStore.Store, inUserUnique, inSubjectName, eAssignmentMode.All);
			}
			else
			{
				inInstanceAssign.AssignSurveyorSubject(inUser, mSelectedStore.Store, inUserUnique, inSubjectName, eAssignmentMode.All, inLimitCount);
			}
			RefreshSubjectInfo(ioInfo.UserUnique, inInstanceAssign.Instance.ID);
		}

		/// <summary>
		/// Override handling matches AssignSurveyor. Each user in the group is then assigned
		/// separately, each with the same limit.
		/// </summary>
		private void AssignGroup(IInstanceAssignment inInstanceAssign, SubjectInfo ioInfo, IGroup inGroup, string inUserUnique, string inSubjectName, bool inUnLimited, int inLimitCount, eAssignMode inMode)
		{
			if (inMode == eAssignMode.Override)
			{
				if (ioInfo.HasUserAssignment)
				{
					foreach (IUser lUser in ioInfo.Users)
					{
						// we don't want to check why it's failing just make sure it gets unassigned
						inInstanceAssign.UnAssignSurveyorSubject(lUser, mSelectedStore.Store, ioInfo.UserUnique, eAssignmentMode.All);
					}
				}
			}
			foreach (IUser lUser in inGroup.GetUsers())
			{
				if (inUnLimited)
				{
					inInstanceAssign.AssignSurveyorSubject(lUser, mSelectedStore.Store, inUserUnique, inSubjectName, eAssignmentMode.All);
				}
				else
				{
					inInstanceAssign.AssignSurveyorSubject(lUser, mSelectedStore.Store, inUserUnique, inSubjectName, eAssignmentMode.All, inLimitCount);
				}
			}
			RefreshSubjectInfo(ioInfo.UserUnique, inInstanceAssign.Instance.ID);
		}

		/// <summary>
		/// The subject-level assignment is removed only when no user is chosen. User assignments
		/// are removed for the chosen user, or for all current users when the user is null. Partial
		/// progress requires confirmation, as in ResetSubject.
		/// </summary>
		public void UnAssignAll(IInstanceAssignment inInstanceAssign, SubjectInfo ioInfo, string inUserUnique, IUser inUser)
		{
			bool lbHasPartial = ((ioInfo.HasSubjectAssignment && ioInfo.SubjectProgress == eSubjectProgress.Partial) || (ioInfo.HasUserAssignment && ioInfo.HasUserPartial(inUser)));
			if (!lbHasPartial || MessageBox.Show(this, "This subject has parially completed surveys. Un assigning the subject will prevent completing the surveys. Are you sure?", "SurveyToGO", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				if (ioInfo.HasSubjectAssignment && inUser == null)
				{
					IStoreSubjectList lSubjects = ((IStoreSubjectListFactory)mAPI.CreateListFactory(eListFactoryType.StoreSubjectsList)).CreateEmptyList();
					lSubjects.Add(mSelectedStore.Store.StoreProviderInstance.ID.ToString(), mSelectedStore.Store.ID, inUserUnique);
					inInstanceAssign.UnAssignStoreSubjects(lSubjects);
				}
				if (ioInfo.HasUserAssignment)
				{
					if (inUser != null)
					{
						inInstanceAssign.UnAssignSurveyorSubject(inUser, mSelectedStore.Store, ioInfo.UserUnique, eAssignmentMode.All);
					}
					else
					{
						foreach (IUser lUser in ioInfo.Users)
						{
							inInstanceAssign.UnAssignSurveyorSubject(lUser, mSelectedStore.Store, ioInfo.UserUnique, eAssignmentMode.All);
						}
					}
				}
				RefreshSubjectInfo(inUserUnique, inInstanceAssign.Instance.ID);
			}
		}

		/// <summary>
		/// Looks the user up by ID in the surveyor list loaded by LoadUsers; SubjectInfo.Refresh
		/// resolves row user IDs through it.
		/// </summary>
		internal IUser GetUser(string userID)
		{
			return mUsers[userID];
		}

		/// <summary>
		/// Looks the group up by ID in the surveyor groups loaded by LoadUsers.
		/// </summary>
		internal IGroup GetGroup(string inGroupID)
		{
			return mGroups[inGroupID];
		}

		/// <summary>
		/// Without a ValueMember, SelectedValue is the bound IGroup itself.
		/// </summary>
		private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			mGroup = cmbGroup.SelectedValue as IGroup;
		}

		/// <summary>
		/// The quota can be edited only while Limit is checked, matching when GetAssignParams reads
		/// it.
		/// </summary>
		private void chkLimit_CheckedChanged(object sender, EventArgs e)
		{
			numQuota.Enabled = chkLimit.Checked;
		}

		/// <summary>
		/// Grid column and row under the mouse the last time the context menu opened on an instance
		/// cell; the status and operations items act on this cell.
		/// </summary>
		private int mSelectedContextColumn;

		private int mSelectedContextRow;


		/// <summary>
		/// Opens the assignment viewer for the remembered cell's instance and subject. The bounds
		/// check skips stale indexes, for example after the grid has shrunk.
		/// </summary>
		private void viewCurrentStatusToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (mSelectedContextRow >= 0 && mSelectedContextColumn >= 0 && mSelectedStore != null && mSelectedContextRow < mSelectedStore.SubjectsTable.Rows.Count)
			{
				string lSubjectUnique = mSelectedStore.SubjectsTable.Rows[mSelectedContextRow][mSelectedStore.UniqueColIdx].ToString();
				string lSubjectName = (mSelectedStore.NameColIdx != -1) ? mSelectedStore.SubjectsTable.Rows[mSelectedContextRow][mSelectedStore.NameColIdx].ToString() : string.Empty;
				decimal lInstanceID = (decimal)dgvExecuteInfo.Columns[mSelectedContextColumn].Tag;
				IInstanceAssignment lInstanceAssign = mInstanceAssignmentsByID[lInstanceID];
				InstanceAssignmentViewer.ShowInstanceAssignmentViewer(this, lInstanceAssign, mSelectedStore.Store, lSubjectUnique, lSubjectName);

			}
		}

		/// <summary>
		/// Opens operations filtered by the subject.
		/// </summary>
		private void viewOperationConsoleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowOperations(false);
		}

		/// <summary>
		/// Opens operations filtered by the subject's assigned users.
		/// </summary>
		private void viewOperationConsoleForUsersToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowOperations(true);
		}

		/// <summary>
		/// Builds a results filter either from the IDs of the users in the cell's SubjectInfo, or
		/// from the store provider, sub-store and subject unique value. In folder mode the title
		/// reads like "SMC Folder: F - showing for subject: Name[unique]", and a null survey is
		/// passed so the folder scopes the results.
		/// </summary>
		private void ShowOperations(bool inUser)
		{
			if (mSelectedContextRow >= 0 && mSelectedContextColumn >= 0 && mSelectedStore != null && mSelectedContextRow < mSelectedStore.SubjectsTable.Rows.Count)
			{
				string lSubjectUnique = mSelectedStore.SubjectsTable.Rows[mSelectedContextRow][mSelectedStore.UniqueColIdx].ToString();
				string lSubjectName = (mSelectedStore.NameColIdx != -1) ? mSelectedStore.SubjectsTable.Rows[mSelectedContextRow][mSelectedStore.NameColIdx].ToString() : string.Empty;
				decimal lInstanceID = (decimal)dgvExecuteInfo.Columns[mSelectedContextColumn].Tag;
				ISurvey lSurvey = mInstanceIDToSurvey[lInstanceID];
				OperationsForm lOperationForm = new OperationsForm();
				IResultFilter lFilter = (IResultFilter)mAPI.CreateFilter(eFilterType.eftResults);
				string lTitle = string.Format("SMC {0} - ", (mFolder == null ? ("Survey: " + lSurvey.Name) : "Folder: " + mFolder.Name));
				if (inUser)
				{
					SubjectInfo lInfo = GetSubjectInfo(lSubjectUnique, lInstanceID);
					lTitle += string.Format("showing for user(s): [{0}]", lInfo.Text);
					string[] lUsers = new string[lInfo.Users.Length];
					for (int i = 0; i < lInfo.Users.Length; i++)
					{
						lUsers[i] = lInfo.Users[i].ID;
					}
					lFilter.UsersIDs = lUsers;
				}
				else
				{
					lFilter.SubjStoreID = mSelectedStore.Store.StoreProviderInstance.ID.ToString();
					lFilter.SubSubjStoreID = mSelectedStore.Store.ID;
					lFilter.UserUnique = lSubjectUnique;
					lTitle += string.Format("showing for subject: {1}[{0}]", lSubjectUnique, lSubjectName);
				}
				lOperationForm.MyInit(mAPI, mFolder, mFolder != null ? null : lSurvey, lTitle, lFilter);
				lOperationForm.ShowDialog();
			}
		}

		/// <summary>
		/// Uses AssignCell as its cell template, so every cell in an instance column paints
		/// assignment status.
		/// </summary>
		private class AssignCellColumn : DataGridViewColumn
		{
			public AssignCellColumn()
				: base(new AssignCell())
			{
			}
		}

		/// <summary>
		/// Order of the entries here does not set the combo order; the constructor adds them
		/// explicitly.
		/// </summary>
		private enum eActionType
		{
			Nothing,
			ResetSubject,
			UnassignAll,
			AssignSubject,
			AssignSurveyor,
			AssignGroup
		}

		/// <summary>
		/// Append and Override must keep values 0 and 1 to match eAssignModeUser, for the cast in
		/// GetAssignParams.
		/// </summary>
		private enum eAssignMode
		{
			Append,
			Override
		}

		/// <summary>
		/// Ask is last, so its value matches no eAssignMode member; GetAssignParams prompts for it
		/// instead of casting.
		/// </summary>
		private enum eAssignModeUser
		{
			Append,
			Override,
			Ask
		}

		/// <summary>
		/// Draws two 16-pixel status icons before the text. The images and attributes are static,
		/// loaded on the first construction and shared by every cell. Magenta is set as the
		/// transparent colour key.
		/// </summary>
		private class AssignCell : DataGridViewTextBoxCell
		{
			private static Image sUser;
			private static Image sX;
			private static Image sSubject;
			private static Image sModified;
			private static ImageAttributes sAttrib;
			public AssignCell()
				: base()
			{
				Style.Format = string.Empty;
				// The 32 extra pixels of left padding hold the two icons, drawn at offsets 1 and
				// 18, so the text starts after them.
				Style.Padding = new Padding(Style.Padding.Left + 32, Style.Padding.Top, Style.Padding.Right, Style.Padding.Bottom);
				if (sUser == null)
				{
					sUser = CommonControls.Properties.Resources.AssignedToSurveyor;
					sX = CommonControls.Properties.Resources.NotAssigned;
					sSubject = CommonControls.Properties.Resources.AssignedToSubject;
					sModified = CommonControls.Properties.Resources._new;
					sAttrib = new ImageAttributes();
					sAttrib.SetColorKey(Color.Magenta, Color.Magenta);
				}
			}

			/// <summary>
			/// Reporting string lets the grid format the SubjectInfo value through its ToString,
			/// which returns Text.
			/// </summary>
			public override Type FormattedValueType
			{
				get
				{
					return typeof(string);
				}
			}


			/// <summary>
			/// Background colour from the SubjectInfo. Several users give light blue. Otherwise, a
			/// complete subject ticket or all user tickets complete gives green, any partial ticket
			/// gives red, and any other assigned state gives yellow. No assignment gives light
			/// gray. For example, one user holding a Partial ticket paints red.
			/// </summary>
			protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
			{
				SubjectInfo lInfo = value as SubjectInfo;
				Color lColor;
				if (lInfo != null)
				{
					if (lInfo.HasSubjectAssignment || lInfo.HasUserAssignment)
					{
						if (lInfo.HasManyUsers)
						{
							lColor = Color.LightBlue;
						}
						else if (lInfo.SubjectProgress == eSubjectProgress.Complete || (lInfo.HasUserAssignment && lInfo.AllUserComplete(null)))
						{
							lColor = Color.Green;
						}
						else if (lInfo.SubjectProgress == eSubjectProgress.Partial || lInfo.HasUserPartial(null))
						{
							lColor = Color.Red;
						}
						else
						{
							lColor = Color.Yellow;
						}
					}
					else
					{
						lColor = Color.LightGray;
					}
					// Selection colours are set equal to the normal ones so a selected cell keeps
					// showing its status colour.
					cellStyle.SelectionForeColor = cellStyle.ForeColor;
					cellStyle.SelectionBackColor = cellStyle.BackColor = lColor;
				}
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
				// The first icon marks a current user assignment and sits one pixel inside the
				// cell's top-left corner.
				Rectangle lRect = new Rectangle(cellBounds.Left + 1, cellBounds.Top + 1, 16, 16);
				if (lInfo.HasUserAssignment)
				{
					graphics.DrawImage(sUser, lRect, 0, 0, 16, 16, GraphicsUnit.Pixel, sAttrib);
				}
				// Moving 17 pixels places the subject-assignment icon just right of the user icon,
				// at left plus 18.
				lRect.Offset(17, 0);
				if (lInfo.HasSubjectAssignment)
				{
					graphics.DrawImage(sSubject, lRect, 0, 0, 16, 16, GraphicsUnit.Pixel, sAttrib);
				}
			}
		}

	}
}
