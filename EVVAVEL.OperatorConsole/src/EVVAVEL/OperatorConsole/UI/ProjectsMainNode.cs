/*
 * Lists one client's projects as a folder with a ProjectNode for each project, in the order
 * ALVATRAConn.GetClientProjects returns them. The client ID given at construction is the only
 * state. The list is fetched again every time CreateInitialList runs, and the folder offers no
 * verbs.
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
	/// A client's projects, one node each.
	/// </summary>
	public class ProjectsMainNode : SnappyNode
	{
		/// <summary>
		/// Set once by the constructor and passed to every project fetch.
		/// </summary>
		private Guid mClientID;

		public ProjectsMainNode(Guid inClientID)
		{
			mClientID = inClientID;
			this.Text = "Projects";
			this.ImageIndex = (int)eImageID.ProjectMain;
			this.SelectedImageIndex = (int)eImageID.ProjectMain;
		}

		public override string ID
		{
			// A fixed ID from eConstantNodesID, the same for every client's projects folder.
			get { return ((int)eConstantNodesID.ProjectsMain).ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			SOProject[] projects;
			string errors;
			// On failure the error text is shown in a message box and an empty list is returned,
			// so the folder shows no projects.
			if (!ALVATRAConn.GetClientProjects(mClientID, out projects, out errors))
			{
				MessageBox.Show("Exception occurred in ProjectsMainNode::CreateInitialList()\n" + errors + "\n", "SurveyToGo Management Console Error");
			}
			else
			{
				foreach (SOProject project in projects)
				{
					nodes.Add(new ProjectNode(project));
				}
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
