/*
 * A list row carrying two flags read by CollapsableListView: IsCollapsable marks a group header,
 * and IsCollapsed records whether that header, or a row under it, is currently folded. Both start
 * false.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace SurveyToGo.ControlLib
{
    public class CollapsableItem : ListViewItem
    {
        protected bool mIsCollapsable = false;
        protected bool mIsCollapsed = false;

        #region Public Properties

        public bool IsCollapsable
        {
            get { return mIsCollapsable; }
            set { mIsCollapsable = value; }
        }

        public bool IsCollapsed
        {
            get { return mIsCollapsed; }
            set { mIsCollapsed = value; }
        }

        #endregion
        #region Constructor

        public CollapsableItem()
            : base()
        { }

        #endregion
    }
}
