/*
 * A user control that turns the operator's batch filter choices into an ITaskBatchesFilter. The
 * constructor fills the status list, sets the date pickers to the past month and checks the
 * Downloaded status. Init may then attach a project, and GetFilter reads the controls each time it
 * is called. Typed batch IDs take precedence over the status and date choices, and a project, once
 * set, is added in both cases.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using ALVATRA;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Tasks;

namespace EVVAVEL.OperatorConsole.Tasks
{
    public partial class TaskBatchFilter : UserControl
    {
        /// <summary>
        /// Set only by Init and null until then; while null, GetFilter adds no project reference.
        /// </summary>
        SOProject mProject;

        public TaskBatchFilter() {
            InitializeComponent();
            // UIInit fills and sets controls that InitializeComponent creates, so it must run
            // second.
            UIInit();
        }

        public void Init(SOProject inProject) {
            mProject = inProject;
        }

        public ITaskBatchesFilter GetFilter() {
            ITaskBatchesFilter filter = (ITaskBatchesFilter) StaticUtils.STGAPI.CreateFilter(eFilterType.eftTaskBatchFilter);

            List<eTaskBatchStatus> liStatus = new List<eTaskBatchStatus>();

            // Any non-blank ID text makes GetFilter ignore the checked statuses and both date
            // ranges.
            if (!string.IsNullOrEmpty(txtBatchIDs.Text.Trim())) {
                filter.BatchIDs = StaticUtils.ConvertToIntArray(txtBatchIDs.Text.Trim());
            }
            else {
                foreach (ObjectString<eTaskBatchStatus> gs in ddlBatchStatus.CheckedItems) {
                    liStatus.Add(gs.Value);
                }

                // With nothing checked, Status is left unset instead of being given an empty
                // array.
                if (liStatus.Count > 0) {
                    filter.Status = liStatus.ToArray();
                }

                if (chkFilterDate1.Checked) {
                    // .Date drops the time of day, so the range starts at midnight of the start
                    // day and runs to the last moment of the end day.
                    filter.CompleteDateStart = GenUtils.FixDate(dpckFilter1StartDate.Value.Date);
                    // For example, an end pick of 5 March 14:30 becomes 5 March 00:00 plus one day
                    // minus one tick, which is 5 March 23:59:59.9999999.
                    filter.CompleteDateEnd = GenUtils.FixDate(dpckFilter1EndDate.Value.Date.AddDays(1).AddTicks(-1));
                }
                if (chkFilterDate2.Checked) {
                    filter.CreateDateStart = GenUtils.FixDate(dpckFilter2StartDate.Value.Date);
                    filter.CreateDateEnd = GenUtils.FixDate(dpckFilter2EndDate.Value.Date.AddDays(1).AddTicks(-1));
                }
            }

            // This runs after both branches, so a project narrows ID searches too.
            if (mProject != null) {
                filter.ExtRefNums = new string[] { mProject.ID.ToString() };
            }

            return filter;
        }

        /// <summary>
        /// The picker values are kept, and the pickers are disabled through the CheckedChanged
        /// handlers. Downloaded is not re-checked, unlike at construction.
        /// </summary>
        public void ClearFilter() {
            for (int i = 0; i < ddlBatchStatus.Items.Count; i++) {
                ddlBatchStatus.SetItemChecked(i, false);
            }
            chkFilterDate1.Checked = false;
            chkFilterDate2.Checked = false;
            txtBatchIDs.Text = string.Empty;
        }

        private void UIInit() {
            LoadSubjectStatus();
            SetDefaultDates();
            SetDefaultStatus();
            txtBatchIDs.Text = string.Empty;
        }

        private void SetDefaultStatus() {
            // Select the 'Downloaded' status - always
            for (int i = 0; i < ddlBatchStatus.Items.Count; i++) {
                ObjectString<eTaskBatchStatus> os = ddlBatchStatus.Items[i] as ObjectString<eTaskBatchStatus>;
                ddlBatchStatus.SetItemChecked(i, (os.Value == eTaskBatchStatus.Downloaded));
            }
        }

        private void LoadSubjectStatus() {
            ddlBatchStatus.Items.Clear();
            // SetDefaultStatus depends on these items, so this load must run before it.
            ddlBatchStatus.Items.AddRange(ObjectStringUtils.FromEnum<eTaskBatchStatus>());
        }

        private void SetDefaultDates() {
            DateTime now = System.DateTime.Now;
            // AddMonths clamps to the month's last day; 31 March gives the last day of February.
            DateTime past = now.AddMonths(-1);
            dpckFilter1StartDate.Value = past;
            dpckFilter2StartDate.Value = past;
            dpckFilter1EndDate.Value = now;
            dpckFilter2EndDate.Value = now;
        }

        private void chkFilterDate1_CheckedChanged(object sender, EventArgs e) {
            dpckFilter1StartDate.Enabled = dpckFilter1EndDate.Enabled = chkFilterDate1.Checked;
        }

        private void chkFilterDate2_CheckedChanged(object sender, EventArgs e) {
            dpckFilter2StartDate.Enabled = dpckFilter2EndDate.Enabled = chkFilterDate2.Checked;
        }
    }
}
