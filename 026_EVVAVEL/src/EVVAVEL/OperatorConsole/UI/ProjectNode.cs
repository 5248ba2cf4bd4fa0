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
	/// One project: its surveys.
	/// </summary>
	public class ProjectNode : SnappyNode
	{
		private SOProject mProject;

		private enum eVerbs
		{
			Operation = 2
		}

		private static readonly SnappyNodeVerb[] sVerbCollection = CreateVerbs();

		private static SnappyNodeVerb[] CreateVerbs()
		{
			SnappyNodeVerb[] verbs = new SnappyNodeVerb[1];
			verbs[0].ID = (int)eVerbs.Operation;
			verbs[0].Name = "Operations Console...";
			return verbs;
		}

		public ProjectNode(SOProject inProject)
		{
			mProject = inProject;
			this.Text = inProject.ProjectName;
			this.ImageIndex = (int)eImageID.ProjectNode;
			this.SelectedImageIndex = (int)eImageID.ProjectNode;
		}

		public SOProject Project
		{
			get { return mProject; }
		}

		public override string ID
		{
			get { return mProject.ID.ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			nodes.Add(new ProjectSurveysMainNode(mProject.ID));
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
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			Hashtable ht = new Hashtable();
			ht.Add((int)eVerbs.Operation, true);
			return ht;
		}

		public override void DoVerb(int inID)
		{
			try
			{
				switch ((eVerbs)inID)
				{
					case eVerbs.Operation:
						// The project's collected data: the filter panel above the results grid.
						GlobalTabCreatorCommon.Instance.OpenProjectOperationTab(mProject);
						break;
				}
			}
			catch (Exception excp)
			{
				MessageBox.Show("Exception occurred in Project Node::DoVerb()\n" + excp.Message + "\n", "SurveyToGo Management Console Error");
			}
		}
	}
}
