/*
 * Builds and clears stored profiles for five kinds of scope (user, group, external reference
 * number, organisation and server), and can also clear by any scope type the caller names. Each
 * Load family has one full overload that pairs a ProfileProfileImpl (profile type and ID) with a
 * ProfileScopeImpl (scope type and scope ID) inside a ProfileImpl, passing this manager as the
 * shared BaseObject context. The shorter overloads fill in an empty profile ID and a property
 * group of -1. Each Clear family ends in a single DBMainService.DelUserProfilesByPropertyGroup
 * call through Provider.
 */
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Takes its context from the BaseObject passed in, and hands itself on as the context to every
	/// profile object it creates.
	/// </summary>
	internal class ProfileManagerImpl : BaseObject, IProfileMgr
    {
        public ProfileManagerImpl(BaseObject inObj)
            : base(inObj)
        {
        }

		#region IProfileMgr Members

		/// <summary>
		/// Needs a non-null inUser, because inUser.ID is read for the scope ID. inProfileID is
		/// passed on to ProfileProfileImpl unchanged, including null.
		/// </summary>
		public IProfile LoadUserProfile(IUser inUser, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
		{	
			ProfileProfileImpl _profile = new ProfileProfileImpl(inProfileType, inProfileID, this);
			ProfileScopeImpl _scope = new ProfileScopeImpl(eProfileScopeType.User, inUser.ID, this);
			return new ProfileImpl(_scope, _profile, inPropertyGroup, this);
		}

		/// <summary>
		/// Overload without a profile ID: it delegates with string.Empty and keeps the caller's
		/// property group.
		/// </summary>
		public IProfile LoadUserProfile(IUser inUser, eSTGProfileType inProfileType, int inPropertyGroup)
		{
			return LoadUserProfile(inUser, inProfileType, string.Empty, inPropertyGroup);
		}

		/// <summary>
		/// Overload without a property group: it delegates with -1 as the group, the same default
		/// that every shorter Load and Clear overload uses.
		/// </summary>
		public IProfile LoadUserProfile(IUser inUser, eSTGProfileType inProfileType, string inProfileID)
		{	
			return LoadUserProfile(inUser, inProfileType, inProfileID, -1);
		}

		/// <summary>
		/// The two-argument form uses both defaults: an empty profile ID and property group -1.
		/// </summary>
		public IProfile LoadUserProfile(IUser inUser, eSTGProfileType inProfileType)
		{
			return LoadUserProfile(inUser, inProfileType, string.Empty, -1);
		}

		/// <summary>
		/// Same construction as LoadUserProfile, but with the Group scope type and inGroup.ID, so
		/// inGroup must not be null.
		/// </summary>
		public IProfile LoadGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
		{
			ProfileProfileImpl _profile = new ProfileProfileImpl(inProfileType, inProfileID, this);
			ProfileScopeImpl _scope = new ProfileScopeImpl(eProfileScopeType.Group, inGroup.ID, this);
			return new ProfileImpl(_scope, _profile, inPropertyGroup, this);
		}

		public IProfile LoadGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, int inPropertyGroup)
		{
			return LoadGroupProfile(inGroup, inProfileType, string.Empty, inPropertyGroup);
		}

		public IProfile LoadGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, string inProfileID)
		{
			return LoadGroupProfile(inGroup, inProfileType, inProfileID, -1);
		}

		public IProfile LoadGroupProfile(IGroup inGroup, eSTGProfileType inProfileType)
		{
			return LoadGroupProfile(inGroup, inProfileType, string.Empty, -1);
		}

		/// <summary>
		/// The external reference number string itself becomes the scope ID under the
		/// ExternalRefNum scope type; it is not checked for null or empty.
		/// </summary>
		public IProfile LoadExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
		{
			ProfileProfileImpl _profile = new ProfileProfileImpl(inProfileType, inProfileID, this);
			ProfileScopeImpl _scope = new ProfileScopeImpl(eProfileScopeType.ExternalRefNum, inExtRefNum, this);
			return new ProfileImpl(_scope, _profile, inPropertyGroup, this);
		}

		public IProfile LoadExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, int inPropertyGroup)
		{
			return LoadExtRefNumProfile(inExtRefNum, inProfileType, string.Empty, inPropertyGroup);
		}

		public IProfile LoadExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, string inProfileID)
		{
			return LoadExtRefNumProfile(inExtRefNum, inProfileType, inProfileID, -1);
		}

		public IProfile LoadExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType)
		{
			return LoadExtRefNumProfile(inExtRefNum, inProfileType, string.Empty, -1);
		}

		/// <summary>
		/// The organisation ID string becomes the scope ID under the Org scope type and is passed
		/// on unchanged.
		/// </summary>
		public IProfile LoadOrgProfile(string inOrgID, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
		{
			ProfileProfileImpl _profile = new ProfileProfileImpl(inProfileType, inProfileID, this);
			ProfileScopeImpl _scope = new ProfileScopeImpl(eProfileScopeType.Org, inOrgID, this);
			return new ProfileImpl(_scope, _profile, inPropertyGroup, this);
		}

		public IProfile LoadOrgProfile(string inOrgID, eSTGProfileType inProfileType, int inPropertyGroup)
		{
			return LoadOrgProfile(inOrgID, inProfileType, string.Empty, inPropertyGroup);
		}

		/// <summary>
		/// Converts a null inProfileID to string.Empty before delegating, so on this path the full
		/// overload never receives null.
		/// </summary>
		public IProfile LoadOrgProfile(string inOrgID, eSTGProfileType inProfileType, string inProfileID)
		{
			return LoadOrgProfile(inOrgID, inProfileType, inProfileID == null? string.Empty : inProfileID, -1);
		}

		public IProfile LoadOrgProfile(string inOrgID, eSTGProfileType inProfileType)
		{
			return LoadOrgProfile(inOrgID, inProfileType, string.Empty, -1);
		}

		/// <summary>
		/// Takes no scope owner, so the scope ID is always string.Empty. A null inProfileID is
		/// replaced by string.Empty here, which also covers every shorter LoadServerProfile
		/// overload.
		/// </summary>
		public IProfile LoadServerProfile(eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
		{
			ProfileProfileImpl _profile = new ProfileProfileImpl(inProfileType, inProfileID == null ? string.Empty : inProfileID, this);
			ProfileScopeImpl _scope = new ProfileScopeImpl(eProfileScopeType.Server, string.Empty, this);
			return new ProfileImpl(_scope, _profile, inPropertyGroup, this);
		}

		public IProfile LoadServerProfile(eSTGProfileType inProfileType, int inPropertyGroup)
		{
			return LoadServerProfile(inProfileType, string.Empty, inPropertyGroup);
		}

		public IProfile LoadServerProfile(eSTGProfileType inProfileType, string inProfileID)
		{
			return LoadServerProfile(inProfileType, inProfileID == null ? string.Empty : inProfileID, -1);
		}

		public IProfile LoadServerProfile(eSTGProfileType inProfileType)
		{
			return LoadServerProfile(inProfileType, string.Empty, -1);
		}

        #endregion

        #region Clear User Profiles

        /// <summary>
        /// Deletes stored rows through Provider.DBMainService instead of going through ProfileImpl.
        /// The arguments are scope ID, scope type, profile ID, profile type and property group, in
        /// that order, with the enums passed as their int values.
        /// </summary>
        public void ClearUserProfile(IUser inUser, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
        {
            string _error = string.Empty;
            // A null inProfileID is sent as string.Empty. inUser must be non-null, because its ID
            // is read to build the call.
            Provider.DBMainService.DelUserProfilesByPropertyGroup(inUser.ID, (int)eProfileScopeType.User, inProfileID == null ? string.Empty : inProfileID, (int)inProfileType, inPropertyGroup, out _error);
        }

        public void ClearUserProfile(IUser inUser, eSTGProfileType inProfileType, int inPropertyGroup)
        {
            ClearUserProfile(inUser, inProfileType, string.Empty, inPropertyGroup);
        }

        public void ClearUserProfile(IUser inUser, eSTGProfileType inProfileType, string inProfileID)
        {
            // This null check repeats the one in the full overload, so either path sends
            // string.Empty when the profile ID is null.
            ClearUserProfile(inUser, inProfileType, inProfileID == null ? string.Empty : inProfileID, -1);
        }

        public void ClearUserProfile(IUser inUser, eSTGProfileType inProfileType)
        {
            ClearUserProfile(inUser, inProfileType, string.Empty, -1);
        }

        #endregion

        #region Clear Scope Profiles

        /// <summary>
        /// Passes null in place of a scope ID, unlike the per-entity Clear methods. The scope type
        /// comes from the caller instead of being fixed.
        /// </summary>
        public void ClearAllScopeProfiles(eProfileScopeType inScopeType, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
        {
            string _error = string.Empty;
            Provider.DBMainService.DelUserProfilesByPropertyGroup(null, (int)inScopeType, inProfileID == null ? string.Empty : inProfileID, (int)inProfileType, inPropertyGroup, out _error);
        }

        public void ClearAllScopeProfiles(eProfileScopeType inScopeType, eSTGProfileType inProfileType, int inPropertyGroup)
        {
            ClearAllScopeProfiles(inScopeType, inProfileType, string.Empty, inPropertyGroup);
        }

        public void ClearAllScopeProfiles(eProfileScopeType inScopeType, eSTGProfileType inProfileType, string inProfileID)
        {
            ClearAllScopeProfiles(inScopeType, inProfileType, inProfileID == null ? string.Empty : inProfileID, -1);
        }

        public void ClearAllScopeProfiles(eProfileScopeType inScopeType, eSTGProfileType inProfileType)
        {
            ClearAllScopeProfiles(inScopeType, inProfileType, string.Empty, -1);
        }

        #endregion

        #region Clear Group Profiles

        /// <summary>
        /// Group counterpart of ClearUserProfile: inGroup.ID becomes the scope ID under the Group
        /// scope type, so inGroup must not be null.
        /// </summary>
        public void ClearGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
        {
            string _error = string.Empty;
            Provider.DBMainService.DelUserProfilesByPropertyGroup(inGroup.ID, (int)eProfileScopeType.Group, inProfileID == null ? string.Empty : inProfileID, (int)inProfileType, inPropertyGroup, out _error);
        }

        public void ClearGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, int inPropertyGroup)
        {
            ClearGroupProfile(inGroup, inProfileType, string.Empty, inPropertyGroup);
        }

        public void ClearGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, string inProfileID)
        {
            ClearGroupProfile(inGroup, inProfileType, inProfileID == null ? string.Empty : inProfileID, -1);
        }

        public void ClearGroupProfile(IGroup inGroup, eSTGProfileType inProfileType)
        {
            ClearGroupProfile(inGroup, inProfileType, string.Empty, -1);
        }

        #endregion

        #region Clear ExtRefNum Profiles

        /// <summary>
        /// inExtRefNum goes to the service unchanged as the scope ID, null included; only the
        /// profile ID is normalised.
        /// </summary>
        public void ClearExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
        {
            string _error = string.Empty;
            Provider.DBMainService.DelUserProfilesByPropertyGroup(inExtRefNum, (int)eProfileScopeType.ExternalRefNum, inProfileID == null ? string.Empty : inProfileID, (int)inProfileType, inPropertyGroup, out _error);
        }

        public void ClearExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, int inPropertyGroup)
        {
            ClearExtRefNumProfile(inExtRefNum, inProfileType, string.Empty, inPropertyGroup);
        }

        public void ClearExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, string inProfileID)
        {
            ClearExtRefNumProfile(inExtRefNum, inProfileType, inProfileID == null ? string.Empty : inProfileID, -1);
        }

        public void ClearExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType)
        {
            ClearExtRefNumProfile(inExtRefNum, inProfileType, string.Empty, -1);
        }

        #endregion

        #region Clear Org Profiles

        /// <summary>
        /// Org counterpart: inOrgID becomes the scope ID under the Org scope type and is sent
        /// unchanged.
        /// </summary>
        public void ClearOrgProfile(string inOrgID, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
        {
            string _error = string.Empty;
            Provider.DBMainService.DelUserProfilesByPropertyGroup(inOrgID, (int)eProfileScopeType.Org, inProfileID == null ? string.Empty : inProfileID, (int)inProfileType, inPropertyGroup, out _error);
        }

        public void ClearOrgProfile(string inOrgID, eSTGProfileType inProfileType, int inPropertyGroup)
        {
            ClearOrgProfile(inOrgID, inProfileType, string.Empty, inPropertyGroup);
        }

        public void ClearOrgProfile(string inOrgID, eSTGProfileType inProfileType, string inProfileID)
        {
            ClearOrgProfile(inOrgID, inProfileType, inProfileID == null ? string.Empty : inProfileID, -1);
        }

        public void ClearOrgProfile(string inOrgID, eSTGProfileType inProfileType)
        {
            ClearOrgProfile(inOrgID, inProfileType, string.Empty, -1);
        }

        #endregion

        #region Clear Server Profiles

        /// <summary>
        /// Sends string.Empty as the scope ID, which matches how LoadServerProfile builds its
        /// scope, whereas ClearAllScopeProfiles sends null.
        /// </summary>
        public void ClearServerProfile(eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup)
        {
            string _error = string.Empty;
            Provider.DBMainService.DelUserProfilesByPropertyGroup(string.Empty, (int)eProfileScopeType.Server, inProfileID == null ? string.Empty : inProfileID, (int)inProfileType, inPropertyGroup, out _error);
        }

        public void ClearServerProfile(eSTGProfileType inProfileType, int inPropertyGroup)
        {
            ClearServerProfile(inProfileType, string.Empty, inPropertyGroup);
        }

        public void ClearServerProfile(eSTGProfileType inProfileType, string inProfileID)
        {
            ClearServerProfile(inProfileType, inProfileID == null ? string.Empty : inProfileID, -1);
        }

        public void ClearServerProfile(eSTGProfileType inProfileType)
        {
            ClearServerProfile(inProfileType, string.Empty, -1);
        }

        #endregion
    }
}
