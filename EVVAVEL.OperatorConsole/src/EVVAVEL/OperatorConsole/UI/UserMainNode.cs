using System;
using System.Collections;
using System.Windows.Forms;

using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// This snappy node represents a category of Users
	/// </summary>
	public class UserMainNode : SnappyNode
	{
		/// <summary>
		/// Static and shared by every instance, so GetVerbs hands out the same array to all nodes;
		/// changing an element changes it for every node.
		/// </summary>
		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[2];
		
		// Data members
		private SurveyToGo.ClientInterface.Security.IUsers		mUsers;
		private SurveyToGo.ClientInterface.eUserGroupType		mUsersType;

		static UserMainNode()
		{
			// Assigning through the index mutates the array elements in place, which only works if
			// SnappyNodeVerb is a struct; with a class these elements would be null.
			sVerbCollection[0].ID = (int)eVerbs.Create;
			sVerbCollection[0].Name = "Create a new User";
			sVerbCollection[1].ID = (int)eVerbs.Refresh;
			sVerbCollection[1].Name = "Refresh users List";
		}

		// Private properties
		private SurveyToGo.ClientInterface.Security.IUsers Users
		{
			get
			{
				try
				{
					// The list is fetched once and cached; RefreshNode clears it so the next read
					// fetches again. The error text from the server is ignored.
					if(mUsers == null)
					{
						string	errStr;
						mUsers = this.SnappyTree.TreeApiConn.UserManager.GetUsers(mUsersType, out errStr);
					}
				}
				catch(Exception exp)
				{
					// A failure is reported and swallowed, so callers get null (or the previous
					// list) and must check for it.
					MessageBox.Show("Exception occurred in UserMainNode::Users\n" +
						exp.Message + "\n",
						"SurveyToGo Management Console Error");
				}
				return mUsers;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="nodeText">Node text to be displayed</param>
		/// <param name="inUsersType">Users category</param>
		public UserMainNode(string nodeText, eUserGroupType inUsersType)
		{
			mUsersType = inUsersType;
			this.Text = nodeText;
			this.ImageIndex = (int)eEntityImageIndex.Users;
			this.SelectedImageIndex = (int)eEntityImageIndex.Users;
		}

		/// <summary>
		/// Creates the initial list of children
		/// </summary>
		/// <returns>Child nodes as an array of SnappyNode</returns>
		public override SnappyNode[] CreateInitialList()
		{
			// Get a reference to the node list
            ArrayList nodesList = new ArrayList();
			// The prepared list
			SnappyNode[] childrenList = new SnappyNode[0];

			try
			{
				// Each read of Users may go to the server while the cache is null, so the result
				// is checked before iterating.
				if(Users != null)
				{
					foreach(SurveyToGo.ClientInterface.Security.IUser oneUser in Users)
					{
						nodesList.Add(new UserNode(oneUser));
					}
				}

				// Put the ArrayList elements into the array
				childrenList = (SnappyNode[])nodesList.ToArray(typeof(SnappyNode));
				// Sort the list
				Array.Sort(childrenList);
			}
			catch(Exception exp)
			{
				// On failure an empty array, or the unsorted one if only sorting failed, is
				// returned.
				MessageBox.Show("Exception occurred in UserMainNode::CreateInitialList()\n" +
					exp.Message + "\n",
					"SurveyToGo Management Console Error");
			}
			return childrenList;
		}

		/// <summary>
		/// Indicates whether this node has children
		/// </summary>
		/// <returns>true/false</returns>
		public override bool HasChildren()
		{
			bool hasChild = false;

			try
			{
				if(Users != null)
				{
					hasChild = (Users.Count != 0);
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show("Exception occurred in UserMainNode::HasChildren()\n" +
					exp.Message + "\n",
					"SurveyToGo Management Console Error");
			}
			return hasChild;
		}

		public override eSnappyShowMode ShowMode
		{
			get{ return eSnappyShowMode.eList; }
		}

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override void RefreshNode()
		{
			// Dropping the cache is what forces a reload; the parent refresh then rebuilds the
			// visible children.
			mUsers	= null;

			// Automatically refresh the parent too
			if(this.Parent != null)
				this.Parent.RefreshNode();
		}

		/// <summary>
		/// Gets a value indicating whether to display the node GUI or a customized GUI
		/// </summary>
		public override bool DisplayNodeGUI
		{
			get{ return true; }
		}

		/// <summary>
		/// Get a collection of verbs implemented by this node
		/// </summary>
		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		/// <summary>
		/// Gets a list of available verb IDs, which are relevant for the current node selection
		/// </summary>
        public override Hashtable GetAvailableVerbs()
		{
            Hashtable availableverbs = new Hashtable();
            // Both verbs are always offered, whatever the selection or group type.
            availableverbs.Add((int)eVerbs.Create,true);
            availableverbs.Add((int)eVerbs.Refresh,true);
            return availableverbs;
		}

		public override void DoVerb(int inID)
		{
			try
			{
				// Unknown IDs fall through the switch and do nothing.
				switch((eVerbs)inID)
				{
					case eVerbs.Create:
						CreateNewUser();
						break;
					case eVerbs.Refresh:
						RefreshNode();
						break;
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show("Exception occurred in UserMainNode::DoVerb()\n" +
					exp.Message + "\n",
					"SurveyToGo Management Console Error");
			}
		}

		/// <summary>
		/// Performs new menu action
		/// </summary>
		/// <param name="inAction">The selected menu item from the list of available New ... menu items</param>
		/// <returns>true if a sub node was created, false otherwise</returns>
		protected override bool InnerDoNewAction(STG.CommonControls.UI.eNewMenuItems inAction)
		{
			bool retVal = false;
			// Surveyor groups accept only NewSurveyor and all other groups only NewUser, matching
			// the item offered by NewMenuItem; any other combination returns false.
			if((inAction == eNewMenuItems.User) && (mUsersType != eUserGroupType.Surveyor))
			{
				CreateNewUser();
				retVal = true;
			}
			else if((inAction == eNewMenuItems.Surveyor) && (mUsersType == eUserGroupType.Surveyor))
			{
				CreateNewUser();
				retVal = true;
			}
			return retVal;
		}

		protected override eNewMenuItems? NewMenuItem
		{
			get
			{
				eNewMenuItems retVal;
				retVal = eNewMenuItems.User;
				if(mUsersType == eUserGroupType.Surveyor)
				{
					retVal = eNewMenuItems.Surveyor;
				}
				return retVal;
			}
		}

		#region ISnappySTGNode Members


		public override string ID
		{
			get
			{
				// Every instance returns the same ID whatever its group type, so nodes for
				// different groups are not told apart by it.
				return STG.CommonControls.UI.eConstantNodesID.Users.ToString();
			}
		}

		#endregion

		#region Private methods

		private void CreateNewUser()
		{
			IUser newUser;

			// The list is refreshed only when the dialog reports a new account; the returned user
			// itself is not used here.
			if(NewUserDlg.CreateNewUserOrSurvyeorUser(
				Form.ActiveForm,
				(mUsersType == eUserGroupType.Surveyor),
				out newUser))
			{
				// The user collection is changed so mark it for refresh
				this.RefreshNode();
			}
		}

		#endregion

		/// <summary>
		/// These values are the verb IDs stored in sVerbCollection and passed back to DoVerb.
		/// </summary>
		private enum eVerbs : int
		{
			Create = 2,
			Refresh = 3,
		}
	}
}
