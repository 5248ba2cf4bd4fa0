/*
 * Declares a user account and its typed collection. Besides identity, organization and status
 * flags, a user exposes two views of rights. Its own rights can be read and set as an
 * eStdUserRights value or as a raw uint. GetRights and GetRightsExternal return the combined
 * rights and take a bool flag. Profile details are not held on the user itself: they are read and
 * written as a separate IUserProps object.
 */
using System.Collections;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientInterface.Security
{
	public interface IUser : IIAssignable
	{
		IGroups GetGroups();
		bool Active { get; }
		bool Blocked { get; }
		string Name                { get; }
		string OrgID               { get; }
		string ID                  { get; }
		string ExtRefNum           { get; }
		string ExtRefID            { get; }
		bool IsSuperUser         { get; }
		bool CanCreateSurvey     { get; }
		bool IsAdmin               { get; }
		string OrgEnglishName      { get; }
		bool IsSurveyor            { get; }

		//Functions to set/get only the user's rights
		eStdUserRights GetOwnRights();
		uint GetOwnRightsExternal();
		bool SetOwnRights(eStdUserRights inRights);
		/// <summary>
		/// The setters mirror the getters, one for the enum form and one for the raw uint form, and
		/// each returns a bool.
		/// </summary>
		bool SetOwnRightsExternal(uint inRights);

		//Returns the user own rights and rights from the groups assigned to it
		eStdUserRights GetRights(bool inGetUserRights);
		uint GetRightsExternal(bool inGetUserRights);

		IUserProps GetUserProps();
		bool SetUserProps(IUserProps inUserProps);

		bool Equals(object obj);
	}

	public interface IUsers : ISTGEnumBase, ICollection, IEnumerable
	{
		IUser this[int idx] { get; }
		/// <summary>
		/// Second indexer, keyed by a user ID string, beside the positional one.
		/// </summary>
		IUser this[string userID] { get; }

		bool			Contains(IUser inUser);
	}
}
