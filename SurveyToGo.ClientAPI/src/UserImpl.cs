using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ServerClientEnums;
using WSSecurityService = SurveyToGo.WebServices.Services.Security;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// A user of the organization. Rights, groups, surveyor state and profile fields are read from
	/// the security and main services when asked for; two users are equal when ID and OrgID match.
	/// </summary>
	internal class UserImpl : BaseObject, IUser
	{
		private string	mName;
		private string	mID;
		private string	mOrgID;
		private string	mOrgEnglishName;
		private string	mExtRefNum;
		private string	mExtRefID;
		private bool?	mIsSurveyor;

		public UserImpl(BaseObject inObj, string inName, string inID, string inOrgID)
			: this(inObj, inName, inID, inOrgID, string.Empty, string.Empty)
		{
		}

		public UserImpl(BaseObject inObj, string inName, string inID, string inOrgID, string inOrgEnglishName, string inExtRefNum)
			: base(inObj)
		{
			mName			= inName;
			mID				= inID;
			mOrgID			= inOrgID;
			mOrgEnglishName	= inOrgEnglishName;
			mExtRefNum		= inExtRefNum;
			mExtRefID		= string.Empty;
		}

		public UserImpl(BaseObject inObj, WSSecurityService.User inUser)
			: this(inObj, inUser.UserName, inUser.UserID, inUser.OrgID, inUser.OrgEnglishName, inUser.ExtRefNum)
		{
			mExtRefID = inUser.ExtRefID;
		}

		#region IUser Members

		public IGroups GetGroups()
		{
			WSSecurityService.Group[] groups = Provider.SecurityService.GetUserGroups(mOrgID, mID);
			return new GroupsImpl(this, groups != null ? groups : new WSSecurityService.Group[0]);
		}

		/// <summary>
		/// The security service's user record carries no activity state: the users it lists are
		/// the ones that may sign in.
		/// </summary>
		public bool Active
		{
			get { return true; }
		}

		public bool Blocked
		{
			get { return false; }
		}

		public string Name
		{
			get { return mName; }
		}

		public string OrgID
		{
			get { return mOrgID; }
		}

		public string ID
		{
			get { return mID; }
		}

		public string ExtRefNum
		{
			get { return mExtRefNum; }
		}

		public string ExtRefID
		{
			get { return mExtRefID; }
		}

		public bool IsSuperUser
		{
			get { return (GetRights(true) & eStdUserRights.esurCanManageOrgs) != 0; }
		}

		public bool CanCreateSurvey
		{
			get { return (GetRights(true) & eStdUserRights.esurCreateSurvey) != 0; }
		}

		public bool IsAdmin
		{
			get { return (GetRights(true) & eStdUserRights.esurManageRights) != 0; }
		}

		public string OrgEnglishName
		{
			get { return mOrgEnglishName; }
		}

		/// <summary>
		/// A user is a surveyor when the service lists it among the surveyor users.
		/// </summary>
		public bool IsSurveyor
		{
			get
			{
				if (mIsSurveyor == null)
				{
					WSSecurityService.UserGroupQueryData query = new WSSecurityService.UserGroupQueryData();
					query.UserGroupType = WSSecurityService.eUserGroupTypes.Surveyer;
					WSSecurityService.User[] surveyors = Provider.SecurityService.GetUsersByQuery(query);
					mIsSurveyor = false;
					if (surveyors != null)
					{
						foreach (WSSecurityService.User user in surveyors)
						{
							if (user.UserID == mID && user.OrgID == mOrgID)
							{
								mIsSurveyor = true;
								break;
							}
						}
					}
				}
				return mIsSurveyor.Value;
			}
		}

		public eStdUserRights GetOwnRights()
		{
			return (eStdUserRights)Provider.SecurityService.GetSecurityRights(mID, mOrgID, false, true);
		}

		public uint GetOwnRightsExternal()
		{
			return Provider.SecurityService.GetSecurityRights(mID, mOrgID, true, true);
		}

		public bool SetOwnRights(eStdUserRights inRights)
		{
			return Provider.SecurityService.SetSecurityRights(mID, mOrgID, (uint)inRights, false, true);
		}

		public bool SetOwnRightsExternal(uint inRights)
		{
			return Provider.SecurityService.SetSecurityRights(mID, mOrgID, inRights, true, true);
		}

		public eStdUserRights GetRights(bool inGetUserRights)
		{
			return (eStdUserRights)Provider.SecurityService.GetAgregatedSecurityRights(mID, mOrgID, false, inGetUserRights);
		}

		public uint GetRightsExternal(bool inGetUserRights)
		{
			return Provider.SecurityService.GetAgregatedSecurityRights(mID, mOrgID, true, inGetUserRights);
		}

		/// <summary>
		/// Returns null when the service has no profile for the user.
		/// </summary>
		public IUserProps GetUserProps()
		{
			string errors;
			SurveyToGo.WebServices.Services.DBMain.UserPropWire wire = Provider.DBMainService.GetUserProps(mID, out errors);
			return (wire != null) ? new UserPropsImpl(wire) : null;
		}

		public bool SetUserProps(IUserProps inUserProps)
		{
			string errors;
			UserPropsImpl props = inUserProps as UserPropsImpl;
			if (props == null)
			{
				props = new UserPropsImpl(mID, mOrgID, inUserProps);
			}
			return Provider.DBMainService.SetUserProps(props.Wire, out errors);
		}

		public override bool Equals(object obj)
		{
			IUser other = obj as IUser;
			return other != null && other.ID == mID && other.OrgID == mOrgID;
		}

		public override int GetHashCode()
		{
			return (mID != null ? mID.GetHashCode() : 0) ^ (mOrgID != null ? mOrgID.GetHashCode() : 0);
		}

		#endregion

		#region IIAssignable Members

		/// <summary>
		/// The services offer no query for the assignments of one user or group.
		/// </summary>
		public IAssignments Assignments
		{
			get { throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException(); }
		}

		#endregion
	}
}
