/*
 * Wraps a user so that anything displaying it through ToString shows the user's name, while User
 * still gives back the wrapped object.
 */
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Security;

namespace EVVAVEL.OperatorConsole
{
    /// <summary>
    /// Summary description for User List Item.
    /// </summary>
    public class UserItem
    {
        private IUser mUser;
        public UserItem(IUser inUser)
        {
            mUser = inUser;
        }

        /// <summary>
        /// Returns the name as stored, with no formatting added.
        /// </summary>
        public override string ToString()
        {
            return mUser.Name;
        }

        public IUser User
        {
            get { return mUser; }
        }
    }
}
