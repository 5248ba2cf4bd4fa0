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
