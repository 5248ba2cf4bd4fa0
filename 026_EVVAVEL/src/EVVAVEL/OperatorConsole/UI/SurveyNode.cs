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
	/// One survey of a project.
	/// </summary>
	public class SurveyNode : SnappyNode
	{
		private ISurvey mSurvey;

		public SurveyNode(ISurvey inSurvey)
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

		private enum eVerbs
		{
			Rights = 1,
			ImportResults = 2
		}

		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[2];

		static SurveyNode()
		{
			sVerbCollection[0].ID = (int)eVerbs.Rights;
			sVerbCollection[0].Name = "Survey Rights...";
			sVerbCollection[1].ID = (int)eVerbs.ImportResults;
			sVerbCollection[1].Name = "Import Results...";
		}

		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			Hashtable verbs = new Hashtable();
			foreach (SnappyNodeVerb verb in sVerbCollection)
			{
				verbs.Add(verb.ID, true);
			}
			return verbs;
		}

		public override void DoVerb(int inID)
		{
			try
			{
				if ((eVerbs)inID == eVerbs.Rights)
				{
					Projects.ManageProjectRightsDlg.EditSurveyRights(TreeView, mSurvey);
				}
				else if ((eVerbs)inID == eVerbs.ImportResults)
				{
					ImportResults.DoImport(TreeView, mSurvey);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Exception occurred in SurveyNode::DoVerb()\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
			}
		}
	}
}
