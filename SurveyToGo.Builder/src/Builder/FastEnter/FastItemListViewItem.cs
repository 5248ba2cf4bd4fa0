/*
 * Wraps a FastBase as a two-column list view row showing its ID then its Text, and keeps the
 * object reachable through Item.
 */
using System.Windows.Forms;

namespace SurveyToGo.Builder.FastEnter {
    public class FastItemListViewItem : ListViewItem {
        public FastItemListViewItem(FastBase inBase) {
            mBase = inBase;
            this.Text = mBase.ID;
            this.SubItems.Add(mBase.Text);
        }

        public FastBase Item {
            get { return mBase; }
        }

        private FastBase mBase;

    }
}
