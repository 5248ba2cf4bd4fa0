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

namespace SurveyToGo.SMC.UI
{
	/// <summary>
	/// One survey in a survey folder.
	/// </summary>
	public class FolderSurveyNode : SnappyNode
	{
		private ISurvey mSurvey;

		public FolderSurveyNode(ISurvey inSurvey)
		{
			mSurvey = inSurvey;
			this.Text = inSurvey.Name;
			this.ImageIndex = (int)eImageID.Survey;
			this.SelectedImageIndex = (int)eImageID.Survey;
		}

		public ISurvey Survey
		{
			get { return mSurvey; }
		}

		public override string ID
		{
			get { return mSurvey.ID.ToString(); }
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
