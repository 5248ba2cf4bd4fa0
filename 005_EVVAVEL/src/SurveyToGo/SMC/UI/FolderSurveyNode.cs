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

		/// <summary>The survey's default instance (null when it has none).</summary>
		public SurveyToGo.ClientInterface.Instances.IInstance Instance
		{
			get { return mSurvey.GetDefaultInstance(); }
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
			get { return eSnappyShowMode.eCustom; }
		}

		/// <summary>The right pane: the survey's results per surveyor.</summary>
		public override void ShowCustomGUI(Panel inPanel)
		{
			SurveyToGo.SMC.SurveyManager.SurveyorsStatsListView lStats = new SurveyToGo.SMC.SurveyManager.SurveyorsStatsListView(this);
			inPanel.Controls.Add(lStats);
			lStats.Init();
		}

		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override void RefreshNode()
		{
			SnappyTree.IWasRefreshed(this);
		}

		private const int kOperationVerb = 2;

		public override SnappyNodeVerb[] GetVerbs()
		{
			SnappyNodeVerb[] verbs = new SnappyNodeVerb[1];
			verbs[0].ID = kOperationVerb;
			verbs[0].Name = "Operations Console...";
			return verbs;
		}

		public override Hashtable GetAvailableVerbs()
		{
			Hashtable ht = new Hashtable();
			ht.Add(kOperationVerb, true);
			return ht;
		}

		/// <summary>"Operations Console...": the survey's collected data, with the subjects' assigning.</summary>
		public override void DoVerb(int inID)
		{
			if (inID == kOperationVerb)
			{
				EVVAVEL.OperatorConsole.GlobalTabCreatorCommon.Instance.OpenFolderSurveyOperationTab(mSurvey);
			}
		}
	}
}
