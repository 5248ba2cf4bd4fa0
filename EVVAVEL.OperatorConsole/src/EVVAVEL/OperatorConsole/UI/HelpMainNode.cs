/*
 * A fixed tree node labelled Help with the ID "Help". It has no children, returns an empty child
 * list, shows in list mode and offers no verbs.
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
	/// Help and support links.
	/// </summary>
	public class HelpMainNode : SnappyNode
	{
		public HelpMainNode()
		{
			this.Text = "Help";
			this.ImageIndex = (int)eImageID.Help;
			this.SelectedImageIndex = (int)eImageID.Help;
		}

		public override string ID
		{
			get { return "Help"; }
		}

		public override SnappyNode[] CreateInitialList()
		{
			// The array is always empty, which matches HasChildren returning false.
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
			// Null verbs and an empty table of available verbs mean DoVerb never has any work to
			// do.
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
