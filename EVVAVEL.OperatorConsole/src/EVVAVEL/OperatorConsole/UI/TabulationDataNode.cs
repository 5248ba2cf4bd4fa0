/*
 * Represents a project's tabulation entry in the operator console tree. It has no children and no
 * verbs, and shows its content in a custom tab opened with the project's ID and name. KnowTab
 * recognises that tab by its type and the project ID. RefreshNode hands the refresh to the owning
 * project node. GetSurveys looks up the project's surveys on the server and then loads the
 * matching non-deleted surveys through the tree's API connection.
 */
using System;
using System.Collections;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;
using EVVAVEL.OperatorConsole;
using static EVVAVEL.OperatorConsole.TabManager;

namespace EVVAVEL.OperatorConsole.UI
{
	public class TabulationDataNode : SnappyNode, IComparable
	{
		/// <summary>
		/// Its ID is the key of the tabulation tab and its name is the tab title.
		/// </summary>
		private ALVATRA.SOProject mProject;
        private ProjectNode mProjectNode;

		public string Name
		{
			get { return "Tabulation"; }
		}

        public override string ID
        {
            get
            {
				// The value is a fixed constant, so every tabulation node reports the same ID
				// whatever its project.
				return eConstantNodesID.TabulationData.ToString();
            }
        }

		static TabulationDataNode()
		{
		}
		public TabulationDataNode(ALVATRA.SOProject inProject, ProjectNode inProjectNode)
		{
			mProject = inProject;
			mProjectNode = inProjectNode;

			Text = "Tabulation";
			ImageIndex = 49;
			SelectedImageIndex = 49;
		}

        /// <summary>
        /// Returns null if the server lookup fails; otherwise it returns the result of FindSurveys.
        /// </summary>
        private SurveyToGo.ClientInterface.Surveys.ISurveys GetSurveys()
        {
            SurveyToGo.ClientInterface.Surveys.ISurveys lSurveys = null;

            // Fetch the surveys from the server
            ALVATRA.SOSurvey[] lSurveyArray;
            String lErrorMessage = String.Empty;
            bool lSuccess = ALVATRAConn.GetSOSurveysByProjectID(mProject.ID, out lSurveyArray, out lErrorMessage);
            if (lSuccess)
            {
                // Populate a list with the ClienInterface-IDs of the Surveys
                System.Collections.Generic.List<Guid> lSurveyIDs = new System.Collections.Generic.List<Guid>();
                for (int lCounter = 0; lCounter < lSurveyArray.Length; lCounter++)
                {
                    lSurveyIDs.Add(lSurveyArray[lCounter].STGSurveyID);
                }

                // Create a filter
                ISurveyFilter lSurveyFilter = (ISurveyFilter)SnappyTree.TreeApiConn.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
                lSurveyFilter.Deleted = SurveyToGo.ClientInterface.eFilter.No;
                lSurveyFilter.SurveyIDs = lSurveyIDs.ToArray();

                // Load the surveys from the database
                lSurveys = SnappyTree.TreeApiConn.FindSurveys(lSurveyFilter);
            }

            return lSurveys;
        }

		public override SnappyNode[] CreateInitialList()
		{
			return null;
		}
		
		public override bool HasChildren()
		{
			return false;
		}

		public override eSnappyShowMode ShowMode
		{
			get
			{
				return eSnappyShowMode.eCustom;
			}
		}
	
		public override bool LeaveCustomGUI()
		{
			return true;
		}

		public override bool DisplayNodeGUI
		{
			get
			{
				return true;
			}
		}

		public override void ShowCustomTab()
		{
			GlobalTabCreator.Instance.OpenTabulationDataTab(mProject.ID, mProject.ProjectName);
		}

		#region KnowTab
		protected override bool KnowTab(eTabType inType, object inKey)
		{
			// The type check on the key runs before the cast, so a key that is not a Guid gives
			// false instead of an exception.
			return (inType == eTabType.TABULATION_DATA && inKey is Guid && (Guid)inKey == mProject.ID);
		}
		#endregion

		public override bool HasTabs()
		{
			return true;
		}

		public override void RefreshNode()
		{
			// The parent node is refreshed first, and only then is the tree told that this node
			// was refreshed.
			this.mProjectNode.RefreshNode();
			SnappyTree.IWasRefreshed(this);
		}
		private enum eVerbs
		{
			empty = 2
		}

		private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[0];
		public override SnappyNodeVerb[] GetVerbs()
		{
			return sVerbCollection;
		}

		public override Hashtable GetAvailableVerbs()
		{
			return new Hashtable();
		}

		public override void DoVerb(int inID)
		{
		}

		public int CompareTo(object obj)
		{
			// Returns 0 for any object, so these nodes always compare as equal when sorted.
			return 0;
		}
	}
}
