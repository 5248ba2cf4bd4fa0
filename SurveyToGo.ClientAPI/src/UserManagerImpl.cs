/*
 * Exposes user and group management over two web services. Reads of users and groups by
 * organization or ID go through Provider.SecurityService and take their error reasons from
 * Provider.Security's header, while adding, deleting, updating and membership changes go through
 * Provider.STGUserStoreService and read Provider.STGUsersStore's header. Most calls pass
 * Provider.LocalUser.OrgID along with the caller's IDs, so the work is tied to the logged-in
 * user's organization. Methods that wrap their body in try/catch rethrow any exception as
 * STGAPIServerError. GetUserByID and the constructor-only factories let exceptions through as they
 * are. When a header explains a failure, NotAuthorized is checked first, then NotLoggedin, then a
 * generic message.
 */
using System;

using WSSecurityService = SurveyToGo.WebServices.Services.Security;
using WSSTGUserStore = SurveyToGo.WebServices.Services.STGUsersStore;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// Wraps the security and user-store web services. On a false or null result, the auth info
    /// header of the service that was called explains why.
    /// </summary>
    class UserManagerImpl : BaseObject, IUserManager
    {

        /// <summary>
        /// The class keeps no fields of its own. Every method reaches the services and the
        /// logged-in user through Provider, which this class uses but does not declare.
        /// </summary>
        public UserManagerImpl(BaseObject inObj)
            : base(inObj)
        {

        }
        #region IUser Members
        /// <summary>
        /// A constructor never returns null, so the error branch below never runs. outErrors is
        /// always empty here.
        /// </summary>
        public IUsers GetUsers(eUserGroupType inType, out string outErrors)
        {
            // Any loading that UsersImpl does happens inside this constructor call. A failure
            // there shows up as an exception from new, which is not caught here, and not as a
            // null.
            UsersImpl val = new UsersImpl(inType , this);
            outErrors = string.Empty;
            if (val == null)
            {
                if (Provider.Security.NoStatAuthInfoHeader.NotAuthorized)
                    outErrors = "You are not authorized to retrieve users list";
                else if (Provider.Security.NoStatAuthInfoHeader.NotLoggedin) 
                    outErrors = Provider.Security.NoStatAuthInfoHeader.ErrorMessage;
                else
                    outErrors = "Error while retrieving users list";
            }
            return val;
        }

        public IUsers GetUsers(eUserGroupType inType, string inExtRefNum, out string outErrors)
        {
            // Differs from the overload above only in passing inExtRefNum to UsersImpl as a third
            // constructor argument.
            UsersImpl val = new UsersImpl(inType, this, inExtRefNum);
            outErrors = string.Empty;
            if (val == null)
            {
                if (Provider.Security.NoStatAuthInfoHeader.NotAuthorized)
                    outErrors = "You are not authorized to retrieve users list";
                else if (Provider.Security.NoStatAuthInfoHeader.NotLoggedin)
                    outErrors = Provider.Security.NoStatAuthInfoHeader.ErrorMessage;
                else
                    outErrors = "Error while retrieving users list";
            }
            return val;
        }

        public IUsers GetUserByIDs(string[] inSubjectIDs)
        {
            // Has no out error and no try/catch, so an exception from the UsersImpl constructor
            // reaches the caller unwrapped.
            return new UsersImpl(this, inSubjectIDs);
        }

        public IUser GetUser(string inUserName, string inUserID, string inOrgID, string inOrgEnglishName, string inExtRefNum)
        {
            // No service call is made in this method. The UserImpl is built from the five given
            // values alone, so nothing here checks that such a user exists.
            return new UserImpl(this, inUserName, inUserID, inOrgID, inOrgEnglishName, inExtRefNum);
        }

        /// <summary>
        /// Failures come back as null and are explained through the Security header. Transport
        /// exceptions are wrapped in STGAPIServerError.
        /// </summary>
        public IUsers GetGroupUsers (string inGroupID , out string outErrors)
        {
            UsersImpl ret = null;
            outErrors = string.Empty;
            try
            {
                // The lookup is limited to the logged-in user's organization. The caller supplies
                // only the group ID.
                WSSecurityService.User[] res = Provider.SecurityService.GetGroupUsers(Provider.LocalUser.OrgID, inGroupID);
                if (res != null)
                {
                    // Only a null array counts as failure. An empty array is a success and yields
                    // a UsersImpl with no users.
                    ret = new UsersImpl(this, res);
                }
                else
                {
                    // The order decides which text wins. For example, with both NotAuthorized and
                    // NotLoggedin set, the caller gets the not-authorized message, and the
                    // header's ErrorMessage is used only in the not-logged-in case.
                    if (Provider.Security.NoStatAuthInfoHeader.NotAuthorized)
                        outErrors = "You are not authorized to retrieve users list";
                    else if (Provider.Security.NoStatAuthInfoHeader.NotLoggedin)
                        outErrors = Provider.Security.NoStatAuthInfoHeader.ErrorMessage;
                    else
                        outErrors = "Error while retrieving users list";
                }
            }
            catch (Exception ex)
            {
                // The try also covers the UsersImpl constructor, so an exception thrown there is
                // wrapped the same way as one from the service call.
                throw new STGAPIServerError("While gettin group users",ex);
            }

            return ret;
        }

        /// <summary>
        /// Returns null when the user is not found. No error text is produced and exceptions are
        /// not wrapped.
        /// </summary>
        public IUser GetUserByID(string inUserID)
        {
            IUser ret = null;
            // Unlike GetGroupUsers, no organization ID is passed. The lookup is by user ID alone.
            WSSecurityService.User res = Provider.SecurityService.GetUsersByID(inUserID);
            if (res != null)
            {
                ret = new UserImpl(this, res);
               
            }
            return ret;
        }

        public bool DeleteUser(string inUserID, string inExtRefNum, out string outError)
        {
            bool ret = false;
            
            outError = string.Empty;

            try
            {
                // The comparison ignores case. A request to delete the logged-in user is skipped
                // and returns false with no error message.
                if (string.Compare(Provider.LocalUser.ID, inUserID, true) != 0)
                {

                    // The user ID, the local organization ID and inExtRefNum all go to the service
                    // together. The service's bool result decides between true and the
                    // header-based message.
                    if (Provider.STGUserStoreService.DeleteUser(inUserID, Provider.LocalUser.OrgID, inExtRefNum))
                    {
                        ret = true;
                    }
                    else
                    {
                        // Failure reasons come from the STGUsersStore header, not from Security,
                        // because this call went to the user-store service.
                        if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotAuthorized)
                            outError = "You are not authorized to delete user(s)";
                        else if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotLoggedin)
                            outError = Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                        else
                            outError = "Error while deleting user(s)";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception inside the try is rethrown as STGAPIServerError wrapping ex. That
                // includes one from reading Provider.LocalUser for the self-delete check.
                throw new STGAPIServerError("While deleting user", ex);
            }
           
            return ret;
        }

        public IUser AddUser(string inUserName, string inPassword, string inExtRefNum, string inExtRefID, bool inIsSurveyor, out string outErrors)
        {
            UserImpl ret = null;
            outErrors = string.Empty;

            try
            {
                WSSTGUserStore.User userret;
                // userret is an out value filled by the service. inExtRefID and inIsSurveyor are
                // passed only to the service and are not used again in this method.
                string resp = Provider.STGUserStoreService.AddClientUser(Provider.LocalUser.OrgID, inUserName, inPassword, inExtRefNum, inExtRefID, inIsSurveyor, out userret);
                // An empty response means failure. The reasons are read from the STGUsersStore
                // header. A null response takes the success branch.
                if (resp==string.Empty)
                {
                    if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotAuthorized)
                        outErrors = "You are not authorized to add user(s)";
                    else if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotLoggedin)
                        outErrors = Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                    else
                    {
                        // Unlike the other methods, the generic branch appends the header's
                        // ErrorMessage. If that message is empty, the text ends with "creating
                        // user: " and nothing after it.
                        outErrors = "Error while creating user: " + Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                    }
                }
                else
                {
                    // The returned user is built from the server's copy (userret), not from the
                    // arguments.
                    ret = new UserImpl(this, userret.UserName, userret.UserID, userret.OrgID, userret.OrgEnglishName, userret.ExtRefNum);
                }
                

            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While adding user", ex);
            }
            
            return ret;
        }

        /// <summary>
        /// AddUsers gives no return value, so success is judged only from the header. Any non-empty
        /// ErrorMessage makes the call fail.
        /// </summary>
        public bool AddUsers(WSSTGUserStore.User[] inUsers, out string outErrors)
        {
            bool ret = false;
           
            outErrors = string.Empty;

            try
            {
                // The checks below run only after AddUsers returns. The outcome rests entirely on
                // the values the STGUsersStore header holds at that point.
                Provider.STGUserStoreService.AddUsers(inUsers);
                
                // Worked case: NotAuthorized false, NotLoggedin false and ErrorMessage "x" give
                // outErrors "Error while creating user: x" and a false result. A null or empty
                // ErrorMessage gives true.
                if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotAuthorized)
                    outErrors = "You are not authorized to add user(s)";
                else if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotLoggedin)
                    outErrors = Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                else if (String.IsNullOrEmpty(Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage) == false)
                    outErrors = "Error while creating user: " + Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                else
                    ret = true;



            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While adding user", ex);
            }

            return ret;
        }

        public bool AddUserToGroup(string inUserID, string inGroupID, out string outErrors)
        {
            bool ret = false;
            outErrors = string.Empty;
            try
            {
                // Here the organization ID comes first and the user ID second, unlike DeleteUser,
                // where the user ID leads.
                if (Provider.STGUserStoreService.AddUserToGroup(Provider.LocalUser.OrgID , inUserID, inGroupID))
                {
                    ret = true;
                }
                else
                {
                    if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotAuthorized)
                        outErrors = "You are not authorized to add group(s)";
                    else if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotLoggedin)
                        outErrors = Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                    else
                        outErrors = "Error while adding group(s)";
                }
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While adding user to group", ex);
            }

            return ret;
        }

        public bool RemoveUserFromGroup(string inUserID, string inGroupID, out string outErrors)
        {
            bool ret = false;
            outErrors = string.Empty;
            try
            {
                // Same argument order and error pattern as AddUserToGroup. Only the service call
                // and the message wording differ.
                if (Provider.STGUserStoreService.RemoveUserFromGroup(Provider.LocalUser.OrgID, inUserID, inGroupID))
                {
                    ret = true;
                }
                else
                {
                    if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotAuthorized)
                        outErrors = "You are not authorized to remove user(s)";
                    else if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotLoggedin)
                        outErrors = Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                    else
                        outErrors = "Error while removing user(s)";
                }
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While removing user from group", ex);
            }

            return ret;
        }

        public bool UpdateUserPass(string inUserID, string inNewPassword, string inExtRefNum)
        {
            // A false result from the service is returned to the caller as it is, with no out text
            // to explain it.
            bool ret = false;
            try
            {
                // These update methods return the service result directly. No error text is
                // produced.
                ret = Provider.STGUserStoreService.UpdateUserPass(inUserID, this.Provider.LocalUser.OrgID, inNewPassword, inExtRefNum);
            }
            catch (Exception ex)
            {
                // Only exceptions reach the caller as failures with a reason. The service's
                // message text is not otherwise surfaced.
                throw new STGAPIServerError("While updating user password", ex);
            }
            return ret;
        }

        public bool UpdateUserName(string inUserID, string inNewUsername, string inExtRefNum)
        {
            bool ret = false;
            try
            {
                // The argument order is user ID, organization ID, new name, ext ref num.
                // UpdateUserExtRefID puts the ext ref num before the new value.
                ret = Provider.STGUserStoreService.UpdateUserName(inUserID, this.Provider.LocalUser.OrgID, inNewUsername, inExtRefNum);
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While updating user name", ex);
            }
            return ret;
        }

        public bool UpdateUserExtRefID(string inUserID, string inExtRefNum, string inNewExtRefID)
        {
            bool ret = false;
            try
            {
                // Here inExtRefNum comes before the new ExtRefID, matching the parameter order of
                // this method.
                ret = Provider.STGUserStoreService.UpdateUserExtRefID(inUserID, this.Provider.LocalUser.OrgID, inExtRefNum, inNewExtRefID);
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While updating user name", ex);
            }
            return ret;
        }

        public bool UpdateUserIsSurveyor(string inUserID, string inExtRefNum, bool inIsSurveyor)
        {
            bool ret = false;
            try
            { 
                // Same order as UpdateUserExtRefID: user ID, organization ID, ext ref num, then
                // the new flag value.
                ret = Provider.STGUserStoreService.UpdateUserIsSurveyor(inUserID, this.Provider.LocalUser.OrgID, inExtRefNum, inIsSurveyor);
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While updating user is surveyor", ex);
            }
            return ret;
        }

        /// <summary>
        /// Returns true when the service call does not throw. No error text is produced.
        /// </summary>
        public bool UpdateUserActivness(string inUserID, string inExtRefNu, bool inIsActicve)
        {
            bool ret = false;
            try
            {
                Provider.STGUserStoreService.UpdateUserActivness(inUserID, this.Provider.LocalUser.OrgID, inExtRefNu, inIsActicve);
                // ret is set only after the service call completes. This method therefore either
                // returns true or throws, and never returns its initial false.
                ret = true;
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While updating user activness", ex);
            }
            return ret;
        }

        #endregion

        #region IGroup Members

        public IGroup GetGroupByID(string inGroupID, out string outErrors)
        {
            IGroup ret = null;
            outErrors = string.Empty;
            try
            {
                // Looked up by group ID alone, with no organization ID, like GetUserByID. Unlike
                // GetUserByID, a null result here produces error text.
                WSSecurityService.Group res = Provider.SecurityService.GetGroupsByID(inGroupID);
                if (res != null)
                {
                    // The GroupImpl is built from the group object the service returned, not from
                    // the caller's arguments.
                    ret = new GroupImpl(this, res);
                }
                else
                {
                    if (Provider.Security.NoStatAuthInfoHeader.NotAuthorized)
                        outErrors = "You are not authorized to retrieve groups list";
                    else if (Provider.Security.NoStatAuthInfoHeader.NotLoggedin)
                        outErrors = Provider.Security.NoStatAuthInfoHeader.ErrorMessage;
                    else
                        outErrors = "Error while retrieving groups list";
                }
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While gettin group users", ex);
            }

            return ret;
        }

        /// <summary>
        /// Built on a fresh BaseObject from the same Provider, not on this instance.
        /// </summary>
        public IGroups GetGroupByIDs( string[] inGroupIDs)
        {
            // No try/catch and no out text. An exception from the GroupsImpl constructor reaches
            // the caller unwrapped.
            return new GroupsImpl(BaseObject.Create(this.Provider),inGroupIDs);
        }

  
        public bool DeleteGroup(string inGroupID, string inExtRefNum, out string outErrors)
        {
            bool ret = false;

            outErrors = string.Empty;

            try
            {
                // The group ID comes first, then the local organization ID and inExtRefNum, the
                // same layout DeleteUser uses for users.
                if (Provider.STGUserStoreService.DeleteGroup(inGroupID , this.Provider.LocalUser.OrgID, inExtRefNum))
                {
                    ret = true;
                }
                else
                {
                    // Failure text follows the same NotAuthorized, NotLoggedin, generic order,
                    // read from the STGUsersStore header.
                    if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotAuthorized)
                        outErrors = "You are not authorized to delete group(s)";
                    else if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotLoggedin)
                        outErrors = Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                    else
                        outErrors = "Error while deleting group(s)";
                }
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While deleting group", ex);
            }

            return ret;
        }

        
        public IGroup AddGroup(string inGroupName, string inExtRefNum, string inExtRefID, bool inIsSurveyor)
        {
            GroupImpl ret = null;
            try
            {
                // inExtRefID and inIsSurveyor are sent only to the service. They are not given to
                // the GroupImpl built below.
                string resp  = (Provider.STGUserStoreService.AddClientGroup(this.Provider.LocalUser.OrgID, inGroupName, inExtRefNum, inExtRefID, inIsSurveyor));
                // The response is the new group's ID. A null or empty response returns null with
                // no error text.
                if (!String.IsNullOrEmpty(resp))
                {
                    // Unlike AddUser, which uses the server's copy, this GroupImpl is built from
                    // the caller's inGroupName and inExtRefNum. The returned string serves as the
                    // ID, and the organization ID is the local user's.
                    ret = new GroupImpl(this, inGroupName,resp, this.Provider.LocalUser.OrgID, inExtRefNum);
                }
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While adding group", ex);
            }

            return ret;
        }

        public bool AddGroups(WSSTGUserStore.Group[] inGroups, out string outErrors)
        {
            bool ret = false;

            outErrors = string.Empty;

            try
            {
                // AddGroups returns nothing, so as in AddUsers the result is decided only from
                // header values read after the call.
                Provider.STGUserStoreService.AddGroups(inGroups);

                // Here NotAuthorized and the not-logged-in message are read from the Security
                // header, while the other checks read STGUsersStore.
                if (Provider.Security.NoStatAuthInfoHeader.NotAuthorized)
                    outErrors = "You are not authorized to add groups";
                else if (Provider.STGUsersStore.NoStatAuthInfoHeader.NotLoggedin)
                    outErrors = Provider.Security.NoStatAuthInfoHeader.ErrorMessage;
                else if (String.IsNullOrEmpty(Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage) == false)
                    outErrors = "Error while creating groups: " + Provider.STGUsersStore.NoStatAuthInfoHeader.ErrorMessage;
                else
                    ret = true;
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While adding groups", ex);
            }

            return ret;
        }

        /// <summary>
        /// As with GetUsers, val cannot be null after new, so outErrors is always empty.
        /// </summary>
        public IGroups GetGroups(eUserGroupType inType, out string outErrors)
        {
            // Built on this instance, while the overload below builds on
            // BaseObject.Create(Provider), as GetGroupByIDs does.
            GroupsImpl val= new GroupsImpl(inType, this);
            outErrors = string.Empty;
            if (val == null)
            {
                if (Provider.Security.NoStatAuthInfoHeader.NotAuthorized)
                    outErrors = "You are not authorized to retrieve groups list";
                else if (Provider.Security.NoStatAuthInfoHeader.NotLoggedin)
                    outErrors = Provider.Security.NoStatAuthInfoHeader.ErrorMessage;
                else
                    outErrors = "Error while retrieving groups list";
            }
            return val;
        }

        public IGroups GetGroups(eUserGroupType inType, string inExtRefNum, out string outErrors)
        {
            // Apart from the base object, the only difference from the overload above is that
            // inExtRefNum goes to GroupsImpl.
            GroupsImpl val = new GroupsImpl(inType, BaseObject.Create(Provider), inExtRefNum);
            outErrors = string.Empty;
            if (val == null)
            {
                if (Provider.Security.NoStatAuthInfoHeader.NotAuthorized)
                    outErrors = "You are not authorized to retrieve groups list";
                else if (Provider.Security.NoStatAuthInfoHeader.NotLoggedin)
                    outErrors = Provider.Security.NoStatAuthInfoHeader.ErrorMessage;
                else
                    outErrors = "Error while retrieving groups list";
            }
            return val;
        }

        
        public IGroups GetUserGroups(string inUserID, out string outErrors)
        {
            GroupsImpl ret = null;
            outErrors = string.Empty;
            try
            {
                // Limited to the logged-in user's organization. inUserID selects whose groups are
                // listed.
                WSSecurityService.Group[] res = Provider.SecurityService.GetUserGroups(Provider.LocalUser.OrgID, inUserID);
                if (res != null)
                {
                    // Only a null array is treated as failure. An empty array gives a GroupsImpl
                    // with no groups and no error text.
                    ret = new GroupsImpl(this , res);
                }
                else
                {
                    if (Provider.Security.NoStatAuthInfoHeader.NotAuthorized)
                        outErrors = "You are not authorized to retrieve groups list";
                    else if (Provider.Security.NoStatAuthInfoHeader.NotLoggedin)
                        outErrors = Provider.Security.NoStatAuthInfoHeader.ErrorMessage;
                    else
                        outErrors = "Error while retrieving groups list";
                }
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While getting user groups", ex);
            }
            return ret;
        }

        public bool UpdateGroupIsSurveyor(string inGroupID, string inExtRefNum, bool inIsSurveyor)
        {
            bool ret = false;
            try
            {
                // Same argument layout as UpdateUserIsSurveyor, with the group ID in place of the
                // user ID. The service's bool is returned unchanged.
                ret = Provider.STGUserStoreService.UpdateGroupIsSurveyor(inGroupID, this.Provider.LocalUser.OrgID, inExtRefNum, inIsSurveyor);
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While updating user is surveyor", ex);
            }
            return ret;
        }

        /// <summary>
        /// The group ID here is an int, unlike the string IDs used elsewhere.
        /// </summary>
        public bool UpdateGroupExtRefID(int inGroupID, string inExtRefNum, string inNewExtRefID)
        {
            bool ret = false;
            try
            {
                // The int group ID is passed straight to the service, followed by the organization
                // ID, the ext ref num and the new ExtRefID.
                ret = Provider.STGUserStoreService.UpdateGroupExtRefID(inGroupID, this.Provider.LocalUser.OrgID, inExtRefNum, inNewExtRefID);
            }
            catch (Exception ex)
            {
                throw new STGAPIServerError("While updating group ExtRefID", ex);
            }
            return ret;
        }

        #endregion
    }
}
