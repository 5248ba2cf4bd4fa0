/*
 * Runs the builder's search window over the survey held by a SurveyEngine. The user either checks
 * categories and parts in tvSearchBy and enters text, or picks a scale in ddlScales;
 * btnSearch_Click sends this to SearchByText or SearchByScale, and both pass their query to
 * SurveySearch.Search. ShowResults then fills lvResults with ResultListItem rows, each holding its
 * SurveySearchResult. Selecting a row moves the engine to the question or chapter, opens an
 * editor, or raises FocusInitCode or FocusOnText. The constructor has to build the tree before it
 * checks every node.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder
{
    public partial class SearchForm : Form
    {
        /// <summary>
        /// Source of the survey data for searching and the target of navigation. It is assigned in
        /// the constructor before InitSurveyScale, which reads mEngine.Survey.
        /// </summary>
        private SurveyEngine mEngine;
        /// <summary>
        /// Shared with lvResults, so the ImageIndex values that ResultListItem sets are positions
        /// in this list.
        /// </summary>
        private ImageList mImgList;

        /// <summary>
        /// Shown in lblResultcounter when a search finds nothing, so the two labels read "no items
        /// found".
        /// </summary>
        private string kNO = "no";

        /// <summary>
        /// Captions for the four top-level tree nodes. Their children are captioned with enum
        /// member names instead.
        /// </summary>
        private string kQuestions = "Questions";
        private string kChapters = "Chapters";
        private string kScales = "Scales";
        private string kSurvey ="Survey";

        /// <summary>
        /// Order matters here: the designer controls must exist before anything touches them, and
        /// the engine must be set before InitSurveyScale reads its scales.
        /// </summary>
        public SearchForm(SurveyEngine inSurveyEngin, ImageList inList)
        {
            InitializeComponent();

            mImgList = inList;

            // Runs after mImgList is assigned; otherwise lvResults would get a null image list.
            InitLvResults();

            mEngine = inSurveyEngin;
            
            InitTvSearchBy();
            InitSurveyScale();

            // Runs after InitTvSearchBy so there are nodes to check, which means a first text
            // search covers every category and part.
            CheckAll(true);
        }

        private void InitLvResults()
        {
            lvResults.SmallImageList = mImgList;
        }

        /// <summary>
        /// Builds the four category roots in a fixed order. Each is filled with its enum-based
        /// children by InitNode before it is added to the tree.
        /// </summary>
        private void InitTvSearchBy()
        {
            TreeSeacrhNode questionsNode = new TreeSeacrhNode(kQuestions);
            // InitNode switches on SearchCategory, so this must be set first. A node made with the
            // text-only constructor otherwise keeps the default Questions value.
            questionsNode.SearchCategory = TreeSeacrhNode.eSearchCategory.Questions;
            questionsNode = InitNode(questionsNode);

            TreeSeacrhNode chapterNode = new TreeSeacrhNode(kChapters);
            chapterNode.SearchCategory = TreeSeacrhNode.eSearchCategory.Chapters;
            chapterNode = InitNode(chapterNode);

            TreeSeacrhNode scaleNode = new TreeSeacrhNode(kScales);
            scaleNode.SearchCategory = TreeSeacrhNode.eSearchCategory.Scales;
            scaleNode = InitNode(scaleNode);

            TreeSeacrhNode surveyNode = new TreeSeacrhNode(kSurvey);
            surveyNode.SearchCategory = TreeSeacrhNode.eSearchCategory.Survey;
            surveyNode = InitNode(surveyNode);

            tvSearchBy.Nodes.Add(questionsNode);
            tvSearchBy.Nodes.Add(chapterNode);
            tvSearchBy.Nodes.Add(scaleNode);
            tvSearchBy.Nodes.Add(surveyNode);
        }

        private void InitSurveyScale()
        {
            ddlScales.Items.Clear();

            // Each scale is wrapped so the combo box shows its Name through ToString while
            // SearchByScale can still reach the scale object.
            foreach (Logic.SurveyScale scale in mEngine.Survey.SurveyScales)
            {
                ddlScales.Items.Add(new SurveyScaleItem(scale));
            }
        }

        /// <summary>
        /// Clears the node's children and adds one child per value of the enum that matches its
        /// category. Members equal to None or whose integer value is int.MaxValue are skipped. The
        /// typed child constructors also record the category. The same node is returned, so the
        /// reassignments in InitTvSearchBy change nothing.
        /// </summary>
        private TreeSeacrhNode InitNode(TreeSeacrhNode inNode)
        {
            Array arr;
            
            switch(inNode.SearchCategory)
            {
                case TreeSeacrhNode.eSearchCategory.Questions:
                    arr = Enum.GetValues(typeof(eSearchItemQuestion));
                    // Clearing first means a repeated call rebuilds the children instead of adding
                    // duplicates.
                    inNode.Nodes.Clear();

                    foreach (eSearchItemQuestion itemValue in arr)
	                {
                        // The cast compares the underlying integer, so any member with that value
                        // is left out whatever its name.
                        if ((int)itemValue != int.MaxValue && itemValue != eSearchItemQuestion.None)
                        {
                            TreeSeacrhNode node = new TreeSeacrhNode(itemValue.ToString(), itemValue);
                            inNode.Nodes.Add(node);
                        }
	                }
                    break;
                case TreeSeacrhNode.eSearchCategory.Chapters:
                    arr = Enum.GetValues(typeof(eSearchItemChapter));
                    inNode.Nodes.Clear();
                    foreach (eSearchItemChapter itemValue in arr)
                    {
                        if ((int)itemValue != int.MaxValue && itemValue != eSearchItemChapter.None)
                        {
                            TreeSeacrhNode node = new TreeSeacrhNode(itemValue.ToString(), itemValue);
                            inNode.Nodes.Add(node);
                        }
                    }
                    break;
                case TreeSeacrhNode.eSearchCategory.Scales:
                    arr = Enum.GetValues(typeof(eSearchItemScale));
                    inNode.Nodes.Clear();
                    foreach (eSearchItemScale itemValue in arr)
                    {
                        if ((int)itemValue != int.MaxValue && itemValue != eSearchItemScale.None)
                        {
                            TreeSeacrhNode node = new TreeSeacrhNode(itemValue.ToString(), itemValue);
                            inNode.Nodes.Add(node);
                        }
                    }
                    break;
                case TreeSeacrhNode.eSearchCategory.Survey:
                    arr = Enum.GetValues(typeof(eSearchItemSurvey));
                    inNode.Nodes.Clear();
                    foreach (eSearchItemSurvey itemValue in arr)
                    {
                        if ((int)itemValue != int.MaxValue && itemValue != eSearchItemSurvey.None)
                        {
                            TreeSeacrhNode node = new TreeSeacrhNode(itemValue.ToString(), itemValue);
                            inNode.Nodes.Add(node);
                        }
                    }
                    break;
            }

            return inNode;
        }

        /// <summary>
        /// Only the children's Checked state is read; a checked root with all children unchecked
        /// adds nothing. Each checked child's value is ORed into the flag variable for its
        /// category, which starts at None. For example, two checked question parts A and B give
        /// qItem = A | B. The four combined values and the text go to SurveySearch.Search in a
        /// single call.
        /// </summary>
        private void SearchByText()
        {
            SurveySearchResult[] resultsArr;
            eSearchItemQuestion qItem = eSearchItemQuestion.None;
            eSearchItemChapter cItem = eSearchItemChapter.None;
            eSearchItemScale sItem = eSearchItemScale.None;
            eSearchItemSurvey sSurvey = eSearchItemSurvey.None;

            foreach (TreeSeacrhNode node in tvSearchBy.Nodes)
            {
                foreach (TreeSeacrhNode subNode in node.Nodes)
                {
                    if (subNode.Checked)
                    {
                        switch (subNode.SearchCategory)
                        {
                            case TreeSeacrhNode.eSearchCategory.Questions:
                                qItem |= subNode.SearchItemQuestion;
                                break;
                            case TreeSeacrhNode.eSearchCategory.Chapters:
                                cItem |= subNode.SearchItemChapter;
                                break;
                            case TreeSeacrhNode.eSearchCategory.Scales:
                                sItem |= subNode.SearchItemScale;
                                break;
                            case TreeSeacrhNode.eSearchCategory.Survey:
                                sSurvey |= subNode.SearchItemSurvey;
                                break;
                        }
                    }
                }
            }

            // When the text box is empty no search runs, so the list and the counter keep showing
            // the previous results.
            if (!string.IsNullOrEmpty(tbSearch.Text))
            {
                resultsArr = SurveySearch.Search(mEngine, qItem, cItem, sItem, sSurvey, tbSearch.Text);
                ShowResults(resultsArr);
            }
        }
        
        /// <summary>
        /// Searches for uses of the selected scale by passing its ScaleID as the search text, with
        /// the Scales part set for questions and chapters and None for scales and survey. When
        /// nothing is selected it does nothing.
        /// </summary>
        private void SearchByScale()
        {
            SurveyScaleItem scale = ddlScales.SelectedItem as SurveyScaleItem;
            if (scale != null)
            {
                SurveySearchResult[] resultsArr = SurveySearch.Search(mEngine, eSearchItemQuestion.Scales, eSearchItemChapter.Scales, eSearchItemScale.None, eSearchItemSurvey.None, scale.Scale.ScaleID.ToString());
                ShowResults(resultsArr);
            }
        }

        #region METHODS

        /// <summary>
        /// The two radio buttons share a container, so at most one is checked. If neither is
        /// checked the click does nothing.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (rbByText.Checked)
            {
                SearchByText();
            }
            else if (rbByScale.Checked)
            {
                SearchByScale();
            }
        }

        /// <summary>
        /// Replaces the list contents with one row per result and updates the count label to match.
        /// </summary>
        void ShowResults(SurveySearchResult[] inSearchResults)
        {
            int resultCounter = 0;
            ResultListItem res = null;
            lvResults.Items.Clear();

            //Show results:
            foreach (SurveySearchResult result in inSearchResults)
            {
                // Counts every result in the array, including ones whose Type matches no case
                // below.
                resultCounter++;

                switch (result.Type)
                {
                    case SurveySearchResult.eSearchItemType.Question:
                        // Questions are captioned with ToStringWithIdx, chapters with ToString and
                        // scales with Name.
                        res = new ResultListItem(result.Question.ToStringWithIdx(), result);
                        break;
                    case SurveySearchResult.eSearchItemType.Chapter:
                        res = new ResultListItem(result.Chapter.ToString(), result);
                        break;
                    case SurveySearchResult.eSearchItemType.Scale:
                        res = new ResultListItem(result.Scale.Name, result);
                        break;
                    case SurveySearchResult.eSearchItemType.Survey:
                        // A survey hit has no caption of its own, so the row's text becomes just
                        // "Survey: " from the prefix in ResultListItem.
                        res = new ResultListItem(string.Empty, result);
                        break;
                    default:
                        break;
                }
                lvResults.Items.Add(res);
            }

            SetLblCountResults(resultCounter);    
        }

        /// <summary>
        /// Writes the count into the label. For example, 0 gives kNO and 3 gives "3".
        /// </summary>
        void SetLblCountResults(int inResultNumber)
        {
            if (inResultNumber == 0)
            {
                lblResultcounter.Text = kNO;
            }
            else
            {
                lblResultcounter.Text = inResultNumber.ToString();
            }
        }
        #endregion
        /// <summary>
        /// With MultiSelect off, the count is 1 only when a row is selected. SelectedIndexChanged
        /// also fires when the old row is deselected, and the count check skips that call.
        /// </summary>
        private void lvResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvResults.SelectedItems.Count == 1)
            {
                ResultListItem resultItem = lvResults.SelectedItems[0] as ResultListItem;
                switch (resultItem.Results.Type)
                {
                    case SurveySearchResult.eSearchItemType.Question:
                        mEngine.GotoQuestion(resultItem.Results.Question);
                        break;
                    case SurveySearchResult.eSearchItemType.Chapter:
                        mEngine.GotoChapter(resultItem.Results.Chapter);
                        break;
                    case SurveySearchResult.eSearchItemType.Scale:
                        // Opens the answer-scales editor with this form as owner, positioned on
                        // the hit scale's ID.
                        SurveyToGo.Builder.AnswerScales.AnswerScalesEditor.EditAnswerScales(this, mEngine, resultItem.Results.Scale.ScaleID);
                        break;
                    case SurveySearchResult.eSearchItemType.Survey:
                        switch (resultItem.Results.HitSurvey)
                        {
                            case eSearchItemSurvey.AdvancedRules:
                                // The dialog edits a local copy through ref, and
                                // mEngine.CheckCodeBlock is passed to it. The engine's code is
                                // replaced only when EditCode returns true.
                                string filter = mEngine.SurveyBlockCode;
                                if (CodeEditDlg.EditCode(this, mEngine.Flavor, ref filter, "Edit Survey Code", mEngine.CheckCodeBlock))
                                {
                                    mEngine.SurveyBlockCode = filter;
                                }
                                break;
                            case eSearchItemSurvey.InitCode:
                                // Raised only when a handler is subscribed, with a null sender and
                                // empty arguments; the handler decides where focus goes.
                                if (FocusInitCode != null)
                                {
                                    FocusInitCode(null, EventArgs.Empty);
                                }
                                break;
                            case eSearchItemSurvey.ListSource:
                                SurveyToGo.UserLogic.Creator.ListSourceData[] newList;
                                // The list-source editor gets a new UserLogicCreator and the
                                // engine's current data. The engine's list is replaced with
                                // newList only when the editor returns true.
                                if (UserLogic.Creator.UI.ListSourceEditor.EditListSources(this, new SurveyToGo.UserLogic.Creator.UserLogicCreator(), mEngine.ListSourceData, out newList))
                                {
                                    mEngine.ListSourceData = newList;
                                }
                                break;
                            case eSearchItemSurvey.Texts:
                                if (FocusOnText != null)
                                {
                                    FocusOnText(null, EventArgs.Empty);
                                }
                                break;
                        }
                        break;
                }
            }
        }

        #region SearchOptions

        /// <summary>
        /// Sets every root to the requested state, then copies that state one level down through
        /// ChangeCheckChildrenNodes. The two branches differ only in the value they assign.
        /// </summary>
        private void CheckAll(bool inSelectAll)
        {
            if (inSelectAll)
            {
                foreach (TreeSeacrhNode node in tvSearchBy.Nodes)
                {
                    node.Checked = true;
                    ChangeCheckChildrenNodes(node);
                }
            }
            else
            {
                foreach (TreeSeacrhNode node in tvSearchBy.Nodes)
                {
                    node.Checked = false;
                    ChangeCheckChildrenNodes(node);
                }
            }
        }

        private void lLblSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CheckAll(true);
        }

        private void lLblClearAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CheckAll(false);
        }

        /// <summary>
        /// A tree node that stores its search category and the one enum value it stands for. Each
        /// typed constructor sets both the value and the matching category, so SearchByText can
        /// tell which flag field to read. The text-only constructor sets neither, which is why
        /// InitTvSearchBy sets SearchCategory itself. Only the field that matches the category is
        /// meaningful.
        /// </summary>
        public class TreeSeacrhNode : TreeNode
        {
            public enum eSearchCategory
            {
                Questions,
                Chapters,
                Scales,
                Survey
            }

            private eSearchCategory mSearchCategory;
            public eSearchCategory SearchCategory
            {
                get { return mSearchCategory; }
                set { mSearchCategory = value; }
            }

            private eSearchItemSurvey mSearchItemSurvey;
            public eSearchItemSurvey SearchItemSurvey
            {
                get { return mSearchItemSurvey; }
                set { mSearchItemSurvey = value; }
            }

            private eSearchItemQuestion mSearchItemQuestion;
            public eSearchItemQuestion SearchItemQuestion
            {
                get { return mSearchItemQuestion; }
                set { mSearchItemQuestion = value; }
            }

            private eSearchItemChapter mSearchItemChapter;
            public eSearchItemChapter SearchItemChapter
            {
                get { return mSearchItemChapter; }
                set { mSearchItemChapter = value; }
            }

            private eSearchItemScale mSearchItemScale;
            public eSearchItemScale SearchItemScale
            {
                get { return mSearchItemScale; }
                set { mSearchItemScale = value; }
            }

            public TreeSeacrhNode() { }
            public TreeSeacrhNode(string inText)
            {
                Text = inText;
            }

            public TreeSeacrhNode(string inText, eSearchItemSurvey inSearchItem)
            {
                Text = inText;
                mSearchItemSurvey = inSearchItem;
                mSearchCategory = eSearchCategory.Survey;
            }

            public TreeSeacrhNode(string inText, eSearchItemQuestion inSearchItem)
            {
                Text = inText;
                mSearchItemQuestion = inSearchItem;
                mSearchCategory = eSearchCategory.Questions;
            }

            public TreeSeacrhNode(string inText, eSearchItemChapter inSearchItem)
            {
                Text = inText;
                mSearchItemChapter = inSearchItem;
                mSearchCategory = eSearchCategory.Chapters;
            }

            public TreeSeacrhNode(string inText, eSearchItemScale inSearchItem)
            {
                Text = inText;
                mSearchItemScale = inSearchItem;
                mSearchCategory = eSearchCategory.Scales;
            }
            
        }

        /// <summary>
        /// A results row whose first column reads "Type: text" and whose second column, "Part",
        /// names the part that matched. It keeps the SearchResult so lvResults_SelectedIndexChanged
        /// can navigate to it.
        /// </summary>
        public class ResultListItem : ListViewItem
        {
            SurveySearchResult mResults;
            public SurveySearchResult Results
            {
                get { return mResults; }
            }

            public ResultListItem(string inText, SurveySearchResult inResult) 
            {
                switch (inResult.Type)
                {
                    case SurveySearchResult.eSearchItemType.Question:
                        // The sub-item fills the second column, because the item's own Text is the
                        // first column.
                        this.SubItems.Add(inResult.HitQuestion.ToString());
                        // Question icons are indexed by the question's type value. Chapter and
                        // survey rows use fixed positions in the shared image list, and scale rows
                        // set no image.
                        ImageIndex = (int)inResult.Question.QuestionType;
                        break;
                    case SurveySearchResult.eSearchItemType.Chapter:
                        this.SubItems.Add(inResult.HitChapter.ToString());
                        ImageIndex = 18;
                        break;
                    case SurveySearchResult.eSearchItemType.Scale:
                        this.SubItems.Add(inResult.HitScale.ToString());
                        break;
                    case SurveySearchResult.eSearchItemType.Survey:
                        this.SubItems.Add(inResult.HitSurvey.ToString());
                        ImageIndex = 20;
                        break;
                }
                
                // Prefixes the caption with the result type. For example, a chapter result with
                // text "Intro" shows "Chapter: Intro".
                Text = inResult.Type.ToString() + ": " + inText;
                mResults = inResult;

            }
        }

        /// <summary>
        /// Copies the node's Checked state to its direct children only. Grandchildren are
        /// untouched, and a node with no children is left as it is.
        /// </summary>
        void ChangeCheckChildrenNodes(TreeSeacrhNode inNode)
        {
            if (inNode.Nodes != null && inNode.Nodes.Count > 0)
            {
                if (inNode.Checked)
                {
                    foreach (TreeSeacrhNode node in inNode.Nodes)
                    {
                        node.Checked = true;
                    }
                }
                else
                {
                    foreach (TreeSeacrhNode node in inNode.Nodes)
                    {
                        node.Checked = false;
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// grpByScale starts disabled in the designer, so this event is what enables it once the
        /// scale option is chosen.
        /// </summary>
        private void rbByScale_CheckedChanged(object sender, EventArgs e)
        {
            grpByScale.Enabled = rbByScale.Checked;
        }

        private void rbByText_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio button handler enables only its own group. Together they leave only the
            // chosen mode's controls usable.
            grpByText.Enabled = rbByText.Checked;
        }

        /// <summary>
        /// Runs on any mouse click on a node and passes that node's current Checked state down to
        /// its children, so checking a root selects all its parts. Clicking a leaf has no effect.
        /// </summary>
        private void tvSearchBy_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            ChangeCheckChildrenNodes((TreeSeacrhNode)e.Node);
        }

        /// <summary>
        /// Uses a one-shot timer set to 100 ms to move focus to the search box shortly after
        /// loading, instead of during Load itself.
        /// </summary>
        private void SearchForm_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += new EventHandler(t_Tick);
            t.Enabled = true;
        }

        /// <summary>
        /// The timer stops and disposes itself on its first tick. Any exception there is swallowed,
        /// so the focus call below still runs.
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Timer t = sender as System.Windows.Forms.Timer;
                t.Enabled = false;
                t.Dispose();
            }
            catch{}

            tbSearch.Focus();
        } 

        /// <summary>
        /// A combo-box entry that keeps the SurveyScale for SearchByScale and shows only the
        /// scale's name.
        /// </summary>
        public class SurveyScaleItem
        {
            private Logic.SurveyScale mScale;

            public Logic.SurveyScale Scale
            {
                get { return mScale; }
            }
	

            public SurveyScaleItem(Logic.SurveyScale inScale)
            {
                mScale = inScale;
            }

            public override string ToString()
            {
                return mScale.Name;
            }
        }

        /// <summary>
        /// Raised when a survey InitCode hit is selected. The form does not move focus itself; the
        /// subscriber does.
        /// </summary>
        public event EventHandler FocusInitCode;

        /// <summary>
        /// Raised when a survey Texts hit is selected, in the same way as FocusInitCode.
        /// </summary>
        public event EventHandler FocusOnText;

    
    }

}
