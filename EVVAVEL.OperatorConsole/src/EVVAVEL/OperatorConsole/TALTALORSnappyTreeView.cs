/*
 * Builds and drives the console's main navigation tree. DoFill creates a single root node, either
 * a survey-folder root or an organization node wrapping a fresh client root. The Find methods walk
 * down from that client root, using ID caches to locate client, project and survey nodes. Drag and
 * drop moves a survey node between folder nodes: OnItemDrag records the dragged node and starts a
 * move with the tree itself as payload, the drag handlers accept only that payload, and OnDragDrop
 * calls the survey's MoveTo and refreshes both folders. Selecting a node updates the main new-item
 * button.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Lorbenix.CoolTabControl;
using STG.CommonControls.UI;
using SurveyToGo.SMC.UI;
using EVVAVEL.OperatorConsole;


namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// This tree view contains all the available nodes for DCM
    /// </summary>
    public class TALTALORSnappyTreeView : SnappyTreeView
    {
        #region members

        protected OCMainForm mMainForm;
        protected EVVAVEL.OperatorConsole.UI.ClientMainNode mClientMainNode;
        /// <summary>
        /// Survey node being dragged. It is set only while DoDragDrop in OnItemDrag runs and is
        /// cleared afterwards, so OnDragDrop knows which node moved.
        /// </summary>
        private FolderSurveyNode mDraggedSurvey;
        /// <summary>
        /// Organization root, created by DoFill only in Project mode; it stays null until then.
        /// </summary>
        private EVVAVEL.OperatorConsole.UI.OrganizationNode mOrgRootNode;
        /// <summary>
        /// Chooses which root DoFill builds; starts as Project.
        /// </summary>
        private eShowMode mShowMode = eShowMode.Project;

        #endregion

        #region construction/ destruction

        /// <summary>
        /// default contsructor
        /// </summary>
        /// <param name="inMainForm"></param>
        /// <param name="inTabControl"></param>
        /// <param name="inListView"></param>
        /// <param name="inImageList"></param>
        /// <param name="inCustomPanel"></param>
        /// <param name="inTabManager"></param>
        public TALTALORSnappyTreeView(OCMainForm inMainForm, FATabStrip inTabControl, SnappyListView inListView, 
                        ImageList inImageList, Panel inCustomPanel, TabManager inTabManager)
                        : base(inMainForm, inTabControl, inListView, inImageList, inCustomPanel, inTabManager)
        {
            mMainForm = inMainForm;

            RightPaneMode = eRightPaneMode.Panels; 
            
            //selected dragging behaviour
            AllowDrop = true;
        }

        #endregion

        #region properties
        
        /// <summary>
        /// Null until DoFill has run in Project mode.
        /// </summary>
        public SnappyNode RootNode
        {
            get { return mOrgRootNode; }
        }

        public EVVAVEL.OperatorConsole.UI.ClientMainNode ClientMainNode
        {
            get { return mClientMainNode; }
        }

        /// <summary>
        /// Dereferences mOrgRootNode without a check, so this and UsersMainNode need the
        /// organization node to have been built first.
        /// </summary>
        public SubjectStoreMainNode DataListMainNode
        {
            get { return mOrgRootNode.SubjectStoreMainNode; }
        }

        public EVVAVEL.OperatorConsole.UI.UsersAndGroupMainNode UsersMainNode
        {
            get { return mOrgRootNode.UsersAndGroupMainNode; }
        }
        #endregion


        #region public methods

        /// <summary>
        /// Does nothing while the organization node has not been created, such as before DoFill or
        /// in Survey mode.
        /// </summary>
        public void RefreshOrganizationNode()
        {
            if (mOrgRootNode != null)
            {
                mOrgRootNode.RefreshNode();
            }
        }

        /// <summary>
        /// Client nodes are keyed by the GUID's string form, so the lookup passes
        /// inClientID.ToString() to FindSubNode under the client root.
        /// </summary>
        public UI.ClientNode FindClientNode(Guid inClientID)
        {
            return ClientMainNode.FindSubNode<UI.ClientNode>(inClientID.ToString(), true);
        }

        /// <summary>
        /// Resolves the owning client through ClientProjectCache, then descends from the client
        /// node to its ProjectsMain node to the project node keyed by the project GUID string.
        /// Guid.Empty from the cache, or any missing level, yields null.
        /// </summary>
        public UI.ProjectNode FindProjectNode(Guid inProjectID)
        {
            UI.ProjectNode lRetNode = null;
            Guid lClientID = ClientProjectCache.Instance.GetClientIDByProjectID(inProjectID);
            if (lClientID != Guid.Empty)
            {
                UI.ClientNode lClientNode = FindClientNode(lClientID);
                if (lClientNode != null)
                {
                    UI.ProjectsMainNode lProjectMainNode = lClientNode.FindSubNode<UI.ProjectsMainNode>(eConstantNodesID.ProjectsMain, true);
                    if (lProjectMainNode != null)
                    {
                        lRetNode = lProjectMainNode.FindSubNode<UI.ProjectNode>(inProjectID.ToString(), true);
                    }
                }
            }
            return lRetNode;
        }

        /// <summary>
        /// Builds on FindProjectNode: ProjectSurveyCache gives the survey's project, then that
        /// project's ProjectSurveys node is searched in its Draft, Active and Closed mode nodes in
        /// that order, stopping at the first match. A survey found in none of them, or any missing
        /// level, returns null.
        /// </summary>
        public UI.SurveyNode FindSurveyNode(Guid inSurveyID)
        {            
            UI.SurveyNode lRetNode = null;
            Guid lProjectID = ProjectSurveyCache.Instance.GetProjectIDBySurveyID(inSurveyID);
            if (lProjectID != Guid.Empty)
            {
                UI.ProjectNode lProjectNode = FindProjectNode(lProjectID);
                if (lProjectNode != null)
                {
                    UI.ProjectSurveysMainNode lProjectSurveysMainNode = lProjectNode.FindSubNode<UI.ProjectSurveysMainNode>(eConstantNodesID.ProjectSurveys, true);
                    if (lProjectSurveysMainNode != null)
                    {
                        UI.ProjectSurveysModeNode lProjecSurveysMode = null;
                        
                        //try find survey in draft mode
                        lProjecSurveysMode = lProjectSurveysMainNode.FindSubNode<UI.ProjectSurveysModeNode>(UI.ProjectSurveysMainNode.eProjectSurveysModeNodes.Draft.ToString(), true);
                        if (lProjecSurveysMode != null)
                        {
                            lRetNode = lProjecSurveysMode.FindSubNode<UI.SurveyNode>(inSurveyID.ToString(), true);
                        }
                        //try find survey in active mode      
                        if (lRetNode == null)
                        {
                            lProjecSurveysMode = lProjectSurveysMainNode.FindSubNode<UI.ProjectSurveysModeNode>(UI.ProjectSurveysMainNode.eProjectSurveysModeNodes.Active.ToString(), true);
                            if (lProjecSurveysMode != null)
                            {
                                lRetNode = lProjecSurveysMode.FindSubNode<UI.SurveyNode>(inSurveyID.ToString(), true);                                
                            }
                        }
                        //try find survey in closed mode        
                        if (lRetNode == null)
                        {
                            lProjecSurveysMode = lProjectSurveysMainNode.FindSubNode<UI.ProjectSurveysModeNode>(UI.ProjectSurveysMainNode.eProjectSurveysModeNodes.Closed.ToString(), true);
                            if (lProjecSurveysMode != null)
                            {
                                lRetNode = lProjecSurveysMode.FindSubNode<UI.SurveyNode>(inSurveyID.ToString(), true);                                
                            }
                        }
                    }
                }
            }
            return lRetNode;
        }

        #endregion

        #region overriden methods  

        /// <summary>
        /// Build teh tree
        /// </summary>
        /// <param name="outNodeList"></param>
        protected override void DoFill(out SnappyNode[] outNodeList)
        {
            //init client root, all nodes will be placed under it
            mClientMainNode = new UI.ClientMainNode();

            // The client root is recreated on every fill, so later Find calls search the new tree.
            // Exactly one root is added to Nodes and returned in slot 0: the survey-folder root in
            // Survey mode, or the organization node in Project mode.
            outNodeList = new SnappyNode[1];
            if (mShowMode == eShowMode.Survey)
            {
                UI.SurveyFolderMainNode lSurveyFolderNode = new UI.SurveyFolderMainNode(TreeApiConn.RootFolder);
                Nodes.Add(lSurveyFolderNode);
                outNodeList[0] = lSurveyFolderNode;
            }
            else if (mShowMode == eShowMode.Project)
            {
                //build the organization node which contains all the sub nodes
                mOrgRootNode = new UI.OrganizationNode(mClientMainNode , mProvider.Organization);
                Nodes.Add(mOrgRootNode);
                outNodeList[0] = mOrgRootNode;
            }
        }

        /// <summary>
        /// Only FolderSurveyNode items start a drag; other items skip even the base handling.
        /// DoDragDrop blocks until the drop ends, so mDraggedSurvey holds the node for the whole
        /// drag. The tree view itself is the payload, which the drag handlers test for by type.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            FolderSurveyNode lSurveyNode = e.Item as FolderSurveyNode;
            if (lSurveyNode != null)
            {               
                mDraggedSurvey = lSurveyNode;
                base.OnItemDrag(e);
                base.DoDragDrop(this, DragDropEffects.Move);
                mDraggedSurvey = null;
            }
        }

        /// <summary>
        /// Offers a move only when the payload is this tree view type; otherwise Effect is left as
        /// it came, and the drop is not accepted.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(typeof(TALTALORSnappyTreeView)))
            {
                drgevent.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Highlights the folder node under the cursor as the drop target; the event's screen
        /// coordinates are converted to client coordinates for GetNodeAt.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            if (drgevent.Data.GetDataPresent(typeof(TALTALORSnappyTreeView)))
            {
                Point pt = PointToClient(new Point(drgevent.X, drgevent.Y));
                TreeNode lDragToTreeNode = GetNodeAt(pt);
                if (lDragToTreeNode is FoldersMainNode)
                {
                    lDragToTreeNode.TreeView.SelectedNode = lDragToTreeNode;
                }
            }
        }

        /// <summary>
        /// Moves the survey only when the target is a folder node other than its current parent,
        /// using MoveTo with the target's FolderID. Both folders are then refreshed, so the survey
        /// leaves the old list and appears in the new one. A drop on the same folder or on a
        /// non-folder does nothing.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            if (drgevent.Data.GetDataPresent(typeof(TALTALORSnappyTreeView)))
            {
                if (mDraggedSurvey != null)
                {
                    Point pt = PointToClient(new Point(drgevent.X, drgevent.Y));
                    TreeNode lDragToTreeNode = GetNodeAt(pt);
                    if ((lDragToTreeNode is FoldersMainNode) && (lDragToTreeNode != mDraggedSurvey.Parent))
                    {
                        FoldersMainNode lNewParent = lDragToTreeNode as FoldersMainNode;
                        FoldersMainNode lOldParent = mDraggedSurvey.Parent as FoldersMainNode;
                        mDraggedSurvey.Survey.MoveTo(lNewParent.FolderID);
                        lNewParent.RefreshNode();
                        lOldParent.RefreshNode();
                    }
                }
            }
            // Cleared after every drop, matched or not.
            mDraggedSurvey = null;
        }

        /// <summary>
        /// Once NewItemManager is initialized, selecting a SnappyNode switches the main new button
        /// to that node's default new item; earlier selections are ignored.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);            
            SnappyNode lNode = e.Node as SnappyNode;
            if ((lNode != null) && (NewItemManager.Instance.Initialized))
            {
                NewItemManager.Instance.DoMainNewButtonChange(lNode.GetDefaultNewItem());
            }
        }

        #endregion

    }
    
}
