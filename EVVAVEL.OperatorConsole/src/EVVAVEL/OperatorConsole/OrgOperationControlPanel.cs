/*
 * Gathers filter criteria from the panel's controls into an IResultFilter, fetches subject data
 * through the ALVATRA provider, and loads the resulting table into an OperationGridV2. MyInit must
 * run after construction and before any handler, because every query and grid call goes through
 * the mAPI and mGrid fields it assigns. SetDefaultDates fills mFirstFilter and mSecondFilter,
 * which GetSubjectData later uses to decide which date column each date-picker pair filters on.
 * The status list and the Select All box keep each other in step, and mHandleCheckAllStatus stops
 * that from looping. The grid's DataHasChange event feeds back into the same query method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ALVATRA;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Surveys;
using EVVAVEL.OperatorConsole.Operations;
using Lorbenix.GenericLib;


namespace EVVAVEL.OperatorConsole
{
    public partial class OrgOperationControlPanel : UserControl
	{
        /// <summary>
        /// Provider used for the local user's admin flag, filter creation, status labels and the
        /// data fetch; null until MyInit.
        /// </summary>
        private ALVATRAProvider mAPI;
        private OperationGridV2 mGrid;
        /// <summary>
        /// Date column that the first picker pair applies to; assigned by SetDefaultDates through
        /// an out parameter and read in GetSubjectData.
        /// </summary>
        protected eSubjectExecutionDateColumns mFirstFilter;
        protected eSubjectExecutionDateColumns mSecondFilter;
        /// <summary>
        /// When false, chkSelectAll_CheckedChanged ignores the change, so clearing Select All from
        /// a list click does not uncheck every item.
        /// </summary>
        private bool mHandleCheckAllStatus = true;


        /// <summary>
        /// Only builds the controls; MyInit must be called before the panel is usable.
        /// </summary>
        public OrgOperationControlPanel()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Order matters here: the grid and API are stored first because LoadSubjectStatus and the
        /// auto-fetch use them, and the dates are set directly before SetDefaultDates so that it
        /// can overwrite them.
        /// </summary>
        public void MyInit(ALVATRAProvider inAPI, OperationGridV2 inGrid, bool inFullRowSelection, bool inGroupByMode)
        {
            mAPI = inAPI;
            mGrid = inGrid;

            dpckFilter2EndDate.Value = dpckFilter1EndDate.Value = System.DateTime.Now;
            // Both start pickers go back OrgDaysFilter days; for example, a setting of 7 gives a
            // seven-day window ending now.
            dpckFilter2StartDate.Value = dpckFilter1StartDate.Value = System.DateTime.Now.AddDays(-CommonSettings.OrgDaysFilter);
            chkFullRowSelection.Checked = inFullRowSelection;
            mGrid.FullRowSelection = inFullRowSelection;

            chkShowInGroups.Checked = inGroupByMode;
            mGrid.ShowInGroup = inGroupByMode;

            // Also assigns mFirstFilter and mSecondFilter, which no other path in this class sets.
            SetDefaultDates();    
                             
            LoadSubjectStatus();                                       
          
            // Every grid data change re-runs the query with inNotify true, so an unfiltered reload
            // may prompt the user.
            mGrid.DataHasChange += new EventHandler(mGrid_DataHasChange);
            
            //QA assigment can be viewed by the admin projects only
            chkQAResponsible.Visible = mAPI.LocalUser.IsAdmin;

            // Checked even when the box is hidden for non-admins; GetSubjectData reads Checked,
            // not Visible, so the QA list flag is still sent.
            chkQAResponsible.Checked = true;

            //Observation DIM - Observation Mode
            ddlObservationFiltered.SelectedIndex = 0;//default = all
            ddlObservationCompleted.SelectedIndex = 0;//default = all
            ddlObservationMode.SelectedIndex = 0;//default = all            

            // Passes false so the startup fetch never shows the long-operation prompt.
            if (CommonSettings.OrgAutoGetOperationControl)
                GetSubjectData(false);
        }

        void mGrid_DataHasChange(object sender, EventArgs e)
        {            
            GetSubjectData(true);
        }

        /// <summary>
        /// Sets dates visit and upload to DefaultDays Setting (Includes reading values from local cache)
        /// Updates variables to new filters.
        /// </summary>
        private void SetDefaultDates()
        {
            GenUtils.SetDefaultDates(dpckFilter1StartDate, dpckFilter1EndDate, chkFilterDate1, dpckFilter2StartDate, dpckFilter2EndDate, chkFilterDate2, CommonSettings.OrgDaysFilter, CommonSettings.OrgColumnDateFilters, CommonSettings.OrgColumnDateFiltersDefault, out mFirstFilter, out mSecondFilter);
        }        

        /// <summary>
        /// Lists every eSubjectStatus value except Scheduled and Done, labelled by
        /// OperationGridV2.GetStatusString and sorted with SubjectStatusComparer, then applies the
        /// saved default checks. It needs mAPI.STGAPI, so it cannot run before MyInit.
        /// </summary>
        private void LoadSubjectStatus()
        {
            ddlSubjectStatus.Items.Clear();                       
            SubjectStatusComparer lComparer = new SubjectStatusComparer();
            List<ObjectString<eSubjectStatus>> lSubjectStatuses = new List<ObjectString<eSubjectStatus>>();            
            foreach (eSubjectStatus lEnum in Enum.GetValues(typeof(eSubjectStatus)))
            {
                if (lEnum != eSubjectStatus.Scheduled && lEnum != eSubjectStatus.Done)
                {
                    lSubjectStatuses.Add(new ObjectString<eSubjectStatus>(lEnum, OperationGridV2.GetStatusString(mAPI.STGAPI, lEnum)));
                }
            }
            lSubjectStatuses.Sort(lComparer);
            ddlSubjectStatus.Items.AddRange(lSubjectStatuses.ToArray());
            CheckDefaultStatus();
        }     
        /// <summary>
        /// Checks an item only if its value appears in OrgSubjectStatusFilter. If that setting is
        /// null or empty, it turns Select All on instead, and the CheckedChanged handler then
        /// checks every item, provided the box was off beforehand.
        /// </summary>
        private void CheckDefaultStatus()
        {
            if (ddlSubjectStatus.Items != null && ddlSubjectStatus.Items.Count > 0)
            {
                for (int i = 0; i < ddlSubjectStatus.Items.Count; i++)
                {
                    ObjectString<eSubjectStatus> lObjectString = (ObjectString<eSubjectStatus>)ddlSubjectStatus.Items[i];
                    if (CommonSettings.OrgSubjectStatusFilter != null && Array.IndexOf<eSubjectStatus>(CommonSettings.OrgSubjectStatusFilter, lObjectString.Value) != -1)
                        ddlSubjectStatus.SetItemChecked(i, true);
                    else            
                        ddlSubjectStatus.SetItemChecked(i, false);
                }
            }
            if (CommonSettings.OrgSubjectStatusFilter == null || CommonSettings.OrgSubjectStatusFilter.Length == 0)
                chkSelectAll.Checked = true;            
        }
        /// <summary>
        /// Leaves chkSelectAll untouched, so it is safe to call from that box's own handler.
        /// </summary>
        private void CheckAllStatuses()
        {
            for (int i = 0; i < ddlSubjectStatus.Items.Count; i++)            
            {
                ddlSubjectStatus.SetItemChecked(i, true);
            }           
        }
        /// <summary>
        /// Also clears Select All; when this runs from that box's handler the box is already off,
        /// so no second event fires.
        /// </summary>
        private void UnCheckAllStatuses()
        {
            for (int i = 0; i < ddlSubjectStatus.Items.Count; i++)
            {
                ddlSubjectStatus.SetItemChecked(i, false);
            }
            chkSelectAll.Checked = false;
        }
        /// <summary>
        /// UnCheckAllStatuses runs first so that Select All is off, which lets CheckDefaultStatus
        /// raise its change event when it turns it on. The dates return to the OrgDaysFilter window
        /// without calling SetDefaultDates, so the date-column choices stay as they were. Subject
        /// data text, the QA box and the grid options are left as they are.
        /// </summary>
        private void ClearAllFilters()
        {
            UnCheckAllStatuses();
            CheckDefaultStatus();

            dpckFilter2EndDate.Value = dpckFilter1EndDate.Value = System.DateTime.Now;
            dpckFilter2StartDate.Value = dpckFilter1StartDate.Value = System.DateTime.Now.AddDays(-CommonSettings.OrgDaysFilter);

            chkFilterDate1.Checked = true;
            chkFilterDate2.Checked = false;            

            txtSubjectIDs.Text = string.Empty;
            txtExternalID.Text = string.Empty;

            ddlObservationFiltered.SelectedIndex = 0;
            ddlObservationCompleted.SelectedIndex = 0;
            ddlObservationMode.SelectedIndex = 0;
        }

        /// <summary>
        /// Read a subject data
        /// </summary>
        private bool GetSubjectData(bool inNotify)
        {
            // Becomes true only when the fetch succeeds, returns a table and the grid accepts it.
            bool lRetVal = false;
            System.Data.DataTable lSurveyData = null;
            bool lResult = true;
            string lMsg = string.Empty;
            List<eSubjectStatus> lStatusList = new List<eSubjectStatus>();
            List<string> lSubjectDataSearch = new List<string>();
            // Starts true and is cleared by any narrowing criterion: a checked status while Select
            // All is off, either date filter, a parsed subject ID or a non-empty external ID.
            // Subject data text and the three Misc lists do not clear it.
            bool lLongOperation = true;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                
                IResultFilter lFilter = (IResultFilter)mAPI.STGAPI.CreateFilter(eFilterType.eftResults);
                // With both ID boxes empty, the filter is built from status, Misc lists, dates and
                // subject data; otherwise only the IDs are used and all other criteria are
                // ignored.
                if (string.IsNullOrEmpty(txtExternalID.Text.Trim()) && string.IsNullOrEmpty(txtSubjectIDs.Text.Trim()))
                {
                    // With Select All on, no status list is added, so the query does not restrict
                    // by status.
                    if (!chkSelectAll.Checked)
                    {                           
                        foreach (ObjectString<SurveyToGo.ClientInterface.eSubjectStatus> lObj in ddlSubjectStatus.CheckedItems)
                        {
                            lLongOperation = false;
                            lStatusList.Add(lObj.Value);
                        }
                    }

                    // Index 0 is "All" and leaves TestMode unset; indexes 1 and 2 follow the
                    // designer order of Production Only and Test Only.
                    switch (ddlObservationMode.SelectedIndex)
                    {
                        case 1:
                            //Production Only
                            lFilter.TestMode = false;
                            break;
                        case 2:
                            //TestOnly
                            lFilter.TestMode = true;
                            break;
                    }

                    switch (ddlObservationCompleted.SelectedIndex)
                    {
                        case 1:
                            //Completed Only
                            lFilter.IsCompleted = true;
                            break;
                        case 2:
                            //Not Completed Only
                            lFilter.IsCompleted = false;
                            break;
                    }

                    switch (ddlObservationFiltered.SelectedIndex)
                    {
                        case 1:
                            //Filtered Only
                            lFilter.IsFiltered = true;
                            break;
                        case 2:
                            //Not Filtered Only
                            lFilter.IsFiltered = false;
                            break;
                    }

                    // The date column filtered depends on mFirstFilter, not on the checkbox
                    // caption.
                    if (chkFilterDate1.Checked)
                    {
                        lLongOperation = false;
                        GenUtils.SetDatesForResultFilter(lFilter, dpckFilter1StartDate, dpckFilter1EndDate, mFirstFilter);
                    }
                    
                    if (chkFilterDate2.Checked)
                    {
                        lLongOperation = false;
                        GenUtils.SetDatesForResultFilter(lFilter, dpckFilter2StartDate, dpckFilter2EndDate, mSecondFilter);
                    }

                    if (!string.IsNullOrEmpty(txtSubjectData.Text.Trim()))
                    {
                        // Consecutive separators produce empty pieces, and those are skipped, so
                        // they never become blank search terms.
                        string[] lSubjData = txtSubjectData.Text.Trim().Split(StaticUtils.kDeparatetor);
                        foreach (string lSub in lSubjData)
                        {
                            if (!string.IsNullOrEmpty(lSub))
                                lSubjectDataSearch.Add(lSub);
                        }

                        lFilter.SubjectData = lSubjectDataSearch.ToArray();
                    }
                    
                    // SubjectStatus is set only when at least one status was collected, so an
                    // empty selection with Select All off still leaves status unrestricted.
                    if (lStatusList.Count > 0)
                        lFilter.SubjectStatus = lStatusList.ToArray();
                }
                else
                {
                    //Search by Subj ID or External ID
                    int[] lSubjIdsArr = StaticUtils.ConvertToIntArray(txtSubjectIDs.Text.Trim(), null);
                    List<string> lExtenalIDs = new List<string>();
                    // Any subject ID that comes back from the conversion marks the query as
                    // narrow.
                    if (lSubjIdsArr.Length > 0)
                        lLongOperation = false;
                    // An empty external ID box splits into one empty piece, which is dropped, so
                    // ExtRefNums can be an empty array while SubjectIDs carries the filter.
                    string[] lExtIds = txtExternalID.Text.Trim().Split(StaticUtils.kDeparatetor);
                    foreach (string lExtId in lExtIds)
                    {
                        if (!string.IsNullOrEmpty(lExtId))
                        {
                            lLongOperation = false;
                            lExtenalIDs.Add(lExtId);
                        }
                    }
                    lFilter.SubjectIDs = lSubjIdsArr;
                    lFilter.ExtRefNums = lExtenalIDs.ToArray();
                }

                bool lContinue = true;
                
                //Find all subjects assigned to any QA of this org.
                if(chkQAResponsible.Checked)
                    lFilter.CheckQAResponsibleList = true;

                // The prompt appears only when the caller asks for notification and nothing
                // narrowed the query; Cancel skips the fetch, leaves the grid untouched and
                // returns false.
                if (inNotify)
                {
                    if (lLongOperation)
                    {
                        lContinue = MessageBox.Show(GenUtils.sLongOperation, "SurveyToGo", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
                    }
                }

                if (lContinue)
                {
                    // On failure the provider's message is shown; a successful call that returns a
                    // null table does nothing further.
                    lResult = mAPI.GetSubjectData(lFilter, out lSurveyData, out lMsg);
                    if (lResult && lSurveyData != null)
                    {
                        int lSamplesCount = lSurveyData.Rows.Count;
                        // The grid's survey cache is set up with this filter and row count before
                        // SetData receives the table.
                        mGrid.SurveyCache.Init(mAPI.STGAPI, lFilter, lSamplesCount);
                        if (mGrid.SetData(mAPI, null, lSurveyData, null, false, CommonSettings.OrgColumnDateForGrid, false, eOpGridMode.Organization, out lMsg))
                        {
                            lblObservationCount.Text = string.Format("Observations count: {0}", lSurveyData.Rows.Count);
                            lRetVal = true;
                        }
                        else
                            MessageBox.Show("Fail to set data.");
                    }
                    else if (!lResult)
                        MessageBox.Show(lMsg);
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in full and swallowed, so the method returns false.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Restores the cursor whether the query succeeded, was cancelled or threw.
                this.Cursor = Cursors.Default;
            }

            return lRetVal;
        }

        /// <summary>
        /// Call the gui for updating subjects status
        /// </summary>
        private bool UpdateubjectsStatus()
        {            
            bool lRetVal = false;
            
            try
            {
                // The selected rows are copied into a new table that has the same schema, via
                // Clone and ImportRow, and that copy is passed to the dialog.
                DataRow[] lRows = mGrid.SelectedRows;
                if (lRows != null && lRows.Length > 0)
                {
                    DataTable valdb = lRows[0].Table.Clone();
                    foreach (DataRow lSelectedRow in lRows)
                        valdb.ImportRow(lSelectedRow);

                    ChangeSubjectStatusDlg lDlg = new ChangeSubjectStatusDlg(Guid.Empty, valdb, mAPI, false);
                    DialogResult lDlgResult = lDlg.ShowDialog();
                    // Both OK and Abort count as a change, which makes the caller reload the grid.
                    lRetVal = lDlgResult == DialogResult.OK || lDlgResult == DialogResult.Abort;
                }
                else
                {
                    MessageBox.Show("Please select first subjects to update", "Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }

            return lRetVal;
        }
     
        /// <summary>
        /// Each date pair is validated only when its checkbox is on, and an end date equal to the
        /// start passes. For example, with Submit Date checked, a start of the 10th and an end of
        /// the 9th shows the error and nothing is fetched. SelectFirstRowIndex runs even if the
        /// fetch fails.
        /// </summary>
        private void btnGet_Click(object sender, EventArgs e)
        {
            DateTime lLowerValue = dpckFilter1EndDate.Value;
            if (lLowerValue.CompareTo(dpckFilter1StartDate.Value) >= 0 || !chkFilterDate1.Checked)
            {
                lLowerValue = dpckFilter2EndDate.Value;
                if (lLowerValue.CompareTo(dpckFilter2StartDate.Value) >= 0 || !chkFilterDate2.Checked)
                {
                    GetSubjectData(true);

                    mGrid.SelectFirstRowIndex();
                }
                else
                    MessageBox.Show("The End Date must be greater than the Start Date.");
            }
            else
                MessageBox.Show("The End Date must be greater than the Start Date.");
        }

        private void btnUpdateStatus_Click(object sender, EventArgs e)
        {
            // After a change, reload without the prompt and let the grid choose which row to
            // reselect.
            if (UpdateubjectsStatus())
            {
                GetSubjectData(false);
                mGrid.SmartSelectRowIndex();
            }
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            ClearAllFilters();
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while ddlSubjectStatus_SelectedIndexChanged clears the box, so the item
            // checks stay as they are.
            if (mHandleCheckAllStatus)
            {
                if (chkSelectAll.Checked)
                    CheckAllStatuses();
                else
                    UnCheckAllStatuses();
            }       
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            mGrid.Export();
        }

        private void chkFullRowSelection_CheckedChanged(object sender, EventArgs e)
        {
            mGrid.FullRowSelection = chkFullRowSelection.Checked;
        }

        /// <summary>
        /// Any click in the status list only clears Select All; the guard keeps the existing item
        /// checks intact.
        /// </summary>
        private void ddlSubjectStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            mHandleCheckAllStatus = false;
            chkSelectAll.Checked = false;
            mHandleCheckAllStatus = true;
        }

        /// <summary>
        /// Setting chkFilterDate1.Checked in code, as ClearAllFilters does, also runs this handler
        /// and updates the enabled state.
        /// </summary>
        private void chkVisitDate_CheckedChanged(object sender, EventArgs e)
        {
            dpckFilter1EndDate.Enabled = dpckFilter1StartDate.Enabled = chkFilterDate1.Checked;
        }

        private void chkUploadDate_CheckedChanged(object sender, EventArgs e)
        {
            dpckFilter2EndDate.Enabled = dpckFilter2StartDate.Enabled = chkFilterDate2.Checked;
        }

        /// <summary>
        /// Only forwards the choice to the grid; the filter and data are not changed.
        /// </summary>
        private void chkShowInGroups_CheckedChanged(object sender, EventArgs e)
        {
            mGrid.ShowInGroup = chkShowInGroups.Checked;
        }        
    }
}
