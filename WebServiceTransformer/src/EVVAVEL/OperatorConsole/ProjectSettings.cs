/*
 * Edits a project's schedule for moving survey data into analysis cubes, plus four test and
 * notification flags. Init stores the transaction, project manager and project, then
 * ShowTransactionUI copies the stored schedule and flags into the controls. UpdateSettings writes
 * the controls back: the interval type, its hour or time of day, a packed day value from
 * GetDaysToRun, and the project flags. Init must run before UpdateSettings, since both read
 * mProject without a null check. A null transaction skips the schedule part in both directions and
 * leaves only the project flags.
 */
#region

    #region Using

using System;
using System.Windows.Forms;
using ALVATRA;
    #endregion
#endregion
namespace EVVAVEL.OperatorConsole {
    public partial class ProjectSettings : UserControl {
        private SOProject mProject;
        private SOTransaction mCurrTransaction;
        private ASProjectManager mASProjectManager;

        public ProjectSettings()
        {
            this.InitializeComponent();
        } 

        public void Init(SOTransaction inTransaction, ASProjectManager inProjectManager, SOProject inProject) {
            this.mCurrTransaction = inTransaction;
            this.mASProjectManager = inProjectManager;
            this.mProject = inProject;

            // Selecting the first items ("00" and "1") gives defaults that stay in place when
            // there is no transaction to load.
            this.cmbx_EveryDay.SelectedIndex = 0;
            this.cmbx_Hours.SelectedIndex = 0;

            ShowTransactionUI();
        }

        public void UpdateSettings() {
            if (mCurrTransaction != null) {
            if (rdb_EveryDay.Checked) {
                // In time-of-day mode HoursToRun is cleared to 0, and TimeOfDay becomes today's
                // date at the chosen hour.
                mCurrTransaction.IntervalType = SOTransaction.eIntervalType.TimeOfDay;
                DateTime d = GetTimeOfDayToRunFromHoursInt(int.Parse(cmbx_EveryDay.SelectedItem.ToString()));
                mCurrTransaction.TimeOfDay = d;
                mCurrTransaction.HoursToRun = 0;
            } else {
                mCurrTransaction.IntervalType = SOTransaction.eIntervalType.EveryXHours;
                // With nothing selected, the stored HoursToRun is left unchanged rather than
                // overwritten.
                if (cmbx_Hours.SelectedItem != null)
                    mCurrTransaction.HoursToRun = int.Parse(cmbx_Hours.SelectedItem.ToString());
                mCurrTransaction.TimeOfDay = DateTime.Now; // always reseting this to NOW so that even if the at MIDNIGHT thing is no longer there, the date resets
            }

            mCurrTransaction.DaysToRun = GetDaysToRun();
            }

            mProject.IgnoreTestResults = chkIgnoreTestResult.Checked;
            mProject.DoNotNotifyOnTest = chkDoNotNotifyTest.Checked;
            mProject.TestNotifications = chkTestNotificationEngine.Checked;
            mProject.NoOverrideGroupHierarchy = chkNoGroupHierarchyOverrider.Checked;
        }

        /// <summary>
        /// Each checked day adds its own power of ten, Sunday highest, so the decimal digits read
        /// as seven flags from Sunday to Saturday. Example: Monday and Friday give 100000 + 10 =
        /// 100010; all days give 1111111; none gives 0.
        /// </summary>
        private int GetDaysToRun() {
            int zDaysToRun = 0;

            if (cbx_Sunday.Checked)
                zDaysToRun += 1000000;
            if (cbx_Monday.Checked)
                zDaysToRun += 100000;
            if (cbx_Tuesday.Checked)
                zDaysToRun += 10000;
            if (cbx_Wednesday.Checked)
                zDaysToRun += 1000;
            if (cbx_Thursday.Checked)
                zDaysToRun += 100;
            if (cbx_Friday.Checked)
                zDaysToRun += 10;
            if (cbx_Saturday.Checked)
                zDaysToRun += 1;
            return zDaysToRun;
        }

        /// <summary>
        /// Keeps today's year, month and day and sets minutes and seconds to zero. Example: hour 7
        /// chosen during the afternoon yields today at 07:00:00. The hour must be 0 to 23, which
        /// the list items guarantee.
        /// </summary>
        private DateTime GetTimeOfDayToRunFromHoursInt(int inHour) {
            DateTime zCurrPartialDate = DateTime.Now;
            int zYear = zCurrPartialDate.Year;
            int zMonth = zCurrPartialDate.Month;
            int zDay = zCurrPartialDate.Day;
            int zHour = inHour;
            return new DateTime(zYear, zMonth, zDay, zHour, 0, 0);
        }

        private void ShowTransactionUI() {
            string zOne = "1";
            char[] zOneArray = zOne.ToCharArray();

            if (mCurrTransaction != null) {
                switch (mCurrTransaction.IntervalType) {
                    case SOTransaction.eIntervalType.EveryXHours:
                        rdb_Hours.Checked = true;
                        cmbx_Hours.SelectedIndex = cmbx_Hours.FindStringExact(mCurrTransaction.HoursToRun.ToString());
                        break;
                    case SOTransaction.eIntervalType.TimeOfDay:
                        string zHourString = string.Empty;
                        rdb_EveryDay.Checked = true;
                        int zHourInt = mCurrTransaction.TimeOfDay.Hour;
                        // Pads to two digits so the text matches the "00" to "23" list items; 7
                        // becomes "07".
                        if (zHourInt < 10)
                            zHourString = "0" + zHourInt.ToString();
                        else
                            zHourString = zHourInt.ToString();
                        cmbx_EveryDay.SelectedIndex = cmbx_EveryDay.FindStringExact(zHourString);
                        break;
                }

                // Set here as well because assigning Checked to an already checked button raises
                // no CheckedChanged event.
                cmbx_Hours.Enabled = rdb_Hours.Checked;
                cmbx_EveryDay.Enabled = rdb_EveryDay.Checked;

                // Index 0 sets Sunday through index 6 for Saturday, the same order as the digits
                // GetDaysToRun writes, and a '1' character means the day is checked.
                char[] zDayCharArray = mASProjectManager.GetDaysToRunCharArray(mCurrTransaction.DaysToRun);

                cbx_Sunday.Checked = (zDayCharArray[0] == zOneArray[0]);
                cbx_Monday.Checked = (zDayCharArray[1] == zOneArray[0]);
                cbx_Tuesday.Checked = (zDayCharArray[2] == zOneArray[0]);
                cbx_Wednesday.Checked = (zDayCharArray[3] == zOneArray[0]);
                cbx_Thursday.Checked = (zDayCharArray[4] == zOneArray[0]);
                cbx_Friday.Checked = (zDayCharArray[5] == zOneArray[0]);
                cbx_Saturday.Checked = (zDayCharArray[6] == zOneArray[0]);
            }
            // Project flags load even when there is no transaction.
            chkDoNotNotifyTest.Checked = mProject.DoNotNotifyOnTest;
            chkIgnoreTestResult.Checked = mProject.IgnoreTestResults;
            chkTestNotificationEngine.Checked = mProject.TestNotifications;
            chkNoGroupHierarchyOverrider.Checked = mProject.NoOverrideGroupHierarchy;
        }

        /// <summary>
        /// Only rdb_Hours is wired to this handler, but both buttons sit in the same container.
        /// Checking either button changes rdb_Hours, so this one handler keeps both hour lists in
        /// step.
        /// </summary>
        private void rdb_Hours_CheckedChanged(object sender, EventArgs e) {
            cmbx_Hours.Enabled = rdb_Hours.Checked;
            cmbx_EveryDay.Enabled = rdb_EveryDay.Checked;
        }
    }
}
