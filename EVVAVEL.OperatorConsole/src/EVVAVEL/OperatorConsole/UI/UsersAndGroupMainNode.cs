/*
 * Shows the organisation's users and groups as a folder. Its first child is always a UserMainNode
 * for the organisation's users, followed by one GroupNode for each organisation group. The groups
 * are fetched through STGApiConn each time the list is built, and the folder offers no verbs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ALVATRA;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.SMC.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// The organisation's users and groups.
	/// </summary>
	public class UsersAndGroupMainNode : SnappyNode
	{
		public UsersAndGroupMainNode()
		{
			this.Text = "Users and Groups";
			this.ImageIndex = (int)eImageID.UsersGroups;
			this.SelectedImageIndex = (int)eImageID.UsersGroups;
		}

		public override string ID
		{
			get { return ((int)eConstantNodesID.UsersAndGroups).ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			// Added before the group lookup, so the Users node is present even when the lookup
			// returns null or throws.
			nodes.Add(new UserMainNode("Users", eUserGroupType.Organization));
			try
			{
				string lErrors;
				SurveyToGo.ClientInterface.Security.IGroups lGroups = STGApiConn.UserManager.GetGroups(eUserGroupType.Organization, out lErrors);
				if (lGroups != null)
				{
					List<SnappyNode> lGroupNodes = new List<SnappyNode>();
					foreach (SurveyToGo.ClientInterface.Security.IGroup lGroup in lGroups)
						lGroupNodes.Add(new GroupNode(lGroup));
					// Only the groups are sorted, so the Users node stays first.
					lGroupNodes.Sort();
					nodes.AddRange(lGroupNodes);
				}
			}
			catch (Exception e)
			{
				// An exception drops all the groups, because they are added to the list only after
				// the loop and the sort finish.
				MessageBox.Show("Exception occurred in UsersAndGroupMainNode::CreateInitialList()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}
			return nodes.ToArray();
		}

		public override bool HasChildren()
		{
			return true;
		}

		public override eSnappyShowMode ShowMode
		{
			get { return eSnappyShowMode.eList; }
		}

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override void RefreshNode()
		{
			SnappyTree.IWasRefreshed(this);
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			return null;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable();
		}

		public override void DoVerb(int inID)
		{
		}
	}
}
