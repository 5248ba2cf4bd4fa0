using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data;
using EVVAVEL.OperatorConsole;
using static EVVAVEL.OperatorConsole.TabManager;
using System.Windows.Forms.Design;

namespace SurveyToGo.SMC.SubjectStoreManager
{
    /// <summary>
    /// Control for editing survey locations
    /// </summary>
    public class SubjectStoreEditControl : UserControl, IInnerTab
    {
        public event EventHandler SaveButtonClicked = null;

        /// <summary>
        /// EventArg class for UserDeletingRow events
        /// Contains the row to delete and allows for UI to cancel deletion
        /// </summary>
        public class RowDeleteEventArgs : EventArgs
        {
            public DataRow Row;
            public bool Cancel = false;
        }

        /// <summary>
        /// Handler for DataGridView.UserDeletingRow events
        /// Will indicate to control where the deleted row is coming from
        /// In the case of SMC, the scenario where more than one location tree nodes
        /// are selected will allow UI to pick where to delete location from
        /// </summary>
        public event EventHandler<RowDeleteEventArgs> UserDeletingRow = null;

        private DataTable mSubjectStoreTable = null;
        public DataSet SubjectStoreData { get { return (mSubjectStoreTable.DataSet); } }

        private bool mDirty = false;

        STG.CommonControls.UI.SnappyTreeView mSnappyTreeView = null;
        /// <summary>
        /// The disabled IDs given at load time, refreshed by RecreateOriginalDisabledBranches.
        /// Callers compare it with GetDisabledBranches to see what changed.
        /// </summary>
        private int[] mDisabledBrnaches = null;
        public int[] OriginalDisabledBranches { get { return (mDisabledBrnaches); } }

        private List<DataColumn> mHiddenColumns = new List<DataColumn>();
        /// <summary>
        /// Stays -1 until a Disabled column is added. Every branch operation checks it first.
        /// </summary>
        private int mDisableBranchesColOrdinal = -1;
        /// <summary>
        /// Set to false while reloading so table and grid events do not count as edits.
        /// </summary>
        private bool mHandleEvents = true;
        private bool mIsStoreLocation = false;

        public event System.EventHandler CloseTab = null;
        private string mStoreName = String.Empty;
        private Guid mKey = Guid.Empty;
        public Guid Key { get { return (mKey); } }
        private int mStoreID = -1;
        public int StoreID { get { return (mStoreID); } }

        public SubjectStoreEditControl(Guid inKey, int inStoreID, string inStoreName, bool inIsStoreLocation, DataSet inSubjectStoreData, STG.CommonControls.UI.SnappyTreeView inSnappyTreeView) :
            this(inKey, inStoreID, inIsStoreLocation, inSubjectStoreData, null, inSnappyTreeView)
        {
            mStoreName = inStoreName;
        }
        public SubjectStoreEditControl(Guid inKey, int inStoreID, bool inIsStoreLocation, DataSet inSubjectStoreData, int[] inDisabledBranches, STG.CommonControls.UI.SnappyTreeView inSnappyTreeView)
        {
            InitializeComponent();
            mStoreID = inStoreID;
            mKey = inKey;

            mSnappyTreeView = inSnappyTreeView;
            mIsStoreLocation = inIsStoreLocation;

            ReloadData(inSubjectStoreData, inDisabledBranches);

            // Handlers are attached after the first ReloadData, so loading the data never counts
            // as a user edit.
            filterableDataGridView1.UserDeletingRow += new DataGridViewRowCancelEventHandler(dgSubjectStore_UserDeletingRow);
           
            mSubjectStoreTable.ColumnChanged += new DataColumnChangeEventHandler(mSubjectStoreTable_ColumnChanged);
            mSubjectStoreTable.RowDeleted += new DataRowChangeEventHandler(mSubjectStoreTable_RowDeleted);
        }

        public void ReloadData(DataSet inSubjectStoreData, int[] inDisabledBranches)
        {
            // Change events are ignored while reloading so that binding, hiding columns and
            // prefilling the Disabled column do not mark the tab dirty. The finally block turns
            // them back on even if loading throws.
            mHandleEvents = false;
            mDirty = false;

            try
            {
                // Pending edits are discarded before the table is rebound, so a reload always
                // starts from the last accepted state.
                DataTable oldTable = mSubjectStoreTable;
                mSubjectStoreTable = inSubjectStoreData.Tables[0];
                if (oldTable != null && oldTable != mSubjectStoreTable)
                {
                    oldTable.ColumnChanged -= new DataColumnChangeEventHandler(mSubjectStoreTable_ColumnChanged);
                    oldTable.RowDeleted -= new DataRowChangeEventHandler(mSubjectStoreTable_RowDeleted);
                    mSubjectStoreTable.ColumnChanged += new DataColumnChangeEventHandler(mSubjectStoreTable_ColumnChanged);
                    mSubjectStoreTable.RowDeleted += new DataRowChangeEventHandler(mSubjectStoreTable_RowDeleted);
                }
                mSubjectStoreTable.RejectChanges();

                // we are now at a clean state to remove filtering/sorting and create caches we need
                mSubjectStoreTable.DefaultView.RowFilter = null;
                mSubjectStoreTable.DefaultView.Sort = null;


                // pass in the disabled list so we can create a working data table ourselves
                // this is needed to be able to cancel/revert the list if a save does not occur
                mDisabledBrnaches = inDisabledBranches;
                // Cleared before MakeColumnsInvisable refills it, otherwise a reload would list
                // the same hidden columns twice.
                mHiddenColumns.Clear();     // In case we're reloading the data clear this
                filterableDataGridView1.SetData(mSubjectStoreTable, false);

                MakeColumnsInvisable();
                // Must run after SetData, because it adds its column to and looks up rows in the
                // grid's WorkingData.
                mDisableBranchesColOrdinal = -1;
                MakeDisabledBranches();

                // Enable All and Disable All are shown only when MakeDisabledBranches actually
                // added the Disabled column.
                btnEnableAll.Visible = btnDisableAll.Visible = (mDisableBranchesColOrdinal != -1);
            }
            catch
            {
                throw;
            }
            finally
            {
                mHandleEvents = true;
            }
        }

        private void mSubjectStoreTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (!mSnappyTreeView.IsRefreshing)
            {
                IsDirty = true;
                btnSave.Enabled = true;
            }
        }

        private void mSubjectStoreTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (mHandleEvents && !mSnappyTreeView.IsRefreshing)
            {
                IsDirty = true;
                btnSave.Enabled = true;
            }
        }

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.filterableDataGridView1 = new SurveyToGo.ControlLib.FilterableDataGridView();
            this.btnDisableAll = new System.Windows.Forms.Button();
            this.btnEnableAll = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 372);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(433, 28);
            this.panel1.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnEnableAll);
            this.panel3.Controls.Add(this.btnDisableAll);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(87, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(346, 28);
            this.panel3.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(187, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(268, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.filterableDataGridView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(433, 372);
            this.panel2.TabIndex = 3;
            // 
            // filterableDataGridView1
            // 
            this.filterableDataGridView1.AllowUserToAddRows = true;
            this.filterableDataGridView1.AllowUserToDeleteRows = true;
            this.filterableDataGridView1.AllowUserToOrderColumns = false;
            this.filterableDataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterableDataGridView1.Location = new System.Drawing.Point(0, 0);
            this.filterableDataGridView1.Name = "filterableDataGridView1";
            this.filterableDataGridView1.Size = new System.Drawing.Size(433, 372);
            this.filterableDataGridView1.TabIndex = 0;
            this.filterableDataGridView1.UseExtandedCaptionFormat = true;
            // 
            // btnDisableAll
            // 
            this.btnDisableAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisableAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDisableAll.Location = new System.Drawing.Point(89, 3);
            this.btnDisableAll.Name = "btnDisableAll";
            this.btnDisableAll.Size = new System.Drawing.Size(75, 23);
            this.btnDisableAll.TabIndex = 7;
            this.btnDisableAll.Text = "Disable All";
            this.btnDisableAll.Click += new System.EventHandler(this.btnDisableAll_Click);
            // 
            // btnEnableAll
            // 
            this.btnEnableAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnableAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEnableAll.Location = new System.Drawing.Point(8, 3);
            this.btnEnableAll.Name = "btnEnableAll";
            this.btnEnableAll.Size = new System.Drawing.Size(75, 23);
            this.btnEnableAll.TabIndex = 8;
            this.btnEnableAll.Text = "Enable All";
            this.btnEnableAll.Click += new System.EventHandler(this.btnEnableAll_Click);
            // 
            // SubjectStoreEditControl
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "SubjectStoreEditControl";
            this.Size = new System.Drawing.Size(433, 400);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private SurveyToGo.ControlLib.FilterableDataGridView filterableDataGridView1;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Button btnDisableAll;
        private System.Windows.Forms.Button btnEnableAll;

        private void dgSubjectStore_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // only allow delete if nobody is protesting to the delete
            if (mHandleEvents && UserDeletingRow != null)
            {
                DataRowView v = e.Row.DataBoundItem as DataRowView;
                if (v != null)
                {
                    DataRow r = v.Row;
                    if (r != null)
                    {
                        // give any listeners a chance to cancel the delete
                        RowDeleteEventArgs args = new RowDeleteEventArgs();
                        args.Row = r;

                        UserDeletingRow(this, args);

                        e.Cancel = args.Cancel;
                    }
                }
            }
        }

        /// <summary>
        /// Loop through the columns marked with IsShadow = true and hide them
        /// </summary>
        private void MakeColumnsInvisable()
        {
            // Assumes grid column i matches table column i, because the same index is used for
            // both.
            for (int i = 0; i < filterableDataGridView1.DataGridViewCount; i++)
            {
                DataColumn c = mSubjectStoreTable.Columns[i];

                bool isShadow = true;

                // A column is hidden only when its IsShadow property exists and parses as true.
                // TryParse overwrites the initial value, so a missing or unparsable property
                // leaves the column visible.
                if (c.ExtendedProperties.ContainsKey(eLocatioExtendedProps.IsShadow.ToString()) &&
                        bool.TryParse(c.ExtendedProperties[eLocatioExtendedProps.IsShadow.ToString()].ToString(), out isShadow))
                {
                    if (isShadow == true)
                    {
                        mHiddenColumns.Add(c);
                        filterableDataGridView1.MakeColumnInvisable(i);
                    }
                }
            }
        }

        /// <summary>
        /// Create the check box for disabling/enabling branches and prefill it
        /// </summary>
        private void MakeDisabledBranches()
        {
            // The Disabled column is added only when a disabled list was passed and the working
            // table has a single-column primary key, since each branch ID is found with Rows.Find
            // on that one key. With a null list no column is added and branch handling stays off.
            if (mDisabledBrnaches != null && filterableDataGridView1.WorkingData.PrimaryKey != null && filterableDataGridView1.WorkingData.PrimaryKey.Length == 1)
            {
                mDisableBranchesColOrdinal = filterableDataGridView1.AddColumn("Disabled", "Disabled", typeof(bool), false);

                if (mDisableBranchesColOrdinal != -1)
                {
                    // find each item by primary key and set the branch to be diabled
                    DataRow r = null;
                    foreach (int d in mDisabledBrnaches)
                    {
                        r = filterableDataGridView1.WorkingData.Rows.Find(d);

                        if (r != null)
                        {
                            // IDs in the list that match no row are skipped.
                            r[mDisableBranchesColOrdinal] = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loop through all items and set the disable all box
        /// </summary>
        /// <param name="inDisabled"></param>
        private void SetDisableAllVisibleBranches(bool inDisabled)
        {
            // Only rows in FilteredData are changed, so rows hidden by the current grid filter
            // keep their Disabled value.
            if (mDisableBranchesColOrdinal != -1 && filterableDataGridView1.FilteredData != null)
            {
                foreach (DataRowView view in filterableDataGridView1.FilteredData)
                {
                    view.Row[mDisableBranchesColOrdinal] = inDisabled;
                }
            }
        }

        /// <summary>
        /// Go through the grid and fill in a list of disabled branches
        /// </summary>
        /// <returns>numeric array of disabled branch ID's</returns>
        public int[] GetDisabledBranches()
        {
            // Stays null when there is no Disabled column or when reading the rows throws, so
            // callers must tell null apart from an empty array.
            int[] returnInts = null;
            List<int> disabledBranches = new List<int>();

            if (mDisableBranchesColOrdinal != -1)
            {
                try
                {
                    // if there is only one primary key then it's e, if it's ever more than one, we'll need to redo this
                    DataColumn[] pKey = filterableDataGridView1.WorkingData.PrimaryKey;
                    int pKeyIdx = pKey[0].Ordinal;

                    // find all disabled branches
                    foreach (DataRow r in filterableDataGridView1.WorkingData.Rows)
                    {
                        // only add non-deleted rows with a disabled value true
                        if (r.RowState != DataRowState.Deleted && (bool)(r[mDisableBranchesColOrdinal]))
                        {
                            disabledBranches.Add((int)r[pKeyIdx]);
                        }
                    }
                    returnInts = disabledBranches.ToArray();
                }
                catch
                {
                }
            }
            
            return (returnInts);
        }

        /// <summary>
        /// Once a save goes down, we get the current list of disabled branches. Call this setter 
        /// each time people revert or navigate to a new node, otherwise it's going to create 
        /// confusion between nodes since the diabled branch list does not know how to clear itself
        /// </summary>
        public void RecreateOriginalDisabledBranches()
        {
            List<int> disabledBranches = new List<int>();

            if (mDisableBranchesColOrdinal != -1)
            {
                try
                {
                    // if there is only one primary key then it's e, if it's ever more than one, we'll need to redo this
                    DataColumn[] pKey = filterableDataGridView1.WorkingData.PrimaryKey;
                    int pKeyIdx = pKey[0].Ordinal;

                    // find all disabled branches
                    foreach (DataRow r in filterableDataGridView1.WorkingData.Rows)
                    {
                        // only add rows with a disabled value true
                        if (r[mDisableBranchesColOrdinal] != DBNull.Value && (bool)(r[mDisableBranchesColOrdinal]))
                        {
                            disabledBranches.Add((int)r[pKeyIdx]);
                        }
                    }
                    // Replaced only when the whole scan succeeds; on an exception the previous
                    // list is kept.
                    mDisabledBrnaches = disabledBranches.ToArray();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// when we add a new row for location stores:
        ///     we must enter an idex value
        ///     we must enter index values for each of the shadow columns
        /// </summary>
        /// <param name="inRow"></param>
        private void FillValuesForHiddenColumns(DataGridViewRow inRow)
        {
            // if all of this index stuff fails, then we have a main index
            int specialIndex = -1;
            int myIndex = -1;

            foreach (DataColumn c in mHiddenColumns)
            {
                specialIndex = -1;

                // set the idex value for this column
                if (c.ExtendedProperties.ContainsKey(eLocatioExtendedProps.OriginalShadowIDX.ToString()))
                {
                    // OriginalShadowIDX names the column holding the main value this shadow column
                    // indexes. Without it specialIndex stays -1 and GetIndex hands out a fresh
                    // index.
                    int.TryParse(c.ExtendedProperties[eLocatioExtendedProps.OriginalShadowIDX.ToString()].ToString(), out specialIndex);
                }

                if (specialIndex != -1)
                {
                    myIndex = GetIndex(inRow.Cells[specialIndex].Value.ToString(), specialIndex, c.Ordinal);
                }
                else
                {
                    myIndex = GetIndex(String.Empty, specialIndex, c.Ordinal);
                }

                // The shadow column gets either the index already used for the same main value or
                // the next free one.
                inRow.Cells[c.ColumnName].Value = myIndex;
            }
        }

        /// <summary>
        /// shadow columns are related to one main column.  If another row exists 
        /// with the same entry as the new row we just entered, set the index to 
        /// the index of that row.  Otherwise increment the index for each row
        /// </summary>
        /// <param name="inNewValue">new value to test against</param>
        /// <param name="inDataColIdx">Colimn to search</param>
        /// <param name="inIndexColIdx">Column index to search for</param>
        /// <returns></returns>
        private int GetIndex(string inNewValue, int inDataColIdx, int inIndexColIdx)
        {
            // Rows sharing the same main value share one index; a new value gets one more than the
            // largest index seen. Example: indexes 0, 2 and 1 with no match give 3; a row matching
            // a row whose index is 2 gets 2. An empty table gives 0.
            int returnIndex = -1;

            bool found = false;
            int maxIndex = -1;
            DataRow r = null;
            // The scan stops at the first matching row, so maxIndex may cover only part of the
            // table when a match is found.
            for (int i = 0; !found && i < mSubjectStoreTable.Rows.Count; i++)
            {
                r = mSubjectStoreTable.Rows[i];

                // With inDataColIdx of -1 nothing can match, so the result is always one past the
                // highest index.
                if (inDataColIdx != -1 && String.Compare(inNewValue, r[inDataColIdx].ToString()) == 0)
                {
                    returnIndex = (int)r[inIndexColIdx];
                    found = true;
                }
                else if (maxIndex < (int)r[inIndexColIdx])
                {
                    maxIndex = (int)r[inIndexColIdx];
                }
            }

            if (!found)
            {
                returnIndex = ++maxIndex;
            }

            return (returnIndex);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The event is raised only when there is something to save and the tree is not
            // refreshing. The flags are cleared after the listeners return.
            if (IsDirty && !mSnappyTreeView.IsRefreshing && SaveButtonClicked != null)
            {
                SaveButtonClicked(this, new EventArgs());

                // Clearing IsDirty raises Dirty_Changed, which lets the container update its tab.
                IsDirty = false;
                btnSave.Enabled = false;
            }
        }

        private void mSubjectStoreTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (mHandleEvents && !mSnappyTreeView.IsRefreshing)
            {
                IsDirty = true;
                btnSave.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // this will reject the changes on the backend
            mSubjectStoreTable.RejectChanges();

            btnSave.Enabled = false;
            IsDirty = false;
        }

        private void dgSubjectStore_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A duplicate primary key typed into the grid shows up as a ConstraintException.
            // Cancelling keeps the cell in edit mode so the user can correct it.
            if (e.Exception is ConstraintException)
            {
                MessageBox.Show("The location you are trying to add already exists, please change its details.");
                e.Cancel = true;
            }
        }

        private void filterableDataGridView1_Load(object sender, EventArgs e)
        {
        }

        #region IInnerTab
        public event System.EventHandler Dirty_Changed = null;

        public void TabClosed()
        {
        }

        /// <summary>
        /// Returns true if tab can be closed, false otherwise
        /// </summary>
        /// <returns></returns>
        public bool TabClosing()
        {
            bool returnValue = true;

            // don't close the tab if it is dirty unless the user actually wants to
            if (IsDirty && MessageBox.Show("Do you want to exit Location Store without saving?", "Location Store", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                returnValue = false;
            }
            return (returnValue);
        }

        /// <summary>
        /// inner container tab indication that form has unsaved data
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return (mDirty);
            }
            set
            {
                // Dirty_Changed fires only on a real change, so setting the same value repeatedly
                // raises nothing.
                if (value != mDirty)
                {
                    mDirty = value;
                    if (Dirty_Changed != null)
                    {
                        Dirty_Changed(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Inner container tab indication of control
        /// </summary>
        /// <returns></returns>
        public Control GetControl()
        {
            return (this);
        }

        /// <summary>
        /// Inner container tab indication for a local menu strip and tool strip
        /// Since this control does not have any, we simply stuff the strips with null
        /// </summary>
        /// <param name="outMenuStrip"></param>
        /// <param name="outToolStrip"></param>
        public void GetLocalMenus(out MenuStrip outMenuStrip, out ToolStrip outToolStrip)
        {
            outMenuStrip = null;
            outToolStrip = null;
        }

        /// <summary>
        /// Inner container tab response for additional tab data
        /// </summary>
        /// <returns></returns>
        public TabData GetTabData()
        {
            TabData tabData = new TabData();
            // Location tabs are reopened by store ID and key, subject store tabs by store ID and
            // name.
            if (mIsStoreLocation)
            {
                tabData.TabType = eTabType.LocationNode;
                tabData.AddParam(eTabParamNames.StoreID, mStoreID);
                tabData.AddParam(eTabParamNames.ClientID, mKey);
            }
            else
            {
                tabData.TabType = eTabType.SubjectStore;
                tabData.AddParam(eTabParamNames.StoreID, mStoreID);
                tabData.AddParam(eTabParamNames.StoreName, mStoreName);
            }
            return (tabData);
        }
        #endregion 
        private void btnDisableAll_Click(object sender, EventArgs e)
        {
            SetDisableAllVisibleBranches(true);
        }

        private void btnEnableAll_Click(object sender, EventArgs e)
        {
            SetDisableAllVisibleBranches(false);
        }
    }
}
