/*
 * Serves as a list view row for one LocationStore. The first column shows the name followed by the
 * ID in parentheses, and one sub-item holds the description.
 */
using System;
using System.Windows.Forms;

namespace EVVAVEL.OperatorConsole.ViewItems
{
    public class LocationViewItem : ListViewItem
    {
        private EVVAVEL.OperatorConsole.BaseObjects.LocationStore mLocation;
        public LocationViewItem(EVVAVEL.OperatorConsole.BaseObjects.LocationStore inLocation)
        {
            mLocation = inLocation;

            BuildItem();
        }
        protected void BuildItem()
        {
            // Clearing first lets BuildItem run again without stacking extra description
            // sub-items.
            SubItems.Clear();
            this.Text = String.Format("{0} ({1})", mLocation.Name, mLocation.ID);
            SubItems.Add(mLocation.Description);
        }
        public EVVAVEL.OperatorConsole.BaseObjects.LocationStore Location
        {
            get
            {
                return mLocation;
            }
        }
    }
}
