/*
 * Shows the list of subject stores from the STGSubjStore service as a tree node, and offers verbs
 * to create a store or refresh the list. The list is fetched lazily through SubStores and cached
 * in mStores. RefreshNode clears that cache and notifies the tree, so the next CreateInitialList
 * or HasChildren call fetches it again. CreateInitialList wraps each StoreDesc in a
 * SubjectStoreNode and returns the nodes sorted. Creating a store, from either a verb or the
 * DataList "new" action, opens a modal dialog and refreshes only when it returns OK.
 */
using System;
using SurveyToGo.WebServices.Services.STGSubjStore;
using SurveyToGo.SMC.SubjectStore;
using System.Collections;
using System.Windows.Forms;
using SurveyToGo.ClientInterface;
using SurveyToGo.SMC.SubjectStoreManager;
using Lorbenix.CoolTabControl;
using SurveyToGo.SMC.UI;
using STG.CommonControls.UI;

namespace SurveyToGo.SMC.UI
{
    /// <summary>
    /// STG parent subject stores tree node.
    /// </summary>
    public class SubjectStoreMainNode : SnappyNode
    {
        #region Private members
        /// <summary>
        /// List of stores descriptions
        /// </summary>
        private StoreDesc[] mStores = null;
        /// <summary>
        /// Verbs collection
        /// </summary>
        private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[3];
        /// <summary>
        /// Verb ID list
        /// </summary>
        private enum eVerbs
        {
            /// <summary>
            /// These values are cast to int to become the verb IDs in sVerbCollection and in the
            /// availability table. DoVerb casts an incoming ID back to this enum.
            /// </summary>
            Create = 2,
            ManageProviders = 3,
            Refresh = 4,
        }
        #endregion Private members

        #region public Properties
        /// <summary>
        /// Fetches the stores on first access and keeps them until RefreshNode clears the cache. A
        /// failed fetch is swallowed and leaves mStores null. Callers therefore get null, and the
        /// next access tries again.
        /// </summary>
        private StoreDesc[] SubStores
        {
            get
            {
                try
                {
                    if (mStores == null)
                    {
                        mStores = SnappyTree.TreeApiConn.STGSubjStoreService.GetStores();
                    }
                }
                catch { }

                return mStores;
            }
        }

        /// <summary>
        /// A fixed ID taken from the SubjectStores constant's name, so it does not depend on the
        /// node text.
        /// </summary>
        public override string ID
        {
            get
            {
                return eConstantNodesID.SubjectStores.ToString();
            }
        }
        #region public Properties
        /// <summary>
        /// InnerDoNewAction handles this DataList item by opening the create-store dialog.
        /// </summary>
        protected override eNewMenuItems? NewMenuItem
        {
            get
            {
                return eNewMenuItems.DataList;
            }
        }
        #endregion public Properties

        #endregion Properties 

        /// <summary>
        /// GetVerbs returns the three verbs in the order filled here.
        /// </summary>
        static SubjectStoreMainNode()
        {
            sVerbCollection[0].ID = (int)eVerbs.Create;
            sVerbCollection[0].Name = "Create a new Subject Store";
            
            sVerbCollection[1].ID = (int)eVerbs.ManageProviders;
            sVerbCollection[1].Name = "Manage Providers";

            sVerbCollection[2].ID = (int)eVerbs.Refresh;
            sVerbCollection[2].Name = "Refresh Subject Stores List";
        }
  
        #region public Functions

        public SubjectStoreMainNode(string inNodeText)
        {
            this.Text = inNodeText;

            this.ImageIndex = 4;
            this.SelectedImageIndex = 4;
        }

        /// <summary>
        /// Any exception, including the one from iterating a null SubStores after a failed fetch,
        /// shows an error box and returns the empty array created up front.
        /// </summary>
        public override SnappyNode[] CreateInitialList()
        {
            ArrayList lList = new ArrayList();
            SnappyNode[] Res = new SnappyNode[0];

            try
            {
                foreach (StoreDesc lcs in SubStores)
                {
                    lList.Add(new SubjectStoreNode(lcs));
                }

                Res = (SnappyNode[])lList.ToArray(typeof(SnappyNode));
                // Sorts with the default comparer for SnappyNode. SubjectStoreNode.CompareTo
                // orders nodes by store name.
                Array.Sort<SnappyNode>(Res);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception accured in SubjectStoreMainNode::CreateInitialList()" + "\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
            }

           return Res;
        }

        /// <summary>
        /// Returns true only when the fetched list is non-null and non-empty. A failed fetch gives
        /// false. The second read of SubStores uses the cached array.
        /// </summary>
        public override bool HasChildren()
        {
            bool Res = false;
            try 
	        {	        	
                if (SubStores != null)
                {
                    Res = SubStores.Length != 0;
                }
	        }
	        catch (Exception ex)
	        {
                MessageBox.Show("Exception accured in SubjectStoreMainNode::HasChildren()" + "\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
	        }
            
            return Res;
        }
        #region public Properties
        public override eSnappyShowMode ShowMode
        {
            get
            {
                return eSnappyShowMode.eList;
            }
        }
        #endregion Properties

        public override bool LeaveCustomGUI()
        {
            return true;
        }


        /// <summary>
        /// The cache is cleared before the tree is notified, so any later read of SubStores fetches
        /// a fresh list.
        /// </summary>
        public override void RefreshNode()
        {
            mStores = null;

            SnappyTree.IWasRefreshed(this);
        }
        #endregion public Functions

        #region Verbs

        public override SnappyNodeVerb[] GetVerbs()
        {
            return sVerbCollection;
        }

        /// <summary>
        /// ManageProviders is marked unavailable and DoVerb has no case for it.
        /// </summary>
        public override Hashtable GetAvailableVerbs()
        {
            return new Hashtable()
            {
                {(int)eVerbs.Create, true},
                {(int)eVerbs.ManageProviders, false},
                {(int)eVerbs.Refresh, true},
            };
        }

        public override void DoVerb(int inID)
        {
            try
            {
                switch ((eVerbs)inID)
                {
                    case eVerbs.Create:
                        CreateNewStore();
                        break;
                    case eVerbs.Refresh:
                        this.RefreshNode();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception accured in SubjectStoreMainNode::DoVerb()" + "\n" + ex.Message + "\n", "SurveyToGo Management Console Error");
            }
        }

        /// <summary>
        /// Returns true only for the DataList action, the same one that NewMenuItem advertises.
        /// </summary>
        protected override bool InnerDoNewAction(eNewMenuItems inAction)
        {
            bool rv = false;
            if (inAction == eNewMenuItems.DataList)
	        {
                CreateNewStore();
                rv = true;
	        }

            return rv;
        }

        /// <summary>
        /// The list is refreshed only when the dialog closes with OK.
        /// </summary>
        private void CreateNewStore()
        {
            AddNewSubjectStore lANewSubjStoreDlg = new AddNewSubjectStore(SnappyTree.TreeApiConn, eStoreType.Subjects);
            lANewSubjStoreDlg.ShowDialog(SnappyTree.ParentForm);

            if (lANewSubjStoreDlg.DialogResult == DialogResult.OK)
            {
                lANewSubjStoreDlg.Dispose();

                this.RefreshNode();
            }
        }
        #endregion Verbs
    }
}
