/*
 * Exposes billing, balance and usage-report calls for one organisation by forwarding each request
 * to Provider.BillingService with the organisation ID and, for the billing URL, the name chosen at
 * construction. DataSet replies are reduced to their first table, and wire arrays are wrapped in
 * read-only client objects: BillingInfosImpl and BillingInfoImpl for detailed usage,
 * GroupedBillingInfoWireImpl for period reports. GetBillingInfos writes a running balance into
 * each BillingInfoImpl. Because BillingInfosImpl caches one wrapper per index and hands the same
 * cache to its enumerator, those balances stay visible however the collection is read. Failures
 * reach the caller in three ways, depending on the method: as exception text in an out string, as
 * a null result, or as an exception that is not caught.
 */
using System;
using System.Collections;
using System.Data;
using Lorbenix.GenericLib;
using SurveyToGo.ClientInterface.Misc ;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Subjects;
using SurveyToGo.Logic;
using SurveyToGo.WebServices.Services;
using SurveyToGo.WebServices.Services.Billing;
using STGWebServices = SurveyToGo.WebServices.Services.Billing;
using eBillingAccountAction = SurveyToGo.ServerClientEnums.eBillingAccountAction;

namespace SurveyToGo.ClientAPI
{
	#region class AccountManagerImpl

	/// <summary>
	/// Billing and usage operations scoped to one organisation, fixed at construction by ID and
	/// name.
	/// </summary>
	internal class AccountManagerImpl : BaseObject, IAccountManager
	{
        /// <summary>
        /// Organisation key sent with every service call here except TransferFundsToOtherOrg, which
        /// sends only the destination.
        /// </summary>
        private string mOrgId = string.Empty;
        /// <summary>
        /// Read only by GetBillingURL and the OrgName property.
        /// </summary>
        private string mOrgName = string.Empty;

		#region Ctor

        /// <summary>
        /// Both values are copied into the fields once, so a later change of the provider's local
        /// user does not affect this instance.
        /// </summary>
        public AccountManagerImpl (BaseObject inObj) : base(inObj)
		{
			// The default constructor takes the organisation of the logged-in local user.
			mOrgId =  Provider.LocalUser.OrgID;
            mOrgName = Provider.Organization;
		}
        /// <summary>
        /// Neither argument is checked; GetOrgStorageUsage will throw later if inOrgID is not in
        /// GUID form.
        /// </summary>
        public AccountManagerImpl (BaseObject inObj, string inOrgID, string inName)
            : base(inObj)
		{
            mOrgId = inOrgID;
            mOrgName = inName;
        }

		#endregion // Ctor

		#region IAccountManager Members
        //Office functions

        public DataTable GetAccountUsage(MonthYear inMonth, out string outError)
        {
            DataTable ret = null;

            // There is no try/catch here, so unlike the summary methods below, a service exception
            // reaches the caller; outError is whatever the service set.
            DataSet ds = Provider.BillingService.GetDetailedAccountBalanace(mOrgId, inMonth.Year, inMonth.Month, out outError);

            // With several tables only the first is used; a null set or zero tables leaves the
            // result null.
            if (ds != null && ds.Tables.Count > 0)
            {
                ret = ds.Tables[0];
            }

            return ret;
        }
        
        /// <summary>
        /// No exception handling; a failing call propagates to the caller.
        /// </summary>
        public int GetBalance()
		{
            string errors = string.Empty;
            // Any error text from the service is discarded; only the balance is returned.
            return Provider.BillingService.GetAccountBalanace (mOrgId, out errors);
		}
        
        public long GetOrgStorageUsage(out int outMaxSizePerFile, out int outMaxStorage, out string outError)
        {
            // mOrgId must be a valid GUID string here, otherwise the Guid constructor throws to
            // the caller.
            return Provider.BillingService.GetOrgStorageUsage(new Guid(mOrgId), out outMaxSizePerFile, out outMaxStorage, out outError);
        }
        
        #region Billing account actions
        
        public string GetNameForEBillingAccountAction(eBillingAccountAction inAction)
        {
            // The enum's integer value indexes the table below, so enum order and array order must
            // match; a value of 8 or more throws IndexOutOfRangeException.
            return BillingAccountActionTranslate[(int)inAction];
        }

        private string[] BillingAccountActionTranslate
        {
            get
            {
                // A new array is built on every access.
                return (new string[]{"Transaction recieved","Transaction cancled",
                                    "Survey used","Bonus","Added by Lorbenix",
                                    "Removed by Lorbenix","Transfered to other organization",
                                    "Transfered from other organization"});
            }
        }
        
        /// <summary>
        /// Returns null if the service throws, otherwise a collection whose CurrBalance is the
        /// service's current balance.
        /// </summary>
        public IBillingInfos GetBillingInfos(DateTime inStart, DateTime inEnd)
        {
            // Stays null if the service call throws, which is how callers detect failure.
            BillingInfosImpl retVal = null;
            string serv_messages = string.Empty;
            // Both balances start at -1 but are always overwritten by the service's out parameters
            // when the call returns.
            int currBalance = -1;
            int periodBalance = -1;
            try
            {
                BillingInfoWire[] bridges = null;
                bridges = Provider.BillingService.GetAccountUsagePeriodWithBalance(mOrgId,
                                                                                                      inStart, inEnd,
                                                                                                      out periodBalance,
                                                                                                      out currBalance,
                                                                                                      out serv_messages);
                // Only a non-empty array gets balances computed; the else branch builds an empty
                // collection.
                if (bridges != null && bridges.Length > 0)
                {
                    retVal = new BillingInfosImpl(bridges);
                    int currretVal = periodBalance;
                    // Running balances are built from the last entry backwards, starting at
                    // periodBalance. Example: periodBalance 100 with entries +5, -20, +10 gives
                    // 110 on the last, 90 on the middle and 95 on the first.
                    for (int i = retVal.Count - 1; i >= 0; i--)
                    {
                        // Each stored balance includes that entry's own value, so index 0 ends
                        // with periodBalance plus the sum of all entries. The cast is valid
                        // because GetAt always creates BillingInfoImpl objects.
                        currretVal += retVal[i].ResultValue;
                        ((BillingInfoImpl)retVal[i]).SetCalcedBalance(currretVal);
                    }
                }
                else
                {
                    // An empty result still gives a non-null collection so CurrBalance can be
                    // carried.
                    retVal = new BillingInfosImpl(new BillingInfoWire[0]);
                }
                // Set on both branches, so an empty result still reports the service's current
                // balance.
                retVal.CurrBalance = currBalance;
            }
            catch (Exception e)
            {
                e.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Only the six listed actions reach the service; any other action returns false with an
        /// empty error.
        /// </summary>
        public bool InsMasterAccountUsage(eBillingAccountAction inAction, int inReslutValue, string inComment, out string outErrors)
        {
            // Stays false for unmapped actions or when the service call throws.
            bool retVal = false;
            bool ShouldCallService = true;
            // Initial value only satisfies definite assignment; it is used only after a case sets
            // it.
            STGWebServices.eBillingAccountAction gInAction = STGWebServices.eBillingAccountAction.LorbenixAdded;
            // Set before the switch so the unmapped-action path returns an empty string rather
            // than an unassigned value.
            outErrors = string.Empty;
            try
            {
                // The client enum and the web-service enum are separate types, so each accepted
                // value is mapped case by case instead of cast.
                switch (inAction)
                {

                    case eBillingAccountAction.LorbenixAdded:
                        gInAction = STGWebServices.eBillingAccountAction.LorbenixAdded;
                        break;
                    case eBillingAccountAction.Bonus:
                        gInAction = STGWebServices.eBillingAccountAction.Bonus;
                        break;
                    case eBillingAccountAction.ReceivedFromOtherOrg:
                        gInAction = STGWebServices.eBillingAccountAction.ReceivedFromOtherOrg;
                        break;
                    case eBillingAccountAction.LorbenixRemoved:
                        gInAction = STGWebServices.eBillingAccountAction.LorbenixRemoved;
                        break;
                    case eBillingAccountAction.TransactionCancled:
                        gInAction = STGWebServices.eBillingAccountAction.TransactionCancled;
                        break;
                    case eBillingAccountAction.TransactionRecieved:
                        gInAction = STGWebServices.eBillingAccountAction.TransactionRecieved;
                        break;
                    default:
                        ShouldCallService = false;
                        break;
                }
                if (ShouldCallService)
                {
                    // outErrors is replaced by the service's message here; an exception instead
                    // replaces it with the exception text in the catch.
                    retVal = Provider.BillingService.MasterAccountUsage(gInAction, inReslutValue, inComment, mOrgId, out outErrors);
                }
            }
            catch (Exception e)
            {
                outErrors = e.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// The method does not use this instance's organisation and catches no exceptions. The only
        /// organisation argument sent is inDestOrgID.
        /// </summary>
        public bool TransferFundsToOtherOrg(string inDestOrgID, int inResultAmount, string inComment, out string outErrors)
        {
            return Provider.BillingService.TransferFundsToOtherOrg(inDestOrgID,inResultAmount,inComment, out outErrors);
        }
        /// <summary>
        /// This is the only call that sends both the stored name and the stored ID.
        /// </summary>
        public string GetBillingURL(out string outErrors)
        {
            return Provider.BillingService.GetBillingURL(mOrgName, mOrgId, out outErrors);
        }
        public DataTable GetSMSUseSummaryByMonth(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError)
        {
            // Cleared first so the caller gets a defined value even if the call throws before the
            // service assigns it.
            outError = string.Empty;
            DataTable ret = null;

            try
            {
                // The start month is turned into a period start and the end month into a period
                // end via the boolean flag of GetDateTime.
                DataSet ds = Provider.BillingService.GetSMSUseSummary(mOrgId, MonthYear.GetDateTime(inStart, true),
                                                                         MonthYear.GetDateTime(inEnd, false),
                                                                         eSMSUseSummaryGroup.ByMonth,
                                                                         inSurveyIDs, out outError);

                // Anything other than exactly one table yields null, with outError holding
                // whatever the service reported.
                if (ds != null && ds.Tables.Count == 1)
                {
                    ret = ds.Tables[0];
                }
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }
        /// <summary>
        /// Identical to GetSMSUseSummaryByMonth except that rows are grouped by month and survey.
        /// </summary>
        public DataTable GetSMSUseSummaryByMonthSurvey(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError)
        {
            outError = string.Empty;
            DataTable ret = null;

            try
            {
                DataSet ds = Provider.BillingService.GetSMSUseSummary(mOrgId, MonthYear.GetDateTime(inStart, true),
                                                                         MonthYear.GetDateTime(inEnd, false),
                                                                         eSMSUseSummaryGroup.ByMonthSurvey,
                                                                         inSurveyIDs, out outError);

                if (ds != null && ds.Tables.Count == 1)
                {
                    ret = ds.Tables[0];
                }
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }
        /// <summary>
        /// Returns null when the service throws or sends a null array. Otherwise it returns one
        /// wrapper per event, in the service's order.
        /// </summary>
        public IGroupedBillingInfoWire[] GetAccountReportForPeriod(MonthYear inStart, MonthYear inEnd,
                                                                   out int outPeriodStartBalance, out int outPeriodEndBalance,
                                                                   out int outPeriodCurrBalance,
                                                                   out string outError)
        {
            GroupedBillingInfoWireImpl[] retVal = null;
            // Cleared before the call; afterwards it holds either the service's message or the
            // exception text.
            outError = string.Empty;
            // MinValue marks the balances as not supplied if the service call throws before
            // filling them.
            outPeriodStartBalance = outPeriodEndBalance = outPeriodCurrBalance = int.MinValue;
            try
            {
                // On a normal return the three balance outs hold the service's values, replacing
                // the MinValue defaults.
                GroupedBillingInfoWire[] Events = Provider.BillingService.GetAccountReportForPeriod(mOrgId, MonthYear.GetDateTime(inStart, true),
                                                                                                 MonthYear.GetDateTime(inEnd, false),
                                                                                                 out outPeriodStartBalance, out outPeriodEndBalance
                                                                                                 , out outPeriodCurrBalance
                                                                                                 , out outError);
                // A null event array is returned as null, not as an empty array.
                if (Events != null)
                {
                    // Wrappers are created eagerly here, unlike the lazy per-index cache in
                    // BillingInfosImpl.
                    retVal = new GroupedBillingInfoWireImpl[Events.Length];
                    for (int i = 0; i < Events.Length; i++)
                    {
                        retVal[i] = new GroupedBillingInfoWireImpl(Events[i]);
                    }
                }
            }
            catch (Exception e)
            {
                outError = e.ToString();
            }

            return retVal;
        }
        /// <summary>
        /// The three attachment summaries differ only in the eResultAttachmentSummaryGroup value,
        /// and all follow the same one-table rule as the SMS summaries.
        /// </summary>
        public DataTable GetResultAttachmentSummaryByMonth (MonthYear inStart, MonthYear inEnd, Guid [] inSurveyIDs, out string outError)
        {
            outError = string.Empty;
            DataTable ret = null;

            try
            {
                DataSet ds = Provider.BillingService.GetResultAttachmentSummary(mOrgId, MonthYear.GetDateTime(inStart, true),
                                                                         MonthYear.GetDateTime(inEnd, false),
                                                                         eResultAttachmentSummaryGroup.ByMonth,
                                                                         inSurveyIDs, out outError);

                if (ds != null && ds.Tables.Count == 1)
                {
                    ret = ds.Tables[0];
                }
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }
        /// <summary>
        /// Groups attachment usage by month and survey.
        /// </summary>
        public DataTable GetResultAttachmentSummaryByMonthSurvey(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError)
        {
            outError = string.Empty;
            DataTable ret = null;

            try
            {
                DataSet ds = Provider.BillingService.GetResultAttachmentSummary(mOrgId, MonthYear.GetDateTime(inStart, true),
                                                                         MonthYear.GetDateTime(inEnd, false),
                                                                         eResultAttachmentSummaryGroup.ByMonthSurvey,
                                                                         inSurveyIDs, out outError);

                if (ds != null && ds.Tables.Count == 1)
                {
                    ret = ds.Tables[0];
                }
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }
        /// <summary>
        /// Groups attachment usage by month and type.
        /// </summary>
        public DataTable GetResultAttachmentSummaryByMonthType(MonthYear inStart, MonthYear inEnd, Guid[] inSurveyIDs, out string outError)
        {
            outError = string.Empty;
            DataTable ret = null;

            try
            {
                DataSet ds = Provider.BillingService.GetResultAttachmentSummary(mOrgId, MonthYear.GetDateTime(inStart, true),
                                                                         MonthYear.GetDateTime(inEnd, false),
                                                                         eResultAttachmentSummaryGroup.ByMonthType,
                                                                         inSurveyIDs, out outError);

                if (ds != null && ds.Tables.Count == 1)
                {
                    ret = ds.Tables[0];
                }
            }
            catch (Exception exp)
            {
                outError = exp.ToString();
            }

            return ret;
        }
        
        #endregion //Billing account actions
        /// <summary>
        /// Returns the ID fixed at construction, which is also the key used by the service calls
        /// above.
        /// </summary>
        public string OrgID
        {
            get
            {
                return mOrgId;
            }
        }
        public string OrgName
        {
            get
            {
                return mOrgName;
            }
        }
		#endregion // IAccountManager Members
	}

	#endregion // class AccountManagerImpl
    #region class BillingInfosImpl

    /// <summary>
    /// Read-only view over billing records received from the service; wrappers are created lazily
    /// and cached per index.
    /// </summary>
    internal class BillingInfosImpl : IBillingInfos
    {
        #region Ctor

        /// <summary>
        /// inInfoWires must not be null, because Count and every index read go straight to its
        /// Length and elements; GetBillingInfos always passes a non-null array.
        /// </summary>
        public BillingInfosImpl(BillingInfoWire[] inInfoWires)
        {
            this.mBillingInfosWS = inInfoWires;
            // The creator is handed to ArrayEnum in GetEnumerator, together with the shared
            // wrapper cache.
            mBillingInfoCreator = new BillingInfoCreator();
        }

        #endregion // Ctor

        #region ISTGEnumBase members

        #region ICollection

        /// <summary>
        /// No synchronisation is provided, and SyncRoot returns null, so callers cannot lock on it.
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }
        public int Count
        {
            get
            {
                return mBillingInfosWS.Length;
            }
        }
        /// <summary>
        /// Copying is unsupported and always throws STGAPINotImplException; iterate or index
        /// instead.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            throw new STGAPINotImplException();
        }
        public object SyncRoot
        {
            get { return null; }
        }
        #endregion // ICollection

        #region IEnumerable

        public IEnumerator GetEnumerator()
        {
            // The cache array is shared with the enumerator, so wrappers made during enumeration
            // and by the indexer are the same objects. Calculated balances set through the indexer
            // therefore stay visible when enumerating.
            if (mBillingInfosImpl == null)
            {
                mBillingInfosImpl = new BillingInfoImpl[mBillingInfosWS.Length];
            }

            return new ArrayEnum(mBillingInfosWS, mBillingInfosWS.Length, mBillingInfoCreator, mBillingInfosImpl);
        }

        #endregion // IEnumerable
        #endregion // ISTGEnumBase members
        #region IBillingInfos Members

        /// <summary>
        /// GetBillingInfos assigns this after building the collection; it is independent of the
        /// per-entry calculated balances.
        /// </summary>
        public int CurrBalance
        {
            get { return mCurrentBalance; }
            set { this.mCurrentBalance = value; }
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws IndexOutOfRangeException from the array access in
        /// GetAt.
        /// </summary>
        public IBillingInfo this[int idx]
        {
            get
            {
                return GetAt(idx);
            }
        }

        #endregion // IBillingInfos Members
        #region Protected
        /// <summary>
        /// Allocates only when the cache is null, like GetEnumerator, so both paths end up sharing
        /// one array of the same length as the wire array.
        /// </summary>
        protected void InitImpl()
        {
            if (mBillingInfosImpl == null)
            {
                mBillingInfosImpl = new BillingInfoImpl[mBillingInfosWS.Length];
            }
        }
        /// <summary>
        /// Each slot is filled at most once, so repeated reads of an index return the same wrapper.
        /// </summary>
        protected BillingInfoImpl GetAt(int inIdx)
        {
            BillingInfoImpl retVal = null;
            if (mBillingInfosImpl == null)
                InitImpl();
            // Creates the wrapper on first access and keeps it, so later calls return the same
            // instance and its calculated balance.
            if ((retVal = mBillingInfosImpl[inIdx]) == null)
            {
                retVal = mBillingInfosImpl[inIdx] = new BillingInfoImpl(mBillingInfosWS[inIdx]);
            }
            return retVal;
        }

        #endregion // Protected
        #region Members

        /// <summary>
        /// Null until the first indexer or enumerator call; once allocated, each slot is either
        /// null or the wrapper for the same index in mBillingInfosWS.
        /// </summary>
        BillingInfoImpl[] mBillingInfosImpl;
        BillingInfoWire[] mBillingInfosWS;
        private BillingInfoCreator mBillingInfoCreator;
        /// <summary>
        /// -1 until a caller sets the current balance.
        /// </summary>
        private int mCurrentBalance = -1;

        #endregion // Members

    }
    #endregion //class BillingInfosImpl

    #region class BillingInfoCreator

    /// <summary>
    /// Turns one BillingInfoWire into a BillingInfoImpl; an argument of any other type raises
    /// InvalidCastException.
    /// </summary>
    class BillingInfoCreator : ObjectCreatorBase
    {
        #region IObjectCreator Members

        public override object Create(object inObject)
        {
            return new BillingInfoImpl((BillingInfoWire)inObject);
        }

        #endregion
    }

    #endregion


    #region class BillingInfoImpl

    /// <summary>
    /// Read-only view of one billing record. It adds only a running balance that the owning code
    /// sets after construction.
    /// </summary>
    internal class BillingInfoImpl : IBillingInfo
    {
        #region Ctor

        public BillingInfoImpl(BillingInfoWire inBillingInfo)
        {
            this.mBillingInfoWS = inBillingInfo;
        }
        #endregion // Ctor

        #region IBillingInfo Members

        public eBillingAccountAction Action
        {
            // The wire's numeric action is cast without a check, so a value with no matching
            // client member passes through as an unnamed enum value.
            get { return (eBillingAccountAction)mBillingInfoWS.Action; }
        }
        public string Comment
        {
            get { return mBillingInfoWS.Comment; }
        }
        public DateTime Date
        {
            get { return mBillingInfoWS.Date; }
        }
        public int ResultValue
        {
            get { return mBillingInfoWS.ResultValue; }
        }
        public Guid SurveyID
        {
            get { return mBillingInfoWS.SurveyID; }
        }
        public int TransID
        {
            get { return mBillingInfoWS.TransID; }
        }
        public string UserID
        {
            get { return mBillingInfoWS.UserID; }
        }
        public string RefOrgID
        {
            get { return mBillingInfoWS.RefOrgId; }
        }
        /// <summary>
        /// Returns -1 unless the collection was produced by GetBillingInfos with at least one
        /// entry.
        /// </summary>
        public int CalcBalance
        {
            get
            {
                return mCalcedBalance;
            }
        }
        #endregion // IBillingInfo Members

        /// <summary>
        /// Called only from the backward loop in GetBillingInfos; it overwrites any earlier value.
        /// </summary>
        public void SetCalcedBalance (int inCalcedBalance)
        {
            this.mCalcedBalance = inCalcedBalance;
        }

        #region Members

        /// <summary>
        /// Every IBillingInfo property except CalcBalance reads straight from this record, so it
        /// must not be null.
        /// </summary>
        BillingInfoWire mBillingInfoWS;
        /// <summary>
        /// -1 until SetCalcedBalance is called, which happens only in GetBillingInfos.
        /// </summary>
        int mCalcedBalance = -1;
        #endregion //Members
    }

    #endregion // class BillingInfoImpl

    #region class GroupedBillingInfoWireImpl

    /// <summary>
    /// Read-only view of one grouped report record, built eagerly by GetAccountReportForPeriod.
    /// </summary>
    internal class GroupedBillingInfoWireImpl : IGroupedBillingInfoWire
    {
        #region Ctor

        public GroupedBillingInfoWireImpl(GroupedBillingInfoWire inGroupedBillingInfoWire)
        {
            this.mGroupedBillingInfoWire = inGroupedBillingInfoWire;
        }
        #endregion // Ctor

        #region IGroupedBillingInfoWire Members

        public eBillingAccountAction Action
        {
            // Like BillingInfoImpl.Action, this casts the wire value without validation.
            get { return (eBillingAccountAction)mGroupedBillingInfoWire.Action; }
        }
        public string Comment
        {
            get { return mGroupedBillingInfoWire.Comment; }
        }
        /// <summary>
        /// Passed through unchanged as an integer; no conversion to a date is done here.
        /// </summary>
        public int YearMonth
        {
            get { return mGroupedBillingInfoWire.YearMonth; }
        }
        public int ResultValue
        {
            get { return mGroupedBillingInfoWire.ResultValue; }
        }
        public Guid SurveyID
        {
            get { return mGroupedBillingInfoWire.SurveyID; }
        }
        public string SurveyName
        {
            get { return mGroupedBillingInfoWire.SurveyName; }
        }
        public int TransID
        {
            get { return mGroupedBillingInfoWire.TransID; }
        }
        public string RefOrgId
        {
            get { return mGroupedBillingInfoWire.RefOrgId; }
        }
        #endregion // IGroupedBillingInfoWire Members

        #region Members

        /// <summary>
        /// Source of every property value; set once in the constructor and never replaced.
        /// </summary>
        GroupedBillingInfoWire mGroupedBillingInfoWire;
        #endregion //Members
    }

    #endregion // class GroupedBillingInfoWireImpl
}
