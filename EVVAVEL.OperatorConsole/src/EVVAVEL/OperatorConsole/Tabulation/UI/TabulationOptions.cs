/*
 * Lets the user pick a tabulation's questions in up to three side-by-side lists and trim the
 * answers of the question last highlighted in any of them. Each question is kept twice: mFormats
 * holds the copies the lists show and return, whose answers get trimmed, while mFullFormats holds
 * an untouched copy by ID from which the answer list is always built. On a new highlight, the
 * checks for the previous question are first written back into its copy, then the new question's
 * full answers are listed with its kept answers checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole.Tabulation.Logic;
using STGInterfaces = SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Tabulation.UI
{
    /// <summary>
    /// The questions of a tabulation: the main questions (one table each), the x-axis question and
    /// the questions crossed with them, side by side, with the answers of the highlighted question
    /// to check (unchecked answers are left out of the tables).
    /// </summary>
    public class TabulationOptions : UserControl
    {
        /// <summary>
        /// Main shows only the main list, MainAndXAxisQuestions adds the cross-with list while the
        /// x-axis list stays hidden, and All shows all three.
        /// </summary>
        public enum eShowQuestions { Main, MainAndXAxisQuestions, All }

        private TabulationQuestionsSelector mMain;
        private TabulationQuestionsSelector mXAxis;
        private TabulationQuestionsSelector mQuestions;
        private Label lblAnswers;
        private CheckedListBox clbAnswers;
        private eShowQuestions mShowQuestions = eShowQuestions.All;
        private STGInterfaces.ISurvey mSurvey;
        // The survey's questions that can be tabulated, with their answers as last chosen.
        private List<QuestionFormat> mFormats = new List<QuestionFormat>();
        // The same questions with all their answers.
        private Dictionary<int, QuestionFormat> mFullFormats = new Dictionary<int, QuestionFormat>();
        /// <summary>
        /// The question whose answers clbAnswers shows; its checks reach it only when the highlight
        /// moves or UpdateLastQuestionFormatAnswers is called.
        /// </summary>
        private QuestionFormat mLastQuestion;

        public TabulationOptions()
        {
            mMain = NewSelector("Main questions:", false);
            mXAxis = NewSelector("X-axis question:", true);
            mQuestions = NewSelector("Cross with questions:", false);
            lblAnswers = new Label();
            lblAnswers.Text = "Answers of the highlighted question:";
            lblAnswers.AutoSize = true;
            clbAnswers = new CheckedListBox();
            clbAnswers.CheckOnClick = true;
            clbAnswers.IntegralHeight = false;
            Controls.Add(lblAnswers);
            Controls.Add(clbAnswers);
            Size = new Size(1229, 184);
            LayoutSelectors();
        }

        private TabulationQuestionsSelector NewSelector(string inTitle, bool inSingle)
        {
            TabulationQuestionsSelector selector = new TabulationQuestionsSelector();
            selector.Title = inTitle;
            selector.SingleSelection = inSingle;
            // All three lists share one handler, so a highlight in any of them drives the single
            // answer list.
            selector.SelectedIndexChanged += new SelectedIndexChangedDelegate(Selector_SelectedIndexChanged);
            Controls.Add(selector);
            return selector;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutSelectors();
        }

        private void LayoutSelectors()
        {
            // Covers a resize that comes before the selectors have been created.
            if (mMain == null)
            {
                return;
            }
            mXAxis.Visible = mShowQuestions == eShowQuestions.All;
            mQuestions.Visible = mShowQuestions != eShowQuestions.Main;
            List<Control> shown = new List<Control>();
            foreach (Control control in new Control[] { mMain, mXAxis, mQuestions })
            {
                if (control.Visible)
                {
                    shown.Add(control);
                }
            }
            // The width is split into one more column than there are visible lists, the extra
            // column holding the answers. At 1229 wide with all three shown, each column is (1229
            // - 8) / 4 = 305 pixels, and never under 100.
            int width = Math.Max(100, (Width - 8) / (shown.Count + 1));
            for (int i = 0; i < shown.Count; i++)
            {
                // Columns sit 2 pixels apart, each at the full height.
                shown[i].SetBounds(i * (width + 2), 0, width, Height);
            }
            lblAnswers.Location = new Point(shown.Count * (width + 2), 0);
            // The answer list sits below its 16-pixel label and is at least 20 high.
            clbAnswers.SetBounds(shown.Count * (width + 2), 16, width, Math.Max(20, Height - 16));
        }

        [DefaultValue(eShowQuestions.All)]
        public eShowQuestions ShowQuestions
        {
            get { return mShowQuestions; }
            set
            {
                mShowQuestions = value;
                // Laid out again at once so visibility follows the new value.
                LayoutSelectors();
            }
        }

        /// <summary>Lists the survey's single- and multi-choice questions in the three lists.</summary>
        public void LoadQuestions(STGInterfaces.ISurvey inSurvey)
        {
            mSurvey = inSurvey;
            mFormats.Clear();
            mFullFormats.Clear();
            mLastQuestion = null;
            clbAnswers.Items.Clear();
            if (inSurvey != null && inSurvey.Questions != null)
            {
                foreach (STGInterfaces.IQuestion question in inSurvey.Questions)
                {
                    QuestionFormat format, full;
                    // PopulateQuestion runs twice to get two separate objects for one question,
                    // one to trim and one to keep whole. The question is added only when both
                    // calls succeed.
                    if (TabulationUtilities.PopulateQuestion(question, out format) && TabulationUtilities.PopulateQuestion(question, out full))
                    {
                        mFormats.Add(format);
                        // Keyed by ID, so a later question with the same ID replaces the earlier
                        // full copy.
                        mFullFormats[format.ID] = full;
                    }
                }
            }
            SetQuestions();
        }

        private void SetQuestions()
        {
            mMain.SetQuestions(mFormats);
            mXAxis.SetQuestions(mFormats);
            mQuestions.SetQuestions(mFormats);
        }

        /// <summary>Unchecks every question and gives each its answers back.</summary>
        public void ClearAll()
        {
            // Done here too, so the answer list is emptied even when no survey has been loaded.
            mLastQuestion = null;
            clbAnswers.Items.Clear();
            if (mSurvey != null)
            {
                // Reloading replaces every trimmed copy with a fresh one, which is how the answers
                // come back; the selections are cleared after that.
                LoadQuestions(mSurvey);
            }
            mMain.ClearSelection();
            mXAxis.ClearSelection();
            mQuestions.ClearSelection();
        }

        public void GetSelectQuestions(out List<QuestionFormat> outMainQuestions, out QuestionFormat outXAxisQuestion, out List<QuestionFormat> outQuestions)
        {
            outMainQuestions = mMain.GetSelected();
            outXAxisQuestion = null;
            outQuestions = new List<QuestionFormat>();
            // The x-axis and cross-with lists are read only while shown, so hidden lists give null
            // and an empty list whatever they hold.
            if (mShowQuestions == eShowQuestions.All)
            {
                List<QuestionFormat> xAxis = mXAxis.GetSelected();
                if (xAxis.Count > 0)
                {
                    // Only the first selected question is used; this list was created for single
                    // selection.
                    outXAxisQuestion = xAxis[0];
                }
            }
            if (mShowQuestions != eShowQuestions.Main)
            {
                outQuestions = mQuestions.GetSelected();
            }
        }

        /// <summary>Checks the given questions (matched by ID) in their lists.</summary>
        public void SelectQuestions(List<QuestionFormat> inMainQuestions, QuestionFormat inXAxisQuestion, List<QuestionFormat> inQuestions)
        {
            mMain.SelectQuestions(inMainQuestions);
            // The selector takes a list, so the one question is wrapped in one.
            mXAxis.SelectQuestions(new List<QuestionFormat>(new QuestionFormat[] { inXAxisQuestion }));
            mQuestions.SelectQuestions(inQuestions);
        }

        /// <summary>Takes the answers of the given questions (as saved) in place of the current ones.</summary>
        public void UpdateAnswers(List<QuestionFormat> inQuestions)
        {
            if (inQuestions == null)
            {
                return;
            }
            foreach (QuestionFormat question in inQuestions)
            {
                for (int i = 0; i < mFormats.Count; i++)
                {
                    // Matched by ID; the given object itself replaces the stored copy, and null
                    // entries are skipped.
                    if (question != null && mFormats[i].ID == question.ID)
                    {
                        mFormats[i] = question;
                    }
                }
            }
            // The lists are refilled so they hold the new objects.
            SetQuestions();
        }

        /// <summary>Keeps only the checked answers in the highlighted question.</summary>
        public void UpdateLastQuestionFormatAnswers()
        {
            QuestionFormat full;
            // Does nothing when no question is highlighted or it has no full copy.
            if (mLastQuestion == null || !mFullFormats.TryGetValue(mLastQuestion.ID, out full))
            {
                return;
            }
            // The copy is rebuilt from the full copy by position, since list item i is full column
            // or answer i. Checking items 0 and 2 of four columns leaves the copy with just those
            // two codes.
            if (mLastQuestion.Type == eType.MultiSelect)
            {
                List<string> codes = full.ColmunsCodes;
                List<string> names = full.ColmunsNames;
                mLastQuestion.ClearCodes();
                for (int i = 0; i < codes.Count && i < clbAnswers.Items.Count; i++)
                {
                    if (clbAnswers.GetItemChecked(i))
                    {
                        mLastQuestion.AddCode(codes[i], names[i]);
                    }
                }
            }
            else
            {
                // Single-choice answers are rebuilt as a new list of the full copy's checked
                // answers.
                mLastQuestion.Answers = new List<AnswerFormat>();
                for (int i = 0; i < full.Answers.Count && i < clbAnswers.Items.Count; i++)
                {
                    if (clbAnswers.GetItemChecked(i))
                    {
                        mLastQuestion.Answers.Add(full.Answers[i]);
                    }
                }
            }
        }

        private void Selector_SelectedIndexChanged(object sender, TabulationQuestionsSelector.SelectedIndexArgs e)
        {
            // The previous question's checks must be saved before mLastQuestion moves on, or they
            // are lost when the list is cleared below.
            UpdateLastQuestionFormatAnswers();
            mLastQuestion = e.Question;
            clbAnswers.Items.Clear();
            QuestionFormat full;
            if (mLastQuestion == null || !mFullFormats.TryGetValue(mLastQuestion.ID, out full))
            {
                return;
            }
            // Every answer of the full copy is listed and checked when the trimmed copy still has
            // it: by column code for multi-select, by answer code otherwise.
            if (full.Type == eType.MultiSelect)
            {
                List<string> current = mLastQuestion.ColmunsCodes;
                List<string> codes = full.ColmunsCodes;
                List<string> names = full.ColmunsNames;
                for (int i = 0; i < codes.Count; i++)
                {
                    clbAnswers.Items.Add(names[i], current.Contains(codes[i]));
                }
            }
            else
            {
                foreach (AnswerFormat answer in full.Answers)
                {
                    bool kept = false;
                    foreach (AnswerFormat currentAnswer in mLastQuestion.Answers)
                    {
                        // Any current answer with the same code keeps the box checked.
                        kept |= currentAnswer.Code == answer.Code;
                    }
                    clbAnswers.Items.Add(answer.Text, kept);
                }
            }
        }
    }
}
