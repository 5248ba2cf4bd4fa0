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
			nodes.Add(new TabulationDataNode(mProject, this));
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
