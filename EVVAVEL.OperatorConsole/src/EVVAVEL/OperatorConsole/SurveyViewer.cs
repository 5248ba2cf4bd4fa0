/*
 * Shows a survey's chapters and questions as one flat, collapsible, checkable list and lets a host
 * form move through it, search it, validate answers and read checked questions. Items are built
 * from one of three sources (a whole survey tree, a question set, or an array of chapters); the
 * survey source wins when set. InitListView clears the list and rebuilds it, with each chapter or
 * iteration item placed directly before its own questions and then its child chapters. Several
 * methods rely on that order: the chapter-clearing helpers scan forward from a chapter item until
 * the next chapter item. Double-click and selection changes reach the host only through the two
 * events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole.Operations;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ControlLib;
using SurveyToGo.ClientInterface.Results;

namespace EVVAVEL.OperatorConsole

{
    public partial class SurveyViewer : UserControl
    {
        #region Delegates
        /// <summary>
        /// Raised from the double-click handler only for editable items that are not collapsible,
        /// and only when a handler is attached.
        /// </summary>
        public delegate void ListViewDoubleClickDelegate(GenericAnswerListViewItem Item);
        public event ListViewDoubleClickDelegate ListViewDoubleClicked;

        /// <summary>
        /// Raised only when at least one item is selected, so deselection alone never reaches
        /// subscribers.
        /// </summary>
        public delegate void ListViewSelectedIndexChangeDelegate(GenericAnswerListViewItem Item);
        public event ListViewSelectedIndexChangeDelegate ListViewSelectedIndexChange;
        #endregion

        #region Members
        /// <summary>
        /// Source for survey mode; read only while mSurveyMode is true.
        /// </summary>
        private ISurvey mSurvey;
        /// <summary>
        /// Second-priority source, used by InitListView, GetQuestionCount and FindQuestion only
        /// when survey mode is off.
        /// </summary>
        private IQuestions mQuestions;
        /// <summary>
        /// Third-priority source, used only when neither survey mode nor mQuestions applies;
        /// GetQuestionCount ignores it and returns -1 in that case.
        /// </summary>
        private IChapter[] mChapters;
        private bool mSurveyMode;
        /// <summary>
        /// When false, child chapters flagged IsQA are left out of the list in both tree-building
        /// methods.
        /// </summary>
        private bool mShowQAScoreChapter;
        #endregion

        #region Methods

        /// <summary>
        /// Scrolls the list so the given item can be seen; null is ignored.
        /// </summary>
        public void EnsureVisible(EVVAVEL.OperatorConsole.Operations.GenericAnswerListViewItem inItem)
        {
            if (inItem != null)
            {
                // Exceptions are swallowed, so an item no longer in the list (ListViewItem.Index
                // is then -1) quietly does nothing.
                try
                {
                    lstResults.EnsureVisible(inItem.Index);
                }
                catch { }
            }
        }

        public SurveyViewer()
        {
            InitializeComponent();

            //Handel RTL for the list
            this.lstResults.RightToLeft = EVVAVEL.OperatorConsole.Operations.CommonSettings.LayoutRTL ? RightToLeft.Yes : RightToLeft.No;
            // Applies the shared right-to-left setting to both the reading order and the mirrored
            // layout of the list.
            this.lstResults.RightToLeftLayout = EVVAVEL.OperatorConsole.Operations.CommonSettings.LayoutRTL;
            // Chapter items are unchecked again as soon as they are checked, so CheckedItems (read
            // by GetSelectedItems) can only hold question items.
            lstResults.ItemChecked += new ItemCheckedEventHandler((Sender, args) => {
                if (args.Item as ChapterListViewItem != null)
                {
                    args.Item.Checked = false;
                }
            });
            // Sizes the single designer column to almost the full control width, at least 250
            // pixels.
            HandelListViewColumnSize2();
        }
        
        /// <summary>
        /// Returns the current viewed data as DataTable
        /// </summary>
        public DataTable GetTable()
        {
            // Builds a table with one text column per list column header and one row per list
            // item.
            DataTable table = new DataTable();
            // One buffer is reused for every row; DataTable.Rows.Add copies the values into each
            // new row, so later overwrites do not change rows already added.
            object[] objs = new object[lstResults.Columns.Count];
            foreach (ColumnHeader colHeader in lstResults.Columns)
            {
                table.Columns.Add(colHeader.Text);
            }

            foreach (ListViewItem item in lstResults.Items)
            {
                objs[0] = item.Text;
                //Start from index 1 because index 0 is the item text
                for (int i = 1; i < objs.Length; i++)
                {
                    // Assumes every item has as many subitems as there are columns.
                    objs[i] = item.SubItems[i].Text;
                }
                table.Rows.Add(objs);
            }

            return table;
        }

        /// <summary>
        /// Init the viewer as Survey based mode.
        /// </summary>
        /// <param name="inSurvey">Survey to build the list upon</param>
        public void Init(ISurvey inSurvey)
        {
            // Survey mode takes priority over any question or chapter source in every mode check
            // of this class.
            mSurvey = inSurvey;
            mSurveyMode = true;
            // Passing true drops any previous selection instead of restoring it.
            InitListView(true);
        }

        /// <summary>
        /// Returns how many question are in list
        /// </summary>
        /// <returns></returns>
        public int GetQuestionCount()
        {
            // Returns -1 when no source applies, including chapter-array mode; for example, with
            // only mChapters set the result is -1.
            int result = -1;
            if (mSurveyMode && mSurvey != null)
            {
                result = mSurvey.Questions.Count;
            }
            else if (mQuestions != null)
            {
                result = mQuestions.Count;
            }

            return result;
        }

        /// <summary>
        /// Read again all the question answers and refresh the view, alwayes trying to keep the current selected index
        /// </summary>
        public void RefreshView()
        {
            // Rebuilds the whole list and tries to select the same row position again, not the
            // same question.
            InitListView(false);
        }
        /// <summary>
        /// Initialize the listview colums and items according to the selected questions
        /// </summary>
        private void InitListView(bool ResetSelectedIndex)
        {
            // Row position to restore after the rebuild, or -1 for none.
            int selectedItem = -1;
            //Save the selected index, only if outside refresh without ResetSelectedIndex
            if (!ResetSelectedIndex && lstResults.SelectedIndices != null && lstResults.SelectedIndices.Count > 0)
            {
                // Read before Items.Clear, since clearing drops the selection.
                selectedItem = lstResults.SelectedIndices[0];
            }
            // BeginUpdate and EndUpdate wrap the rebuild so the control does not repaint once per
            // added item.
            lstResults.BeginUpdate();
            lstResults.Items.Clear();

            if (mSurveyMode)
            {
                // Builds the whole tree from the root chapter; the root itself is always listed,
                // whatever its flags.
                RecursiveBuildListView(null, mSurvey.RootChapter, -1);
            }
            else if (mQuestions != null)
            {
                List<GenericAnswerListViewItem> list = new List<GenericAnswerListViewItem>();
                BuildListView(null, mQuestions, -1, list);
                lstResults.AddRange(list.ToArray());
            }
            else if (mChapters != null)
            {
                BuildListView(mChapters);
            }
            //Build an internal inner list of all items in list
            lstResults.BuildInnerListFromItems();
            lstResults.EndUpdate();
            lstResults.Refresh();
            // The old position is restored only if it still exists; for example, a saved index 12
            // with 10 new items leaves nothing selected.
            if (selectedItem != -1 && selectedItem < lstResults.Items.Count)
            {
                lstResults.Items[selectedItem].Selected = true;
                lstResults.Items[selectedItem].EnsureVisible();
            }
        }

        /// <summary>
        /// Build the listview items based on the chapter tree, we search for the specified inChapter, and when found
        /// we add the needed list.
        /// </summary>
        /// <param name="inParentChapterItem">mostly null</param>
        /// <param name="inChapter">Chapter to look for in the chapters tree</param>
        /// <param name="inIteration">Specifie which iteration to look/read, Mostly -1</param>
        private void RecursiveBuildListView(ChapterListViewItem inParentChapterItem, IChapter inChapter, int inIteration)
        {
            // Scratch list reused for each block of questions; it is cleared before each iteration
            // and copied with ToArray when added.
            List<GenericAnswerListViewItem> list = new List<GenericAnswerListViewItem>();
            ChapterListViewItem newChapter = null;
            // An iteration chapter gets a header item plus one child item per iteration; its
            // questions are listed under each iteration item with that iteration's ID.
            if (inChapter.IsIterationChapter)
            {
                newChapter = new ChapterListViewItem(inParentChapterItem, inChapter, false, 0);
                // The header is added on its own, before any iteration items, so it precedes them
                // in the list.
                lstResults.Items.Add(newChapter);
                foreach (int iteration in inChapter.GetIterations())
                {
                    //Create A sub chapter of the current iteration
                    string iterationName = inChapter.GetIterationName(iteration);
                    list.Clear();

                    ChapterListViewItem newIterationItem = new ChapterListViewItem(newChapter, inChapter, iterationName, false, 0);

                    BuildListView(newIterationItem, inChapter.Questions, iteration, list);

                    newIterationItem.Refresh();
                    // The iteration item goes first so it sits directly above its own questions.
                    list.Insert(0, newIterationItem);
                    lstResults.AddRange(list.ToArray());

                    //Recursive call to all the children chapters as well
                    foreach (IChapter chapter in inChapter.Chapters)
                    {
                        // Child chapters marked DoNotReview are skipped, and QA chapters too
                        // unless mShowQAScoreChapter is set.
                        if (!chapter.DoNotReview)
                        {
                            if (!mShowQAScoreChapter)
                            {
                                if (chapter.IsQA)
                                    continue;
                            }
                            // Children are nested under the iteration item and inherit this
                            // iteration's ID, so their questions are read for the same iteration.
                            RecursiveBuildListView(newIterationItem, chapter, iteration);
                        }
                    }
                }
            }
            else
            {
                // A plain chapter gets one item whose questions use the inherited iteration ID (-1
                // at the top level).
                newChapter = new ChapterListViewItem(inParentChapterItem, inChapter, false, 0);
                BuildListView(newChapter, inChapter.Questions, inIteration, list);
                newChapter.Refresh();
                list.Insert(0, newChapter);
                lstResults.AddRange(list.ToArray());

                //Recursive call to all the children chapters as well
                foreach (IChapter chapter in inChapter.Chapters)
                {
                    if (!chapter.DoNotReview)
                    {
                        if (!mShowQAScoreChapter)
                        {
                            if (chapter.IsQA)
                                continue;
                        }
                        // Child chapters follow this chapter's questions, giving a depth-first,
                        // parent-first order.
                        RecursiveBuildListView(newChapter, chapter, inIteration);
                    }
                }
            }
            // Refreshed again after all descendants have been added under it.
            newChapter.Refresh();
        }

        /// <summary>
        /// Build the list view off of all the chapters of the survey
        /// </summary>
        /// <param name="inChapters">Source list view</param>
        private void BuildListView(IChapter[] inChapters)
        {
            string name = string.Empty;
            List<GenericAnswerListViewItem> list = new List<GenericAnswerListViewItem>();
            ChapterListViewItem newChapterItem;
            {
                foreach (IChapter chapter in inChapters)
                {
                    list.Clear();
                    // Same filter as in the tree build: DoNotReview chapters are dropped, and so
                    // are QA chapters unless mShowQAScoreChapter is set.
                    if (!chapter.DoNotReview)
                    {
                        if (!mShowQAScoreChapter)
                        {
                            if (chapter.IsQA)
                                continue;
                        }
                        // Iteration chapters get no header here; each iteration becomes its own
                        // top-level chapter item, named by GetIterationName.
                        if (chapter.IsIterationChapter)
                        {
                            foreach (int iteration in chapter.GetIterations())
                            {
                                list.Clear();
                                name = chapter.GetIterationName(iteration);
                                newChapterItem = new ChapterListViewItem(null, chapter, name, false, 0);
                                BuildListView(newChapterItem, chapter.Questions, iteration, list);
                                newChapterItem.Refresh();
                                list.Insert(0, newChapterItem);
                                lstResults.AddRange(list.ToArray());
                            }
                        }
                        else
                        {
                            newChapterItem = new ChapterListViewItem(null, chapter, false, 0);
                            BuildListView(newChapterItem, chapter.Questions, -1, list);
                            newChapterItem.Refresh();
                            list.Insert(0, newChapterItem);
                            lstResults.AddRange(list.ToArray());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the Child list view items based on the according array
        /// </summary>
        private void BuildListView(ChapterListViewItem inParentChapterItem, IQuestions inQuestions, int iterationId, List<GenericAnswerListViewItem> ioList)
        {
            foreach (IQuestion ques in inQuestions)
            {
                if (!ques.DoNotReview)
                {
                    // Each item is created with a null answer, with the chapter item as parent and
                    // the given iteration ID (-1 when not iterated).
                    ioList.Add(new ResultAnswserListViewItem(inParentChapterItem, ques, null, iterationId, null));
                }
            }
        }

        private void HandelListViewColumnSize2()
        {
            int surveyColWidth = 0;
            int width = lstResults.Width;
            // Example: a width of 440 gives (int)(440 * 0.99) = 435, and Max(250, 435) = 435.
            surveyColWidth = Math.Max(250, (int)(width * 0.99));
            lstResults.Columns[0].Width = surveyColWidth;
        }

        /// <summary>
        /// Three-column variant: 50%, 15% and 15% of the width, with minimums of 250, 70 and 60.
        /// </summary>
        private void HandelListViewColumnSize3()
        {
            int surveyColWidth = 0;
            int answerColWidth = 0;
            int responseColWidth = 0;
            int width = lstResults.Width;
            // Example: width 440 gives 220, raised to 250; both 15% columns come to 66, so the
            // answer column becomes 70 and the response column stays 66.
            surveyColWidth = Math.Max(250, (int)(width * 0.5));    //at least 250 for the full survey
            answerColWidth = Math.Max(70, (int)(width * 0.15));    //at least 70 for the answer
            responseColWidth = Math.Max(60, (int)(width * 0.15));  //at least 60 for the response
            lstResults.Columns[0].Width = surveyColWidth;
            lstResults.Columns[1].Width = answerColWidth;
            lstResults.Columns[2].Width = responseColWidth;
            try
            {
                // A fourth column, when present, gets the same width as the response column.
                if (lstResults.Columns.Count > 3)
                {
                    lstResults.Columns[3].Width = responseColWidth;
                }
            }
            catch { }
        }

        private void lstResults_DoubleClick(object sender, EventArgs e)
        {
            GenericAnswerListViewItem selectedItem = (GenericAnswerListViewItem)lstResults.SelectedItems[0];
            // Double-clicking a collapsible item only switches its collapsed state; the host event
            // is not raised for it.
            if (selectedItem.IsCollapsable)
            {
                // CollapseItem is used in this class both to expand and to collapse, so it acts as
                // a toggle.
                lstResults.CollapseItem(selectedItem);
                selectedItem.Refresh();
                return;
            }
            else if (selectedItem.Editable && ListViewDoubleClicked != null)
            {
                ListViewDoubleClicked(selectedItem);
            }
        }

        private void lstResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared; that case is ignored
            // here.
            if (lstResults.SelectedItems.Count > 0)
            {
                GenericAnswerListViewItem selectedItem = (GenericAnswerListViewItem)lstResults.SelectedItems[0];
                if (ListViewSelectedIndexChange != null)
                {
                    ListViewSelectedIndexChange(selectedItem);
                }
            }
        }
        #endregion

        #region Properites
        /// <summary>
        /// Forwards to the inner list; when true, the selection highlight is hidden while the
        /// control lacks focus.
        /// </summary>
        public bool HideSelection
        {
            get
            {
                return lstResults.HideSelection;
            }
            set
            {
                lstResults.HideSelection = value;
            }
        }
        #endregion

        /// <summary>
        /// Checks were all the questions answered and selected, swith the relevant mode 
        /// </summary>
        /// <param name="inIgnoreExp">Should ignore explanation. explanation will be ignored only if the
        /// returned answer is not selected yet swith the ignore flag is up.</param>
        /// <returns>TRUE only if everything ok</returns>
        public bool AreAllQuestionAnswered(bool inIgnoreExp)
        {
            bool result = true;
            bool stop = false;
            GenericAnswerListViewItem currItem = null;
            try
            {
                for (int i = 0; !stop && i < lstResults.Items.Count; i++)
                {
                    currItem = (GenericAnswerListViewItem)lstResults.Items[i];
                    if (currItem.Editable && !currItem.Question.AllowNoAnswer)
                    {
                        if (currItem.Answer == null || !currItem.Answer.Answered)
                        {
                            // With inIgnoreExp false any such item fails the check; with it true,
                            // unanswered Stopper questions are skipped and the scan continues.
                            stop = !inIgnoreExp || currItem.Question.QuestionType != eQuestionType.Stopper;
                        }
                    }
                }

                // True when the scan reached the end without stopping.
                result = !stop;
            }
            catch { }
            return result;
        }

        /// <summary>
        /// Set null response for all questions in the chapter corresponding to the inChapterItemIdx
        /// </summary>
        /// <param name="inChapterItemIdx"></param>
        private void SetNullToChapterQuestions(int inChapterItemIdx)
        {
            bool stop = false;
            IResultAnswer currAnswer = null;
            // Scanning starts at the row after the chapter item.
            inChapterItemIdx++;
            while (!stop)
            {
                // Stops at the end of the list or at the next chapter item; because child chapters
                // are listed after their parent's questions, only the chapter's own questions are
                // reached. Example: chapter at 4, questions at 5 and 6, chapter at 7 means 5 and 6
                // are changed.
                if (inChapterItemIdx < lstResults.Items.Count && !(lstResults.Items[inChapterItemIdx] is ChapterListViewItem))
                {
                    if (lstResults.Items[inChapterItemIdx] is TopicAnswerListViewItem ||
                        lstResults.Items[inChapterItemIdx] is ResultAnswserListViewItem)
                    {
                        currAnswer = ((GenericAnswerListViewItem)lstResults.Items[inChapterItemIdx]).Answer;
                        if (currAnswer != null)
                        {
                            // Marks the answer unanswered but keeps its stored response, unlike
                            // CleatAllChapterQuestions.
                            currAnswer.Answered = false;
                        }
                    }
                    inChapterItemIdx++;
                }
                else
                {
                    stop = true;
                }
            }
            // Rebuilds the list so the changed answer states are shown.
            RefreshView();
        }

        /// <summary>
        /// Clear all answer for all questions in the chapter corresponding to the inChapterItemIdx
        /// </summary>
        /// <param name="inChapterItemIdx"></param>
        private void CleatAllChapterQuestions(int inChapterItemIdx)
        {
            bool stop = false;
            IResultAnswer currAnswer = null;
            inChapterItemIdx++;
            while (!stop)
            {
                if (inChapterItemIdx < lstResults.Items.Count && !(lstResults.Items[inChapterItemIdx] is ChapterListViewItem))
                {
                    if (lstResults.Items[inChapterItemIdx] is TopicAnswerListViewItem ||
                        lstResults.Items[inChapterItemIdx] is ResultAnswserListViewItem)
                    {
                        currAnswer = ((GenericAnswerListViewItem)lstResults.Items[inChapterItemIdx]).Answer;
                        if (currAnswer != null)
                        {
                            currAnswer.Answered = false;
                            currAnswer.ClearResponse();
                        }
                    }
                    inChapterItemIdx++;
                }
                else
                {
                    stop = true;
                }
            }
            RefreshView();
        }

        /// <summary>
        /// Resolves a question from whichever source is active, in the same priority order as
        /// InitListView; returns null when nothing matches.
        /// </summary>
        private IQuestion FindQuestion(int inQuesitonIdx)
        {
            IQuestion result = null;
            if (mSurveyMode && mSurvey != null)
            {
                // In survey mode the value is used as a position in the survey's question
                // collection, while the other modes match it against IQuestion.Index.
                result = mSurvey.Questions[inQuesitonIdx];
            }
            else if (mQuestions != null)
            {
                foreach (IQuestion question in mQuestions)
                {
                    if (question.Index == inQuesitonIdx)
                    {
                        result = question;
                        break;
                    }
                }
            }
            else if (mChapters != null)
            {
                foreach (IChapter chapter in mChapters)
                {
                    // The first chapter in array order that holds a match wins.
                    result = FindQuestionRecursive(chapter, inQuesitonIdx);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Depth-first search: this chapter's own questions are checked before any child chapter,
        /// and the first match is returned, or null.
        /// </summary>
        private IQuestion FindQuestionRecursive(IChapter inChapter, int inQuestionIdx)
        {
            IQuestion result = null;
            foreach (IQuestion question in inChapter.Questions)
            {
                if (question.Index == inQuestionIdx)
                {
                    result = question;
                    break;
                }
            }

            if (result == null)
            {
                foreach (IChapter childChapter in inChapter.Chapters)
                {
                    result = FindQuestionRecursive(childChapter, inQuestionIdx);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Selects the list item for a question, first expanding its parent chapter item if that
        /// item is collapsed.
        /// </summary>
        public void GoToQuestion(int inQuestionIdx)
        {
            int chapterId = -1;
            ChapterListViewItem item = null;
            try
            {
                IQuestion question = FindQuestion(inQuestionIdx);
                if (question != null && question.Parent != null)
                {
                    // The parent chapter ID is used to find the chapter row; -1 means no chapter
                    // search.
                    chapterId = question.Parent.ID;
                }

                if (chapterId != -1)
                {
                    foreach (GenericAnswerListViewItem optitem in lstResults.Items)
                    {
                        // For iteration chapters several rows share one chapter ID; the first in
                        // list order is used.
                        if (optitem is ChapterListViewItem &&
                            ((ChapterListViewItem)optitem).Chapter.ID == chapterId)
                        {
                            item = optitem as ChapterListViewItem;
                            break;
                        }
                    }
                }
                if (item != null && item.IsCollapsed)
                {
                    // Only the direct parent chapter item is expanded, not its ancestors.
                    lstResults.CollapseItem(item);
                    item.Refresh();
                }

                foreach (GenericAnswerListViewItem optitem in lstResults.Items)
                {
                    // Selects the first row whose question index matches, so with iterations the
                    // first iteration's row is chosen.
                    if (optitem.Question != null && optitem.Question.Index == inQuestionIdx)
                    {
                        optitem.Selected = true;
                        optitem.EnsureVisible();
                        break;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Moves the selection to the next editable row and returns it, or returns null and leaves
        /// the selection unchanged when none follows.
        /// </summary>
        public GenericAnswerListViewItem GetNextEditableItem()
        {
            GenericAnswerListViewItem currItem = null;
            GenericAnswerListViewItem result = null;

            // With nothing selected this stays 0, so the scan starts at row 1 and row 0 is never
            // returned.
            int selectedIdx = 0;
            if (lstResults.SelectedIndices.Count > 0)
            {
                selectedIdx = lstResults.SelectedIndices[0];
            }

            bool stop = false;
            for (int i = selectedIdx + 1; !stop && i < lstResults.Items.Count; i++)
            {
                currItem = (GenericAnswerListViewItem)lstResults.Items[i];
                if (currItem.Editable)
                {
                    // Clears the old selection before selecting the found row.
                    lstResults.Items[selectedIdx].Selected = false;
                    currItem.Selected = true;
                    result = currItem;
                    stop = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Counterpart of GetNextEditableItem that scans backwards; it returns null when nothing is
        /// selected or no editable row comes before the selection.
        /// </summary>
        public GenericAnswerListViewItem GetPrevEditableItem()
        {
            GenericAnswerListViewItem currItem = null;
            GenericAnswerListViewItem result = null;

            if (lstResults.SelectedIndices.Count > 0)
            {
                int selectedIdx = lstResults.SelectedIndices[0];
                bool stop = false;
                for (int i = selectedIdx - 1; !stop && i >= 0; i--)
                {
                    currItem = (GenericAnswerListViewItem)lstResults.Items[i];
                    if (currItem.Editable)
                    {
                        lstResults.Items[selectedIdx].Selected = false;
                        currItem.Selected = true;
                        result = currItem;
                        stop = true;
                    }
                }
            }
            return result;
        }

        public void ResetCurrentSearchIndex()
        {
            // Resets the list's own search position so the next text search starts afresh.
            lstResults.ResetCurrentSearchIndex();
        }

        /// <summary>
        /// Returns false when the list finds no further match; otherwise the match is selected and
        /// scrolled into view.
        /// </summary>
        public bool FindNextText(string inText)
        {
            bool result = false;
            CollapsableItem nextItem = lstResults.FindNextItemByText(inText);
            result = SelectAndEnsureVisible(nextItem);
            return result;
        }

        /// <summary>
        /// Selects and reveals a search hit, first expanding its nearest collapsible parent or
        /// grandparent if that one is collapsed; returns false only for null.
        /// </summary>
        private bool SelectAndEnsureVisible(CollapsableItem inItem)
        {
            bool result = false;
            if (inItem != null)
            {
                // Make sure the item is not colapsed, if it is then expand it.
                GenericAnswerListViewItem catItem = inItem as GenericAnswerListViewItem;
                if (catItem != null)
                {
                    GenericAnswerListViewItem collapsableParent = null;
                    // Only two levels are checked: for example, a question under an iteration item
                    // whose header is collapsible finds the header through Parent.Parent.
                    if (catItem.Parent != null && catItem.Parent.IsCollapsable)
                    {
                        collapsableParent = catItem.Parent;
                    }
                    else if (catItem.Parent != null && catItem.Parent.Parent != null && catItem.Parent.Parent.IsCollapsable)
                    {
                        collapsableParent = catItem.Parent.Parent;
                    }
                    if (collapsableParent != null && collapsableParent.IsCollapsed)
                    {
                        lstResults.CollapseItem(collapsableParent);
                        collapsableParent.Refresh();
                    }
                }


                inItem.Selected = true;
                inItem.EnsureVisible();
                result = true;
            }
            return result;
        }

        public bool FindPrevText(string inText)
        {
            bool result = false;
            CollapsableItem prevItem = lstResults.FindPrevItemByText(inText);
            result = SelectAndEnsureVisible(prevItem);
            return result;
        }

        /// <summary>
        /// Expand or collapses all the chapters according to the flag
        /// </summary>
        /// <param name="inExpand">If TRUE => expand all, if FALSE => collapse all</param>
        private void ExpandCollapseAll(bool inExpand)
        {
            foreach (GenericAnswerListViewItem item in lstResults.Items)
            {
                if (item.IsCollapsable)
                {
                    // Since CollapseItem is a toggle, it is called only on a mismatch: collapsed
                    // items when expanding, expanded items when collapsing.
                    if ((item.IsCollapsed && inExpand) || (!item.IsCollapsed && !inExpand))
                    {
                        lstResults.CollapseItem(item);
                        item.Refresh();
                    }
                }
            }
        }

        private void lstResults_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the text of the second column of the single selected row; rows with
            // fewer than two subitems copy nothing.
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (lstResults.SelectedIndices.Count == 1)
                {
                    GenericAnswerListViewItem item = lstResults.SelectedItems[0] as GenericAnswerListViewItem;
                    if (item != null && item.SubItems.Count > 1)
                    {
                        Clipboard.SetText(item.SubItems[1].Text);
                    }
                }
            }
        }

        private void menuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The context menu is cancelled by default and opens only when exactly one chapter
            // item is selected.
            e.Cancel = true;
            if (lstResults.SelectedItems.Count == 1 && lstResults.SelectedItems[0] is ChapterListViewItem)
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Asks for confirmation, then marks all answers of the selected chapter's own questions as
        /// unanswered.
        /// </summary>
        private void mnuSetNull_Click(object sender, EventArgs e)
        {
            if (lstResults.SelectedItems.Count == 1 && lstResults.SelectedItems[0] is ChapterListViewItem)
            {
                DialogResult result = MessageBox.Show("Are you sure you wish to set all chapter questions as Null Response", "TALTALOR", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    SetNullToChapterQuestions(lstResults.SelectedIndices[0]);
                }
            }
        }

        /// <summary>
        /// Returns a new list pairing each checked question item with its iteration ID; it is empty
        /// when nothing is checked.
        /// </summary>
        public void GetSelectedItems(out List<QuestionIterationInfo> outQuestions)
        {
            outQuestions = new List<QuestionIterationInfo>();
            foreach (GenericAnswerListViewItem item in lstResults.CheckedItems)
            {
                // Checks for a question because chapter items have none.
                if (item.Question != null)
                {
                    //Store an Iteration Info instance
                    outQuestions.Add(new QuestionIterationInfo(item.Question, item.IterationID));
                }
            }
        }

        #region menu

        /// <summary>
        /// Toggles the selected chapter item when exactly one chapter item is selected and it is
        /// collapsible.
        /// </summary>
        private void mnuExpand_Click(object sender, EventArgs e)
        {
            if (lstResults.SelectedItems.Count == 1 && lstResults.SelectedItems[0] is ChapterListViewItem)
            {
                GenericAnswerListViewItem item = (GenericAnswerListViewItem)lstResults.SelectedItems[0];
                if (item.IsCollapsable)
                {
                    lstResults.CollapseItem(item);
                    item.Refresh();
                }
            }
        }

        private void mnuExpandAll_Click(object sender, EventArgs e)
        {
            ExpandCollapseAll(true);
        }

        private void mnuCollapseAll_Click(object sender, EventArgs e)
        {
            ExpandCollapseAll(false);
        }

        #endregion
    }
}
