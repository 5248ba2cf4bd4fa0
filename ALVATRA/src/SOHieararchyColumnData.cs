namespace ALVATRA
{
    using System;
    using SOServices.Services.SOMain;

    /// <summary>
    /// Represents data in a column in a hierarchy.
    /// </summary>
    /// <remarks>This class implements IComparable and may be used to compare alphabetically.</remarks>
    public class SOHieararchyColumnData : IComparable<SOHieararchyColumnData>
    {
        string  mValue;
        int     mValueID;
        int     mHierarchyID;
        int     mItemID;

        public SOHieararchyColumnData(HierarchyColumnDataWire inWire)
        {
            mValue = inWire.Value;
            mValueID = inWire.ValueID;
            mHierarchyID = inWire.HierarchyID;
            mItemID = inWire.ItemID;
        }

        /// <summary>
        /// Reads LocationHierarchy.HierarchyID, so the data item must have its location hierarchy
        /// set.
        /// </summary>
        public SOHieararchyColumnData(SOLocationHierarchyDataItem inItem)
        {
            mValue = inItem.LocationName;
            mValueID = inItem.LocationValueInt;
            mHierarchyID = inItem.LocationHierarchy.HierarchyID;
            mItemID = inItem.HierarchyItemID;
        }

        /// <summary>
        /// Gets the value of this piece of data.
        /// </summary>
        public string Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Gets the ID of this value as assigned by the database.
        /// </summary>
        public int ValueID
        {
            get { return mValueID; }
        }

        /// <summary>
        /// Gets the SOID of the hierarchy this data is a member of.
        /// </summary>
        public int HierarchyID
        {
            get { return mHierarchyID; }
        }

        /// <summary>
        /// Gets the SOID of the level in the hierarchy this data is a member of.
        /// </summary>
        public int ItemID
        {
            get { return mItemID; }
        }

        /// <summary>
        /// Compares this piece of data with another.
        /// </summary>
        /// <param name="other">The data to compare this instance to.</param>
        /// <returns>-1 if this instance is less than other, 1 if this instance is greater than other, and 0 if this instance equals other.</returns>
        public int CompareTo(SOHieararchyColumnData other)
        {
            return string.Compare(mValue, other.Value);
        }
    }
}
