/*
 * Read-only, indexed collection of groups on EnumBaseImpl. Every constructor sets mSource before
 * calling InitBase. The source is either prebuilt GroupImpl objects, service Group records passed
 * in, or the result of a security service call. GroupCreator turns a service record into a
 * GroupImpl when the base asks for an item. The ID indexer and Contains both walk the items in
 * order and stop at the first match.
 */
using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using WSSecurityService = SurveyToGo.WebServices.Services.Security;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Read-only collection of groups, from the security service or from already-built groups.
	/// </summary>
	internal class GroupsImpl : EnumBaseImpl, IGroups
	{
		public GroupsImpl(BaseObject inObj, GroupImpl[] inGroups)
			: base(inObj)
		{
			// The groups are already built, so they double as the cache.
			mCreated = mSource = inGroups;
			InitBase();
		}

		public GroupsImpl(BaseObject inObj, WSSecurityService.Group[] inGroups)
			: base(inObj)
		{
			mSource = inGroups;
			InitBase();
		}

		public GroupsImpl(BaseObject inObj, string[] inGroupIDs)
			: base(inObj)
		{
			WSSecurityService.Group[] groups = Provider.SecurityService.GetGroupsByIDs(inGroupIDs);
			// A null reply from the service becomes an empty array, so the collection is empty
			// rather than sourced from null.
			mSource = (groups != null) ? groups : new WSSecurityService.Group[0];
			InitBase();
		}

		public GroupsImpl(eUserGroupType inType, BaseObject inObj)
			: this(inType, inObj, null)
		{
		}

		/// <summary>
		/// Chooses the service call the same way UsersImpl does.
		/// </summary>
		public GroupsImpl(eUserGroupType inType, BaseObject inObj, string inExtRefNum)
			: base(inObj)
		{
			WSSecurityService.Group[] groups;
			// Surveyor takes priority over an external reference number: surveyor groups come from
			// a type query, and inExtRefNum is ignored.
			if (inType == eUserGroupType.Surveyor)
			{
				WSSecurityService.UserGroupQueryData query = new WSSecurityService.UserGroupQueryData();
				query.UserGroupType = WSSecurityService.eUserGroupTypes.Surveyer;
				groups = Provider.SecurityService.GetGroupsByQuery(query);
			}
			else if (inExtRefNum != null)
			{
				groups = Provider.SecurityService.GetGroupsByExtRefNum(inExtRefNum);
			}
			else
			{
				// Only Organization calls the service with false. Every other type that reaches
				// here passes true.
				groups = Provider.SecurityService.GetGroups(inType != eUserGroupType.Organization);
			}
			mSource = (groups != null) ? groups : new WSSecurityService.Group[0];
			InitBase();
		}

		protected override ObjectCreatorBase CreateBaseCreator()
		{
			return new GroupCreator();
		}

		#region IGroups Members

		public IGroup this[int idx]
		{
			get { return GetAt(idx) as IGroup; }
		}

		/// <summary>
		/// Returns null when no group has that ID.
		/// </summary>
		public IGroup this[string id]
		{
			get
			{
				IGroup retValue = null;
				for (int i = 0, count = Count; retValue == null && i < count; i++)
				{
					IGroup group = this[i];
					// String == compares ordinally and case-sensitively, so "A1" does not match
					// "a1".
					if (group.ID == id)
					{
						retValue = group;
					}
				}
				return retValue;
			}
		}

		public bool Contains(IGroup inGroup)
		{
			bool retValue = false;
			for (int i = 0, count = Count; !retValue && i < count; i++)
			{
				retValue = this[i].Equals(inGroup);
			}
			return retValue;
		}

		#endregion
	}

	internal class GroupCreator : ObjectCreatorBase
	{
		public override object Create(object inObject)
		{
			// inObject must be a service Group record, or the cast throws.
			return new GroupImpl(mBaseObject, (WSSecurityService.Group)inObject);
		}
	}
}
