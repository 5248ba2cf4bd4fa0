using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Tasks;

namespace EVVAVEL.OperatorConsole.Tasks
{
	/// <summary>
	/// The task tabs' grid: the task table the server returns, one row per task (its status by name),
	/// with the selected rows handed to the tab's change buttons. Beside it, the task viewer shows the
	/// one task selected (read through the tasks cache), whose edits its Save button sends.
	/// </summary>
	public class TaskProjectList : UserControl
	{
		private DataGridView mGrid = new DataGridView();
		private ContextMenuStrip mMenu = new ContextMenuStrip();
		private DataTable mData;
		private TaskReviewer.TaskReViewerMode mMode;
		private int mLastSelectedIndex = -1;
		private bool mShowInGroup;
		private SplitContainer mSplit = new SplitContainer();
		private TaskViewer mViewer = new TaskViewer();
		private Button mSaveTask = new Button();
		private ALVATRA.SOProject mProject;
		private ITask mShownTask;

		public new event EventHandler SelectionChanged;
		public event EventHandler DataHasChange;

		public TaskProjectList()
		{
			mGrid.Dock = DockStyle.Fill;
			mGrid.ReadOnly = true;
			mGrid.AllowUserToAddRows = false;
			mGrid.AllowUserToDeleteRows = false;
			mGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			mGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);
			mGrid.SelectionChanged += new EventHandler(Grid_SelectionChanged);
			mMenu.Items.Add("Refresh", null, delegate { OnDataHasChange(); });
			mMenu.Items.Add("Export...", null, delegate { Export(); });
			mSaveTask.Text = "Save Task";
			mSaveTask.SetBounds(mViewer.Left + 8, mViewer.Bottom + 4, 90, 23);
			mSaveTask.Click += delegate { SaveShownTask(); };
			mSplit.Dock = DockStyle.Fill;
			mSplit.FixedPanel = FixedPanel.Panel2;
			mSplit.Panel1.Controls.Add(mGrid);
			mSplit.Panel2.AutoScroll = true;
			mSplit.Panel2.Controls.AddRange(new Control[] { mViewer, mSaveTask });
			Controls.Add(mSplit);
			ShowTask(null);
		}

		/// <summary>The task shown in the viewer (null when not exactly one task is selected).</summary>
		public ITask ShownTask
		{
			get { return mShownTask; }
		}

		public TaskViewer Viewer
		{
			get { return mViewer; }
		}

		private void ShowTask(ITask inTask)
		{
			mShownTask = inTask;
			if (inTask != null)
			{
				mViewer.InitTask(inTask, mProject);
			}
			mViewer.Visible = mSaveTask.Visible = inTask != null;
			if (inTask != null && mSplit.Panel2Collapsed)
			{
				mSplit.Panel2Collapsed = false;
				int gridWidth = mSplit.Width - mViewer.Width - 24;
				if (gridWidth > mSplit.Panel1MinSize)
				{
					mSplit.SplitterDistance = gridWidth;
				}
			}
			else if (inTask == null)
			{
				mSplit.Panel2Collapsed = true;
			}
		}

		/// <summary>Shows the task of the one selected row in the viewer.</summary>
		private void ShowSelectedTask()
		{
			DataRow[] rows = GetGridSelectedRows();
			ITask task = null;
			if (rows.Length == 1 && rows[0].Table.Columns.Contains(eTaskExecutionStaticColumns.TaskID.ToString()))
			{
				int id = Convert.ToInt32(rows[0][eTaskExecutionStaticColumns.TaskID.ToString()]);
				if (mShownTask != null && mShownTask.ID == id)
				{
					return;
				}
				try
				{
					task = TasksCache.Instance.GetTaskByID(id);
				}
				catch (Exception)
				{
					// The task is no longer on the server (the indexer of an empty answer throws).
				}
			}
			ShowTask(task);
		}

		/// <summary>Sends the viewer's changes of the shown task (name, external IDs, comments), then reloads the tasks.</summary>
		public bool SaveShownTask()
		{
			if (mShownTask == null || !mShownTask.IsDirty)
			{
				return true;
			}
			int id = mShownTask.ID;
			if (!mShownTask.SaveUpdateInfo(string.Empty))
			{
				MessageBox.Show(this, "The task could not be saved.", "Save Task");
				return false;
			}
			TasksCache.Instance.RefreshTask(id);
			mShownTask = null;
			OnDataHasChange();
			return true;
		}

		public bool ShowContextMenu
		{
			get { return mGrid.ContextMenuStrip != null; }
			set { mGrid.ContextMenuStrip = value ? mMenu : null; }
		}

		public bool FullRowSelection
		{
			get { return mGrid.SelectionMode == DataGridViewSelectionMode.FullRowSelect; }
			set { mGrid.SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect; }
		}

		/// <summary>Rows of one batch (and, in the organisation's tab, of one project) kept together.</summary>
		public bool ShowInGroup
		{
			get { return mShowInGroup; }
			set
			{
				mShowInGroup = value;
				ApplySort();
			}
		}

		public TaskReviewer.TaskReViewerMode Mode
		{
			get { return mMode; }
		}

		/// <summary>Shows the task table (the project's surveys and surveyors are those the project tab holds).</summary>
		public void SetData(ALVATRA.SOProject inProject, DataTable inData, object inBatches, ISurveys inSurveys, IUser[] inSurveyors, TaskReviewer.TaskReViewerMode inMode)
		{
			mMode = inMode;
			mProject = inProject;
			mData = inData;
			TasksCache.Instance.ClearCahce();
			mShownTask = null;
			mGrid.DataSource = inData == null ? null : inData.DefaultView;
			if (inData != null)
			{
				ApplySort();
			}
			ShowSelectedTask();
			OnSelectionChanged();
		}

		private void ApplySort()
		{
			if (mData == null)
			{
				return;
			}
			List<string> sort = new List<string>();
			if (mShowInGroup)
			{
				if (mMode == TaskReviewer.TaskReViewerMode.Organization && mData.Columns.Contains(eTaskExecutionStaticColumns.ProjectId.ToString()))
				{
					sort.Add(eTaskExecutionStaticColumns.ProjectId.ToString());
				}
				if (mData.Columns.Contains("BatchID"))
				{
					sort.Add("BatchID");
				}
			}
			if (mData.Columns.Contains(eTaskExecutionStaticColumns.TaskID.ToString()))
			{
				sort.Add(eTaskExecutionStaticColumns.TaskID.ToString());
			}
			mData.DefaultView.Sort = string.Join(", ", sort.ToArray());
		}

		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			string column = mGrid.Columns[e.ColumnIndex].DataPropertyName;
			if (column == "Status" && e.Value is int)
			{
				e.Value = ((eTaskStatus)(int)e.Value).ToString();
				e.FormattingApplied = true;
			}
			else if (column == "Type" && e.Value is int)
			{
				e.Value = ((eTaskType)(int)e.Value).ToString();
				e.FormattingApplied = true;
			}
		}

		private void Grid_SelectionChanged(object sender, EventArgs e)
		{
			if (mGrid.SelectedRows.Count > 0)
			{
				mLastSelectedIndex = mGrid.SelectedRows[mGrid.SelectedRows.Count - 1].Index;
			}
			ShowSelectedTask();
			OnSelectionChanged();
		}

		private void OnSelectionChanged()
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(this, EventArgs.Empty);
			}
		}

		private void OnDataHasChange()
		{
			if (DataHasChange != null)
			{
				DataHasChange(this, EventArgs.Empty);
			}
		}

		/// <summary>The task rows of the selected grid rows (of the cells' rows when whole rows are not selected).</summary>
		public DataRow[] GetGridSelectedRows()
		{
			List<DataRow> rows = new List<DataRow>();
			List<int> indexes = new List<int>();
			foreach (DataGridViewRow row in mGrid.SelectedRows)
			{
				indexes.Add(row.Index);
			}
			foreach (DataGridViewCell cell in mGrid.SelectedCells)
			{
				if (!indexes.Contains(cell.RowIndex))
				{
					indexes.Add(cell.RowIndex);
				}
			}
			indexes.Sort();
			foreach (int index in indexes)
			{
				DataRowView view = mGrid.Rows[index].DataBoundItem as DataRowView;
				if (view != null)
				{
					rows.Add(view.Row);
				}
			}
			return rows.ToArray();
		}

		/// <summary>The batch of the first selected task, or -1 when none is selected or the data has no batch.</summary>
		public int GetSelectedBatchID()
		{
			DataRow[] rows = GetGridSelectedRows();
			if (rows.Length == 0 || !rows[0].Table.Columns.Contains("BatchID") || rows[0]["BatchID"] == DBNull.Value)
			{
				return -1;
			}
			return Convert.ToInt32(rows[0]["BatchID"]);
		}

		/// <summary>The selected tasks as a table of their own (what the change dialogs list).</summary>
		public DataTable GetSelectedAsDataTable()
		{
			if (mData == null)
			{
				return null;
			}
			DataTable selected = mData.Clone();
			foreach (DataRow row in GetGridSelectedRows())
			{
				selected.ImportRow(row);
			}
			return selected;
		}

		/// <summary>Selects the row at the place of the last selected one (the next task after a change), or the last row.</summary>
		public void SmartSelectRowIndex()
		{
			SelectRow(Math.Min(mLastSelectedIndex, mGrid.Rows.Count - 1));
		}

		public void SelectFirstRowIndex()
		{
			SelectRow(0);
		}

		private void SelectRow(int inIndex)
		{
			mGrid.ClearSelection();
			if (inIndex >= 0 && inIndex < mGrid.Rows.Count)
			{
				mGrid.Rows[inIndex].Selected = true;
				mGrid.CurrentCell = mGrid.Rows[inIndex].Cells[0];
			}
			OnSelectionChanged();
		}

		public void Export()
		{
			if (mData != null)
			{
				StaticUtils.ExportToExcel(this, mData.DefaultView.ToTable(), "Tasks", false);
			}
		}
	}
}
