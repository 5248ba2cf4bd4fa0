/*
 * Copies selected attributes from a source question to a list of target questions. The source
 * combo lists every question in the survey, depth-first by chapter. The check list names the
 * attributes, and OK copies each checked one to every target except the source itself. The dialog
 * then closes with OK. If no source is chosen or nothing is checked, it closes with Cancel and
 * changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.MultiEdit
{
    /// <summary>
    /// Copies the chosen attributes of one question (picked from the survey) to the given
    /// questions. OK copies and closes; the caller raises the data-changed events.
    /// </summary>
    public class MultiEditQuestions : Form
    {
        SurveyEngine mEngine;
        List<Question> mQuestions;
        private Label lblSource;
        private ComboBox cmbSource;
        private CheckedListBox lstAttributes;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The position of each name is its meaning: btnOK_Click tests checked state by index, from
        /// 0 "Missing value" to 8 "Display color". Reordering or inserting an entry changes what
        /// gets copied.
        /// </summary>
        private static readonly string[] cAttributes = new string[] {
            "Missing value", "Right to left", "Show instruction", "Hide from surveyor", "Hide back button",
            "Starts a new page", "Export as text", "Allow no answer", "Display color" };

        public MultiEditQuestions(SurveyEngine inEngine, List<Question> inQuestions)
        {
            InitializeComponent();
            mEngine = inEngine;
            mQuestions = inQuestions;
            // Each question appears once, a chapter's own questions before those of its
            // sub-chapters.
            AddChapter(mEngine.Survey.RootChapter);
            if (cmbSource.Items.Count > 0)
                cmbSource.SelectedIndex = 0;
            // Added after the source list is filled; every attribute starts unchecked.
            lstAttributes.Items.AddRange(cAttributes);
        }

        private void InitializeComponent()
        {
            this.lblSource = new Label();
            this.cmbSource = new ComboBox();
            this.lstAttributes = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblSource.Text = "Copy from question:";
            this.lblSource.Location = new Point(12, 15);
            this.lblSource.AutoSize = true;
            this.cmbSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSource.Location = new Point(130, 12);
            this.cmbSource.Size = new Size(300, 21);
            this.lstAttributes.CheckOnClick = true;
            this.lstAttributes.Location = new Point(12, 45);
            this.lstAttributes.Size = new Size(418, 160);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(274, 215);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(355, 215);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(442, 250);
            this.Controls.AddRange(new Control[] { this.lblSource, this.cmbSource, this.lstAttributes, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Copy Attributes From Question";
        }

        private void AddChapter(Chapter inChapter)
        {
            foreach (Question lQuestion in inChapter.Questions)
                cmbSource.Items.Add(new QuestionItem(lQuestion));
            foreach (Chapter lChapter in inChapter.Chapters)
                AddChapter(lChapter);
        }

        /// <summary>
        /// The OK button has no DialogResult of its own, so this handler decides how the dialog
        /// closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            QuestionItem lSource = cmbSource.SelectedItem as QuestionItem;
            // Choosing no source or checking no attribute closes with Cancel, so the caller sees
            // that nothing was copied.
            if (lSource == null || lstAttributes.CheckedIndices.Count == 0)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            Question s = lSource.Question;
            foreach (Question q in mQuestions)
            {
                // The source may be among the targets; copying onto itself is skipped.
                if (q == s)
                    continue;
                if (lstAttributes.GetItemChecked(0))
                    q.MissingValue = s.MissingValue;
                if (lstAttributes.GetItemChecked(1))
                {
                    // Both fields are copied, so the target's own right-to-left value and whether
                    // it overrides the survey setting match the source.
                    q.mRightAlign = s.mRightAlign;
                    q.DoNotUseSurveyRTL = s.DoNotUseSurveyRTL;
                }
                if (lstAttributes.GetItemChecked(2))
                {
                    // Like the right-to-left case, the value and its survey-override flag travel
                    // together.
                    q.ShowInstruction = s.ShowInstruction;
                    q.DoNotUseSurveyShowInstruction = s.DoNotUseSurveyShowInstruction;
                }
                if (lstAttributes.GetItemChecked(3))
                    q.DoNotShowToSurveyor = s.DoNotShowToSurveyor;
                if (lstAttributes.GetItemChecked(4))
                    q.HideNavBack = s.HideNavBack;
                if (lstAttributes.GetItemChecked(5))
                    q.QuesStartsANewPage = s.QuesStartsANewPage;
                if (lstAttributes.GetItemChecked(6))
                    q.ExportAsText = s.ExportAsText;
                if (lstAttributes.GetItemChecked(7))
                    q.AllowNull = s.AllowNull;
                if (lstAttributes.GetItemChecked(8))
                    q.DisplayColor = s.DisplayColor;
            }
            // Setting DialogResult closes the modal form only after every target has been updated.
            DialogResult = DialogResult.OK;
        }

        private class QuestionItem
        {
            public readonly Question Question;

            public QuestionItem(Question inQuestion)
            {
                Question = inQuestion;
            }

            public override string ToString()
            {
                return Question.ShortUserTextForTitle;
            }
        }
    }
}
