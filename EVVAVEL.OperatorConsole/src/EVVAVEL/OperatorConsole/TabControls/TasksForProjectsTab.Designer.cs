using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole.Tasks;
using EVVAVEL.OperatorConsole.Operations;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Instances;

namespace EVVAVEL.OperatorConsole.TabControls
{
	/// <summary>
	/// Summary description for TasksForProjectsTab.
	/// </summary>
	public class TasksForProjectsTab : System.Windows.Forms.UserControl, EVVAVEL.OperatorConsole.TabManager.IInnerTab
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlControl;
		private EVVAVEL.OperatorConsole.Tasks.ProjectTaskFilter projectTaskFilter1;
		private System.Windows.Forms.Panel pTop;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.CheckBox chkShowInGroups;
		private System.Windows.Forms.CheckBox chkFullRowSelection;
		private System.Windows.Forms.Button btnGet;
		private EVVAVEL.OperatorConsole.Tasks.TaskProjectList taskGrid;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnReassign;
		private Button btnNewTask;
		private Button btnChangeSurvey;
		private Button btnChangeStatus;
		private Button btnChangeDueDate;
		private Button btnChangeStartDate;

		#region Private Members
		// Members
		private ALVATRA.SOProject mProject;
		private ALVATRA.SOClient mClient;
		private IUser[] mProjectSurveyors;
		private ISurveys mProjectSurveys;
		#endregion

		#region ... Constructors ...
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlControl = new System.Windows.Forms.Panel();
            this.projectTaskFilter1 = new EVVAVEL.OperatorConsole.Tasks.ProjectTaskFilter();
            this.pTop = new System.Windows.Forms.Panel();
            this.btnChangeStartDate = new System.Windows.Forms.Button();
            this.btnChangeDueDate = new System.Windows.Forms.Button();
            this.btnChangeStatus = new System.Windows.Forms.Button();
            this.btnChangeSurvey = new System.Windows.Forms.Button();
            this.btnNewTask = new System.Windows.Forms.Button();
            this.btnReassign = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.chkShowInGroups = new System.Windows.Forms.CheckBox();
            this.chkFullRowSelection = new System.Windows.Forms.CheckBox();
            this.btnGet = new System.Windows.Forms.Button();
            this.taskGrid = new EVVAVEL.OperatorConsole.Tasks.TaskProjectList();
            this.pnlControl.SuspendLayout();
            this.pTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.projectTaskFilter1);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlControl.Location = new System.Drawing.Point(0, 0);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(921, 181);
            this.pnlControl.TabIndex = 3;
            // 
            // projectTaskFilter1
            // 
            this.projectTaskFilter1.BackColor = System.Drawing.SystemColors.Control;
            this.projectTaskFilter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectTaskFilter1.Location = new System.Drawing.Point(0, 0);
            this.projectTaskFilter1.Name = "projectTaskFilter1";
            this.projectTaskFilter1.Size = new System.Drawing.Size(921, 181);
            this.projectTaskFilter1.TabIndex = 0;
            // 
            // pTop
            // 
            this.pTop.Controls.Add(this.btnChangeStartDate);
            this.pTop.Controls.Add(this.btnChangeDueDate);
            this.pTop.Controls.Add(this.btnChangeStatus);
            this.pTop.Controls.Add(this.btnChangeSurvey);
            this.pTop.Controls.Add(this.btnNewTask);
            this.pTop.Controls.Add(this.btnReassign);
            this.pTop.Controls.Add(this.btnReset);
            this.pTop.Controls.Add(this.btnExport);
            this.pTop.Controls.Add(this.chkShowInGroups);
            this.pTop.Controls.Add(this.chkFullRowSelection);
            this.pTop.Controls.Add(this.btnGet);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 181);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(921, 60);
            this.pTop.TabIndex = 0;
            // 
            // btnChangeStartDate
            // 
            this.btnChangeStartDate.Location = new System.Drawing.Point(420, 32);
            this.btnChangeStartDate.Name = "btnChangeStartDate";
            this.btnChangeStartDate.Size = new System.Drawing.Size(102, 23);
            this.btnChangeStartDate.TabIndex = 10;
            this.btnChangeStartDate.Text = "Change start date";
            this.btnChangeStartDate.UseVisualStyleBackColor = true;
            this.btnChangeStartDate.Click += new System.EventHandler(this.btnChangeStartDate_Click);
            // 
            // btnChangeDueDate
            // 
            this.btnChangeDueDate.Location = new System.Drawing.Point(313, 32);
            this.btnChangeDueDate.Name = "btnChangeDueDate";
            this.btnChangeDueDate.Size = new System.Drawing.Size(102, 23);
            this.btnChangeDueDate.TabIndex = 9;
            this.btnChangeDueDate.Text = "Change due date";
            this.btnChangeDueDate.UseVisualStyleBackColor = true;
            this.btnChangeDueDate.Click += new System.EventHandler(this.btnChangeDueDate_Click);
            // 
            // btnChangeStatus
            // 
            this.btnChangeStatus.Location = new System.Drawing.Point(207, 32);
            this.btnChangeStatus.Name = "btnChangeStatus";
            this.btnChangeStatus.Size = new System.Drawing.Size(101, 23);
            this.btnChangeStatus.TabIndex = 5;
            this.btnChangeStatus.Text = "Change Status";
            this.btnChangeStatus.UseVisualStyleBackColor = true;
            this.btnChangeStatus.Click += new System.EventHandler(this.btnChangeStatus_Click);
            // 
            // btnChangeSurvey
            // 
            this.btnChangeSurvey.Location = new System.Drawing.Point(105, 32);
            this.btnChangeSurvey.Name = "btnChangeSurvey";
            this.btnChangeSurvey.Size = new System.Drawing.Size(96, 23);
            this.btnChangeSurvey.TabIndex = 4;
            this.btnChangeSurvey.Text = "Change Survey";
            this.btnChangeSurvey.UseVisualStyleBackColor = true;
            this.btnChangeSurvey.Click += new System.EventHandler(this.btnChangeSurvey_Click);
            // 
            // btnNewTask
            // 
            this.btnNewTask.Location = new System.Drawing.Point(313, 3);
            this.btnNewTask.Name = "btnNewTask";
            this.btnNewTask.Size = new System.Drawing.Size(102, 23);
            this.btnNewTask.TabIndex = 6;
            this.btnNewTask.Text = "New Task";
            this.btnNewTask.UseVisualStyleBackColor = true;
            this.btnNewTask.Click += new System.EventHandler(this.btnNewTask_Click);
            // 
            // btnReassign
            // 
            this.btnReassign.Location = new System.Drawing.Point(3, 32);
            this.btnReassign.Name = "btnReassign";
            this.btnReassign.Size = new System.Drawing.Size(96, 23);
            this.btnReassign.TabIndex = 3;
            this.btnReassign.Text = "Assign";
            this.btnReassign.UseVisualStyleBackColor = true;
            this.btnReassign.Click += new System.EventHandler(this.btnReassign_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(207, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(101, 23);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(105, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(96, 23);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chkShowInGroups
            // 
            this.chkShowInGroups.AutoSize = true;
            this.chkShowInGroups.Location = new System.Drawing.Point(538, 26);
            this.chkShowInGroups.Name = "chkShowInGroups";
            this.chkShowInGroups.Size = new System.Drawing.Size(102, 17);
            this.chkShowInGroups.TabIndex = 8;
            this.chkShowInGroups.Text = "Show In Groups";
            this.chkShowInGroups.UseVisualStyleBackColor = true;
            this.chkShowInGroups.CheckedChanged += new System.EventHandler(this.chkShowInGroups_CheckedChanged);
            // 
            // chkFullRowSelection
            // 
            this.chkFullRowSelection.AutoSize = true;
            this.chkFullRowSelection.Checked = true;
            this.chkFullRowSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFullRowSelection.Location = new System.Drawing.Point(538, 3);
            this.chkFullRowSelection.Name = "chkFullRowSelection";
            this.chkFullRowSelection.Size = new System.Drawing.Size(114, 17);
            this.chkFullRowSelection.TabIndex = 7;
            this.chkFullRowSelection.Text = "Full Row Selection";
            this.chkFullRowSelection.UseVisualStyleBackColor = true;
            this.chkFullRowSelection.CheckedChanged += new System.EventHandler(this.chkFullRowSelection_CheckedChanged);
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(3, 3);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(96, 23);
            this.btnGet.TabIndex = 0;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // taskGrid
            // 
            this.taskGrid.BackColor = System.Drawing.SystemColors.Control;
            this.taskGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskGrid.Location = new System.Drawing.Point(0, 241);
            this.taskGrid.Name = "taskGrid";
            this.taskGrid.ShowContextMenu = true;
            this.taskGrid.Size = new System.Drawing.Size(921, 289);
            this.taskGrid.TabIndex = 1;
            this.taskGrid.SelectionChanged += new System.EventHandler(this.taskGrid_SelectionChanged);
            this.taskGrid.DataHasChange += new System.EventHandler(this.taskGrid_DataHasChange);
            // 
            // TasksForProjectsTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.taskGrid);
            this.Controls.Add(this.pTop);
            this.Controls.Add(this.pnlControl);
            this.Name = "TasksForProjectsTab";
            this.Size = new System.Drawing.Size(921, 530);
            this.pnlControl.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.pTop.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		public TasksForProjectsTab(ALVATRA.SOProject inProject, ALVATRA.SOClient inClient, int inPreSelectedBatchID)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			mProject = inProject;
			mClient = inClient;

			// Do Initilize the control accordingly
			Init(inPreSelectedBatchID);

			if (CommonSettings.TasksAutoGetProjectTasks)
			{
				RefreshData();
			}
		}

		#endregion

		#region ... Logic ...

		/// <summary>
		/// Prepares the data to show for the selected project
		/// </summary>
		public void Init(int inPreSelectedBatchID)
		{
			// Init the batches filter in the filter
			projectTaskFilter1.InitProject(mProject);

			projectTaskFilter1.InitUI();

			if (inPreSelectedBatchID != -1)
			{
				projectTaskFilter1.SetSpecialBatchFilter(inPreSelectedBatchID);

				// refresh the data
				RefreshData();
			}
		}

		private ISurveys ProjectSurveys
		{
			get
			{
				if (mProjectSurveys == null)
				{
					string errorMsg;
					ISurveys surveys;
					ALVATRA.SOSurvey[] surveyList;
					if (StaticUtils.ALVATRA.GetISurveysByProjectID(mProject.ID, null, out surveys, out surveyList, out errorMsg))
						if (surveys != null)
							mProjectSurveys = surveys;
				}
				return mProjectSurveys;
			}
		}

		/// <summary>
		/// Asks for new surveyor then moves the selected tasks to the selected surveyor.
		/// </summary>
		private void DoReassing(DataRow[] ioDataRows, DataTable inDataToShow)
		{
			if (mProjectSurveyors == null)
				LoadSurveyors();

			IUser newSurveyor;
			string repositoryName = string.Empty;
			List<int> selectedTasksIDs = new List<int>();

			bool newDateToClear;
			if (SelectNewSurveyor.AssignToSurveyor(mProjectSurveyors, mClient, new Guid[] { mProject.ID }, inDataToShow, out newDateToClear, out newSurveyor, out repositoryName))
			{
					if (newDateToClear)
						mProjectSurveyors = null;
				
					if (newSurveyor != null)
					{
						foreach (DataRow dr in ioDataRows)
						{
							selectedTasksIDs.Add((int)dr[eTaskExecutionStaticColumns.TaskID.ToString()]);
						}

						ITaskFilter tf = (ITaskFilter)(StaticUtils.STGAPI.CreateFilter(eFilterType.eftTaskFilter));
						tf.TaskIDs = selectedTasksIDs.ToArray();

						if (StaticUtils.STGAPI.TaskManager.SetTasksSurveyor(tf, newSurveyor.ID, repositoryName))
							RefreshData();
					}
			}
		}

		/// <summary>
		/// Opens the create batch screen with the project, and creates a new batch and all its tasks.
		/// </summary>
		private void DoNewTask()
		{
			// Get the current selected batch to use it as a base for the default values of the new screen
			int curSelBatchID = taskGrid.GetSelectedBatchID();

			ITaskBatch newTaskBatch = null;
			if (CreateBatchForm.AppendBatch(Form.ActiveForm, mProject, curSelBatchID, out newTaskBatch))
			{
				if (newTaskBatch != null)
				{
					projectTaskFilter1.InitProject(mProject);
					projectTaskFilter1.SetSpecialBatchFilter(newTaskBatch.ID);
				}

				RefreshData();
			}
		}

		/// <summary>
		/// Allows the user to change the task(s) due date, and performs the change.
		/// </summary>
		private void DoChangeDueDate(DataRow[] ioDataRows, DataTable inDataToShow)
		{
			string repositoryName = string.Empty;
			DateTime newDueDate = DateTime.MinValue;
			if (ChangeDateForm.AskForNewDate(inDataToShow, out newDueDate, out repositoryName, ChangeDateForm.eDateType.Due))
			{
				if (StaticUtils.STGAPI.TaskManager.SetTasksDueDate(StaticUtils.SetFilterFromRows(ioDataRows),
					newDueDate, repositoryName))
					RefreshData();
			}
		}

		/// <summary>
		/// Allows the user to change the task(s) start date, and performs the change.
		/// </summary>
		private void DoChangeStartDate(DataRow[] ioDataRows, DataTable inDataToShow)
		{
			string repositoryName = string.Empty;
			DateTime newStartDate = DateTime.MinValue;
			if (ChangeDateForm.AskForNewDate(inDataToShow, out newStartDate, out repositoryName, ChangeDateForm.eDateType.Start))
			{
				if (StaticUtils.STGAPI.TaskManager.SetTasksStartDate(StaticUtils.SetFilterFromRows(ioDataRows),
					newStartDate, repositoryName))
					RefreshData();
			}
		}

		/// <summary>
		/// Allows the user to change the task(s) survey, and performs the change.
		/// </summary>
		private void DoChangeSurvey(DataRow[] ioDataRows, DataTable inDataToShow)
		{
			ISurvey newSurvey;
			string repositoryName = string.Empty;

			if (SelectNewSurvey.AskForNewSurvey(ProjectSurveys, inDataToShow, out newSurvey, out repositoryName))
			{
				if (newSurvey != null)
				{
					IInstances instances = newSurvey.GetInstances();
					if (instances != null && instances.Count > 0)
					{
						decimal theInstanceID = instances[0].ID;
						Guid theSurveyID = newSurvey.ID;

						if (StaticUtils.STGAPI.TaskManager.SetTasksSurvey(StaticUtils.SetFilterFromRows(ioDataRows), theInstanceID, theSurveyID, repositoryName))
							RefreshData();
					}
				}
			}
		}

		/// <summary>
		/// Allows the user to change the task(s) status, and performs the change.
		/// </summary>
		private void DoChangeStatus(DataRow[] ioDataRows, DataTable inDataToShow)
		{
			int newStatus;
			string repositoryName = string.Empty;

			if (ChangeTaskStatus.AskForNewTasksStatus(inDataToShow, out newStatus, out repositoryName))
			{
				if (StaticUtils.STGAPI.TaskManager.SetTasksStatus(StaticUtils.SetFilterFromRows(ioDataRows), newStatus, repositoryName))
					RefreshData();
			}
		}
		
		/// <summary>
		/// Loads all the project surveyors.
		/// </summary>
		private void LoadSurveyors()
		{
			string errorMsg;

			IUser[] surveyors = null;
			if (StaticUtils.ALVATRA.GetAllProjectSurveyorUsers(mProject.ID, out surveyors, out errorMsg))
				mProjectSurveyors = surveyors;
		}

		/// <summary>
		/// Loads the project surveyors if needed, and reloads the tasks matching the current filter.
		/// </summary>
		private void RefreshData()
		{
			if (mProjectSurveyors == null)
				LoadSurveyors();

			// Get the task data for grid
			// 1) Create the filter
			ITaskFilter taskFilter = projectTaskFilter1.GetFilter();

			// 2) Get the data
			DataTable resultTable = StaticUtils.STGAPI.TaskManager.GetTasksDataTable(taskFilter);

			taskGrid.SetData(mProject, resultTable, projectTaskFilter1.GetBatchesInFilter(), ProjectSurveys, mProjectSurveyors, TaskReviewer.TaskReViewerMode.Project);
		}

		/// <summary>
		/// Refreshes the grid with the data matching the current filter.
		/// </summary>
		private void btnGet_Click(object sender, System.EventArgs e)
		{
			RefreshData();
			taskGrid.SelectFirstRowIndex();
		}

		/// <summary>
		/// Changes the appearance of the task grid when the row is selected.
		/// </summary>
		private void chkFullRowSelection_CheckedChanged(object sender, System.EventArgs e)
		{
			taskGrid.FullRowSelection = chkFullRowSelection.Checked;
		}

		/// <summary>
		/// Shows the tasks in groups.
		/// </summary>
		private void chkShowInGroups_CheckedChanged(object sender, System.EventArgs e)
		{
			taskGrid.ShowInGroup = chkShowInGroups.Checked;			
		}

		/// <summary>
		/// Exports the tasks in the grid.
		/// </summary>
		private void btnExport_Click(object sender, System.EventArgs e)
		{
			taskGrid.Export();
		}

		/// <summary>
		/// Reset the task filters.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			projectTaskFilter1.ClearFilter();
		}

		/// <summary>
		/// Reassigns the selected tasks to the selected surveyor.
		/// </summary>
		private void btnReassign_Click(object sender, System.EventArgs e)
		{
			DataRow[] selRows = taskGrid.GetGridSelectedRows();
			DataTable selRowsForSurvey = taskGrid.GetSelectedAsDataTable();

			if (selRows != null && selRows.Length > 0)
			{
				DoReassing(selRows, selRowsForSurvey);
			}

			taskGrid.SelectFirstRowIndex();
		}

		/// <summary>
		/// Allows the user to create a new batch for the currnet project.
		/// </summary>
		private void btnNewTask_Click(object sender, System.EventArgs e)
		{
			DoNewTask();	
		}

		/// <summary>
		/// Enables the task-related actions only when tasks are selected.
		/// </summary>
		private void taskGrid_SelectionChanged(object sender, System.EventArgs e)
		{
			DataRow[] selRows = taskGrid.GetGridSelectedRows();
			btnReassign.Enabled = btnChangeStatus.Enabled = btnChangeSurvey.Enabled = btnChangeDueDate.Enabled = btnChangeStartDate.Enabled = (selRows != null && selRows.Length > 0);
		}

		/// <summary>
		/// Changes the task(s) survey.
		/// </summary>
		private void btnChangeSurvey_Click(object sender, System.EventArgs e)
		{
			DataRow[] selRows = taskGrid.GetGridSelectedRows();
			DataTable selRowsForSurvey = taskGrid.GetSelectedAsDataTable();

			if (selRows != null && selRows.Length > 0)
			{
				DoChangeSurvey(selRows, selRowsForSurvey);
			}

			taskGrid.SmartSelectRowIndex();
		}

		/// <summary>
		/// Changes the task(s) status.
		/// </summary>
		private void btnChangeStatus_Click(object sender, System.EventArgs e)
		{
			DataRow[] selRows = taskGrid.GetGridSelectedRows();
			DataTable selRowsForSurvey = taskGrid.GetSelectedAsDataTable();

			if (selRows != null && selRows.Length > 0)
			{
				DoChangeStatus(selRows, selRowsForSurvey);
			}

			taskGrid.SmartSelectRowIndex();
		}

		/// <summary>
		/// Refreshes the task grid's data when the data has changed somehow.
		/// </summary>
		private void taskGrid_DataHasChange(object sender, System.EventArgs e)
		{
			RefreshData();
		}
		#endregion

        #region IInnerTab Members

        public event EventHandler Dirty_Changed;
        public event EventHandler CloseTab;

        public bool TabClosing()
        {
            return true;
        }

        public void TabClosed()
        {
        }

        public bool IsDirty
        {
            get
            {
                return false;
            }
            set
            {
            }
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
            TabManager.TabData ret = new TabManager.TabData();
            ret.TabType = TabManager.eTabType.TasksForProject;
            ret.AddParam(TabManager.eTabParamNames.ProjectID, mProject.ID);
            return ret;
        }
        #endregion

        private void btnChangeDueDate_Click(object sender, EventArgs e)
        {
            DataRow[] selRows = taskGrid.GetGridSelectedRows();
            DataTable selRowsForSurvey = taskGrid.GetSelectedAsDataTable();

            if (selRows != null && selRows.Length > 0)
            {
                DoChangeDueDate(selRows, selRowsForSurvey);
            }

            taskGrid.SmartSelectRowIndex();
        }

        private void btnChangeStartDate_Click(object sender, System.EventArgs e)
        {
            DataRow[] selRows = taskGrid.GetGridSelectedRows();
            DataTable selRowsForSurvey = taskGrid.GetSelectedAsDataTable();

            if (selRows != null && selRows.Length > 0)
            {
                DoChangeStartDate(selRows, selRowsForSurvey);
            }

            taskGrid.SmartSelectRowIndex();
        }
	}
}
