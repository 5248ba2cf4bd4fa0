using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder.Controls
{
    /// <summary>
    /// A checked list of the questions of a chapter (and its sub-chapters), for editing many
    /// questions at once.
    /// </summary>
    public class QuestionListView : ListView
    {
        public QuestionListView()
        {
            View = View.Details;
            CheckBoxes = true;
            FullRowSelect = true;
            HideSelection = false;
            Columns.Add("Question", 420);
            Columns.Add("Chapter", 240);
        }

        /// <summary>
        /// Lists the questions of the chapter and of all its sub-chapters, none checked.
        /// </summary>
        public void Init(Survey inSurvey, Chapter inChapter)
        {
            BeginUpdate();
            Items.Clear();
            AddChapter(inChapter);
            EndUpdate();
        }

        private void AddChapter(Chapter inChapter)
        {
            foreach (Question lQuestion in inChapter.Questions)
            {
                ListViewItem lItem = new ListViewItem(lQuestion.ShortUserTextForTitle);
                lItem.SubItems.Add(inChapter.Name);
                lItem.Tag = lQuestion;
                Items.Add(lItem);
            }
            foreach (Chapter lChapter in inChapter.Chapters)
                AddChapter(lChapter);
        }

        /// <summary>
        /// The questions whose boxes are ticked, in list order.
        /// </summary>
        public Question[] GetCheckedQuestions()
        {
            List<Question> lQuestions = new List<Question>();
            foreach (ListViewItem lItem in CheckedItems)
                lQuestions.Add((Question)lItem.Tag);
            return lQuestions.ToArray();
        }
    }
}
