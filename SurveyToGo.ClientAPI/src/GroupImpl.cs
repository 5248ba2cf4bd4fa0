using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ServerClientEnums;
using WSSecurityService = SurveyToGo.WebServices.Services.Security;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// A group of the organization. Its users, rights and surveyor state are read from the
	/// security service when asked for; two groups are equal when ID and OrgID match.
	/// </summary>
	internal class GroupImpl : BaseObject, IGroup
	{
		private string	mName;
		private string	mID;
		private string	mOrgID;
		private string	mExtRefNum;
		private bool?	mIsSurveyor;

		public GroupImpl(BaseObject inObj, string inName, string inID, string inOrgID)
			: this(inObj, inName, inID, inOrgID, string.Empty)
		{
		}

		public GroupImpl(BaseObject inObj, string inName, string inID, string inOrgID, string inExtRefNum)
			: base(inObj)
		{
			mName		= inName;
			mID			= inID;
			mOrgID		= inOrgID;
			mExtRefNum	= inExtRefNum;
		}

		public GroupImpl(BaseObject inObj, WSSecurityService.Group inGroup)
			: this(inObj, inGroup.GroupName, inGroup.GroupID, inGroup.OrgID)
		{
		}

		#region IGroup Members

		/// <summary>
		/// The security service keeps no nested groups.
		/// </summary>
		public IGroup[] Groups
		{
			get { return new IGroup[0]; }
		}

		public IUsers GetUsers()
		{
			WSSecurityService.User[] users = Provider.SecurityService.GetGroupUsers(mOrgID, mID);
			return new UsersImpl(this, users != null ? users : new WSSecurityService.User[0]);
		}

		public string Name
		{
			get { return mName; }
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
			get { return string.Empty; }
		}

		public string OrgID
		{
			get { return mOrgID; }
		}

		/// <summary>
		/// A group is a surveyor group when the service lists it among the surveyor groups.
		/// </summary>
		public bool IsSurveyor
		{
			get
			{
				if (mIsSurveyor == null)
				{
					WSSecurityService.UserGroupQueryData query = new WSSecurityService.UserGroupQueryData();
					query.UserGroupType = WSSecurityService.eUserGroupTypes.Surveyer;
					WSSecurityService.Group[] surveyors = Provider.SecurityService.GetGroupsByQuery(query);
					mIsSurveyor = false;
					if (surveyors != null)
					{
						foreach (WSSecurityService.Group group in surveyors)
						{
							if (group.GroupID == mID && group.OrgID == mOrgID)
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

		public eStdUserRights GetRights()
		{
			return (eStdUserRights)Provider.SecurityService.GetSecurityRights(mID, mOrgID, false, false);
		}

		public uint GetRightsExternal()
		{
			return Provider.SecurityService.GetSecurityRights(mID, mOrgID, true, false);
		}

		public bool SetRights(eStdUserRights inRights)
		{
			return Provider.SecurityService.SetSecurityRights(mID, mOrgID, (uint)inRights, false, false);
		}

		public bool SetRightsExternal(uint inRights)
		{
			return Provider.SecurityService.SetSecurityRights(mID, mOrgID, inRights, true, false);
		}

		public override bool Equals(object obj)
		{
			IGroup other = obj as IGroup;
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
