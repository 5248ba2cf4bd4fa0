/*
 * Fills the tree from the engine's pages and turns user actions into a zero-based page index
 * raised through the GoToPageIndex event. Double-clicks, the page menu and the question menu all
 * resolve to a page node and call DoGotoPageIndex. SyncPageIndex only moves the highlight and
 * raises nothing. BuildTree must run before any search can find a node.
 */
using System;
using System.Windows.Forms;

using SurveyToGo.ExecuteEngines;
using SurveyToGo.ControlLib.Pocket;

namespace SurveyToGo.Pocket.ExtraTools
{
    public partial class SurveyPagesTreeViewer : UserControl
    {
        /// <summary>
        /// Set by the constructor; BuildTree and both menu handlers read the survey, pages and
        /// counts from it.
        /// </summary>
        private ExecuteEngine mEngine = null;

        private GotoPageIndexDelegate mGoToPageIndex;
        /// <summary>
        /// Page last highlighted by SyncPageIndex, kept so the next call can put its normal icon
        /// (1) back before marking another page.
        /// </summary>
        private PageTreeNode mOldSelectedNode;

        /// <summary>
        /// The accessors are marked Synchronized, so adding and removing handlers lock on this
        /// instance.
        /// </summary>
        public event SurveyPagesTreeViewer.GotoPageIndexDelegate GoToPageIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mGoToPageIndex += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mGoToPageIndex -= value;
            }
        }


        public SurveyPagesTreeViewer(ExecuteEngine inExecuteEngine)
            : base()
        {
            // Runs first so the designer fields exist; the tree stays empty until BuildTree is
            // called.
            InitializeComponent();
            mEngine = inExecuteEngine;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate hold off redrawing while the nodes are rebuilt. Clearing first
        /// makes a repeated call replace the tree instead of appending a second survey root.
        /// </summary>
        public void BuildTree()
        {
            treeViewSurveyPages.BeginUpdate();

            treeViewSurveyPages.Nodes.Clear();
            SurveyTreeNode aSurveyNode = new SurveyTreeNode(this.mEngine.Survey.mName);
            treeViewSurveyPages.Nodes.Add(aSurveyNode);
            BuildSurveyPages(aSurveyNode);

            treeViewSurveyPages.EndUpdate();
        }

        /// <summary>
        /// Page numbers count from 0 in the engine's page order, so the third page gets PageIdx 2
        /// and the title "Page:3". If Pages is null, only the survey root remains.
        /// </summary>
        private void BuildSurveyPages(SurveyTreeNode inSurveyNode)
        {
            int pageIndex = 0;
            if (mEngine.Pages != null)
            {
                PageTreeNode page;
                foreach (ExecutePage eachPage in mEngine.Pages)
                {
                    page = new PageTreeNode(eachPage.Questions, pageIndex++);
                    inSurveyNode.Nodes.Add(page);

                    foreach (ExecuteQuestion question in eachPage.Questions)
                    {
                        // Questions hidden from the tree get no node, but the page node still
                        // holds the full list, so its title can still use them.
                        if (question.ShowInTree)
                        {
                            // Chapter intros become chapter nodes, so FindQuestionNode cannot
                            // reach them.
                            if (question.IsChapterInto)
                                page.Nodes.Add(new ChapterTreeNode(question.Chapter));
                            else
                                page.Nodes.Add(new QuestionTreeNode(question, page));
                        }
                    }
                }
            }
        }

        public void SyncPageIndex(int inPageIdx)
        {
            // The old highlight is cleared even when no page matches the new index, and in that
            // case mOldSelectedNode keeps the old node.
            if (mOldSelectedNode != null)
            {
                mOldSelectedNode.ImageIndex = 1;
                mOldSelectedNode.SelectedImageIndex = 1;
            }

            PageTreeNode aPageToSelect;
            // FindPageNode searches the whole subtree under each top-level node, so nested pages
            // are found from the survey root.
            foreach (TreeNodeBase aNode in treeViewSurveyPages.Nodes)
            {
                aPageToSelect = FindPageNode(aNode, inPageIdx);

                if (aPageToSelect != null)
                {
                    aPageToSelect.ImageIndex = 4;
                    aPageToSelect.SelectedImageIndex = 4;

                    aPageToSelect.Expand();
                    aPageToSelect.EnsureVisible();

                    mOldSelectedNode = aPageToSelect;
                    break;
                }
            }
        }

        /// <summary>
        /// Raises the event for a zero-based page index without changing the highlight. If no node
        /// matches, for example before BuildTree, nothing happens.
        /// </summary>
        public void GotoPageIndexUser(int inPageIdx)
        {
            PageTreeNode aPageToSelect = null;

            foreach (TreeNodeBase aNode in treeViewSurveyPages.Nodes)
            {
                aPageToSelect = FindPageNode(aNode, inPageIdx);

                if (aPageToSelect != null)
                {
                    break;
                }
            }

            if (aPageToSelect != null)
            {
                DoGotoPageIndex(aPageToSelect);
            }
        }

        /// <summary>
        /// Matches a zero-based question index against each node's question and raises the event
        /// for the page that holds it. Hidden or chapter-intro questions have no question node, so
        /// nothing is raised for them.
        /// </summary>
        private void SyncQuestionIndex(int inQuestionIdx)
        {
            QuestionTreeNode aQuestionToSelect = null;

            foreach (TreeNodeBase aNode in treeViewSurveyPages.Nodes)
            {
                aQuestionToSelect = FindQuestionNode(aNode, inQuestionIdx);

                if (aQuestionToSelect != null)
                {
                    break;
                }
            }

            if (aQuestionToSelect != null)
            {
                DoGotoPageIndex(aQuestionToSelect.ParentPage);
            }
        }

        /// <summary>
        /// Depth-first search that checks the node itself, then its children in order, and stops at
        /// the first match; returns null when the subtree has none.
        /// </summary>
        private QuestionTreeNode FindQuestionNode(TreeNodeBase node, int inQuestionIdx)
        {
            bool isFound = false;
            QuestionTreeNode questionToSync = null;
            QuestionTreeNode foundQuestionNode = null;

            if (node is QuestionTreeNode)
            {
                questionToSync = node as QuestionTreeNode;
                if (questionToSync.QuestionIndex == inQuestionIdx)
                {
                    foundQuestionNode = questionToSync;
                    isFound = true;
                }
            }

            int nodeIdx = 0;
            while (!isFound && nodeIdx < node.Nodes.Count)
            {
                questionToSync = FindQuestionNode((TreeNodeBase)node.Nodes[nodeIdx], inQuestionIdx);
                if (questionToSync != null)
                {
                    isFound = true;
                    foundQuestionNode = questionToSync;
                }
                nodeIdx++;
            }

            return foundQuestionNode;
        }

        /// <summary>
        /// Same depth-first order as FindQuestionNode. resultPage is overwritten by each child's
        /// result, but the loop stops at the first non-null one, so the result is the first match
        /// or null.
        /// </summary>
        private PageTreeNode FindPageNode(TreeNodeBase node, int inPageIdx)
        {
            bool isFound = false;
            PageTreeNode resultPage = null;

            if (node is PageTreeNode)
            {
                PageTreeNode aCandidate = node as PageTreeNode;
                if (inPageIdx == aCandidate.PageIdx)
                {
                    resultPage = aCandidate;
                    isFound = true;
                }
            }

            int nodeIdx = 0;
            while (!isFound && nodeIdx < node.Nodes.Count)
            {
                PageTreeNode aCandidate = FindPageNode((TreeNodeBase)node.Nodes[nodeIdx], inPageIdx);
                isFound = aCandidate != null;
                resultPage = aCandidate;

                nodeIdx++;
            }

            return resultPage;
        }

        /// <summary>
        /// Subscribers get the node's zero-based PageIdx; with no subscribers this does nothing.
        /// </summary>
        private void DoGotoPageIndex(PageTreeNode inPage)
        {
            if (mGoToPageIndex != null)
            {
                mGoToPageIndex(inPage.PageIdx);
            }
        }

        #region Control events

        /// <summary>
        /// A page node goes to itself and a question node goes to its parent page; survey and
        /// chapter nodes are ignored.
        /// </summary>
        private void treeViewSurveyPages_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node is PageTreeNode)
            {
                DoGotoPageIndex(e.Node as PageTreeNode);
            }
            else
                if (e.Node is QuestionTreeNode)
                {
                    DoGotoPageIndex(((QuestionTreeNode)e.Node).ParentPage);
                }
        }

        private void mnuGotoPage_Click(object sender, EventArgs e)
        {
            // The prompt and dialog range are 1-based. Entering 3 calls GotoPageIndexUser(2).
            string prompt = "Page index (1 - " + this.mEngine.PagesCount + "):";

            int? pageIdx = GoToQuestionInSurveyTree.Goto(this.ParentForm, prompt, 1, this.mEngine.PagesCount);
            // A null result or a value of 0 or less is ignored.
            if ((pageIdx != null) && (pageIdx.HasValue) && (pageIdx.Value > 0))
            {
                GotoPageIndexUser(pageIdx.Value - 1);
            }
        }

        private void mnuGotoQuestion_Click(object sender, EventArgs e)
        {
            // The range runs up to the survey's question count. Entering 5 calls
            // SyncQuestionIndex(4), which is compared with each question's mIdx.
            string prompt = "Question index (1 - " + this.mEngine.Survey.Questions.Count + "):";

            int? questionIdx = GoToQuestionInSurveyTree.Goto(this.ParentForm, prompt, 1, this.mEngine.Survey.Questions.Count);
            if ((questionIdx != null) && (questionIdx.HasValue) && (questionIdx.Value > 0))
            {
                SyncQuestionIndex(questionIdx.Value - 1);
            }
        }
        #endregion

        /// <summary>
        /// The argument is the zero-based page index.
        /// </summary>
        public delegate void GotoPageIndexDelegate(int PageIndex);
    }
}
