/*
 * A tree node for a user group. Its children are UserNodes for the group's users, sorted, and its
 * right pane is an AssignedSurveysListView built for this node. Failures while reading the users
 * or building the pane are caught and shown in a message box instead of being thrown to the tree.
 * CreateAssignedSurveysList is the virtual hook that builds the pane, and ClientGroupNode
 * overrides it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using STG.CommonControls.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// A group of users in the Snappy Tree: its children are the group's users, its right pane
	/// lists the surveys assigned to the group.
	/// </summary>
	public class GroupNode : SnappyNode, System.IComparable
	{
		private IGroup mIGroup;
		private string mNodeID;

		private enum eVerbs
		{
			Refresh = 2
		}

		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[]
		{
			SnappyNodeVerb.Create<eVerbs>("Refresh Group", eVerbs.Refresh)
		};

		public GroupNode(IGroup inIGroup)
		{
			mIGroup = inIGroup;
			// The node ID is the group ID captured at construction, so it stays fixed for the
			// node's lifetime.
			mNodeID = inIGroup.ID;
			this.Text = inIGroup.Name;
			this.ImageIndex = (int)eImageID.GroupNode;
			this.SelectedImageIndex = (int)eImageID.GroupNode;
		}

		public IGroup GetIGroup
		{
			get { return mIGroup; }
		}

		public IInstances AssignedSurveys
		{
			get
			{
				IInstances lInstances = null;
				try
				{
					// Any exception is swallowed and null is returned, so callers must handle a
					// null list.
					lInstances = mIGroup.Assignments.GetAssginedInstances();
				}
				catch {}
				return lInstances;
			}
		}

		public override string ID
		{
			get { return mNodeID; }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> lNodes = new List<SnappyNode>();
			try
			{
				IUsers lUsers = mIGroup.GetUsers();
				if (lUsers != null)
				{
					foreach (IUser lUser in lUsers)
						lNodes.Add(new UserNode(lUser));
				}
				// An exception inside the try still returns the nodes gathered before it, so a
				// partial list can follow the message box.
				lNodes.Sort();
			}
			catch (Exception e)
			{
				MessageBox.Show("Exception occurred in GroupNode::CreateInitialList()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}
			return lNodes.ToArray();
		}

		public override bool HasChildren()
		{
			return true;
		}

		public override eSnappyShowMode ShowMode
		{
			get { return eSnappyShowMode.eCustom; }
		}

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override void ShowCustomGUI(Panel inPanel)
		{
			try
			{
				AssignedSurveysListView lList = CreateAssignedSurveysList();
				inPanel.Controls.Add(lList);
				lList.Init();
			}
			catch (Exception e)
			{
				MessageBox.Show("Exception occurred in GroupNode::ShowCustomGUI()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}
		}

		protected virtual AssignedSurveysListView CreateAssignedSurveysList()
		{
			return new AssignedSurveysListView(this, SnappyTree.ImageList);
		}

		public override void RefreshNode()
		{
			SnappyTree.IWasRefreshed(this);
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable() { {(int)eVerbs.Refresh, true} };
		}

		public override void DoVerb(int inID)
		{
			if ((eVerbs)inID == eVerbs.Refresh)
				RefreshNode();
		}

		public int CompareTo(object obj)
		{
			GroupNode lOther = obj as GroupNode;
			// An argument that is not a GroupNode compares as equal (0). Names compare without
			// case under the current culture, so "admins" and "Admins" tie.
			return lOther == null ? 0 : string.Compare(mIGroup.Name, lOther.mIGroup.Name, StringComparison.CurrentCultureIgnoreCase);
		}
	}

	/// <summary>
	/// A group of a client's users (under a client's users and groups).
	/// </summary>
	public class ClientGroupNode : GroupNode
	{
		public ClientGroupNode(IGroup inIGroup) : base(inIGroup)
		{
		}

		protected override AssignedSurveysListView CreateAssignedSurveysList()
		{
			return new AssignedSurveysListView(this, SnappyTree.ImageList);
		}
	}
}
