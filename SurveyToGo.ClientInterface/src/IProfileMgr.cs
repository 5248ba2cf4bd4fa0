using SurveyToGo.ClientInterface.Security;


namespace SurveyToGo.ClientInterface
{
    //manage profiles
    public interface IProfileMgr
    {
        //loads profile of specific user. depending on input profile type you should use one of other functions.
        //all of the Load and Clear functions above are identical in the sense that they all deal with user profile
        //or scope USER. the differantce is that:
        //1. some specify profile type and profile ID (GENERAL and general)
        //2. some specify None of the above
        //3. some specify just the profile type
        //4. some specify both profile type and ID and additionally property group
        //5. some specify just profile type and application property group
        //   niether of which makes much sense in a user scope since it can not hold custom applications for example
        //   but the functions are declared just for the sake of completness.
        IProfile LoadUserProfile(IUser inUser, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        /// <summary>
        /// Leaves out the profile id.
        /// </summary>
        IProfile LoadUserProfile(IUser inUser, eSTGProfileType inProfileType, int inPropertyGroup);
        /// <summary>
        /// Leaves out the property group.
        /// </summary>
        IProfile LoadUserProfile(IUser inUser, eSTGProfileType inProfileType, string inProfileID);
        /// <summary>
        /// Gives only the profile type.
        /// </summary>
        IProfile LoadUserProfile(IUser inUser, eSTGProfileType inProfileType);

        //loads profile of specific group. same principles as in LoadUserProfile are applied.
        IProfile LoadGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        /// <summary>
        /// These overloads match the LoadUserProfile ones but work on a group.
        /// </summary>
        IProfile LoadGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, int inPropertyGroup);
        IProfile LoadGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, string inProfileID);
        IProfile LoadGroupProfile(IGroup inGroup, eSTGProfileType inProfileType);

        //loads profile of specific external reference number. same principles as in LoadUserProfile are applied.
        IProfile LoadExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        /// <summary>
        /// These overloads match the LoadUserProfile ones but work on an external reference number.
        /// </summary>
        IProfile LoadExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, int inPropertyGroup);
        IProfile LoadExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, string inProfileID);
        IProfile LoadExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType);

        //loads an organization profile.
        //the difference between this profile and others in previous fucntions is that none of the Load functions does not
        //access any existing organization other than the orgID in the reference license of the user.
        //this function enables the user to load a profile of an organization with specified OrgID.  same principles as in LoadUserProfile are applied.
        IProfile LoadOrgProfile(string inOrgID, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        /// <summary>
        /// These overloads match the LoadUserProfile ones but work on the organization id given.
        /// </summary>
        IProfile LoadOrgProfile(string inOrgID, eSTGProfileType inProfileType, int inPropertyGroup);
        IProfile LoadOrgProfile(string inOrgID, eSTGProfileType inProfileType, string inProfileID);
        IProfile LoadOrgProfile(string inOrgID, eSTGProfileType inProfileType);

        /// <summary>
        /// Loads the server-wide profile, with no user, group or organization subject.
        /// </summary>
        IProfile LoadServerProfile(eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        IProfile LoadServerProfile(eSTGProfileType inProfileType, int inPropertyGroup);
        IProfile LoadServerProfile(eSTGProfileType inProfileType, string inProfileID);
        IProfile LoadServerProfile(eSTGProfileType inProfileType);

        //clear profiles
        void ClearUserProfile(IUser inUser, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        /// <summary>
        /// Each Clear overload drops the same parts as the Load overload that matches it.
        /// </summary>
        void ClearUserProfile(IUser inUser, eSTGProfileType inProfileType, int inPropertyGroup);
        void ClearUserProfile(IUser inUser, eSTGProfileType inProfileType, string inProfileID);
        void ClearUserProfile(IUser inUser, eSTGProfileType inProfileType);
        /// <summary>
        /// Clears the profile for every subject in the chosen scope type, not just one.
        /// </summary>
        void ClearAllScopeProfiles(eProfileScopeType inScopeType, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        void ClearAllScopeProfiles(eProfileScopeType inScopeType, eSTGProfileType inProfileType, int inPropertyGroup);
        void ClearAllScopeProfiles(eProfileScopeType inScopeType, eSTGProfileType inProfileType, string inProfileID);
        void ClearAllScopeProfiles(eProfileScopeType inScopeType, eSTGProfileType inProfileType);
        /// <summary>
        /// Group profiles are cleared the same way as user profiles.
        /// </summary>
        void ClearGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        void ClearGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, int inPropertyGroup);
        void ClearGroupProfile(IGroup inGroup, eSTGProfileType inProfileType, string inProfileID);
        void ClearGroupProfile(IGroup inGroup, eSTGProfileType inProfileType);
        /// <summary>
        /// External reference profiles are cleared the same way as user profiles.
        /// </summary>
        void ClearExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        void ClearExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, int inPropertyGroup);
        void ClearExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType, string inProfileID);
        void ClearExtRefNumProfile(string inExtRefNum, eSTGProfileType inProfileType);
        /// <summary>
        /// Organization profiles are cleared the same way, for the organization id given.
        /// </summary>
        void ClearOrgProfile(string inOrgID, eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        void ClearOrgProfile(string inOrgID, eSTGProfileType inProfileType, int inPropertyGroup);
        void ClearOrgProfile(string inOrgID, eSTGProfileType inProfileType, string inProfileID);
        void ClearOrgProfile(string inOrgID, eSTGProfileType inProfileType);
        /// <summary>
        /// Clears the server-wide profile.
        /// </summary>
        void ClearServerProfile(eSTGProfileType inProfileType, string inProfileID, int inPropertyGroup);
        void ClearServerProfile(eSTGProfileType inProfileType, int inPropertyGroup);
        void ClearServerProfile(eSTGProfileType inProfileType, string inProfileID);
        void ClearServerProfile(eSTGProfileType inProfileType);
    }
}
