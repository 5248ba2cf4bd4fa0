using System;
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.RuleBuilder
{
    /// <summary>
    /// The answer a rule expects of a question: one of the question's answers (its code) when it
    /// has answers, else a value typed in.
    /// </summary>
    public class AnswerExpectedControl : UserControl
    {
        private Label lblAnswer;
        private ComboBox comboAnswers;
        private TextBox txtValue;

        public AnswerExpectedControl()
        {
            lblAnswer = new Label();
            comboAnswers = new ComboBox();
            txtValue = new TextBox();
            lblAnswer.Text = "Expected answer:";
            lblAnswer.AutoSize = true;
            lblAnswer.Location = new System.Drawing.Point(0, 4);
            comboAnswers.DropDownStyle = ComboBoxStyle.DropDownList;
            comboAnswers.Location = new System.Drawing.Point(0, 22);
            comboAnswers.Size = new System.Drawing.Size(236, 21);
            txtValue.Location = new System.Drawing.Point(0, 22);
            txtValue.Size = new System.Drawing.Size(236, 20);
            Controls.AddRange(new Control[] { lblAnswer, comboAnswers, txtValue });
            Size = new System.Drawing.Size(240, 64);
        }

        public void Init(Question inQuestion)
        {
            comboAnswers.Items.Clear();
            txtValue.Text = string.Empty;
            foreach (Answer lAnswer in inQuestion.Answers)
                comboAnswers.Items.Add(new AnswerItem(lAnswer.Text, lAnswer.Index, lAnswer.Coding.ToString()));
            bool lHasAnswers = comboAnswers.Items.Count > 0;
            comboAnswers.Visible = lHasAnswers;
            txtValue.Visible = !lHasAnswers;
            if (lHasAnswers)
                comboAnswers.SelectedIndex = 0;
        }

        /// <summary>
        /// The code of the chosen answer, or the value typed (also read once the dialog is closed,
        /// when no control of it is visible any more).
        /// </summary>
        public string Answer
        {
            get
            {
                if (comboAnswers.SelectedItem != null)
                    return ((AnswerItem)comboAnswers.SelectedItem).Coding;
                return txtValue.Text;
            }
        }
    }
}
