using System;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// A user or group assigned to an instance, with its assignment mode (255 when it is assigned
	/// in more than one mode).
	/// </summary>
	internal class AssignedItemImpl : BaseObject, IAssignedItem
	{
		private UserImpl	mUser;
		private GroupImpl	mGroup;
		private int			mMode;

		public AssignedItemImpl(BaseObject inObj, UserImpl inUser, int inMode) : base(inObj)
		{
			mUser = inUser;
			mMode = inMode;
		}

		public AssignedItemImpl(BaseObject inObj, GroupImpl inGroup, int inMode) : base(inObj)
		{
			mGroup = inGroup;
			mMode = inMode;
		}

		public IUser User
		{
			get { return mUser; }
		}

		public IGroup Group
		{
			get { return mGroup; }
		}

		public int Mode
		{
			get { return mMode; }
			set { mMode = value; }
		}

		public bool IsUser
		{
			get { return mUser != null; }
		}
	}
}
