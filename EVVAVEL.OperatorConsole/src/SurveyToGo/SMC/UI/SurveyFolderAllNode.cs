using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.SMC.UI
{
	/// <summary>
	/// "All Surveys" of a folder (shown when the settings' ShowAllSurveysNode is on): every survey of
	/// the folder and of the folders below it, as the server lists them, with their counts.
	/// </summary>
	public class SurveyFolderAllNode : SnappyNode
	{
		private IFolder mFolder;

		public SurveyFolderAllNode(IFolder inFolder)
		{
			mFolder = inFolder;
			this.Text = "All Surveys";
			this.ImageIndex = (int)eImageID.FolderS;
			this.SelectedImageIndex = (int)eImageID.FolderS;
		}

		public string NodeName
		{
			get { return Text; }
		}

		public override string ID
		{
			get { return "All" + mFolder.ID; }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			Guid[] lSurveyIDs;
			mFolder.GetAllSurveysFolder(out lSurveyIDs);
			foreach (Guid lSurveyID in lSurveyIDs ?? new Guid[0])
			{
				ISurvey lSurvey = STGApiConn.GetSurveyByID(lSurveyID);
				if (lSurvey != null)
				{
					nodes.Add(new FolderSurveyNode(lSurvey));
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
			get { return eSnappyShowMode.eCustom; }
		}

		/// <summary>The right pane: the surveys with their folder and counts.</summary>
		public override void ShowCustomGUI(Panel inPanel)
		{
			SurveyToGo.SMC.SurveyManager.SurveyFolderListView lList = new SurveyToGo.SMC.SurveyManager.SurveyFolderListView(SnappyTree.ImageList, SnappyTree, true);
			inPanel.Controls.Add(lList);
			lList.Init();
			lList.Fill(Nodes);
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
			return new SnappyNodeVerb[0];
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
