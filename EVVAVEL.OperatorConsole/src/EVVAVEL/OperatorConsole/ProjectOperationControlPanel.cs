/*
 * A WinForms panel that sits beside an OperationGridV2 and holds the status, date, surveyor,
 * round, hierarchy and misc filter controls for it. GetSubjectData runs after Get, after a status
 * update, on the grid's DataHasChange event and from ReloadData. The panel works in folder mode or
 * project mode, depending on which public MyInit overload is called. Folder mode uses only the
 * SurveyToGo APIProvider, while project mode also holds an ALVATRAProvider and SOProject and fills
 * the surveyor, round and hierarchy filters from them. Both overloads end in the private MyInit,
 * which stores the grid, applies CommonSettings defaults and builds the status list. mGrid stays
 * null until a MyInit overload has run, so the grid-facing handlers depend on that call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using ALVATRA;
using SurveyToGo.ClientAPI;
using EVVAVEL.OperatorConsole.Operations;

using Lorbenix.GenericLib;

namespace EVVAVEL.OperatorConsole
{
	public partial class ProjectOperationControlPanel : UserControl
	{
        /// <summary>
        /// Set by both MyInit overloads; in project mode it is taken from the ALVATRA provider. It
        /// supplies status display strings and the access checks.
        /// </summary>
        private SurveyToGo.ClientAPI.APIProvider mSTGAPI = null;
        /// <summary>
        /// Stays -1 unless the folder-mode overload stores its argument here.
        /// </summary>
        private int mFolderID = -1;
        /// <summary>
        /// Only the folder-mode overload sets this to true, and nothing in this class sets it back.
        /// Its default of false means project mode. It decides whether the surveyor and round
        /// loaders run and which ChangeSubjectStatusDlg constructor is used.
        /// </summary>
        private bool mFolderMode = false;
        private ALVATRA.ALVATRAProvider mALVATRA = null;
        private ALVATRA.SOProject mProject = null;
        /// <summary>
        /// Index i here matches item i in lstRounds, because both are filled in the same loop.
        /// </summary>
        private List<IRound> mProjectRounds = new List<IRound>();
		private OperationGridV2 mGrid = null;
        /// <summary>
        /// Defaults to true and is overwritten from the project in project mode. Only the
        /// project-mode status dialog receives it.
        /// </summary>
        private bool mAllowMoveFromReport = true;
        /// <summary>
        /// While false, chkSelectAll_CheckedChanged ignores Select All changes. It is lowered only
        /// around the programmatic uncheck in ddlSubjectStatus_SelectedIndexChanged.
        /// </summary>
        private bool mHandleCheckAllStatus = true;
        /// <summary>
        /// Stored from either overload; Guid.Empty for mSurveyID means no survey is fixed.
        /// </summary>
        private IResultFilter mBaseFilter = null;
        private Guid mSurveyID = Guid.Empty;

		private System.ComponentModel.IContainer components;
        private DateTimePicker dpckFilter1StartDate;
        private Label lblSubmitStartDate;
        private Label lblSubmitEndDate;
        private DateTimePicker dpckFilter1EndDate;
        private Button btnGet;
        private CheckedListBox ddlSubjectStatus;
        private Button btnUpdateStatus;
        private Label lblSubjectIDs;
        private TextBox txtSubjectIDs;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox grpSurveyors;
        private CheckedListBox lstSurveyors;
        private Button btnClearAll;
        private CheckBox chkSelectAll;
        private Label lblObservationCount;
        private GroupBox grpRounds;
        private CheckedListBox lstRounds;
        private Button btnExport;
        private TextBox txtExternalID;
        private Label lblExternalID;
        private CheckBox chkFullRowSelection;
        private CheckBox chkFilterDate2;
        private CheckBox chkFilterDate1;
        private DateTimePicker dpckFilter2EndDate;
        private DateTimePicker dpckFilter2StartDate;
        private Label lblUploadStart;
        private Label lblUploadEnd;
        private Label lblMiscMode;
        private ComboBox ddlObservationMode;
        private ComboBox ddlObservationFiltered;
        private Label lblMiscFiltered;
        private ComboBox ddlObservationCompleted;
        private Label lblMiscCompleted;
        private GroupBox grpMiscProps;
        private Button btnShowAssignments;
        private TextBox txtSubjectData;
        private Label lblSubjectData;
        private CheckBox chkShowInGroups;
        private CheckBox chkQAResponsible;
        private CheckBox chkIncludeInactiveSurveys;
        /// <summary>
        /// Filled through the out parameters of GenUtils.SetDefaultDates, so each SetDefaultDates
        /// call, at init and on Reset, replaces both values.
        /// </summary>
        protected eSubjectExecutionDateColumns mFirstFilter;
        protected eSubjectExecutionDateColumns mSecondFilter;
        private HierarchySelector hierSelector;
        private LinkLabel lnkEditColumns;
        /// <summary>
        /// Null while the event has no subscribers, which btnShowAssignments_Click checks before
        /// raising it.
        /// </summary>
        private EventHandler mShowAssignments;
        /// <summary>
        /// Explicit accessors store the handlers in mShowAssignments so the Assign button can raise
        /// them directly. The button starts hidden until ShowAssign is set.
        /// </summary>
        public event EventHandler ShowAssignments
        {
            add
            {
                // Delegate.Combine accepts a null current value, so the first subscriber simply
                // becomes the delegate.
                this.mShowAssignments
                  = (EventHandler)System.Delegate.Combine(this.mShowAssignments, value);
            }
            remove
            {
                // Delegate.Remove returns null once the last handler is removed, which turns the
                // Assign click back into a no-op.
                this.mShowAssignments
                    = (EventHandler)System.Delegate.Remove(this.mShowAssignments, value);
            }
        }

		/// <summary>
		/// Only builds the designer controls. A MyInit overload must follow before the grid is
		/// touched.
		/// </summary>
		public ProjectOperationControlPanel()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Returns Guid.Empty when no project is set, as in folder mode.
        /// </summary>
        public Guid ProjectID
        {
            get
            {
                Guid res = Guid.Empty;
                if (mProject != null)
                {
                    res = mProject.ID;
                }
                return res;
            }
        }

		/// <summary>
		/// Has no state of its own and reads and writes the Assign button's visibility directly.
		/// </summary>
		public bool ShowAssign
		{
			get
			{
				return btnShowAssignments.Visible;
			}
			set
			{
				btnShowAssignments.Visible = value;
			}
		}

        public bool ShowIncludeInactiveSurveysCheckBox
        {
            get
            {
                return chkIncludeInactiveSurveys.Visible;
            }
            set
            {
                chkIncludeInactiveSurveys.Visible = value;
            }
        }

        /// <summary>
        /// Folder-mode entry point. inSurveyID may be Guid.Empty, meaning no single survey; the
        /// access check in the shared MyInit also depends on that.
        /// </summary>
        public void MyInit(SurveyToGo.ClientAPI.APIProvider inSTGAPI, Guid inSurveyID, int inFolderID, OperationGridV2 inGrid, bool inFullRowSelection, bool inGroupBy, IResultFilter inBaseFilter)
        {
            mSTGAPI = inSTGAPI;
            mFolderID = inFolderID;
            // Folder mode makes LoadSurveyorsList and LoadProjectRounds do nothing, and mALVATRA and
            // mProject stay null. The surveyor, round and hierarchy filters are hidden to match.
            mFolderMode = true;
            grpSurveyors.Visible = false;
            grpRounds.Visible = false;
            hierSelector.Visible = false;
            if (inSurveyID != Guid.Empty)
            {
                chkIncludeInactiveSurveys.Visible = false; // can edit only status of current (selected) survey.
                // With a fixed survey the box is hidden and forced on. Without one, the user may
                // change it, starting from the saved setting.
                chkIncludeInactiveSurveys.Checked = true;
            }
            else
            {
                chkIncludeInactiveSurveys.Visible = true;
                chkIncludeInactiveSurveys.Checked = CommonSettings.IncludeInactiveSurveys;
            }
            // Mode-specific setup happens before this call so that the shared MyInit sees the
            // final mSTGAPI and survey state.
            this.MyInit(inGrid, inBaseFilter, inSurveyID, inFullRowSelection, inGroupBy);
        }

        /// <summary>
        /// Project-mode entry point. mFolderMode is not assigned here and keeps its default of
        /// false.
        /// </summary>
        public void MyInit(ALVATRA.ALVATRAProvider inALVATRA, ALVATRA.SOProject inProject, OperationGridV2 inGrid,
            bool inFullRowSelection, bool inGroupBy, bool inIncludeInactiveSurveys, IResultFilter inBaseFilter, Guid inSurveyID)
        {
            mALVATRA = inALVATRA;
            // The shared MyInit and LoadSubjectStatus use mSTGAPI, so it must be set from the SO
            // provider before that call. inProject must be non-null; its properties are read
            // directly.
            mSTGAPI = (APIProvider)mALVATRA.STGAPI;
            mProject = inProject;
            // Both loaders read mProject.ID, so mProject must be assigned on the line above first.
            LoadSurveyorsList();
            LoadProjectRounds();
            // Without location data the hierarchy selector is hidden and never initialised, but
            // ClearAllFilters still calls its ClearSelection.
            if (inProject.HasLocation)
            {
                hierSelector.MyInit(mALVATRA, inProject.ID);
            }
            else
            {
                hierSelector.Visible = false;
            }

            mAllowMoveFromReport = mProject.AllowMoveFromReports;
            // Only the checked state comes from the caller; the checkbox's visibility is left as
            // the host or designer set it.
            chkIncludeInactiveSurveys.Checked = inIncludeInactiveSurveys;

            this.MyInit(inGrid, inBaseFilter, inSurveyID, inFullRowSelection, inGroupBy);
        }

        /// <summary>
        /// Shared by both public overloads, which must first set mSTGAPI and, in project mode,
        /// mProject. The grid is stored before its display options are applied to it. Each call
        /// adds another DataHasChange handler.
        /// </summary>
        private void MyInit(OperationGridV2 inGrid, IResultFilter inBaseFilter, Guid inSurveyID, bool inFullRowSelection, bool inGroupBy)
        {
            mBaseFilter = inBaseFilter;
            mGrid = inGrid;
            mSurveyID = inSurveyID;
            // Setting Checked raises the CheckedChanged handlers, which dereference mGrid. mGrid
            // is therefore assigned above before these lines, and the grid property is then set
            // explicitly as well.
            chkFullRowSelection.Checked = inFullRowSelection;
            mGrid.FullRowSelection = inFullRowSelection;
            chkShowInGroups.Checked = inGroupBy;
            mGrid.ShowInGroup = inGroupBy;
            SetDefaultDates();
            // LoadSubjectStatus needs mSTGAPI to build the status labels, so it runs after both
            // overloads have set it.
            LoadSubjectStatus();
            // Each call to this method adds one more subscription. Calling MyInit twice on the
            // same grid would therefore make each data change reload twice.
            mGrid.DataHasChange += new EventHandler(mGrid_DataHasChange);
            bool isEnabled = false;
            // The Edit Columns link starts hidden and becomes visible only through the
            // project-role branch, never in folder mode.
            lnkEditColumns.Visible = false;
            // A project grants QA visibility by role on the project. Without one, an admin
            // qualifies when there is no survey; otherwise the Supervisor bit of the survey access
            // flags is required.
            if (mProject != null && mProject.ID != Guid.Empty)
            {
                // If user is supervisor or super supervisor on the project, make the qa responsible check box visible.
                eSOProjectAccessType prjAccess = StaticUtils.ALVATRA.GetProjectRole(mProject.ID);
                isEnabled = (prjAccess == eSOProjectAccessType.Manager || prjAccess == eSOProjectAccessType.Admin);
                lnkEditColumns.Visible = isEnabled;
            }
            else
            {
                if (mSurveyID == Guid.Empty)
                {
                    isEnabled = mSTGAPI.LocalUser.IsAdmin;
                }
                else
                {
                    // The test is true when the cached access flags for the survey share any bit
                    // with eSTGAccessType.Admin.
                    isEnabled = (mSTGAPI.GetItemAccessForMeCached(mSurveyID) & (eSTGAccessType.Admin)) != 0;
                }
            }
            chkQAResponsible.Visible = isEnabled;
            // The box is checked even when it is hidden.
            chkQAResponsible.Checked = true;

            // Index 0 is "All" in each of these designer-filled lists.
            ddlObservationFiltered.SelectedIndex = 0;
            ddlObservationCompleted.SelectedIndex = 0;
            ddlObservationMode.SelectedIndex = 0;

            // If this setting is off, the grid stays empty until the user presses Get or the grid
            // raises DataHasChange.
            if (CommonSettings.ProjectAutoGetOperationControl)
            {
                GetSubjectData(false);
            }
        }

        private void mGrid_DataHasChange(object sender, EventArgs e)
        {
            GetSubjectData(false);
        }

        /// <summary>
        /// With inFull, the surveyor and round lists are rebuilt from the provider first, which
        /// clears any checks the user had in them. Without it, only the data is reloaded.
        /// </summary>
        public void ReloadData(bool inFull)
        {
            if (inFull)
            {
                DoFullRefresh();
            }

            GetSubjectData(false);
        }

        /// <summary>
        /// Does nothing in folder mode, since both loaders return early there.
        /// </summary>
        private void DoFullRefresh()
        {
            LoadSurveyorsList();
            LoadProjectRounds();
        }

        /// <summary>
        /// The date pickers, their enabling checkboxes and three CommonSettings values are passed
        /// to GenUtils, which also reports which date columns the two filters use.
        /// </summary>
        private void SetDefaultDates()
        {
            GenUtils.SetDefaultDates(dpckFilter1StartDate, dpckFilter1EndDate, chkFilterDate1,
                dpckFilter2StartDate, dpckFilter2EndDate, chkFilterDate2,
                CommonSettings.ProjectDaysFilter, CommonSettings.ProjectColumnDateFilters, CommonSettings.ProjectColumnDateFiltersDefault,
                out mFirstFilter, out mSecondFilter);
        }

        /// <summary>
        /// Movable and HoldMovable are never offered in the list. Clearing first keeps a repeat
        /// call from duplicating items. Default checks are applied only after the sorted list is in
        /// place.
        /// </summary>
        private void LoadSubjectStatus()
        {
            ddlSubjectStatus.Items.Clear();
            // The list is sorted by SubjectStatusComparer, not by enum order.
            SubjectStatusComparer comparer = new SubjectStatusComparer();
            List<ObjectString<eSubjectStatus>> list = new List<ObjectString<eSubjectStatus>>();
            foreach (eSubjectStatus subjectStatus in Enum.GetValues(typeof(eSubjectStatus)))
            {
                // Remove the "Movable" & "HoldMovable" states from the options in the dropdown
                if (subjectStatus != eSubjectStatus.Movable && subjectStatus != eSubjectStatus.HoldMovable)
                {
                    // The label comes from OperationGridV2.GetStatusString, so the same text
                    // appears in the list and in the grid.
                    list.Add(new ObjectString<eSubjectStatus>(subjectStatus, OperationGridV2.GetStatusString(mSTGAPI, subjectStatus)));
                }
            }
            list.Sort(comparer);
            ddlSubjectStatus.Items.AddRange(list.ToArray());

            CheckDefaultStatus();
        }

        /// <summary>
        /// The saved filter from CommonSettings drives the checks. Each item is set explicitly
        /// either way, so earlier checks never survive.
        /// </summary>
        private void CheckDefaultStatus()
        {
            if (ddlSubjectStatus.Items != null && ddlSubjectStatus.Items.Count > 0)
            {
                for (int i = 0; i < ddlSubjectStatus.Items.Count; i++)
                {
                    ObjectString<eSubjectStatus> objStr = (ObjectString<eSubjectStatus>)ddlSubjectStatus.Items[i];

                    // An item is checked only if its status value appears in the saved filter
                    // array. A null array leaves every item unchecked.
                    if (CommonSettings.ProjectSubjectStatusFilter != null &&
                        Array.IndexOf(CommonSettings.ProjectSubjectStatusFilter, objStr.Value) != -1)
                    {
                        ddlSubjectStatus.SetItemChecked(i, true);
                    }
                    else
                    {
                        ddlSubjectStatus.SetItemChecked(i, false);
                    }
                }
            }
            // If no filter select all when search
            if (CommonSettings.ProjectSubjectStatusFilter == null || CommonSettings.ProjectSubjectStatusFilter.Length == 0)
            {
                chkSelectAll.Checked = true;
            }
        }

        /// <summary>
        /// Called only from the Select All handler.
        /// </summary>
        private void CheckAllStatuses()
        {
            for (int i = 0; i < ddlSubjectStatus.Items.Count; i++)
            {
                ddlSubjectStatus.SetItemChecked(i, true);
            }
        }

        private void UnCheckAllStatuses()
        {
            for (int i = 0; i < ddlSubjectStatus.Items.Count; i++)
            {
                ddlSubjectStatus.SetItemChecked(i, false);
            }
            // This also keeps Select All consistent when statuses are cleared by Reset rather than
            // by the checkbox itself.
            chkSelectAll.Checked = false;
        }

        private void LoadSurveyorsList()
        {
            if (!mFolderMode)
            {
                // Cleared before the fetch, so a failed fetch leaves the list empty rather than
                // stale.
                lstSurveyors.Items.Clear();

                SOProjectSurveyor[] surveyors = null;
                string errorMessage = string.Empty;

                // On failure the surveyor list is left empty.
                bool success = mALVATRA.GetProjectSurveyors(true, mProject.ID, out surveyors, out errorMessage);
                if (success)
                {
                    // The SOProjectSurveyor objects themselves are the list items, so any code
                    // reading the checked items gets those objects.
                    lstSurveyors.Items.AddRange(surveyors);
                }
            }
        }

        /// <summary>
        /// mProjectRounds is kept in the same order as the items in lstRounds. A null or empty
        /// round set leaves both empty.
        /// </summary>
        private void LoadProjectRounds()
        {
            if (!mFolderMode)
            {
                IRounds rounds = null;
                RoundListItem rli = null;
                // Both collections are cleared together so they stay index-aligned even if the
                // fetch returns nothing.
                mProjectRounds.Clear();
                lstRounds.Items.Clear();

                rounds = mALVATRA.GetProjectRounds(mProject.ID);
                if (rounds != null && rounds.Count > 0)
                {
                    for (int i = 0; i < rounds.Count; i++)
                    {
                        mProjectRounds.Add(rounds[i]);
                        rli = new RoundListItem(rounds[i]);
                        lstRounds.Items.Add(rli);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the grid should be reloaded. Every failure is reported with a message
        /// box and never rethrown.
        /// </summary>
        private bool UpdateubjectsStatus()
        {
            bool status = false;

            try
            {
                // The selection comes from the grid. An empty or null selection shows a prompt
                // instead of opening the dialog.
                DataRow[] dr = mGrid.SelectedRows;

                if (dr != null && dr.Length > 0)
                {
                    // Clone copies only the schema of the selected rows' table. The dialog then
                    // gets its own table of copied rows rather than rows still attached to the
                    // grid's table.
                    DataTable dt = dr[0].Table.Clone();
                    foreach (DataRow row in dr)
                    {
                        // ImportRow copies each row's values and row state into the detached
                        // table.
                        dt.ImportRow(row);
                    }

                    ChangeSubjectStatusDlg dlg = null;
                    // Folder mode passes only the table and the SurveyToGo API. Project mode also
                    // passes the project ID, the ALVATRA provider and the move-from-report flag.
                    if (mFolderMode)
                    {
                        dlg = new ChangeSubjectStatusDlg(dt, mSTGAPI);
                    }
                    else
                    {
                        dlg = new ChangeSubjectStatusDlg(mProject.ID, dt, mALVATRA, this.mAllowMoveFromReport);
                    }
                    DialogResult res = dlg.ShowDialog();
                    // Abort counts as a change as well as OK, so the caller reloads the grid in
                    // both cases. Any other result, an empty selection or an exception returns
                    // false and nothing is reloaded.
                    status = (res == DialogResult.OK || res == DialogResult.Abort);
                }
                else
                {
                    MessageBox.Show("Please select first subjects to update", "Error");
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace in the message.
                MessageBox.Show(ex.ToString(), "Error");
            }

            return status;
        }

        /// <summary>
        /// Resets every filter control. The display and QA/inactive checkboxes (full row, groups,
        /// QA responsible, include inactive) are left unchanged.
        /// </summary>
        private void ClearAllFilters()
        {
            // Clear Select All first. A CheckBox raises no CheckedChanged when set to the value it
            // already has, so if it stayed checked, setting it to true in CheckDefaultStatus would
            // not re-check every status.
            UnCheckAllStatuses();
            CheckDefaultStatus();

            // The dates, and the two date-filter fields, are reapplied from CommonSettings exactly
            // as at init.
            SetDefaultDates();

            txtSubjectIDs.Text = string.Empty;
            txtExternalID.Text = string.Empty;
            txtSubjectData.Text = string.Empty;

            ddlObservationFiltered.SelectedIndex = 0;
            ddlObservationCompleted.SelectedIndex = 0;
            ddlObservationMode.SelectedIndex = 0;

            hierSelector.ClearSelection();

            // Unchecks each checked surveyor and, below, each checked round. The items themselves
            // stay in place.
            foreach (int index in lstSurveyors.CheckedIndices)
            {
                lstSurveyors.SetItemCheckState(index, CheckState.Unchecked);
            }

            foreach (int index in lstRounds.CheckedIndices)
            {
                lstRounds.SetItemCheckState(index, CheckState.Unchecked);
            }
        }

        /// <summary>
        /// Validates both date ranges before loading. Example: with Submit Date ticked, start on
        /// the 5th and end on the 4th, the first check fails, the message box appears and nothing
        /// is reloaded. Unticking that box skips the check.
        /// </summary>
        private void btnGet_Click(object sender, EventArgs e)
        {
            DateTime endDate1 = dpckFilter1EndDate.Value;
            // Each date range is checked only while its filter box is ticked. An end date equal to
            // the start date is accepted.
            if ((endDate1.CompareTo(dpckFilter1StartDate.Value) >= 0) || !this.chkFilterDate1.Checked)
            {
                DateTime endDate2 = dpckFilter2EndDate.Value;
                if ((endDate2.CompareTo(dpckFilter2StartDate.Value) >= 0) || !this.chkFilterDate2.Checked)
                {
                    // Unlike the other reload paths, this one passes true and then selects the
                    // grid's first row.
                    GetSubjectData(true);
                    mGrid.SelectFirstRowIndex();
                }
                else
                {
                    MessageBox.Show("The Start Date must be greater than the End Date.");
                }
            }
            else
            {
                MessageBox.Show("The Start Date must be greater than the End Date.");
            }
        }

        private void btnUpdateStatus_Click(object sender, EventArgs e)
        {
            // The grid is reloaded only when the dialog returned OK or Abort.
            bool status = UpdateubjectsStatus();
            if (status)
            {
                GetSubjectData(false);
                // Reselect a row after the reload, since the updated rows may no longer match the
                // current filters.
                mGrid.SmartSelectRowIndex();
            }
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            ClearAllFilters();
        }

        /// <summary>
        /// Checking Select All ticks every status; unchecking it clears them all, subject to the
        /// guard.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (mHandleCheckAllStatus)
            {
                if (chkSelectAll.Checked)
                {
                    CheckAllStatuses();
                }
                else
                {
                    UnCheckAllStatuses();
                }
            }
        }

        /// <summary>
        /// The export is entirely the grid's job; the panel's filters are not passed to it.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            mGrid.Export();
        }

        private void chkFullRowSelection_CheckedChanged(object sender, EventArgs e)
        {
            mGrid.FullRowSelection = this.chkFullRowSelection.Checked;
        }

        /// <summary>
        /// With CheckOnClick set, a click on a status both toggles its check and raises this event.
        /// </summary>
        private void ddlSubjectStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Turn the guard off so that clearing Select All here doesn't run UnCheckAllStatuses
            // and wipe the status the user just clicked. Any manual change to the status list
            // clears Select All but leaves every other check as it was.
            mHandleCheckAllStatus = false;
            chkSelectAll.Checked = false;
            mHandleCheckAllStatus = true;
        }

        /// <summary>
        /// Enables the first (Submit) date pickers only while their checkbox is ticked.
        /// </summary>
        private void chkVisitDate_CheckedChanged(object sender, EventArgs e)
        {
            this.dpckFilter1StartDate.Enabled = this.dpckFilter1EndDate.Enabled = this.chkFilterDate1.Checked;
        }

        /// <summary>
        /// Enables the second (Upload) date pickers only while their checkbox is ticked.
        /// </summary>
        private void chkUpload_CheckedChanged(object sender, EventArgs e)
        {
            this.dpckFilter2StartDate.Enabled = this.dpckFilter2EndDate.Enabled = this.chkFilterDate2.Checked;
        }

		private void btnShowAssignments_Click(object sender, EventArgs e)
		{
			// With no subscriber the click does nothing.
			if (mShowAssignments != null)
			{
				mShowAssignments(this, EventArgs.Empty);
			}
		}

        /// <summary>
        /// Applies the grouping choice to the grid immediately, without reloading.
        /// </summary>
        private void chkShowInGroups_CheckedChanged(object sender, System.EventArgs e)
        {
            mGrid.ShowInGroup = chkShowInGroups.Checked;
        }

        private void lnkEditColumns_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ProjectID is Guid.Empty in folder mode. The link is only made visible in project
            // mode, after the role check.
            GenUtils.CallEditColumns(ProjectID);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here. Child controls are
            // disposed by the base UserControl.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.dpckFilter1StartDate = new System.Windows.Forms.DateTimePicker();
            this.lblSubmitStartDate = new System.Windows.Forms.Label();
            this.lblSubmitEndDate = new System.Windows.Forms.Label();
            this.dpckFilter1EndDate = new System.Windows.Forms.DateTimePicker();
            this.btnGet = new System.Windows.Forms.Button();
            this.ddlSubjectStatus = new System.Windows.Forms.CheckedListBox();
            this.btnUpdateStatus = new System.Windows.Forms.Button();
            this.lblSubjectIDs = new System.Windows.Forms.Label();
            this.txtSubjectIDs = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkFilterDate2 = new System.Windows.Forms.CheckBox();
            this.chkFilterDate1 = new System.Windows.Forms.CheckBox();
            this.dpckFilter2EndDate = new System.Windows.Forms.DateTimePicker();
            this.dpckFilter2StartDate = new System.Windows.Forms.DateTimePicker();
            this.lblUploadStart = new System.Windows.Forms.Label();
            this.lblUploadEnd = new System.Windows.Forms.Label();
            this.grpSurveyors = new System.Windows.Forms.GroupBox();
            this.lstSurveyors = new System.Windows.Forms.CheckedListBox();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.lblObservationCount = new System.Windows.Forms.Label();
            this.grpRounds = new System.Windows.Forms.GroupBox();
            this.lstRounds = new System.Windows.Forms.CheckedListBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.txtExternalID = new System.Windows.Forms.TextBox();
            this.lblExternalID = new System.Windows.Forms.Label();
            this.chkFullRowSelection = new System.Windows.Forms.CheckBox();
            this.lblMiscMode = new System.Windows.Forms.Label();
            this.ddlObservationMode = new System.Windows.Forms.ComboBox();
            this.ddlObservationFiltered = new System.Windows.Forms.ComboBox();
            this.lblMiscFiltered = new System.Windows.Forms.Label();
            this.ddlObservationCompleted = new System.Windows.Forms.ComboBox();
            this.lblMiscCompleted = new System.Windows.Forms.Label();
            this.grpMiscProps = new System.Windows.Forms.GroupBox();
            this.btnShowAssignments = new System.Windows.Forms.Button();
            this.txtSubjectData = new System.Windows.Forms.TextBox();
            this.lblSubjectData = new System.Windows.Forms.Label();
            this.chkShowInGroups = new System.Windows.Forms.CheckBox();
            this.chkQAResponsible = new System.Windows.Forms.CheckBox();
            this.chkIncludeInactiveSurveys = new System.Windows.Forms.CheckBox();
            this.hierSelector = new HierarchySelector();
            this.lnkEditColumns = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpSurveyors.SuspendLayout();
            this.grpRounds.SuspendLayout();
            this.grpMiscProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // dpckFilter1StartDate
            // 
            this.dpckFilter1StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter1StartDate.Location = new System.Drawing.Point(47, 38);
            this.dpckFilter1StartDate.Name = "dpckFilter1StartDate";
            this.dpckFilter1StartDate.Size = new System.Drawing.Size(106, 20);
            this.dpckFilter1StartDate.TabIndex = 0;
            // 
            // lblSubmitStartDate
            // 
            this.lblSubmitStartDate.AutoEllipsis = true;
            this.lblSubmitStartDate.AutoSize = true;
            this.lblSubmitStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSubmitStartDate.Location = new System.Drawing.Point(6, 40);
            this.lblSubmitStartDate.Name = "lblSubmitStartDate";
            this.lblSubmitStartDate.Size = new System.Drawing.Size(35, 15);
            this.lblSubmitStartDate.TabIndex = 2;
            this.lblSubmitStartDate.Text = "Start:";
            // 
            // lblSubmitEndDate
            // 
            this.lblSubmitEndDate.AutoEllipsis = true;
            this.lblSubmitEndDate.AutoSize = true;
            this.lblSubmitEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSubmitEndDate.Location = new System.Drawing.Point(6, 66);
            this.lblSubmitEndDate.Name = "lblSubmitEndDate";
            this.lblSubmitEndDate.Size = new System.Drawing.Size(32, 15);
            this.lblSubmitEndDate.TabIndex = 3;
            this.lblSubmitEndDate.Text = "End:";
            // 
            // dpckFilter1EndDate
            // 
            this.dpckFilter1EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter1EndDate.Location = new System.Drawing.Point(47, 64);
            this.dpckFilter1EndDate.Name = "dpckFilter1EndDate";
            this.dpckFilter1EndDate.Size = new System.Drawing.Size(106, 20);
            this.dpckFilter1EndDate.TabIndex = 1;
            // 
            // btnGet
            // 
            this.btnGet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGet.Location = new System.Drawing.Point(6, 200);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(61, 23);
            this.btnGet.TabIndex = 8;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // ddlSubjectStatus
            // 
            this.ddlSubjectStatus.CheckOnClick = true;
            this.ddlSubjectStatus.FormattingEnabled = true;
            this.ddlSubjectStatus.Location = new System.Drawing.Point(6, 34);
            this.ddlSubjectStatus.Name = "ddlSubjectStatus";
            this.ddlSubjectStatus.Size = new System.Drawing.Size(145, 139);
            this.ddlSubjectStatus.TabIndex = 1;
            this.ddlSubjectStatus.ThreeDCheckBoxes = true;
            this.ddlSubjectStatus.SelectedIndexChanged += new System.EventHandler(this.ddlSubjectStatus_SelectedIndexChanged);
            // 
            // btnUpdateStatus
            // 
            this.btnUpdateStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpdateStatus.Location = new System.Drawing.Point(73, 200);
            this.btnUpdateStatus.Name = "btnUpdateStatus";
            this.btnUpdateStatus.Size = new System.Drawing.Size(91, 23);
            this.btnUpdateStatus.TabIndex = 9;
            this.btnUpdateStatus.Text = "Update Status";
            this.btnUpdateStatus.UseVisualStyleBackColor = true;
            this.btnUpdateStatus.Click += new System.EventHandler(this.btnUpdateStatus_Click);
            // 
            // lblSubjectIDs
            // 
            this.lblSubjectIDs.AutoEllipsis = true;
            this.lblSubjectIDs.AutoSize = true;
            this.lblSubjectIDs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSubjectIDs.Location = new System.Drawing.Point(531, 43);
            this.lblSubjectIDs.Name = "lblSubjectIDs";
            this.lblSubjectIDs.Size = new System.Drawing.Size(72, 15);
            this.lblSubjectIDs.TabIndex = 8;
            this.lblSubjectIDs.Text = "Subject IDs:";
            // 
            // txtSubjectIDs
            // 
            this.txtSubjectIDs.Location = new System.Drawing.Point(609, 42);
            this.txtSubjectIDs.Multiline = true;
            this.txtSubjectIDs.Name = "txtSubjectIDs";
            this.txtSubjectIDs.Size = new System.Drawing.Size(134, 20);
            this.txtSubjectIDs.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSelectAll);
            this.groupBox1.Controls.Add(this.ddlSubjectStatus);
            this.groupBox1.Location = new System.Drawing.Point(6, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(158, 185);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Observation Status:";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkFilterDate2);
            this.groupBox2.Controls.Add(this.chkFilterDate1);
            this.groupBox2.Controls.Add(this.dpckFilter2EndDate);
            this.groupBox2.Controls.Add(this.dpckFilter2StartDate);
            this.groupBox2.Controls.Add(this.lblUploadStart);
            this.groupBox2.Controls.Add(this.lblUploadEnd);
            this.groupBox2.Controls.Add(this.dpckFilter1EndDate);
            this.groupBox2.Controls.Add(this.dpckFilter1StartDate);
            this.groupBox2.Controls.Add(this.lblSubmitStartDate);
            this.groupBox2.Controls.Add(this.lblSubmitEndDate);
            this.groupBox2.Location = new System.Drawing.Point(170, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(163, 185);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dates:";
            // 
            // chkFilterDate2
            // 
            this.chkFilterDate2.AutoSize = true;
            this.chkFilterDate2.Location = new System.Drawing.Point(9, 97);
            this.chkFilterDate2.Name = "chkFilterDate2";
            this.chkFilterDate2.Size = new System.Drawing.Size(86, 17);
            this.chkFilterDate2.TabIndex = 12;
            this.chkFilterDate2.Text = "Upload Date";
            this.chkFilterDate2.UseVisualStyleBackColor = true;
            this.chkFilterDate2.CheckedChanged += new System.EventHandler(this.chkUpload_CheckedChanged);
            // 
            // chkFilterDate1
            // 
            this.chkFilterDate1.AutoSize = true;
            this.chkFilterDate1.Location = new System.Drawing.Point(9, 15);
            this.chkFilterDate1.Name = "chkFilterDate1";
            this.chkFilterDate1.Size = new System.Drawing.Size(84, 17);
            this.chkFilterDate1.TabIndex = 11;
            this.chkFilterDate1.Text = "Submit Date";
            this.chkFilterDate1.UseVisualStyleBackColor = true;
            this.chkFilterDate1.CheckedChanged += new System.EventHandler(this.chkVisitDate_CheckedChanged);
            // 
            // dpckFilter2EndDate
            // 
            this.dpckFilter2EndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter2EndDate.Location = new System.Drawing.Point(47, 146);
            this.dpckFilter2EndDate.Name = "dpckFilter2EndDate";
            this.dpckFilter2EndDate.Size = new System.Drawing.Size(106, 20);
            this.dpckFilter2EndDate.TabIndex = 8;
            // 
            // dpckFilter2StartDate
            // 
            this.dpckFilter2StartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpckFilter2StartDate.Location = new System.Drawing.Point(47, 120);
            this.dpckFilter2StartDate.Name = "dpckFilter2StartDate";
            this.dpckFilter2StartDate.Size = new System.Drawing.Size(106, 20);
            this.dpckFilter2StartDate.TabIndex = 7;
            // 
            // lblUploadStart
            // 
            this.lblUploadStart.AutoEllipsis = true;
            this.lblUploadStart.AutoSize = true;
            this.lblUploadStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUploadStart.Location = new System.Drawing.Point(6, 122);
            this.lblUploadStart.Name = "lblUploadStart";
            this.lblUploadStart.Size = new System.Drawing.Size(35, 15);
            this.lblUploadStart.TabIndex = 9;
            this.lblUploadStart.Text = "Start:";
            // 
            // lblUploadEnd
            // 
            this.lblUploadEnd.AutoEllipsis = true;
            this.lblUploadEnd.AutoSize = true;
            this.lblUploadEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblUploadEnd.Location = new System.Drawing.Point(6, 148);
            this.lblUploadEnd.Name = "lblUploadEnd";
            this.lblUploadEnd.Size = new System.Drawing.Size(32, 15);
            this.lblUploadEnd.TabIndex = 10;
            this.lblUploadEnd.Text = "End:";
            // 
            // grpSurveyors
            // 
            this.grpSurveyors.Controls.Add(this.lstSurveyors);
            this.grpSurveyors.Location = new System.Drawing.Point(339, 3);
            this.grpSurveyors.Name = "grpSurveyors";
            this.grpSurveyors.Size = new System.Drawing.Size(186, 92);
            this.grpSurveyors.TabIndex = 2;
            this.grpSurveyors.TabStop = false;
            this.grpSurveyors.Text = "Surveyors:";
            // 
            // lstSurveyors
            // 
            this.lstSurveyors.CheckOnClick = true;
            this.lstSurveyors.FormattingEnabled = true;
            this.lstSurveyors.Location = new System.Drawing.Point(6, 14);
            this.lstSurveyors.Name = "lstSurveyors";
            this.lstSurveyors.Size = new System.Drawing.Size(171, 64);
            this.lstSurveyors.TabIndex = 0;
            this.lstSurveyors.ThreeDCheckBoxes = true;
            // 
            // btnClearAll
            // 
            this.btnClearAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearAll.Location = new System.Drawing.Point(170, 200);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(59, 23);
            this.btnClearAll.TabIndex = 10;
            this.btnClearAll.Text = "Reset";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // lblObservationCount
            // 
            this.lblObservationCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblObservationCount.AutoEllipsis = true;
            this.lblObservationCount.AutoSize = true;
            this.lblObservationCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblObservationCount.Location = new System.Drawing.Point(381, 203);
            this.lblObservationCount.Name = "lblObservationCount";
            this.lblObservationCount.Size = new System.Drawing.Size(80, 15);
            this.lblObservationCount.TabIndex = 16;
            this.lblObservationCount.Text = "Obs #: 99999";
            // 
            // grpRounds
            // 
            this.grpRounds.Controls.Add(this.lstRounds);
            this.grpRounds.Location = new System.Drawing.Point(339, 101);
            this.grpRounds.Name = "grpRounds";
            this.grpRounds.Size = new System.Drawing.Size(186, 68);
            this.grpRounds.TabIndex = 3;
            this.grpRounds.TabStop = false;
            this.grpRounds.Text = "Rounds:";
            // 
            // lstRounds
            // 
            this.lstRounds.CheckOnClick = true;
            this.lstRounds.FormattingEnabled = true;
            this.lstRounds.Location = new System.Drawing.Point(6, 15);
            this.lstRounds.Name = "lstRounds";
            this.lstRounds.Size = new System.Drawing.Size(171, 49);
            this.lstRounds.TabIndex = 0;
            this.lstRounds.ThreeDCheckBoxes = true;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.Location = new System.Drawing.Point(235, 200);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(67, 23);
            this.btnExport.TabIndex = 11;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // txtExternalID
            // 
            this.txtExternalID.Location = new System.Drawing.Point(609, 16);
            this.txtExternalID.Name = "txtExternalID";
            this.txtExternalID.Size = new System.Drawing.Size(134, 20);
            this.txtExternalID.TabIndex = 4;
            // 
            // lblExternalID
            // 
            this.lblExternalID.AutoEllipsis = true;
            this.lblExternalID.AutoSize = true;
            this.lblExternalID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblExternalID.Location = new System.Drawing.Point(531, 17);
            this.lblExternalID.Name = "lblExternalID";
            this.lblExternalID.Size = new System.Drawing.Size(70, 15);
            this.lblExternalID.TabIndex = 16;
            this.lblExternalID.Text = "External ID:";
            // 
            // chkFullRowSelection
            // 
            this.chkFullRowSelection.AutoSize = true;
            this.chkFullRowSelection.Location = new System.Drawing.Point(535, 191);
            this.chkFullRowSelection.Name = "chkFullRowSelection";
            this.chkFullRowSelection.Size = new System.Drawing.Size(114, 17);
            this.chkFullRowSelection.TabIndex = 13;
            this.chkFullRowSelection.Text = "Full Row Selection";
            this.chkFullRowSelection.UseVisualStyleBackColor = true;
            this.chkFullRowSelection.CheckedChanged += new System.EventHandler(this.chkFullRowSelection_CheckedChanged);
            // 
            // lblMiscMode
            // 
            this.lblMiscMode.AutoEllipsis = true;
            this.lblMiscMode.AutoSize = true;
            this.lblMiscMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMiscMode.Location = new System.Drawing.Point(6, 16);
            this.lblMiscMode.Name = "lblMiscMode";
            this.lblMiscMode.Size = new System.Drawing.Size(39, 15);
            this.lblMiscMode.TabIndex = 17;
            this.lblMiscMode.Text = "Mode";
            // 
            // ddlObservationMode
            // 
            this.ddlObservationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlObservationMode.FormattingEnabled = true;
            this.ddlObservationMode.Items.AddRange(new object[] {
            "All",
            "Production Only",
            "Test Only"});
            this.ddlObservationMode.Location = new System.Drawing.Point(93, 15);
            this.ddlObservationMode.MaxDropDownItems = 3;
            this.ddlObservationMode.Name = "ddlObservationMode";
            this.ddlObservationMode.Size = new System.Drawing.Size(110, 21);
            this.ddlObservationMode.TabIndex = 0;
            // 
            // ddlObservationFiltered
            // 
            this.ddlObservationFiltered.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlObservationFiltered.FormattingEnabled = true;
            this.ddlObservationFiltered.Items.AddRange(new object[] {
            "All",
            "Filtered Only",
            "Not Filtered Only"});
            this.ddlObservationFiltered.Location = new System.Drawing.Point(93, 42);
            this.ddlObservationFiltered.MaxDropDownItems = 3;
            this.ddlObservationFiltered.Name = "ddlObservationFiltered";
            this.ddlObservationFiltered.Size = new System.Drawing.Size(110, 21);
            this.ddlObservationFiltered.TabIndex = 1;
            // 
            // lblMiscFiltered
            // 
            this.lblMiscFiltered.AutoEllipsis = true;
            this.lblMiscFiltered.AutoSize = true;
            this.lblMiscFiltered.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMiscFiltered.Location = new System.Drawing.Point(6, 43);
            this.lblMiscFiltered.Name = "lblMiscFiltered";
            this.lblMiscFiltered.Size = new System.Drawing.Size(48, 15);
            this.lblMiscFiltered.TabIndex = 19;
            this.lblMiscFiltered.Text = "Filtered";
            // 
            // ddlObservationCompleted
            // 
            this.ddlObservationCompleted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlObservationCompleted.FormattingEnabled = true;
            this.ddlObservationCompleted.Items.AddRange(new object[] {
            "All",
            "Completed Only",
            "Not Completed Only"});
            this.ddlObservationCompleted.Location = new System.Drawing.Point(93, 69);
            this.ddlObservationCompleted.MaxDropDownItems = 3;
            this.ddlObservationCompleted.Name = "ddlObservationCompleted";
            this.ddlObservationCompleted.Size = new System.Drawing.Size(110, 21);
            this.ddlObservationCompleted.TabIndex = 2;
            // 
            // lblMiscCompleted
            // 
            this.lblMiscCompleted.AutoEllipsis = true;
            this.lblMiscCompleted.AutoSize = true;
            this.lblMiscCompleted.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblMiscCompleted.Location = new System.Drawing.Point(6, 70);
            this.lblMiscCompleted.Name = "lblMiscCompleted";
            this.lblMiscCompleted.Size = new System.Drawing.Size(81, 15);
            this.lblMiscCompleted.TabIndex = 21;
            this.lblMiscCompleted.Text = "Uncompleted";
            // 
            // grpMiscProps
            // 
            this.grpMiscProps.Controls.Add(this.lblMiscMode);
            this.grpMiscProps.Controls.Add(this.ddlObservationCompleted);
            this.grpMiscProps.Controls.Add(this.ddlObservationMode);
            this.grpMiscProps.Controls.Add(this.lblMiscCompleted);
            this.grpMiscProps.Controls.Add(this.lblMiscFiltered);
            this.grpMiscProps.Controls.Add(this.ddlObservationFiltered);
            this.grpMiscProps.Location = new System.Drawing.Point(534, 93);
            this.grpMiscProps.Name = "grpMiscProps";
            this.grpMiscProps.Size = new System.Drawing.Size(209, 94);
            this.grpMiscProps.TabIndex = 7;
            this.grpMiscProps.TabStop = false;
            this.grpMiscProps.Text = "Misc";
            // 
            // btnShowAssignments
            // 
            this.btnShowAssignments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnShowAssignments.Location = new System.Drawing.Point(308, 200);
            this.btnShowAssignments.Name = "btnShowAssignments";
            this.btnShowAssignments.Size = new System.Drawing.Size(67, 23);
            this.btnShowAssignments.TabIndex = 12;
            this.btnShowAssignments.Text = "Assign";
            this.btnShowAssignments.UseVisualStyleBackColor = true;
            this.btnShowAssignments.Visible = false;
            this.btnShowAssignments.Click += new System.EventHandler(this.btnShowAssignments_Click);
            // 
            // txtSubjectData
            // 
            this.txtSubjectData.Location = new System.Drawing.Point(609, 68);
            this.txtSubjectData.Name = "txtSubjectData";
            this.txtSubjectData.Size = new System.Drawing.Size(134, 20);
            this.txtSubjectData.TabIndex = 6;
            // 
            // lblSubjectData
            // 
            this.lblSubjectData.AutoEllipsis = true;
            this.lblSubjectData.AutoSize = true;
            this.lblSubjectData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSubjectData.Location = new System.Drawing.Point(531, 69);
            this.lblSubjectData.Name = "lblSubjectData";
            this.lblSubjectData.Size = new System.Drawing.Size(67, 15);
            this.lblSubjectData.TabIndex = 19;
            this.lblSubjectData.Text = "Subj. Data:";
            // 
            // chkShowInGroups
            // 
            this.chkShowInGroups.AutoSize = true;
            this.chkShowInGroups.Location = new System.Drawing.Point(535, 206);
            this.chkShowInGroups.Name = "chkShowInGroups";
            this.chkShowInGroups.Size = new System.Drawing.Size(102, 17);
            this.chkShowInGroups.TabIndex = 14;
            this.chkShowInGroups.Text = "Show In Groups";
            this.chkShowInGroups.UseVisualStyleBackColor = true;
            this.chkShowInGroups.CheckedChanged += new System.EventHandler(this.chkShowInGroups_CheckedChanged);
            // 
            // chkQAResponsible
            // 
            this.chkQAResponsible.AutoSize = true;
            this.chkQAResponsible.Location = new System.Drawing.Point(655, 191);
            this.chkQAResponsible.Name = "chkQAResponsible";
            this.chkQAResponsible.Size = new System.Drawing.Size(107, 17);
            this.chkQAResponsible.TabIndex = 15;
            this.chkQAResponsible.Text = "QA Responsibles";
            this.chkQAResponsible.UseVisualStyleBackColor = true;
            // 
            // chkIncludeInactiveSurveys
            // 
            this.chkIncludeInactiveSurveys.AutoSize = true;
            this.chkIncludeInactiveSurveys.Location = new System.Drawing.Point(655, 206);
            this.chkIncludeInactiveSurveys.Name = "chkIncludeInactiveSurveys";
            this.chkIncludeInactiveSurveys.Size = new System.Drawing.Size(143, 17);
            this.chkIncludeInactiveSurveys.TabIndex = 20;
            this.chkIncludeInactiveSurveys.Text = "Include Inactive Surveys";
            this.chkIncludeInactiveSurveys.UseVisualStyleBackColor = true;
            // 
            // hierSelector
            // 
            this.hierSelector.BackColor = System.Drawing.Color.Transparent;
            this.hierSelector.Location = new System.Drawing.Point(749, 14);
            this.hierSelector.Name = "hierSelector";
            this.hierSelector.Size = new System.Drawing.Size(168, 173);
            this.hierSelector.TabIndex = 21;
            // 
            // lnkEditColumns
            // 
            this.lnkEditColumns.AutoSize = true;
            this.lnkEditColumns.Location = new System.Drawing.Point(342, 175);
            this.lnkEditColumns.Name = "lnkEditColumns";
            this.lnkEditColumns.Size = new System.Drawing.Size(77, 13);
            this.lnkEditColumns.TabIndex = 22;
            this.lnkEditColumns.TabStop = true;
            this.lnkEditColumns.Text = "Edit Columns...";
            this.lnkEditColumns.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditColumns_LinkClicked);
            // 
            // ProjectOperationControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkEditColumns);
            this.Controls.Add(this.hierSelector);
            this.Controls.Add(this.chkIncludeInactiveSurveys);
            this.Controls.Add(this.chkQAResponsible);
            this.Controls.Add(this.chkShowInGroups);
            this.Controls.Add(this.txtSubjectData);
            this.Controls.Add(this.lblSubjectData);
            this.Controls.Add(this.btnShowAssignments);
            this.Controls.Add(this.grpMiscProps);
            this.Controls.Add(this.chkFullRowSelection);
            this.Controls.Add(this.txtExternalID);
            this.Controls.Add(this.lblExternalID);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.grpRounds);
            this.Controls.Add(this.lblObservationCount);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.grpSurveyors);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtSubjectIDs);
            this.Controls.Add(this.lblSubjectIDs);
            this.Controls.Add(this.btnUpdateStatus);
            this.Controls.Add(this.btnGet);
            this.Name = "ProjectOperationControlPanel";
            this.Size = new System.Drawing.Size(923, 226);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpSurveyors.ResumeLayout(false);
            this.grpRounds.ResumeLayout(false);
            this.grpMiscProps.ResumeLayout(false);
            this.grpMiscProps.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
