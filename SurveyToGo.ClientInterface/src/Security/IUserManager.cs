/*
 * Declares the administration surface for users and groups. Lookups return IUsers, IGroups or
 * single objects. Most listing, creating, deleting and membership calls also hand back error text
 * through an out string, so callers should check that text as well as the return value. Several
 * lookups and updates take an external reference number beside the user or group ID.
 */
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientInterface.Security
{
	public interface IUserManager
	{
		IUsers GetUsers(eUserGroupType inType, out string outErrors);
		/// <summary>
		/// Overload that narrows the listing by an external reference number.
		/// </summary>
		IUsers GetUsers(eUserGroupType inType, string inExtRefNum, out string outErrors);
		IUser GetUserByID(string inUserID);
		IUser GetUser(string inUserName, string inUserID, string inOrgID, string inOrgEnglishName, string inExtRefNum);
		IUsers GetGroupUsers(string inGroupID, out string outErrors);
		/// <summary>
		/// Batch lookup that takes an array of IDs and returns one IUsers collection.
		/// </summary>
		IUsers GetUserByIDs(string [] inUserIDs);
		bool DeleteUser(string inUserID, string inExtRefNum, out string outError);
		/// <summary>
		/// Returns the new user, with any error text in outErrors.
		/// </summary>
		IUser AddUser(string inUserName, string inPassword, string inExtRefNum, string inExtRefID, bool inIsSurveyor, out string outErrors);
		bool AddUserToGroup(string inUserID, string inGroupID, out string outErrors);
		bool RemoveUserFromGroup(string inUserID, string inGroupID, out string outErrors);
		/// <summary>
		/// These user updates return only a bool and give no out error text.
		/// </summary>
		bool UpdateUserPass(string inUserID, string inNewPassword, string inExtRefNum);
		bool UpdateUserName(string inUserID, string inNewUsername, string inExtRefNum);
		bool UpdateUserExtRefID(string inUserID, string inExtRefNum, string inNewExtRefID);
		bool UpdateUserIsSurveyor(string inUserID, string inExtRefNum, bool inIsSurveyor );
		bool UpdateUserActivness(string inUserID, string inExtRefNu, bool inIsActicve);
		IGroup GetGroupByID(string inGroupID, out string outErrors);
		IGroups GetGroupByIDs(string [] inGroupIDs);
		bool DeleteGroup(string GroupID, string ExtRefNum, out string outErrors);
		/// <summary>
		/// Unlike AddUser, AddGroup has no out parameter for error text.
		/// </summary>
		IGroup AddGroup(string inGroupName, string inExtRefNum, string inExtRefID, bool inIsSurveyor);
		IGroups GetGroups(eUserGroupType inType, out string outErrors);
		IGroups GetGroups(eUserGroupType inType, string inExtRefNum, out string outErrors);
		IGroups GetUserGroups(string inUserID, out string outErrors);
		bool UpdateGroupIsSurveyor(string inGroupID, string inExtRefNum, bool inIsSurveyor);
		/// <summary>
		/// Every other group call here takes the group ID as a string; this one takes it as an int.
		/// </summary>
		bool UpdateGroupExtRefID(int inGroupID, string inExtRefNum, string inNewExtRefID);
	}
}
