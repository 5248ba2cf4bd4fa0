/*
 * Tree node with a fixed text and ID for the organisation's client installations; it has no
 * children, no verbs, and a refresh only reports back to the tree.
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
	/// The field client installations of the organisation.
	/// </summary>
	public class ClientInstallationMainNode : SnappyNode
	{
		public ClientInstallationMainNode()
		{
			this.Text = "Client Installations";
			this.ImageIndex = (int)eImageID.Install;
			this.SelectedImageIndex = (int)eImageID.Install;
		}

		public override string ID
		{
			// A constant text ID.
			get { return "ClientInstallation"; }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();

			// Always an empty list, which agrees with HasChildren returning false.
			return nodes.ToArray();
		}

		public override bool HasChildren()
		{
			return false;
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
			// A refresh only tells the tree it was refreshed.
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
