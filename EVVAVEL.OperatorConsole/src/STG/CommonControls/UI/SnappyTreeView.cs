/*
 * Drives a Windows Forms tree of SnappyNode items. A derived class supplies the roots, children
 * are loaded only when a node is expanded or selected, and the selected node's content is shown in
 * a right-hand panel or as a tab. A node whose children are not loaded yet carries a placeholder
 * child so the expand button appears, and PopulateSnappyTreeView swaps that placeholder for the
 * real children the first time they are needed. Mouse, keyboard and context-menu events are routed
 * to the selected node, which supplies its verbs, its panel and whether it may be left.
 * IWasRefreshed rebuilds one branch while mRefreshing blocks expand and select handling for other
 * nodes, then reopens the paths that were open; those paths can also be exported as NodesPathData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ALVATRA;
using System.Windows.Forms;
using System.Xml.Serialization;
using STG;
using EVVAVEL.OperatorConsole;
using SurveyToGo.Storing;
using STG.CommonControls.UI;
using Lorbenix.CoolTabControl;

namespace STG.CommonControls.UI
{
    /// <summary>
    /// Derived classes supply the root nodes through DoFill. RightPaneMode decides whether
    /// selecting a node fills the right panel or whether double-click and Enter open the node as a
    /// tab.
    /// </summary>
    public abstract class SnappyTreeView : TreeView
    {
        #region -Tree Fill-

        /// <summary>
        /// Called by Fill after the roots are cleared, inside BeginUpdate and EndUpdate. The first
        /// node in the array becomes the selected node, and a null or empty array leaves the tree
        /// empty.
        /// </summary>
        protected abstract void DoFill(out SnappyNode[] inNodeList);

        #endregion //-Tree Fill-

        #region -Display-

        public enum eShowMode { Survey, Project };
        public enum eRightPaneMode { Panels, Tabs }

        /// <summary>
        /// Starts as Project and is changed only through ShowMode, whose setter reloads the tree.
        /// </summary>
        eShowMode mShowMode = eShowMode.Project;
 
        public SnappyNode SelectedSnappy
        {
            get { return SelectedNode as SnappyNode; }
        }
        /// <summary>
        /// Asks the selected node for a node of type T through GetByType. Returns null when nothing
        /// is selected or when the result is not a T, because of the as cast.
        /// </summary>
        public T GetNodeUpFromSelected<T>() where T : SnappyNode
        {
            T nodeUp = null;
            if (SelectedSnappy != null)
            {
                nodeUp = SelectedSnappy.GetByType(typeof(T)) as T;
            }
            return nodeUp;
        }
        public eShowMode ShowMode
        {
            get
            {
                return mShowMode;
            }
            set
            {
                // Reloads only on a real change. Fill dereferences the provider before its try
                // block, so switching modes before the first Fill call throws to the caller
                // instead of showing a message.
                if (mShowMode != value)
                {
                    mShowMode = value;
                    // reload the tree
                    Fill(mProvider);
                }
            }
        }

        /// <summary>
        /// Panel-only setup: no tab strip and no tab manager are passed on.
        /// </summary>
        public SnappyTreeView(Form inParentForm, SnappyListView inListView, ImageList inImageList,
                                Panel inCustomPanel)
            : this(inParentForm, null, inListView, inImageList, inCustomPanel, null)
        {
        }

        public SnappyTreeView(Form inParentForm, FATabStrip inTabControl, SnappyListView inListView, ImageList inImageList,
                Panel inCustomPanel, TabManager inTabManager)
        {
            mParentForm = inParentForm;
            // The menu starts empty and is rebuilt from the selected node's verbs on every popup.
            mnuTreeContextMenu = new ContextMenu();
            mnuTreeContextMenu.Popup += new EventHandler(mnuTreeContextMenu_Popup);
            mTreeImageList = inImageList;
            mCustomPanel = inCustomPanel;
            lvwDefaultView = inListView;
            mRefreshing = false;
            //Storing this objects just for performance (avoid call recursive functions and get them by reference).
            tabControl = inTabControl;
            // A placeholder, so the refresh guards always have a non-null RefreshedNode to call
            // Equals on.
            mRefreshedNode = new DummyNode();
            // Keeps the selected node highlighted while focus is in the right pane.
            HideSelection = false;
            mTabManager = inTabManager;
        }
        #endregion

        #region -Right Pane Mode-
        /// <summary>
        /// Read by the selection, double-click and Enter handlers and by Init. The tab strip is
        /// moved into the panel only if this value is Tabs when Init runs.
        /// </summary>
        private eRightPaneMode mRightPaneMode = eRightPaneMode.Panels;
        public eRightPaneMode RightPaneMode
        {
            get
            {
                return mRightPaneMode;
            }
            set
            {
                mRightPaneMode = value;
            }
        }
        #endregion //-Right Pane Mode-

        public TabManager TabManager
        {
            get
            {
                return mTabManager;
            }
        }


        #region -Refresh-
        /// <summary>
        /// True only inside IWasRefreshed. While it is set, expand and select handling runs only
        /// for RefreshedNode, and mouse presses are ignored.
        /// </summary>
        bool mRefreshing;
        public bool IsRefreshing { get { return mRefreshing; } }

        TreeNode mRefreshedNode = null;

        public SurveyToGo.ClientAPI.APIProvider TreeApiConn
        {
            // Casts the stored ISTGAPI through object, so this throws InvalidCastException for a
            // different implementation and returns null before Fill.
            get { return (SurveyToGo.ClientAPI.APIProvider)(object)mConnection; }
        }

        public ALVATRAProvider TreeAlvaTraConn
        {
            get { return mProvider; }
        }

        /// <summary>
        /// The one node that still expands and selects normally while IsRefreshing is true.
        /// </summary>
        public TreeNode RefreshedNode
        {
            get
            {
                return mRefreshedNode;
            }
            set
            {
                mRefreshedNode = value;
            }
        }

        Form mParentForm;
        public Form ParentForm
        {
            get
            {
                return mParentForm;
            }
        }
        #endregion //- Refresh -

        #region -Overrides-

        /// <summary>
        /// Set on every mouse down from the click count. It is true for the second press of a
        /// double-click and false after a single press, and the expand and collapse overrides read
        /// it.
        /// </summary>
        bool mIsNodeDoubleClick = false;
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {

            // this function is for on-demand population of the tree view
            try
            {
                // During a refresh, events for any node other than RefreshedNode are dropped
                // entirely, including the base call, so the rebuild cannot start population or
                // reach BeforeExpand subscribers.
                if (!mRefreshing || RefreshedNode.Equals(e.Node))
                {
                    // A double-click on a node with tabs opens that node instead, so the expand
                    // that the TreeView performs on double-click is cancelled.
                    if (mIsNodeDoubleClick && ((SnappyNode)e.Node).HasTabs())
                    {
                        //Cancell the expand because node double click performs node mode
                        e.Cancel = true;
                    }
                    else
                    {
                        // Children are loaded before the base call, so the node opens showing its
                        // real children rather than the placeholder.
                        PopulateSnappyTreeView(e.Node);
                        //The base handle the expand event including fire BeforeExpand event to all child controls.
                        base.OnBeforeExpand(e);
                    }                 
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::OnBeforeExpand()\n" + ex.Message + "\n",
                    "SurveyToGo Management Console Error");

            }
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            // Mirrors OnBeforeExpand, so a double-click on a node with tabs neither expands nor
            // collapses it. The base handler still runs and sees the cancelled arguments.
            if (mIsNodeDoubleClick && ((SnappyNode)e.Node).HasTabs())
            {
                //Cancell the collapse because node double click performs node mode
                e.Cancel = true;
            }
            base.OnBeforeCollapse(e);
        }


        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            try
            {
                // ShowNodeGUI runs before the base call, so AfterSelect subscribers find the right
                // pane already filled. In Tabs mode, selection alone shows nothing; tabs open on
                // double-click or Enter.
                if (!mRefreshing || RefreshedNode.Equals(e.Node))
                {
                    //Check if DisplayNodeGUI is set to false, then don't show node GUI
                    if (((SnappyNode)e.Node).DisplayNodeGUI && RightPaneMode == eRightPaneMode.Panels)
                    {
                        ShowNodeGUI(e.Node);
                    }

                    base.OnAfterSelect(e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::OnAfterSelect()\n" + ex.Message + "\n",
                    "SurveyToGo Management Console Error");

            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            mIsNodeDoubleClick = false;
            // While refreshing, the base handler is skipped too, so MouseDown subscribers see no
            // presses.
            if (!mRefreshing)
            {
                // A right press first moves the selection to the node under the pointer, so the
                // popup builds verbs for that node. Over empty space GetNodeAt gives null, the
                // selection is cleared, and the popup then selects the first root.
                mIsNodeDoubleClick = (e.Clicks > 1);
                //d.selected if mouse right button is down, for ContextMenu to work.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    //Show context menu only after the node is selecting 
                    SelectedNode = GetNodeAt(e.X, e.Y);
                }
                base.OnMouseDown(e);
            }

        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Only a node that is already selected can refuse to be left. With no selection the
            // change goes through, and the base handler is not called.
            if (SelectedNode != null)
            {
                //Validate current data and decide is 3Cancel event or leave the GUI.
                if (RightPaneMode == eRightPaneMode.Panels && !((SnappyNode)SelectedNode).LeaveCustomGUI())
                {
                    // In Panels mode, LeaveCustomGUI returning false on the current node cancels
                    // the move and keeps that node's panel, for example when its data does not
                    // validate.
                    e.Cancel = true;
                }
                base.OnBeforeSelect(e);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (SelectedNode != null)
            {
                // In Panels mode the node switches to its full panel mode; in Tabs mode its tab
                // opens. The base call comes last, so DoubleClick subscribers run after the node
                // has reacted.
                SnappyNode snap = (SnappyNode)SelectedNode;
                if (RightPaneMode == eRightPaneMode.Panels)
                {
                    //Display full panel mode and leave the GUI mode.
                    snap.NodeDoubleClickedPanelMode();
                }
                else if (RightPaneMode == eRightPaneMode.Tabs)
                {
                    ShowNodeTab(snap);
                }
                //Call base event after our actions.
                base.OnMouseDoubleClick(e);
            }
        }

        /// <summary>
        /// The rename is handled by the selected node, which receives the tree and the edit
        /// arguments; the base handler is not called.
        /// </summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            if (SelectedNode != null)
            {
                ((SnappyNode)SelectedNode).treeView1_AfterLabelEdit(this, e);
            }
        }

        /// <summary>
        /// Enter acts on the selected node the same way a double-click does, and the base handler
        /// still runs for every key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //NewNodeMode triggered by enter
            if (e.KeyCode == Keys.Return && SelectedNode != null)
            {
                SnappyNode snap = (SnappyNode)SelectedNode;
                if (RightPaneMode == eRightPaneMode.Panels)
                {
                    //Display full panel mode and leave the GUI mode.
                    snap.NodeDoubleClickedPanelMode();
                }
                else if (RightPaneMode == eRightPaneMode.Tabs)
                {
                    ShowNodeTab(snap);
                }

            }
            base.OnKeyDown(e);
        }

        #endregion //-Overrides-

        #region -Events-

        private void mnuTreeContextMenu_Popup(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every popup so the items match the node that is selected at that
                // moment.
                mnuTreeContextMenu.MenuItems.Clear();
                if (SelectedNode != null)
                {
                    SnappyNode snap = (SnappyNode)SelectedNode;
                    SnappyNodeVerb[] verbs = snap.GetVerbs();
                    if (verbs != null)
                    {
                        Hashtable verbList = snap.GetAvailableVerbs();
                        Hashtable visibleList = snap.GetVisibleVerbs();
                        SnappyMenuItem menuItem;
                        foreach (SnappyNodeVerb verb in verbs)
                        {

                            // Each item keeps its verb, so the click handler can read the ID back
                            // from the sender.
                            menuItem = new SnappyMenuItem(verb, new EventHandler(mnuTreeContextMenu_onClick),
                                                            eSnappyMenuItemType.TreeNode);
                            // A verb is enabled only when the available table maps its ID to true,
                            // and a missing ID disables it. Example: if the table holds ID 3 as
                            // true and lacks ID 4, verb 3 is enabled and verb 4 is greyed out.
                            menuItem.Enabled = verbList.ContainsKey(verb.ID) && ((bool)verbList[verb.ID]);
                            // Visibility changes only for IDs found in the visible table. Other
                            // verbs keep the item's default, and a null table leaves every item as
                            // it was created.
                            if (visibleList != null && visibleList.ContainsKey(verb.ID))
                            {
                                menuItem.Visible = (bool)visibleList[verb.ID];
                            }

                            mnuTreeContextMenu.MenuItems.Add(menuItem);
                        }
                    }
                }
                else
                {
                    // With nothing selected the menu stays empty this time, but the first root is
                    // selected for the next popup.
                    if (Nodes.Count > 0)
                    {
                        SelectedNode = Nodes[0];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::mnuContextMenu_Popup()\n" + ex.Message + "\n",
                    "SurveyToGo Management Console Error");
            }
        }

        /// <summary>
        /// Runs the clicked item's verb on the selected node. Because a right press selects the
        /// node under the pointer first, this is normally the node the menu was built for.
        /// </summary>
        private void mnuTreeContextMenu_onClick(object sender, EventArgs e)
        {
            try
            {
                if (SelectedNode != null)
                {
                    ((SnappyNode)SelectedNode).DoVerb(((SnappyMenuItem)sender).SnappyMenuVerb.ID);
                }
                else
                {
                    MessageBox.Show("Exception occurred in SnappyTreeView::mnuTreeContextMenu_onClick()" +
                        "\nReason: Cannot recognize the selected node.\n" ,
                                    "SurveyToGo Management Console Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::mnuTreeContextMenu_onClick()\n" + ex.Message + "\n",
                    "SurveyToGo Management Console Error");
            }
        }

        #endregion //-Events-

        #region -Private Members-

        /// <summary>
        /// Set by Fill from the provider, and exposed as the concrete API type through TreeApiConn.
        /// </summary>
        protected SurveyToGo.ClientInterface.ISTGAPI mConnection = null;
        protected ALVATRAProvider mProvider = null;

        private SnappyListView lvwDefaultView;
        private FATabStrip tabControl;
        private ContextMenu mnuTreeContextMenu;
        private ImageList mTreeImageList;
        private Panel mCustomPanel;

        private TabManager mTabManager;

        #endregion //-Private Members-


        #region -Public Methods-

        /// <summary>
        /// RightPaneMode must be set before this call; only then is the custom panel emptied and
        /// given the tab strip.
        /// </summary>
        public virtual void Init()
        {
            this.Dock = DockStyle.Fill;
            this.ContextMenu = mnuTreeContextMenu;
            this.ImageList = mTreeImageList;
            if (RightPaneMode == eRightPaneMode.Tabs)
            {
                mCustomPanel.Controls.Clear();
                mCustomPanel.Controls.Add(tabControl);
            }
        }

        /// <summary>
        /// Stores the provider and its STGAPI outside the try block, so a null provider throws to
        /// the caller rather than showing a message.
        /// </summary>
        public void Fill(ALVATRAProvider inAPI)
        {
            mConnection = inAPI.STGAPI;
            mProvider = inAPI;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The finally block always calls EndUpdate and restores the cursor, even when
                // DoFill throws.
                Nodes.Clear();
                //
                BeginUpdate();
                SnappyNode[] nodeList = null;
                //Tree fill implemented by derived classes.
                DoFill(out nodeList);
                //
                if (nodeList != null && nodeList.Length > 0)
                {
                    // The returned nodes are not added to Nodes here. Each one is given a
                    // placeholder if it has children and is then expanded, and OnBeforeExpand
                    // replaces the placeholder with real children.
                    for (int i = 0; i < nodeList.Length; i++)
                    {
                        HandleNewNode(nodeList[i]);
                        nodeList[i].Expand();
                    }
                    //Select the first NODE.
                    SelectedNode = nodeList[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Excpetion occurred in SnappyTreeView::Fill() \n" + ex.Message + "\n",
                    "SurveyToGo Management Console Error");

            }
            finally
            {
                EndUpdate();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs at most once per node's placeholder. Only a node with HasDummy set gets its
        /// children built, and the flag is cleared at once, so later expands and selections reuse
        /// the children already in the tree.
        /// </summary>
        private void PopulateSnappyTreeView(TreeNode inNode)
        {

            try
            {
                this.Cursor = Cursors.WaitCursor;
                BeginUpdate();

                if (inNode != null)
                {
                    SnappyNode[] nodeList;
                    SnappyNode snppyNode = (SnappyNode)inNode;

                    // On demeand filling of children
                    if (snppyNode.HasDummy)
                    {
                        // First remove the "dummy" node
                        snppyNode.Nodes.Clear();
                        snppyNode.HasDummy = false;
                        //
                        //CreateInitialList() defines the children to show in tree, snappyNode.HideChildrenInTree defines to not show any children.
                        nodeList = snppyNode.CreateInitialList();
                        foreach (SnappyNode sNode in nodeList)
                        {
                            //Add to Tree nodes.
                            snppyNode.Nodes.Add(sNode);
                            // Each new child gets its own placeholder, so the tree loads one level
                            // per expand.
                            HandleNewNode(sNode);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Exception occurred in SnappyTreeView::PopulateSnappyTreeView()" +
                        "\nReason: Cannot recognize the node to display.\n" ,
                                    "SurveyToGo Management Console Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::PopulateSnappyTreeView()\n" + ex.ToString() + "\n",
                    "SurveyToGo Management Console Error");
            }
            finally
            {
                EndUpdate();
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// There is no catch here, so an exception from ShowCustomTab reaches the double-click or
        /// key handler that called it; only the cursor is restored.
        /// </summary>
        private void ShowNodeTab(SnappyNode inNode)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (inNode != null)
                {
                    inNode.ShowCustomTab();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void ShowNodeGUI(TreeNode inNode)
        {
            try
            {
                if (inNode != null)
                {
                    SnappyNode lSnappy = (SnappyNode)inNode;

                    // Children are loaded first, so the list view shows the node's real children
                    // rather than the placeholder.
                    PopulateSnappyTreeView(inNode);

                    if (lSnappy.ShowMode == eSnappyShowMode.eList)
                    {
                        // In list mode, the shared list view is put into the emptied panel and
                        // filled from the node's children.
                        CustomPanelReset();
                        // Implement the control for the properties in a list view
                        if (inNode.Nodes != null)
                        {
                            mCustomPanel.Controls.Add(lvwDefaultView);
                            lvwDefaultView.Visible = true;
                            lvwDefaultView.Fill(inNode.Nodes);
                        }
                    }
                    else
                    {
                        // In every other mode, the shared list view is emptied and hidden before
                        // the node draws its own controls into the cleared panel.
                        lvwDefaultView.Items.Clear();
                        lvwDefaultView.Visible = false; 
                        CustomPanelReset();
                        // Get the node to place the right pane GUI
                        lSnappy.ShowCustomGUI(mCustomPanel);
                    }

                }
                else
                {
                    MessageBox.Show("Exception occurred in SnappyTreeView::ShowNodeGUI()" +
                        "\nReason: Cannot recognize the node to display.\n" ,
                                    "SurveyToGo Management Console Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::ShowNodeGUI()\n" + ex.Message + "\n",
                    "SurveyToGo Management Console Error");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Removes every control, including the shared list view, and sets the padding to 0 on all
        /// sides so each new pane starts from the same layout.
        /// </summary>
        private void CustomPanelReset()
        {
            mCustomPanel.Controls.Clear();
            mCustomPanel.DockPadding.All = 0;
        }

        /// <summary>
        /// Rebuilds one node's children after its data changed, then reopens what was open.
        /// Example: node 7 expanded, with collapsed child 12 and expanded child 15 holding
        /// collapsed 20, records 7@DBL@12 and 7@DBL@15@DBL@20. After the rebuild, each path is
        /// followed from node 7.
        /// </summary>
        public void IWasRefreshed(SnappyNode inNode)
        {
            List<string> expandedNodesFullPath = new List<string>();
            try
            {
                BeginUpdate();
                if (inNode != null)
                {
                    //Save the list of expanded nodes before regenerate the tree.
                    mRefreshing = true;
                    GetNodesFullPath(inNode, string.Empty, expandedNodesFullPath);

                    //Remove nodes and generate the tree again.
                    inNode.Nodes.Clear();
                    // With the children gone, HandleNewNode adds a fresh placeholder and sets
                    // HasDummy. The following ShowNodeGUI or PopulateSnappyTreeView then builds a
                    // new child list from CreateInitialList.
                    HandleNewNode(inNode);

                    //If there was an update in the list, then show the listview.
                    if (inNode.IsSelected && RightPaneMode == eRightPaneMode.Panels)
                    {
                        ShowNodeGUI(inNode);
                    }
                    if (inNode.IsExpanded)
                    {
                        PopulateSnappyTreeView(inNode);
                    }

                    // Cleared before following the saved paths, so any expand made along them goes
                    // through the normal loading in OnBeforeExpand.
                    mRefreshing = false;

                    foreach (string path in expandedNodesFullPath.ToArray())
                    {
                        FindNodeByPath(inNode, path);
                    }
                }
                else
                {
                    MessageBox.Show("Exception occurred in SnappyTreeView::IWasRefreshed()" +
                        "\nReason: The Changed Node doesn't exists.\n" ,
                                    "SurveyToGo Management Console Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::IWasRefreshed()\n" + ex.Message + "\n",
                "SurveyToGo Management Console Error");
            }
            finally
            {
                // Always set to false to make the tree selections behave properly after jumping to error
                mRefreshing = false;
                EndUpdate();
            }
        }

        //See what class this node is, and attach the correct verbs to it
        //This node will be attached into the tree to show.
        private void HandleNewNode(TreeNode inNode)
        {
            try
            {
                if (inNode != null)
                {
                    SnappyNode snap = (SnappyNode)inNode;
                    // The placeholder is added only to a node with no children yet, so a node that
                    // already has children never gets a second one. HasDummy is set whenever the
                    // node reports children, even when HideChildrenInTree suppresses the
                    // placeholder, so the first PopulateSnappyTreeView still asks for its list.
                    if (snap.HasChildren())
                    {
                        //Option to forbidden items expanding. (Used in OverQuotaWarningNode to support it as a folder chosing only, without expanding.
                        if (!snap.HideChildrenInTree && inNode.Nodes.Count == 0)
                        {
                            inNode.Nodes.Add(new DummyNode());
                        }
                        snap.HasDummy = true;
                    }
                }
                else
                {
                    MessageBox.Show("Exception occurred in SnappyTreeView::HandleNewNode()" +
                        "\nReason: Cannot recognize the node to handle.\n" ,
                                    "SurveyToGo Management Console Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::HandleNewNode()\n" + ex.Message + "\n",
                    "SurveyToGo Management Console Error");
            }
        }

        /// <summary>
        /// Delegates the refresh to the node; failures are shown in a message box instead of being
        /// thrown.
        /// </summary>
        public void UpdateSurveyNode(SnappyNode inNode)
        {
            try
            {
                if (inNode != null)
                {
                    inNode.RefreshNode();
                }
                else
                {
                    MessageBox.Show("Exception occurred in SnappyTreeView::UpdateSurveyNode()" +
                        "\nReason: Cannot recognize the node to handle.\n" ,
                                    "SurveyToGo Management Console Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception occurred in SnappyTreeView::UpdateSurveyNode()\n" + ex.Message + "\n",
                    "SurveyToGo Management Console Error");
            }
        }

        /// <summary>
        /// Searches the roots in order and returns the first match. An exception is swallowed and
        /// yields null.
        /// </summary>
        public TreeNode FindTabNode(TabManager.eTabType inType, object inKey)
        {
            TreeNode foundNode = null;
            try
            {
                foreach (SnappyNode sNode in Nodes)
                {
                    foundNode = sNode.FindTabNode(inType, inKey);
                    if (foundNode != null)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return foundNode;
        }

        /// <summary>
        /// Joins node IDs in saved paths, and FindNodeByPath splits on it, so an ID containing this
        /// text would break into extra segments.
        /// </summary>
        public const string kFullPathSeparetor = "@DBL@";
        /// <summary>
        /// Collects the open state below a root in the same format IWasRefreshed uses, with each
        /// path starting with the root's ID. The root's own IsExpanded is not checked, so its
        /// children are always walked. Any exception yields null.
        /// </summary>
        public TALTALORSerializedState.NodesPathData GetNodesPathData(SnappyNode inRootNode)
        {
            TALTALORSerializedState.NodesPathData fullPath = null;
            try
            {
                List<string> expandedNodesFullPath = new List<string>();
                foreach (SnappyNode sNode in inRootNode.Nodes)
                {
                    GetNodesFullPath(sNode, inRootNode.ID, expandedNodesFullPath);
                }
                fullPath = new TALTALORSerializedState.NodesPathData();
                fullPath.Paths = expandedNodesFullPath.ToArray();
            }
            catch
            {
            }
            return fullPath;
        }

        /// <summary>
        /// Descends through expanded nodes and records a path only for a node that is not expanded,
        /// so each path ends at the first collapsed node on an open branch. The separator is left
        /// out when the prefix is empty: empty plus ID 7 gives 7, and prefix 7 plus ID 12 gives
        /// 7@DBL@12.
        /// </summary>
        private void GetNodesFullPath(SnappyNode inNode, string inPrefix, List<string> ioFullPaths)
        {
            inPrefix = inPrefix + (string.IsNullOrEmpty(inPrefix) ? string.Empty : kFullPathSeparetor) + inNode.ID;
            if (inNode.IsExpanded)
            {
                foreach (SnappyNode sNode in inNode.Nodes)
                {
                    GetNodesFullPath(sNode, inPrefix, ioFullPaths);
                }
            }
            else
            {
                ioFullPaths.Add(inPrefix);
            }
        }

        /// <summary>
        /// Splits a saved path back into IDs, dropping empty segments, and lets the start node
        /// follow them from index 0. Exceptions are swallowed, so one bad path does not stop the
        /// restore loop in IWasRefreshed.
        /// </summary>
        public void FindNodeByPath(SnappyNode inNode, string inPath)
        {
            try
            {
                //Split full path string to array (each title terminated by '@DBL@').
                string[] splitedPath = inPath.Split(new string[] { kFullPathSeparetor }, StringSplitOptions.RemoveEmptyEntries);

                inNode.FindAndOpenFullPath(splitedPath, 0);
            }
            catch
            {
            }

        }

        #endregion //-Public Methods-



    }


    #region -DummyNode-

    //Dummy Node to keep all Nodes in collapsed situation and to show 'expand button' on each Node.    

    class DummyNode : SnappyNode
    {
        /// <summary>
        /// Placeholder child added by HandleNewNode so the TreeView draws an expand button before
        /// the children are loaded; PopulateSnappyTreeView clears it away.
        /// </summary>
        public DummyNode()
        {
            this.Text = "Dummy";
        }

        /// <summary>
        /// A fixed ID; this is the segment a saved path gets if GetNodesFullPath meets a
        /// placeholder.
        /// </summary>
        public override string ID
        {
            get
            {
                return "-1";
            }
        }

        public override SnappyNode[] CreateInitialList()
        {
            return null;
        }

        /// <summary>
        /// Reports no children, so HandleNewNode never gives a placeholder one of its own.
        /// </summary>
        public override bool HasChildren()
        {
            return false;
        }

        public override eSnappyShowMode ShowMode
        {
            get
            {
                return eSnappyShowMode.eList;
            }
        }

        /// <summary>
        /// Always allows leaving, so a selected placeholder never blocks selection in
        /// OnBeforeSelect.
        /// </summary>
        public override bool LeaveCustomGUI()
        {
            return true;
        }

        public override void RefreshNode()
        {
        }

        /// <summary>
        /// A null verb list makes the context menu popup add no items for this node.
        /// </summary>
        public override SnappyNodeVerb[] GetVerbs()
        {
            return null;
        }

        public override Hashtable GetAvailableVerbs()
        {
            return null;
        }

        public override void DoVerb(int ID)
        {
        }
    }

    #endregion //-DummyNode-

}

#region Serialized State objects

namespace TALTALORSerializedState
{
    /// <summary>
    /// Carries the path strings built by GetNodesPathData; the public parameterless constructor
    /// lets XmlSerializer create instances.
    /// </summary>
    public class NodesPathData
    {
        [XmlArray("NodesPathData")]
        [XmlArrayItem("Paths")]
        private string[] mPaths;
        public string[] Paths
        {
            get
            {
                return this.mPaths;
            }
            set
            {
                this.mPaths = value;
            }
        }

        public NodesPathData()
        {
        }
    }
}

#endregion //Serialized State objects
