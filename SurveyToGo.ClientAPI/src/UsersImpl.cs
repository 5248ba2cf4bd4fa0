using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Security;
using WSSecurityService = SurveyToGo.WebServices.Services.Security;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Read-only collection of users, from the security service or from already-built users.
	/// </summary>
	internal class UsersImpl : EnumBaseImpl, IUsers
	{
		public UsersImpl(BaseObject inObj, UserImpl[] inUsers)
			: base(inObj)
		{
			// The users are already built, so they double as the cache.
			mCreated = mSource = inUsers;
			InitBase();
		}

		public UsersImpl(BaseObject inObj, WSSecurityService.User[] inUsers)
			: base(inObj)
		{
			mSource = inUsers;
			InitBase();
		}

		public UsersImpl(BaseObject inObj, string[] inUserIDs)
			: base(inObj)
		{
			WSSecurityService.User[] users = Provider.SecurityService.GetUsersByIDs(inUserIDs);
			mSource = (users != null) ? users : new WSSecurityService.User[0];
			InitBase();
		}

		public UsersImpl(eUserGroupType inType, BaseObject inObj)
			: this(inType, inObj, null)
		{
		}

		/// <summary>
		/// Surveyor users come from the surveyor query, the organization's own users from
		/// GetUsers(false) and the wider types from GetUsers(true). An external reference number
		/// narrows the list to the users that carry it.
		/// </summary>
		public UsersImpl(eUserGroupType inType, BaseObject inObj, string inExtRefNum)
			: base(inObj)
		{
			WSSecurityService.User[] users;
			if (inType == eUserGroupType.Surveyor)
			{
				WSSecurityService.UserGroupQueryData query = new WSSecurityService.UserGroupQueryData();
				query.UserGroupType = WSSecurityService.eUserGroupTypes.Surveyer;
				users = Provider.SecurityService.GetUsersByQuery(query);
			}
			else if (inExtRefNum != null)
			{
				users = Provider.SecurityService.GetUsersByExtRefNum(inExtRefNum);
			}
			else
			{
				users = Provider.SecurityService.GetUsers(inType != eUserGroupType.Organization);
			}

			if (users != null && inExtRefNum != null && inType == eUserGroupType.Surveyor)
			{
				users = Array.FindAll(users, delegate(WSSecurityService.User u) { return u.ExtRefNum == inExtRefNum; });
			}
			mSource = (users != null) ? users : new WSSecurityService.User[0];
			InitBase();
		}

		protected override ObjectCreatorBase CreateBaseCreator()
		{
			return new UserCreator();
		}

		#region IUsers Members

		public IUser this[int idx]
		{
			get { return GetAt(idx) as IUser; }
		}

		/// <summary>
		/// Returns null when no user has that ID.
		/// </summary>
		public IUser this[string userID]
		{
			get
			{
				IUser retValue = null;
				for (int i = 0, count = Count; retValue == null && i < count; i++)
				{
					IUser user = this[i];
					if (user.ID == userID)
					{
						retValue = user;
					}
				}
				return retValue;
			}
		}

		public bool Contains(IUser inUser)
		{
			bool retValue = false;
			for (int i = 0, count = Count; !retValue && i < count; i++)
			{
				retValue = this[i].Equals(inUser);
			}
			return retValue;
		}

		#endregion
	}

	internal class UserCreator : ObjectCreatorBase
	{
		public override object Create(object inObject)
		{
			return new UserImpl(mBaseObject, (WSSecurityService.User)inObject);
		}
	}
}
