/*
 * Shows every attachment of the survey with a check box. A box starts checked when the question's
 * QuestionAttachments already holds an entry with the same AttachID (FindByID returns -1 when
 * absent). On OK each box is compared with the question's current list, and only the differences
 * are added or removed. The result is true when anything changed. Cancel leaves the question
 * untouched and returns false.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.Attachments
{
    /// <summary>
    /// Links the survey's attachments to a question: every survey attachment with a check box,
    /// checked when the question shows it. True when the question's attachments were changed.
    /// </summary>
    public class LinkSurveyAttachments : Form
    {
        private CheckedListBox lstAttachments;
        private Button btnOK;
        private Button btnCancel;

        private LinkSurveyAttachments()
        {
            lstAttachments = new CheckedListBox();
            btnOK = new Button();
            btnCancel = new Button();
            lstAttachments.Location = new System.Drawing.Point(8, 8);
            lstAttachments.Size = new System.Drawing.Size(320, 200);
            // One click toggles a box, rather than the first click only selecting the row.
            lstAttachments.CheckOnClick = true;
            lstAttachments.DisplayMember = "Name";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(172, 216);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(253, 216);
            Controls.AddRange(new Control[] { lstAttachments, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(336, 248);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Question Attachments";
        }

        public static bool Show(IWin32Window inOwner, SurveyEngine inSurveyEngine, Question inQuestion)
        {
            using (LinkSurveyAttachments lDlg = new LinkSurveyAttachments())
            {
                foreach (Attachment lAttach in inSurveyEngine.Survey.Attachments)
                    lDlg.lstAttachments.Items.Add(lAttach, inQuestion.QuestionAttachments.FindByID(lAttach.AttachID) != -1);
                if (lDlg.ShowDialog(inOwner) != DialogResult.OK)
                    return false;
                bool lChanged = false;
                for (int i = 0; i < lDlg.lstAttachments.Items.Count; i++)
                {
                    Attachment lAttach = (Attachment)lDlg.lstAttachments.Items[i];
                    // The index is looked up again on every pass rather than kept from filling,
                    // because each RemoveAt shifts the positions of later entries.
                    int lIdx = inQuestion.QuestionAttachments.FindByID(lAttach.AttachID);
                    bool lChecked = lDlg.lstAttachments.GetItemChecked(i);
                    // Checked but not yet linked: a new QuestionAttachment for this question is
                    // added.
                    if (lChecked && lIdx == -1)
                    {
                        inQuestion.QuestionAttachments.Add(new QuestionAttachment(inQuestion, lAttach));
                        lChanged = true;
                    }
                    else if (!lChecked && lIdx != -1)
                    {
                        // Unchecked but linked: the entry at the found index is removed.
                        inQuestion.QuestionAttachments.RemoveAt(lIdx);
                        lChanged = true;
                    }
                }
                // OK without any difference also returns false.
                return lChanged;
            }
        }
    }
}
