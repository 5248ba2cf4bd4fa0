/*
 * A modal dialog for editing which users and groups hold which access level on a survey or on a
 * project. Construction loads the item's current entries through StaticUtils.ALVATRA, sorts them
 * by access type into four buckets, and only then attaches this form's handlers to the buckets.
 * Any bucket change sets a dirty flag, which Cancel and FormClosing check before discarding edits.
 * ValidateAdding asks before adding an entry that some bucket already holds, and OK saves removals
 * first and additions second. mClosing lets a close started by OK or Cancel get past the
 * unsaved-changes prompt in FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EVVAVEL.OperatorConsole.Rights;
using SurveyToGo.ClientInterface.Surveys;
using ALVATRA;

namespace EVVAVEL.OperatorConsole.Projects
{
    public partial class ManageProjectRightsDlg : Form
    {

        /// <summary>
        /// {0} is the user's or group's name and {1} is the display name of the bucket that already
        /// holds it, both filled in by ValidateAdding.
        /// </summary>
        const string kValidateAlert = "{0} is already part of {1}.\r\nDo you want to continue and move {0} from {1}'s rights?";
        /// <summary>
        /// mSurvey being non-null selects survey mode everywhere; otherwise mProject's ID is used
        /// for loading and saving.
        /// </summary>
        SOProject mProject;
        /// <summary>
        /// Passed to every bucket's MyInit; in survey mode it stays null.
        /// </summary>
        SOClient mClient;
        ISurvey mSurvey;
        /// <summary>
        /// Set by any bucket's BucketWasModify event and never cleared here.
        /// </summary>
        bool mProjectRightsWereModify;
        /// <summary>
        /// True once OK or Cancel has started the close, so FormClosing does not prompt a second
        /// time.
        /// </summary>
        bool mClosing;

        /// <summary>
        /// Returns true only when SaveChanges succeeded, because btnOK_Click sets DialogResult.OK
        /// only on that path.
        /// </summary>
        public static bool EditProjectRights(IWin32Window inParent, SOProject inProject, SOClient inClient)
        {
            ManageProjectRightsDlg dlg = new ManageProjectRightsDlg(inProject, inClient);
            return dlg.ShowDialog(inParent) == DialogResult.OK;
        }

        public static bool EditSurveyRights(IWin32Window inParent, ISurvey inSurvey)
        {
            ManageProjectRightsDlg dlg = new ManageProjectRightsDlg(inSurvey);
            return dlg.ShowDialog(inParent) == DialogResult.OK;
        }

        /// <summary>
        /// Survey mode leaves mProject and mClient null.
        /// </summary>
        public ManageProjectRightsDlg(ISurvey inSurvey)
        {
            InitializeComponent();
            mSurvey = inSurvey;
            Init();
        }
        
        public ManageProjectRightsDlg(SOProject inProject, SOClient inClient)
        {
            InitializeComponent();
            mProject = inProject;
            mClient = inClient;
            Init();
        }

        /// <summary>
        /// InitBuckets runs before the event handlers are attached. On failure it shows the error
        /// and throws a bare Exception out of the constructor, so EditProjectRights and
        /// EditSurveyRights propagate it without ever showing the dialog.
        /// </summary>
        private void Init()
        {
            string errors;
            //load users
            if (!InitBuckets(out errors))
            {
                MessageBox.Show(errors, "Could not load project rights");
                throw new Exception();
            }
            //event handlers
            bucketAdmins.BucketWasModify += new EventHandler(BucketWasModify);
            bucketManagers.BucketWasModify += new EventHandler(BucketWasModify);
            bucketReviewers.BucketWasModify += new EventHandler(BucketWasModify);
            bucketReaders.BucketWasModify += new EventHandler(BucketWasModify);
            // All four buckets share one validator, so every add is checked against every bucket,
            // including the bucket being added to.
            bucketAdmins.ValidateAdding += new UserOrGroupBucket.ValidateAddingDelegate(ValidateAdding);
            bucketManagers.ValidateAdding += new UserOrGroupBucket.ValidateAddingDelegate(ValidateAdding);
            bucketReviewers.ValidateAdding += new UserOrGroupBucket.ValidateAddingDelegate(ValidateAdding);
            bucketReaders.ValidateAdding += new UserOrGroupBucket.ValidateAddingDelegate(ValidateAdding);
        }

        /// <summary>
        /// Load Rights to graphical elements
        /// </summary>
        /// <param name="outErrors">outut errors</param>
        private bool InitBuckets(out string outErrors)
        {
            bool result = false;
            string temp = string.Empty;
            SOUserOrGroup[] usersRights = null;
            List<SOUserOrGroup> admins = new List<SOUserOrGroup>();
            List<SOUserOrGroup> managers = new List<SOUserOrGroup>();
            List<SOUserOrGroup> reviewers = new List<SOUserOrGroup>();
            List<SOUserOrGroup> readers = new List<SOUserOrGroup>();
            outErrors = string.Empty;

            //load users
            Guid id = mSurvey == null ? mProject.ID : mSurvey.ID;
            // The ID is the survey's in survey mode and the project's otherwise; temp receives the
            // service's error text on failure.
            if (StaticUtils.ALVATRA.GetItemUsers(id, false, out usersRights, out temp))
            {
                foreach (SOUserOrGroup userRight in usersRights)
                {
                    // Each entry goes into the list matching its AccessType, and entries of any
                    // other type are dropped. For example, entries Admin, Reader, Admin give two
                    // admins and one reader.
                    switch (userRight.AccessType)
                    {
                        case eSOProjectAccessType.Admin:
                            admins.Add(userRight);
                            break;
                        case eSOProjectAccessType.Manager:
                            managers.Add(userRight);
                            break;
                        case eSOProjectAccessType.Reader:
                            readers.Add(userRight);
                            break;
                        case eSOProjectAccessType.Reviewer:
                            reviewers.Add(userRight);
                            break;
                    }
                }
                // Each bucket is given its own access type and the client.
                bucketAdmins.MyInit(StaticUtils.ALVATRA, admins.ToArray(), eSOProjectAccessType.Admin, mClient);
                bucketManagers.MyInit(StaticUtils.ALVATRA, managers.ToArray(), eSOProjectAccessType.Manager, mClient);
                bucketReviewers.MyInit(StaticUtils.ALVATRA, reviewers.ToArray(), eSOProjectAccessType.Reviewer, mClient);
                bucketReaders.MyInit(StaticUtils.ALVATRA, readers.ToArray(), eSOProjectAccessType.Reader, mClient);
                result = true;
            }
            else
            {
                outErrors = string.Format("Could not load users. Error[{0}]", temp);
            }
            return result;
        }

        /// <summary>
        /// Returns true only when the user answers Yes to discarding the changes.
        /// </summary>
        private bool ClosingFormAlert()
        {
            bool result = false;
            if (MessageBox.Show("There are some unsaved chages!\r\nAre you sure you want to leave without save changes?",
                        "TALTALOR",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                result = true;
            }
            return result;
        }

        private void BucketWasModify(object sender, EventArgs e)
        {
            mProjectRightsWereModify = true;
        }

        /// <summary>
        /// Returns true when the add may proceed: either no bucket holds the entry, or the user
        /// agreed to move it. Buckets are checked in the order Admins, Managers, Reviewers,
        /// Readers, and only the first one that contains the entry is named and emptied of it.
        /// </summary>
        private bool ValidateAdding(SOUserOrGroup inUserOrGroup)
        {
            bool result = false;
            bool mustDel = false;
            string part = string.Empty;
            string text = string.Empty;
            UserOrGroupBucket bucket = null;

            if (bucketAdmins.Contains(inUserOrGroup))
            {
                part = "Administrators";
                bucket = bucketAdmins;
                mustDel = true;
            }
            else if (bucketManagers.Contains(inUserOrGroup))
            {
                part = "Managers";
                bucket = bucketManagers;
                mustDel = true;
            }
            else if (bucketReviewers.Contains(inUserOrGroup))
            {
                part = "Reviewers";
                bucket = bucketReviewers;
                mustDel = true;
            }
            else if (bucketReaders.Contains(inUserOrGroup))
            {
                part = "Readers";
                bucket = bucketReaders;
                mustDel = true;
            }
            if (mustDel)
            {
                // The name shown comes from User or Group, depending on IsUser.
                if (MessageBox.Show(string.Format(kValidateAlert, inUserOrGroup.IsUser ? inUserOrGroup.User.Name : inUserOrGroup.Group.Name, part),
                            "Add User or Group",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The error text returned by RemoveItem is not examined.
                    bucket.RemoveItem(inUserOrGroup, true, out text);
                    result = true;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Removals are sent in one call and additions in a second, later call. If the first call
        /// fails its errors are returned and the second call is not made; otherwise the second
        /// call's result becomes the return value, and its errors overwrite outErrors.
        /// </summary>
        private bool SaveChanges(out string outErrors)
        {
            bool result = false;
            List<SOUserOrGroup> list = new List<SOUserOrGroup>();
            outErrors = string.Empty;
            try
            {
                //delete
                list.AddRange(bucketAdmins.GetDeletedUsersAndGroups());
                // Deletions from all four buckets are combined and sent in a single call.
                list.AddRange(bucketManagers.GetDeletedUsersAndGroups());
                list.AddRange(bucketReaders.GetDeletedUsersAndGroups());
                list.AddRange(bucketReviewers.GetDeletedUsersAndGroups());
                bool deleted;
                if (mSurvey != null)
                    deleted = StaticUtils.ALVATRA.SetItemUsers(mSurvey.ID,list.ToArray(), out outErrors);
                else
                    deleted = StaticUtils.ALVATRA.SetProjectUsers(mProject.ID, list.ToArray(), false, out outErrors);
                // On failure outErrors keeps the removal call's errors and nothing is added.
                if (!deleted)
                    return false;
                //modify-add
                list.Clear();
                // The same list is reused for the additions from all four buckets.
                list.AddRange(bucketAdmins.GetAddedUsersAndGroups());
                list.AddRange(bucketManagers.GetAddedUsersAndGroups());
                list.AddRange(bucketReaders.GetAddedUsersAndGroups());
                list.AddRange(bucketReviewers.GetAddedUsersAndGroups());
                if (mSurvey != null)
                    result = StaticUtils.ALVATRA.SetItemUsers(mSurvey.ID,list.ToArray(), out outErrors);
                else
                    result = StaticUtils.ALVATRA.SetProjectUsers(mProject.ID, list.ToArray(), false, out outErrors);

            }
            catch (Exception ex)
            {
                // result stays false. If the exception came after the removal call, those removals
                // have already been sent.
                outErrors = ex.ToString();
            }
            return result;
        }

        /// <summary>
        /// mClosing is set before DialogResult closes the form, so FormClosing does not ask again.
        /// With unsaved changes and a No answer, the dialog stays open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mProjectRightsWereModify)
            {
                if (ClosingFormAlert())
                {
                    mClosing = true;
                    DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                mClosing = true;
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Catches closes not started by OK or Cancel, such as the title-bar close button, and
        /// cancels them only when there are unsaved changes and the user answers No.
        /// </summary>
        private void ManageProjectRightsDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!mClosing)
            {
                if (mProjectRightsWereModify)
                {
                    if (!ClosingFormAlert())
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string errors = string.Empty;
            // Set before saving so the close triggered by DialogResult.OK skips the prompt. On
            // failure it is reset at the else branch, so a later close by other means prompts
            // again.
            mClosing = true;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            if (SaveChanges(out errors))
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show("Rights were change successfully");
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The dialog stays open after a failed save, so the user can retry or cancel.
                mClosing = false;
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show("Could not save changes: " + errors, "Error");
            }
        }
    }
}
