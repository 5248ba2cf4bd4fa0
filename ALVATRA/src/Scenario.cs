/*
 * Holds client-side models for a hierarchy, search parameters and a cube, and converts the
 * hierarchy and cube to and from their wire types. SOHierarchy keeps an ordered chain of items,
 * passing each one its position when added, plus a separate list of extra items; every lookup
 * searches the chain before the extras. GeneralSearchParams writes its row limit, date range or
 * round filter and custom-field filters into a query descriptor, and for interval reports also
 * computes how many periods the range covers. SOCube parses its typed settings from its Properties
 * string on first use.
 */
using System;
using System.Collections.Generic;
using SOServices.Services.SOMain;

namespace ALVATRA
{
    /// <summary>
    /// Ordered items run from the first added to the leaf at the end of mItems; extra items sit
    /// outside that chain and are all initialised with position 0.
    /// </summary>
    public class SOHierarchy
    {
        private int mID;
        private string mName = string.Empty;
        private string mDescription = string.Empty;
        private Guid mClientId = Guid.Empty;
        private bool mIsDeleted;
        private int mLocationId;

        private List<SOHierarchyItem> mItems = new List<SOHierarchyItem>();
        private List<SOHierarchyItem> mExtraItems = new List<SOHierarchyItem>();

        public SOHierarchy()
        {
        }

        #region common

        /// <summary>
        /// Index of the last ordered item, -1 when the chain is empty, so GetLeafID and GetLeaf
        /// need at least one ordered item or the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public int LeafDepth
        {
            get { return mItems.Count - 1; }
        }

        public int GetLeafID()
        {
            return mItems[this.LeafDepth].ID;
        }

        public SOHierarchyItem GetLeaf()
        {
            return mItems[this.LeafDepth];
        }

        public int ID
        {
            get { return mID; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        public Guid ClientId
        {
            get { return mClientId; }
        }

        public bool IsDeleted
        {
            get { return mIsDeleted; }
            set { mIsDeleted = value; }
        }

        public int LocationId
        {
            get { return mLocationId; }
            set { mLocationId = value; }
        }

        /// <summary>
        /// Returns the first item with that ID, searching the chain before the extras, or null when
        /// neither list holds it.
        /// </summary>
        public SOHierarchyItem GetByID(int inID)
        {
            SOHierarchyItem retVal = null;
            for (int i = 0; retVal == null && i < mItems.Count; i++)
            {
                if (mItems[i].ID == inID)
                    retVal = mItems[i];
            }
            if (retVal == null)
            {
                for (int i = 0; retVal == null && i < mExtraItems.Count; i++)
                {
                    if (mExtraItems[i].ID == inID)
                        retVal = mExtraItems[i];
                }
            }
            return retVal;
        }

        /// <summary>
        /// Matches on LocationNameCol in the same chain-then-extras order and returns -1 when
        /// nothing matches.
        /// </summary>
        public int GetIDByColumnName(string inColumnName)
        {
            int retVal = -1;
            for (int i = 0; retVal == -1 && i < mItems.Count; i++)
            {
                if (mItems[i].LocationNameCol == inColumnName)
                    retVal = mItems[i].ID;
            }
            if (retVal == -1)
            {
                for (int i = 0; retVal == -1 && i < mExtraItems.Count; i++)
                {
                    if (mExtraItems[i].LocationNameCol == inColumnName)
                        retVal = mExtraItems[i].ID;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same search as GetIDByColumnName, matching LocationName instead, with -1 for no match.
        /// </summary>
        public int GetIDByLocationName(string inLocationName)
        {
            int retVal = -1;
            for (int i = 0; retVal == -1 && i < mItems.Count; i++)
            {
                if (mItems[i].LocationName == inLocationName)
                    retVal = mItems[i].ID;
            }
            if (retVal == -1)
            {
                for (int i = 0; retVal == -1 && i < mExtraItems.Count; i++)
                {
                    if (mExtraItems[i].LocationName == inLocationName)
                        retVal = mExtraItems[i].ID;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Each read builds a new array from the list, so changing the returned array leaves the
        /// hierarchy as it was; AddItem and RemoveItem change the lists.
        /// </summary>
        public SOHierarchyItem[] Items
        {
            get { return mItems.ToArray(); }
        }

        public SOHierarchyItem[] ExtraItems
        {
            get { return mExtraItems.ToArray(); }
        }

        /// <summary>
        /// The item is given its owner and its index in the chain, for example 2 when it becomes
        /// the third ordered item.
        /// </summary>
        public void AddItem(SOHierarchyItem inItem)
        {
            mItems.Add(inItem);
            inItem.Init(this, mItems.Count - 1);
        }

        /// <summary>
        /// Every extra item gets index 0, whatever its place in the extra list.
        /// </summary>
        public void AddExtraItem(SOHierarchyItem inExtraItem)
        {
            mExtraItems.Add(inExtraItem);
            inExtraItem.Init(this, 0);
        }
        public void AddNewItem(SOHierarchyItem inItem)
        {
            inItem.SetID(0);
            AddItem(inItem);
        }

        public void AddNewExtraItem(SOHierarchyItem inExtraItem)
        {
            inExtraItem.SetID(0);
            AddExtraItem(inExtraItem);
        }

        public SOHierarchyItem[] GetAllItems()
        {
            List<SOHierarchyItem> SOHierarchyItemList = new List<SOHierarchyItem>();
            SOHierarchyItemList.AddRange(mItems);
            SOHierarchyItemList.AddRange(mExtraItems);
            return SOHierarchyItemList.ToArray();
        }

        /// <summary>
        /// Removes only from the chain; Init is not run again on later items, so their indices stay
        /// as they were when added.
        /// </summary>
        public bool RemoveItem(SOHierarchyItem inItem)
        {
            return mItems.Remove(inItem);
        }

        public bool RemoveExtraItem(SOHierarchyItem inItem)
        {
            return mExtraItems.Remove(inItem);
        }

        public void ClearAllItems()
        {
            mItems.Clear();
            mExtraItems.Clear();
        }

        /// <summary>
        /// One column info per item, ordered items first and then extras, the same order
        /// GetAllItems returns.
        /// </summary>
        public SOHieararchyColumnInfo[] GetColumnInfo()
        {
            List<SOHieararchyColumnInfo> retCol = new List<SOHieararchyColumnInfo>();

            if (this.Items != null && this.Items.Length > 0)
            {
                foreach (SOHierarchyItem item in this.Items)
                {
                    retCol.Add(new SOHieararchyColumnInfo(item));
                }
            }

            if (this.ExtraItems != null && this.ExtraItems.Length > 0)
            {
                foreach (SOHierarchyItem item in this.ExtraItems)
                {
                    retCol.Add(new SOHieararchyColumnInfo(item));
                }
            }
            return retCol.ToArray();
        }
        #endregion common --------------------------------------------------

        #region API needed Functions
        /// <summary>
        /// Builds the chain by walking parent links: starting from parent -1, each pass takes the
        /// first ordered item whose ParentId is the current parent, or any unordered item, and
        /// restarts the scan. Example: items B(parent A) and A(parent -1) are added as A then B.
        /// Ordered items left outside the chain are added as extra items.
        /// </summary>
        internal static SOHierarchy getSOHierarchy(HierarchyWire inHierarchy)
        {
            SOHierarchy oNewH = new SOHierarchy();

            oNewH.mID = inHierarchy.ID;
            oNewH.Name = inHierarchy.Name;
            oNewH.Description = inHierarchy.Description;
            oNewH.mClientId = inHierarchy.ClientId;
            oNewH.IsDeleted = inHierarchy.IsDeleted;
            oNewH.LocationId = inHierarchy.LocationId;

            if (inHierarchy.Items != null)
            {
                // Works on a copy so removals leave inHierarchy.Items unchanged; each pass removes
                // exactly one item, so the loop ends after as many passes as there are items.
                List<HierarchyItem> itemList = new List<HierarchyItem>(inHierarchy.Items);
                int curParenet = -1;
                while (itemList.Count > 0)
                {
                    int lCount = itemList.Count;
                    for (int i = 0; i < itemList.Count; ++i)
                    {
                        HierarchyItem item = itemList[i];

                        if (item.IsOrdered)
                        {
                            if (item.ParentId == curParenet)
                            {
                                oNewH.AddItem(SOHierarchyItem.GetSOHierarchyItem(item));
                                curParenet = item.ID;
                                itemList.RemoveAt(i);
                                break;
                            }
                        }
                        else
                        {
                            oNewH.AddExtraItem(SOHierarchyItem.GetSOHierarchyItem(item));
                            itemList.RemoveAt(i);
                            break;
                        }
                    }
                    // An ordered item whose parent is not in the chain (e.g. a removed level) is
                    // kept as an extra item, so the pass still takes one item.
                    if (itemList.Count == lCount)
                    {
                        oNewH.AddExtraItem(SOHierarchyItem.GetSOHierarchyItem(itemList[0]));
                        itemList.RemoveAt(0);
                    }
                }
            }

            return oNewH;
        }

        /// <summary>
        /// Flattens ordered items followed by extra items into one wire array; when both lists are
        /// empty, Items is not assigned here.
        /// </summary>
        internal static HierarchyWire GetHierarchyWire(SOHierarchy inHierarchy)
        {
            HierarchyWire retWire = new HierarchyWire();

            retWire.ID = inHierarchy.ID;
            retWire.Name = inHierarchy.Name;
            retWire.Description = inHierarchy.Description;
            retWire.ClientId = inHierarchy.ClientId;
            retWire.IsDeleted = inHierarchy.IsDeleted;
            retWire.LocationId = inHierarchy.LocationId;

            if (inHierarchy.Items.Length > 0
                || inHierarchy.ExtraItems.Length > 0)
            {
                // ttlCount sizes the array exactly and hierCounter carries on from the ordered
                // items into the extras, so 3 items and 2 extras fill slots 0 to 2 and then 3 to
                // 4.
                int ttlCount = inHierarchy.Items.Length + inHierarchy.ExtraItems.Length;

                int hierCounter = 0;
                
                retWire.Items = new HierarchyItem[ttlCount];

                for (int i = 0; i < inHierarchy.Items.Length; i++)
                {
                    retWire.Items[hierCounter] = SOHierarchyItem.GetHierarchyItem(inHierarchy.Items[i]);
                    ++hierCounter;
                }

                for (int i = 0; i < inHierarchy.ExtraItems.Length; i++)
                {
                    retWire.Items[hierCounter] = SOHierarchyItem.GetHierarchyItem(inHierarchy.ExtraItems[i]); 
                    ++hierCounter;
                }
            }

            return retWire;
        }

        #endregion API needed Functions
    
        public override string ToString()
        {
            return mName;
        }
    }
    /// <summary>
    /// Plain pair of question ID and category with settable properties; the empty constructor
    /// leaves both null.
    /// </summary>
    public class QuestionAndCategory
    {
        private string mQuestionID;
        private string mCategory;
        public QuestionAndCategory()
        {
        }
        public QuestionAndCategory(string inQuestionID, string inCategory)
        {
            mQuestionID = inQuestionID;
            mCategory = inCategory;
        }
        public string QuestionID
        {
            get { return mQuestionID; }
            set { mQuestionID = value; }
        }
        public string Category
        {
            get { return mCategory; }
            set { mCategory = value; }
        }
    }

    /// <summary>
    /// Search settings that SetQuery copies into query descriptors; Start and End default to
    /// DateTime.MinValue and DateTime.MaxValue, and MaxResults to -1, which SetQuery does not
    /// apply.
    /// </summary>
    public class GeneralSearchParams
    {
        /// <summary>
        /// Known type given to the round filter when the caller names no round column.
        /// </summary>
        private const int RoundKnownType = 6;

        private DateTime mStart = DateTime.MinValue;
        private DateTime mEnd = DateTime.MaxValue;

        private bool mEnforceUserHierarchy;
        private int[] mRoundIDs;
        private string[] mRoundNames;
        private int mDaysBack;
        private int mMaxResults = -1;
        private bool mAllPeriod;
        private Queries.SOCustomFieldValueItemQuery[] mCustomFieldValues;
        private eGSPSearchByInterval mGSPSearchByInterval;

        //begin ctors
        public GeneralSearchParams(int[] inRounds, string[] inRoundNames)
        {
            // Non-empty round IDs make the simple SetQuery filter by round and widen the date
            // range to the full DateTime span.
            mRoundIDs = inRounds;
            mRoundNames = inRoundNames;
        }

        public GeneralSearchParams()
        {
        }

        public GeneralSearchParams(DateTime inStart, DateTime inEnd)
        {
            mStart = inStart;
            mEnd = inEnd;
        }
        //end ctors
        //begin properties
        public int MaxResults
        {
            get { return mMaxResults; }
            set { mMaxResults = value; }
        }

        public int DaysBack
        {
            get { return mDaysBack; }
            set { mDaysBack = value; }
        }

        public bool EnforceUserHierarchy
        {
            get { return mEnforceUserHierarchy; }
            set { mEnforceUserHierarchy = value; }
        }

        public bool AllPeriod
        {
            get { return mAllPeriod; }
            set { mAllPeriod = value; }
        }

        public eGSPSearchByInterval GSPSearchByInterval
        {
            get { return mGSPSearchByInterval; }
            set { mGSPSearchByInterval = value; }
        }

        //end properties

        internal void SetQuery(BaseSimpleQueryDescriptor ioQuery)
        {
            SetQuery(ioQuery, -1, false);
        }

        internal void SetQuery(BaseSimpleQueryDescriptor ioQuery, int inRoundKnownColumn)
        {
            SetQuery(ioQuery, inRoundKnownColumn, false);
        }


        /// <summary>
        /// Applies settings to a simple query: existing FilterInfos are kept and the round and
        /// custom-field filters are appended after them.
        /// </summary>
        internal void SetQuery(BaseSimpleQueryDescriptor ioQuery, int inRoundKnownColumn, bool inDoNotUseCustomField)
        {
            // Only a positive limit is applied; 0 or the default -1 leaves SelectTop as the
            // descriptor had it.
            if (mMaxResults > 0)
                ioQuery.SelectTop = mMaxResults;

            bool searchByRound = (mRoundIDs != null && mRoundIDs.Length > 0);

            ioQuery.EnforceUserHierarhcy = this.EnforceUserHierarchy;
            // With rounds, Start and End are replaced by the widest range so the date range does
            // not narrow the round search.
            ioQuery.Start = searchByRound ? DateTime.MinValue : mStart;
            ioQuery.End = searchByRound ? DateTime.MaxValue : mEnd;

            List<FilterInfoCube> filterInfos = (ioQuery.FilterInfos == null) ? new List<FilterInfoCube>() : new List<FilterInfoCube>(ioQuery.FilterInfos);

            if (searchByRound)
            {
                FilterInfoCube fi = new FilterInfoCube();
                // The round filter uses Column -1 with either KnownType or KnownColumn:
                // inRoundKnownColumn -1 picks RoundKnownType, and any other value is used as the
                // known column.
                fi.Column = -1;
                if (inRoundKnownColumn == -1)
                    fi.KnownType = RoundKnownType;
                else
                    fi.KnownColumn = inRoundKnownColumn;
                fi.Values = Utils.GetArrAsStringArray<int>(mRoundIDs);
                filterInfos.Add(fi);
            }

            // inDoNotUseCustomField suppresses the custom-field filters even when values are set.
            if (mCustomFieldValues != null && mCustomFieldValues.Length > 0 && !inDoNotUseCustomField)
            {
                filterInfos.AddRange(CreateFilter(mCustomFieldValues));
            }

            // FilterInfos is replaced only when there is at least one filter, so a null list stays
            // null.
            if (filterInfos.Count > 0)
                ioQuery.FilterInfos = filterInfos.ToArray();
        }

        private static int MonthDifference(DateTime startDate, DateTime endDate)
        {
            int monthCount = (12 * (startDate.Year - endDate.Year)) + (startDate.Month - endDate.Month);
            return Math.Abs(monthCount);
        }

        /// <summary>
        /// Counts periods from startDate to endDate inclusive, capped at 100; an interval with no
        /// case here, such as Round, returns -1.
        /// </summary>
        private static int GetNumOfPeriods(eSOReportInterval inInterval, DateTime startDate, DateTime endDate)
        {
            int retVal = -1;
            int startDateIntValue = ALVATRAProvider.GetIntervalValueByDate(startDate, inInterval);
            int endDateIntValue = ALVATRAProvider.GetIntervalValueByDate(endDate, inInterval);
            int a = 1;
            int b = 1;
            bool needsSpecialCalc = false;
            switch (inInterval)
            {
                case eSOReportInterval.Day:
                    {
                        // Whole days between the dates plus one: 1 March to 3 March gives 2 + 1 =
                        // 3.
                        TimeSpan testSpan = endDate.Date - startDate.Date;
                        retVal = (int)testSpan.TotalDays + 1;
                        break;
                    }
                case eSOReportInterval.Month:
                    {
                        // Signed month gap made positive, plus one: January 2023 to March 2024
                        // gives 12 * -1 + (1 - 3) = -14, so 15 periods.
                        retVal = (12 * (startDate.Year - endDate.Year)) + (startDate.Month - endDate.Month);
                        retVal = Math.Abs(retVal) + 1;
                        break;
                    }
                case eSOReportInterval.Quarter:
                    {
                        a = 4;
                        b = 10;
                        needsSpecialCalc = true;
                        break;
                    }
                case eSOReportInterval.Week:
                    {
                        a = 53;
                        needsSpecialCalc = true;
                        b = 100;
                        break;
                    }
                case eSOReportInterval.Trimester:
                    {
                        a = 3;
                        b = 10;
                        needsSpecialCalc = true;
                        break;
                    }
                case eSOReportInterval.Semester:
                    {
                        a = 2;
                        b = 10;
                        needsSpecialCalc = true;
                        break;
                    }
                case eSOReportInterval.Year:
                    {
                        retVal = endDate.Year - startDate.Year + 1;
                        break;
                    }
                default:
                    break;
            }
            if (needsSpecialCalc)
            {
                // Each interval value v is recombined as a * (v / b) + v % b before subtracting;
                // with a = 4 and b = 10, values 20234 and 20241 map to 8096 and 8097, giving 2
                // periods.
                int startDateValue = a * (startDateIntValue / b) + startDateIntValue % b;
                int endDateValue = a * (endDateIntValue / b) + endDateIntValue % b;

                retVal = endDateValue - startDateValue + 1;
            }
            // Any count above 100, such as 151 days, is returned as 100.
            if (retVal > 100)
                retVal = 100;

            return retVal;
        }

        /// <summary>
        /// Interval-report variant: custom-field filters are always appended here, and the period
        /// count is both set on the descriptor and returned through outPeriodCount.
        /// </summary>
        internal void SetQuery(eSOReportInterval inInterval, QueryDescriptor ioDescriptor, out int outPeriodCount)
        {
            List<FilterInfoCube> filterInfos = (ioDescriptor.FilterInfos == null) ? new List<FilterInfoCube>() : new List<FilterInfoCube>(ioDescriptor.FilterInfos);
            if (mCustomFieldValues != null && mCustomFieldValues.Length > 0)
            {
                filterInfos.AddRange(CreateFilter(mCustomFieldValues));
            }
            if (filterInfos.Count > 0)
                ioDescriptor.FilterInfos = filterInfos.ToArray();

            ioDescriptor.EnforceUserHierarhcy = this.EnforceUserHierarchy;


            outPeriodCount = -1;
            // Round reports use the round IDs as the periods, so three rounds give 3; a Round
            // interval with no round IDs falls to the date branch, where GetNumOfPeriods returns
            // -1.
            if (inInterval == eSOReportInterval.Round && RoundIDs != null && RoundIDs.Length > 0)
            {
                ioDescriptor.RoundIDs = this.RoundIDs;
                outPeriodCount = ioDescriptor.NumOfPeriods = RoundIDs.Length;
            }
            else
            {
                // End is packed as year * 10000 + month * 100 + day, so 5 March 2024 gives
                // 20240305.
                ioDescriptor.CurrDay = this.End.Year * 10000 + this.End.Date.Month * 100 + this.End.Day;
                // Cast by numeric value, so each eSOReportInterval value must equal the
                // eReportInterval value it maps to.
                ioDescriptor.ReportInterval = (eReportInterval)inInterval;
                outPeriodCount = ioDescriptor.NumOfPeriods = GetNumOfPeriods(inInterval, this.Start, this.End);
            }
        }

        public Queries.SOCustomFieldValueItemQuery[] CustomFieldValues
        {
            get { return mCustomFieldValues; }
            set { mCustomFieldValues = value; }
        }

        public string[] RoundNames
        {
            get { return mRoundNames; }
            set { mRoundNames = value; }
        }

        public int[] RoundIDs
        {
            get { return mRoundIDs; }
            set { mRoundIDs = value; }
        }

        public DateTime Start
        {
            get { return mStart; }
            set { mStart = value; }
        }

        public DateTime End
        {
            get { return mEnd; }
            set { mEnd = value; }
        }

        /// <summary>
        /// Groups values by field name and builds one filter per name: items (A,1), (A,2), (B,3)
        /// give a filter on A with "1" and "2" and one on B with "3"; a null input gives an empty
        /// array.
        /// </summary>
        internal static FilterInfoCube[] CreateFilter(Queries.SOCustomFieldValueItemQuery[] inItems)
        {
            List<FilterInfoCube> retList = new List<FilterInfoCube>();

            if (inItems != null)
            {
                Dictionary<string, List<string>> valueDic = new Dictionary<string, List<string>>();
                Dictionary<string, bool> isGroup = new Dictionary<string,bool>();
                foreach (Queries.SOCustomFieldValueItemQuery item in inItems)
                {
                    List<string> colVals;
                    if (!valueDic.TryGetValue(item.Name, out colVals))
                    {
                        colVals = new List<string>();
                        valueDic.Add(item.Name, colVals);
                        // IsGroup is taken from the first item of each name; later items with that
                        // name do not change it.
                        isGroup.Add(item.Name, item.IsGroup);
                    }
                    colVals.Add(item.Value.ToString());
                }

                FilterInfoCube tmpFilter;
                foreach (KeyValuePair<string, List<string>> kvp in valueDic)
                { 
                    if(isGroup[kvp.Key])
                        tmpFilter = Queries.CreateFilterFromGroup(kvp.Key, kvp.Value.ToArray());
                    else
                        tmpFilter = Queries.CreateFilterFromField(kvp.Key, kvp.Value.ToArray());
                    
                    retList.Add(tmpFilter);
                }
            }
            return retList.ToArray();
        }
    }

    /// <summary>
    /// Cube model whose typed settings are parsed from Properties on first use and whose
    /// invisibility is one bit of Flags.
    /// </summary>
    public class SOCube
    {
        /// <summary>
        /// Bit of Flags that marks the cube invisible; IsInvisibleCube reads and updates it through
        /// Utils.
        /// </summary>
        private const int InvisibleCubeFlag = 1;

        private int mID = -1;
        private string mName = string.Empty;
        private string mProperties = string.Empty;
        private Guid mProjectID = Guid.Empty;
        private eSOCubeType mType;
        private int mFlags;

        private SOWS.Data.CubeSettings mCubeSettings;

        public SOCube()
        {
        }

        public int ID
        {
            get { return mID; }
        }

        /// <summary>
        /// Deserializes Properties on first read and caches the result; setting Properties later
        /// does not refresh the cache, a null result is tried again on the next read, and the error
        /// message is dropped.
        /// </summary>
        public SOWS.Data.CubeSettings Settings
        {
            get 
            {
                string outErrorMessage;
                if (this.mCubeSettings == null)
                    SOWS.Data.CubeSettings.DeSerializeCubeSettings(this.Properties, out this.mCubeSettings, out outErrorMessage);

                return this.mCubeSettings; 
            }
        }

        /// <summary>
        /// Always returns true with an empty message; both flags come from Settings, so the first
        /// call may trigger deserialization.
        /// </summary>
        public bool GetSupportedFeatures(out bool outSupportHistory, out bool outSupportTotals, out string outErrorMessage)
        {
            outErrorMessage = string.Empty;
            outSupportHistory = this.Settings.SupportHistory;
            outSupportTotals = this.Settings.SupportTotals;

            return true;
        }
       
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string Properties
        {
            get { return mProperties; }
            set { mProperties = value; }
        }

        public Guid ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }

        public eSOCubeType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        public int Flags
        {
            get { return mFlags; }
            set { mFlags = value; }
        }

        public bool IsInvisibleCube
        {
            get { return Utils.IsFlagSet(mFlags, InvisibleCubeFlag); }
            set { Utils.UpdateFlags(ref mFlags, InvisibleCubeFlag, value); }
        }

        internal void SetID(int inID)
        {
            mID = inID;
        }

        /// <summary>
        /// Copies every wire field into a new cube; Type is cast from the wire value by its numeric
        /// value.
        /// </summary>
        internal static SOCube GetSOCube(SOCubeWire inSOCube)
        {
            SOCube retCube = new SOCube();
            retCube.SetID(inSOCube.ID);
            retCube.Name = inSOCube.Name;
            retCube.Properties = inSOCube.Properties;
            retCube.ProjectID = inSOCube.ProjectID;
            retCube.Type = (eSOCubeType)inSOCube.Type;
            retCube.Flags = inSOCube.Flags;
            return retCube;
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
