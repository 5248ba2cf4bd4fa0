/*
 * Editable list of groups over BaseList, typed to GroupImpl. GetGroups turns the current contents
 * into a read-only GroupsImpl whose items are the list's own GroupImpl objects. AddFromList passes
 * each group of another collection through Add and ignores its result.
 */
using System;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Working list of groups; each group is held once.
	/// </summary>
	internal class GroupListImpl : BaseList, IGroupList
	{
		public GroupListImpl(BaseObject inObj) : base(inObj) { }

		public void Clear()
		{
			ClearList();
		}

		public bool Add(IGroup inGroup)
		{
			return AddList(inGroup);
		}

		public bool Remove(IGroup inGroup)
		{
			return RemoveList(inGroup);
		}

		public IGroups GetGroups()
		{
			return new GroupsImpl(this, (GroupImpl[])base.ToArray());
		}

		protected override Type GetListType()
		{
			return typeof(GroupImpl);
		}

		public IGroup[] ToArray()
		{
			return (IGroup[])base.ToArray();
		}

		public void AddFromList(IGroups inUsers)
		{
			foreach (IGroup group in inUsers)
			{
				Add(group);
			}
		}
	}
}
