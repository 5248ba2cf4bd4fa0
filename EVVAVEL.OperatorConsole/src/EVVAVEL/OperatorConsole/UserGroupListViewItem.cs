/*
 * Shows either a user or a group as one list view row with a caller-chosen image. Each constructor
 * stores its one object, sets the user flag and image index, then puts the name in the item text.
 * ItemType and UserOrGroup choose by whether the user reference is set, while IsUser returns the
 * flag fixed at construction.
 */
using System.Windows.Forms;

using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Summary description for UserGroupListViewItem.
    /// </summary>
    public class UserGroupListViewItem : ListViewItem
    {
        #region Private members

        private IUser mUser;
        private IGroup mGroup;
        private bool mIsUser;

        #endregion

        #region cTor

        /// <summary>
        /// Constructs a user based item.
        /// </summary>
        public UserGroupListViewItem(IUser inUser, int inImageIndex)
        {
            mUser = inUser;
            mIsUser = true;
            this.ImageIndex = inImageIndex;
            BuildItem(mUser.Name);
        }

        /// <summary>
        /// Constructs a group based item.
        /// </summary>
        public UserGroupListViewItem(IGroup inGroup, int inImageIndex)
        {
            mGroup = inGroup;
            mIsUser = false;
            this.ImageIndex = inImageIndex;
            BuildItem(mGroup.Name);
        }

        /// <summary>
        /// Shared by both constructors and sets only the text, so each constructor sets its own
        /// image index first.
        /// </summary>
        private void BuildItem(string inName)
        {
            Text = inName;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Get the type (user/group) associated to the item
        /// </summary>
        public eSurveyorsType ItemType
        {
            // The user constructor reads the user's name and fails on a null user, so a built user
            // item always has its user set and this agrees with IsUser.
            get
            {
                if (mUser != null)
                {
                    return eSurveyorsType.User;
                }
                return eSurveyorsType.Group;
            }
        }

        public bool IsUser
        {
            get
            {
                return mIsUser;
            }
        }

        public IUser User
        {
            get
            {
                return mUser;
            }
        }

        public IGroup Group
        {
            get
            {
                return mGroup;
            }
        }

        /// <summary>
        /// Returned as a plain object, so IsUser or ItemType is needed to know which type it holds.
        /// </summary>
        public object UserOrGroup
        {
            get
            {
                if (mUser != null)
                {
                    return mUser;
                }
                return mGroup;
            }
        }

        #endregion
    }
}
