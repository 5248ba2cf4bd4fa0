#region

using System.Collections.Generic;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ControlLib;
using EVVAVEL.OperatorConsole.Operations;
using System.Data;
using System;
using System.Windows.Forms;

#endregion

namespace EVVAVEL.OperatorConsole
{
    public class QuestionViewer : UserControl
    {
        #region Constants

        private const string kScoreColumName = "Score";
        private const string kWeightColumName = "Weight";

        #endregion

        #region Variables Declaration

        #region Public Variables

        public delegate void ListViewDoubleClickDelegate(GenericAnswerListViewItem Item);
        public delegate void ListViewSelectedIndexChangeDelegate(GenericAnswerListViewItem Item);

        #endregion


        #region Private Variables

        private ISurvey mSurvey;
        private SurveyToGo.ClientInterface.Results.IResult mResult;
        private IQuestions mQuestions;
        private IChapter[] mChapters;
        private bool mSurveyMode = false;
        private bool mShowScoreColumn = false;
        private bool mShowWeightColumn = false;
        private bool mShowQAScoreChapter = false;
        private bool mCollapseWhenNoValues = false;

        #endregion

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private CollapsableListView lstResults;
        private ColumnHeader colQuestion;
        private ColumnHeader colAnswer;
        private ContextMenuStrip menuStrip;
        private ToolStripMenuItem mnuSetNull;
        private ToolStripMenuItem mnuClearAll;
        private ToolStripMenuItem mnuExpand;
        private ToolStripMenuItem mnuExpandAll;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuCollapseAll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ListViewItem listViewItem1 = new ListViewItem("");
            this.menuStrip = new ContextMenuStrip(this.components);
            this.mnuExpand = new ToolStripMenuItem();
            this.mnuExpandAll = new ToolStripMenuItem();
            this.mnuCollapseAll = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.mnuSetNull = new ToolStripMenuItem();
            this.mnuClearAll = new ToolStripMenuItem();
            this.lstResults = new CollapsableListView();
            this.colQuestion = new ColumnHeader();
            this.colAnswer = new ColumnHeader();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                this.mnuExpand,
                this.mnuExpandAll,
                this.mnuCollapseAll,
                this.toolStripMenuItem1,
                this.mnuSetNull,
                this.mnuClearAll});
            this.menuStrip.Name = "menuStripChapters";
            this.menuStrip.Size = new System.Drawing.Size(244, 120);
            this.menuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.menuStrip_Opening);
            // 
            // mnuExpand
            // 
            this.mnuExpand.Name = "mnuExpand";
            this.mnuExpand.Size = new System.Drawing.Size(243, 22);
            this.mnuExpand.Text = "Expand/Collapse";
            this.mnuExpand.Click += new EventHandler(this.mnuExpand_Click);
            // 
            // mnuExpandAll
            // 
            this.mnuExpandAll.Name = "mnuExpandAll";
            this.mnuExpandAll.Size = new System.Drawing.Size(243, 22);
            this.mnuExpandAll.Text = "Expand All";
            this.mnuExpandAll.Click += new EventHandler(this.mnuExpandAll_Click);
            // 
            // mnuCollapseAll
            // 
            this.mnuCollapseAll.Name = "mnuCollapseAll";
            this.mnuCollapseAll.Size = new System.Drawing.Size(243, 22);
            this.mnuCollapseAll.Text = "Collapse All";
            this.mnuCollapseAll.Click += new EventHandler(this.mnuCollapseAll_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(240, 6);
            // 
            // mnuSetNull
            // 
            this.mnuSetNull.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.mnuSetNull.Name = "mnuSetNull";
            this.mnuSetNull.Size = new System.Drawing.Size(243, 22);
            this.mnuSetNull.Text = "Mark all questions as Null Response";
            this.mnuSetNull.Click += new EventHandler(this.mnuSetNull_Click);
            // 
            // mnuClearAll
            // 
            this.mnuClearAll.Name = "mnuClearAll";
            this.mnuClearAll.Size = new System.Drawing.Size(243, 22);
            this.mnuClearAll.Text = "Clear all questions";
            this.mnuClearAll.Click += new EventHandler(this.mnuClearAll_Click);
            // 
            // lstResults
            // 
            this.lstResults.Columns.AddRange(new ColumnHeader[] {
                this.colQuestion,
                this.colAnswer});
            this.lstResults.ContextMenuStrip = this.menuStrip;
            this.lstResults.Dock = DockStyle.Fill;
            this.lstResults.FullRowSelect = true;
            this.lstResults.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstResults.HideSelection = false;
            this.lstResults.Items.AddRange(new ListViewItem[] {
                listViewItem1});
            this.lstResults.Location = new System.Drawing.Point(0, 0);
            this.lstResults.MultiSelect = false;
            this.lstResults.Name = "lstResults";
            this.lstResults.Size = new System.Drawing.Size(440, 399);
            this.lstResults.TabIndex = 3;
            this.lstResults.UseCompatibleStateImageBehavior = false;
            this.lstResults.View = View.Details;
            this.lstResults.SelectedIndexChanged += new EventHandler(this.lstResults_SelectedIndexChanged);
            this.lstResults.DoubleClick += new EventHandler(this.lstResults_DoubleClick);
            this.lstResults.KeyDown += new KeyEventHandler(this.lstResults_KeyDown);
            // 
            // colQuestion
            // 
            this.colQuestion.Text = "Question";
            this.colQuestion.Width = 250;
            // 
            // colAnswer
            // 
            this.colAnswer.Text = "Answer";
            this.colAnswer.Width = 122;
            // 
            // QuestionViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lstResults);
            this.Name = "QuestionViewer";
            this.Size = new System.Drawing.Size(440, 399);
            this.menuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors

        public QuestionViewer()
        {
            InitializeComponent();

            lstResults.RightToLeft = CommonSettings.LayoutRTL ? RightToLeft.Yes : RightToLeft.No;
            lstResults.RightToLeftLayout = CommonSettings.LayoutRTL;
            this.mCollapseWhenNoValues = CommonSettings.CollapseWhenNoValues;
            HandelListViewColumnSize2();
        }

        #endregion

        #region Events

        public event ListViewDoubleClickDelegate ListViewDoubleClicked;
        public event ListViewSelectedIndexChangeDelegate ListViewSelectedIndexChange;
        #endregion

        #region Properties


        public bool ShowScoreColumn
        {
            set
            {
                if (mShowScoreColumn != value)
                {
                    mShowScoreColumn = value;
                    if (mShowScoreColumn)
                    {
                        if (!lstResults.Columns.ContainsKey(kScoreColumName))
                        {
                            lstResults.Columns.Add(kScoreColumName, kScoreColumName);
                            HandelListViewColumnSize3();
                        }
                    }
                    else
                    {
                        lstResults.Columns.RemoveByKey(kScoreColumName);
                    }
                }
            }
        }

        public bool ShowWeightColumn
        {
            set
            {
                if (mShowWeightColumn != value)
                {
                    mShowWeightColumn = value;
                    if (mShowWeightColumn)
                    {
                        if (!lstResults.Columns.ContainsKey(kWeightColumName))
                        {
                            lstResults.Columns.Add(kWeightColumName, kWeightColumName);
                            HandelListViewColumnSize3();
                        }
                    }
                    else
                    {
                        lstResults.Columns.RemoveByKey(kWeightColumName);
                    }
                }
            }
        }

        public void EnsureVisible(GenericAnswerListViewItem inItem)
        {
            if (inItem != null)
            {
                try
                {
                    lstResults.EnsureVisible(inItem.Index);
                }
                catch { }
            }
        }
        #endregion
        private Dictionary<int, int> mQuestionWeights;

        #region Public Methods

        public void Init(ISurvey inSurvey, SurveyToGo.ClientInterface.Results.IResult inResult)
        {
            this.Init(inSurvey, inResult, false);
        }
        public DataTable GetTable()
        {            
            DataTable Result = new DataTable();
            
            object[] RowData = new object[lstResults.Columns.Count];


            foreach (ColumnHeader Header in lstResults.Columns)
            {
                Result.Columns.Add(Header.Text);
            }
            foreach (ListViewItem Item in lstResults.Items)
            {
                RowData[0] = Item.Text;
                for (int i = 1; i < RowData.Length; i++)
                {
                    RowData[i] = Item.SubItems[i].Text;
                }
                Result.Rows.Add(RowData);
            }
            return Result;
        }

        public void Init(ISurvey inSurvey, SurveyToGo.ClientInterface.Results.IResult inResult, bool inShowScoreChapter)
        {
            mSurvey = inSurvey;
            mResult = inResult;
            this.mShowQAScoreChapter = inShowScoreChapter;
            mSurveyMode = true;
            InitListView(true);
        }

        public void Init(IQuestions inQuestions, SurveyToGo.ClientInterface.Results.IResult inResult, Dictionary<int, int> inQuestionWeights)
        {
            mQuestions = inQuestions;
            mQuestionWeights = inQuestionWeights;
            mResult = inResult;
            mSurveyMode = false;
            InitListView(true);
        }

        public void Init(IChapter[] inChapters, SurveyToGo.ClientInterface.Results.IResult inResult, bool inShowScoreChapter)
        {
            mChapters = inChapters;
            mResult = inResult;
            this.mShowQAScoreChapter = inShowScoreChapter;
            mSurveyMode = false;
            InitListView(true);
        }

        public int GetQuestionCount()
        {
            int returnValue = -1;
            if (mSurveyMode && mSurvey != null)
            {
                returnValue = mSurvey.Questions.Count;
            }
            else if (mQuestions != null)
            {
                returnValue = mQuestions.Count;
            }
            return returnValue;
        }

        public void RefreshView()
        {
            InitListView(false);
        }

        private void InitListView(bool ResetSelectedIndex)
        {
            int selectedId = -1;
            if (!ResetSelectedIndex && lstResults.SelectedIndices != null && lstResults.SelectedIndices.Count > 0)
            {
                selectedId = lstResults.SelectedIndices[0];
            }
            lstResults.BeginUpdate();
            lstResults.Items.Clear();

            #region Build Not Iterated Listview
            if (mSurveyMode)
            {
                int outValue;
                RecursiveBuildListView(null, mSurvey.RootChapter, -1, out outValue);
            }
            else if (mQuestions != null)
            {
                List<GenericAnswerListViewItem> QuestionsList = new List<GenericAnswerListViewItem>();
                int outValue;
                BuildListView(null, mQuestions, -1, QuestionsList, out outValue);
                this.lstResults.AddRange(QuestionsList.ToArray());
            }
            else if (mChapters != null)
            {
                BuildListView(mChapters);
            }
            #endregion
            if (mCollapseWhenNoValues)
            {
                lstResults.ReBuildListView();
            }
            else
            {
                lstResults.BuildInnerListFromItems();
            }
            lstResults.EndUpdate();
            lstResults.Refresh();
            if (selectedId != -1 && selectedId < lstResults.Items.Count)
            {
                lstResults.Items[selectedId].Selected = true;
                lstResults.Items[selectedId].EnsureVisible();
            }
        }

        private void RecursiveBuildListView(ChapterListViewItem inParentChapterItem, IChapter inChapter, int inIteration, out int outAnswersCount)
        {
            List<GenericAnswerListViewItem> QuestionsList = new List<GenericAnswerListViewItem>();
            int answeredCount = 0;
            outAnswersCount = 0;
            ChapterListViewItem parentItem;
            if (inChapter.IsIterationChapter)
            {//Iterated Chapter
                parentItem = new ChapterListViewItem(inParentChapterItem, inChapter, false, 0);
                lstResults.Items.Add(parentItem);
                foreach (int currItertion in inChapter.GetIterations())
                {
                    string iterationValue = inChapter.GetIterationName(currItertion);
                    QuestionsList.Clear();
                    ChapterListViewItem parentIterationItem = new ChapterListViewItem(parentItem, inChapter, iterationValue, false, 0);
                    this.BuildListView(parentIterationItem, inChapter.Questions, currItertion, QuestionsList, out answeredCount);
                    parentIterationItem.IsCollapsed = mCollapseWhenNoValues && answeredCount == 0;
                    parentIterationItem.AnsweredCount = answeredCount;
                    parentIterationItem.Refresh();
                    QuestionsList.Insert(0, parentIterationItem);
                    lstResults.AddRange(QuestionsList.ToArray());
                    outAnswersCount += answeredCount;

                    foreach (IChapter childChapter in inChapter.Chapters)
                    {
                        if (!childChapter.DoNotReview)
                        {
                            if (mShowQAScoreChapter || !childChapter.IsQA)
                            {
                                this.RecursiveBuildListView(parentIterationItem, childChapter, currItertion, out answeredCount);
                                outAnswersCount += answeredCount > 0 ? 1 : 0;
                            }
                        }
                    }
                }
            }
            else
            {//Regular Chapter
                parentItem = new ChapterListViewItem(inParentChapterItem, inChapter, false, 0);
                this.BuildListView(parentItem, inChapter.Questions, inIteration, QuestionsList, out answeredCount);
                parentItem.IsCollapsed = mCollapseWhenNoValues && answeredCount == 0;
                parentItem.AnsweredCount = answeredCount;
                parentItem.Refresh();
                QuestionsList.Insert(0, parentItem);
                lstResults.AddRange(QuestionsList.ToArray());
                outAnswersCount += answeredCount;

                foreach (IChapter childChapter in inChapter.Chapters)
                {
                    if (!childChapter.DoNotReview)
                    {
                        if (mShowQAScoreChapter || !childChapter.IsQA)
                        {
                            this.RecursiveBuildListView(parentItem, childChapter, inIteration, out answeredCount);
                            outAnswersCount += answeredCount > 0 ? 1 : 0;
                        }
                    }
                }
            }
            parentItem.AnsweredCount = outAnswersCount;
            parentItem.Refresh();
        }

        private void BuildListView(IChapter[] inChapters)
        {
            string iterationValue = string.Empty;
            List<GenericAnswerListViewItem> QuestionsList = new List<GenericAnswerListViewItem>();
            int answeredCount = 0;
            foreach (IChapter currChapter in inChapters)
            {
                QuestionsList.Clear();
                if (!currChapter.DoNotReview)
                {
                    if (mShowQAScoreChapter || !currChapter.IsQA)
                    {
                        if (currChapter.IsIterationChapter)
                        {
                            foreach (int currItertion in currChapter.GetIterations())
                            {
                                QuestionsList.Clear();
                                iterationValue = currChapter.GetIterationName(currItertion);
                                ChapterListViewItem parentItem = new ChapterListViewItem(null, currChapter, iterationValue, false, 0);
                                BuildListView(parentItem, currChapter.Questions, currItertion, QuestionsList, out answeredCount);
                                parentItem.IsCollapsed = mCollapseWhenNoValues && answeredCount == 0;
                                parentItem.AnsweredCount = answeredCount;
                                parentItem.Refresh();
                                QuestionsList.Insert(0, parentItem);
                                lstResults.AddRange(QuestionsList.ToArray());
                            }
                        }
                        else
                        {
                            ChapterListViewItem parentItem = new ChapterListViewItem(null, currChapter, false, 0);
                            BuildListView(parentItem, currChapter.Questions, -1, QuestionsList, out answeredCount);
                            parentItem.IsCollapsed = mSurveyMode && mCollapseWhenNoValues && answeredCount == 0;
                            parentItem.AnsweredCount = answeredCount;
                            parentItem.Refresh();
                            QuestionsList.Insert(0, parentItem);
                            lstResults.AddRange(QuestionsList.ToArray());
                        }
                    }
                }
            }
        }

        private void BuildListView(ChapterListViewItem inParentChapterItem, IQuestions inQuestions, int iterationId, List<GenericAnswerListViewItem> ioList, out int outValuesCount)
        {
            SurveyToGo.ClientInterface.Results.IResultAnswer answer;
            int answeredCount = 0;
            outValuesCount = 0;
            foreach (IQuestion question in inQuestions)
            {
                if (!question.DoNotReview)
                {
                    if (iterationId != -1)
                    {
                        answer = mResult.Answers.GetByQuestionIDAndIterationId(question.ID, iterationId);
                    }
                    else
                    {
                        answer = mResult.Answers.GetByQuestionID(question.ID);
                    }
                    answeredCount += answer != null && answer.Answered ? 1 : 0;
                    int? weight = null;
                    if (mQuestionWeights != null)
                    {
                        int weightValue = -1;
                        if (mQuestionWeights.TryGetValue(question.ID, out weightValue))
                        {
                            weight = weightValue;
                        }
                    }
                    if (question.HasTopics)
                    {
                        TopicQuestionListViewItem topicAnswerItem = new TopicQuestionListViewItem(inParentChapterItem, question, answer, weight);
                        ioList.Add(topicAnswerItem);
                        ITopics topics = question.Topics;
                        foreach (ITopic topic in topics)
                        {
                            ioList.Add(new TopicAnswerListViewItem((TopicQuestionListViewItem)topicAnswerItem, question, topic, answer, iterationId));
                        }
                    }
                    else
                    {
                        ioList.Add(new ResultAnswserListViewItem(inParentChapterItem, question, answer, iterationId, weight));
                    }
                }
            }
            outValuesCount = answeredCount;
        }

        private void HandelListViewColumnSize2()
        {
            int firstColWidth = 0;
            int secondColWidth = 0;
            int ListAreaWidth = lstResults.Width;
            firstColWidth = Math.Max(250, (int)(ListAreaWidth * 0.68));
            secondColWidth = Math.Max(100, (int)(ListAreaWidth * 0.30)); ;
            lstResults.Columns[0].Width = firstColWidth;
            lstResults.Columns[1].Width = secondColWidth;
        }

        private void HandelListViewColumnSize3()
        {
            int firstColWidth = 0;
            int secondColWidth = 0;
            int thiredColWidth = 0;
            int ListAreaWidth = lstResults.Width;
            firstColWidth = Math.Max(250, (int)(ListAreaWidth * 0.50));
            secondColWidth = Math.Max(70, (int)(ListAreaWidth * 0.15));
            thiredColWidth = Math.Max(60, (int)(ListAreaWidth * 0.15));
            lstResults.Columns[0].Width = firstColWidth;
            lstResults.Columns[1].Width = secondColWidth;
            lstResults.Columns[2].Width = thiredColWidth;
            try
            {
                if (lstResults.Columns.Count > 3)
                {
                    lstResults.Columns[3].Width = thiredColWidth;
                }
            }
            catch { }
        }

        private void lstResults_DoubleClick(object sender, EventArgs e)
        {
            GenericAnswerListViewItem Item = (GenericAnswerListViewItem)lstResults.SelectedItems[0];
            if (Item.IsCollapsable)
            {
                lstResults.CollapseItem(Item);
                Item.Refresh();
            }
            else if (Item.Editable && ListViewDoubleClicked != null)
            {
                ListViewDoubleClicked(Item);
            }
        }

        private void lstResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstResults.SelectedItems.Count > 0)
            {
                GenericAnswerListViewItem Item = (GenericAnswerListViewItem)lstResults.SelectedItems[0];
                if (ListViewSelectedIndexChange != null)
                {
                    ListViewSelectedIndexChange(Item);
                }
            }
        }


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

        public bool AreAllQuestionAnswered(bool inIgnoreExp)
        {
            bool retValue = true;
            bool missingAnswers = false;
            GenericAnswerListViewItem item = null;
            try
            {
                for (int i = 0; !missingAnswers && i < lstResults.Items.Count; i++)
                {
                    item = (GenericAnswerListViewItem)lstResults.Items[i];
                    if (item.Editable)
                    {
                        if (!item.Question.AllowNoAnswer)
                        {
                            if (item.Answer == null || !item.Answer.Answered)
                            {
                                missingAnswers = !inIgnoreExp || !(item.Question.QuestionType == SurveyToGo.ClientInterface.eQuestionType.Expression);
                            }
                        }
                    }
                }
                retValue = !missingAnswers;
            }
            catch { }
            return retValue;
        }

        #endregion

        #region Functions in Reference with the Collabsed List View

        private void SetNullToChapterQuestions(int inChapterItemIdx)
        {
            bool EOChapterFlag = false;
            SurveyToGo.ClientInterface.Results.IResultAnswer answer = null;
            inChapterItemIdx++;
            while (!EOChapterFlag)
            {
                if (inChapterItemIdx < lstResults.Items.Count && !(lstResults.Items[inChapterItemIdx] is ChapterListViewItem))
                {
                    if (lstResults.Items[inChapterItemIdx] is TopicAnswerListViewItem || lstResults.Items[inChapterItemIdx] is ResultAnswserListViewItem)
                    {
                        answer = ((GenericAnswerListViewItem)lstResults.Items[inChapterItemIdx]).Answer;
                        if (answer != null)
                        {
                            answer.Answered = false;
                        }
                    }
                    inChapterItemIdx++;
                }
                else
                {
                    EOChapterFlag = true;
                }
            }
            RefreshView();
        }

        private void CleatAllChapterQuestions(int inChapterItemIdx)
        {
            bool EOChapterFlag = false;
            SurveyToGo.ClientInterface.Results.IResultAnswer answer = null;
            inChapterItemIdx++;
            while (!EOChapterFlag)
            {
                if (inChapterItemIdx < lstResults.Items.Count && !(lstResults.Items[inChapterItemIdx] is ChapterListViewItem))
                {
                    if (lstResults.Items[inChapterItemIdx] is TopicAnswerListViewItem || lstResults.Items[inChapterItemIdx] is ResultAnswserListViewItem)
                    {
                        answer = ((GenericAnswerListViewItem)lstResults.Items[inChapterItemIdx]).Answer;
                        if (answer != null)
                        {
                            answer.Answered = false;
                            answer.ClearResponse();
                        }
                    }
                    inChapterItemIdx++;
                }
                else
                {
                    EOChapterFlag = true;
                }
            }
            RefreshView();
        }

        private IQuestion FindQuestion(int inQuesitonIdx)
        {
            IQuestion searchedQuestion = null;
            if (mSurveyMode && mSurvey != null)
            {
                searchedQuestion = mSurvey.Questions[inQuesitonIdx];
            }
            else if (mQuestions != null)
            {
                foreach (IQuestion question in mQuestions)
                {
                    if (question.Index == inQuesitonIdx)
                    {
                        searchedQuestion = question;
                        break;
                    }
                }
            }
            else if (mChapters != null)
            {
                foreach (IChapter chapter in mChapters)
                {
                    searchedQuestion = FindQuestionRecursive(chapter, inQuesitonIdx);
                    if (searchedQuestion != null)
                    {
                        break;
                    }
                }
            }
            return searchedQuestion;
        }

        private IQuestion FindQuestionRecursive(SurveyToGo.ClientInterface.Surveys.IChapter inChapter, int inQuestionIdx)
        {
            IQuestion searchedQuestion = null;
            foreach (IQuestion question in inChapter.Questions)
            {
                if (question.Index == inQuestionIdx)
                {
                    searchedQuestion = question;
                    break;
                }
            }

            if (searchedQuestion == null)
            {
                foreach (IChapter chapter in inChapter.Chapters)
                {
                    searchedQuestion = FindQuestionRecursive(chapter, inQuestionIdx);
                    if (searchedQuestion != null)
                    {
                        break;
                    }
                }
            }
            return searchedQuestion;
        }

        public void GoToQuestion(int inQuestionIdx)
        {
            int chapterID = -1;
            ChapterListViewItem chapterListItem = null;
            try
            {
                IQuestion searchedQuestion = this.FindQuestion(inQuestionIdx);
                if (searchedQuestion != null)
                {
                    if (searchedQuestion.Parent != null)
                    {
                        chapterID = searchedQuestion.Parent.ID;
                    }
                }
                if (chapterID != -1)
                {
                    foreach (GenericAnswerListViewItem item in lstResults.Items)
                    {
                        if (item is ChapterListViewItem && ((ChapterListViewItem)item).Chapter.ID == chapterID)
                        {
                            chapterListItem = item as ChapterListViewItem;
                            break;
                        }
                    }
                }
                if (chapterListItem != null && chapterListItem.IsCollapsed)
                {
                    lstResults.CollapseItem(chapterListItem);
                    chapterListItem.Refresh();
                }
                foreach (GenericAnswerListViewItem item in lstResults.Items)
                {
                    if (item.Question != null && item.Question.Index == inQuestionIdx)
                    {
                        item.Selected = true;
                        item.EnsureVisible();
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public GenericAnswerListViewItem GetNextEditableItem()
        {
            GenericAnswerListViewItem startingItem = null;
            GenericAnswerListViewItem possibleItem = null;
            int selectedIndex = 0;
            if (lstResults.SelectedIndices.Count > 0)
            {
                selectedIndex = lstResults.SelectedIndices[0];
            }

            bool found = false;
            for (int i = selectedIndex + 1; !found && i < lstResults.Items.Count; i++)
            {
                possibleItem = (GenericAnswerListViewItem)lstResults.Items[i];
                if (possibleItem.Editable)
                {
                    lstResults.Items[selectedIndex].Selected = false;
                    possibleItem.Selected = true;
                    startingItem = possibleItem;
                    found = true;
                }
            }
            return startingItem;
        }

        public GenericAnswerListViewItem GetPrevEditableItem()
        {
            GenericAnswerListViewItem startingItem = null;
            GenericAnswerListViewItem possibleItem = null;
            if (lstResults.SelectedIndices.Count > 0)
            {
                int selectedId = lstResults.SelectedIndices[0];
                bool found = false;
                for (int i = selectedId - 1; !found && i >= 0; i--)
                {
                    possibleItem = (GenericAnswerListViewItem)lstResults.Items[i];
                    if (possibleItem.Editable)
                    {
                        lstResults.Items[selectedId].Selected = false;
                        possibleItem.Selected = true;
                        startingItem = possibleItem;
                        found = true;
                    }
                }
            }
            return startingItem;
        }

        public void ResetCurrentSearchIndex()
        {
            lstResults.ResetCurrentSearchIndex();
        }

        public bool FindNextText(string inText)
        {
            bool retValue = false;
            CollapsableItem item = lstResults.FindNextItemByText(inText);
            retValue = this.SelectAndEnsureVisible(item);
            return retValue;
        }

        private bool SelectAndEnsureVisible(CollapsableItem inItem)
        {
            bool retValue = false;
            if (inItem != null)
            {
                GenericAnswerListViewItem item = inItem as GenericAnswerListViewItem;
                if (item != null)
                {
                    GenericAnswerListViewItem collapsedParent = null;
                    if ((item.Parent != null) && item.Parent.IsCollapsable)
                    {
                        collapsedParent = item.Parent;
                    }
                    else if ((item.Parent != null) && (item.Parent.Parent != null) && item.Parent.Parent.IsCollapsable)
                    {
                        collapsedParent = item.Parent.Parent;
                    }
                    if (collapsedParent != null && collapsedParent.IsCollapsed)
                    {
                        lstResults.CollapseItem(collapsedParent);
                        collapsedParent.Refresh();
                    }
                }
                inItem.Selected = true;
                inItem.EnsureVisible();
                retValue = true;
            }
            return retValue;
        }

        public bool FindPrevText(string inText)
        {
            bool retValue = false;
            CollapsableItem item = lstResults.FindPrevItemByText(inText);
            retValue = this.SelectAndEnsureVisible(item);
            return retValue;
        }

        private void ExpandCollapseAll(bool inExpand)
        {
            foreach (GenericAnswerListViewItem item in lstResults.Items)
            {
                if (item.IsCollapsable)
                {
                    if ((item.IsCollapsed && inExpand == true) || (!item.IsCollapsed && inExpand == false))
                    {
                        lstResults.CollapseItem(item);
                        item.Refresh();
                    }
                }
            }
        }
        #endregion

        private void lstResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (lstResults.SelectedIndices.Count == 1)
                {
                    var selectedItem = lstResults.SelectedItems[0] as EVVAVEL.OperatorConsole.Operations.GenericAnswerListViewItem;
                    if (selectedItem != null && selectedItem.SubItems.Count > 1)
                    {
                        Clipboard.SetText(selectedItem.SubItems[1].Text);
                    }
                }
            }
        }

        private void menuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            if (lstResults.SelectedItems.Count == 1 && lstResults.SelectedItems[0] is ChapterListViewItem)
            {
                e.Cancel = false;
            }
        }

        private void mnuSetNull_Click(object sender, EventArgs e)
        {
            if (lstResults.SelectedItems.Count == 1 && lstResults.SelectedItems[0] is ChapterListViewItem)
            {
                if (MessageBox.Show("Are you sure you wish to set all chapter questions as Null Response", "TALTALOR", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SetNullToChapterQuestions(lstResults.SelectedIndices[0]);
                }
            }
        }

        private void mnuClearAll_Click(object sender, EventArgs e)
        {
            if (lstResults.SelectedItems.Count == 1 && lstResults.SelectedItems[0] is ChapterListViewItem)
            {
                if (MessageBox.Show("Are you sure you wish to clear all chapter questions", "TALTALOR", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    CleatAllChapterQuestions(lstResults.SelectedIndices[0]);
                }
            }
        }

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
    }
}
