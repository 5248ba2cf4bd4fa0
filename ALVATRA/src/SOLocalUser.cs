/*
 * Wraps a service User together with an admin flag, both fixed at construction. Each read-only
 * property reads its value straight from that User, except IsAdmin.
 */
using System;
using SOServices;
using SOServices.Services.SOMain;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;


namespace ALVATRA
{
	/// <summary>
	/// Summary description for SOLocalUser.
	/// </summary>
	public class SOLocalUser
	{
        #region private members
        private User mUserWS = null;
        private bool mIsAdmin = false;
        #endregion

		/// <summary>
		/// Internal, so only this assembly creates instances. inUser must be non-null, because
		/// every property except IsAdmin dereferences mUserWS.
		/// </summary>
		internal SOLocalUser(User inUser, bool inIsAdmin)
        {
            mUserWS = inUser;
            mIsAdmin = inIsAdmin;
		}

        #region public properties
        public string Name { get{ return mUserWS.UserName; } }
        
        public string ID { get{ return mUserWS.UserID; } }

        public string ExtRefNum { get{ return mUserWS.ExtRefNum; } }

        public string OrgEnglishName { get{ return mUserWS.OrgEnglishName; } }

        /// <summary>
        /// Comes from the constructor argument, not from the wrapped User.
        /// </summary>
        public Boolean IsAdmin { get{ return mIsAdmin; } }
        #endregion

	}
}
