/*
 * Two factories hand out empty security lists, one for users and one for groups. Each call to
 * CreateEmptyList builds a new list and passes the factory itself as the BaseObject the list is
 * built from.
 */
using SurveyToGo.ClientInterface.Misc ;
using SurveyToGo.ClientInterface.Security ;

namespace SurveyToGo.ClientAPI
{
	#region class UserListFactoryImpl
	internal class UserListFactoryImpl : BaseObject, IUserListFactory
	{
		#region Ctor

		public UserListFactoryImpl(BaseObject inObj) : base(inObj)
		{
		}

		#endregion // Ctor

		#region IUserListFactory Members
		/// <summary>
		/// Returns a fresh list on every call, so callers never share one.
		/// </summary>
		public IUserList CreateEmptyList()
		{
			return new UserListImpl (this);
		}
		#endregion // IUserListFactory Members
	}
	#endregion // class UserListFactoryImpl
	#region class GroupListFactoryImpl
	internal class GroupListFactoryImpl : BaseObject, IGroupListFactory
	{
		#region Ctor

		public GroupListFactoryImpl(BaseObject inObj) : base(inObj)
		{
		}

		#endregion // Ctor

		#region IGroupListFactory Members
		public IGroupList CreateEmptyList()
		{
			return new GroupListImpl (this);
		}
		#endregion // IGroupListFactory Members
	}
	#endregion // class GroupListFactoryImpl

}
