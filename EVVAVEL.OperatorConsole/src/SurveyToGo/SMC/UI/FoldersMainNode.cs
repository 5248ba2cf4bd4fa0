/*
 * A tree node for a survey folder whose children are built on demand from the folder. Children
 * come in this order: an optional all-surveys node, a node per sub folder, then a node per survey.
 * Sub folders use this same class, so folders nest to any depth. Its right pane lists those
 * children, and its single verb opens the folder's operations tab.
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

namespace SurveyToGo.SMC.UI
{
	/// <summary>
	/// A survey folder: its sub folders and its surveys.
	/// </summary>
	public class FoldersMainNode : SnappyNode
	{
		/// <summary>
		/// Protected, so derived nodes work on the same folder.
		/// </summary>
		protected IFolder mFolder;

		public FoldersMainNode(IFolder inFolder)
		{
			mFolder = inFolder;
			this.Text = inFolder.Name;
			this.ImageIndex = (int)eImageID.Folder;
			this.SelectedImageIndex = (int)eImageID.OpenFolder;
		}

		public int FolderID
		{
			get { return mFolder.ID; }
		}

		public IFolder Folder
		{
			get { return mFolder; }
		}

		public string NodeName
		{
			get { return Text; }
		}

		public override string ID
		{
			get { return mFolder.ID.ToString(); }
		}

		public override SnappyNode[] CreateInitialList()
		{
			List<SnappyNode> nodes = new List<SnappyNode>();
			// The settings' "Show All folder survey node": the surveys of this folder and of those below it.
			if (EVVAVEL.OperatorConsole.Operations.CommonSettings.ShowAllSurveysNode)
			{
				nodes.Add(new SurveyFolderAllNode(mFolder));
			}
			// Each call asks the folder again, so a later call picks up folders and surveys added
			// since.
			IFolders folders = mFolder.GetFolders();
			for (int i = 0; i < folders.Count; i++)
			{
				nodes.Add(new FoldersMainNode(folders[i]));
			}
			ISurveys surveys = mFolder.GetSurveys();
			for (int i = 0; i < surveys.Count; i++)
			{
				nodes.Add(new FolderSurveyNode(surveys[i]));
			}
			return nodes.ToArray();
		}

		public override bool HasChildren()
		{
			// True for every folder, even an empty one; its contents are read only in
			// CreateInitialList.
			return true;
		}

		public override eSnappyShowMode ShowMode
		{
			get { return eSnappyShowMode.eCustom; }
		}

		/// <summary>The right pane: the folder's list (its sub folders and surveys).</summary>
		public override void ShowCustomGUI(Panel inPanel)
		{
			SurveyToGo.SMC.SurveyManager.SurveyFolderListView lList = new SurveyToGo.SMC.SurveyManager.SurveyFolderListView(SnappyTree.ImageList, SnappyTree, false);
			inPanel.Controls.Add(lList);
			lList.Init();
			// The list is filled from this node's Nodes collection, once Init has run.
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

		/// <summary>"Operations Console...": the folder's collected data, with the subjects' assigning.</summary>
		public override void DoVerb(int inID)
		{
			if (inID == kOperationVerb)
			{
				// Any other verb ID is ignored; the tab is opened for the whole folder, not one
				// survey.
				EVVAVEL.OperatorConsole.GlobalTabCreatorCommon.Instance.OpenFolderOperationTab(mFolder);
			}
		}
	}
}
