/*
 * Shows the organisation's surveyors as a folder of UserNode children sorted by name. It offers
 * verbs to create a surveyor and to refresh the list, and both end in RefreshNode. The New menu's
 * Surveyor item runs the same Create path.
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
	/// The organisation's surveyors.
	/// </summary>
	public class SurveyorsMainNode : SnappyNode
	{
		public SurveyorsMainNode()
		{
			this.Text = "Surveyors";
			this.ImageIndex = (int)eImageID.SurveyorNode;
			this.SelectedImageIndex = (int)eImageID.SurveyorNode;
		}

		public override string ID
		{
			get { return ((int)eConstantNodesID.Users).ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			try
			{
				string lErrors;
				// Only users of the Surveyor group type are fetched. A null result leaves the list
				// empty, and the error text is not shown.
				SurveyToGo.ClientInterface.Security.IUsers lUsers = STGApiConn.UserManager.GetUsers(eUserGroupType.Surveyor, out lErrors);
				if (lUsers != null)
				{
					foreach (SurveyToGo.ClientInterface.Security.IUser lUser in lUsers)
						nodes.Add(new UserNode(lUser));
				}
				// Sorting uses UserNode.CompareTo, which compares names ignoring case in the
				// current culture.
				nodes.Sort();
			}
			catch (Exception e)
			{
				// An exception still returns whatever nodes were built before it, possibly none
				// and possibly unsorted.
				MessageBox.Show("Exception occurred in SurveyorsMainNode::CreateInitialList()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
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

		private enum eVerbs
		{
			Create = 2,
			Refresh = 3
		}

		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[]
		{
			SnappyNodeVerb.Create<eVerbs>("Create a new Surveyor", eVerbs.Create),
			SnappyNodeVerb.Create<eVerbs>("Refresh surveyors List", eVerbs.Refresh)
		};

		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable() { {(int)eVerbs.Create, true}, {(int)eVerbs.Refresh, true} };
		}

		public override void DoVerb(int inID)
		{
			SurveyToGo.ClientInterface.Security.IUser lNewUser;
			// Refresh always rebuilds the list. Create rebuilds it only when the new-user dialog
			// returns true, and the || means the dialog is never opened for Refresh.
			if ((eVerbs)inID == eVerbs.Refresh
				|| ((eVerbs)inID == eVerbs.Create && NewUserDlg.CreateNewUserOrSurvyeorUser(Form.ActiveForm, true, out lNewUser)))
			{
				RefreshNode();
			}
		}

		protected override eNewMenuItems? NewMenuItem
		{
			get { return eNewMenuItems.Surveyor; }
		}

		/// <summary>
		/// Routes the New menu's Surveyor item to the Create verb. It reports the action as handled
		/// whatever the dialog returns.
		/// </summary>
		protected override bool InnerDoNewAction(eNewMenuItems inAction)
		{
			DoVerb((int)eVerbs.Create);
			return true;
		}
	}
}
