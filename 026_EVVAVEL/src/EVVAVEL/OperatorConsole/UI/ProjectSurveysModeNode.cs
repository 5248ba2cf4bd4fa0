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
	/// The surveys of a project in one mode (draft, active or closed).
	/// </summary>
	public class ProjectSurveysModeNode : SnappyNode
	{
		private Guid mProjectID;
		private ProjectSurveysMainNode.eProjectSurveysModeNodes mMode;

		public ProjectSurveysModeNode(Guid inProjectID, ProjectSurveysMainNode.eProjectSurveysModeNodes inMode)
		{
			mProjectID = inProjectID;
			mMode = inMode;
			this.Text = inMode.ToString();
			this.ImageIndex = (int)eImageID.Folder;
			this.SelectedImageIndex = (int)eImageID.OpenFolder;
		}

		public override string ID
		{
			get { return mMode.ToString(); }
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
