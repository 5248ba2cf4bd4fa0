namespace ALVATRA
{
    using SOServices.Services.SOMain;

    /// <summary>
    /// Represents info about an individual column in a hierarchy.
    /// </summary>
    public class SOHieararchyColumnInfo
    {
        string  mName;
        int     mHierarchyID;
        int     mItemID;
        bool    mCanSortBy;
        bool    mCanFilterBy;
        bool    mIsOrdered;

        /// <summary>
        /// Reads inItem.SOHierarchy.ID, so the item must have been through Init first or this
        /// throws.
        /// </summary>
        public SOHieararchyColumnInfo(SOHierarchyItem inItem)
        {
            mName = inItem.LocationName;         // Use the location name as column header
            mHierarchyID = inItem.SOHierarchy.ID;
            mItemID = inItem.ID;

            // Both flags are fixed at true here and nothing shown changes them.
            mCanSortBy = true;
            mCanFilterBy = true;
            mIsOrdered = inItem.IsOrdered;
        }

        /// <summary>
        /// Gets the raw name of this column.
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// Gets the ID of the hierarchy this column belongs to.
        /// </summary>
        public int HierarchyID
        {
            get { return mHierarchyID; }
        }

        /// <summary>
        /// Gets the SOID of level in the hierarchy this column represents.
        /// </summary>
        public int ItemID
        {
            get { return mItemID; }
        }

        /// <summary>
        /// Returns whether or not this column may be sorted by. (May always be true at this point.)
        /// </summary>
        public bool CanSortBy
        {
            get { return mCanSortBy; }
        }

        /// <summary>
        /// Returns whether or not this column may be filtered by. (May always be true at this point.)
        /// </summary>
        public bool CanFilterBy
        {
            get { return mCanFilterBy; }
        }

        public bool IsOrdered
        {
            get { return mIsOrdered; }
        }
    }
}
