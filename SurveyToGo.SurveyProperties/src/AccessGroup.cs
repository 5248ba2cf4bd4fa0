using System;

using SurveyToGo.WebServices.Services.Security;

namespace SurveyToGo.SurveyProperties
{
	/// <summary>
	/// One entry of a survey's access list: a group or a user and the rights it has, as edited
	/// here, beside the rights stored on the server. A group left with no rights has no entry.
	/// </summary>
	public class AccessGroup
	{
		private AccessRights mOwner;
		private string mID;
		private string mName;
		private bool mIsUser;
		private bool[] mAccessTypes = new bool[(int)eAccessIndices.Last];
		// The stored access type; -1 for an entry that is not on the server yet.
		private int mStoredAccess;

		internal AccessGroup(AccessRights inOwner, string inID, string inName, bool inIsUser, int inStoredAccess, int inAccess)
		{
			mOwner = inOwner;
			mID = inID;
			mName = inName;
			mIsUser = inIsUser;
			mStoredAccess = inStoredAccess;
			SetAccess(inAccess);
		}

		internal string ID
		{
			get { return mID; }
		}

		public string Name
		{
			get { return mName; }
		}

		public bool IsUser
		{
			get { return mIsUser; }
		}

		/// <summary>
		/// One flag per right, indexed by eAccessIndices.
		/// </summary>
		public bool[] AccessTypes
		{
			get { return mAccessTypes; }
		}

		/// <summary>
		/// The rights as the access type's bits.
		/// </summary>
		internal int Access
		{
			get
			{
				int access = 0;
				for (int i = 0; i < mAccessTypes.Length; i++)
				{
					if (mAccessTypes[i])
						access |= 1 << i;
				}
				return access;
			}
		}

		private void SetAccess(int inAccess)
		{
			for (int i = 0; i < mAccessTypes.Length; i++)
				mAccessTypes[i] = (inAccess & (1 << i)) != 0;
		}

		public bool HasRight(eAccessIndices inRight)
		{
			return mAccessTypes[(int)inRight];
		}

		/// <summary>
		/// True while the rights differ from what the server holds (an entry added here counts
		/// as changed while it grants any right).
		/// </summary>
		public bool HasChanged()
		{
			return mStoredAccess == -1 ? Access != 0 : Access != mStoredAccess;
		}

		/// <summary>
		/// Takes every right away, so the entry goes on commit; an entry added here and not
		/// stored yet leaves the list at once.
		/// </summary>
		public void Remove()
		{
			if (mStoredAccess == -1)
				mOwner.Groups.Remove(this);
			else
				SetAccess(0);
		}

		/// <summary>
		/// The rights as they are now count as stored.
		/// </summary>
		internal void Committed()
		{
			mStoredAccess = Access;
		}

		internal AccessRecord ToRecord(Guid inItemID)
		{
			AccessRecord record = new AccessRecord();
			record.ItemID = inItemID;
			record.GroupID = mID;
			record.GroupName = mName;
			record.IsUser = mIsUser;
			record.AccessType = (ushort)Access;
			return record;
		}
	}
}
