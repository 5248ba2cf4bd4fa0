/*
 * Wraps a checked list of survey questions under a title label and reports the checked ones back
 * as the QuestionFormat objects they were loaded from. SetQuestions must run first, since
 * checking, reading and highlighting all work on the items it builds. SelectQuestions and
 * ClearSelection set the checks from code, and the ItemCheck handler keeps at most one question
 * checked when SingleSelection is on. Highlighting a row, which is separate from checking it,
 * raises SelectedIndexChanged with that row's question.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole.Tabulation.Logic;

namespace EVVAVEL.OperatorConsole.Tabulation.UI
{
    /// <summary>
    /// A titled list of a survey's questions to check for a tabulation (one or, with
    /// SingleSelection, at most one); tells when another question is highlighted.
    /// </summary>
    public class TabulationQuestionsSelector : UserControl
    {
        /// <summary>
        /// Carries the question of the row just highlighted.
        /// </summary>
        public class SelectedIndexArgs : EventArgs
        {
            private QuestionFormat mQuestion;

            public SelectedIndexArgs(QuestionFormat inQuestion)
            {
                mQuestion = inQuestion;
            }

            public QuestionFormat Question
            {
                get { return mQuestion; }
            }
        }

        /// <summary>
        /// List entry holding one question; the list box shows its ToString, so the question's Text
        /// is what the user reads.
        /// </summary>
        private class QuestionItem
        {
            public QuestionFormat Question;

            public override string ToString()
            {
                return Question.Text;
            }
        }

        private Label lblTitle;
        private CheckedListBox clbQuestions;
        private bool mSingleSelection;

        public event SelectedIndexChangedDelegate SelectedIndexChanged;

        public TabulationQuestionsSelector()
        {
            lblTitle = new Label();
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 16;
            clbQuestions = new CheckedListBox();
            clbQuestions.Dock = DockStyle.Fill;
            clbQuestions.CheckOnClick = true;
            clbQuestions.IntegralHeight = false;
            clbQuestions.SelectedIndexChanged += new EventHandler(clbQuestions_SelectedIndexChanged);
            clbQuestions.ItemCheck += new ItemCheckEventHandler(clbQuestions_ItemCheck);
            // The list is added before the label so that, in WinForms docking order, the label
            // takes the top 16 pixels and the list fills the rest.
            Controls.Add(clbQuestions);
            Controls.Add(lblTitle);
            Size = new Size(300, 160);
        }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>At most one question can be checked.</summary>
        public bool SingleSelection
        {
            get { return mSingleSelection; }
            set { mSingleSelection = value; }
        }

        public void SetQuestions(List<QuestionFormat> inQuestions)
        {
            // Replaces every earlier item, so all checks and the highlight are lost.
            clbQuestions.Items.Clear();
            foreach (QuestionFormat question in inQuestions)
            {
                QuestionItem item = new QuestionItem();
                item.Question = question;
                clbQuestions.Items.Add(item);
            }
        }

        public List<QuestionFormat> GetSelected()
        {
            List<QuestionFormat> selected = new List<QuestionFormat>();
            // CheckedItems come in list order, so the result follows the order given to
            // SetQuestions.
            foreach (object item in clbQuestions.CheckedItems)
            {
                selected.Add(((QuestionItem)item).Question);
            }
            return selected;
        }

        /// <summary>Checks the questions of the given IDs and unchecks the others.</summary>
        public void SelectQuestions(List<QuestionFormat> inQuestions)
        {
            for (int i = 0; i < clbQuestions.Items.Count; i++)
            {
                bool check = false;
                // A null list leaves check false for every row, which unchecks everything;
                // ClearSelection relies on this.
                if (inQuestions != null)
                {
                    foreach (QuestionFormat question in inQuestions)
                    {
                        // Rows match by ID, not by reference, so equal-ID copies of the loaded
                        // questions also work; null entries are skipped.
                        if (question != null && question.ID == ((QuestionItem)clbQuestions.Items[i]).Question.ID)
                        {
                            check = true;
                        }
                    }
                }
                // SetItemChecked raises ItemCheck, so with SingleSelection on and several matches,
                // each check clears the earlier ones and only the last matching row stays checked.
                clbQuestions.SetItemChecked(i, check);
            }
        }

        public void ClearSelection()
        {
            SelectQuestions(null);
            // Also removes the highlight; SelectedItem then becomes null, so no
            // SelectedIndexChanged is raised for this.
            clbQuestions.ClearSelected();
        }

        private void clbQuestions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state is applied, so the other rows are cleared
            // first; their own ItemCheck events carry Unchecked and do not loop back here.
            if (mSingleSelection && e.NewValue == CheckState.Checked)
            {
                for (int i = 0; i < clbQuestions.Items.Count; i++)
                {
                    if (i != e.Index && clbQuestions.GetItemChecked(i))
                    {
                        clbQuestions.SetItemChecked(i, false);
                    }
                }
            }
        }

        private void clbQuestions_SelectedIndexChanged(object sender, EventArgs e)
        {
            QuestionItem item = clbQuestions.SelectedItem as QuestionItem;
            if (item != null && SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, new SelectedIndexArgs(item.Question));
            }
        }
    }
}
