/*
 * Models one node of a location hierarchy tree, pairing a hierarchy level (SOHierarchyItem) with a
 * location and a person, each having a name and a code. Nodes are built either from a DataRow,
 * reading the columns named by the level, or from a service wire record. AddChildrensToDataArray
 * flattens a tree into wire records in depth-first order with running IDs and parent IDs.
 * LoadFromDataArray rebuilds a tree from that order, optionally dropping or unmarking nodes that
 * the user's hierarchy restrictions exclude. The static builders turn the root-to-node path into
 * FilterHierarchy entries, one per level, which Filtering applies to queries.
 */
using System;
using System.Collections.Generic;

using System.Data;


namespace ALVATRA
{
    using SOServices = SOServices.Services.SOMain;
    public class SOLocationHierarchyDataItem
    {
        SOLocationHierarchyDataItem mParent;
        SOLocationHierarchy mLocHierarchy;
        SOHierarchyItem mHierarchyItem;
        List<SOLocationHierarchyDataItem> mChildrens;
        string mLocationCode;
        string mPersonCode;
        string mLocationName;
        string mPersonName;
        int? mLocationCodeInt;

        /// <summary>
        /// mHierarchyItem must be set before InitFromRow, which reads the column names from it. The
        /// integer location code and Key stay unset here; LocationValueInt parses the code on first
        /// use.
        /// </summary>
        public SOLocationHierarchyDataItem(SOLocationHierarchy inLocHierarchy, SOLocationHierarchyDataItem inParent, SOHierarchyItem inHierarchyItem, DataRow inRow)
        {
            mLocHierarchy = inLocHierarchy;
            mHierarchyItem = inHierarchyItem;
            InitFromRow(inRow, out mLocationName, out mLocationCode, out mPersonName, out mPersonCode);
            mChildrens = new List<SOLocationHierarchyDataItem>();
            mParent = inParent;
        }

        /// <summary>
        /// Takes the integer codes straight from the wire and copies the wire's Key. Because the
        /// code arrives as an integer, LocationValueInt needs no parsing for these nodes.
        /// </summary>
        public SOLocationHierarchyDataItem(SOLocationHierarchy inLocHierarchy, SOLocationHierarchyDataItem inParent, SOHierarchyItem inHierarchyItem, SOServices.HiearchyDataWire inWire)
        {
            mLocHierarchy = inLocHierarchy;
            mHierarchyItem = inHierarchyItem;
            mLocationCodeInt = inWire.LocationCode;
            mKey = inWire.Key;
            InitFromWire(inWire, out mLocationName, out mLocationCode, out mPersonName, out mPersonCode);
            mChildrens = new List<SOLocationHierarchyDataItem>();
            mParent = inParent;
        }

        public bool Marked
        {
            get
            {
                return mMarked;
            }
        }

        internal void SetMarked(bool inMark)
        {
            mMarked = inMark;
        }

        /// <summary>
        /// Set only by the wire constructor; nodes built from a DataRow have a null key.
        /// </summary>
        public string mKey;
        public string Key
        {
            get
            {
                return mKey;
            }
        }

        /// <summary>
        /// Walks up through Parent, then reverses the list, so the root comes first and this node
        /// last. For example, for C in A &gt; B &gt; C the result is [A, B, C].
        /// </summary>
        public SOLocationHierarchyDataItem[] GetParentsTreeAsArray()
        {
            List<SOLocationHierarchyDataItem> aResult = new List<SOLocationHierarchyDataItem>();

            for (SOLocationHierarchyDataItem item = this; item != null; item = item.Parent)
            {
                aResult.Add(item);
            }

            SOLocationHierarchyDataItem[] aResultArray = new SOLocationHierarchyDataItem[aResult.Count];
            for (int i = 0; i < aResult.Count; ++i)
            {
                aResultArray[i] = aResult[aResult.Count - 1 - i];
            }

            return aResultArray;
        }

        /// <summary>
        /// Codes are stored as the wire's integers turned into text; an empty or null name is
        /// stored as null.
        /// </summary>
        void InitFromWire(SOServices.HiearchyDataWire inWire, out string outLName, out string outLCode, out string outPName, out string outPCode)
        {
            outLName = null;
            outLCode = inWire.LocationCode.ToString();
            outPName = null;
            outPCode = inWire.PersonCode.ToString();

            if (!String.IsNullOrEmpty(inWire.LocationName))
            {
                outLName = inWire.LocationName;
            }

            if (!String.IsNullOrEmpty(inWire.PersonName))
            {
                outPName = inWire.PersonName;
            }
        }

        /// <summary>
        /// Each value is read only if the level names a column for it, otherwise it stays null.
        /// Values read are the trimmed text of the cell.
        /// </summary>
        void InitFromRow(DataRow inRow, out string outLName, out string outLCode, out string outPName, out string outPCode)
        {
            outLName = null;
            outLCode = null;
            outPName = null;
            outPCode = null;

            if (!String.IsNullOrEmpty(mHierarchyItem.LocationNameCol))
            {
                outLName = inRow[mHierarchyItem.LocationNameCol].ToString().Trim();
            }

            if (!String.IsNullOrEmpty(mHierarchyItem.LocationValueCol))
            {
                outLCode = inRow[mHierarchyItem.LocationValueCol].ToString().Trim();
            }

            if (!String.IsNullOrEmpty(mHierarchyItem.PersonNameCol))
            {
                outPName = inRow[mHierarchyItem.PersonNameCol].ToString().Trim();
            }

            if (!String.IsNullOrEmpty(mHierarchyItem.PersonValueCol))
            {
                outPCode = inRow[mHierarchyItem.PersonValueCol].ToString().Trim();
            }
        }

        public int HierarchyItemID
        {
            get
            {
                return mHierarchyItem.ID;
            }
        }

        public SOHierarchyItem HierarchyItem
        {
            get
            {
                return mHierarchyItem;
            }
        }

        public SOLocationHierarchyDataItem Parent
        {
            get
            {
                return mParent;
            }
        }

        public SOLocationHierarchy LocationHierarchy
        {
            get
            {
                return mLocHierarchy;
            }
        }

        /// <summary>
        /// Returns a copy, so changing the array does not change the tree; AddChild is how children
        /// are added.
        /// </summary>
        public SOLocationHierarchyDataItem[] Childrens
        {
            get
            {
                return mChildrens.ToArray();
            }
        }

        /// <summary>
        /// Return true if there are not children
        /// </summary>
        internal bool HasNoChildren
        {
            get
            {
                return mChildrens.Count == 0;
            }
        }

        public string LocationName
        {
            get
            {
                return mLocationName;
            }
        }

        /// <summary>
        /// Computed once and then cached. A null or empty code gives -1, but a non-numeric code
        /// gives 0 because int.TryParse sets its output to 0 on failure. For example, "12" gives
        /// 12, "" gives -1 and "A7" gives 0.
        /// </summary>
        public int LocationValueInt
        {
            get
            {
                if ( !mLocationCodeInt.HasValue )
                {
                    string locationValue = LocationValue;
                    int iResult = -1;
                    if ( !String.IsNullOrEmpty( locationValue ) )
                    {
                        int.TryParse( locationValue, out iResult );
                    }
                    mLocationCodeInt = iResult;
                }
                return (int)mLocationCodeInt;
            }
        }

        public string LocationValue
        {
            get
            {
                return mLocationCode;
            }
        }

        public string PersonName
        {
            get
            {
                return mPersonName;
            }
        }

        public string PersonValue
        {
            get
            {
                return mPersonCode;
            }
        }


        /// <summary>
        /// Parsed on each call, not cached. Because int.TryParse writes 0 on failure, a null or
        /// non-numeric code gives 0, never the -1 initial value.
        /// </summary>
        public int PersonValueInt
        {
            get
            {
                string locationValue = PersonValue;
                int iResult = -1;
                int.TryParse(locationValue, out iResult);
                return iResult;
            }
        }

        public bool IsRoot
        {
            get
            {
                return mParent == null;
            }
        }

        bool mMarked;

        /// <summary>
        /// Reads the row using this node's level columns and compares all four values ignoring
        /// case. Two nulls count as equal, while null against a value does not.
        /// </summary>
        internal bool Equals(DataRow inRow)
        {
            bool bResult = false;
            string lName;
            string lCode;
            string pName;
            string pCode;
            InitFromRow(inRow, out lName, out lCode, out pName, out pCode);
            bResult = String.Compare(lName, mLocationName, true) == 0
                        && String.Compare(lCode, mLocationCode, true) == 0
                        && String.Compare(pName, mPersonName, true) == 0
                        && String.Compare(pCode, mPersonCode, true) == 0;

            return bResult;
        }

        internal void AddChild(SOLocationHierarchyDataItem inItem)
        {
            mChildrens.Add(inItem);
        }

        /// <summary>
        /// Writes this node and then each child's subtree, depth first, so every parent precedes
        /// its descendants. IDs come from ioRunID, which advances once per node, and each child
        /// gets this node's ID as ParentID. The key is the parent's key plus this location code,
        /// with '_' between levels: root code 5 with an empty key gives "5", and its child with
        /// code 12 gives "5_12". Names are not written. Codes go out as the integers
        /// LocationValueInt and PersonValueInt give.
        /// </summary>
        internal void AddChildrensToDataArray(List<SOServices.HiearchyDataWire> ioList, int inParentID, ref int ioRunID, int inHierarchyID, string key)
        {
            SOServices.HiearchyDataWire thisWire = new SOServices.HiearchyDataWire();
            thisWire.ID = ioRunID++;
            thisWire.HierarchyID = inHierarchyID;
            thisWire.HierarchyItemID = mHierarchyItem.ID;
            thisWire.LocationCode = LocationValueInt;
            thisWire.PersonCode = PersonValueInt;
            thisWire.Deleted = false;
            thisWire.ParentID = inParentID;
            thisWire.Key = key + LocationValueInt;
            ioList.Add(thisWire);

            foreach (SOLocationHierarchyDataItem item in mChildrens)
            {
                item.AddChildrensToDataArray(ioList, thisWire.ID, ref ioRunID, inHierarchyID, thisWire.Key + "_");
            }
        }

        /// <summary>
        /// Reads the children of record inID from inData, starting at ioCurrIdx. The data must be
        /// in the depth-first order that AddChildrensToDataArray writes, and reading stops at the
        /// first record with another ParentID. Each child recurses before the next sibling is read,
        /// so ioCurrIdx ends past the whole subtree. A null inUserWires means no restriction.
        /// </summary>
        internal void LoadFromDataArray(bool inJustMark, bool inRemove, SOHierarchy inHierarchy, SOServices.HiearchyDataWire[] inData, int inID, ref int ioCurrIdx, SOServices.UserHierarchyDataWire[][] inUserWires)
        {
            SOServices.HiearchyDataWire item = inData.Length > ioCurrIdx ? inData[ioCurrIdx] : null;
            bool remove = inRemove;
            SOServices.UserHierarchyDataWire[][] userWires = null;
            List<SOServices.UserHierarchyDataWire[]> usersList = new List<SOServices.UserHierarchyDataWire[]>();
            while (item != null && inID == item.ParentID)
            {
                // The new node points to this one as its parent even if it is not added below it.
                SOLocationHierarchyDataItem newItem = new SOLocationHierarchyDataItem(mLocHierarchy, this, inHierarchy.GetByID(item.HierarchyItemID), item);
                remove = inRemove;
                // Once a node is excluded, remove stays true for all its descendants and the user
                // check is skipped for them. Otherwise only the restriction groups this node
                // passed are handed down to its children.
                if (inUserWires != null && !remove)
                {
                    userWires = null;
                    usersList.Clear();
                    remove = !CheckUserHieararchy(inUserWires, usersList, newItem);
                    userWires = usersList.ToArray();
                }

                // With inJustMark every node is kept and excluded ones are left unmarked. Without
                // it, excluded nodes are dropped, but the recursion below still runs so that their
                // records are consumed.
                if (inJustMark || !remove)
                {
                    newItem.SetMarked(!remove);
                    mChildrens.Add(newItem);
                }

                ioCurrIdx++;
                newItem.LoadFromDataArray(inJustMark, remove, inHierarchy, inData, item.ID, ref ioCurrIdx, userWires);
                // This node stays marked only while all its children are marked. A dropped child
                // was never marked, so it also clears this node's mark.
                SetMarked(Marked && newItem.Marked);
                item = inData.Length > ioCurrIdx ? inData[ioCurrIdx] : null;
            }
        }

        /// <summary>
        /// Null or empty restrictions allow the item. Otherwise each inner array is one restriction
        /// group, and the item passes if any group passes; every passing group is added to
        /// ioUserHierarchyList. Within a group, the scan stops at the first entry whose item ID and
        /// code match the item or an ancestor. Only entries for the item's own level change the
        /// outcome, which is set by the last such entry checked, so entries for ancestor levels
        /// never reject. For example, an item of item ID 3 and code 7 passes [(3,5),(3,7)], fails
        /// [(3,5)] and passes [(1,x)] for any x.
        /// </summary>
        internal static bool CheckUserHieararchy(SOServices.UserHierarchyDataWire[][] inUserWires, List<SOServices.UserHierarchyDataWire[]> ioUserHierarchyList, SOLocationHierarchyDataItem inItem)
        {
            bool bResult = false;
            if ( inUserWires == null || inUserWires.Length == 0 )
                bResult = true;
            else
            {
                bool isSameLevel;
                bool found;
                bool conditionEvaluation;
                int i;
                foreach(SOServices.UserHierarchyDataWire[] userWires in inUserWires)
                {
                    found = false;
                    conditionEvaluation = true;
                    for(i = 0; !found && (i < userWires.Length); ++i)
                    {
                        found = inItem.IsInHierarchy(  userWires[i].HierarchyItemID, userWires[i].LocationCode, out isSameLevel);
                        if(isSameLevel)
                        {
                            if (found)
                            {
                                conditionEvaluation = true;
                                found = true;
                            }
                            else
                            {
                                conditionEvaluation = false;
                            }
                        }
                    }

                    if(conditionEvaluation)
                    {
                        bResult = true;
                        ioUserHierarchyList.Add(userWires);
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Climbs the parent chain to the first node of item ID inItemID and compares its location
        /// code, returning false if no node has that ID. isSameLevel is true only when this node
        /// itself matches, because the flag from the recursive call is discarded.
        /// </summary>
        bool IsInHierarchy( int inItemID, int inItemValue, out bool isSameLevel )
        {
            bool bResult = false;
            isSameLevel = false;
            if (this.HierarchyItemID == inItemID)
            {
                bResult = this.LocationValueInt == inItemValue;
                isSameLevel = true;
            }
            else if (Parent != null)
            {
                bool tmp;
                bResult = Parent.IsInHierarchy(inItemID, inItemValue, out tmp);
            }

            return bResult;
        }

        /// <summary>
        /// Lists the levels from the root down to the given node. With inAddFirstChild it also
        /// appends the item at index Depth + 1 of the last level's hierarchy, if one exists. For
        /// example, a depth-1 node in a three-item hierarchy yields the root's level, its own level
        /// and Items[2]. A null node yields an empty array.
        /// </summary>
        internal static SOHierarchyItem[] BuildParentsHierarchyItems(SOLocationHierarchyDataItem inHierarchyItem, bool inAddFirstChild)
        {
            List<SOHierarchyItem> aResult = new List<SOHierarchyItem>();
            if (inHierarchyItem != null)
            {
                for (; inHierarchyItem != null; inHierarchyItem = inHierarchyItem.Parent)
                    aResult.Add(inHierarchyItem.HierarchyItem);
                aResult.Reverse();

                if (inAddFirstChild && aResult.Count > 0)
                {
                    SOHierarchyItem hierarchyItemLastParent = aResult[aResult.Count - 1];
                    int itemDepth = hierarchyItemLastParent.Depth + 1;
                    if (itemDepth < hierarchyItemLastParent.SOHierarchy.Items.Length)
                    {
                        aResult.Add(hierarchyItemLastParent.SOHierarchy.Items[itemDepth]);
                    }
                }
            }

            return aResult.ToArray();
        }

        /// <summary>
        /// Gives the same root-first path as GetParentsTreeAsArray, but tolerates null and returns
        /// an empty array for it.
        /// </summary>
        internal static SOLocationHierarchyDataItem[] BuildParents(SOLocationHierarchyDataItem inHierarchyItem)
        {
            List<SOLocationHierarchyDataItem> aResult = new List<SOLocationHierarchyDataItem>();
            if (inHierarchyItem != null)
            {
                for (; inHierarchyItem != null; inHierarchyItem = inHierarchyItem.Parent)
                    aResult.Add(inHierarchyItem);
                aResult.Reverse();
            }

            return aResult.ToArray();
        }

        internal static SOServices.FilterHierarchy[] BuildHierarchyFilter(SOLocationHierarchyDataItem inHierarchySearchParam, out string outErrors)
        {
            return BuildHierarchyFilterFromParents( BuildParents(inHierarchySearchParam), out outErrors );
        }

        /// <summary>
        /// Builds one entry per path node in root-to-node order, using the level ID as the column
        /// and the location code text as the value. A null array gives an empty result and no
        /// error. Any exception is caught and its text is returned in outErrors.
        /// </summary>
        internal static SOServices.FilterHierarchy[] BuildHierarchyFilterFromParents(SOLocationHierarchyDataItem[] inHierarchySearchParam, out string outErrors)
        {
            List<SOServices.FilterHierarchy> aResult = new List<SOServices.FilterHierarchy>();
            SOServices.FilterHierarchy aFilterHerarchy = null;
            outErrors = string.Empty;
            try
            {
                if ( inHierarchySearchParam != null )
                {
                    foreach(SOLocationHierarchyDataItem item in inHierarchySearchParam)
                    {
                        aFilterHerarchy = new SOServices.FilterHierarchy();
                        aFilterHerarchy.Column = item.HierarchyItemID;
                        aFilterHerarchy.Value = item.LocationValue;
                        aResult.Add( aFilterHerarchy );
                    }
                }
            }
            catch ( Exception e )
            {
                outErrors = e.ToString();
            }
            return aResult.ToArray();
        }

        public override string ToString()
        {
            return $"ItemID {HierarchyItemID} - Location ({LocationName},[{LocationValue}]) Person({PersonName},[{PersonValue}])";
        }
    }
}
