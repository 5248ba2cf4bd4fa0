/*
 * Shows every question of the survey in a list and edits the selected question's report settings
 * in a QuestionReportProps panel. The list is filled depth-first from the root chapter. Each
 * change of selection first writes the panel's values back through the engine, then loads the
 * newly chosen question. Closing the form writes the last question, so edits are kept whichever
 * way the dialog ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.Builder.Controls;

namespace SurveyToGo.Builder
{
    /// <summary>
    /// Edits the report settings of all the survey's questions, one at a time: the list picks the
    /// question, the QuestionReportProps panel edits it. Leaving a question (or closing) saves it.
    /// </summary>
    public class EditReportProps : Form
    {
        /// <summary>
        /// Passed to every SaveValues call, so the panel's values are written through this engine.
        /// </summary>
        private SurveyEngine mEngine;
        private ListBox lstQuestions;
        private QuestionReportProps questionReportProps;
        private Label lblTitle;
        private Button btnClose;

        public EditReportProps(SurveyEngine inEngine)
        {
            InitializeComponent();
            mEngine = inEngine;
            // The list must be filled before the first selection is set. Setting SelectedIndex
            // raises SelectedIndexChanged, which loads the first question into the panel.
            AddChapter(mEngine.Survey.RootChapter);
            if (lstQuestions.Items.Count > 0)
                lstQuestions.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the dialog for the engine's survey, owned by inOwner.
        /// </summary>
        public static void EditAllReportProps(SurveyEngine inEngine, IWin32Window inOwner)
        {
            // The using block disposes the form once the modal dialog returns.
            using (EditReportProps lDlg = new EditReportProps(inEngine))
                lDlg.ShowDialog(inOwner);
        }

        private void InitializeComponent()
        {
            this.lstQuestions = new ListBox();
            this.questionReportProps = new QuestionReportProps();
            this.lblTitle = new Label();
            this.btnClose = new Button();
            this.lstQuestions.Dock = DockStyle.Left;
            this.lstQuestions.Width = 240;
            this.lstQuestions.SelectedIndexChanged += new EventHandler(this.lstQuestions_SelectedIndexChanged);
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Height = 20;
            this.questionReportProps.Dock = DockStyle.Fill;
            this.btnClose.Text = "Close";
            this.btnClose.Dock = DockStyle.Bottom;
            this.btnClose.DialogResult = DialogResult.OK;
            this.Controls.Add(this.questionReportProps);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lstQuestions);
            this.AcceptButton = this.btnClose;
            this.ClientSize = new Size(860, 560);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Report Props";
            this.FormClosing += new FormClosingEventHandler(this.EditReportProps_FormClosing);
        }

        /// <summary>
        /// Depth-first: a chapter's own questions come before those of its sub-chapters, at any
        /// depth.
        /// </summary>
        private void AddChapter(Chapter inChapter)
        {
            foreach (Question lQuestion in inChapter.Questions)
                lstQuestions.Items.Add(new QuestionItem(lQuestion));
            foreach (Chapter lChapter in inChapter.Chapters)
                AddChapter(lChapter);
        }

        private void lstQuestions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The panel still holds the previous question at this point, so its edits are saved
            // before SetQuestion replaces them.
            questionReportProps.SaveValues(mEngine);
            QuestionItem lItem = lstQuestions.SelectedItem as QuestionItem;
            string lText;
            string lTitle;
            // With no item selected, null is passed and the panel is given no question.
            questionReportProps.SetQuestion((lItem != null) ? lItem.Question : null, out lText, out lTitle);
            lblTitle.Text = lTitle;
        }

        /// <summary>
        /// Closing does not change the selection, so the question still shown would not be saved
        /// otherwise.
        /// </summary>
        private void EditReportProps_FormClosing(object sender, FormClosingEventArgs e)
        {
            questionReportProps.SaveValues(mEngine);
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
                // The list box shows each item by its ToString, so this text is what the user
                // sees.
                return Question.ShortUserTextForTitle;
            }
        }
    }
}
