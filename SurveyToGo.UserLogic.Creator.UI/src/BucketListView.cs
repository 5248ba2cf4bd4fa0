/*
 * Shows quota buckets as rows of an editable list with name, expression, default quota and message
 * columns, and converts between those rows and BucketData objects. SetBuckets loads only
 * user-visible buckets, ordered by ID, and keeps each bucket as its row's Tag. GetBuckets writes
 * edited cells back into those tagged objects and builds new buckets for untagged rows, taking
 * fresh IDs from UserLogic, so that property must be set before new rows are read. Import and
 * export go through a DataTable whose column names match the headers. After a name edit, a
 * duplicate name gets a numeric suffix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using SurveyToGo.ControlLib;

/////////////////////////////////////////////////////
/////////////////////////////////////////////////////

namespace SurveyToGo.UserLogic.Creator.UI
{
/////////////////////////////////////////////////////
/////////////////////////////////////////////////////

  /// <summary>
  /// Editable list of quotas.
  /// </summary>
  public class BucketListView : EditableListView
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Used only to allocate IDs for rows that have no bucket yet.
    /// </summary>
    UserLogicCreator mUserLogic;
    public UserLogicCreator UserLogic
    {
      get { return mUserLogic; }
      set { mUserLogic = value; }
    }

    public BucketListView()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      ListName = "Quotas:";

      // The order of these parts fixes the Values indices used throughout: 0 name, 1 expression, 2
      // default quota, 3 message.
      SetParts(
        new EditableListViewPartText("Name", "<Set name>", null, false),
        new EditableListViewPartText("Expression", "<Set expression>", null, false),
        new EditableListViewPartInteger("Default Quota", "<Set default quota>", 20),
        new EditableListViewPartText("Message", "<Set message>", string.Empty)
        );
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion

    public void SetBuckets(BucketData[] inBuckets)
    {
      ClearItems();

      if (inBuckets != null)
      {
        // Keyed by GetID so rows appear in ascending ID order; SortedList.Add throws if two
        // visible buckets share an ID.
        SortedList visibles = new SortedList();
        foreach (BucketData buk in inBuckets)
          if (buk.UserVisible)
          {
            visibles.Add(buk.GetID(), buk);
          }

        foreach (BucketData buk in visibles.GetValueList())
        {
          AddItem(buk);
        }
      }
    }

    public void InitBlank()
    {
      SetBuckets(null);
    }

    protected override bool SupportsExport
    {
      get { return true; }
    }

    protected override bool SupportsImport
    {
      get { return true; }
    }

    protected override void ImportFromDataTable(DataTable inTable)
    {
      // IndexOf gives -1 for an absent column, and each field below then falls back to a default.
      int idIdx = inTable.Columns.IndexOf("BucketID");
      int nameIdx = inTable.Columns.IndexOf("Name");
      int exprIdx = inTable.Columns.IndexOf("Expression");
      int messageIdx = inTable.Columns.IndexOf("Message");
      int defMaxIdx = inTable.Columns.IndexOf("Default Quota");

      foreach (DataRow row in inTable.Rows)
      {
        string name = (nameIdx != -1) && !row.IsNull(nameIdx) ? row[nameIdx].ToString() : "unknown";
        string expr = (exprIdx != -1) && !row.IsNull(exprIdx) ? row[exprIdx].ToString() : "false";
        string message = (messageIdx != -1) && !row.IsNull(messageIdx) ? row[messageIdx].ToString() : "";
        string idStr = (idIdx != -1) && !row.IsNull(idIdx) ? row[idIdx].ToString() : "-1";
        string defMaxStr = (defMaxIdx != -1) && !row.IsNull(defMaxIdx) ? row[defMaxIdx].ToString() : "20";

        int id;
        // A non-numeric cell such as "n/a" in Default Quota yields 20, while "15" yields 15.
        if (!int.TryParse(idStr, out id)) id = -1;

        int defMax;
        if (!int.TryParse(defMaxStr, out defMax)) defMax = 20;

        BucketData bData = new BucketData(name, expr, defMax, true, message);
        // AddItem tagged the row with bData; clearing the Tag makes ToBuk treat it as a new row,
        // so GetBuckets builds a fresh bucket with a newly allocated ID.
        AddItem(bData).Tag = null;
      }
    }

    protected override DataTable GetTableToExport()
    {
      // Passing false means exporting never allocates IDs for rows that have no bucket yet.
      BucketData[] buckets = DoGetBuckets(false);

      DataTable retval = new DataTable();
      retval.Columns.Add("BucketID", typeof(int));
      retval.Columns.Add("Name", typeof(string));
      retval.Columns.Add("Expression", typeof(string));
      retval.Columns.Add("Message", typeof(string));
      retval.Columns.Add("Default Quota", typeof(int));

      // DoGetBuckets returns null when no row qualifies, and the table then holds only the column
      // headers.
      if (buckets != null)
      {
        foreach (BucketData buk in buckets)
        {
          retval.Rows.Add(new object[] { buk.GetID(), buk.Name, buk.Expression, buk.Message, buk.DefaultQuota });
        }
      }

      return retval;
    }

    public BucketData[] GetBuckets()
    {
      return DoGetBuckets(true);
    }

    /// <summary>
    /// Skips rows ToBuk rejects, and returns null rather than an empty array when none remain.
    /// </summary>
    private BucketData[] DoGetBuckets(bool inCreate)
    {
      List<BucketData> bucks = new List<BucketData>();

      BucketData[] retval = null;

      foreach (EditableListViewItem itm in lvwItems.Items)
      {
        BucketData buk = ToBuk(itm, inCreate);
        if (buk != null)
        {
          bucks.Add(buk);
        }
      }

      retval = bucks.ToArray();

      if (retval.Length < 1)
      {
        return null;
      }

      return retval;
    }

    private BucketData ToBuk(EditableListViewItem inItem, bool inDoSetID)
    {
      BucketData retval = null;

      // A row with a null name or expression yields no bucket.
      if (inItem.Values[0] != null && inItem.Values[1] != null)
      {
        retval = inItem.Tag as BucketData;

        if (retval == null)
        {
          // New buckets are always user-visible; they get an ID only when inDoSetID is true.
          retval = new BucketData(((string)inItem.Values[0]).Trim(),
                                  ((string)inItem.Values[1]).Trim(),
                                  (int)inItem.Values[2],
                                  true,
                                  ((string)inItem.Values[3]).Trim());

          if (inDoSetID)
          {
            retval.SetID(mUserLogic.AllocateNewBucketID());
          }
        }
        else
        {
          // Mutates the tagged bucket in place, so objects passed to SetBuckets carry the edits;
          // text is trimmed and a null message becomes empty.
          retval.Name = ((string)inItem.Values[0]).Trim();
          retval.Expression = ((string)inItem.Values[1]).Trim();
          retval.DefaultQuota = (int)inItem.Values[2];
          string itemMessage = (string)inItem.Values[3];
          retval.Message = (itemMessage == null) ? string.Empty : itemMessage;
        }
      }

      return retval;
    }

    private EditableListViewItem AddItem(BucketData inBuk)
    {
      EditableListViewItem retval = AddNew();

      // The Tag links the row to its bucket so ToBuk updates it instead of creating another.
      retval.Tag = inBuk;
      retval.SetValues(Parts, new object[] { inBuk.Name, inBuk.Expression, inBuk.DefaultQuota, inBuk.Message });

      return retval;
    }

    protected override void OnEditDone(EditableListViewPart inPart, EditableListViewItem inItem, int inSubItem)
    {
      // Only edits to the name column are checked for duplicates.
      if (inSubItem == 0)
      {
        if (FindInItemNames((string)inItem.Values[0], inItem.Index))
        {
          // If another row is already named "Q1", this row becomes "Q1_0", or "Q1_1" when "Q1_0"
          // is taken too, and so on.
          int nameDup = 0;
          string dummyName = string.Format("{0}_{1}", (string)inItem.Values[0], nameDup);

          while (FindInItemNames(dummyName, inItem.Index))
          {
            dummyName = string.Format("{0}_{1}", (string)inItem.Values[0], ++nameDup);
          }

          inItem.Values[0] = dummyName;
          inItem.SetText(dummyName, 0);
        }
      }

      base.OnEditDone(inPart, inItem, inSubItem);
    }

    /// <summary>
    /// Compares column 0 of every row except inExcludeIdx, so the edited row does not match itself,
    /// and stops at the first match.
    /// </summary>
    protected bool FindInItemNames(string inString, int inExcludeIdx)
    {
      bool found = false;

      for (int i = 0; !found && i < lvwItems.Items.Count; i++)
      {
        if (i != inExcludeIdx)
        {
          EditableListViewItem item = (EditableListViewItem)lvwItems.Items[i];
          found = ((string)item.Values[0]) == inString;
        }
      }

      return found;
    }
  }
}
