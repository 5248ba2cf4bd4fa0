/*
 * Shows an AccessGroup as a list view row. Assigning Group sets the row text to the group's name
 * and picks image 1 when IsUser is true and image 0 otherwise. A new row starts selected when
 * HasChanged returns true.
 */
using System.Windows.Forms;

using SurveyToGo.WebServices;

namespace SurveyToGo.SurveyProperties
{    
    public class GroupItem : ListViewItem
    {
        protected AccessGroup mGroup;

        public GroupItem(AccessGroup inGroup)
        {
            this.Group = inGroup;
            this.Selected = inGroup.HasChanged();
        }

        public AccessGroup Group
        {
            get
            {
                return mGroup;
            }

            set
            {
                mGroup = value;
                Text = this.mGroup.Name;
                ImageIndex = this.mGroup.IsUser ? 1 : 0;                
            }
        }
    }

}
