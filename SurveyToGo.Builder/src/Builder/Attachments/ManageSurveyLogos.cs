/*
 * Lets the user choose, replace or clear the survey's logo and its PC background attachment, and
 * writes both back to the engine on OK. On load it scans the survey's attachments, keeps the Logo
 * and LogoBG entries as the originals, and shows their names. The New buttons build an attachment
 * from a file, the Existing buttons pick one through a link dialog, and Clear sets the slot to
 * null. Choices stay pending in mSurveyLogo and mSurveyBG until SaveChanges runs from OK, so
 * Cancel leaves the engine untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Attachments
{
    public partial class ManageSurveyLogos : Form
    {
        /// <summary>
        /// Label text shown for either slot while it holds no attachment.
        /// </summary>
        private const string kLogoNotDefined = "No Picture.";

        /// <summary>
        /// Created once per dialog and shared by every file and link picker it opens.
        /// </summary>
        private SrvAttachMgr mMgr;
        private SurveyEngine mEngine;

        /// <summary>
        /// The originals are used only to build the alsoRemoveGuids lists. The pending pair below
        /// is what SaveChanges writes, where null means no picture.
        /// </summary>
        private Attachment mOrigSurveyLogo;
        private Attachment mOrigSurveyBG;
        private Attachment mSurveyLogo;
        private Attachment mSurveyBG;

        public ManageSurveyLogos(SurveyEngine inEngine)
        {
            InitializeComponent();

            mMgr = SrvAttachMgr.CreateNewMgr();
            mEngine = inEngine;
        }



        private void SaveChanges()
        {
            try
            {
                // Both setters run between StartUpdateAttachments and EndUpdateAttachments. Any
                // exception in this sequence is shown in a message box instead of being
                // propagated.
                mEngine.StartUpdateAttachments();

                mEngine.SetSurveyLogo(mSurveyLogo);

                mEngine.SetSurveyBG(mSurveyBG);

                mEngine.EndUpdateAttachments();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not update survey logos.\r\n" + ex.ToString(), "Error");
            }
        }

        /// <summary>
        /// Stores the pending logo and refreshes its label. Null shows kLogoNotDefined.
        /// </summary>
        private void SetSurveyLogo(Attachment inSurveyLogo)
        {
            mSurveyLogo = inSurveyLogo;

            if (inSurveyLogo != null)
            {
                lblSurveyLogoName.Text = mSurveyLogo.Name;
            }
            else
            {
                lblSurveyLogoName.Text = kLogoNotDefined;
            }
        }

        private void SetSurveyBG(Attachment inSurveyBG)
        {
            mSurveyBG = inSurveyBG;

            if (inSurveyBG != null)
            {
                lblSurveyBGName.Text = mSurveyBG.Name;
            }
            else
            {
                lblSurveyBGName.Text = kLogoNotDefined;
            }
        }



        /// <summary>
        /// Labels are reset first so that a survey without a matching attachment shows "No
        /// Picture.". If several attachments share a type, the last one in the list wins, because
        /// each match overwrites.
        /// </summary>
        private void ManageSurveyLogos_Load(object sender, EventArgs e)
        {
            lblSurveyLogoName.Text = kLogoNotDefined;
            lblSurveyBGName.Text = kLogoNotDefined;

            foreach (Attachment srvAttachment in mEngine.Survey.Attachments)
            {
                if (srvAttachment.Type == eSurveyAttachmentType.Logo)
                {
                    mOrigSurveyLogo = srvAttachment;
                    SetSurveyLogo(mOrigSurveyLogo);
                }
                else if (srvAttachment.Type == eSurveyAttachmentType.LogoBG)
                {
                    mOrigSurveyBG = srvAttachment;
                    SetSurveyBG(mOrigSurveyBG);
                }
            }
        }

        private void btnLogoNew_Click(object sender, EventArgs e)
        {
            SrvAttachHeader header;
            string attachName;
            // Even when the dialog returns true, a null header leaves the pending logo unchanged.
            if (CreateAttachFromFile.Show(this, mMgr, mEngine.Survey.mName, eSurveyAttachmentType.Logo, out attachName, out header))
            {
                if (header != null)
                {
                    Attachment attach = new Attachment(mEngine.Survey, header, attachName, string.Empty);
                    SetSurveyLogo(attach);
                }
            }
        }

        private void btnLogoExisting_Click(object sender, EventArgs e)
        {
            Attachment attach;
            SrvAttachHeader header;
            List<Guid> selectGuids = new List<Guid>();
            List<Guid> alsoRemoveGuids = new List<Guid>();
            // The pending logo is passed to preselect it. If it differs from the original, the
            // original's ID goes into alsoRemoveGuids. For example, original A and pending B give
            // select [B] and alsoRemove [A]; a pending null leaves both lists empty.
            if (mSurveyLogo != null)
            {
                selectGuids.Add(mSurveyLogo.AttachID);
                if ((mOrigSurveyLogo != null) && (mSurveyLogo.AttachID != mOrigSurveyLogo.AttachID))
                {
                    alsoRemoveGuids.Add(mOrigSurveyLogo.AttachID);
                }
            }

            // On confirm, whatever attach comes back is stored, and a null one displays
            // kLogoNotDefined.
            if (CreateSurveyAttachmentLink.Show(this, mEngine.Survey, mMgr, eSurveyAttachmentType.Logo, selectGuids, alsoRemoveGuids, out attach, out header))
            {
                SetSurveyLogo(attach);
            }
        }

        private void btnBGNew_Click(object sender, EventArgs e)
        {
            SrvAttachHeader header;
            string attachName;
            if (CreateAttachFromFile.Show(this, mMgr, mEngine.Survey.mName, eSurveyAttachmentType.LogoBG, out attachName, out header))
            {
                if (header != null)
                {
                    Attachment attach = new Attachment(mEngine.Survey, header, attachName, string.Empty);
                    SetSurveyBG(attach);
                }
            }
        }

        /// <summary>
        /// Mirrors btnLogoExisting_Click for the LogoBG slot and its original.
        /// </summary>
        private void btnBGExisting_Click(object sender, EventArgs e)
        {
            Attachment attach;
            SrvAttachHeader header;
            List<Guid> selectGuids = new List<Guid>();
            List<Guid> alsoRemoveGuids = new List<Guid>();
            if (mSurveyBG != null)
            {
                selectGuids.Add(mSurveyBG.AttachID);
                if ((mOrigSurveyBG != null) && (mSurveyBG.AttachID != mOrigSurveyBG.AttachID))
                {
                    alsoRemoveGuids.Add(mOrigSurveyBG.AttachID);
                }
            }

            if (CreateSurveyAttachmentLink.Show(this, mEngine.Survey, mMgr, eSurveyAttachmentType.LogoBG, selectGuids, alsoRemoveGuids, out attach, out header))
            {
                SetSurveyBG(attach);
            }
        }

        /// <summary>
        /// Changes only the pending state; the engine is updated only by OK.
        /// </summary>
        private void btnLogoClear_Click(object sender, EventArgs e)
        {
            SetSurveyLogo(null);
        }

        private void btnBGClear_Click(object sender, EventArgs e)
        {
            SetSurveyBG(null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Saving runs before DialogResult is set, because setting it closes the modal form.
            SaveChanges();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closing comes from btnCancel's DialogResult.Cancel, so nothing is saved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }
    }
}
