/*
 * Runs a modal dialog that picks one surveyor for a set of tasks, which are shown read-only in a
 * grid. Callers go through the static AssignToSurveyor, which builds the dialog with its private
 * constructor, shows it, and reads back the chosen user, the trimmed comment and whether the
 * surveyor list grew. The "Add Surveyor..." link opens a user selector and registers each chosen
 * user as a surveyor on every project in mProjectIDs. Users added this way are appended to
 * mSurveyors, and the dropdown is rebuilt with the last chosen user preselected. OK closes the
 * dialog only when a surveyor is selected and the user confirms the warning.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole.Tasks;
using SurveyToGo.ClientInterface.Security;
#endregion



namespace EVVAVEL.OperatorConsole
{
    public partial class SelectNewSurveyor : Form
    {
        #region Members
        /// <summary>
        /// The dropdown is filled from this list. DoAddSurveyor grows it and also passes it to the
        /// selector as the current surveyors.
        /// </summary>
        private List<IUser> mSurveyors = new List<IUser>();
        private SOClient mClient;
        private Guid[] mProjectIDs;
        /// <summary>
        /// Set once any user is newly added, and handed back through AssignToSurveyor so the caller
        /// knows its surveyor list changed.
        /// </summary>
        bool mRefreshSurveyors;

        #endregion
        private SelectNewSurveyor(IUser[] inSurveyors, SOClient inClient, Guid[] inProjectIds, DataTable inTasksToShow)
        {
            InitializeComponent();
            mSurveyors.AddRange(inSurveyors);
            mClient = inClient;
            mProjectIDs = inProjectIds;
            // The dropdown is filled with nothing selected. btnOK starts disabled and stays that
            // way until SelectedIndexChanged fires.
            RefreshListView(null);
            dgTasks.DataSource = inTasksToShow;

        }


        public static bool AssignToSurveyor(IUser[] inSurveyors, SOClient inClietn, Guid[] inProjectIds,
                                            DataTable inTasksToShow, out bool outRefreshSurveyors, out IUser outSurveyor, out string outComment)
        {
            // When the dialog is cancelled the outputs stay null, empty and false, and the method
            // returns false.
            bool retVal = false;
            outSurveyor = null;
            outComment = string.Empty;
            outRefreshSurveyors = false;
            SelectNewSurveyor dlg = new SelectNewSurveyor(inSurveyors, inClietn, inProjectIds, inTasksToShow);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                outSurveyor = dlg.SelectedUser;
                outComment = dlg.txtComment.Text.Trim();
                outRefreshSurveyors = dlg.mRefreshSurveyors;

                retVal = true;
            }


            return retVal;
        }

        #region Methods
        /// <summary>
        /// IDs are compared case-insensitively. If several users match, the last one wins: a match
        /// at the third entry gives selectedIndex 2. Setting the index fires SelectedIndexChanged,
        /// which enables OK.
        /// </summary>
        private void RefreshListView(IUser inPreselectedUser)
        {
            int selectedIndex = -1;
            ddlSurveyors.Items.Clear();
            if (mSurveyors != null)
            {
                foreach (IUser aUser in mSurveyors)
                {
                    ddlSurveyors.Items.Add(new UserListItem(aUser));
                    if (inPreselectedUser != null && string.Compare(aUser.ID, inPreselectedUser.ID, true) == 0)
                    {
                        selectedIndex = ddlSurveyors.Items.Count - 1;
                    }
                }
            }
            if (selectedIndex != -1)
            {
                ddlSurveyors.SelectedIndex = selectedIndex;
            }
        }

        private void DoAddSurveyor(out bool outNewSurveyors, out IUser outNewUser)
        {
            string sError = String.Empty;
            outNewSurveyors = false;
            outNewUser = null;
            Rights.SelectUsersGroupsDlg dlg = new EVVAVEL.OperatorConsole.Rights.SelectUsersGroupsDlg();
            dlg.MyInit(StaticUtils.ALVATRA,  StaticUtils.STGAPI,"Add Surveyor",
                       mClient, null, 
                       mSurveyors.ToArray(),
                       SurveyToGo.ClientInterface.eUserGroup.Undefined,
                       SurveyToGo.ClientInterface.eUserGroupType.Organization,
                       SurveyToGo.ClientInterface.eUserGroup.Undefined ,
                       SurveyToGo.ClientInterface.eUserGroupType.Surveyor, true);

            if (dlg.ShowDialog() == DialogResult.OK)
            {

                SOProjectSurveyor aSurveyor;
                SurveyToGo.ClientInterface.Security.IUser[] selecteUsers = dlg.SelectedUsers;
                eSOProjectSurveyorType surveyorType;
                // Test/prod mode registers surveyors as Unknown, and any other mode registers them
                // as Both.
                if (StaticUtils.STGAPI.IsSurveyorNodeTestProdMode)
                {
                    surveyorType = eSOProjectSurveyorType.Unknown;
                }
                else
                {
                    surveyorType = eSOProjectSurveyorType.Both;
                }
                // With null or empty project IDs nothing is inserted and both flags stay false.
                if (mProjectIDs != null && mProjectIDs.Length > 0)
                {

                    // Every chosen user is inserted into every project, so 2 users and 3 projects
                    // make 6 insert calls. outNewUser ends up as the last user in the selection,
                    // whether or not its inserts succeeded.
                    foreach (SurveyToGo.ClientInterface.Security.IUser aUser in selecteUsers)
                    {

                        outNewUser = aUser;
                        foreach (Guid projectID in mProjectIDs)
                        {

                            if (StaticUtils.ALVATRA.InsProjectSurveyor(projectID, aUser, null, surveyorType, 0, out aSurveyor, out sError))
                            {
                                // A user is added to mSurveyors only after a successful insert and
                                // only once, even though the insert is attempted for every
                                // project.
                                if (!mSurveyors.Contains(aUser))
                                {
                                    mSurveyors.Add(aUser);
                                    mRefreshSurveyors = true;
                                    outNewSurveyors = true;
                                }
                            }
                        }
                    }


                }
            }
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Returns false only when the user answers No.
        /// </summary>
        private bool ShowWarning()
        {
            bool retVal = true;
            if (MessageBox.Show("Changing the surveyor will set the status tasks to Assigned." +
                                "\r\nAre you sure you want to continue?", "Assign",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                retVal = false;
            }

            return retVal;
        }

        private void lnkAddSurveyor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bool bNewSurveyros;
            IUser aNewUser;
            DoAddSurveyor(out bNewSurveyros, out aNewUser);
            // The dropdown is rebuilt only if at least one user was added, and the most recently
            // chosen user is preselected.
            if (bNewSurveyros)
            {
                RefreshListView(aNewUser);
            }
        }

        internal IUser SelectedUser
        {
            get
            {
                // Returns null while nothing is selected.
                IUser retVal = null;
                if (ddlSurveyors.SelectedItem != null)
                {
                    UserListItem aItem = ddlSurveyors.SelectedItem as UserListItem;
                    retVal = aItem.User;
                }
                return retVal;
            }
        }
        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog. When the user declines the warning the
            // dialog stays open.
            if (ddlSurveyors.SelectedIndex != -1)
            {
                if (ShowWarning())
                    DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show("Please select a surveyor");
        }

        private void ddlSurveyors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection change enables OK, and nothing here disables it again.
            btnOK.Enabled = true;
        }
    }
}
