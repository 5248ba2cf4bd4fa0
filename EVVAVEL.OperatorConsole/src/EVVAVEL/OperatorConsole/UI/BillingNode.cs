/*
 * Builds the account branch of the console's node tree. BillingNode is the parent: it creates the
 * report children, offers two verbs that open the transfer-results and add-results dialogs, and
 * hides each verb when the local user lacks the matching right. It loads the managed organizations
 * on first use and keeps them for both dialogs. BillingNodesBase gives the children a shared leaf
 * behaviour with custom tabs and no verbs. Each subclass sets its caption and icon, opens its own
 * tab in ShowCustomTab, and answers KnowTab only for the tab type and key it opens, so a tab can
 * be matched back to the node that owns it.
 */
using System;
using STG.CommonControls.UI;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using EVVAVEL.OperatorConsole.Operations;


namespace EVVAVEL.OperatorConsole.UI
{
    public class BillingNode : SnappyNode
    {
        #region Members

        /// <summary>
        /// Verb IDs start at 2, so AddResults is 3. The same numbers key the verb collection, the
        /// hashtables and the switch in DoVerb.
        /// </summary>
        private enum eVerbs
        {
            TransferResults = 2,
            AddResults
        }

        /// <summary>
        /// Format string for the error box; {0} takes the full exception text from ex.ToString().
        /// </summary>
        private const string mUnknownException = "Unexpected error occurred.\r\n{0}";
        private const string mUnknownExceptionTitle = "SurveyToGo Managment Console";
        /// <summary>
        /// Null until ManagedOrgs is first read, then holds the fetched organizations for the life
        /// of the node.
        /// </summary>
        private SurveyToGo.ClientInterface.IOrgProps[] mManagedOrgs = null;   
        /// <summary>
        /// Static, so every BillingNode returns the same array from GetVerbs.
        /// </summary>
        private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[] {
                                new SnappyNodeVerb { ID = (int)eVerbs.TransferResults, Name = "Transfer Results" }, 
                                new SnappyNodeVerb { ID = (int)eVerbs.AddResults, Name = "Add Results" }
                            };

        #endregion

        public BillingNode() : base() {
            Text = "My SurveyToGo Account";
            ImageIndex = 38;
            SelectedImageIndex = 38;
        }

        public override string ID
        {
            get
            {
                return eConstantNodesID.BillingNode.ToString();
            }
        }

        #region Accessor
        
        public SurveyToGo.ClientInterface.IOrgProps[] ManagedOrgs
        {
            get
            {
                // The list is fetched only while the cache is null. If the call returns null, it
                // is asked for again on the next read.
                if (mManagedOrgs == null)
                    mManagedOrgs = STGApiConn.OrganizationManager.GetManagedOrgsWithNames();
                return mManagedOrgs;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Child order here is the order of the nodes under the account branch. The purchase node
        /// is added, and put first, only when buying is enabled in the settings and the connection
        /// allows buying its own interviews.
        /// </summary>
        public override SnappyNode[] CreateInitialList()
        {
            List<SnappyNode> lstClientNodes = new List<SnappyNode>();
            if (CommonSettings.BuyingEnabled && STGApiConn.CanBuyOwn)
            {
                lstClientNodes.Add(new PurchaseNode());
            }
            lstClientNodes.Add(new UsageReport());
            lstClientNodes.Add(new MonthlyReport());
            lstClientNodes.Add(new ResultAttachmentReport());
            lstClientNodes.Add(new SMSUsageReport());
            lstClientNodes.Add(new UsageByPeriodReport());
            lstClientNodes.Add(new StorageUsageReport());

            return lstClientNodes.ToArray();
        }
        public override bool HasChildren()
        {
            return true;
        }
        public override eSnappyShowMode ShowMode
        {
            get
            {
                return eSnappyShowMode.eList;
            }
        }
        public override bool LeaveCustomGUI()
        {
            return true;
        }
        /// <summary>
        /// Delegates to the parent, so a refresh here refreshes the branch above this node.
        /// </summary>
        public override void RefreshNode()
        {
            Parent.RefreshNode();
        }
        public override SnappyNodeVerb[] GetVerbs()
        {
            return sVerbCollection;
        }
        /// <summary>
        /// Both verbs are always reported as available; which ones the user sees is decided in
        /// GetVisibleVerbs.
        /// </summary>
        public override Hashtable GetAvailableVerbs()
        {
            return new Hashtable { {(int)eVerbs.TransferResults, true}, {(int)eVerbs.AddResults, true}};
        }
        /// <summary>
        /// Holds only false entries for the verbs to hide, so a super user who can manage the
        /// organization gets an empty table. Add Results needs super-user rights and Transfer
        /// Results needs the manage-organization right.
        /// </summary>
        public override Hashtable GetVisibleVerbs()
        {
            Hashtable hash = new Hashtable();
            if (!STGApiConn.LocalUser.IsSuperUser)
            {
                hash.Add((int)eVerbs.AddResults, false);
            }
            if (!STGApiConn.CanManageOrg)
            {
                hash.Add((int)eVerbs.TransferResults, false);
            }
            return hash;
        }
        /// <summary>
        /// The helpers below catch their own errors, so this catch mostly covers anything thrown
        /// outside them. An ID that matches neither verb does nothing. The helpers' true/false
        /// results are not used here.
        /// </summary>
        public override void DoVerb(int ID)
        {
            try
            {
                switch ((eVerbs)ID)
                {
                    case eVerbs.TransferResults:
                        TranferResult();
                        break;
                    case eVerbs.AddResults:
                        AddResults();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(mUnknownException, ex.ToString()), mUnknownExceptionTitle);
            }
        }
        public override void ShowCustomGUI(Panel inPanel)
        {
        }
        
        #endregion

        #region Private methods
        
        /// <summary>
        /// Returns true only when the dialog closes with OK. Any exception is shown in a message
        /// box and yields false.
        /// </summary>
        private bool AddResults()
        {
            bool bRes = false;
            try
            {
                AddResults dlg = new AddResults(STGApiConn, ManagedOrgs);

                if (dlg.ShowDialog() == DialogResult.OK)
                    bRes = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(mUnknownException, ex.ToString()), mUnknownExceptionTitle);
            }
            return bRes;
        }

        /// <summary>
        /// The account balance is read before the dialog is built, so if GetBalance throws, no
        /// dialog appears and the error box is shown. Returns true only when the dialog closes with
        /// OK.
        /// </summary>
        private bool TranferResult()
        {
            bool bRes = false;
            int iBalance = 0;
            try
            {
                iBalance = STGApiConn.GetAccountManager().GetBalance();
                TransferResults dlg = new TransferResults(STGApiConn, ManagedOrgs, iBalance);

                if (dlg.ShowDialog() == DialogResult.OK)
                    bRes = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(mUnknownException, ex.ToString()), mUnknownExceptionTitle);
            }
            return bRes;
        }

        #endregion
        
    }

    /// <summary>
    /// Shared base for the report and purchase leaves. They have no children and no verbs, are
    /// shown in custom mode with tabs, and each subclass supplies ID, ShowCustomTab and KnowTab.
    /// </summary>
    public abstract class BillingNodesBase : SnappyNode, IComparable
    {
        #region Members

        private enum eVerbs
        {
            empty = 2
        }

        /// <summary>
        /// An empty static array, so GetVerbs offers no verbs for any report node. The empty enum
        /// value is not used by this code.
        /// </summary>
        private static SnappyNodeVerb[] sVerbCollection = new SnappyNodeVerb[] { };

        #endregion

        #region Overrides

        /// <summary>
        /// Returns null instead of an empty array, in line with HasChildren being false.
        /// </summary>
        public override SnappyNode[] CreateInitialList()
        {
            return null;
        }
        public override bool HasChildren()
        {
            return false;
        }
        public override eSnappyShowMode ShowMode
        {
            get
            {
                return eSnappyShowMode.eCustom;
            }
        }
        public override bool LeaveCustomGUI()
        {
            return true;
        }
        public override bool DisplayNodeGUI
        {
            //custom GUI over nodeGUI
            get
            {
                return true;
            }
        }
        public override bool HasTabs()
        {
            return true;
        }
        public override void RefreshNode()
        {
            // Reports the refresh to the tree itself instead of reloading anything, since these
            // nodes hold no child data.
            SnappyTree.IWasRefreshed(this);
        }
        public override SnappyNodeVerb[] GetVerbs()
        {
            return sVerbCollection;
        }
        public override Hashtable GetAvailableVerbs()
        {
            return new Hashtable();
        }
        public override void DoVerb(int inID)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Treats every pair of billing nodes as equal, so comparing them never puts one before
        /// another.
        /// </summary>
        public int CompareTo(object obj)
        {
            return 0;
        }

        #endregion

    }

    public class PurchaseNode : BillingNodesBase
    {
        /// <summary>
        /// Empty until BillingURL is first read.
        /// </summary>
        string mBillingURL = string.Empty;

        public PurchaseNode()
            : base()
        {
            Text = "Purchase Interviews";
            ImageIndex = 41;
            SelectedImageIndex = 41;
        }

        #region Accesors

        public override string ID
        {
            get
            {
                return eConstantNodesID.BillingPurchase.ToString();
            }
        }
        public string BillingURL
        {
            get
            {
                // The URL is cached only once it is non-empty. A null or empty result leads to a
                // fresh request on the next read, and the error text from the call is discarded.
                if (string.IsNullOrEmpty(mBillingURL))
                {
                    string strError;
                    mBillingURL = STGApiConn.GetAccountManager().GetBillingURL(out strError);
                }
                return mBillingURL;
            }
        }

        #endregion

        #region Overrides
        
        /// <summary>
        /// Opens the purchase web tab. KnowTab below recognises that same tab as belonging to this
        /// node.
        /// </summary>
        public override void ShowCustomTab()
        {
            GlobalTabCreatorCommon.Instance.OpenWebTab(TabManager.eWebTabSubType.Purchase);
        }
        /// <summary>
        /// The is-check comes before the cast, so web tabs keyed by some other type are simply not
        /// matched instead of throwing.
        /// </summary>
        protected override bool KnowTab(TabManager.eTabType inType, object inKey)
        {
            return ((inType == TabManager.eTabType.WebTab) && (inKey is TabManager.eWebTabSubType) &&
                ((TabManager.eWebTabSubType)inKey == TabManager.eWebTabSubType.Purchase));
        }

        #endregion
    }

    public class UsageReport : BillingNodesBase
    {
        public UsageReport()
            : base()
        {
            Text = "Ongoing Usage Report";
            ImageIndex = 43;
            SelectedImageIndex = 43;
        }

        public override string ID
        {
            get
            {
                return eConstantNodesID.BillingUsage.ToString();
            }
        }

        #region Overrides

        /// <summary>
        /// Opens the billing tab for the local user's organization. KnowTab matches billing tabs
        /// whose key equals that same organization ID.
        /// </summary>
        public override void ShowCustomTab()
        {
            GlobalTabCreatorCommon.Instance.OpenBillingTab(STGApiConn.LocalUser.OrgID, STGApiConn.Organization, true, false, false);
        }
        /// <summary>
        /// Matching needs both the Billing tab type and a string key equal to the local user's
        /// organization ID. A billing tab for another organization is not claimed by this node.
        /// </summary>
        protected override bool KnowTab(TabManager.eTabType inType, object inKey)
        {
            return ((inType == TabManager.eTabType.Billing) &&
                (inKey is string) && (inKey.ToString() == this.STGApiConn.LocalUser.OrgID));
        }

        #endregion

    }

    public class MonthlyReport : BillingNodesBase
    {
        public MonthlyReport() :
            base()
        {
            Text = "Monthly Usage Summary Report";
            ImageIndex = 43;
            SelectedImageIndex = 43;
        }

        #region Overrides

        /// <summary>
        /// Opens the monthly summary for the local user's organization. It is keyed by the
        /// organization ID that KnowTab checks.
        /// </summary>
        public override void ShowCustomTab()
        {
            GlobalTabCreatorCommon.Instance.OpenMonthlyUsageReportTab(STGApiConn.LocalUser.OrgID, STGApiConn.Organization);
        }
        public override string ID
        {
            get
            {
                return eConstantNodesID.BillingMonthly.ToString();
            }
        }
        /// <summary>
        /// Only a MonthlyUsageReport tab whose string key is the local user's organization ID
        /// belongs to this node.
        /// </summary>
        protected override bool KnowTab(TabManager.eTabType inType, object inKey)
        {
            return ((inType == TabManager.eTabType.MonthlyUsageReport) &&
                (inKey is string) && (inKey.ToString() == this.STGApiConn.LocalUser.OrgID));
        }
        #endregion

    }

    public class ResultAttachmentReport : BillingNodesBase
    {
        public ResultAttachmentReport() :
            base()
        {
            Text = "Result Attachment Usage Report";
            ImageIndex = 43;
            SelectedImageIndex = 43;
        }

        #region Overrides

        /// <summary>
        /// Opens the attachment usage report for the local user's organization. It is keyed by the
        /// organization ID that KnowTab checks.
        /// </summary>
        public override void ShowCustomTab()
        {
            GlobalTabCreatorCommon.Instance.OpenResultAttachmentReportTab(STGApiConn.LocalUser.OrgID, STGApiConn.Organization);
        }
        public override string ID
        {
            get
            {
                return eConstantNodesID.ReportAttachmentReport.ToString();
            }
        }
        /// <summary>
        /// Only a ResultAttachmentReport tab keyed by the local user's organization ID is
        /// recognised.
        /// </summary>
        protected override bool KnowTab(TabManager.eTabType inType, object inKey)
        {
            return ((inType == TabManager.eTabType.ResultAttachmentReport) &&
                (inKey is string) && (inKey.ToString() == this.STGApiConn.LocalUser.OrgID));
        }

        #endregion

    }

    public class SMSUsageReport : BillingNodesBase
    {
        public SMSUsageReport() :
            base()
        {
            Text = "SMS Usage Report";
            ImageIndex = 43;
            SelectedImageIndex = 43;
        }

        #region Overrides

        /// <summary>
        /// Opens the SMS usage report for the local user's organization. It is keyed by the
        /// organization ID that KnowTab checks.
        /// </summary>
        public override void ShowCustomTab()
        {
            GlobalTabCreatorCommon.Instance.OpenSMSUsageReportTab(STGApiConn.LocalUser.OrgID, STGApiConn.Organization);
        }
        public override string ID
        {
            get
            {
                return eConstantNodesID.SMSUsageReport.ToString();
            }
        }
        /// <summary>
        /// Only an SMSUsage tab keyed by the local user's organization ID is recognised.
        /// </summary>
        protected override bool KnowTab(TabManager.eTabType inType, object inKey)
        {
            return ((inType == TabManager.eTabType.SMSUsage) &&
                (inKey is string) && (inKey.ToString() == this.STGApiConn.LocalUser.OrgID));
        }

        #endregion

    }

    public class UsageByPeriodReport : BillingNodesBase
    {
        public UsageByPeriodReport() :
            base()
        {
            Text = "Usage By Period Report";
            ImageIndex = 43;
            SelectedImageIndex = 43;
        }

        #region Overrides

        /// <summary>
        /// Opens the by-period usage report for the local user's organization. It is keyed by the
        /// organization ID that KnowTab checks.
        /// </summary>
        public override void ShowCustomTab()
        {
            GlobalTabCreatorCommon.Instance.OpenUsageByPeriodReport(STGApiConn.LocalUser.OrgID, STGApiConn.Organization);
        }
        public override string ID
        {
            get
            {
                return eConstantNodesID.UsageByPeriodReport.ToString();
            }
        }
        /// <summary>
        /// Only a UsageByPeriod tab keyed by the local user's organization ID is recognised.
        /// </summary>
        protected override bool KnowTab(TabManager.eTabType inType, object inKey)
        {
            return ((inType == TabManager.eTabType.UsageByPeriod) &&
                (inKey is string) && (inKey.ToString() == this.STGApiConn.LocalUser.OrgID));
        }

        #endregion

    }

    public class StorageUsageReport : BillingNodesBase
    {
        public StorageUsageReport() :
            base()
        {
            Text = "Storage Usage Report";
            ImageIndex = 43;
            SelectedImageIndex = 43;
        }

        #region Overrides

        /// <summary>
        /// Opens the storage usage report for the local user's organization. It is keyed by the
        /// organization ID that KnowTab checks.
        /// </summary>
        public override void ShowCustomTab()
        {
            GlobalTabCreatorCommon.Instance.OpenStorageUsageReport(STGApiConn.LocalUser.OrgID, STGApiConn.Organization);
        }
        public override string ID
        {
            get
            {
                return eConstantNodesID.StorageUsageReport.ToString();
            }
        }
        /// <summary>
        /// Only a StorageUsage tab keyed by the local user's organization ID is recognised.
        /// </summary>
        protected override bool KnowTab(TabManager.eTabType inType, object inKey)
        {
            return ((inType == TabManager.eTabType.StorageUsage) &&
                (inKey is string) && (inKey.ToString() == this.STGApiConn.LocalUser.OrgID));
        }
        #endregion

    }

}
