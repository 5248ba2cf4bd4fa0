/*
 * Lists the server attachment headers of one type so the user can pick one to link to the survey.
 * Callers use the static Show. It takes a manager (or makes one), fills the list, shows the dialog
 * and wraps the chosen header in a new Attachment for the survey. "From File..." uploads through
 * CreateAttachFromFile with the same manager and type, then selects the new header. The survey's
 * attachment list itself is not changed here; the new Attachment is only handed back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.Builder.Attachments;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// Picks one of the server's attachments of a kind (or uploads a new one from a file) and
    /// links it to the survey: gives back the survey's new Attachment and the server header.
    /// inSelectGuids are preselected; inAlsoRemoveGuids are left out of the list.
    /// </summary>
    public class CreateSurveyAttachmentLink : Form
    {
        private ListBox lstAttachments;
        private Button btnNew;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// The same manager serves the list and the upload path, so files uploaded from this dialog
        /// land in the manager whose headers are shown.
        /// </summary>
        private SrvAttachMgr mMgr;
        private Survey mSurvey;
        private eSurveyAttachmentType mType;

        private CreateSurveyAttachmentLink(Survey inSurvey, SrvAttachMgr inMgr, eSurveyAttachmentType inType)
        {
            mSurvey = inSurvey;
            mMgr = inMgr;
            mType = inType;
            lstAttachments = new ListBox();
            btnNew = new Button();
            btnOK = new Button();
            btnCancel = new Button();
            lstAttachments.Location = new System.Drawing.Point(8, 8);
            lstAttachments.Size = new System.Drawing.Size(320, 200);
            lstAttachments.DisplayMember = "Name";
            btnNew.Text = "From File...";
            btnNew.Location = new System.Drawing.Point(8, 216);
            btnNew.Click += new EventHandler(btnNew_Click);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(172, 216);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(253, 216);
            Controls.AddRange(new Control[] { lstAttachments, btnNew, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(336, 248);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Link Attachment (" + inType + ")";
        }

        /// <summary>
        /// Keeps only headers of mType whose AttachID is not in inAlsoRemoveGuids; a null list
        /// skips that test. The ListBox holds a single selection, so if several headers match
        /// inSelectGuids, the last one added stays selected.
        /// </summary>
        private void Fill(List<Guid> inSelectGuids, List<Guid> inAlsoRemoveGuids)
        {
            lstAttachments.Items.Clear();
            foreach (SrvAttachHeader lHeader in mMgr.Headers)
            {
                if (lHeader.Type != mType || (inAlsoRemoveGuids != null && inAlsoRemoveGuids.Contains(lHeader.AttachID)))
                    continue;
                int lIdx = lstAttachments.Items.Add(lHeader);
                if (inSelectGuids != null && inSelectGuids.Contains(lHeader.AttachID))
                    lstAttachments.SelectedIndex = lIdx;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            string lName;
            SrvAttachHeader lHeader;
            // The survey's mName is passed as the survey name for the upload.
            if (CreateAttachFromFile.Show(this, mMgr, mSurvey.mName, mType, out lName, out lHeader))
                lstAttachments.SelectedIndex = lstAttachments.Items.Add(lHeader);
        }

        public static bool Show(IWin32Window inOwner, Survey inSurvey, SrvAttachMgr inMgr, eSurveyAttachmentType inType,
            List<Guid> inSelectGuids, List<Guid> inAlsoRemoveGuids, out Attachment outAttachment, out SrvAttachHeader outHeader)
        {
            outAttachment = null;
            outHeader = null;
            // Built once here so the list and any upload share one manager.
            SrvAttachMgr lMgr = (inMgr != null) ? inMgr : SrvAttachMgr.CreateNewMgr();
            using (CreateSurveyAttachmentLink lDlg = new CreateSurveyAttachmentLink(inSurvey, lMgr, inType))
            {
                lDlg.Fill(inSelectGuids, inAlsoRemoveGuids);
                // OK with nothing selected counts as a cancel and returns false.
                if (lDlg.ShowDialog(inOwner) != DialogResult.OK || lDlg.lstAttachments.SelectedItem == null)
                    return false;
                outHeader = (SrvAttachHeader)lDlg.lstAttachments.SelectedItem;
                // The attachment takes the header's name; the last argument is always an empty
                // string here.
                outAttachment = new Attachment(inSurvey, outHeader, outHeader.Name, string.Empty);
                return true;
            }
        }
    }
}
