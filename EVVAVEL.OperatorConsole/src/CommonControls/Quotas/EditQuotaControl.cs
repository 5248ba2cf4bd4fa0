/*
 * Edits a survey's quota buckets in two views: a per-surveyor QuotasEditor grid on top and a
 * read-only grid below that totals those rows by bucket. InitQuotaEditor must be called first; it
 * stores the survey, fills the editor, builds the totals and clears the dirty flag. Each editor
 * DataChanged rebuilds the totals and marks the control dirty, which raises DirtyChage.
 * UpdateBuckets sends the modified editor rows to the survey. The export links write either table
 * to an Excel file, and double-clicking or right-clicking total rows opens ShowQuotasSubjects for
 * those buckets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SPSGWrap;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.SMC;
using SurveyToGo.ServerClientEnums;


namespace CommonControls.Quotas
{
    /// <summary>
    /// Control to handle all quotas for a survey and all surveyors (for e.g. in CM)
    /// </summary>
    public partial class EditQuotaControl : UserControl
    {
        /// <summary>
        /// Set by InitQuotaEditor; UpdateBuckets and ShowQuotasSubject dereference it, so they need
        /// that call first.
        /// </summary>
        private ISurvey mSurvey;
        private bool mIsDirty;
        public event EventHandler DirtyChage;
        private bool mReadOnly;
        /// <summary>
        /// Set by InitQuotaEditor or the QAResp setter, and passed on to ShowQuotasSubjects.
        /// </summary>
        private bool mQAResp;

        /// <summary>
        /// Default contructor
        /// </summary>
        public EditQuotaControl()
            : base()
        {
            InitializeComponent();
        }

        #region Properties and events

        /// <summary>
        /// if control is dirty
        /// </summary>
        public bool IsDirty
        {
            get { return mIsDirty; }
            set
            {
                // The event fires only on an actual change, with a null sender, so setting the
                // same value twice raises it once.
                if (mIsDirty != value)
                {
                    mIsDirty = value;

                    if (DirtyChage != null)
                        DirtyChage(null, EventArgs.Empty);
                }
            }
        }

        public bool QAResp
        {
            set { mQAResp = value; }
        }

        public void InitQuotaEditor(ISurvey inSurvey, bool inUseQAResp)
        {
            mSurvey = inSurvey;

            // The editor has to be filled before ShowGlobalQuotas, because the totals are built
            // from the editor's table.
            dgQuotasEditor.ShowQuotas(inSurvey, inUseQAResp);
            mQAResp = inUseQAResp;
            ShowGlobalQuotas();

            // Reset last, so filling the grids does not leave the control marked dirty.
            IsDirty = false;
        }

        public void ShowSurveyorsQoutaProgress(bool inUseQAResp)
        {
            dgQuotasEditor.GetAnySurveyorQuotaProgress(inUseQAResp);
        }
        
        public bool UpdateBuckets()
        {
            bool lHasError = false;
            DataRowCollection lDtRows = dgQuotasEditor.GetQuotasRows();
            List<IQuickBucketUpdate> lList = new List<IQuickBucketUpdate>();
            // Every bucket update is aimed at the survey's default instance.
            decimal lInstanceID = mSurvey.GetDefaultInstance().ID;

            IQuickBucketUpdate lBucket;
            foreach (DataRow lRow in lDtRows)
            {
                // only save changed row -> update bucket
                if (lRow.RowState == DataRowState.Modified)
                {

                    lBucket = mSurvey.GetEmptyQuickBucket();
                    lBucket.InstanceID = lInstanceID;

                    // These casts unbox, so each column must hold an int; any other numeric type
                    // throws InvalidCastException.
                    lBucket.BucketID = (int)lRow[eQuotasProgressColumnNames.BucketID.ToString()];
                    lBucket.Target = (int)lRow[eQuotasProgressColumnNames.CountTarget.ToString()];
                    lBucket.UserID = lRow[eQuotasProgressColumnNames.UserID.ToString()].ToString();
                    lBucket.ExceedAction = (int)lRow[eQuotasProgressColumnNames.ExceedAction.ToString()];

                    lList.Add(lBucket);
                }
            }

            if (lList.Count > 0)
            {
                // The survey's result is returned as it is.
                lHasError = mSurvey.QuickUpdateBuckets(lList.ToArray());
            }
            else
            {
                // With no modified rows the survey is not called and the method returns true.
                lHasError = true;
            }

            // Cleared even when nothing was sent, or when the survey's call returns true.
            IsDirty = false;

            return lHasError;
        }

        #endregion

        #region Helper functions

        private void ShowGlobalQuotas()
        {
            DataTable lData = dgQuotasEditor.GetDatatable();

            if (lData != null)
            {
                // Unbinding first drops the old table before the rebuilt one is bound.
                dgGlobalQuotas.DataSource = null;
                dgGlobalQuotas.DataSource = CreateDataTableForDataGrid(lData);

                // BucketID stays in the bound table but is hidden; ShowQuotasSubject reads it from
                // the row cells.
                dgGlobalQuotas.Columns[eQuotasProgressColumnNames.BucketID.ToString()].Visible = false;

                dgGlobalQuotas.Columns[eQuotasProgressColumnNames.BucketName.ToString()].HeaderText = "Name";
                dgGlobalQuotas.Columns[eQuotasProgressColumnNames.CountCurr.ToString()].HeaderText = "Current";
                dgGlobalQuotas.Columns[eQuotasProgressColumnNames.CountTarget.ToString()].HeaderText = "Target";
            }
            else
            {
                dgGlobalQuotas.DataSource = null;
            }
        }

        /// <summary>
        /// create a datatable for displing in UI
        /// </summary>
        /// <param name="inData"></param>
        /// <returns></returns>
        private DataTable CreateDataTableForDataGrid(DataTable inData)
        {
            // Rows are grouped by bucket name, and each group keeps the BucketID of its first row.
            // For example, (A, id 3, 2 current, 5 target), (A, id 3, 4, 5) and (B, id 7, 1, 10)
            // become A 6/10 and B 1/10.
            DataTable lUiData = new DataTable();
            DataColumn lColumn = null;
            Dictionary<string, int> lIndexed = new Dictionary<string, int>();

            // name
            lColumn = new DataColumn(eQuotasProgressColumnNames.BucketName.ToString(), typeof(string));
            lColumn.Caption = "Name";
            lUiData.Columns.Add(lColumn);

            // current - data     
            lColumn = new DataColumn(eQuotasProgressColumnNames.CountCurr.ToString(), typeof(int));
            lColumn.Caption = "Current";
            lColumn.DefaultValue = 0;
            lUiData.Columns.Add(lColumn);

            // target
            lColumn = new DataColumn(eQuotasProgressColumnNames.CountTarget.ToString(), typeof(int));
            lColumn.Caption = "Target";
            lColumn.DefaultValue = 0;
            lUiData.Columns.Add(lColumn);

            // bucket ID
            lColumn = new DataColumn(eQuotasProgressColumnNames.BucketID.ToString(), typeof(int));
            lColumn.Caption = "BucketID";
            lColumn.DefaultValue = -1;
            lUiData.Columns.Add(lColumn);

            // now add Bucket => combine rows with same bucket
            // 1. store bucketNames and BucketIDs
            DataRow lUiRow = null; ;
            string lBucketName = string.Empty;
            int lBucketID = -1;

            // The source is read by ordinal, and the output by the fixed positions 0–3 that follow
            // the order the columns were added above. Reordering those adds breaks the writes
            // below.
            int lBucketNameIndex = inData.Columns[eQuotasProgressColumnNames.BucketName.ToString()].Ordinal;
            int lCurrentIndex = inData.Columns[eQuotasProgressColumnNames.CountCurr.ToString()].Ordinal;
            int lTargetIndex = inData.Columns[eQuotasProgressColumnNames.CountTarget.ToString()].Ordinal;
            int lBucketIDIndex = inData.Columns[eQuotasProgressColumnNames.BucketID.ToString()].Ordinal;

            // process rows
            foreach (DataRow lRow in inData.Rows)
            {
                lBucketName = lRow[lBucketNameIndex].ToString();
                // Unboxing cast; the source BucketID column must hold int.
                lBucketID = (int)lRow[lBucketIDIndex];

                // first occurance of a bucketname
                if (!lIndexed.ContainsKey(lBucketName))
                {
                    lUiRow = lUiData.NewRow();
                    lUiRow[0] = lBucketName;
                    lUiRow[3] = lBucketID;

                    lUiData.Rows.Add(lUiRow);

                    //store index of that row in dictionary - helps to find row later
                    lIndexed.Add(lBucketName, lUiData.Rows.Count - 1);
                }

                // add currrent and target - values within ths row
                // allow int32.MinMax loop around or just bad data
                lUiData.Rows[lIndexed[lBucketName]][1] = (int)(lUiData.Rows[lIndexed[lBucketName]][1]) + (int)lRow[lCurrentIndex];
                lUiData.Rows[lIndexed[lBucketName]][2] = (int)(lUiData.Rows[lIndexed[lBucketName]][2]) + (int)lRow[lTargetIndex];
            }

            return lUiData;
        }

        private void ExportDataTableExcel(DataTable inTable)
        {
            // Cancelling the save dialog writes nothing.
            if (sfdExcels.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string lFileName = sfdExcels.FileName;

                try
                {
                    WorkbookWrap.WriteFromTable(lFileName, inTable, false);
                }
                catch 
                {
                    // Any failure of the first write retries with the flag set to true; if that
                    // retry throws, the exception reaches the link handler.
                    WorkbookWrap.WriteFromTable(lFileName, inTable, true);
                }
            }
        }

        #endregion

        #region UI - Events

        /// <summary>
        /// Export the surveyors quota info to Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkExportUsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataTable lData = dgQuotasEditor.GetDatatable();

            // Taking the default view keeps its current sort and filter in the export.
            DataView lDtView = lData.DefaultView;

            // omit certain columns -> frontend / database related IDs
            DataTable lExportData = lDtView.ToTable(false, new string[] 
            { eQuotasProgressColumnNames.UserName.ToString(),  eQuotasProgressColumnNames.BucketName.ToString(),
              eQuotasProgressColumnNames.CountCurr.ToString(),eQuotasProgressColumnNames.CountTarget.ToString(), "missing", 
              eQuotasProgressColumnNames.ExceedAction.ToString()} );

            ExportDataTableExcel(lExportData);
        }

        /// <summary>
        /// Export the calculated quotas info to Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkExportGlobal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // export - datagrid rows are the same as in the Excel export file
            DataTable lData = dgQuotasEditor.GetDatatable();
            // The totals are rebuilt from the editor's table, so the file matches the lower grid.
            ExportDataTableExcel(CreateDataTableForDataGrid(lData));
        }

        /// <summary>
        /// Mark Control as dirty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgQuotasEditor_DataChanged(object sender, EventArgs e)
        {
            // Rebuilt on every edit, so the totals always reflect the editor's current rows.
            ShowGlobalQuotas();
            IsDirty = true;
        }

        private void dgGlobalQuotas_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A RowIndex of -1 is the header row, so it is ignored.
            if (e.RowIndex >= 0)
                ShowQuotasSubject(new int[] { e.RowIndex });
        }

        private void dgGlobalQuotas_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The grid uses full-row selection, so SelectedRows holds every highlighted total
                // row; a right-click with nothing selected does nothing.
                if (dgGlobalQuotas.SelectedRows.Count > 0)
                {
                    List<int> lRows = new List<int>();

                    foreach (DataGridViewRow lRow in dgGlobalQuotas.SelectedRows)
                    {
                        lRows.Add(lRow.Index);
                    }

                    ShowQuotasSubject(lRows.ToArray());
                }
            }
        }

        private void ShowQuotasSubject(int[] inRowIDxs)
        {
            if ( inRowIDxs != null && inRowIDxs.Length > 0)
            {
                List<int> lBucketIDs = new List<int>();
                Dictionary<int, string> lNames = new Dictionary<int, string>();
                int lBucketID;
                string lBucketName;

                foreach (int lIndex in inRowIDxs)
                {
                    // Unboxing cast from the hidden BucketID cell.
                    lBucketID = (int)dgGlobalQuotas.Rows[lIndex].Cells[eQuotasProgressColumnNames.BucketID.ToString()].Value;
                    lBucketName = dgGlobalQuotas.Rows[lIndex].Cells[eQuotasProgressColumnNames.BucketName.ToString()].Value.ToString();

                    // Duplicates are dropped and first-seen order is kept; a bucket's name is
                    // taken from its first row.
                    if (!lBucketIDs.Contains(lBucketID))
                        lBucketIDs.Add(lBucketID);

                    if (!lNames.ContainsKey(lBucketID))
                        lNames.Add(lBucketID, lBucketName);
                }

                {
                    ShowQuotasSubjects lFrm = new ShowQuotasSubjects();
                    lFrm.ShowQoutasSubjects(mSurvey, mQAResp, lBucketIDs.ToArray(), lNames);
                    // Opened modally with no owner; the control waits until the dialog closes.
                    lFrm.ShowDialog(); ;
                }
            }
        }

        
#endregion
    }
}
