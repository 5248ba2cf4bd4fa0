/*
 * Shows a project's surveys as a fixed folder with one mode node per eProjectSurveysModeNodes
 * value. Each child gets the project ID and its mode, and looks up its own surveys when it is
 * expanded. The folder itself offers no verbs.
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
	/// A project's surveys, grouped by their mode (draft, active, closed).
	/// </summary>
	public class ProjectSurveysMainNode : SnappyNode
	{
		/// <summary>
		/// The order of these values sets the order of the child folders, because CreateInitialList
		/// walks them as Enum.GetValues returns them: Draft, Active, Closed.
		/// </summary>
		public enum eProjectSurveysModeNodes
		{
			Draft,
			Active,
			Closed
		}

		private Guid mProjectID;

		public ProjectSurveysMainNode(Guid inProjectID)
		{
			mProjectID = inProjectID;
			this.Text = "Surveys";
			this.ImageIndex = (int)eImageID.Folder;
			this.SelectedImageIndex = (int)eImageID.OpenFolder;
		}

		public override string ID
		{
			// A fixed ID from eConstantNodesID, the same for every project's surveys folder.
			get { return ((int)eConstantNodesID.ProjectSurveys).ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			foreach (eProjectSurveysModeNodes mode in Enum.GetValues(typeof(eProjectSurveysModeNodes)))
			{
				nodes.Add(new ProjectSurveysModeNode(mProjectID, mode));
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

		/// <summary>
		/// There are no verbs: GetVerbs gives null and GetAvailableVerbs an empty table, so DoVerb
		/// has nothing to handle.
		/// </summary>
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
