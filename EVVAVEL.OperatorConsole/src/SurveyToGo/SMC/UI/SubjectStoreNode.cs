/*
 * Represents one subject store in the tree as a leaf node built from a StoreDesc. The store's data
 * can open in a tab, or in an edit control placed in a panel. The control's save event sends only
 * the changed rows back through the service. Eleven verbs are defined once in a static array, and
 * DoVerb runs each through a dialog or a service call. When a change-making dialog reports
 * success, DoVerb reloads the open tab's data and asks the parent to refresh, which refetches the
 * whole store list. CompareTo orders nodes by store name so the parent can sort them.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Lorbenix.CoolTabControl;
using Lorbenix.GenericLib;
using SPSGWrap;
using STG.CommonControls.UI;
using EVVAVEL.OperatorConsole;
using SurveyToGo.ClientInterface;
using SurveyToGo.SMC.SubjectStore;
using SurveyToGo.SMC.SubjectStoreManager;
using SurveyToGo.SMC.UI;
using SurveyToGo.WebServices.Services.STGSubjStore;
using System.Web.Services.Protocols;

namespace SurveyToGo.SMC.UI
{
    /// <summary>
    /// STG subject store tree node.
    /// </summary>
    public class SubjectStoreNode : SnappyNode, IComparable
    {
        #region Private Members
        /// <summary>
        /// Store description
        /// </summary>
        private StoreDesc mStore;
        /// <summary>
        /// Subject Store control
        /// </summary>
        private SubjectStoreEditControl mSubjectStoreControl;
        /// <summary>
        /// Verbs collection
        /// </summary>
        private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[11];
        /// <summary>
        /// Verb ID list
        /// </summary>
        private enum eVerbs
        {
            /// <summary>
            /// Verb IDs begin at 2 and run up to 12. Each is cast to int for the verb array and the
            /// availability and visibility tables.
            /// </summary>
            Remove = 2,
            Refresh = 3,
            CreateSDF = 4,
            AddToStore = 5,
            ReplaceData = 6,
            SaveACopy = 7,
            Export = 8,
            Rename = 9,
            AddColumn = 10,
            RenameColumn = 11,
            Modify = 12,
        }

        #endregion Private Members

        #region Public Properties
        /// <summary>
        /// Read straight from the StoreDesc given to the constructor.
        /// </summary>
        public int StoreID
        {
            get { return mStore.storeID; }
        }
        public string StoreName
        {
            get { return mStore.storeName; }
        }

        /// <summary>
        /// Set once in the constructor to the store ID as text, for example "42" for store 42.
        /// </summary>
        private string mNodeID = string.Empty;

        public override string ID
        {
            get
            {
                return mNodeID;
            }
        }
        #region public Properties
        protected override eNewMenuItems? NewMenuItem
        {
            get
            {
                return eNewMenuItems.DataList;
            }
        }
        #endregion public Properties
        #endregion Public Properties

        /// <summary>
        /// GetVerbs returns this array exactly as filled here, one slot per enum value.
        /// </summary>
        static SubjectStoreNode()
        {
            sVerbCollection[0].ID = (int)eVerbs.Remove;
            sVerbCollection[0].Name = "Remove Store";

            sVerbCollection[1].ID = (int)eVerbs.Refresh;
            sVerbCollection[1].Name = "Refresh Store";

            sVerbCollection[2].ID = (int)eVerbs.CreateSDF;
            sVerbCollection[2].Name = "Create Mobile Store...";

            sVerbCollection[3].ID = (int)eVerbs.AddToStore;
            sVerbCollection[3].Name = "Append/Merge to Store...";

            sVerbCollection[4].ID = (int)eVerbs.ReplaceData;
            sVerbCollection[4].Name = "Replace Store data (override)...";

            sVerbCollection[5].ID = (int)eVerbs.SaveACopy;
            sVerbCollection[5].Name = "Save A Copy...";

            sVerbCollection[6].ID = (int)eVerbs.Export;
            sVerbCollection[6].Name = "Export...";

            sVerbCollection[7].ID = (int)eVerbs.Rename;
            sVerbCollection[7].Name = "Rename Store";

            sVerbCollection[8].ID = (int)eVerbs.AddColumn;
            sVerbCollection[8].Name = "Add column...";

            sVerbCollection[9].ID = (int)eVerbs.RenameColumn;
            sVerbCollection[9].Name = "Rename column...";

            sVerbCollection[10].ID = (int)eVerbs.Modify;
            sVerbCollection[10].Name = "Modify...";
        }

        #region Public Functions
        /// <summary>
        /// The node text shows the name followed by the ID in parentheses: a store named "Panel"
        /// with ID 42 reads "Panel (42)".
        /// </summary>
        public SubjectStoreNode(StoreDesc inStoreDesc)
        {
            mStore = inStoreDesc;
            mNodeID = mStore.storeID.ToString();
            this.Text = string.Format("{0} ({1})", mStore.storeName, mStore.storeID);
            ImageIndex = 7;
            SelectedImageIndex = 7;
        }

        /// <summary>
        /// Returns null; together with HasChildren returning false, this keeps the node a leaf.
        /// </summary>
        public override SnappyNode[] CreateInitialList()
        {
            return null;
        }


        public override bool HasChildren()
        {
            return false;
        }
        #region public Properties
        public override eSnappyShowMode ShowMode
        {
            get
            {
                return eSnappyShowMode.eCustom;
            }
        }

        /// <summary>
        /// Opens the store's tab by ID and name, passing the tree along.
        /// </summary>
        public override void ShowCustomTab()
        {
            GlobalTabCreatorCommon.Instance.OpenSubjectStoreTab(this.mStore.storeID, this.mStore.storeName,
                base.SnappyTree);
        }


        #endregion Properties 

        /// <summary>
        /// Clears the panel, then builds an edit control over data fetched from the service at this
        /// moment. If building the control or fetching the data fails, a "no subject store" label
        /// message goes in its place. The save handler is hooked only when the control is created.
        /// </summary>
        public override void ShowCustomGUI(Panel inPanel)
        {
            LabelMessageItem LMsg = new LabelMessageItem();

            inPanel.Controls.Clear();
            inPanel.DockPadding.All = 0;

            try
            {
                mSubjectStoreControl = new SubjectStoreEditControl(Guid.Empty, mStore.storeID, 
                    mStore.storeName, false, SnappyTree.TreeApiConn.STGSubjStoreService.GetData(mStore.storeID), this.SnappyTree);

                mSubjectStoreControl.SaveButtonClicked += new EventHandler(subjectStoreControl_SaveButtonClicked);
                mSubjectStoreControl.Dock = DockStyle.Fill;
                inPanel.Controls.Add(mSubjectStoreControl);
            }
            catch 
            {
                LMsg.Display(inPanel, eLabelMessageType.NoSubjectStoreShown);
                inPanel.Controls.Add(LMsg);
                LMsg.Visible = true;
            }
        }

        /// <summary>
        /// Leaving is refused only when the edit control has unsaved changes and the user answers
        /// No. If an exception occurs, an error box is shown and leaving is still allowed.
        /// </summary>
        public override bool LeaveCustomGUI()
        {
            bool rv = true;

            try
            {
                if ((mSubjectStoreControl != null) && (mSubjectStoreControl.IsDirty))
                {
                    if (MessageBox.Show("Do you want to exit " + mStore.storeName + " Subject Store without saving?", "Subject Store Remove", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        rv = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception accured in SubjectStoreNode::LeaveCustomGUI()" + "\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
            }

            return rv;
        }

        /// <summary>
        /// Delegates to the parent, so the whole store list is refetched and rebuilt. A node with
        /// no parent does nothing.
        /// </summary>
        public override void RefreshNode()
        {
            if (this.Parent != null)
            {
                this.Parent.RefreshNode();
            }
        }

        /// <summary>
        /// Sends only the changed rows to the server with a longer timeout. The service's original
        /// timeout is restored in every case.
        /// </summary>
        private void subjectStoreControl_SaveButtonClicked(object sender, EventArgs e)
        {
            // Captured before the try so the finally block can restore it even if SetData throws.
            int orgTimeout = SnappyTree.TreeApiConn.STGSubjStoreService.Timeout;
            try
            {
                // 10 × 60 × 1000 = 600000 ms, so the upload can run for ten minutes.
                SnappyTree.TreeApiConn.STGSubjStoreService.Timeout = 10 * 60 * 1000;

                SubjectStoreEditControl SECntrol = (SubjectStoreEditControl)sender;

                // DataSet.GetChanges returns only added, modified and deleted rows, or null when
                // nothing changed.
                SnappyTree.TreeApiConn.STGSubjStoreService.SetData(mStore.storeID, SECntrol.SubjectStoreData.GetChanges(), null, null);
                // Marks the rows unchanged only after SetData returned. If SetData throws, this is
                // skipped and the changes stay pending for the next save.
                SECntrol.SubjectStoreData.AcceptChanges();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception accured in SubjectStoreNode::subjectStoreControl_SaveButtonClicked()" + "\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
            }
            finally
            {
                SnappyTree.TreeApiConn.STGSubjStoreService.Timeout = orgTimeout;
            }
        }
        #endregion public Functions

        #region Verbs
        public override SnappyNodeVerb[] GetVerbs()
        {
            return sVerbCollection;
        }

        /// <summary>
        /// Every verb is reported as available.
        /// </summary>
        public override Hashtable GetAvailableVerbs()
        {
            return new Hashtable()
            {
                {(int)eVerbs.Remove, true},
                {(int)eVerbs.Refresh, true},
                {(int)eVerbs.CreateSDF, true},
                {(int)eVerbs.AddToStore, true},
                {(int)eVerbs.ReplaceData, true},
                {(int)eVerbs.SaveACopy, true},
                {(int)eVerbs.Export, true},
                {(int)eVerbs.Rename, true},
                {(int)eVerbs.AddColumn, true},
                {(int)eVerbs.RenameColumn, true},
                {(int)eVerbs.Modify, true},
            };
        }

        /// <summary>
        /// Only CreateSDF appears in this table. It is visible only while both Ctrl and Shift are
        /// held when the menu is built. Ctrl alone gives false; Ctrl+Shift gives true.
        /// </summary>
        public override Hashtable GetVisibleVerbs()
        {
            return new Hashtable()
            {
                {(int)eVerbs.CreateSDF, ((Control.ModifierKeys & Keys.Control) == Keys.Control) && (!((((int)Control.ModifierKeys) & ((int)Keys.Shift)) == 0))}
            }; 
        }
        

        /// <summary>
        /// Verbs that open a dialog or wizard reload the open tab and refresh only when it reports
        /// success. These are AddToStore, ReplaceData, AddColumn, RenameColumn and Modify. Remove,
        /// SaveACopy and Export refresh in every case, and CreateSDF never refreshes. Any exception
        /// shows an error box.
        /// </summary>
        public override void DoVerb(int inID)
        {
            try
            {
                switch ((eVerbs)inID)
                {
                    case eVerbs.Remove:
                        // VerbRemove reports its own errors. The refresh after it runs even if the
                        // user declined or the delete failed.
                        VerbRemove();
                        this.RefreshNode();
                        break;
                    case eVerbs.Refresh:
                        this.RefreshNode();
                        break;
                    case eVerbs.CreateSDF:
                        CreateSDF();
                        break;
                    case eVerbs.AddToStore:
                        if (AddToStore())
                        {
                            RefreshTabControlData();
                            RefreshNode();
                        }
                        break;
                    case eVerbs.ReplaceData:
                        if (OverrideStore())
                        {
                            RefreshTabControlData();
                            RefreshNode();
                        }
                        break;
                    case eVerbs.SaveACopy:
                        SaveACopy();
                        this.RefreshNode();
                        break;
                    case eVerbs.Export:
                        Export();
                        this.RefreshNode();
                        break;
                    case eVerbs.Rename:
                        // The dialog starts with the current store name. The server is asked to
                        // rename only when it returns OK.
                        ChangeLocationName lDlg = new ChangeLocationName(mStore.storeName);
                        if (lDlg.ShowDialog() == DialogResult.OK)
                        {
                            STGApiConn.STGSubjStoreService.RenameSubjectStore(mStore.storeID, lDlg.StoreName);
                            RefreshNode();
                        }
                        break;
                    case eVerbs.AddColumn:
                        if (AddColumn())
                        {
                            RefreshTabControlData();
                            RefreshNode();
                        }
                        break;
                    case eVerbs.RenameColumn:
                        if (RenameColumn())
                        {
                            RefreshTabControlData();
                            RefreshNode();
                        }
                        break;
                    case eVerbs.Modify:
                        ModifySubjectStore lModDlg = new ModifySubjectStore(this.SnappyTree.TreeApiConn, this.StoreID, eStoreType.Subjects);
                        if (lModDlg.ShowDialog() == DialogResult.OK)
                        {
                            this.RefreshTabControlData();
                            this.RefreshNode();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception accured in SubjectStoreNode::DoVerb()" + "\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
            }
        }

        /// <summary>
        /// Reloads the store's open tab with freshly fetched data. Nothing happens when there is no
        /// tab manager or when the tab's inner control is not a SubjectStoreEditControl.
        /// </summary>
        public void RefreshTabControlData()
        {
            if (SnappyTree.TabManager != null)
            {
                FATabStripItem lTab = SnappyTree.TabManager.GetSubjectStoreTab(StoreID);
                SubjectStoreEditControl lSControl = SnappyTree.TabManager.GetInnerTab(lTab) as SubjectStoreEditControl;

                if (lSControl != null)
                {
                    lSControl.ReloadData(
                        StaticUtils.STGAPI.STGSubjStoreService.GetData(StoreID), null);
                }
            }
        }

        /// <summary>
        /// The result gates the tab reload and refresh in DoVerb.
        /// </summary>
        private bool RenameColumn()
        {
            RenameSubjectStoreColumn lFrm = new RenameSubjectStoreColumn(
                SnappyTree.TreeApiConn, StoreID);

            return lFrm.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Returns true only when the add-column dialog closes with OK.
        /// </summary>
        private bool AddColumn()
        {
            AddSubjectStoreColumn lFrm = new AddSubjectStoreColumn(SnappyTree.TreeApiConn, StoreID);

            return lFrm.ShowDialog() == DialogResult.OK;
        }


        /// <summary>
        /// Shown modally over the tree's parent form. Its result is not used.
        /// </summary>
        private void CreateSDF()
        {
            StoreToSDFForm lFrm = new StoreToSDFForm(SnappyTree.TreeApiConn, mStore.storeID);


            lFrm.ShowDialog(SnappyTree.ParentForm);
        }


        /// <summary>
        /// Builds an error text and shows it only if it is non-empty. Declining the confirmation,
        /// or a successful delete, shows nothing.
        /// </summary>
        private void VerbRemove()
        {
            string res = string.Empty;
            try
            {
                if (MessageBox.Show("Are you sure you want to remove \"" + mStore.storeName + "\" Subject Store?", "Subject Store Remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
	            {
                    // When the delete returns false, the reason is read from the user store
                    // service's auth header. Not authorized is checked first, then not logged in
                    // (which uses the server's message), then a generic text.
                    if (!(SnappyTree.TreeApiConn.STGSubjStoreService.DeleteSubStore(mStore.storeID)))
                    {
                        if (SnappyTree.TreeApiConn.STGUserStoreService.AuthInfoHeaderValue.NotAuthorized)
                        {
                            res = "You are not authorized to delete subject store";
                        }
                        else
                        {
                            if (SnappyTree.TreeApiConn.STGUserStoreService.AuthInfoHeaderValue.NotLoggedin)
                            {
                                res = SnappyTree.TreeApiConn.STGUserStoreService.AuthInfoHeaderValue.ErrorMessage;
                            }
                            else
                            {
                                res = "Error while deleting subject store";
                            }
                        }
                    }
                }
                   
            }
            catch (Exception ex)
            {
                // Appended rather than assigned, so a message already built is kept ahead of the
                // connection error.
                res = res + "Error connection to server.\n" + ex.Message;
            }

            if (res != string.Empty)
            {
                MessageBox.Show(res, "SurveyToGo Management Console Error");
            }
        }


        /// <summary>
        /// Calls the same helper as OverrideStore, differing only in the fourth argument (true
        /// here). Its boolean result gates the reload in DoVerb.
        /// </summary>
        private bool AddToStore()
        {
            return SurveyToGo.SMC.SubjectStore.AddToStore.ShowAddToStore(
                this.SnappyTree.ParentForm, 
                this.SnappyTree.TreeApiConn, this.mStore.storeID, true, false);
        }

        /// <summary>
        /// Same call as AddToStore but with false as the fourth argument.
        /// </summary>
        private bool OverrideStore()
        {
            return SurveyToGo.SMC.SubjectStore.AddToStore.ShowAddToStore(
                this.SnappyTree.ParentForm, 
                this.SnappyTree.TreeApiConn, this.mStore.storeID, false, false);
        }


        /// <summary>
        /// The dialog's result is ignored, and DoVerb refreshes afterwards either way.
        /// </summary>
        private void SaveACopy()
        {
            SaveACopy lFAcopy = new SaveACopy(SnappyTree.TreeApiConn, this.StoreID);

            lFAcopy.ShowDialog(this.SnappyTree.ParentForm);
        }

        /// <summary>
        /// Writes the store's data to the Excel file the user picks. Nothing is fetched or written
        /// if the dialog is cancelled.
        /// </summary>
        private void Export()
        {
            SaveFileDialog lSaveFileDlg = new SaveFileDialog();

            lSaveFileDlg.Filter = "Excel Files (2003 *.xls)|*.xls|Excel Files (2007 *.xlsx)|*.xlsx";
            lSaveFileDlg.Title = "Choose file";
            
            DialogResult lDr = lSaveFileDlg.ShowDialog(this.SnappyTree.ParentForm);
            if (lDr == DialogResult.OK)
            {
                // Get the data
                DataSet lDs = SnappyTree.TreeApiConn.STGSubjStoreService.GetData(mStore.storeID);

                // Only the first table is written. A DataSet with no tables produces no file.
                if (lDs.Tables.Count > 0)
                {
                    WorkbookWrap.WriteFromTable(lSaveFileDlg.FileName, lDs.Tables[0]);
                }
            }
        }

        /// <summary>
        /// Orders nodes by store name using string.CompareTo. An object that is not a
        /// SubjectStoreNode compares as equal (0). Any exception is shown in a box and also yields
        /// 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            int Res = 0;
            try
            {
                if (obj is SubjectStoreNode)
                {
                    SubjectStoreNode temp = (SubjectStoreNode)obj;
                    Res = mStore.storeName.CompareTo(temp.StoreName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception accured in SubjectStoreNode::CompareTo()" + "\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
            }

            return Res;
        }
        #endregion Verbs
    }

}
