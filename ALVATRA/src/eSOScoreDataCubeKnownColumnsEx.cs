/*
 * Continues after eSOScoreDataCubeKnownColumns.Last; its own Last closes this range.
 */
namespace ALVATRA
{
    public enum eSOScoreDataCubeKnownColumnsEx
    {
        HierarchyItemIdx = eSOScoreDataCubeKnownColumns.Last,
        ParentHierarchyItemIdx,
        ItemTypeID,
        SortIndex1,
        Last,
    }
}
