/*
 * Wraps one survey instance as a row of a details-view list, taking the row text and icon from the
 * survey and adding client, project, survey name and description as subitems in that order. The
 * instance is kept so the list's handlers can act on a selected row later.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Instances; 

namespace EVVAVEL.OperatorConsole.UI
{
  public class AssignedSurveyListViewItem : ListViewItem
  {
    IInstance mIInstance;

    
    public AssignedSurveyListViewItem (IInstance inIInstance)
    { 
      try
      {
        this.mIInstance = inIInstance;
        this.Text = this.mIInstance.Survey.Parent.Name;
        this.ImageIndex = this.mIInstance.Survey.Deployed ? 9 : 8;
        // Both names start empty, so if the cache lookup leaves them unchanged the client and
        // project cells stay blank.
        string ProjectName = string.Empty; 
        string ClientName = string.Empty;
        StaticUtils.GetSafeProjectAndClientNamesFromCache(mIInstance.Survey.ID, ref ProjectName, ref ClientName);
        this.SubItems.Add(ClientName);
        this.SubItems.Add(ProjectName); 
        this.SubItems.Add(this.mIInstance.Survey.Name);
        this.SubItems.Add(this.mIInstance.Survey.Description);
      }
      catch (Exception e)
      {
        MessageBox.Show("Exception occurred in AssignedSurveyListViewItem::SurveyFolderListViewItem(Survey)\n" + e.Message + "\n", "SurveyToGo Management Console Error");
      }
    }  

    public IInstance GetInstance
    {
      get 
      { 
        return this.mIInstance; 
      }
    }
  }
}
