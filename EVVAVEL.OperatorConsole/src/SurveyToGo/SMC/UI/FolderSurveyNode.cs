/*
 * A leaf tree node for one survey that shows the survey's name and exposes its folder, mode and
 * description. It also supplies the statistics of the survey's default instance as text, with a
 * changed flag for each count. Counts are read on first use and cached in the node. A static table
 * keyed by survey ID remembers each survey's latest counts, so a node built after a refresh can
 * compare against the earlier node's. Its right pane is a per-surveyor statistics list, and its
 * single verb opens the survey's operations tab.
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
	/// One survey in a survey folder.
	/// </summary>
	public class FolderSurveyNode : SnappyNode
	{
		private ISurvey mSurvey;

		public FolderSurveyNode(ISurvey inSurvey)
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

		/// <summary>The survey's default instance (null when it has none).</summary>
		public SurveyToGo.ClientInterface.Instances.IInstance Instance
		{
			get { return mSurvey.GetDefaultInstance(); }
		}

		public string NodeName
		{
			get { return Text; }
		}

		/// <summary>The name of the folder that holds the survey.</summary>
		public string Folder
		{
			get { return mSurvey.Parent != null ? mSurvey.Parent.Name : string.Empty; }
		}

		public string SurveyMode
		{
			get { return mSurvey.Mode.ToString(); }
		}

		public string Description
		{
			get { return mSurvey.Description; }
		}

		// The default instance's counts (completed, filtered, in progress, not started), read once a
		// node; the counts last read for each survey, so that a refreshed list tells which changed.
		private const int kCompleted = 0, kFiltered = 1, kInProgress = 2, kNotStarted = 3;
		private static Dictionary<Guid, int[]> sLastCounts = new Dictionary<Guid, int[]>();
		private int[] mCounts;
		private int[] mPreviousCounts;

		private int[] Counts
		{
			get
			{
				// When the survey has no default instance nothing is cached, so each later read
				// asks again and the count properties give empty text.
				if (mCounts == null)
				{
					SurveyToGo.ClientInterface.Instances.IInstance lInstance = Instance;
					if (lInstance == null)
					{
						return null;
					}
					SurveyToGo.ClientInterface.Instances.IInstanceStatistics lStats = lInstance.GetStatistics();
					mCounts = new int[] { lStats.CompletedTotal, lStats.FilteredTotal, lStats.InProgressTotal, lStats.NotStartedTotal };
					// The previous counts are taken before this node's counts replace the table
					// entry; in the other order the node would compare against itself. Example: an
					// earlier node stored Completed 10 and this one reads 12, so
					// IsCompletedChanged is true. The first node of a survey finds no entry and
					// reports no change.
					sLastCounts.TryGetValue(mSurvey.ID, out mPreviousCounts);
					sLastCounts[mSurvey.ID] = mCounts;
				}
				return mCounts;
			}
		}

		private string CountText(int inIndex)
		{
			return Counts == null ? string.Empty : Counts[inIndex].ToString();
		}

		private bool CountChanged(int inIndex)
		{
			// Reading Counts first makes sure mCounts and mPreviousCounts are loaded.
			return Counts != null && mPreviousCounts != null && mPreviousCounts[inIndex] != mCounts[inIndex];
		}

		public string Completed { get { return CountText(kCompleted); } }
		public string Filtered { get { return CountText(kFiltered); } }
		public string InProgress { get { return CountText(kInProgress); } }
		public string NotStarted { get { return CountText(kNotStarted); } }
		public bool IsCompletedChanged { get { return CountChanged(kCompleted); } }
		public bool IsFilteredChanged { get { return CountChanged(kFiltered); } }
		public bool IsInProgressChanged { get { return CountChanged(kInProgress); } }
		public bool IsNotStartedChanged { get { return CountChanged(kNotStarted); } }

		public override string ID
		{
			get { return mSurvey.ID.ToString(); }
		}

		/// <summary>
		/// No children: the list is always empty, matching HasChildren.
		/// </summary>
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
			get { return eSnappyShowMode.eCustom; }
		}

		/// <summary>The right pane: the survey's results per surveyor.</summary>
		public override void ShowCustomGUI(Panel inPanel)
		{
			// The list view is given this node and is added to the panel before Init is called.
			SurveyToGo.SMC.SurveyManager.SurveyorsStatsListView lStats = new SurveyToGo.SMC.SurveyManager.SurveyorsStatsListView(this);
			inPanel.Controls.Add(lStats);
			lStats.Init();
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

		/// <summary>"Operations Console...": the survey's collected data, with the subjects' assigning.</summary>
		public override void DoVerb(int inID)
		{
			// Any other verb ID is ignored.
			if (inID == kOperationVerb)
			{
				EVVAVEL.OperatorConsole.GlobalTabCreatorCommon.Instance.OpenFolderSurveyOperationTab(mSurvey);
			}
		}
	}
}
