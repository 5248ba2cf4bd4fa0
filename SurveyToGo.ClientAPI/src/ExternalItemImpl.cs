using System;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.Storing;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Survey To Go - Implementation of IExternalItem
	/// </summary>
	internal class ExternalItemImpl : BaseObject,IExternalItem,IACObject
	{
		private ISurveyStoreItem mItemSInt;
		private FolderImpl mParentImpl;
		private bool mDeleted;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalItemImpl"/> class.
		/// </summary>
		/// <param name="inItem">In item.</param>
		/// <param name="inParent">In parent.</param>
		public ExternalItemImpl(ISurveyStoreItem inItem,FolderImpl inParent):base(inParent)
		{
			mItemSInt = inItem;
			mParentImpl = inParent;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalItemImpl"/> class.
		/// </summary>
		/// <param name="inObj">In obj.</param>
		/// <param name="inItem">In item.</param>
		public ExternalItemImpl(BaseObject inObj,ISurveyStoreItem inItem):base(inObj)
		{
			mItemSInt = inItem;
			// A store item with no parent folder leaves mParentImpl null, so ParentFolder returns
			// null.
			ISurveyStoreFolder folder = inItem.ParentFolder;
			if (folder != null)
			{
				mParentImpl = new FolderImpl(this,folder);
			}
		}

		/// <summary>
		/// Gets the item.
		/// </summary>
		/// <returns></returns>
		internal ISurveyStoreItem GetItem()
		{
			return mItemSInt;
		}

		#region IExternalItem Members

		/// <summary>
		/// Gets the effective user access.
		/// </summary>
		/// <param name="inUser">In user.</param>
		/// <returns></returns>
		public eSTGAccessType GetEffectiveUserAccess(IUser inUser)
		{
			return SecurityHelper.GetEffectiveUserAccess(Provider,this,inUser);
		}

		/// <summary>
		/// Gets the group access.
		/// </summary>
		/// <param name="inGroup">In group.</param>
		/// <returns></returns>
		public eSTGAccessType GetGroupAccess(IGroup inGroup)
		{
			return SecurityHelper.GetGroupAccess(Provider,this,inGroup);
		}

		/// <summary>
		/// Gets the external system.
		/// </summary>
		/// <value></value>
		public eExternalSystem ExternalSystem
		{
			get
			{
				return (eExternalSystem)mItemSInt.ExternalSystem;
			}
		}

		/// <summary>
		/// Gets the type of the external.
		/// </summary>
		/// <value></value>
		public int ExternalType
		{
			get
			{
				return mItemSInt.ExternalType;
			}
		}

		/// <summary>
		/// Moves to.
		/// </summary>
		/// <param name="inFolder">In folder.</param>
		public void MoveTo(IFolder inFolder)
		{
			// The cast throws if the folder is not a FolderImpl.
			FolderImpl folder = (FolderImpl)inFolder;
			// The store move runs first; if it throws, mParentImpl keeps the old folder.
			mItemSInt.Move(folder.GetFolder());
			mParentImpl = folder;
		}

		/// <summary>
		/// Gets the parent folder.
		/// </summary>
		/// <value></value>
		public IFolder ParentFolder
		{
			get
			{
				return mParentImpl;
			}
		}
		#endregion

		#region IStoreItem Members

		/// <summary>
		/// Gets the ID.
		/// </summary>
		/// <value></value>
		public Guid ID
		{
			get
			{
				return mItemSInt.ID;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="ExternalItemImpl"/> is deleted.
		/// </summary>
		/// <value></value>
		public bool Deleted
		{
			get
			{
				return mDeleted;
			}
		}
		#endregion

		#region IDeletable Members

		/// <summary>
		/// Deletes this instance.
		/// </summary>
		public void Delete()
		{
			// The flag is set only after the store delete returns, so a failed delete leaves
			// Deleted false.
			mItemSInt.Delete();
			mDeleted = true;
		}
		#endregion

		#region IACObject Members

		/// <summary>
		/// Takes over access.
		/// </summary>
		/// <returns></returns>
		public bool TakeOverAccess()
		{
			// Access rights are keyed by ID, so they follow the item when it moves between
			// folders.
			return SecurityHelper.TakeOverAccess(Provider,ID);
		}

		/// <summary>
		/// Gets the access list.
		/// </summary>
		/// <returns></returns>
		public IAccessList  GetAccessList()
		{
			return new AccessListImpl(this);
		}

		/// <summary>
		/// Adds the entry.
		/// </summary>
		/// <param name="inGroup">In group.</param>
		/// <param name="inType">In type.</param>
		public void AddEntry(IGroup inGroup,eSTGAccessType inType)
		{
			// An IGroup that is not a GroupImpl reaches the helper as null.
			SecurityHelper.AddEntry(Provider,inGroup as GroupImpl,ID,inType);
		}

		/// <summary>
		/// Adds the entry.
		/// </summary>
		/// <param name="inUser">In user.</param>
		/// <param name="inType">In type.</param>
		public void AddEntry(IUser inUser,eSTGAccessType inType)
		{
			// An IUser that is not a UserImpl reaches the helper as null.
			SecurityHelper.AddEntry(Provider,inUser as UserImpl,ID,inType);
		}

		/// <summary>
		/// Copies the access rights from.
		/// </summary>
		/// <param name="inObject">In object.</param>
		/// <returns></returns>
		public bool CopyAccessFrom(IACObject inObject)
		{
			return SecurityHelper.CopyFrom(inObject,this);
		}

		/// <summary>
		/// Creates an AccessEntryList Object
		/// </summary>
		/// <returns>an IAccessEntryList object</returns>
		public IAccessEntryList CreateEntryList()
		{
			return SecurityHelper.CreateList(this,this);
		}

		/// <summary>
		/// Sets the IAccessEntryList to this object
		/// </summary>
		/// <param name="inList">an IAccessEntryList object</param>
		/// <returns>true if set, false if not set</returns>
		public bool SetList(IAccessEntryList inList)
		{
			return SecurityHelper.SetList(Provider,this,inList);
		}
		#endregion
	}
}
