/*
 * Defines plain data holders for a requirement with a Desired value and a constraint with a Max
 * value and a date range, each tied to a hierarchy item and optionally narrowed by a filter
 * hierarchy item. Integer fields default to -1, and RequirementName reads -1 in
 * FilterHierarchyItemID as no filter.
 */
using SOWS.Data;

namespace ALVATRA
{
    public class SORequirement
    {
        public int ID = -1;
        public int HierarchyItemID = -1;
        public string HierarchyItemName = string.Empty;
        public int Desired = -1;

        public int FilterHierarchyItemID = -1;
        public string FilterHierarchyItemName = string.Empty;
        public int FilterValue = -1;

        /// <summary>
        /// For example, ID 3, Desired 5 and item name "Region" give "ReqID[3]: Req[5] for
        /// [Region]"; the filter part is appended only when FilterHierarchyItemID is not -1.
        /// </summary>
        public string RequirementName
        {
            get
            {
                string retVal = string.Format("ReqID[{0}]: Req[{1}] for [{2}]", ID, Desired, HierarchyItemName);
                if (FilterHierarchyItemID != -1)
                    retVal += string.Format(" on [{0}] id [{1}]", FilterHierarchyItemName, FilterValue);
                return retVal;
            }
        }
    }
    public class SOConstraint
    {
        public int ID = -1;
        public int HierarchyItemID = -1;
        public string HierarchyItemName = string.Empty;
        public int Max = -1;
        
        public eHistoryDateRangeType DateRangeType = eHistoryDateRangeType.Current;
        public int DateRangeValue = -1;

        public int FilterHierarchyItemID = -1;
        public string FilterHierarchyItemName = string.Empty;
        public int FilterValue = -1;
    }
}
