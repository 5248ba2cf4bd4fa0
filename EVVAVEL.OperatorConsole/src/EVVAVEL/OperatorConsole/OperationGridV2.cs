/*
 * Binds a DataTable of subject executions to a read-only DataGridView through a DataView. SetData
 * takes the data, picks and titles the visible columns from the column list that OpGridColumnMgr
 * gives for the project, and sorts the rows by status block and the default date column. The row
 * actions (review, mail details, clear answers, export) all start from the current row through
 * GetCurrentSubject. Clearing answers fetches surveys and results through the shared SurveysCache,
 * updates each selected subject, and raises DataHasChange when every update succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ALVATRA;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// The operations grid: shows the subject executions (one row each) that the control panel
    /// fetched, lets the user select rows and exports them.
    /// </summary>
    public class OperationGridV2 : UserControl
    {
        /// <summary>
        /// Titles of the date columns, indexed by the bit position of their eSubjectExecutionDateColumns flag.
        /// </summary>
        public static readonly string[] ColumnDateStrings = { "Submit Time", "Upload Time", "Visit Start", "Visit End" };

        private DataGridView mGrid;
        private DataTable mData;
        /// <summary>
        /// Created once per control and exposed through SurveyCache, so surveys and results fetched
        /// here can be reused by the owner.
        /// </summary>
        private SurveysCache mSurveyCache = new SurveysCache();
        /// <summary>
        /// None means no date sort; any other single flag names a data column sorted newest first.
        /// </summary>
        private eSubjectExecutionDateColumns mDefaultSortColumn = eSubjectExecutionDateColumns.None;
        private bool mShowInGroup;
        /// <summary>
        /// Set by SetData; null when the project object passed in is not an SOProject. It supplies
        /// the fallback location and the project passed to the observation viewer.
        /// </summary>
        private SOProject mProject;

        public event EventHandler DataHasChange;

        public OperationGridV2()
        {
            mGrid = new DataGridView();
            mGrid.Dock = DockStyle.Fill;
            mGrid.ReadOnly = true;
            mGrid.AllowUserToAddRows = false;
            mGrid.AllowUserToDeleteRows = false;
            mGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Negative row indexes (the header row) are ignored.
            mGrid.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) ReviewObservation(); };
            Controls.Add(mGrid);
        }

        /// <summary>
        /// Looks up the English text by the status's integer value when the API is an APIProvider,
        /// and falls back to the enum name when there is no table, the value is out of range or the
        /// text is empty. For example, status 5 with a four-entry table gives inStatus.ToString().
        /// </summary>
        public static string GetStatusString(ISTGAPI inAPI, eSubjectStatus inStatus)
        {
            APIProvider api = inAPI as APIProvider;
            string[] texts = api != null ? api.GetSubjectStatusTextEng() : null;
            if (texts != null && (int)inStatus >= 0 && (int)inStatus < texts.Length && !string.IsNullOrEmpty(texts[(int)inStatus]))
            {
                return texts[(int)inStatus];
            }
            return inStatus.ToString();
        }

        public bool FullRowSelection
        {
            // Write-only: cell selection when false, whole rows when true.
            set { mGrid.SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect; }
        }

        /// <summary>Grouped view: rows sorted by their status, so that each status forms one block.</summary>
        public bool ShowInGroup
        {
            set
            {
                mShowInGroup = value;
                // Sorting is applied at once; before SetData has bound a DataView, ApplySort does
                // nothing and SetData sorts later.
                ApplySort();
            }
        }

        public bool ShowContextMenu
        {
            // Builds a fresh menu each time true is set; false removes it.
            set { mGrid.ContextMenuStrip = value ? CreateContextMenu() : null; }
        }

        public eSubjectExecutionDateColumns DefaultSortColumn
        {
            set { mDefaultSortColumn = value; }
        }

        public SurveysCache SurveyCache
        {
            get { return mSurveyCache; }
        }

        public DataRow[] SelectedRows
        {
            get
            {
                List<DataRow> rows = new List<DataRow>();
                // Only rows bound to a DataRowView are returned, in the grid's selection order.
                foreach (DataGridViewRow row in mGrid.SelectedRows)
                {
                    DataRowView view = row.DataBoundItem as DataRowView;
                    if (view != null)
                    {
                        rows.Add(view.Row);
                    }
                }
                return rows.ToArray();
            }
        }

        /// <summary>
        /// Binds the data and returns true, or puts the exception message in outErrors and returns
        /// false. The column list is looked up for the project's ID, or for Guid.Empty when there
        /// is no SOProject.
        /// </summary>
        public bool SetData(ALVATRAProvider inAPI, object inProject, DataTable inData, object inSurvey, bool inShowScores, eSubjectExecutionDateColumns inDateColumns, bool inKeepSelection, eOpGridMode inMode, out string outErrors)
        {
            outErrors = string.Empty;
            try
            {
                mData = inData;
                SOProject project = mProject = inProject as SOProject;
                SetColumns(inData, OpGridColumnMgr.Instance.GetGridColumns(project != null ? project.ID : Guid.Empty, false, inMode));
                // A new DataView on every call drops any earlier sort, which ApplySort restores
                // from the current settings.
                mGrid.DataSource = new DataView(inData);
                ApplySort();
                return true;
            }
            catch (Exception ex)
            {
                outErrors = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Shows the data's columns that the column list names (by their type), under the list's titles and in
        /// its order. Data with none of the listed columns is shown whole.
        /// </summary>
        private void SetColumns(DataTable inData, OpGridColumn[] inColumns)
        {
            // Detached before the columns are rebuilt; SetData binds the new DataView afterwards.
            mGrid.DataSource = null;
            mGrid.Columns.Clear();
            foreach (OpGridColumn column in inColumns)
            {
                string name = column.ColumnType.ToString();
                // List entries with no matching data column are skipped, and a type listed twice
                // is added only once.
                if (inData.Columns.Contains(name) && !mGrid.Columns.Contains(name))
                {
                    // Boolean data columns get check boxes; every other column is shown as text.
                    DataGridViewColumn gridColumn = inData.Columns[name].DataType == typeof(bool)
                        ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    gridColumn.Name = name;
                    gridColumn.DataPropertyName = name;
                    gridColumn.HeaderText = string.IsNullOrEmpty(column.ColumnName) ? name : column.ColumnName;
                    gridColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    mGrid.Columns.Add(gridColumn);
                }
            }
            // Auto-generation is on only when no listed column matched; then every data column is
            // shown under its own name.
            mGrid.AutoGenerateColumns = mGrid.Columns.Count == 0;
        }

        private void ApplySort()
        {
            DataView view = mGrid.DataSource as DataView;
            if (view == null)
            {
                return;
            }
            List<string> sort = new List<string>();
            // Status comes first, so the status blocks come before the date order. With grouping
            // on and UploadTime as default, the sort is "Status, UploadTime DESC".
            if (mShowInGroup && view.Table.Columns.Contains("Status"))
            {
                sort.Add("Status");
            }
            if (mDefaultSortColumn != eSubjectExecutionDateColumns.None)
            {
                string name = mDefaultSortColumn.ToString();
                if (view.Table.Columns.Contains(name))
                {
                    sort.Add(name + " DESC");
                }
            }
            // An empty list gives an empty Sort, which leaves the view unsorted.
            view.Sort = string.Join(", ", sort.ToArray());
        }

        public void SelectFirstRowIndex()
        {
            mGrid.ClearSelection();
            if (mGrid.Rows.Count > 0)
            {
                mGrid.Rows[0].Selected = true;
                // Moving CurrentCell as well keeps GetCurrentSubject and the row actions on the
                // selected row.
                mGrid.CurrentCell = mGrid.Rows[0].Cells[0];
            }
        }

        /// <summary>Keeps the current row selected after a reload, or the first row when there is none.</summary>
        public void SmartSelectRowIndex()
        {
            // CurrentRow is null when the grid has no rows or no current cell, for instance right
            // after rebinding.
            if (mGrid.CurrentRow == null)
            {
                SelectFirstRowIndex();
            }
            else
            {
                mGrid.CurrentRow.Selected = true;
            }
        }

        /// <summary>Saves the grid (as shown) to a CSV file that the user picks.</summary>
        public void Export()
        {
            DataView view = mGrid.DataSource as DataView;
            if (view == null)
            {
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "CSV files (*.csv)|*.csv";
                dlg.DefaultExt = "csv";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                StringBuilder text = new StringBuilder();
                List<string> cells = new List<string>();
                // The header and cells cover every table column under its data name, including
                // columns the grid hides. Rows follow the view's sort order.
                foreach (DataColumn column in view.Table.Columns)
                {
                    cells.Add(Quote(column.ColumnName));
                }
                text.AppendLine(string.Join(",", cells.ToArray()));
                foreach (DataRowView row in view)
                {
                    cells.Clear();
                    foreach (DataColumn column in view.Table.Columns)
                    {
                        cells.Add(Quote(Convert.ToString(row[column.ColumnName])));
                    }
                    text.AppendLine(string.Join(",", cells.ToArray()));
                }
                // Encoding.UTF8 writes a byte-order mark at the start of the file.
                File.WriteAllText(dlg.FileName, text.ToString(), Encoding.UTF8);
            }
        }

        private static string Quote(string inValue)
        {
            // Every value is quoted and inner quotes are doubled, so He said "hi" becomes "He said
            // ""hi""".
            return "\"" + inValue.Replace("\"", "\"\"") + "\"";
        }

        private ContextMenuStrip CreateContextMenu()
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Review Observation...", null, delegate { ReviewObservation(); });
            menu.Items.Add("Mail Details...", null, delegate { ShowMailDetails(); });
            menu.Items.Add("Clear Answers...", null, delegate { ClearAnswersOfSelected(); });
            menu.Items.Add("Export...", null, delegate { Export(); });
            return menu;
        }

        /// <summary>The current row's subject: its ID, survey and location store (the project's when the row names none).</summary>
        private bool GetCurrentSubject(out int outSubjectID, out Guid outSurveyID, out int outLocationStoreID)
        {
            // With no current row or no SubjectID column, the subject ID is -1 and the method
            // returns false. The survey ID is then Guid.Empty.
            DataRowView view = mGrid.CurrentRow == null ? null : mGrid.CurrentRow.DataBoundItem as DataRowView;
            outSubjectID = view != null && view.Row.Table.Columns.Contains("SubjectID") ? Convert.ToInt32(view.Row["SubjectID"]) : -1;
            outSurveyID = outSubjectID >= 0 && view.Row.Table.Columns.Contains("SurveyID") ? new Guid(Convert.ToString(view.Row["SurveyID"])) : Guid.Empty;
            // A row whose location store is missing or DBNull takes the project's LocationID, or
            // -1 when there is no project.
            outLocationStoreID = outSubjectID >= 0 && view.Row.Table.Columns.Contains("LocationStoreID") && !(view.Row["LocationStoreID"] is DBNull)
                ? Convert.ToInt32(view.Row["LocationStoreID"]) : (mProject != null ? mProject.LocationID : -1);
            return outSubjectID >= 0;
        }

        /// <summary>Opens the current row's subject (its details and answers) in the observation viewer.</summary>
        public ObservationControl ReviewObservation()
        {
            int subjectID, locationStoreID;
            Guid surveyID;
            // Returns null when the current row yields no subject; otherwise returns the viewer
            // that ShowObservation opens.
            return GetCurrentSubject(out subjectID, out surveyID, out locationStoreID)
                ? ObservationControl.ShowObservation(FindForm(), mProject, subjectID, surveyID, locationStoreID) : null;
        }

        /// <summary>
        /// Picks questions of the current row's survey (ClearAnswers) and clears them, sets them NULL or keeps them
        /// out of the score in each selected subject of that survey.
        /// </summary>
        public void ClearAnswersOfSelected()
        {
            int subjectID, locationStoreID;
            Guid surveyID;
            ISurvey survey;
            string errors;
            if (!GetCurrentSubject(out subjectID, out surveyID, out locationStoreID))
            {
                return;
            }
            // The survey is taken from the current row, so only selected rows of that same survey
            // are changed later.
            if (!mSurveyCache.GetSurveyByID(surveyID, out survey, out errors))
            {
                MessageBox.Show(this, errors, "Clear Answers");
                return;
            }
            using (CommonControls.Operations.ClearAnswers dlg = new CommonControls.Operations.ClearAnswers())
            {
                dlg.Init(StaticUtils.STGAPI, survey);
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // ClearAnswer maps to Clear and DoNotScore to DoNotScore; any other action
                    // becomes SetNULL.
                    eQuestionChanges changes = dlg.Action == CommonControls.Operations.ClearAnswers.eActionType.ClearAnswer ? eQuestionChanges.Clear
                        : dlg.Action == CommonControls.Operations.ClearAnswers.eActionType.DoNotScore ? eQuestionChanges.DoNotScore : eQuestionChanges.SetNULL;
                    if (!MakeQuestionChanges(surveyID, dlg.Questions, changes, out errors))
                    {
                        MessageBox.Show(this, errors, "Clear Answers");
                    }
                }
            }
        }

        /// <summary>Makes the changes in the selected subjects of the survey and updates them on the server.</summary>
        public bool MakeQuestionChanges(Guid inSurveyID, QuestionIterationInfo[] inQuestions, eQuestionChanges inChanges, out string outErrors)
        {
            outErrors = string.Empty;
            foreach (DataRow row in SelectedRows)
            {
                IResult result;
                // Rows from other surveys, or rows without a SurveyID column, are skipped
                // silently.
                if (!row.Table.Columns.Contains("SurveyID") || new Guid(Convert.ToString(row["SurveyID"])) != inSurveyID)
                {
                    continue;
                }
                // Stops at the first row whose result cannot be fetched; rows already updated keep
                // their changes, and DataHasChange is not raised.
                if (!mSurveyCache.GetResultByID(inSurveyID, Convert.ToInt32(row["SubjectID"]), out result, out outErrors)
                    || result == null)
                {
                    return false;
                }
                result.MakeQuestionChanges(inQuestions, inChanges);
                // The update note is the change name plus " answers", for example "Clear answers".
                if (!result.Update(inChanges.ToString() + " answers", out outErrors))
                {
                    return false;
                }
            }
            // Raised after all matching rows are updated, even when no selected row matched the
            // survey.
            if (DataHasChange != null)
            {
                DataHasChange(this, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>Lists the mails and SMS that the server sent about the current row's subject.</summary>
        public void ShowMailDetails()
        {
            int subjectID, locationStoreID;
            Guid surveyID;
            if (GetCurrentSubject(out subjectID, out surveyID, out locationStoreID))
            {
                // Does nothing when the current row gives no subject.
                CommonControls.Operations.ShowMailDetailForm.Show(StaticUtils.STGAPI.GetSubjectMailData(subjectID), subjectID);
            }
        }
    }
}
