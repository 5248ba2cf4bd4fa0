/*
 * List item showing a value in its main column and a name in its first subitem column.
 */
using System.Windows.Forms;

namespace SurveyToGo.Builder.SubjStoreManager
{
    public class InitValuesListViewItem : ListViewItem
    {
        private string mName;
        private string mValue;

        public InitValuesListViewItem(string inName, string inValue)
        {
            mName = inName;
            mValue = inValue;

            Text = mValue;
            SubItems.Add(mName);
        }

        public string Value
        {
            get { return mValue; }
            // Setting Value does not refresh the displayed Text.
            set { mValue = value; }
        }
    }

}
