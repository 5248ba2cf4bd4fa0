/*
 * Builds a user list on the shared BaseList storage, whose element type GetListType fixes as
 * UserImpl. The IUser methods forward to the base list, and GetUsers wraps the current contents in
 * a UsersImpl that belongs to this list.
 */
using System;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Working list of users; each user is held once.
	/// </summary>
	internal class UserListImpl : BaseList, IUserList
	{
		public UserListImpl(BaseObject inObj) : base(inObj) { }

		public void Clear()
		{
			ClearList();
		}

		public bool Add(IUser inUser)
		{
			return AddList(inUser);
		}

		public bool Remove(IUser inUser)
		{
			return RemoveList(inUser);
		}

		public IUsers GetUsers()
		{
			return new UsersImpl(this, (UserImpl[])base.ToArray());
		}

		protected override Type GetListType()
		{
			return typeof(UserImpl);
		}

		public IUser[] ToArray()
		{
			return (IUser[])base.ToArray();
		}

		public void AddFromList(IUsers inUsers)
		{
			foreach (IUser user in inUsers)
			{
				Add(user);
			}
		}
	}
}
