/*
 * Applies one batch of property changes to many survey questions at once. Each property row has a
 * "change" box whose handler enables the panel holding its new value, and only rows whose change
 * box is ticked are written. Apply takes the ticked questions from the question list, copies each
 * enabled value onto every one of them, optionally appends coding through the engine, raises one
 * survey-changed notice and then resets the form through ClearAll. The advanced panel with the
 * coding row is shown only when Ctrl and Shift are both held as the form is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using System.Drawing.Drawing2D;

namespace SurveyToGo.Builder.MultiEdit
{
    public partial class EditQuestionProps : Form
    {
        /// <summary>
        /// Engine given to the constructor; Apply uses it for the coding step and the change
        /// notice.
        /// </summary>
        SurveyEngine mEngine;
        bool mOpenAdvanced;

        public EditQuestionProps(SurveyEngine inEngine, Chapter inChapter)
        {
            InitializeComponent();
            // The mask keeps only the Control and Shift bits, so both must be held: Ctrl alone
            // leaves Keys.Control, which is not equal to Control|Shift, so the result is false.
            mOpenAdvanced = (ModifierKeys & (Keys.Control | Keys.Shift)) == (Keys.Control | Keys.Shift);
            // The designer text is plain "RTL" and the CheckStateChanged handler runs only on a
            // change, so the starting Unchecked state is labelled here.
            chkHebrew.Text = "RTL (No)";
            chkShowInstruction.Text = "Show Instruction (No)";

            mEngine = inEngine;
            pnlAdvanced.Visible = mOpenAdvanced;
            // Fills the list from the survey and chapter; Apply later reads back only the
            // questions ticked in it.
            questionListView1.Init(mEngine.Survey, inChapter);
        }

        /// <summary>
        /// Each change box drives its panel's Enabled state the same way; the panels start disabled
        /// in the designer.
        /// </summary>
        private void chkChangeMissingValue_CheckedChanged(object sender, EventArgs e)
        {
            pnlMissingValue.Enabled = chkChangeMissingValue.Checked;
        }

        /// <summary>
        /// Unticking each change box also disables its panel through the CheckedChanged handlers.
        /// The hide-from-surveyor, hide-back, new-page and coding rows are not touched here, so
        /// their state stays as it was.
        /// </summary>
        public void ClearAll()
        {
            chkChangeMissingValue.Checked = false;
            txtMissingValue.Text = string.Empty;

            chkChangeHebrew.Checked = false;
            chkHebrew.Checked = false;
            chkHebrew.Text = "RTL (No)";

            chkChangeShowIns.Checked = false;
            chkShowInstruction.Checked = false;
            chkShowInstruction.Text = "Show Instruction (No)";

            chkExportAsText.Checked = false;
            chkChangeExportAsText.Checked = false;

            chkChangeAllowNoAnswer.Checked = false;
            chkAllowNoAnswer.Checked = false;

            chkChangeTopicPercent.Checked = false;
            chkChangeColor.Checked = false;

        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // With no ticked questions nothing is written, but ClearAll still runs.
            Question[] qlist = questionListView1.GetCheckedQuestions();
            if (qlist.Length > 0)
            {
                // All control values are read once before the loop, so every question receives the
                // same values.
                bool changeMissingValue = this.chkChangeMissingValue.Checked;
                bool changeHebrew = this.chkChangeHebrew.Checked;
                bool changeExportAsText = this.chkChangeExportAsText.Checked;
                bool changeAllowNoAnswer = this.chkChangeAllowNoAnswer.Checked;
                bool changeShowIns = this.chkChangeShowIns.Checked;
                bool changeHideFromSurveyor = this.chkChangeHideFromSurveyor.Checked;
                bool changeHideBack = this.chkChangeHideBack.Checked;
                bool changeStartNewPage = this.chkChangeStartNewPage.Checked;
                bool changeAppendCodings = this.chkChangeAppendCodingToAnswers.Checked;

                // The text is trimmed; an empty result is still written when the change box is
                // ticked.
                string missingValue = this.txtMissingValue.Text.Trim();
                bool exportAsText = this.chkExportAsText.Checked;
                bool allowNoAnswer = this.chkAllowNoAnswer.Checked;
                bool changeTopicPercent = this.chkChangeTopicPercent.Checked;
                bool changeColor = this.chkChangeColor.Checked;

                foreach (Question q in qlist)
                {
                    // Topic percent is written only to multi-topic questions; other types are
                    // passed over without notice.
                    if (changeTopicPercent && q.QuestionType == eQuestionType.eqtMultiTopics)
                    {
                        q.TopicPercentage = System.Convert.ToInt32(this.nudTopicPercent.Value);
                    }

                    if (changeMissingValue)
                    {
                        q.MissingValue = missingValue;
                    }

                    if (changeHebrew)
                    {
                        // Three states: Unchecked fixes left-to-right, Checked fixes
                        // right-to-left, and Indeterminate returns the question to the survey
                        // setting while leaving mRightAlign as it was.
                        CheckState checkState = chkHebrew.CheckState;
                        switch (checkState)
                        {
                            case CheckState.Unchecked:
                                q.mRightAlign = false;
                                q.DoNotUseSurveyRTL = true;
                                break;

                            case CheckState.Checked:
                                q.mRightAlign = true;
                                q.DoNotUseSurveyRTL = true;
                                break;

                            case CheckState.Indeterminate:
                                q.DoNotUseSurveyRTL = false;
                                break;
                        }
                    }

                    if (changeColor)
                    {
                        // Black or an empty colour is stored as -1; any other colour is stored as
                        // its ARGB integer, so opaque red gives -65536.
                        if (this.colorQuestion.Color != Color.Empty && this.colorQuestion.Color != Color.Black)                        
                            q.DisplayColor = this.colorQuestion.Color.ToArgb();                        
                        else                        
                            q.DisplayColor = -1;                                                                   
                    }

                    if (changeShowIns)
                    {
                        // Same three-state pattern as layout: a fixed off, a fixed on, or a return
                        // to the survey's own show-instruction setting.
                        CheckState checkState = chkShowInstruction.CheckState;
                        switch (checkState)
                        {
                            case CheckState.Unchecked:
                                q.ShowInstruction = false;
                                q.DoNotUseSurveyShowInstruction = true;
                                break;

                            case CheckState.Checked:
                                q.ShowInstruction = true;
                                q.DoNotUseSurveyShowInstruction = true;   
                                break;

                                case CheckState.Indeterminate:
                                    q.DoNotUseSurveyShowInstruction = false;
                                break;
                        }
                    }

                    if (changeHideFromSurveyor)
                    {
                        // The two-state rows below copy the checkbox value directly onto each
                        // question.
                        q.DoNotShowToSurveyor = chkHideFromSurveyor.Checked;                     
                    }
                    if (changeHideBack)
                    {
                        q.HideNavBack = chkHideBack.Checked;                        
                    }
                    if (changeStartNewPage)
                    {
                        q.QuesStartsANewPage = chkStartNewPage.Checked;                        
                    }

                    if (changeExportAsText)
                    {
                        // Questions that report they cannot export as text keep their current
                        // setting.
                        if (q.CanExportAsText)
                            q.ExportAsText = exportAsText;
                    }
                    if (changeAllowNoAnswer)
                    {
                        q.AllowNull = allowNoAnswer;
                    }
                   
                }

                // Codings
                if (changeAppendCodings)
                {
                    // Coding is applied once for the whole list after the per-question loop, not
                    // inside it.
                    mEngine.AddCodingToAnswerTopicText(qlist, this.chkAppendCodingToAnswers.Checked);
                }

                // A single change notice follows all edits rather than one per question.
                mEngine.DoSurveyChanged();
            }
            // The Apply button sets no DialogResult, so the dialog stays open with a cleared form
            // for the next batch; only Close carries Cancel.
            ClearAll();
        }

        private void chkChangeHebrew_CheckedChanged(object sender, EventArgs e)
        {
            pnlHebrew.Enabled = chkChangeHebrew.Checked;
        }

        private void chkChangeExportAsText_CheckedChanged(object sender, EventArgs e)
        {
            pnlExportAsText.Enabled = chkChangeExportAsText.Checked;
        }
        /// <summary>
        /// chkHebrew is three-state, so clicks cycle through all three cases and the label names
        /// the one that Apply will use.
        /// </summary>
        private void chkHebrew_CheckStateChanged(object sender, EventArgs e)
        {
            switch (chkHebrew.CheckState)
            {
                case CheckState.Checked:
                    {
                        chkHebrew.Text = "RTL (Yes)";
                        break;
                    }
                case CheckState.Indeterminate:
                    {
                        chkHebrew.Text = "RTL (Inherit)";
                        break;
                    }
                case CheckState.Unchecked:
                    {
                        chkHebrew.Text = "RTL (No)";
                        break;
                    }
            }
        }

        private void chkChangeAllowNoAnswer_CheckedChanged(object sender, EventArgs e)
        {
            pnlAllowNoAnswer.Enabled = chkChangeAllowNoAnswer.Checked;
        }

        /// <summary>
        /// Wired to CheckStateChanged rather than CheckedChanged, so the Indeterminate state also
        /// updates the label.
        /// </summary>
        private void chkShowInstruction_CheckedChanged(object sender, EventArgs e)
        {
            switch (chkShowInstruction.CheckState)
            {
                case CheckState.Checked:
                    {
                        chkShowInstruction.Text = "Show Instruction (Yes)";
                        break;
                    }
                case CheckState.Indeterminate:
                    {
                        chkShowInstruction.Text = "Show Instruction (Inherit)";
                        break;
                    }
                case CheckState.Unchecked:
                    {
                        chkShowInstruction.Text = "Show Instruction (No)";
                        break;
                    }
            }
        }

        private void chkChangeShowIns_CheckedChanged(object sender, EventArgs e)
        {
            pShowInstruction.Enabled = chkChangeShowIns.Checked;
        }

        private void chkChangeHideFromSurveyor_CheckedChanged(object sender, EventArgs e)
        {
            pHideFromSurveyor.Enabled = chkChangeHideFromSurveyor.Checked;
        }

        private void chkChangeHideBack_CheckedChanged(object sender, EventArgs e)
        {
            pHideBack.Enabled = chkChangeHideBack.Checked;
        }

        private void chkChangeStartNewPage_CheckedChanged(object sender, EventArgs e)
        {
            pStartNewPage.Enabled = chkChangeStartNewPage.Checked;
        }

        /// <summary>
        /// This row lives inside the advanced panel and can only be reached when that panel is
        /// shown.
        /// </summary>
        private void chkChangeAppendCodingToAnswers_CheckedChanged(object sender, EventArgs e)
        {
            pnlAppendCoding.Enabled = chkChangeAppendCodingToAnswers.Checked;
        }

        private void chkChangeTopicPercent_CheckedChanged(object sender, EventArgs e)
        {
            pnlTopicPercent.Enabled = chkChangeTopicPercent.Checked;
        }

        /// <summary>
        /// Enabling the panel makes the colour picker usable; its designer default is black, which
        /// Apply stores as -1.
        /// </summary>
        private void chkChangeColor_CheckedChanged(object sender, EventArgs e)
        {
            pnlQuestionColor.Enabled = chkChangeColor.Checked;
        }

    }
}
