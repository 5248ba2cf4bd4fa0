using System;
using System.Collections;
using System.Windows.Forms;
using ALVATRA;
using EVVAVEL.OperatorConsole;

namespace STG.CommonControls.UI
{
	/// <summary>
	/// A node of the console's tree: loads its children on demand (CreateInitialList), offers its
	/// context menu commands (verbs) and draws its right pane.
	/// </summary>
	public abstract class SnappyNode : TreeNode
	{
		private bool mHasDummy = false;

		public abstract SnappyNode[] CreateInitialList();
		public abstract bool HasChildren();
		public abstract bool LeaveCustomGUI();
		public abstract void RefreshNode();
		public abstract SnappyNodeVerb[] GetVerbs();
		public abstract Hashtable GetAvailableVerbs();
		public abstract void DoVerb(int inID);

		public virtual string ID
		{
			get { return Text; }
		}

		public virtual eSnappyShowMode ShowMode
		{
			get { return eSnappyShowMode.eList; }
		}

		public virtual bool DisplayNodeGUI
		{
			get { return true; }
		}

		public virtual bool HideChildrenInTree
		{
			get { return false; }
		}

		protected virtual eNewMenuItems? NewMenuItem
		{
			get { return null; }
		}

		/// <summary>True while the children are not loaded yet (a placeholder child stands in for them).</summary>
		public bool HasDummy
		{
			get { return mHasDummy; }
			set { mHasDummy = value; }
		}

		/// <summary>The parent node in the console tree (tree nodes there are all SnappyNodes).</summary>
		public new SnappyNode Parent
		{
			get { return base.Parent as SnappyNode; }
		}

		public SnappyTreeView SnappyTree
		{
			get { return TreeView as SnappyTreeView; }
		}

		public SurveyToGo.ClientAPI.APIProvider STGApiConn
		{
			get { return SnappyTree.TreeApiConn; }
		}

		public ALVATRAProvider ALVATRAConn
		{
			get { return SnappyTree.TreeAlvaTraConn; }
		}

		public virtual Hashtable GetVisibleVerbs()
		{
			return null;
		}

		public virtual void ShowCustomGUI(Panel inPanel)
		{
		}

		public virtual void ShowCustomTab()
		{
		}

		public virtual bool HasTabs()
		{
			return false;
		}

		protected virtual bool KnowTab(TabManager.eTabType inType, object inKey)
		{
			return false;
		}

		protected virtual bool InnerDoNewAction(eNewMenuItems inItem)
		{
			return false;
		}

		public virtual void NodeDoubleClickedPanelMode()
		{
		}

		public virtual void treeView1_AfterLabelEdit(SnappyTreeView inTree, NodeLabelEditEventArgs e)
		{
		}

		/// <summary>The main "New" button's action: this node creates the item, or else the nearest node above it that does.</summary>
		public bool DoNewAction(eNewMenuItems inItem)
		{
			return InnerDoNewAction(inItem) || (Parent != null && Parent.DoNewAction(inItem));
		}

		/// <summary>The item the main "New" button creates while this node is selected.</summary>
		public eNewMenuItems? GetDefaultNewItem()
		{
			return NewMenuItem;
		}

		/// <summary>This node or the nearest node above it of the given type; null when there is none.</summary>
		public SnappyNode GetByType(Type inType)
		{
			TreeNode node = this;
			while (node != null && !inType.IsInstanceOfType(node))
			{
				node = node.Parent;
			}
			return node as SnappyNode;
		}

		/// <summary>The loaded child (or, deep, descendant) of type T with the given ID; null when not loaded.</summary>
		public T FindSubNode<T>(string inID, bool inDeep) where T : SnappyNode
		{
			foreach (TreeNode child in Nodes)
			{
				T found = child as T;
				if (found != null && found.ID == inID)
				{
					return found;
				}
			}
			if (inDeep)
			{
				foreach (TreeNode child in Nodes)
				{
					SnappyNode snappy = child as SnappyNode;
					if (snappy != null)
					{
						T found = snappy.FindSubNode<T>(inID, true);
						if (found != null)
						{
							return found;
						}
					}
				}
			}
			return null;
		}

		public T FindSubNode<T>(eConstantNodesID inID, bool inDeep) where T : SnappyNode
		{
			return FindSubNode<T>(((int)inID).ToString(), inDeep);
		}

		/// <summary>The node that shows the tab of the given type and key: this one or one loaded below it.</summary>
		public TreeNode FindTabNode(TabManager.eTabType inType, object inKey)
		{
			if (KnowTab(inType, inKey))
			{
				return this;
			}
			foreach (TreeNode child in Nodes)
			{
				SnappyNode snappy = child as SnappyNode;
				if (snappy != null)
				{
					TreeNode found = snappy.FindTabNode(inType, inKey);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		/// <summary>Opens the nodes along a saved path of IDs, inPath[inIndex] being this node's ID.</summary>
		public void FindAndOpenFullPath(string[] inPath, int inIndex)
		{
			if (inIndex >= inPath.Length || inPath[inIndex] != ID)
			{
				return;
			}
			if (inIndex + 1 < inPath.Length)
			{
				Expand();
				foreach (TreeNode child in Nodes)
				{
					SnappyNode snappy = child as SnappyNode;
					if (snappy != null && snappy.ID == inPath[inIndex + 1])
					{
						snappy.FindAndOpenFullPath(inPath, inIndex + 1);
						break;
					}
				}
			}
		}
	}
}
