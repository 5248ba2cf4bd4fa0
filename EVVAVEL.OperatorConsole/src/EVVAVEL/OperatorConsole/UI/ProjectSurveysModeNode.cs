/*
 * Lists the surveys of one project that are in one mode. CreateInitialList asks ALVATRAConn for
 * the project's survey records and turns their STGSurveyID values into a survey filter that also
 * excludes deleted surveys. It runs that filter through the tree's API connection and keeps only
 * the surveys whose mode maps to this node's. Each of the three mode nodes runs the whole query on
 * its own.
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
	/// The surveys of a project in one mode (draft, active or closed).
	/// </summary>
	public class ProjectSurveysModeNode : SnappyNode
	{
		private Guid mProjectID;
		/// <summary>
		/// Each found survey's mapped mode is compared with this value. It also supplies the node's
		/// text and ID, so sibling nodes get the IDs "Draft", "Active" and "Closed".
		/// </summary>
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
			// The project's surveys (as the tabulation node finds them) whose mode is this node's.
			SOSurvey[] soSurveys;
			string error;
			// A failed lookup and a project with no surveys both give an empty list, and the error
			// text is not shown.
			if (!ALVATRAConn.GetSOSurveysByProjectID(mProjectID, out soSurveys, out error) || soSurveys.Length == 0)
			{
				return nodes.ToArray();
			}
			ISurveyFilter filter = (ISurveyFilter)SnappyTree.TreeApiConn.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
			filter.Deleted = eFilter.No;
			filter.SurveyIDs = Array.ConvertAll(soSurveys, s => s.STGSurveyID);
			foreach (ISurvey survey in SnappyTree.TreeApiConn.FindSurveys(filter))
			{
				// Draft and Closed map one to one, and any other eSrvMode value falls to Active.
				// Each survey therefore lands in exactly one of the three folders.
				ProjectSurveysMainNode.eProjectSurveysModeNodes mode = survey.Mode == eSrvMode.Draft ? ProjectSurveysMainNode.eProjectSurveysModeNodes.Draft
					: survey.Mode == eSrvMode.Closed ? ProjectSurveysMainNode.eProjectSurveysModeNodes.Closed : ProjectSurveysMainNode.eProjectSurveysModeNodes.Active;
				if (mode == mMode)
				{
					nodes.Add(new SurveyNode(survey));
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
