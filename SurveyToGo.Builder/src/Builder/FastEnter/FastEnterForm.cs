/*
 * Builds survey content from pasted text. The user selects a part of the text and presses a
 * button. The selection is split into numbered items, and the button makes them a chapter, a
 * question, or the answers or topics of the current question. Each marked item is also listed in
 * the view. The marks collect in a FastSurvey until "Add to Survey" writes them into the engine
 * and starts a fresh batch.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.FastEnter
{
    /// <summary>
    /// Fast entry: the user pastes a questionnaire's text, marks parts of it as a chapter, a
    /// question, its answers or its topics (FastEnterTextHandler reads the numbered lines), and
    /// adds the whole to the survey (FastSurvey.EnterQuestionsIntoEngine).
    /// </summary>
    public class FastEnterForm : Form
    {
        private TextBox txtSource;
        private ListView lvItems;
        private Button btnChapter;
        private Button btnQuestion;
        private Button btnAnswers;
        private Button btnTopics;
        private Button btnAdd;
        private SurveyEngine mEngine;
        /// <summary>
        /// Holds the marks made since the form opened or since the last Add; replaced by a new
        /// instance after each Add.
        /// </summary>
        private FastSurvey mSurvey = new FastSurvey();
        /// <summary>
        /// The question that later answers and topics attach to. It is null until a question is
        /// marked, and again after a chapter or an Add, and while it is null the Answers and Topics
        /// buttons do nothing.
        /// </summary>
        private FastQuestion mCurrQuestion;
        private FastEnterTextHandler mHandler = new FastEnterTextHandler(false);

        public FastEnterForm(SurveyEngine inEngine)
        {
            mEngine = inEngine;
            ClientSize = new System.Drawing.Size(720, 480);
            txtSource = new TextBox();
            lvItems = new ListView();
            FlowLayoutPanel lButtons = new FlowLayoutPanel();
            btnChapter = NewButton(lButtons, "Chapter", btnChapter_Click);
            btnQuestion = NewButton(lButtons, "Question", btnQuestion_Click);
            btnAnswers = NewButton(lButtons, "Answers", btnAnswers_Click);
            btnTopics = NewButton(lButtons, "Topics", btnTopics_Click);
            btnAdd = NewButton(lButtons, "Add to Survey", btnAdd_Click);
            // It has no click handler; its Cancel DialogResult closes the modal form.
            Button lClose = NewButton(lButtons, "Close", null);
            lClose.DialogResult = DialogResult.Cancel;
            lButtons.Dock = DockStyle.Bottom;
            lButtons.Height = 36;
            txtSource.Multiline = true;
            txtSource.AcceptsReturn = true;
            txtSource.AcceptsTab = true;
            txtSource.ScrollBars = ScrollBars.Both;
            // Keeps the selection highlighted while focus moves to the buttons, so the user can
            // see what will be marked.
            txtSource.HideSelection = false;
            txtSource.Dock = DockStyle.Left;
            txtSource.Width = 380;
            lvItems.View = View.Details;
            lvItems.Columns.Add("ID", 60);
            lvItems.Columns.Add("Text", 260);
            lvItems.Dock = DockStyle.Fill;
            // Controls added later are docked first. The buttons take the bottom, the text box the
            // left, and the list, added first, fills what is left.
            Controls.Add(lvItems);
            Controls.Add(txtSource);
            Controls.Add(lButtons);
            CancelButton = lClose;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Fast Entry - select text, then mark it";
        }

        private static Button NewButton(Control inParent, string inText, EventHandler inClick)
        {
            Button lButton = new Button();
            lButton.Text = inText;
            lButton.AutoSize = true;
            if (inClick != null)
                lButton.Click += inClick;
            inParent.Controls.Add(lButton);
            return lButton;
        }

        /// <summary>
        /// The numbered items of the selected text (all the text when nothing is selected).
        /// </summary>
        private TextItem[] SelectedItems()
        {
            // With nothing selected the whole text is read. For example, pressing Question with no
            // selection takes the text's first non-empty item.
            string lText = txtSource.SelectionLength > 0 ? txtSource.SelectedText : txtSource.Text;
            // Items with empty text are dropped, so the indexes used below count only items that
            // have text.
            return Array.FindAll(mHandler.GetItems(lText), delegate(TextItem inItem) { return inItem.Text.Length > 0; });
        }

        private void AddListItem(FastBase inItem, string inPrefix)
        {
            FastItemListViewItem lItem = new FastItemListViewItem(inItem);
            lItem.SubItems[1].Text = inPrefix + lItem.SubItems[1].Text;
            lvItems.Items.Add(lItem);
        }

        private void btnChapter_Click(object sender, EventArgs e)
        {
            TextItem[] lItems = SelectedItems();
            if (lItems.Length == 0)
                return;
            // Only the first item is used. The FastChapter made next only feeds the list view; the
            // survey receives the text.
            mSurvey.AddChapter(lItems[0].Text);
            FastChapter lChapter = new FastChapter();
            lChapter.SetFromItem(lItems[0]);
            AddListItem(lChapter, "Chapter: ");
            // A new chapter ends the current question, so answers marked next need a new question
            // first.
            mCurrQuestion = null;
        }

        private void btnQuestion_Click(object sender, EventArgs e)
        {
            TextItem[] lItems = SelectedItems();
            if (lItems.Length == 0)
                return;
            mCurrQuestion = new FastQuestion();
            mCurrQuestion.SetFromItem(lItems[0]);
            mSurvey.AddQuestion(mCurrQuestion);
            AddListItem(mCurrQuestion, string.Empty);
        }

        private void btnAnswers_Click(object sender, EventArgs e)
        {
            TextItem[] lItems = SelectedItems();
            if (mCurrQuestion == null || lItems.Length == 0)
                return;
            mCurrQuestion.SetAnswersFromItems(lItems);
            // Relies on SetAnswersFromItems appending one answer per item. For example, with 3
            // answers already and 4 items, GetRange(3, 4) lists only the 4 new ones.
            foreach (FastAnswer lAnswer in mCurrQuestion.Answers.GetRange(mCurrQuestion.Answers.Count - lItems.Length, lItems.Length))
                AddListItem(lAnswer, "    ");
        }

        private void btnTopics_Click(object sender, EventArgs e)
        {
            TextItem[] lItems = SelectedItems();
            if (mCurrQuestion == null || lItems.Length == 0)
                return;
            mCurrQuestion.SetTopicsFromItems(lItems);
            // The same tail selection as for answers: only the topics just appended are listed.
            foreach (FastTopic lTopic in mCurrQuestion.Topics.GetRange(mCurrQuestion.Topics.Count - lItems.Length, lItems.Length))
                AddListItem(lTopic, "    topic: ");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The collected marks go into the engine; the fresh FastSurvey and the cleared view
            // start the next batch.
            mSurvey.EnterQuestionsIntoEngine(mEngine);
            mSurvey = new FastSurvey();
            mCurrQuestion = null;
            lvItems.Items.Clear();
        }
    }
}
