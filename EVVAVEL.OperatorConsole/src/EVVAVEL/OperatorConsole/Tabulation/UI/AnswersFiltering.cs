/*
 * Lets the user restrict a tabulation to interviews that gave any of the checked answers to one
 * chosen question, and turns that choice into filter rules or a trimmed question. LoadData puts a
 * no-filter entry first in the combo box and then each question that PopulateQuestion accepts, so
 * combo index q+1 always pairs with mQuestions[q]. Choosing a question refills the checked list in
 * the same order as that question's columns or answers. That shared order is what lets GetRules,
 * GetFilteredQuestion and SetRules map a checked position straight back to a code. SetRules
 * searches mQuestions, so it only finds anything after LoadData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole.Tabulation.Logic;
using STGInterfaces = SurveyToGo.ClientInterface.Surveys;

namespace EVVAVEL.OperatorConsole.Tabulation.UI
{
    /// <summary>
    /// The answer filter of a tabulation: a question and the answers that an interview must have
    /// given to be counted (any of them).
    /// </summary>
    public class AnswersFiltering : UserControl
    {
        /// <summary>
        /// Always item 0 of the combo box, which is why every combo index is one more than its
        /// question's index in mQuestions.
        /// </summary>
        private const string kNoFilter = "(No answer filter)";
        private Label lblQuestion;
        private ComboBox cbQuestion;
        private CheckedListBox clbAnswers;
        /// <summary>
        /// Questions in the same order as combo items 1 onward; only LoadData rebuilds it.
        /// </summary>
        private List<QuestionFormat> mQuestions = new List<QuestionFormat>();

        public AnswersFiltering()
        {
            lblQuestion = new Label();
            lblQuestion.Text = "Only interviews that answered:";
            lblQuestion.AutoSize = true;
            lblQuestion.Location = new Point(0, 4);
            cbQuestion = new ComboBox();
            cbQuestion.DropDownStyle = ComboBoxStyle.DropDownList;
            cbQuestion.Location = new Point(170, 0);
            cbQuestion.Width = 300;
            cbQuestion.SelectedIndexChanged += new EventHandler(cbQuestion_SelectedIndexChanged);
            clbAnswers = new CheckedListBox();
            clbAnswers.CheckOnClick = true;
            clbAnswers.IntegralHeight = false;
            clbAnswers.Location = new Point(0, 26);
            clbAnswers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(lblQuestion);
            Controls.Add(cbQuestion);
            Controls.Add(clbAnswers);
            Size = new Size(677, 107);
            // The list takes the height left below the label and combo row (107 - 26 = 81 at
            // first), and its anchors keep it filling the control on resize.
            clbAnswers.Size = new Size(Width, Height - 26);
        }

        /// <summary>Offers the single- and multi-choice questions of the survey.</summary>
        public void LoadData(STGInterfaces.IQuestions inQuestions)
        {
            // Both lists are cleared together so the offset-by-one pairing still holds when
            // LoadData is called again.
            mQuestions.Clear();
            cbQuestion.Items.Clear();
            cbQuestion.Items.Add(kNoFilter);
            if (inQuestions != null)
            {
                foreach (STGInterfaces.IQuestion question in inQuestions)
                {
                    QuestionFormat format;
                    // A question that PopulateQuestion rejects is neither stored nor offered, so
                    // it never takes a combo slot.
                    if (TabulationUtilities.PopulateQuestion(question, out format))
                    {
                        mQuestions.Add(format);
                        cbQuestion.Items.Add(format.Text);
                    }
                }
            }
            cbQuestion.SelectedIndex = 0;
        }

        /// <summary>The filtered question's place in the list; 0 (or less) when there is no filter.</summary>
        public int GetFilteredQuestionIndex()
        {
            // Returns the raw combo index: 0 is the no-filter entry, -1 means nothing is selected,
            // and n > 0 means mQuestions[n-1].
            return cbQuestion.SelectedIndex;
        }

        private QuestionFormat FilteredQuestion
        {
            get
            {
                // Subtracting one skips the no-filter entry: combo index 3 gives mQuestions[2],
                // while 0 or -1 give a negative index and so null.
                int index = cbQuestion.SelectedIndex - 1;
                return index >= 0 && index < mQuestions.Count ? mQuestions[index] : null;
            }
        }

        /// <summary>One rule per checked answer: its column holds the answer's code, or is marked.</summary>
        public List<Filterizer.Rule> GetRules()
        {
            List<Filterizer.Rule> rules = new List<Filterizer.Rule>();
            QuestionFormat question = FilteredQuestion;
            if (question == null)
            {
                // With no question chosen the result is an empty list, not null.
                return rules;
            }
            // A multi-select question has one column per answer, so each checked answer becomes a
            // rule on its own column with an empty value.
            if (question.Type == eType.MultiSelect)
            {
                List<string> codes = question.ColmunsCodes;
                // Both bounds stop at the shorter of the codes and the list items, so neither is
                // indexed past its end.
                for (int i = 0; i < codes.Count && i < clbAnswers.Items.Count; i++)
                {
                    if (clbAnswers.GetItemChecked(i))
                    {
                        rules.Add(new Filterizer.Rule(codes[i], string.Empty));
                    }
                }
            }
            else if (question.ColmunsCodes.Count > 0)
            {
                // A single-choice question has one column, its first code. Checking the answers
                // with codes 1 and 3 gives two rules on that column, with values "1" and "3".
                for (int i = 0; i < question.Answers.Count && i < clbAnswers.Items.Count; i++)
                {
                    if (clbAnswers.GetItemChecked(i))
                    {
                        // The code is written with the invariant culture, the same formatting
                        // SetRules uses when it compares values.
                        rules.Add(new Filterizer.Rule(question.ColmunsCodes[0], question.Answers[i].Code.ToString(CultureInfo.InvariantCulture)));
                    }
                }
            }
            return rules;
        }

        /// <summary>The filtered question with only its checked answers; false when there is no filter.</summary>
        public bool GetFilteredQuestion(out QuestionFormat outQuestion)
        {
            // Set first so the out parameter is null whenever false is returned.
            outQuestion = null;
            QuestionFormat question = FilteredQuestion;
            if (question == null)
            {
                return false;
            }
            if (question.Type == eType.MultiSelect)
            {
                // A new question holds only the checked columns with their names, so the question
                // stored in mQuestions is left unchanged.
                outQuestion = new QuestionFormat();
                outQuestion.Type = eType.MultiSelect;
                List<string> codes = question.ColmunsCodes;
                List<string> names = question.ColmunsNames;
                for (int i = 0; i < codes.Count && i < clbAnswers.Items.Count; i++)
                {
                    if (clbAnswers.GetItemChecked(i))
                    {
                        outQuestion.AddCode(codes[i], names[i]);
                    }
                }
            }
            else
            {
                // The checked answer objects of the stored question are gathered into a new list.
                List<AnswerFormat> answers = new List<AnswerFormat>();
                for (int i = 0; i < question.Answers.Count && i < clbAnswers.Items.Count; i++)
                {
                    if (clbAnswers.GetItemChecked(i))
                    {
                        answers.Add(question.Answers[i]);
                    }
                }
                // A question with no columns gets an empty column code.
                outQuestion = new QuestionFormat(question.Text, question.ColmunsCodes.Count > 0 ? question.ColmunsCodes[0] : string.Empty, answers);
            }
            // ID and Text are copied for both kinds of question, after the type-specific
            // construction.
            outQuestion.ID = question.ID;
            outQuestion.Text = question.Text;
            return true;
        }

        /// <summary>Selects the question whose column the rules name and checks the answers they name.</summary>
        public void SetRules(List<Filterizer.Rule> inRules)
        {
            // Null or empty rules leave the current selection as it is.
            if (inRules == null || inRules.Count == 0)
            {
                return;
            }
            for (int q = 0; q < mQuestions.Count; q++)
            {
                QuestionFormat question = mQuestions[q];
                // The first rule's column picks the question, and the first question in mQuestions
                // that has that column wins.
                if (!question.ColmunsCodes.Contains(inRules[0].ColumnName))
                {
                    continue;
                }
                // Selecting the question fills the checked list through
                // cbQuestion_SelectedIndexChanged, so the answers below exist to be checked.
                cbQuestion.SelectedIndex = q + 1;
                foreach (Filterizer.Rule rule in inRules)
                {
                    if (question.Type == eType.MultiSelect)
                    {
                        // For multi-select, the rule column's position among the codes is the
                        // answer's position in the list.
                        int index = question.ColmunsCodes.IndexOf(rule.ColumnName);
                        if (index >= 0 && index < clbAnswers.Items.Count)
                        {
                            clbAnswers.SetItemChecked(index, true);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < question.Answers.Count && i < clbAnswers.Items.Count; i++)
                        {
                            // Codes are compared as invariant text, matching how GetRules writes
                            // them.
                            if (question.Answers[i].Code.ToString(CultureInfo.InvariantCulture) == rule.Value)
                            {
                                clbAnswers.SetItemChecked(i, true);
                            }
                        }
                    }
                }
                // Stops after the first matching question; if no question has the column, nothing
                // changes.
                return;
            }
        }

        private void cbQuestion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Old checks are always dropped when the question changes, including a switch to no
            // filter.
            clbAnswers.Items.Clear();
            QuestionFormat question = FilteredQuestion;
            if (question == null)
            {
                return;
            }
            // Multi-select answers are listed by column name in column order, and single-choice
            // answers by text in answer order, matching the indexes the other methods use.
            if (question.Type == eType.MultiSelect)
            {
                foreach (string name in question.ColmunsNames)
                {
                    clbAnswers.Items.Add(name);
                }
            }
            else
            {
                foreach (AnswerFormat answer in question.Answers)
                {
                    clbAnswers.Items.Add(answer.Text);
                }
            }
        }
    }
}
