/*
 * Shows sub-stores as a tree in which each node owns one subject list view, and only the selected
 * node's list is visible and docked to fill. Init stores the engine, sub-stores, mode and
 * assigned-subject table, then Rebuild creates the nodes and pairs each one with a list view by
 * position. Selecting a node hides every list and then shows the selected one, filling it on first
 * display from the engine and assigned table held by the tree. Node icons follow each list's
 * assignment totals, and CollectChanges and GetLinks walk every node to gather pending assignments
 * or a text list of links.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.Assigner;

using SurveyToGo.SurveyModel;
namespace SurveyToGo.Builder.Assigning
{
	/// <summary>
	/// Summary description for Assigner.
	/// </summary>
	public class TreeViewSubStores : System.Windows.Forms.TreeView
	{
		private System.Windows.Forms.ImageList imgListSubStores;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The order here matters, because Rebuild pairs sub-store i with list view i + 2.
		/// </summary>
		protected STGSubStore[] mSubStores;
		protected SurveyEngine mEngine;
		protected bool mSelectionMode;
		private ContextMenu ctxtMenu;
		private MenuItem mitShowLinks;
		protected Hashtable mAssignedSubjects;

        public Hashtable AssignedSubjects
        {
            get { return mAssignedSubjects; }
            set { }
        }

		public SurveyEngine Engine
		{
			get{return mEngine;}
		}

	    public decimal InstanceID
		{
            get { return mEngine.InstanceID; }
		}

		public STGSubStore SelectedSubStore
		{
			get{return mSelectedSubStore;}
		}

        protected STGSubStore mSelectedSubStore = new STGSubStore();
        protected bool mSendAfterSelect = true;
		/// <summary>
		/// The designer builds the image list and context menu, which are then attached to the tree
		/// and wired to their handlers.
		/// </summary>
		public TreeViewSubStores()
		{
			InitializeComponent();
			ImageList = imgListSubStores;
			ContextMenu = ctxtMenu;
			ctxtMenu.Popup += ctxtMenu_Popup;
			mitShowLinks.Click += mitShowLinks_Click;
		}

		/// <summary>
		/// Must run before the tree is used, because Rebuild and later ShowList read the fields set
		/// here.
		/// </summary>
		public void Init(STGSubStore[] inSubStores, SurveyToGo.SurveyModel.SurveyEngine inEngine, ListViewSubjects[] inListViews, bool inSelectionMode, Hashtable inAssignedSubjects)
		{
			mEngine = inEngine;
			mSubStores = inSubStores;
			mSelectionMode = inSelectionMode;
			mAssignedSubjects = inAssignedSubjects;
			Rebuild(inListViews);
		}

		public void Rebuild( ListViewSubjects[] inListViews)
		{
			// Clearing first keeps repeated rebuilds from duplicating nodes.
			Nodes.Clear();

			// Outside selection mode, two nodes with blank sub-stores use list views 0 and 1 and
			// fixed icons 4 and 3. The totals handler never replaces these icons, because it only
			// changes icons below 3.
			if (!mSelectionMode)
			{
                STGSubStore lAllExecutes = new STGSubStore();
                lAllExecutes.Name = "Anonymous Executes";
                Nodes.Add(new SubStoreNode(lAllExecutes, inListViews[0]));
                Nodes[0].ImageIndex = 4;
                Nodes[0].SelectedImageIndex = 4;

                STGSubStore lAll = new STGSubStore();
                lAll.Name = "Non-Store Subjects";
                Nodes.Add(new SubStoreNode(lAll, inListViews[1]));
                Nodes[1].ImageIndex = 3;
                Nodes[1].SelectedImageIndex = 3;
			}

            // Sub-store nodes take list views from index 2 on even in selection mode, so
            // inListViews needs at least mSubStores.Length + 2 entries; with three stores, store 2
            // uses inListViews[4].
            int i = 0;
            SubStoreNode[] storeNodes = new SubStoreNode[mSubStores.Length];
            foreach (STGSubStore lSubStore in mSubStores)
            {
                storeNodes[i] = new SubStoreNode(lSubStore, inListViews[i + 2]);
                i += 1;
            }
            Nodes.AddRange(storeNodes);

            ExpandAll();
            // Setting the first node as selected raises OnAfterSelect, which shows its list.
            if (Nodes.Count > 0)
            {
                SelectedNode = (SubStoreNode)Nodes[0];
            }
		}

		public void ToggleAllSelections(bool inSelect)
		{
			if (SelectedNode != null)
			{
				SelectedNode.ToggleAllSelections(inSelect);
			}
		}

		/// <summary>
		/// Every list is hidden and undocked before the selected one is shown, so only one list
		/// fills the area at a time.
		/// </summary>
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			foreach (SubStoreNode lNode in Nodes)
			{
				lNode.HideList();
			}
			SelectedNode.ShowList();
			base.OnAfterSelect (e);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TreeViewSubStores));
			this.imgListSubStores = new System.Windows.Forms.ImageList(this.components);
			this.ctxtMenu = new System.Windows.Forms.ContextMenu();
			this.mitShowLinks = new System.Windows.Forms.MenuItem();
			// 
			// imgListSubStores
			// 
			this.imgListSubStores.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgListSubStores.ImageSize = new System.Drawing.Size(16, 16);
			this.imgListSubStores.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSubStores.ImageStream")));
			this.imgListSubStores.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ctxtMenu
			// 
			this.ctxtMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mitShowLinks});
			// 
			// mitShowLinks
			// 
			this.mitShowLinks.Index = 0;
			this.mitShowLinks.Text = "Show links list";

		}
		#endregion

		/// <summary>
		/// Each node appends to the same lists, so ioAdded and ioStoreNames grow in step and stay
		/// index-aligned.
		/// </summary>
		public void CollectChanges(ArrayList ioAdded, ArrayList ioRemoved, ArrayList ioStoreNames)
		{
			foreach (SubStoreNode lNode in Nodes)
			{
				lNode.CollectChanges(ioAdded, ioRemoved, ioStoreNames);
			}
		}
		
		private void mitShowLinks_Click(object sender, System.EventArgs e)
		{
			if (this.SelectedNode != null)
			{
				string lLinks = GetLinks(SelectedNode);
				LinksListDlg lLinksList = new LinksListDlg(lLinks);
				lLinksList.ShowDialog();
			}
		}

	    public string GetLinks()
		{
            StringBuilder lBuilder = new StringBuilder();
			foreach (SubStoreNode lNode in Nodes)
			{
				lBuilder.Append("Links for subjects in " + lNode.SubStore.Name + ":\r\n");
				lBuilder.Append(GetLinks(lNode) + "\n\n");
			}
			return lBuilder.ToString();			
		}
		public string GetLinks(SubStoreNode inSubStoreNode)
		{
			// Each line holds the user name, the unique value in brackets, then the link,
			// separated by tabs.
			string lFormat = "{0}\t[{1}]:\t\t{2}\r\n";
			string lSkeleton = ListViewSubjects.GenerateLinkFormat(mEngine);
			// This only presizes the builder: for example, 5 items with a 40-character skeleton
			// reserve 400 characters.
			StringBuilder lLinksBuilder = new StringBuilder(inSubStoreNode.ListView.Items.Count * lSkeleton.Length * 2);
			string lTempLink = string.Empty;
			foreach(SubjectItem lItem in inSubStoreNode.ListView.Items)
			{
				// Items whose Ticket property is empty get no line; otherwise the skeleton is used
				// as a format string with the Ticket value in {0}.
				if (lItem.Ticket != string.Empty)
				{
                    lTempLink = string.Format(lSkeleton, lItem.Ticket);
					lLinksBuilder.AppendFormat(lFormat, lItem.UserName, lItem.UserUnique, lTempLink);
				}
			}
			return lLinksBuilder.ToString();
		}

		/// <summary>
		/// Hides the base property so callers get a SubStoreNode, or null when nothing is selected
		/// or the selected node is of another type.
		/// </summary>
		public SubStoreNode SelectedNode
		{
			get {return base.SelectedNode as SubStoreNode;}
			set { base.SelectedNode = value; }
		}

		/// <summary>
		/// The links menu item appears only when a node is selected.
		/// </summary>
		private void ctxtMenu_Popup(object sender, System.EventArgs e)
		{
			mitShowLinks.Visible = (SelectedNode != null);
		}
	}
	/// <summary>
	/// Tree node that binds one sub-store to the list view showing its subjects; the node's icon
	/// follows that list's assignment totals.
	/// </summary>
	public class SubStoreNode : System.Windows.Forms.TreeNode
	{
		protected STGSubStore mSubStore;
		protected ListViewSubjects mListViewSubjects;
		protected bool mSelectionMode;

		/// <summary>
		/// Subscribing here makes every later totals change update this node's icon.
		/// </summary>
		public SubStoreNode(STGSubStore inSubStore, ListViewSubjects inListView)
		{
			mSubStore = inSubStore;
			mListViewSubjects = inListView;
			inListView.TotalsChanged+=new ListViewSubjects.TotalsEventHandler(inListView_TotalsChanged);
			UpdateNode();
		}

		public STGSubStore SubStore
		{
			get {return mSubStore;}
			set
			{
				mSubStore = value;
				UpdateNode();
			}
		}

		public int SubjNum
		{
			get 
			{
				if(mListViewSubjects == null)
				{
					return 0;
				}
				return mListViewSubjects.Items.Count;
			}
		}

		public void UpdateNode()
		{
			Text = mSubStore.Name;
		}

		public ListViewSubjects ListView{get{return mListViewSubjects;}}

		/// <summary>
		/// The list is filled from the tree's engine and assigned table only while it is not yet
		/// generated, under a wait cursor, so the node must already sit in a TreeViewSubStores.
		/// </summary>
		public void ShowList()
		{
			mListViewSubjects.Visible = true;
			mListViewSubjects.Dock = System.Windows.Forms.DockStyle.Fill;
			Cursor.Current = Cursors.WaitCursor;
			if (!mListViewSubjects.Generated)
			{
				mListViewSubjects.Init(mSubStore, TreeView.Engine, TreeView.AssignedSubjects);
			}
			Cursor.Current = Cursors.Default;
		}

		public void HideList()
		{
			// Undocking before hiding keeps the hidden list out of the fill layout.
			mListViewSubjects.Dock = System.Windows.Forms.DockStyle.None;
			mListViewSubjects.Visible = false;
		}

		/// <summary>
		/// Gets the tree view.  Not necessary a good idea since this means you can only have one
		/// tree view as a parent.
		/// </summary>
		public TreeViewSubStores TreeView
		{
			get{return (TreeViewSubStores)base.TreeView;}
		}

		public void ToggleAllSelections(bool inSelect)
		{
			if (mListViewSubjects != null)
			{
				// BeginUpdate and EndUpdate hold off redrawing while every item is checked or
				// unchecked.
				mListViewSubjects.BeginUpdate();
				
				foreach (ListViewItem lItem in mListViewSubjects.Items)
				{
					lItem.Checked = inSelect;
				}
				mListViewSubjects.EndUpdate();
			}
		}
		private void inListView_TotalsChanged(int inTotal, int inAssigned)
		{
			// Icons 3 and 4 belong to the two extra nodes and are left alone. Otherwise 0 means
			// all assigned, 1 some and 2 none: 10 total with 4 assigned gives 1, and 0 total with
			// 0 assigned gives 0, because equality is tested first.
			if (ImageIndex < 3)
			{
				if (inAssigned == inTotal)
				{
					ImageIndex = 0;
					SelectedImageIndex = 0;
                }
                else if (inAssigned > 0)
				{
					ImageIndex = 1;
					SelectedImageIndex = 1;
                }
                else
                {
                    ImageIndex = 2;
                    SelectedImageIndex = 2;
                }
            }
        }
		public void CollectChanges(ArrayList ioAdded, ArrayList ioRemoved, ArrayList ioStoreNames)
		{
			// Added items go through a local list so each one can be paired with this node's store
			// name, while removed items go straight into ioRemoved.
			ArrayList lAdded = new ArrayList();
			ListView.CollectChanges(lAdded, ioRemoved);
			foreach ( Object lItem in lAdded )
			{
				ioStoreNames.Add(mSubStore.Name);
				ioAdded.Add(lItem);
			}
		}
	}
}
