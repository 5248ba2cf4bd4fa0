/*
 * Adds an optional group-by choice to the hierarchy filter of Filtering. GroupItem records up to
 * three grouping keys: a hierarchy column index (where -1 means none), a custom field name and a
 * custom field group name. HasValue tells whether any key is set. GroupingAndFiltering picks the
 * grouping in its constructors and writes it onto a grouping query descriptor through the static
 * SetGroupBy and HasGrouping helpers, both of which accept null. The filter part is applied
 * separately through Filtering.SetFilter.
 */
using Queries = ALVATRA.Queries;

namespace ALVATRA
{
    using SOServices = SOServices.Services.SOMain;
    public class GroupItem
    {
        int mGroupByHierarchy = -1;

        /// <summary>
        /// True when at least one key is set; an empty string counts as unset, the same as null.
        /// </summary>
        public bool HasValue
        {
            get
            {
                return mGroupByHierarchy != -1 || !string.IsNullOrEmpty(mGroupByCustomField) || !string.IsNullOrEmpty(mGroupByCustomFieldGroup);
            }
        }

        bool? mNotFixedList;
        public bool? NotFixedList
        {
            get
            {
                return mNotFixedList;
            }
            set
            {
                mNotFixedList = value;
            }
        }

        public int GroupByHierarchy
        {
            get
            {
                return mGroupByHierarchy;
            }
            set
            {
                mGroupByHierarchy = value;
            }
        }

        string mGroupByCustomField;
        public string GroupByCustomField
        {
            get
            {
                return mGroupByCustomField;
            }
            set
            {
                mGroupByCustomField = value;
            }
        }

        string mGroupByCustomFieldGroup;
        public string GroupByCustomFieldGroup
        {
            get
            {
                return mGroupByCustomFieldGroup;
            }
            set
            {
                mGroupByCustomFieldGroup = value;
            }
        }

    }

    public class GroupingAndFiltering : Filtering
    {
        GroupItem mGroupItem = null;
        public GroupItem GetGroupItem()
        {
            return mGroupItem;
        }

        static public bool HasGrouping( GroupingAndFiltering inGrouping )
        {
            bool aResult = false;
            if ( inGrouping != null )
                aResult = inGrouping.mGroupItem != null && inGrouping.mGroupItem.HasValue;
            
            return aResult;
        }

        /// <summary>
        /// Does nothing for a null grouping, so queries built without grouping keep their own
        /// group-by settings.
        /// </summary>
        static public void SetGroupBy( GroupingAndFiltering inGrouping, SOServices.SimpleGroupingQueryDescriptor ioQuery )
        {
            if ( inGrouping != null )
            {
                inGrouping.SetGroupBy( ioQuery );
            }
        }

        /// <summary>
        /// Each key that is set goes onto the query as a one-element array, and more than one key
        /// may be set at once. Keys that are not set leave the matching query field untouched. Only
        /// a hierarchy index of 0 or more is written, so a negative value other than -1 makes
        /// HasValue true without adding a hierarchy column.
        /// </summary>
        void SetGroupBy( SOServices.SimpleGroupingQueryDescriptor ioQuery )
        {
            if ( mGroupItem != null && mGroupItem.HasValue )
            {
                if(mGroupItem.GroupByHierarchy > -1)
                    ioQuery.GroupByHierarchyCols = new int[] { mGroupItem.GroupByHierarchy };
                if(!string.IsNullOrEmpty(mGroupItem.GroupByCustomField))
                    ioQuery.GroupByCustomFields = new string[]{ mGroupItem.GroupByCustomField };
                if(!string.IsNullOrEmpty(mGroupItem.GroupByCustomFieldGroup))
                    ioQuery.GroupByCustomFieldGroups = new string[]{ mGroupItem.GroupByCustomFieldGroup };
            }
        }


        /// <summary>
        /// With a null inGroupBy no GroupItem is created and HasGrouping returns false, but the
        /// filter is still built.
        /// </summary>
        public GroupingAndFiltering( SOHieararchyColumnInfo inGroupBy, SOHieararchyColumnData[] inFilter )
            : base( inFilter )
        {
            if(inGroupBy != null)
            {
                mGroupItem = new GroupItem();
                mGroupItem.GroupByHierarchy = inGroupBy.ItemID;
            }

        }

        public GroupingAndFiltering( GroupItem inGroupItem, Queries.SOHieararchyValueItemQuery[] inFilter )
            : base( inFilter )
        {
            mGroupItem = inGroupItem;
        }

        /// <summary>
        /// The base constructor runs first and may throw ArgumentException before any grouping is
        /// chosen. Search params take precedence: grouping is by the hierarchy item of the node's
        /// first child. A node with no children therefore gets no grouping, even when inHierarchy
        /// is given. The hierarchy's first item is used only when the search params are null.
        /// </summary>
        public GroupingAndFiltering( SOHierarchy inHierarchy, SOLocationHierarchyDataItem inHierarchySearchParams )
            : base( inHierarchySearchParams )
        {
            if ( inHierarchySearchParams != null )
            {
                if(inHierarchySearchParams.Childrens.Length > 0)
                {
                    mGroupItem = new GroupItem();
                    mGroupItem.GroupByHierarchy = inHierarchySearchParams.Childrens[0].HierarchyItemID;
                }
            }
            else if ( inHierarchy != null )
            {
                mGroupItem = new GroupItem();
                mGroupItem.GroupByHierarchy = inHierarchy.Items[0].ID;
            }

        }
    }
}
