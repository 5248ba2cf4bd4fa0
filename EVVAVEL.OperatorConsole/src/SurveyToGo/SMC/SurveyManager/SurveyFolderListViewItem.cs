/*
 * Turns one of three node kinds into a list view row and keeps that node as a SnappyNode so the
 * row can pass verb queries and commands on to it. Folder nodes show only their name. Survey nodes
 * fill a row of columns and can colour some of them. Each constructor catches its own exceptions
 * and shows a message box instead of rethrowing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using STG.CommonControls.UI;
using SurveyToGo.SMC.UI;

namespace SurveyToGo.SMC.SurveyManager
{
	public class SurveyFolderListViewItem : ListViewItem
	{
		/// <summary>
		/// Node the row was built from. The verb methods below forward to it.
		/// </summary>
		SnappyNode mSnappyListNode;

		bool mShowDetails = false;

		public SurveyFolderListViewItem(FoldersMainNode inNode,bool inShowDetails) : base()
		{
			mShowDetails = inShowDetails;

			try
			{
				mSnappyListNode = inNode;
				Text = inNode.NodeName;
				ImageIndex = 6;			
			}
			catch(Exception exception)
			{
				// The item is still created after this message, so it may lack its text or image.
				MessageBox.Show ("Exception accured in SurveyFolderListViewItem::SurveyFolderListViewItem(Folder)\n"+exception.Message+"\n","SurveyToGo Management Console Error");
			}

		}

		public SurveyFolderListViewItem(SurveyFolderAllNode inNode,bool inShowDetails) : base()
		{
			mShowDetails = inShowDetails;

			try
			{
				mSnappyListNode = inNode;
				Text = inNode.NodeName;
				ImageIndex = 6;			
			}
			catch(Exception exception)
			{
				MessageBox.Show ("Exception accured in SurveyFolderListViewItem::SurveyFolderListViewItem(all)\n"+exception.Message+"\n","SurveyToGo Management Console Error");
			}

		}



		public SurveyFolderListViewItem(FolderSurveyNode inNode,bool inShowDetails) : base()
		{
			mShowDetails = inShowDetails;

			try
			{
				// Without this, the colours given to the sub-items below are ignored and every
				// cell uses the item's style.
				this.UseItemStyleForSubItems = false;
				mSnappyListNode = inNode;
				Text = inNode.Folder;
				ImageIndex = 8;			
				SubItems.Add(inNode.NodeName);
				// With details the row has eight cells: folder, name, four counts, mode and
				// description. Without details it has four.
				if (mShowDetails)
				{

					// A count flagged as changed is drawn red on white. Otherwise it is drawn
					// black on white.
					if (inNode.IsCompletedChanged)
						this.SubItems.Add(inNode.Completed, Color.Red, Color.White, null);
					else this.SubItems.Add(inNode.Completed, Color.Black, Color.White, null);

					if (inNode.IsFilteredChanged)
						this.SubItems.Add(inNode.Filtered, Color.Red, Color.White, null);
					else
						this.SubItems.Add(inNode.Filtered, Color.Black, Color.White, null);
					if (inNode.IsInProgressChanged)
						this.SubItems.Add(inNode.InProgress, Color.Red, Color.White, null);
					else this.SubItems.Add(inNode.InProgress, Color.Black, Color.White, null);

					if (inNode.IsNotStartedChanged)
						this.SubItems.Add(inNode.NotStarted, Color.Red, Color.White, null);
					else this.SubItems.Add(inNode.NotStarted, Color.Black, Color.White, null);
				}

				SubItems.Add(inNode.SurveyMode);
				SubItems.Add(inNode.Description);

				
			}
			catch(Exception exception)
			{
				MessageBox.Show ("Exception accured in SurveyFolderListViewItem::SurveyFolderListViewItem(Survey)\n"+exception.Message+"\n","SurveyToGo Management Console Error");
			}

		}

		public SnappyNode SnappyListNode
		{
			get
			{
				return mSnappyListNode;
			}
		}

		/// <summary>
		/// These three members pass straight through to the stored node with no checks of their
		/// own.
		/// </summary>
		public SnappyNodeVerb [] GetVerbs()
		{
			return mSnappyListNode.GetVerbs();
		}

		public Hashtable GetAvailableVerbs()
		{
			return mSnappyListNode.GetAvailableVerbs();
		}

		public void DoVerb(int ID)
		{
			mSnappyListNode.DoVerb(ID);
		}
	}
}
