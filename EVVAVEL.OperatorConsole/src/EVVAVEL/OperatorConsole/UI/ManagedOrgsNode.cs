/*
 * Builds a tree branch for an operator console: one fixed parent node that lists managed
 * organizations, and one child node per organization. The parent fetches the organization list
 * from the API connection the first time OrgProps is read and keeps it until RefreshNode clears
 * it. CreateInitialList wraps each entry in a ManagedOrgsNode and sorts the nodes by organization
 * name through CompareTo. Each child shows a billing pane for its organization and offers four
 * verbs, some of them limited to super users. After a successful edit, a child refreshes its
 * parent, which drops the cached list so it is fetched again.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using STG.CommonControls.UI;
using SurveyToGo.ClientInterface;


namespace EVVAVEL.OperatorConsole.UI
{
    /// <summary>
    /// Summary description for ManagedOrgsMainNode.
    /// </summary>
    public class ManagedOrgsMainNode : STG.CommonControls.UI.SnappyNode
    {
        /// <summary>
        /// Cached organization list; null means it has not been fetched yet or was cleared by
        /// RefreshNode.
        /// </summary>
        private IOrgProps[]  mOrgProps = null;
        public IOrgProps[]  OrgProps
        {
            get
            {
                // Fetches lazily, so building the node costs no API call. If the fetch returns
                // null, the next read tries again.
                if (mOrgProps == null)
                {               
                    mOrgProps = STGApiConn.OrganizationManager.GetManagedOrgsWithNames();                 
                }
                return mOrgProps;
            }
        }
              
        public ManagedOrgsMainNode() : base()
        {
            Text = "Managed Organizations";
            ImageIndex = 2;
            SelectedImageIndex = 2;
        }

        /// <summary>
        /// Supplying a list up front skips the first fetch; passing null keeps lazy loading.
        /// </summary>
        public ManagedOrgsMainNode(IOrgProps[] inManagedOrgProps) : this()
        {
            mOrgProps = inManagedOrgProps;
        }

        public override string ID
        {
            get
            {
                return STG.CommonControls.UI.eConstantNodesID.ManagedOrgsMain.ToString();
            }
        }

        public override STG.CommonControls.UI.SnappyNode[] CreateInitialList()
        {
            System.Collections.Generic.List<STG.CommonControls.UI.SnappyNode> childList = new System.Collections.Generic.List<STG.CommonControls.UI.SnappyNode>();
            foreach (IOrgProps props in OrgProps)
	        {
                childList.Add(new ManagedOrgsNode(props));
             }   

            // The list sort uses ManagedOrgsNode.CompareTo, so the children come out ordered by
            // organization name, e.g. "Beta" after "Alpha".
            childList.Sort();
            return childList.ToArray();
        }

        public override bool HasChildren()
        {
            bool hasChildren = false;
            // Any exception from the lazy fetch is swallowed here, so a failing connection shows
            // the node as having no children instead of raising an error.
            try
            {
                if (OrgProps != null)
                {
                   hasChildren = OrgProps.Length > 0;
                }
            }
            catch
            {
            }
            return hasChildren;
        }

        public override STG.CommonControls.UI.eSnappyShowMode ShowMode
        {
            get
            {
                return STG.CommonControls.UI.eSnappyShowMode.eList;
            }
        }
        
        public override bool LeaveCustomGUI()
        {
            return true;
        }

        public override void RefreshNode()
        {
            // Clearing the cache makes the next OrgProps read fetch again; the tree is then told
            // to rebuild this node's children.
            mOrgProps = null;
            SnappyTree.IWasRefreshed(this);
        }

        public override STG.CommonControls.UI.SnappyNodeVerb[] GetVerbs()
        {
            return null;
        }

        public override System.Collections.Hashtable GetAvailableVerbs()
        {
            return null;
        }

        public override void DoVerb(int ID)
        {
            
        }
    }

    // ************************************************
    //  ManagedOrgsNode
    // ************************************************
    public class ManagedOrgsNode : STG.CommonControls.UI.SnappyNode, System.IComparable
    {
        /// <summary>
        /// The organization this node stands for, set once by the constructor and used by every
        /// verb and by the billing views.
        /// </summary>
        private IOrgProps mOrgProps = null;
        public string OrgName
        {
            get
            {
                return mOrgProps.OrgName;
            }
        }

        /// <summary>
        /// Because the first value is 2, the IDs are OrgProps=2, AddResults=3, OrgRights=4 and
        /// OrgFeatures=5; these ints are the verb IDs passed to DoVerb and the keys of the enabled
        /// and visible tables.
        /// </summary>
        private enum eVerbs {OrgProps=2,AddResults,OrgRights,OrgFeatures};
        
        static STG.CommonControls.UI.SnappyNodeVerb[] sVerbCollection;
        
        private string mNodeID = string.Empty;

        public ManagedOrgsNode(IOrgProps inOrgProps)
        {
            Text = inOrgProps.OrgName;
            ImageIndex = 2;
            SelectedImageIndex = 2;
            mOrgProps = inOrgProps;
            // The ID is the organization's ID rather than a constant, so each organization node
            // has its own ID.
            mNodeID = mOrgProps.OrgID.ToString();
        }

        /// <summary>
        /// Builds the verb list shared by all instances once; its display order (properties,
        /// rights, features, add results) differs from the enum order.
        /// </summary>
        static ManagedOrgsNode()
        {
            sVerbCollection = new STG.CommonControls.UI.SnappyNodeVerb[4];
            sVerbCollection[0].ID = (int)eVerbs.OrgProps;
            sVerbCollection[0].Name = "Organization Properties";
            sVerbCollection[1].ID = (int)eVerbs.OrgRights;
            sVerbCollection[1].Name = "Organization Rights";
            sVerbCollection[2].ID = (int)eVerbs.OrgFeatures;
            sVerbCollection[2].Name = "Organization Features";
            sVerbCollection[3].ID = (int)eVerbs.AddResults;
            sVerbCollection[3].Name = "Add Results";

        }
        public override string ID
        {
            get
            {
                return mNodeID;
            }
        }

        public override bool DisplayNodeGUI
        {
            get
            {
                return true;
            }
        }

        public override STG.CommonControls.UI.SnappyNode[] CreateInitialList()
        {
            return null;
        }


        public override bool HasChildren()
        {
            return false;
        }

        public override STG.CommonControls.UI.eSnappyShowMode ShowMode
        {
            get
            {
                return STG.CommonControls.UI.eSnappyShowMode.eCustom;
            }
        }
     
        public override bool LeaveCustomGUI()
        {
            return true;
        }
        
        public override void RefreshNode()
        {
            // Refreshes the parent, which refetches the whole organization list, so an edited name
            // appears re-sorted.
            Parent.RefreshNode();
        }

  		public override void NodeDoubleClickedPanelMode()
		{
            DoEditOrgProps();
  		}

        public override STG.CommonControls.UI.SnappyNodeVerb[] GetVerbs()
        {
            return sVerbCollection;
        }

        public override System.Collections.Hashtable GetAvailableVerbs()
        {
            // Maps each verb ID to whether it can be used: properties and add results for
            // everyone, rights and features only for super users.
            Hashtable enabled = new Hashtable();
            enabled.Add((int)eVerbs.OrgProps, true);
            enabled.Add((int)eVerbs.OrgRights, STGApiConn.LocalUser.IsSuperUser);
            enabled.Add((int)eVerbs.AddResults, true);
            enabled.Add((int)eVerbs.OrgFeatures, STGApiConn.LocalUser.IsSuperUser);
            return enabled;
        }

        public override System.Collections.Hashtable GetVisibleVerbs()
        {
            // Only non-super users get entries, which hide AddResults and OrgFeatures; super users
            // get an empty table. AddResults is therefore enabled for all users but hidden from
            // those who are not super users.
            Hashtable vis = new Hashtable();
            if (!STGApiConn.LocalUser.IsSuperUser)
            {
                vis.Add((int)eVerbs.AddResults, false);
                vis.Add((int)eVerbs.OrgFeatures, false);
            }

            return vis;
        }

        public override void DoVerb(int ID)
        {
            try
            {
                // An ID outside the enum matches no case and does nothing.
                switch ((eVerbs)ID)
                {
                    case eVerbs.OrgProps:
                        DoEditOrgProps();
                        break;
                    case eVerbs.AddResults:
                        AddResults();
                        break;
                    case eVerbs.OrgRights:
                        DoEditOrgRights();
                        break;
                    case eVerbs.OrgFeatures:
                        DoEditOrgFeatures();
                        break;
                }

            }
            catch (Exception e)
            {
                // The rights, properties and add-results handlers catch their own exceptions, so
                // in practice this mostly reports failures from the feature editor.
                MessageBox.Show("Exception occurred in ManagedOrgsNode\n" + e.Message + "\n", "SurveyToGo Management Console Error");
            }

        }


        private void DoEditOrgFeatures()
        {
            // Opens a modal editor; no refresh follows, whatever the dialog result.
            FeatureEditor fe = new FeatureEditor(SnappyTree.TreeAlvaTraConn, this.mOrgProps.OrgID, this.mOrgProps.OrgName);
            fe.ShowDialog();
        }

        private bool DoEditOrgRights()
        {
            bool worked = false;
            try
            {
                OrgRights edit = new OrgRights();
                edit.MyInit(mOrgProps);
                // Changes are saved and the list refreshed only when the dialog closes with OK.
                if (edit.ShowDialog() == DialogResult.OK)
                {
                    mOrgProps.Save();
                    RefreshNode();
                    worked = true;
                }
            }
            catch (Exception e)
            {
                // The exception is discarded, and the method returns false.
                e.ToString();
            }
            return worked;
        }

        public override void ShowCustomGUI(System.Windows.Forms.Panel inPanel)
        {
            try
            {
                // Fills the panel with the billing control for this organization; a failure is
                // swallowed and leaves the panel empty.
                BillingRightPaneControl ctrl = new BillingRightPaneControl(SnappyTree.TreeApiConn, mOrgProps.OrgID, mOrgProps.OrgName, false, true, true);
                ctrl.Dock = System.Windows.Forms.DockStyle.Fill;
                inPanel.Controls.Add(ctrl);
            }
            catch (System.Exception)
            {
            }
        }

        public override void ShowCustomTab()
        {
            // Opens the same billing view in a tab, with the same three flags as the pane.
            GlobalTabCreatorCommon.Instance.OpenBillingTab(mOrgProps.OrgID, mOrgProps.OrgName, false, true, true);
        }

        private bool DoEditOrgProps()
        {
            bool worked = false;
            try
            {
                // Unlike the rights edit, no Save is called here; a true result only triggers the
                // refresh.
                if (EditLocProps.Edit(null, STGApiConn, mOrgProps) == true)
                {
                    RefreshNode();
                    worked = true;
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
            return worked;
        }

        private bool AddResults()
        {
            bool worked = false;
            try
            {
                // The dialog takes a list of organizations, so this node's single organization is
                // wrapped in a one-element array.
                IOrgProps[] orgPropsList = new IOrgProps[] {mOrgProps};
                AddResults arForm = new AddResults(STGApiConn, orgPropsList);
                if (arForm.ShowDialog() == DialogResult.OK)
                {
                    worked = true;
                }
            }
            catch (Exception)
            {

            }
            return worked;
        }


        #region IComparable Members

        /// <summary>
        /// Orders nodes with the string CompareTo on organization names. A non-ManagedOrgsNode
        /// argument, or any exception such as a null name, gives 0, so those pairs count as equal
        /// when sorting.
        /// </summary>
        public int CompareTo(object obj)
        {
            int compareVal = 0;
            try
            {
                if (obj is ManagedOrgsNode)
                {
                    ManagedOrgsNode mon = (ManagedOrgsNode)obj;
                    compareVal = this.mOrgProps.OrgName.CompareTo(mon.OrgName);
                }
            }
            catch (Exception)
            {

            }
            return compareVal;
        }

        #endregion
    }
}
