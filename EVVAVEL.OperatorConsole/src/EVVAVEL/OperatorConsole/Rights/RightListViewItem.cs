/*
 * A list view row that carries either a user or a group for the rights screens and exposes which
 * of the two it holds along with the object itself. Each constructor stores its object, sets the
 * icon index and builds the displayed text through BuildItem.
 */
using System.Windows.Forms;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface;

namespace EVVAVEL.OperatorConsole.Rights
{
    public class RightListViewItem : ListViewItem
    {
        IUser mUser = null;
        IGroup mGroup = null;
        bool mIsUser = false;

        public RightListViewItem(IUser inUser, int inImageIndex, string inClientName)
        {
            mUser = inUser;
            mIsUser = true;
            this.ImageIndex = inImageIndex;
            BuildItem(mUser.Name, mUser.ExtRefNum, inClientName);            
        }

        public RightListViewItem(IGroup inGroup, int inImageIndex, string inClientName)
        {
            mGroup = inGroup;
            mIsUser = false;
            this.ImageIndex = inImageIndex;
            BuildItem(mGroup.Name, mGroup.ExtRefNum, inClientName);
        }

        /// <summary>
        /// Shows the plain name when there is no external reference number. Otherwise it shows
        /// "client/name", so client "C1" with name "Ops" gives "C1/Ops"; the reference number
        /// itself is never displayed.
        /// </summary>
        private void BuildItem(string inName, string inExtRefNum, string inClientName)
        {            
            if (string.IsNullOrEmpty(inExtRefNum))
            {
                this.Text = inName;
            }
            else
            {
                this.Text = string.Format("{0}/{1}", inClientName, inName);
            }
        }

        /// <summary>
        /// Decided by whether a user is held, so it agrees with IsUser for either constructor. Both
        /// constructors read their argument's Name, so passing a null user or group throws.
        /// </summary>
        public eSurveyorsType ItemType
        {
            get
            {
                if (mUser != null)
                {
                    return eSurveyorsType.User;
                }
                else
                {
                    return eSurveyorsType.Group;
                }
            }
        }

        public bool IsUser
        {
            get { return mIsUser; }
        }

        public IUser User 
        {
            get { return mUser; }            
        }
        public IGroup Group
        {
            get { return mGroup; }            
        }

        /// <summary>
        /// Returns the user when one is held, otherwise the group.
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
    }
}
