/*
 * Declares a user group and its typed collection. A group lists its nested groups as an array and
 * returns its member users as IUsers. Its rights can be read or written either as an
 * eStdUserRights value or as a raw uint. Each setter returns a bool to report the result. The
 * collection can be indexed by position or by a string ID, and can test whether it contains a
 * given group.
 */
using System.Collections;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientInterface.Security
{
	public interface IGroup : IIAssignable
	{
		IGroup[] Groups { get; }
		IUsers GetUsers();
		
		string Name                { get; }
		string ID                  { get; }
		string ExtRefNum           { get; }
		string ExtRefID            { get; }
		string OrgID               { get; }
		bool IsSurveyor            { get; }
			
		eStdUserRights GetRights();
		uint GetRightsExternal();
		bool SetRights(eStdUserRights inRights);
		bool SetRightsExternal(uint inRights);

		bool Equals(object obj);
	}

	public interface IGroups : ISTGEnumBase, ICollection, IEnumerable
	{
		IGroup this[int idx] { get; }
		IGroup this[string id] { get; }

		bool		Contains(IGroup inGroup);
	}
}
