/*
 * Shows the surveys assigned to one user, group or client group in a details list, and lets the
 * operator unassign the selected survey from a right-click menu. Each node constructor stores only
 * its own node and records its kind in AssignedSurveysListViewType; the other two node fields stay
 * null. Init must run after construction to set up columns and images, and it loads the rows
 * through RefreshSurveyList. RefreshSurveyList also runs after every unassign attempt. Rows are
 * AssignedSurveyListViewItem objects, and the unassign handler acts on the instance each row
 * keeps.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole.UI
{
  public class AssignedSurveysListView : ListView
  {
      
    UserNode mUserNode;
    GroupNode mGroupNode;
    ClientGroupNode mClientGroupNode;
    ContextMenu mContextMenuSurveyListView;
    ImageList mListImageList;
    /// <summary>
    /// Chooses which of the three node fields is read; each switch below touches only the matching
    /// one.
    /// </summary>
    eAssignedSurveysListViewType AssignedSurveysListViewType; 

    /// <summary>
    /// Shared setup chained by the node constructors; on its own it sets no node.
    /// </summary>
    public AssignedSurveysListView(ImageList inImageList)
    {
        mContextMenuSurveyListView = new ContextMenu();
        mContextMenuSurveyListView.Popup += new EventHandler(contextMenuSurveyListView_Popup);
        mListImageList = inImageList; 
    }

    public AssignedSurveysListView(UserNode inUserNode, ImageList inImageList) : this(inImageList)
    {
        mUserNode = inUserNode;
        AssignedSurveysListViewType = eAssignedSurveysListViewType.User;
    }

    public AssignedSurveysListView(GroupNode inGroupNode, ImageList inImageList) : this(inImageList)
    {
        mGroupNode = inGroupNode;
        AssignedSurveysListViewType = eAssignedSurveysListViewType.Group;
    }

    public AssignedSurveysListView(ClientGroupNode inClientGroupNode, ImageList inImageList) : this(inImageList)
    {
        mClientGroupNode = inClientGroupNode;
        AssignedSurveysListViewType = eAssignedSurveysListViewType.ClientGroup;
    }

    public void Init()
    {
      try
      {
        this.Dock = DockStyle.Fill;
        this.View = View.Details;
        // Single selection keeps the unassign action to one survey at a time.
        this.MultiSelect = false;
        this.ContextMenu = mContextMenuSurveyListView;
        this.Columns.Clear();
        // Column order must match the subitem order AssignedSurveyListViewItem adds: folder text,
        // then client, project, survey and description.
        this.Columns.Add("Folder", 80, HorizontalAlignment.Left);
        this.Columns.Add("Client", 80, HorizontalAlignment.Left); 
        this.Columns.Add("Project", 80, HorizontalAlignment.Left);
        this.Columns.Add("Survey", 80, HorizontalAlignment.Left);
        this.Columns.Add("Description", 180, HorizontalAlignment.Left);
        this.SmallImageList = mListImageList;
        this.LargeImageList = mListImageList;
        this.RefreshSurveyList();
        this.FullRowSelect = true;       
      }
      catch (Exception e)
      {
        MessageBox.Show("Exception occurred in AssignedSurveysListView::Init() \n" + e.Message + "\n", "SurveyToGo Management Console Error");
      }
    }
    public void RefreshSurveyList()
    {
      try
      {
        // Suspends redrawing while rows are rebuilt; the finally block pairs this with EndUpdate
        // even when loading fails.
        this.BeginUpdate();
        this.Items.Clear();
        // Stays null when the node reports no assignments, which leaves the list empty.
        IInstances IInstances = null;
        switch (AssignedSurveysListViewType)
        {
          case eAssignedSurveysListViewType.User:
            if (this.mUserNode.AssignedSurveys != null)
            {
              IInstances = mUserNode.AssignedSurveys;
            }
            break;
          case eAssignedSurveysListViewType.Group:
            if (this.mGroupNode.AssignedSurveys != null)
            {
              IInstances = mGroupNode.AssignedSurveys;
            }
            break;
          case eAssignedSurveysListViewType.ClientGroup:
            if (this.mClientGroupNode.AssignedSurveys != null)
            {
              IInstances = mClientGroupNode.AssignedSurveys;
            }
            break;
        }
        if (IInstances != null)
        {
            // Adds one row per assigned instance, so three instances give three rows.
            foreach (IInstance iInstance in IInstances)
            {
                this.Items.Add(new AssignedSurveyListViewItem(iInstance)); 
            }
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("Exception occurred in AssignedSurveysListView::RefreshSurveyList()\n" + e.Message + "\n", "SurveyToGo Management Console Error");
      }
      finally
      {
        this.EndUpdate();
      }
    }

    /// <summary>
    /// The menu is rebuilt on every popup, so the unassign entry appears only while a row is
    /// selected; with nothing selected the menu opens empty.
    /// </summary>
    private void contextMenuSurveyListView_Popup(object sender, EventArgs e)
    {
        try
        {
            this.mContextMenuSurveyListView.MenuItems.Clear();
            if (this.SelectedItems.Count > 0 && this.mContextMenuSurveyListView.MenuItems.Count == 0)
            {
                this.mContextMenuSurveyListView.MenuItems.Add("Unassign Survey", new EventHandler(menuItemUnAssignSurvey_Click));
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("Exception occurred in AssignedSurveysListView::contextMenuSurveyListView_Popup()\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
        }        
    }

    /// <summary>
    /// Builds empty user and group lists from the node's API connection and puts only the viewed
    /// user or group into them, so each selected instance loses just that one assignee.
    /// </summary>
    private void menuItemUnAssignSurvey_Click(object sender, EventArgs e)
    {
      try
      {
          IUserList AssignUsers = null;
          IGroupList AssignGroups = null;
          switch (this.AssignedSurveysListViewType)
          {
              case eAssignedSurveysListViewType.User:
                  AssignUsers = ((IUserListFactory)this.mUserNode.STGApiConn.CreateListFactory(eListFactoryType.UserList)).CreateEmptyList();
                  AssignGroups = ((IGroupListFactory)this.mUserNode.STGApiConn.CreateListFactory(eListFactoryType.GroupList)).CreateEmptyList();
                  AssignUsers.Add(this.mUserNode.GetIUser);
                  this.mUserNode.RefreshNode();   
                  break;
              case eAssignedSurveysListViewType.Group:
                  AssignUsers = ((IUserListFactory)this.mGroupNode.STGApiConn.CreateListFactory(eListFactoryType.UserList)).CreateEmptyList();
                  AssignGroups = ((IGroupListFactory)this.mGroupNode.STGApiConn.CreateListFactory(eListFactoryType.GroupList)).CreateEmptyList();
                  AssignGroups.Add(this.mGroupNode.GetIGroup);
                  this.mGroupNode.RefreshNode();
                  break;
              case eAssignedSurveysListViewType.ClientGroup:
                  AssignUsers = ((IUserListFactory)this.mClientGroupNode.STGApiConn.CreateListFactory(eListFactoryType.UserList)).CreateEmptyList();
                  AssignGroups = ((IGroupListFactory)this.mClientGroupNode.STGApiConn.CreateListFactory(eListFactoryType.GroupList)).CreateEmptyList();
                  AssignGroups.Add(this.mClientGroupNode.GetIGroup);
                  this.mClientGroupNode.RefreshNode();
                  break;
          }
          foreach (AssignedSurveyListViewItem AssignedSurvey in this.SelectedItems)
          {
              // A user view passes its user with an empty group list, while a group or
              // client-group view passes an empty user list with its group.
              AssignedSurvey.GetInstance.GetInstanceAssignments().UnAssignSurveyorsAndGroups(AssignUsers,AssignGroups, null, null); 
          } 
      }
      catch (Exception ex)
      {
          MessageBox.Show("Exception occurred in AssignedSurveysListView::menuItemUnAssignSurvey_Click()\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
      }
      // Sits outside the try, so the list reloads whether or not unassigning succeeded.
      this.RefreshSurveyList();
    }
  }
}
