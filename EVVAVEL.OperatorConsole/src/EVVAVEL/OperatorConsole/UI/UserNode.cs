/*
 * Shows one user as a leaf node whose right pane is an AssignedSurveysListView of the surveys
 * assigned to that user. Remove, Properties and Refresh all finish by refreshing the parent node,
 * so changes appear in the list that holds the user. Nodes compare by user name, which lets the
 * parent sort them.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using STG.CommonControls.UI;

namespace EVVAVEL.OperatorConsole.UI
{
	/// <summary>
	/// One user of the organisation in the Snappy Tree (a child of UserMainNode); its right pane
	/// lists the surveys assigned to the user.
	/// </summary>
	public class UserNode : SnappyNode, System.IComparable
	{
		private IUser mIUser;
		/// <summary>
		/// Copied from the user's ID at construction, so the node ID stays fixed even if the user
		/// object changes later.
		/// </summary>
		private string mNodeID;

		/// <summary>
		/// Remove starts at 2, so Properties is 3 and Refresh is 4. These are the IDs DoVerb
		/// receives.
		/// </summary>
		private enum eVerbs
		{
			Remove = 2,
			Properties,
			Refresh
		}

		private static SnappyNodeVerb[] sVerbCollection;
		static UserNode()
		{
			sVerbCollection = new System.Collections.Generic.List<SnappyNodeVerb>()
			{
				SnappyNodeVerb.Create<eVerbs>("Remove user", eVerbs.Remove),
				SnappyNodeVerb.Create<eVerbs>("User Properties", eVerbs.Properties),
				SnappyNodeVerb.Create<eVerbs>("Refresh User", eVerbs.Refresh)
			}.ToArray();
		}

		public UserNode(IUser inIUser)
		{
			mIUser = inIUser;
			mNodeID = mIUser.ID;
			this.Text = mIUser.Name;
			this.ImageIndex = (int)eImageID.UserNode;
			this.SelectedImageIndex = (int)eImageID.UserNode;
		}

		public IUser GetIUser
		{
			get { return mIUser; }
		}

		public IInstances AssignedSurveys
		{
			get
			{
				// Any exception while reading the assignments gives null, so callers must handle a
				// null result.
				IInstances lInstances = null;
				try
				{
					lInstances = mIUser.Assignments.GetAssginedInstances();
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
			return null;
		}

		public override bool HasChildren()
		{
			return false;
		}

		public override eSnappyShowMode ShowMode
		{
			get { return eSnappyShowMode.eCustom; }
		}

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override bool DisplayNodeGUI
		{
			get { return true; }
		}

		public override void ShowCustomGUI(Panel inPanel)
		{
			try
			{
				// The list is added to the panel first and initialised afterwards. A failure shows
				// a message and leaves whatever was already added.
				AssignedSurveysListView lList = new AssignedSurveysListView(this, SnappyTree.ImageList);
				inPanel.Controls.Add(lList);
				lList.Init();
			}
			catch (Exception e)
			{
				MessageBox.Show("Exception occurred in UserNode::ShowCustomGUI()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}
		}

		public override void RefreshNode()
		{
			// Refreshes the parent instead of this node. With no parent, nothing happens.
			if (Parent != null)
				Parent.RefreshNode();
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable()
			{
				{(int)eVerbs.Remove, true},
				{(int)eVerbs.Properties, true},
				{(int)eVerbs.Refresh, true},
			};
		}

		public override void DoVerb(int inID)
		{
			try
			{
				switch ((eVerbs)inID)
				{
					case eVerbs.Remove:
						if (VerbRemove())
							RefreshNode();
						break;
					case eVerbs.Properties:
						if (UserPropsDlg.EditUser(Form.ActiveForm, mIUser, SnappyTree.TreeApiConn.UserManager))
						{
							// The node text was copied from the name only at construction, so it
							// is set again after an edit.
							this.Text = mIUser.Name;
							RefreshNode();
						}
						break;
					case eVerbs.Refresh:
						RefreshNode();
						break;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("Exception occurred in UserNode::DoVerb()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
			}
		}

		private bool VerbRemove()
		{
			bool lDeleted = false;
			string lError = string.Empty;
			// Answering No skips the server call. lError then stays empty, no message appears and
			// false is returned.
			if (MessageBox.Show("Are you sure you want to remove the user " + mIUser.Name + "?", "User Remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				lDeleted = SnappyTree.TreeApiConn.UserManager.DeleteUser(mIUser.ID, mIUser.ExtRefNum, out lError);
			}
			if (!string.IsNullOrEmpty(lError))
			{
				MessageBox.Show(lError, "SurveyToGo Management Console Error");
			}
			return lDeleted;
		}

		public int CompareTo(object obj)
		{
			UserNode lOther = obj as UserNode;
			// Anything that is not a UserNode, including null, compares as equal.
			return lOther == null ? 0 : string.Compare(mIUser.Name, lOther.mIUser.Name, StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
