namespace ALVATRA
{
    using System.Data.SqlClient;
    using SOServices.Services.SOMain;

    /// <summary>
    /// Represents a hierarchy level for the SOHierarchy class.
    /// </summary>
    public class SOHierarchyItem
    {
        #region Private Enumerations

        /// <summary>
        /// The possible states of a hierarchy item.
        /// </summary>
        enum eHierarchyItemFlags
        {
            /// <summary>
            /// No code shown here reads this enum. IsLeaf is worked out from depth instead.
            /// </summary>
            None = 0x00,
            /// <summary>
            /// The item is a leaf element.
            /// </summary>
            IsLeaf = 0x01
        }
        #endregion
        #region Private Variables

        int         mID;
        int         mDepth;
        int         mParentId;

        bool        mIsDeleted;
        SOHierarchy mHierarchy;

        bool        mIsOrdered;     // If we are an ordered hierarchy
        #endregion

        #region Public Properties

        string      mLocationName       = string.Empty;
        /// <summary>
        /// Gets or Sets the formal name of this level as used in the administration pages.
        /// </summary>
        public string LocationName
        {
            get { return mLocationName; }
            set { mLocationName = value; }
        }

        string      mPersonName         = string.Empty;
        /// <summary>
        /// Gets or Sets the familiar name of this level as used in the administration pages.
        /// </summary>
        public string PersonName
        {
            get { return mPersonName; }
            set { mPersonName = value; }
        }

        string      mDescription        = string.Empty;
        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        string      mLocationNameCol    = string.Empty;
        /// <summary>
        /// Gets or Sets the name of the column this level will map to in the database.
        /// </summary>
        public string LocationNameCol
        {
            get { return mLocationNameCol; }
            set { mLocationNameCol = value; }
        }

        string      mLocationValueCol   = string.Empty;
        /// <summary>
        /// Gets or Sets the name of the column (containing unique IDs) this level will map to in the database.
        /// </summary>
        public string LocationValueCol
        {
            get { return mLocationValueCol; }
            set { mLocationValueCol = value; }
        }

        string      mPersonNameCol      = string.Empty;
        /// <summary>
        /// Gets or Sets the name of the column this level's data will map to in the export data.
        /// </summary>
        public string PersonNameCol
        {
            get { return mPersonNameCol; }
            set { mPersonNameCol = value; }
        }

        string      mPersonValueCol     = string.Empty;
        /// <summary>
        /// Gets or Sets the name of the column (containing unique IDs) this level's data will map to in the export data.
        /// </summary>
        public string PersonValueCol
        {
            get { return mPersonValueCol; }
            set { mPersonValueCol = value; }
        }

        /// <summary>
        /// Returns whether or not this level's data is leaf-level data.
        /// </summary>
        public bool IsLeaf
        {
            // Throws if Init has not attached a hierarchy. Items built by GetSOHierarchyItem have
            // no hierarchy until Init is called.
            get { return mDepth == mHierarchy.LeafDepth; }
        }

        /// <summary>
        /// The hierarchy this hierarchy level is a member of.
        /// </summary>
        public SOHierarchy SOHierarchy
        {
            get { return mHierarchy; }
        }

        /// <summary>
        /// The 0-based depth of this level in the hierarchy.
        /// </summary>
        public int Depth
        {
            get { return mDepth; }
        }

        /// <summary>
        /// Zero or a negative ID means the item has not been saved yet.
        /// </summary>
        public bool IsNew { get { return mID <= 0; } }
        /// <summary>
        /// The ID of this level as stored in the database.
        /// </summary>
        public int ID
        {
            get { return mID; }
        }

        /// <summary>
        /// The ID of the parent of this level as stored in the database.
        /// </summary>
        public int ParentID
        {
            get { return mParentId; }
        }

        #endregion

        /// <summary>
        /// Creates a new instance of the hierarchy item.
        /// </summary>
        public SOHierarchyItem()
        {
        }

        /// <summary>
        /// Sets the owning hierarchy and depth, which the wire conversion does not carry. Call this
        /// before reading IsLeaf or building column info.
        /// </summary>
        internal void Init(SOHierarchy inHierarchy, int inDepth)
        {
            mHierarchy = inHierarchy;
            mDepth = inDepth;
        }

        /// <summary>
        /// Wire fields map to differently named properties: Name goes to LocationName and
        /// PersonTitle goes to PersonName. GetHierarchyItem reverses this, and the two must stay in
        /// step.
        /// </summary>
        internal static SOHierarchyItem GetSOHierarchyItem(HierarchyItem inItem)
        {
            SOHierarchyItem lResult = new SOHierarchyItem();
            lResult.mID = inItem.ID;
            lResult.mParentId = inItem.ParentId;
            lResult.LocationName = inItem.Name;
            lResult.Description = inItem.Description;
            lResult.LocationNameCol = inItem.LocationNameCol;
            lResult.LocationValueCol = inItem.LocationValueCol;
            lResult.PersonNameCol = inItem.PersonNameCol;
            lResult.PersonValueCol = inItem.PersonValueCol;
            lResult.IsDeleted = inItem.IsDeleted;
            lResult.PersonName = inItem.PersonTitle;
            lResult.IsOrdered = inItem.IsOrdered;
            return lResult;
        }

        internal static HierarchyItem GetHierarchyItem(SOHierarchyItem inItem)
        {
            HierarchyItem lResult = new HierarchyItem();
            lResult.ID = inItem.ID;
            lResult.ParentId = inItem.ParentID;
            lResult.Name = inItem.LocationName;
            lResult.Description = inItem.Description;
            lResult.LocationNameCol = inItem.LocationNameCol;
            lResult.LocationValueCol = inItem.LocationValueCol;
            lResult.PersonNameCol = inItem.PersonNameCol;
            lResult.PersonValueCol = inItem.PersonValueCol;
            lResult.IsDeleted = inItem.IsDeleted;
            lResult.PersonTitle = inItem.PersonName;
            lResult.IsOrdered = inItem.IsOrdered;
            return lResult;
        }

        /// <summary>
        /// Two items are equal when their four column names match, ordinally and case-sensitively.
        /// ID and names are not compared. GetHashCode is not overridden to match, so these items do
        /// not behave correctly as hash keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool lResult = false;
            SOHierarchyItem lItem = null;

            try
            {
                if (obj is SOHierarchyItem)
                {
                    lItem = (SOHierarchyItem)obj;
                    lResult = (string.Compare(lItem.LocationNameCol, LocationNameCol) == 0 &&
                        string.Compare(lItem.LocationValueCol, LocationValueCol) == 0 &&
                        string.Compare(lItem.PersonNameCol, PersonNameCol) == 0 &&
                        string.Compare(lItem.PersonValueCol, PersonValueCol) == 0);
                }
            }
            catch
            {
            }

            return lResult;
        }

        internal void SetID(int inID) { mID = inID; }

        public bool IsDeleted
        {
            get { return mIsDeleted; }
            set { mIsDeleted = value; }
        }

        public bool IsOrdered
        {
            get { return mIsOrdered; }
            set { mIsOrdered = value; }
        }
    }
}
