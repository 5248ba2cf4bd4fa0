/*
 * Numbers the columns of translation data from EntityID at 0 to Deleted at 9. Each value is set
 * explicitly, so reordering the members does not change their values.
 */
namespace ALVATRA
{
    public enum eSOTranslationColumns
    {
        EntityID = 0,
        EntityType = 1,
        EntityName = 2,
        Order = 3,
        OrganizationID = 4,
        ProjectID = 5,
        HierarchyID = 6,
        HierarchyItemID = 7,
        HierarchyItemType = 8,
        Deleted = 9,
    }; //_SO_V_140_
}
