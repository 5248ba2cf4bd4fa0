/*
 * Lists tasks across the organisation and lets the operator act on the selected ones in bulk. The
 * filter control supplies an ITaskFilter, TaskManager returns a DataTable, and the TaskProjectList
 * grid shows it in Organization mode. Each action button reads the selected rows, asks for a new
 * value in a dialog, and calls TaskManager with a filter built from those rows. It then reloads
 * through RefreshData only when that call reports success. As an inner tab it never reports itself
 * dirty and always allows closing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.ClientInterface.Security;

using EVVAVEL.OperatorConsole.Tasks;
using static EVVAVEL.OperatorConsole.TabManager;

namespace EVVAVEL.OperatorConsole.TabControls
{
    public partial class TasksOrgWideTab : UserControl, IInnerTab
    {
        public TasksOrgWideTab()
        {
            InitializeComponent();       
        }

        /// <summary>
        /// Re-queries the server with the current filter on every call, replacing the grid's whole
        /// data set. The four nulls and the Organization mode select the grid's org-wide view
        /// rather than a single project's.
        /// </summary>
        private void RefreshData()
        {
            ITaskFilter filter = ucOrgTaskFilter.GetFilter();
            DataTable dt = StaticUtils.STGAPI.TaskManager.GetTasksDataTable(filter);
            taskGrid.SetData(null, dt, null, null, null, TaskReviewer.TaskReViewerMode.Organization);            
        }

        /// <summary>
        /// The dialog is shown the selected rows as a table, but the update targets the DataRow
        /// array converted to a task filter. If the dialog is cancelled or the server call fails,
        /// nothing is reloaded.
        /// </summary>
        private void DoChangeStatus(DataRow[] ioDataRows, DataTable inDataToShow)
        {
            int newStatus;
            string msg = string.Empty;
            if (ChangeTaskStatus.AskForNewTasksStatus(inDataToShow, out newStatus, out msg))
            {
                if (StaticUtils.STGAPI.TaskManager.SetTasksStatus(StaticUtils.SetFilterFromRows(ioDataRows), newStatus, msg))
                {
                    RefreshData();
                }
            }
        }
        private void DoChangeDueDate(DataRow[] ioDataRows, DataTable inDataToShow)
        {
            string msg = string.Empty;
            DateTime newDateTime = DateTime.MinValue; ;
            if (ChangeDateForm.AskForNewDate(inDataToShow, out newDateTime, out msg, ChangeDateForm.eDateType.Due))
            {
                if (StaticUtils.STGAPI.TaskManager.SetTasksDueDate(StaticUtils.SetFilterFromRows(ioDataRows), newDateTime, msg))
                {
                    RefreshData();
                }
            }
        }

        private void DoChangeStartDate(DataRow[] ioDataRows, DataTable inDataToShow)
        {
            string msg = string.Empty;
            DateTime newDateTime = DateTime.MinValue; ;
            if (ChangeDateForm.AskForNewDate(inDataToShow, out newDateTime, out msg, ChangeDateForm.eDateType.Start))
            {
                if (StaticUtils.STGAPI.TaskManager.SetTasksStartDate(StaticUtils.SetFilterFromRows(ioDataRows), newDateTime, msg))
                {
                    RefreshData();
                }
            }
        }

        #region UI Events
        private void chkFullRowSelection_CheckedChanged(object sender, EventArgs e)
        {
            taskGrid.FullRowSelection = chkFullRowSelection.Checked;
        }

        private void chkShowInGroups_CheckedChanged(object sender, EventArgs e)
        {
            taskGrid.ShowInGroup = chkShowInGroups.Checked;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            taskGrid.Export();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            ucOrgTaskFilter.ClearFilter();
        }

        /// <summary>
        /// Only the status button's enabled state follows the selection; a null or empty selection
        /// disables it.
        /// </summary>
        private void taskGrid_SelectionChanged(object sender, EventArgs e)
        {
            DataRow[] rowsSelected = taskGrid.GetGridSelectedRows();

            btnChangeStatus.Enabled = rowsSelected != null && rowsSelected.Length > 0;
        }

        /// <summary>
        /// Both forms of the selection are read before any dialog opens, so they match the rows the
        /// user saw. With no selection the action is skipped, but SmartSelectRowIndex still runs.
        /// </summary>
        private void btnChangeStatus_Click(object sender, EventArgs e)
        {
            DataRow[] rowsSelected = taskGrid.GetGridSelectedRows();
            DataTable dtRowsSelected = taskGrid.GetSelectedAsDataTable();
            if (rowsSelected != null && rowsSelected.Length > 0)
            {
                DoChangeStatus(rowsSelected, dtRowsSelected);
            }

            taskGrid.SmartSelectRowIndex();

        }

        private void btnGet_Click(object sender, EventArgs e)
        {             
            RefreshData();
            //Needed because if we keep same Task ID the grid will not change its data and will not know we applied a 
            //new query/filter.
            //This will do a refresh and get the highlight and view to the next task best candidat after refresh
            taskGrid.SelectFirstRowIndex();
        }
        public event EventHandler Dirty_Changed;
        public event EventHandler CloseTab;


        #endregion
        #region IInnerTab Members

        /// <summary>
        /// Returns true on every call, so the tab can always close; it keeps no unsaved edits.
        /// </summary>
        public bool TabClosing()
        {
            return true;
        }

        public void TabClosed()
        {
        }



        /// <summary>
        /// The getter always returns false and the setter ignores its value.
        /// </summary>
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

        public System.Windows.Forms.Control GetControl()
        {
            return this;
        }

        public void GetLocalMenus(out System.Windows.Forms.MenuStrip outMenuStrip, out System.Windows.Forms.ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        /// <summary>
        /// Only the tab type is stored, so restoring this tab rebuilds it with an empty filter and
        /// no rows.
        /// </summary>
        public TabData GetTabData()
        {
            TabData retVal = new TabData();
            retVal.TabType = eTabType.TasksOrgWide;
            return retVal;
        }

        #endregion

        private void btnChangeDueDate_Click(object sender, EventArgs e)
        {
            DataRow[] rowsSelected = taskGrid.GetGridSelectedRows();
            DataTable dtRowsSelected = taskGrid.GetSelectedAsDataTable();
            if (rowsSelected != null && rowsSelected.Length > 0)
            {
                DoChangeDueDate(rowsSelected, dtRowsSelected);
            }

            taskGrid.SmartSelectRowIndex();
        }

        private void btnChangeStartDate_Click(object sender, EventArgs e)
        {
            DataRow[] rowsSelected = taskGrid.GetGridSelectedRows();
            DataTable dtRowsSelected = taskGrid.GetSelectedAsDataTable();
            if (rowsSelected != null && rowsSelected.Length > 0)
            {
                DoChangeStartDate(rowsSelected, dtRowsSelected);
            }

            taskGrid.SmartSelectRowIndex();

        }

        /// <summary>
        /// Unlike the other action buttons, this one moves the highlight to the first row rather
        /// than calling SmartSelectRowIndex.
        /// </summary>
        private void btnAssign_Click(object sender, EventArgs e)
        {
            DataRow[] rowsSelected = taskGrid.GetGridSelectedRows();
            DataTable dtRowsSelected = taskGrid.GetSelectedAsDataTable();
            if (rowsSelected != null && rowsSelected.Length > 0)
            {
                DoReassing(rowsSelected, dtRowsSelected);
            }
            taskGrid.SelectFirstRowIndex();
        }

        /// <summary>
        /// Collects the distinct project IDs of the rows in order of first appearance. Empty values
        /// and text that is not a valid Guid are skipped silently, so the result can be empty.
        /// </summary>
        private Guid[] GetProjectsIdsArray(DataRow[] inDataRows)
        {
            List<Guid> projIds = new List<Guid>();
            string projIdStr;
            Guid projIdGuid;
            foreach (DataRow selectedDataRow in inDataRows)
            {
                projIdStr = selectedDataRow[eTaskExecutionStaticColumns.ProjectId.ToString()].ToString();
                if (string.IsNullOrEmpty(projIdStr) == false)
                {
                    try
                    {
                        projIdGuid = new Guid(projIdStr);
                        if (projIds.Contains(projIdGuid) == false)
                        {
                            projIds.Add(projIdGuid);
                        }
                    }
                    catch (Exception) { }
                }
            }
            return projIds.ToArray();
        }

        private void taskGrid_DataHasChange(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Returns the surveyors common to every given project: for project A {u1,u2,u3} and
        /// project B {u2,u3,u4} the result is {u2,u3}. The first project seeds the list and each
        /// later one narrows it. A later project whose lookup fails is skipped and narrows nothing.
        /// If the first lookup fails, the list starts empty and stays empty. Null or empty input
        /// yields an empty array.
        /// </summary>
        private IUser[] GetProjectsIntersectedUsers(Guid[] inProjIds)
        {
            List<IUser> projSurverors = new List<IUser>();

            if (inProjIds != null && inProjIds.Length > 0)
            {
                IUser[] surveyors = null;
                string msg = string.Empty;

                if (StaticUtils.ALVATRA.GetAllProjectSurveyorUsers(inProjIds[0], out surveyors, out msg))
                {
                    projSurverors.AddRange(surveyors);
                }
                for (int i = 1; i < inProjIds.Length; i++)
                {
                    surveyors = null;
                    msg = string.Empty;

                    if (StaticUtils.ALVATRA.GetAllProjectSurveyorUsers(inProjIds[i], out surveyors, out msg))
                    {
                        // Iterates backwards so RemoveAt does not shift the indices still to be
                        // visited. Membership uses Array.IndexOf, which compares with the users'
                        // Equals.
                        for (int j = projSurverors.Count - 1; j >= 0; j--)
                        {
                            if (Array.IndexOf(surveyors, projSurverors[j]) == -1)
                            {
                                projSurverors.RemoveAt(j);
                            }
                        }
                    }
                }
            }

            return projSurverors.ToArray();
        }

        /// <summary>
        /// Offers only the surveyors shared by all projects of the selected tasks, so one surveyor
        /// can take every task. The update runs only when the dialog succeeds and returns a
        /// surveyor.
        /// </summary>
        private void DoReassing(DataRow[] ioDataRows, DataTable inDataToShow)
        {
            Guid[] projIds = GetProjectsIdsArray(ioDataRows);
            IUser[] projSurverors = GetProjectsIntersectedUsers(projIds);
            IUser surveyor;
            string msg = string.Empty;
            List<int> taskIds = new List<int>();
            bool shoutAssign;
            if (SelectNewSurveyor.AssignToSurveyor(projSurverors, null, projIds, inDataToShow, out shoutAssign, out surveyor, out msg) && surveyor != null)
            {
                foreach (DataRow dataRow in ioDataRows)
                {
                    // The unboxing cast requires the TaskID column to hold int values; any other
                    // stored type throws here.
                    taskIds.Add((int)dataRow[eTaskExecutionStaticColumns.TaskID.ToString()]);
                }
                // Unlike the other actions, the filter is built by hand from the task IDs.
                // CreateFilter's result is cast through object to reach ITaskFilter.
                ITaskFilter filter = (ITaskFilter)(object)StaticUtils.STGAPI.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftTaskFilter);
                filter.TaskIDs = taskIds.ToArray();
                if (StaticUtils.STGAPI.TaskManager.SetTasksSurveyor(filter, surveyor.ID, msg))
                {
                    RefreshData();
                }
            }
        }
    }
}
