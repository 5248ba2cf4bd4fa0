/*
 * A subject list for free subjects, loaded as ExecuteInfo records instead of a store's data table.
 * InitSubjects asks the Assigner service for the instance's free subjects under the STGFree
 * special store. BuildList shows them in fixed columns as EmailSubj rows, and NewSubject adds rows
 * entered in FreeSubjectForm.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace SurveyToGo.Builder.Assigning
{
	public class ListViewSubjectsFree : ListViewSubjects
	{
    #region Members

    /// <summary>
    /// Null until InitSubjects succeeds; NewSubject does nothing while it is null.
    /// </summary>
    protected WebServices.Services.Assigner.ExecuteInfo[]    mExecutes;

    #endregion Members

		public ListViewSubjectsFree()
		{
		}

    protected override void Dispose( bool disposing )
    {
      base.Dispose( disposing );
    }

    protected override bool InitSubjects()
    {
      mExecutes      = null;
      string errorMessage = string.Empty;
      try
      {
        // The STGFree value is sent both as its name and as its integer value.
        mExecutes = WebServices.Assigner.Service.GetInstanceFreeSubjects (
          mEngine.InstanceID,
          ServerClientEnums.eSpeicalSubjStoreID.STGFree.ToString(),
          (int)ServerClientEnums.eSpeicalSubjStoreID.STGFree);
        if (mExecutes == null)
        {
          if (WebServices.Assigner.AuthInfoHeader.NotAuthorized)
          {
            errorMessage = "You are not authorized to retrieve free subjects list";
          }
          else if (WebServices.Assigner.AuthInfoHeader.NotLoggedin)
          {
            errorMessage = WebServices.Assigner.AuthInfoHeader.ErrorMessage;
          }
          else
          {
            errorMessage = "Error while retrieving subjects list";
          }
        }
      }
      catch (Exception ex)
      {
        System.Windows.Forms.Cursor.Current = Cursors.Default;
        errorMessage = ex.Message;
      }
      if (errorMessage != string.Empty)
      {
        MessageBox.Show (this, errorMessage, "SurveyToGo");
      }
      return (mExecutes != null);
    }

    /// <summary>
    /// Uses fixed columns, with the user name column titled by kUserNameFieldName. Every loaded
    /// execute counts as assigned, so after loading the assigned count grows by the number of rows.
    /// </summary>
    protected override void BuildList(Hashtable inAssignedSubjects)
    {
      Items.Clear();
			Columns.Clear();
      if (mExecutes != null)
      {
          this.Columns.Add (kUserNameFieldName, 140, HorizontalAlignment.Left);
          this.Columns.Add ("Email Address",      140, HorizontalAlignment.Left);
          this.Columns.Add ("Notifications",       60, HorizontalAlignment.Left);
          this.Columns.Add ("Date",                80, HorizontalAlignment.Left);
          this.Columns.Add ("Status",              90, HorizontalAlignment.Left);
          this.Columns.Add ("Mail Opened",80, HorizontalAlignment.Left);
          this.Columns.Add ("Link",               400, HorizontalAlignment.Left);

        EmailSubj[] items = new EmailSubj[mExecutes.Length];
        int count = 0;
        string linkFrmt = GenerateLinkFormat(this.mEngine);

        foreach (WebServices.Services.Assigner.ExecuteInfo exec in mExecutes)
        {
          items[count] = new EmailSubj(exec, linkFrmt);
          mNumAssigned ++;
          count ++;
        }
        Items.AddRange(items);
      }
      OnTotalsChanged();
    }

    /// <summary>
    /// Adds the dialog's items only when the dialog returns OK, raises the assigned count by their
    /// number and calls OnModified, which has an effect only once the list has been generated.
    /// </summary>
    public override void NewSubject ()
    {
      if (mExecutes != null)
      {
        FreeSubjectForm dlg = new FreeSubjectForm();
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          this.mNumAssigned += dlg.SubjectItems.Length;
          Items.AddRange(dlg.SubjectItems);
          OnModified();
        }
      }
    }

  }
}
