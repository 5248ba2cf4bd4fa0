/*
 * A list view that shows a tree view's child nodes as rows and sends double-clicks and
 * context-menu commands back to that tree. Fill wraps each node in a SurveyFolderListViewItem. A
 * double-click selects the row's node in the tree. The context menu is rebuilt on every popup from
 * the verbs of the selected row's node, or of the tree's selected node when there is none, and a
 * click runs the chosen verb on the same kind of target. Init must run before Fill so the columns
 * exist, and mShowDetails, fixed at construction, decides the column set and is passed to each
 * item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using STG.CommonControls.UI;
using SurveyToGo.SMC.UI;

namespace SurveyToGo.SMC.SurveyManager
{
	public class SurveyFolderListView : System.Windows.Forms.ListView
	{
		private ContextMenu mnuListContextMenu;
		private ImageList mListImageList;
		private SnappyTreeView mSnappyTreeView;
		private bool mShowDetails;
		/// <summary>
		/// Only stores references and hooks Popup, so menu items are created when the menu is
		/// shown; nothing is laid out until Init.
		/// </summary>
		public SurveyFolderListView(ImageList inImageList, SnappyTreeView inSnappyTreeView, bool inShowDetails)
		{
			mShowDetails = inShowDetails;
			mnuListContextMenu = new ContextMenu();
			mnuListContextMenu.Popup += new EventHandler(mnuListContextMenu_Popup);
			
			mListImageList = inImageList;
			mSnappyTreeView = inSnappyTreeView;
		}
		/// <summary>
		/// Columns are cleared first, so calling this again rebuilds them rather than appending;
		/// errors are shown in a message box, not thrown.
		/// </summary>
		public void Init()
		{
			try 
			{
				this.Dock = DockStyle.Fill;
				View = View.Details;
				MultiSelect = false;
				this.ContextMenu = mnuListContextMenu;
				FullRowSelect = true;
				Columns.Clear();
				Columns.Add("Folder",80,HorizontalAlignment.Left);
				Columns.Add("Survey",80,HorizontalAlignment.Left);
				// With details on there are eight columns, otherwise four.
				if (mShowDetails)
				{
					Columns.Add("Completed",80,HorizontalAlignment.Left);
					Columns.Add("Filtered",80,HorizontalAlignment.Left);
					Columns.Add("In Progress",80,HorizontalAlignment.Left);
					Columns.Add("Not Started",80,HorizontalAlignment.Left);
				}
				// After the counts, as the items add their subitems.
				Columns.Add("Mode",80,HorizontalAlignment.Left);
				Columns.Add("Description",180,HorizontalAlignment.Left);

				SmallImageList = mListImageList;
				LargeImageList = mListImageList;
			}
			catch (System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show("Exception accured in SurveyFolderListView::Init() \n"+err.Message+"\n","SurveyToGo Management Console Error");
			}
		}
		/// <summary>
		/// Replaces every row with one per node in inList, in order; EndUpdate sits in finally so
		/// redrawing resumes even if a cast fails midway.
		/// </summary>
		public void Fill(TreeNodeCollection inList)
		{
			
			try {
				BeginUpdate();
				Items.Clear();
				 
				foreach (SnappyNode sn in inList)
				{
					// Exact type comparison means subclasses of these two node types fall through
					// to the last branch.
					if (sn.GetType() == typeof(FoldersMainNode))
					{
						Items.Add(new SurveyFolderListViewItem((FoldersMainNode)sn, mShowDetails));
					}
					else if (sn.GetType() == typeof(FolderSurveyNode))
					{
						Items.Add(new SurveyFolderListViewItem((FolderSurveyNode)sn, mShowDetails));				
					}
					else
					{
						// Any other node is cast to SurveyFolderAllNode; a node of an unrelated
						// type throws, and rows added before it stay in the list.
						Items.Add(new SurveyFolderListViewItem((SurveyFolderAllNode)sn, mShowDetails));
					}
				}
			} catch (System.Exception err)
			{
				MessageBox.Show("Exception accured in SurveyFolderListView::Fill()\n"+err.Message+"\n","SurveyToGo Management Console Error");
			}
			finally
			{
				EndUpdate();
			}
		}
		protected override void OnDoubleClick(EventArgs e)
		{
			try
			{
				// MultiSelect is off, so index 0 is the only selection; the action is skipped
				// while the tree refreshes.
				if (SelectedItems.Count != 0 && !mSnappyTreeView.IsRefreshing)
				{
					mSnappyTreeView.SelectedNode = ((SurveyFolderListViewItem)SelectedItems[0]).SnappyListNode;
				}
				base.OnDoubleClick (e);
			}
			catch (System.Exception err)
			{
				MessageBox.Show("Exception accured in SurveyFolderListView::OnDoubleClick()\n"+err.Message+"\n","SurveyToGo Management Console Error");
			}
		
		}
		private void mnuListContextMenu_Popup(object sender, EventArgs e)
		{
			try 
			{
				// Rebuilt on each popup so enabled and visible states match the node at that
				// moment.
				mnuListContextMenu.MenuItems.Clear();
				if (SelectedItems.Count != 0 && !mSnappyTreeView.IsRefreshing)
				{
					// List Item
					SnappyNode sn = ((SurveyFolderListViewItem)SelectedItems[0]).SnappyListNode;
					SnappyNodeVerb[] verbs = sn.GetVerbs();
					Hashtable availableVerbs = sn.GetAvailableVerbs();
					Hashtable visibleVerbs = sn.GetVisibleVerbs();
					
					foreach (SnappyNodeVerb snv in verbs)
					{
						SnappyMenuItem menuitem = new SnappyMenuItem(snv, new EventHandler(mnuListContextMenu_onClick),eSnappyMenuItemType.ListItem);
						// Verbs absent from the visible table keep the item's default visibility,
						// but each verb needs a bool in the available table or the unboxing cast
						// throws.
						if (visibleVerbs != null && visibleVerbs.ContainsKey(snv.ID))
						{
							menuitem.Visible = (bool)visibleVerbs[snv.ID];
						}
						menuitem.Enabled=(bool)availableVerbs[snv.ID];
						mnuListContextMenu.MenuItems.Add(menuitem);
					}
				}
				else
				{
					// TreeNode
					SnappyNode sn = (SnappyNode)mSnappyTreeView.SelectedNode;
					SnappyNodeVerb[] verbs = sn.GetVerbs();
					Hashtable availableVerbs = sn.GetAvailableVerbs();
					Hashtable visibleVerbs = sn.GetVisibleVerbs();
					
					foreach (SnappyNodeVerb snv in verbs)
					{
						SnappyMenuItem menuitem = new SnappyMenuItem(snv, new EventHandler(mnuListContextMenu_onClick),eSnappyMenuItemType.TreeNode);
						if (visibleVerbs != null && visibleVerbs.ContainsKey(snv.ID))
						{
							menuitem.Visible = (bool)visibleVerbs[snv.ID];
						}
						menuitem.Enabled=(bool)availableVerbs[snv.ID];
						mnuListContextMenu.MenuItems.Add(menuitem);
					}

				}
			} catch (System.Exception err)
			{
				MessageBox.Show("Exception accured in SurveyFolderListView::mnuContextMenu_Popup()\n"+err.Message+"\n","SurveyToGo Management Console Error");
			}
			
			}

		private void mnuListContextMenu_onClick(object sender, System.EventArgs e) 
		{	
			try 
			{
				if (!mSnappyTreeView.IsRefreshing)
				{
					// The type stamped on the item at popup picks the target: the current first
					// selected row, or the tree's selected node.
					switch(((SnappyMenuItem)sender).SnappyMenuItemType)
					{
						case eSnappyMenuItemType.ListItem:
							((SurveyFolderListViewItem)SelectedItems[0]).DoVerb(((SnappyMenuItem)sender).SnappyMenuVerb.ID);
							break;
						case eSnappyMenuItemType.TreeNode:
							((SnappyNode)mSnappyTreeView.SelectedNode).DoVerb(((SnappyMenuItem)sender).SnappyMenuVerb.ID);
							break;
					}
				}

			} catch (System.Exception err)
			{
				MessageBox.Show("Exception accured in SurveyFolderListView::mnuListContextMenu_onClick()\n"+err.Message+"\n","SurveyToGo Management Console Error");
			}
		}

	}
}
