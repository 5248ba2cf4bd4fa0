/*
 * Wraps an SOHierarchyItem so any control that shows items through ToString lists it by
 * LocationName. The HierarchyItem property returns the same wrapped object.
 */
namespace EVVAVEL.OperatorConsole.ViewItems
{
    public class HierarchyViewItem
    {
        protected ALVATRA.SOHierarchyItem mHierarchyItem;
        public HierarchyViewItem(ALVATRA.SOHierarchyItem inItem)
        {
            mHierarchyItem = inItem;
        }
        public override string ToString()
        {
            return mHierarchyItem.LocationName;
        }
        public ALVATRA.SOHierarchyItem HierarchyItem
        {
            get
            {
                return mHierarchyItem;
            }
        }
    }
}
