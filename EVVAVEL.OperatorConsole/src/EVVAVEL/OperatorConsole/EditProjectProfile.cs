/*
 * Lets the user edit a user's profile in a dialog that shows a PropertyGrid bound directly to a
 * ProfileEditBase. ShowUserProfile loads the profile of the requested type for the user, reads the
 * item definitions from an embedded XML resource, wraps both in the ProfileEditBase and shows the
 * dialog. OK first runs SaveValues and then saves the underlying profile. Cancel closes the dialog
 * and saves nothing.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Edits a user's profile of a type (a client user's "Set Web Reports Profile"): the items of the
    /// reports site profile in a property grid, saved to the user's profile on the server on OK.
    /// </summary>
    public class EditProjectProfile : Form
    {
        /// <summary>
        /// The grid's edit target; btnOK_Click saves through it.
        /// </summary>
        private ProfileEditBase mProfile;

        private EditProjectProfile(IUser inUser, ProfileEditBase inProfile)
        {
            mProfile = inProfile;
            PropertyGrid pgProfile = new PropertyGrid();
            pgProfile.Name = "pgProfile";
            pgProfile.SetBounds(12, 12, 400, 360);
            // Grid edits change the ProfileEditBase right away; they reach the server only through
            // btnOK_Click.
            pgProfile.SelectedObject = inProfile;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(256, 380, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(337, 380, 75, 23);
            Controls.AddRange(new Control[] { pgProfile, btnOK, btnCancel });
            Text = "Web Reports Profile - " + inUser.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(424, 415);
            // Only CancelButton is set, so Escape cancels but Enter does not run btnOK_Click.
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SaveValues runs before Profile.Save, so the save includes whatever SaveValues
            // writes. Neither call's result is checked, so OK always closes the dialog with OK.
            mProfile.SaveValues();
            mProfile.Profile.Save();
            DialogResult = DialogResult.OK;
        }

        public static void ShowUserProfile(Form inOwner, IUser inUser, eSTGProfileType inProfileType)
        {
            IProfile lProfile = StaticUtils.STGAPI.ProfileManager.LoadUserProfile(inUser, inProfileType);
            // The item definitions come from this one resource whatever inProfileType is.
            SurveyToGo.API.Helper.ProfileData lItems = SurveyToGo.API.Helper.ProfileData.LoadFromProfile(@"ALVATRA.ProfileXMLs.ReportsSiteProject.xml");
            using (EditProjectProfile lDlg = new EditProjectProfile(inUser, new ProfileEditBase(false, lItems.ProfileItems, lProfile)))
            {
                // The dialog result is ignored because saving already happens inside btnOK_Click.
                lDlg.ShowDialog(inOwner);
            }
        }
    }
}
