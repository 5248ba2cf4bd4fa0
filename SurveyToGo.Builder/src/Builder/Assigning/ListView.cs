/*
 * A WinForms list of survey subjects with checkboxes, where a checked row means the subject is
 * assigned to the survey instance. Init loads the list once. Rebuild shows a waiting label on the
 * parent, InitSubjects fetches the store's subjects table from the Assigner web service, and
 * BuildList turns its columns and rows into headers and StoreSubj items while counting the
 * assigned ones. When the user changes a check, the assigned count is updated, TotalsChanged is
 * raised and, once the list has been generated, the list is marked modified. CommitChanges then
 * sends removals before additions to the service and can rebuild the list. A context menu copies
 * the survey link of a single selected subject.
 */
using System;
using System.Windows.Forms;
using SurveyToGo.Builder.Notify;
using System.Collections;
using System.Data;

using SurveyToGo.WebServices.Services.Assigner;

namespace SurveyToGo.Builder.Assigning
{
	public class ListViewSubjects : System.Windows.Forms.ListView
  {
    #region Definitions

    /// <summary>
    /// Receives the total number of rows and the number of those currently assigned; both come from
    /// OnTotalsChanged.
    /// </summary>
    public delegate void TotalsEventHandler (int inTotal, int inAssigned);

    #endregion Definitions

    #region Constants
    
    protected const string  kUserNameFieldName = "UserName";

    #endregion Constants

    #region Properties
    public event TotalsEventHandler TotalsChanged;
    
    /// <summary>
    /// Stores a new assigned count and raises TotalsChanged with it, so listeners see the replaced
    /// value rather than an increment.
    /// </summary>
    protected void OnTotalChanegd (int inAssigned)
    {
      mNumAssigned = inAssigned;
      OnTotalsChanged();
    }

    protected void OnTotalsChanged ()
    {
      if (TotalsChanged != null)
      {
        // Items.Count is read when the event is raised, so the total reflects whatever rows are in
        // the list at that moment, including rows added outside BuildList.
        TotalsChanged (Items.Count, mNumAssigned);
      }
    }

    public event EventHandler  Modified;
    /// <summary>
    /// Marks the list modified and raises Modified only after a Rebuild has finished; changes made
    /// before that are not treated as user edits.
    /// </summary>
    protected void OnModified ()
    {
      if ( mGenerated)
      {
        mModified = true;
        if (Modified != null)
        {
          Modified (this, EventArgs.Empty);
        }
      }
    }

    #endregion Properties

    #region Members
    /// <summary>
    /// mModified gates CollectChanges and CommitChanges. mGenerated is set by Rebuild and
    /// CommitChanges, and once set it makes Init do nothing.
    /// </summary>
    protected    bool                                mModified = false;
    protected    bool                                mGenerated = false;

    /// <summary>
    /// Replaced by the store passed to Init; its StoreID and SubStoreID select which table
    /// InitSubjects reads.
    /// </summary>
    protected    WebServices.Services.Assigner.STGSubStore  mSubStore = new STGSubStore();

    protected    SurveyModel.SurveyEngine            mEngine;
    protected    DataTable                           mSubjectsTable ;

    protected    bool                                mNotStarted = true;
    protected    bool                                mAlreadyBegan = true;

    protected    bool                                mIgnoreCheckChange = false;

    protected bool                                    mNotBeenNotified = false;

    /// <summary>
    /// Running count of checked rows. BuildList recounts it from scratch, and OnItemCheck adjusts
    /// it by one per check change.
    /// </summary>
    protected int                                     mNumAssigned = 0;

    private System.Windows.Forms.Label labelLoading;
    private System.Windows.Forms.ContextMenu contextMenu1;
    private System.Windows.Forms.MenuItem mitLink;
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ImageList imgListSubjects;
    /// <summary>
    /// True while BuildList fills the list, so OnItemCheck ignores the check states set by the new
    /// items.
    /// </summary>
    private bool mLooping;
    /// <summary>
    /// Link format from GenerateLinkFormat, stored by BuildList; GetLinkFmt returns an empty string
    /// until the first build.
    /// </summary>
    private string mLinkFrmt = string.Empty ;
    protected ListViewItemComparer mListViewItemComparer = new ListViewItemComparer();

    #endregion Members

    #region Construction
    public ListViewSubjects()
    {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

      InitBase();
      InitCtxtMenu();
    }

    /// <summary>
    /// Chains to the default constructor first, so the designer controls and context menu exist
    /// before the three flags are stored.
    /// </summary>
    public ListViewSubjects(bool inNotStarted, bool inAlreadyBegan, bool inNotBeenNotified) : this()
    {
      mNotBeenNotified = inNotBeenNotified;
      mNotStarted      = inNotStarted;
      mAlreadyBegan    = inAlreadyBegan;
    }

    protected void InitBase()
    {
      this.SmallImageList = this.imgListSubjects;
      this.View      = System.Windows.Forms.View.Details;
      this.CheckBoxes = true;
      this.HideSelection = false;

      // OnColumnClick changes the comparer's ColIdx before each Sort.
      this.ListViewItemSorter = mListViewItemComparer;
    }

    public bool Generated
    {
      get 
      {
        return mGenerated;
      }
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    
    /// <summary>
    /// Runs at most once: after the first Rebuild sets mGenerated, later calls do nothing. When an
    /// assigned-subjects table is given, it is passed on to each StoreSubj. The wait cursor is
    /// shown only around the load.
    /// </summary>
    public void Init (WebServices.Services.Assigner.STGSubStore inSubStore, SurveyModel.SurveyEngine inEngine, Hashtable inAssignedSubjects)
    {
      if (!mGenerated)
      {
        mSubStore = inSubStore;
        mEngine = inEngine;
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
        if (inAssignedSubjects != null)
        {
          Rebuild(inAssignedSubjects);
        }
        else
        {
          Rebuild();
        }
        System.Windows.Forms.Cursor.Current = Cursors.Default;
      }
    }

    protected void Rebuild ()
    {
      this.Rebuild(null);
    }
    /// <summary>
    /// Needs the list to already sit in a parent control, since the loading label is added to the
    /// parent's Controls. The label is placed 30 pixels below and 10 pixels right of the list's
    /// top-left corner, and it is removed again whether or not loading succeeded.
    /// </summary>
    protected void Rebuild(Hashtable inAssignedSubjects)
    {
      Items.Clear();
			Columns.Clear();
      mNumAssigned = 0;

      // Show waiting lable
      if (!this.Parent.Controls.Contains(labelLoading))
      {
        labelLoading.Top = this.Top + 30;
        labelLoading.Left = this.Left + 10;
        this.Parent.Controls.Add(labelLoading);
        labelLoading.BringToFront();
      }

      // BuildList runs only when a subjects table was found; otherwise the list stays empty but is
      // still marked generated.
      if (InitSubjects())
      {
        BuildList(inAssignedSubjects);
      }
      this.Parent.Controls.Remove(labelLoading);

      mModified = false;
      mGenerated =  true;
}

    /// <summary>
    /// Returns true only when a table was obtained. A null dataset shows an error, with
    /// NotAuthorized checked before NotLoggedin. An exception resets the cursor and shows its
    /// message. A dataset with no tables, or without the expected table, returns false with no
    /// message.
    /// </summary>
    protected virtual bool InitSubjects()
    {
      DataSet dataset       = null;
      mSubjectsTable      = null;
      string errorMessage = string.Empty;
      try
      {
        dataset = WebServices.Assigner.Service.GetStoreSubjects(mEngine.InstanceID, mSubStore.StoreID, mSubStore.SubStoreID, false);
        if (dataset == null)
        {
            if (WebServices.Assigner.AuthInfoHeader.NotAuthorized)
            {
                errorMessage = "You are not authorized to retrieve subjects list for this store";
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
        else if (dataset.Tables.Count > 0)
        {
          // The expected table is named from the store and sub-store IDs joined by an underscore;
          // for example, store 12 and sub-store 3 give "12_3".
          string tableName = string.Format("{0}_{1}", mSubStore.StoreID, mSubStore.SubStoreID);
          this.mSubjectsTable  = dataset.Tables[tableName];
        }
      }
      catch (Exception ex)
      {
        System.Windows.Forms.Cursor.Current = Cursors.Default;
        errorMessage = ex.Message;
      }
      if (errorMessage != string.Empty)
      {
        MessageBox.Show(this, errorMessage, "SurveyToGo");
      }
      return (mSubjectsTable != null);
    }

    protected void BuildList ()
    {
      this.BuildList(null);
    }

    public DataTable GetTable()
    {
        return mSubjectsTable;
    }

    public string GetLinkFmt()
    {
        return mLinkFrmt;
    }
    /// <summary>
    /// Clears and refills columns and items between BeginUpdate and EndUpdate, then raises
    /// TotalsChanged with the new counts.
    /// </summary>
    protected virtual void BuildList(Hashtable inAssignedSubjects)
    {
      BeginUpdate();
      mLooping = true;

      Items.Clear();
      Columns.Clear();
      if (mSubjectsTable != null)
      {
        int count = 0;
        foreach (DataColumn col in mSubjectsTable.Columns)
        {
          // Columns are taken in table order until the first STG_Date or STGLinkStatus column;
          // that column and all columns after it are left out, and the fixed columns follow
          // instead.
          if ((col.ColumnName == eExtraColNames.STG_Date.ToString()) || (col.ColumnName == eExtraColNames.STGLinkStatus.ToString()))
          {
            break;
          }
          ColumnHeader header = new ColumnHeader();
          header.Text = string.Format("{0} ({1})", col.Caption, col.ColumnName);

          this.Columns.Add(header);

          // Only the first three data columns get a width of 150 pixels; later ones keep the
          // default width.
          if (count < 3)
          {
            this.Columns[count].Width = 150;
          }
          count ++;
        }
        this.Columns.Add ("Notifications",  60, HorizontalAlignment.Left);
        this.Columns.Add ("Date",           80, HorizontalAlignment.Left);
        this.Columns.Add ("Status",         90, HorizontalAlignment.Left);
        this.Columns.Add ("Mail Opened", 100, HorizontalAlignment.Left);
        this.Columns.Add ("Link",          400, HorizontalAlignment.Left);

        // Items are built into an array and added in one AddRange call. Each StoreSubj receives
        // the row, the store, the assigned-subjects table and the link format, and its Assigned
        // flag feeds the count.
        StoreSubj[] items = new StoreSubj[mSubjectsTable.Rows.Count];
        count = 0;

        mLinkFrmt = GenerateLinkFormat(this.mEngine);
        foreach (DataRow row in mSubjectsTable.Rows)
        {
          items[count] = new StoreSubj(row, mSubStore, inAssignedSubjects, mLinkFrmt);
          if (items[count].Assigned)
          {
            mNumAssigned ++;
          }
          count ++;
        }
        Items.AddRange(items);
      }
      mLooping = false;
      EndUpdate();
      OnTotalsChanged();

    }

    /// <summary>
    /// Does nothing unless the list is modified. Appends to the caller's lists: each changed row
    /// goes to ioAdded if it is now checked, and to ioRemoved otherwise. Every item is cast to
    /// SubjectItem.
    /// </summary>
    public void CollectChanges (ArrayList ioAdded, ArrayList ioRemoved)
    {
      if (mModified)
      {
        foreach (SubjectItem item in Items)
        {
          if (item.Changed)
          {
            if (item.Checked)
            {
              ioAdded.Add(item.Subject);
            }
            else
            {
              ioRemoved.Add(item.Subject);
            }
          }
        }
      }
    }

    /// <summary>
    /// Removals are sent first, and if they fail the additions are skipped. With inRefresh the list
    /// is reloaded from the service, which also recounts the assigned subjects.
    /// </summary>
    public void CommitChanges (bool inRefresh)
    {
      if (mModified)
      {
        ArrayList addSubjects     = new ArrayList();
        ArrayList removeSubjects  = new ArrayList();

        this.CollectChanges(addSubjects, removeSubjects);
        bool success = true;
        if (removeSubjects.Count > 0)
        {
          success = this.RemoveSubjects ((AssignedSubject[])removeSubjects.ToArray(typeof (AssignedSubject)));
        }
        if (addSubjects.Count > 0)
        {
          if (success)
          {
            this.AssignSubjects ((AssignedSubject[])addSubjects.ToArray(typeof (AssignedSubject)));
          }
        }
        
        if (inRefresh)
        {
          this.Rebuild();
        }

        mModified = false;
        mGenerated =  true;
      }
    }

    /// <summary>
    /// Returns false and shows a message when the service reports failure or throws. The message
    /// text is chosen in the same order as in InitSubjects.
    /// </summary>
    protected bool RemoveSubjects  (AssignedSubject[] inSubjects)
    {
      bool result =  true;
      string errmessage = string.Empty;
      try
      {
        if (! WebServices.Assigner.Service.RemoveSubjects(mEngine.InstanceID, inSubjects))
        {
            if (WebServices.Assigner.AuthInfoHeader.NotAuthorized)
            {
                errmessage = "You are not authorized to remove subjects from this instance";
            }
            else if (WebServices.Assigner.AuthInfoHeader.NotLoggedin)
            {
                errmessage = WebServices.Assigner.AuthInfoHeader.ErrorMessage;
            }
            else
            {
                errmessage = "Unknown error while trying to remove subjects";
            }
        }
      }
      catch (Exception ex)
      {
        errmessage = ex.Message;
      }
      if (errmessage != string.Empty)
      {
        result = false;
        MessageBox.Show (this, "Could not remove subjects.\n" + errmessage, "SurveyToGo");
      }
      return result;
    }
    /// <summary>
    /// Uses the same error handling as RemoveSubjects, except that the service timeout is raised
    /// before the call.
    /// </summary>
    protected bool AssignSubjects  (AssignedSubject[] inSubjects)
    {
      bool result =  true;
      string errmessage = string.Empty;
      try
      {
        WebServices.Assigner.Service.Timeout = 600 * 1000; // 10 minutes to prevent timeouts
        if (! WebServices.Assigner.Service.AssignSubjects(mEngine.InstanceID, inSubjects))
        {
          if (WebServices.Assigner.AuthInfoHeader.NotAuthorized)
          {
            errmessage = "You are not authorized to assign subjects from this instance";
          }
          else if (WebServices.Assigner.AuthInfoHeader.NotLoggedin)
          {
            errmessage = WebServices.Assigner.AuthInfoHeader.ErrorMessage;
          }
          else
          {
            errmessage = "Unknown error while trying to assign subjects";
          }
        }
      }
      catch (Exception ex)
      {
        errmessage = ex.Message;
      }
      if (errmessage != string.Empty)
      {
        result = false;
        MessageBox.Show (this, "Could not assign subjects.\n" + errmessage, "SurveyToGo");
      }
      return result;
    }

    /// <summary>
    /// During BuildList this returns without calling the base, so the ItemCheck event is not raised
    /// either. Otherwise the count moves by one, +1 when the new state is Checked and -1 for any
    /// other state, and then totals and Modified are raised.
    /// </summary>
    protected override void OnItemCheck(ItemCheckEventArgs ice)
    {
      if (!mLooping)
      {
        mNumAssigned += (ice.NewValue == CheckState.Checked) ? 1 : -1;
        base.OnItemCheck(ice);
        OnTotalsChanged();
        this.OnModified();
      }
    }
    
    /// <summary>
    /// Raises the totals again whenever the list becomes visible, so a listener shows this list's
    /// counts without waiting for a check change.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged (e);
      if (this.Visible)
      {
        OnTotalsChanged();
      }
    }

    /// <summary>
    /// Does nothing here; ListViewSubjectsFree overrides it to add rows.
    /// </summary>
    public virtual void NewSubject ()
    {
    }

    #endregion Construction
    #region ContextMenu
    /// <summary>
    /// Sorts by the clicked column through mListViewItemComparer; how rows compare depends on that
    /// comparer.
    /// </summary>
    protected override void OnColumnClick(ColumnClickEventArgs e)
    {
      base.OnColumnClick (e);

      mListViewItemComparer.ColIdx = e.Column;

      this.Sort();
    }
    /// <summary>
    /// Shows the Copy Link item only when exactly one row is selected and its ticket is neither
    /// null nor empty, the same test CopyLink applies.
    /// </summary>
    protected virtual void OnCtxtMenuPopup()
    {
      string ticket = null;
      if (SelectedItems.Count == 1)
      {
        ticket = ((SubjectItem) SelectedItems[0]).Ticket;
      }

      mitLink.Visible = (SelectedItems.Count == 1) && (ticket != null) && (ticket != string.Empty);
    }

    protected virtual void InitCtxtMenu()
    {
      this.ContextMenu = contextMenu1;
			this.mitLink.Click += new EventHandler(mitLink_Click) ;
    }
    #endregion ContextMenu

    #region Context Menu
    private void contextMenu1_Popup(object sender, System.EventArgs e)
    {
      OnCtxtMenuPopup();
    }
    private void mitLink_Click(object sender, EventArgs e)
    {
      this.CopyLink();
    }
    #endregion Context Menu
    #region Copying
    /// <summary>
    /// Copies the selected row's Link, passing true so the clipboard keeps the text after the
    /// application exits, then confirms with a message. Any exception is shown as a message
    /// instead.
    /// </summary>
    protected void CopyLink ()
    {
      if (SelectedItems.Count == 1)
      {
        SubjectItem item = (SubjectItem) SelectedItems[0];
        if ((item.Ticket != null) && (item.Ticket != string.Empty))
        {
          try
          {
            string link =  item.Link;
            Clipboard.SetDataObject (link, true);

            MessageBox.Show (this, "The link:\n" + link + "\nwas copied to the clipboard.", "SurveyToGo");    
          }
          catch (Exception ex)
          {
            MessageBox.Show (this, "Problems retrieving web client propeties for this instance.\n" + ex.Message, "SurveyToGo");
          }
        }
      }
    }
    /// <summary>
    /// Appends "Survey.aspx?Ticket={0}" directly to the web client URL without adding a separator,
    /// so the URL must already end with one. string.Format with a ticket then fills the
    /// placeholder.
    /// </summary>
    public static string GenerateLinkFormat (SurveyModel.SurveyEngine inEngine)
    {
      return inEngine.ClientPropsWeb.GetUrl() + @"Survey.aspx?Ticket={0}";

    }

    #endregion Copying

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.contextMenu1 = new System.Windows.Forms.ContextMenu();
        this.mitLink = new System.Windows.Forms.MenuItem();
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListViewSubjects));
        this.imgListSubjects = new System.Windows.Forms.ImageList(this.components);
        this.labelLoading = new System.Windows.Forms.Label();
        // 
        // contextMenu1
        // 
        this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.mitLink});
        this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
        // 
        // mitLink
        // 
        this.mitLink.Index = 0;
        this.mitLink.Text = "Copy Link";
        // 
        // imgListSubjects
        // 
        this.imgListSubjects.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.imgListSubjects.ImageSize = new System.Drawing.Size(16, 16);
        this.imgListSubjects.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSubjects.ImageStream")));
        this.imgListSubjects.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // labelLoading
        // 
        this.labelLoading.AutoSize = true;
        this.labelLoading.BackColor = System.Drawing.Color.White;
        this.labelLoading.Location = new System.Drawing.Point(146, 17);
        this.labelLoading.Name = "labelLoading";
        this.labelLoading.Size = new System.Drawing.Size(157, 16);
        this.labelLoading.TabIndex = 0;
        this.labelLoading.Text = "Please wait while loading list...";
        // 
        // ListViewSubjects
        // 
        this.FullRowSelect = true;

    }
		#endregion
	}
}
