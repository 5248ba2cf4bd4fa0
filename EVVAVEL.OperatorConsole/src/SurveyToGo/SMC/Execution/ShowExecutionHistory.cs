/*
 * Builds a window that shows the execution rows of one survey or of every survey in a folder,
 * merged into one filterable grid that can be exported. The two Init overloads set the scope and
 * the user, store and subject passed to the server. Init calls LoadSurveys and then LoadData.
 * LoadSurveys collects each survey's default instance and its assignment, and LoadData asks every
 * assignment for its rows and merges them. The two checked-list filters only change the view's
 * RowFilter, with no new query. Most other controls defer the query to a timer, so the wait cursor
 * shows before the slow load runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using SurveyToGo.ClientInterface;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.SMC.Execution;

using EVVAVEL.OperatorConsole;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.SMC.Execution
{
    public partial class ShowExecutionHistory : Form
    {
        /// <summary>
        /// The API used for folder searches and for subject lookups; it is set by either Init.
        /// </summary>
        ISTGAPI mAPI;
        /// <summary>
        /// The merged rows from every assignment, rebuilt from null on each LoadData.
        /// </summary>
        DataTable mTable;
        /// <summary>
        /// The view bound to the grid; RefreshFilter changes only its RowFilter.
        /// </summary>
        DataView mView;
        IFolder mFolder;
        eExecuteSubjectType mSubjectType;
        IUser mUser;
        string mSubjectUnique;
        ISubjectStore mSubjectStore;



        /// <summary>
        /// LoadSurveys reads these surveys; Init fills the list with one survey, LoadFolderData
        /// with every undeleted survey in the folder.
        /// </summary>
        List<ISurvey> mSurveys = new List<ISurvey>();
        /// <summary>
        /// Maps an instance ID from a grid row back to its survey.
        /// </summary>
        Dictionary<decimal , ISurvey> mInstanceToSurvey = new Dictionary<decimal , ISurvey>();
        List<IInstanceAssignment> mInstanceAssignments = new List<IInstanceAssignment>();
        List<IInstance> mInstances = new List<IInstance>();
        /// <summary>
        /// ID and survey-name pairs that feed both the surveys filter list and the Survey Name
        /// display column.
        /// </summary>
        List<ObjectString<decimal>> mInstanceNames = new List<ObjectString<decimal>>();
        /// <summary>
        /// Status value and text pairs, filled once in the constructor and shared by the status
        /// filter and the Status display column.
        /// </summary>
        List<ObjectString<int>> mStatus = new List<ObjectString<int>>();

        /// <summary>
        /// Kept between loads so that LoadData can apply the current filter to a new view.
        /// </summary>
        string mRowFilter = string.Empty;
        /// <summary>
        /// Starts true, matching the designer's checked Show Only Active Surveys box.
        /// </summary>
        bool mOnlySealed = true;

        public ShowExecutionHistory()
        {
            InitializeComponent();
            // Mono's grid shows no row template's menu: the grid itself carries it (its Opening handler checks the row).
            dgvExecuteInfo.ContextMenuStrip = ctmRow;
            mStatus.Add(new ObjectString<int>((int)eStatus.NotStarted, "Not Started"));
            mStatus.Add(new ObjectString<int>((int)eStatus.Completed, "Completed"));
            mStatus.Add(new ObjectString<int>((int)eStatus.Partially, "Partially"));
            // Setting SelectedIndex below raises the handler wired in InitializeComponent, which
            // calls LoadData; with no assignments yet, it only sets the status to No data.
            cmbSubjectType.Items.Add(new ObjectString<eExecuteSubjectType>(eExecuteSubjectType.All, "All"));
            cmbSubjectType.Items.Add(new ObjectString<eExecuteSubjectType>(eExecuteSubjectType.Subjects, "Notified Subjects"));
            cmbSubjectType.Items.Add(new ObjectString<eExecuteSubjectType>(eExecuteSubjectType.Subjects, "Surveyed Subjects"));
            cmbSubjectType.SelectedIndex = 0;
            mSubjectType = eExecuteSubjectType.All;
            fclstStatus.Bind<int>(mStatus, eExecutionStaticColumns.Status.ToString());
            // The date picker stays disabled until Include History is checked, and it starts on
            // the first day of the current month.
            dtpHistory.Enabled = false;
            dtpHistory.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month , 1);
        }

        /// <summary>
        /// Single-survey scope: the caption gets each of user, store and subject only when that
        /// value is not null.
        /// </summary>
        public void Init(ISTGAPI inAPI, ISurvey inSurvey, IUser inUser, ISubjectStore inStore, string inUserUnique, string inUserName)
        {
            this.Text = "Showing execution history for survey: " + inSurvey.Name;
            mAPI = inAPI;
            mUser = inUser;
            mSubjectStore = inStore;
            mSubjectUnique = inUserUnique;
            if (mUser != null)   {
                this.Text += " User: " + mUser.Name;
            }
            if (mSubjectStore != null)
            {
                this.Text += " Store: " + mSubjectStore.Name;
            }
            if (inUserName != null)
            {
                this.Text += " Subject: " + inUserName;
            }
            mSurveys.Clear();
            mSurveys.Add(inSurvey);
            // mFolder is never set on this path, so the active-only box is hidden, since its
            // reload goes through LoadFolderData. With mOnlySealed false, the default instance is
            // kept whatever its ActiveOn flags.
            chkOnlyActive.Visible = false;
            mOnlySealed = false;
            LoadSurveys();
            LoadData();
        }

        /// <summary>
        /// Folder scope: mOnlySealed keeps its current value, so by default only active surveys are
        /// listed.
        /// </summary>
        public void Init(ISTGAPI inAPI, IFolder inFolder, IUser inUser, ISubjectStore inStore, string inUserUnique, string inUserName)
        {
            mAPI = inAPI;
            this.Text = "Showing execution history for folder: " + inFolder.Name;
            mUser = inUser;
            mSubjectStore = inStore;
            mSubjectUnique = inUserUnique;
            if (mUser != null)
            {
                this.Text += " User: " + mUser.Name;
            }
            if (mSubjectStore != null)
            {
                this.Text += " Store: " + mSubjectStore.Name;
            }
            if (inUserName != null)
            {
                this.Text += " Subject: " + inUserName;
            }
            mFolder = inFolder;
            LoadFolderData();
        }

        /// <summary>
        /// Finds the folder's surveys with the Sealed criterion set from mOnlySealed, skips deleted
        /// ones and then rebuilds instances and rows.
        /// </summary>
        void LoadFolderData()
        {
            ISurveyFilter filter = (ISurveyFilter)mAPI.CreateFilter(eFilterType.eftSurvey);
            filter.FolderIDs = new int[]{mFolder.ID};
            filter.Sealed = (mOnlySealed) ? eFilter.Yes : eFilter.No;
            ISurveys surveys = mAPI.FindSurveys(filter);
            mSurveys.Clear();
            foreach (ISurvey survey in surveys)
            {
                if( survey.Deleted == false )
                    mSurveys.Add(survey);
            }
            LoadSurveys();
            LoadData();
        }


        /// <summary>
        /// Clears the four instance collections together so their entries stay in step for the
        /// surveys in mSurveys.
        /// </summary>
        void LoadSurveys()
        {
            mInstanceNames.Clear();
            mInstances.Clear();
            mInstanceAssignments.Clear();
            mInstanceToSurvey.Clear();

            IInstance instance;
            foreach (ISurvey survey in mSurveys)
            {
                instance = survey.GetDefaultInstance();
                if (instance != null)
                    if (mOnlySealed == false || (instance.ActiveOn & eDeploymentPlatforms.Windows) != 0 || (instance.ActiveOn & eDeploymentPlatforms.Pocket) != 0 )
                    {
                        // Dictionary.Add throws if two kept surveys share an instance ID.
                        mInstanceToSurvey.Add(instance.ID, survey);
                        mInstanceNames.Add(new ObjectString<decimal>(instance.ID, survey.Name));
                        mInstances.Add(instance);
                        IInstanceAssignment assignment = instance.GetInstanceAssignments();
                        // An instance with no assignment still gets a name and a list entry but
                        // adds no rows to the grid.
                        if (assignment != null)
                            mInstanceAssignments.Add(assignment);
                    }
            }
            // Binds the surveys filter to the InstanceID column, which RefreshFilter uses when it
            // builds its clause.
            fclbInstances.Bind<decimal>(mInstanceNames, eExecutionStaticColumns.InstanceID.ToString());
        }


        void LoadData()
        {
            // DoEvents lets the wait cursor and the status text appear before the server calls
            // block the UI thread.
            UseWaitCursor = true;
            stsStatusLabel.Text = "Refreshing data...";
            Application.DoEvents();
            mTable = null;
            mView = null;
            DataTable table = null;
            bool history = chkHistory.Checked;
            DateTime date = GenUtils.FixDate(dtpHistory.Value);
            foreach (IInstanceAssignment assignment in mInstanceAssignments)
            {
                // Each assignment is asked with the same history flag, date, subject type, store,
                // subject and user; a null table adds nothing.
                table = assignment.GetExecuteData(history , date , mSubjectType , mSubjectStore , mSubjectUnique , mUser);
                if (table != null)
                {
                    if (mTable != null)
                    {
                        // The first table that is not null becomes the base, and each later one is
                        // merged into it; for example, with three assignments where the second
                        // returns null, the rows of the first and third are combined.
                        mTable.Merge(table);
                    }
                    else
                        mTable = table;
                }
            }
            if (mTable != null)
            {
                mView = new DataView(mTable);
                // The saved filter is reapplied so the checked-list choices survive a reload.
                mView.RowFilter = mRowFilter;
                dgvExecuteInfo.Columns.Clear();
                dgvExecuteInfo.DataSource = mView;
                // The ID and unique columns are hidden but stay in each DataRow, where the view
                // handlers and the filters still read them.
                dgvExecuteInfo.Columns[eExecutionStaticColumns.SubjectType.ToString()].Visible = false;
                dgvExecuteInfo.Columns[eExecutionStaticColumns.InstanceID.ToString()].Visible = false;
                dgvExecuteInfo.Columns[eExecutionStaticColumns.Status.ToString()].Visible = false;
                dgvExecuteInfo.Columns[eExecutionStaticColumns.ResultID.ToString()].Visible = false;
                dgvExecuteInfo.Columns[eExecutionStaticColumns.UserUnique.ToString()].Visible = false;
                dgvExecuteInfo.Columns[eExecutionStaticColumns.StoreUnique.ToString()].Visible = false;
                // A combo-box column with DisplayStyle Nothing shows the status text for the
                // hidden integer Status value without a drop-down button.
                DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
                column.Name = "Status";
                column.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                column.DataSource = mStatus;
                column.ValueMember = "Value";
                column.DisplayMember = "String";
                column.DataPropertyName = eExecutionStaticColumns.Status.ToString();
                column.HeaderText = "Status";
                column.SortMode = DataGridViewColumnSortMode.Automatic;
                dgvExecuteInfo.Columns.Add(column);
                column = new DataGridViewComboBoxColumn();
                column.Name = "SurveyName";
                column.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                column.DataSource = mInstanceNames;
                column.ValueMember = "Value";
                column.DisplayMember = "String";
                column.DataPropertyName = eExecutionStaticColumns.InstanceID.ToString();
                column.HeaderText = "Survey Name";
                column.SortMode = DataGridViewColumnSortMode.Automatic;
                // Insert at 0 puts the survey name in the first column, looked up from the hidden
                // InstanceID.
                dgvExecuteInfo.Columns.Insert(0, column);
                stsStatusLabel.Text = string.Format("Row count: {0}", mView.Count);
            }
            else stsStatusLabel.Text = "No data";
            UseWaitCursor = false;
        }

        /// <summary>
        /// A list with every item checked adds no clause, and the clauses left are joined with "
        /// and ". For example, if all surveys are checked but Completed is unchecked, only the
        /// status clause is used.
        /// </summary>
        void RefreshFilter()
        {
            mRowFilter = string.Empty;
            List<string> filterList = new List<string>();
            string filter;

            filter = (fclbInstances.Filter.IsFull) ? null : fclbInstances.CreateWhereClause();
            if (filter != null && filter != string.Empty)
            {
                filterList.Add(filter);
            }

            filter = (fclstStatus.Filter.IsFull) ? null : fclstStatus.CreateWhereClause();
            if (filter != null && filter != string.Empty)
            {
                filterList.Add(filter);
            }
            if (filterList.Count > 0)
            {
                mRowFilter = string.Join(" and ", filterList.ToArray());
            }
            // Before the first load there is no view, so the filter is only stored for LoadData.
            if (mView != null)
            {
                mView.RowFilter = mRowFilter;
                stsStatusLabel.Text = string.Format("Row count: {0}", mView.Count);
            }
        }

        /// <summary>
        /// Returns true only when some rows are selected, the table exists, the selected count
        /// differs from the table's total row count, and the user answers Yes.
        /// </summary>
        private bool CheckExpandSelection(string inAction)
        {
            bool r_ins_all = false;

            if (dgvExecuteInfo.SelectedRows.Count != 0)
                if (mTable != null && dgvExecuteInfo.SelectedRows.Count != mTable.Rows.Count)
                    if( MessageBox.Show(this, inAction , "SMC", MessageBoxButtons.YesNo) == DialogResult.Yes )
                        r_ins_all = true;
            return r_ins_all;

        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                bool r_ins_all = false;
                if (CheckExpandSelection("Would you like to export all the rows?"))
                {
                    dgvExecuteInfo.SelectAll();
                    r_ins_all = true;
                }

                string filename = saveFileDialog1.FileName;
                // FilterIndex is 1-based, so 2 is the HTML entry in the dialog's filter string.
                bool is_html = (saveFileDialog1.FilterIndex == 2);
                // The grid copies with header text included, as set in the designer, so the export
                // has a header row.
                DataObject data_object = dgvExecuteInfo.GetClipboardContent();
                if (r_ins_all)
                    dgvExecuteInfo.ClearSelection();
                if (data_object != null)
                {
                    string data = data_object.GetData(is_html ? DataFormats.Html : DataFormats.CommaSeparatedValue) as string;
                    if (data != null)
                    {
                        if (is_html)
                        {
                            // The clipboard HTML format begins with a header of offsets before the
                            // markup, so only the text from <HTML> on is written; without that
                            // tag, nothing is written.
                            int pos = data.IndexOf("<HTML>");
                            if (pos != -1)
                            {
                                data = data.Substring(pos);
                            }
                            else
                                data = string.Empty;
                        }
                        if (data != string.Empty)
                        {
                            if (is_html == false)
                                File.WriteAllText(saveFileDialog1.FileName, data, System.Text.Encoding.Default);
                            else
                                File.WriteAllText(saveFileDialog1.FileName, data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the subject assignments of every loaded instance, then reloads through the timer.
        /// </summary>
        private void btnResetSubjects_Click(object sender, EventArgs e)
        {
            foreach (IInstanceAssignment assignment in mInstanceAssignments)
            {
                assignment.ResetSubjectAssignments(true);
            }
            UseWaitCursor = true;
            tmrRefresh.Enabled = true;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            // The timer tick calls LoadData once, after this handler returns and the wait cursor
            // has been set.
            tmrRefresh.Enabled = true;
        }

        private void btnClearSelection_Click(object sender, EventArgs e)
        {
            dgvExecuteInfo.ClearSelection();
        }

        private void chkHistory_CheckedChanged(object sender, EventArgs e)
        {
            // The date only takes part in the query when history is included, so the picker
            // follows the checkbox.
            dtpHistory.Enabled = chkHistory.Checked;
            UseWaitCursor = true;
            tmrRefresh.Enabled = true;
        }

        private void dtpHistory_ValueChanged(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            tmrRefresh.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnNotify_Click(object sender, EventArgs e)
        {
            // With one instance, the notify dialog works on it directly; otherwise the mails of
            // each type are gathered across all instances.
            if (mInstances.Count == 1)
            {
                NotifySubjectsForm.ShowNotify(this, mInstances[0]);
            }
            else
            {
                Dictionary<eNotificationMailType, List<INotificationMail>> map = new Dictionary<eNotificationMailType, List<INotificationMail>>();
                map[eNotificationMailType.Regular] = new List<INotificationMail>();
                map[eNotificationMailType.Reminder] = new List<INotificationMail>();
                map[eNotificationMailType.RETRIEVE] = new List<INotificationMail>();
                map[eNotificationMailType.THANKYOU] = new List<INotificationMail>();
                INotificationMails mails;
                INotificationMail mail;
                // An instance without a mail of some type adds nothing to that list; for example,
                // with three instances where two have reminders, the Reminder list holds two mails
                // while the count passed on is three.
                foreach (IInstance instance in mInstances)
                {
                    mails = instance.GetNotificationMails();
                    mail = mails.GetByType(eNotificationMailType.Regular);
                    if (mail != null)
                        map[eNotificationMailType.Regular].Add(mail);
                    mail = mails.GetByType(eNotificationMailType.Reminder);
                    if (mail != null)
                        map[eNotificationMailType.Reminder].Add(mail);
                    mail = mails.GetByType(eNotificationMailType.RETRIEVE);
                    if (mail != null)
                        map[eNotificationMailType.RETRIEVE].Add(mail);
                    mail = mails.GetByType(eNotificationMailType.THANKYOU);
                    if (mail != null)
                        map[eNotificationMailType.THANKYOU].Add(mail);

                }
                NotifySubjectsForm.ShowNotify(this, map, mInstances.Count);
            }
        }

        private void btnViewSubject_Click(object sender, EventArgs e)
        {
            // Reads SelectedRows[0]; ctmRow_Opening enables this item only when exactly one row is
            // selected.
            DataRowView row_view = dgvExecuteInfo.SelectedRows[0].DataBoundItem as DataRowView;
            if (row_view != null)
            {
                DataRow row = row_view.Row;
                if (row != null)
                {
                    string userUnique = row[eExecutionStaticColumns.UserUnique.ToString()].ToString();
                    string storeUnique = row[eExecutionStaticColumns.StoreUnique.ToString()].ToString();
                    string subjectUnique = row[eExecutionStaticColumns.SubjectUnique.ToString()].ToString();
                    // The subject is looked up by the hidden store, subject and user unique
                    // columns; only store subjects show their properties.
                    ISubject subject = mAPI.GetSubject(storeUnique, subjectUnique, userUnique);
                    if (subject != null && subject.Type == eSubjectType.Store)
                    {
                        IStoreSubject store_subject = subject as IStoreSubject;
                        ShowSubjectInfo.ShowSubjectProps(this, store_subject.Props);
                    }
                }
            }
        }

        private void btnViewResult_Click(object sender, EventArgs e)
        {
            DataRowView row_view = dgvExecuteInfo.SelectedRows[0].DataBoundItem as DataRowView;
            if (row_view != null)
            {
                DataRow row = row_view.Row;
                if (row != null)
                {
                    string instanceId = row[eExecutionStaticColumns.InstanceID.ToString()].ToString();
                    string resultId = row[eExecutionStaticColumns.ResultID.ToString()].ToString();
                    decimal instance_id;
                    int result_id;
                    if (decimal.TryParse(instanceId, out instance_id))
                    {
                        if (int.TryParse(resultId, out result_id))
                        {
                            if (result_id != -1)
                            {
                                ISurvey survey = mInstanceToSurvey[instance_id];
                                if (survey != null)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both checked lists share this handler, and it rebuilds the whole row filter from both
        /// lists.
        /// </summary>
        private void OnFilterChanged(object sender, FilterCheckedListBox.FilterEventArgs e)
        {
            RefreshFilter();
        }

        private void ctmRow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enables the two row actions only for a single selected row, since both read
            // SelectedRows[0].
            bool state = (dgvExecuteInfo.SelectedRows.Count == 1);
            viewSubjectInfoToolStripMenuItem.Enabled = state;
            viewResultToolStripMenuItem.Enabled = state;
        }

        private void chkOnlySealed_CheckedChanged(object sender, EventArgs e)
        {
            UseWaitCursor = true;
            tmrReload.Enabled = true;
            // Setting the flag after enabling the timer still works, because the tick runs later
            // on the message loop.
            mOnlySealed = chkOnlyActive.Checked;
        }

        private void tmrReload_Tick(object sender, EventArgs e)
        {
            // Disables the timer first so each enable causes one reload.
            tmrReload.Enabled = false;
            LoadFolderData();
            UseWaitCursor = false;
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            // Disables the timer first so each enable causes one LoadData.
            tmrRefresh.Enabled = false;
            LoadData();
            UseWaitCursor = false;
        }

        private void cmbSubjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            mSubjectType = (eExecuteSubjectType)cmbSubjectType.SelectedIndex;
            LoadData();
        }
    }
}
