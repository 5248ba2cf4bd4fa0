/*
 * Exposes the access-control list of a survey or external item and lets callers build or delete
 * access entries. AccessListImpl fetches the item's AccessRecord array from the security service
 * once, at construction, and wraps the records lazily into cached AccessEntryImpl objects. Its
 * indexers and its user and group lists walk those entries. Each AccessRecord describes either a
 * user or a group, told apart by IsUser, and in both cases the ID sits in GroupID.
 * AccessEntryListImpl builds new entries bound to one item.
 */
using System;
using System.Collections;
using SurveyToGo.WebServices.Services.Security;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Misc;
namespace SurveyToGo.ClientAPI 
{
	#region AccessListImpl
	internal class AccessListImpl : BaseObject, IAccessList
	{
		AccessRecord[] mAccessRecords;
		AccessEntryImpl[] mAccessEntryImpl;
		AccessEntryCreator mCreator;
		/// <summary>
		/// The survey or external item whose access is listed; Object returns it as is.
		/// </summary>
		IACObject mObject;

		public AccessListImpl(SurveyImpl inSurvey) : base(inSurvey) 
		{
			mObject = inSurvey;
			Init( inSurvey.ID );
		}
		public AccessListImpl(ExternalItemImpl inItem) : base(inItem) 
		{
			mObject = inItem;
			Init( inItem.ID );
		}
		/// <summary>
		/// Any service failure surfaces as STGAPIServerError with the original exception as the
		/// inner one, and the creator is then never set up.
		/// </summary>
		void Init(Guid inID)
		{
			try 
			{
				mAccessRecords =  Provider.SecurityService.GetItemAccess( inID );
			}
			catch(Exception inEx)
			{
				throw new STGAPIServerError("While retrieving Access List",inEx);
			}
			mCreator = new AccessEntryCreator();
			// The creator builds entries with this list as their base object, as GetAt does.
			mCreator.SetBase( this );
		}
		#region IAccessList Members
		public IACObject Object
		{
			get
			{
				return mObject;
			}
		}

		public IAccessEntry this[int idx]
		{
			get
			{
				InitImpl();
				return this.GetAt( idx );
			}
		}

		/// <summary>
		/// Returns the first user entry whose GroupID and OrgID equal the user's ID and OrgID, or
		/// null if there is none.
		/// </summary>
		public IAccessEntry this[IUser user]
		{
			get
			{
				AccessEntryImpl accessEntry;
				IAccessEntry retValue = null;
				UserImpl uImpl = user as UserImpl;
				InitImpl();
				for(int iAccess = mAccessEntryImpl.Length, idx = 0; retValue == null && idx < iAccess; idx++)
				{
					accessEntry = GetAt( idx );
					if(accessEntry.IsUserAccess( uImpl ))
					{
						retValue = accessEntry;
					}
				}
				return retValue;
			}
		}

		/// <summary>
		/// The same first-match search over group entries, comparing against the group's ID and
		/// OrgID.
		/// </summary>
		public IAccessEntry this[IGroup group]
		{
			get 
			{
				AccessEntryImpl accessEntry;
				IAccessEntry retValue = null;
				GroupImpl gImpl = group as GroupImpl;
				InitImpl();
				for(int iAccess = mAccessEntryImpl.Length, idx = 0; retValue == null && idx < iAccess; idx++)
				{
					accessEntry = GetAt( idx );
					if(accessEntry.IsGroupAccess( gImpl ))
					{
						retValue = accessEntry;
					}
				}
				return retValue;
			}
		}

		public IUserList UserList
		{
			get
			{
				InitImpl();
				UserListImpl retValue = new UserListImpl( this );
				AccessEntryImpl accessEntry;
				int ih = mAccessEntryImpl.Length;
				for(int i = 0; i < ih; i++)
				{
					accessEntry = GetAt( i );
					if(accessEntry.IsUser)
					{
						retValue.Add( accessEntry.User );
					}
				}
				return (retValue);
			}
		}

		/// <summary>
		/// Every entry that is not a user entry is treated as a group here.
		/// </summary>
		public IGroupList GroupList
		{
			get
			{
				InitImpl();
				GroupListImpl retValue = new GroupListImpl( this );
				AccessEntryImpl accessEntry;
				int ih = mAccessEntryImpl.Length;
				for(int i = 0; i < ih; i++)
				{
					accessEntry = GetAt( i );
					if(!accessEntry.IsUser)
					{
						retValue.Add( accessEntry.Group );
					}
				}
				return (retValue);
			}
		}

		#endregion

		#region ICollection Members

		public bool IsSynchronized
		{
			get	{ return false; }
		}

		/// <summary>
		/// Equals the number of fetched records, including entries whose AccessType is Deleted.
		/// </summary>
		public int Count
		{
			get	
			{ 
				InitImpl();
				return mAccessEntryImpl.Length;
			}
		}

		public void CopyTo(Array array, int index)
		{
			throw new STGAPINotImplException();
		}

		public object SyncRoot
		{
			get	{ return null; }
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Hands the enumerator the records, their count, the creator and the cache array that the
		/// indexers fill.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			InitImpl();
			return new ArrayEnum( mAccessRecords,mAccessRecords.Length, mCreator, mAccessEntryImpl );
		}
		protected void InitImpl()
		{
			if(mAccessEntryImpl == null)
			{
				mAccessEntryImpl = new AccessEntryImpl[mAccessRecords.Length];
			}
		}

		/// <summary>
		/// Creates and stores the wrapper for a record on first use, so later lookups return the
		/// same object; callers must run InitImpl first.
		/// </summary>
		protected AccessEntryImpl GetAt(int inIdx)
		{
			AccessEntryImpl retValue;
			if((retValue = mAccessEntryImpl[inIdx]) == null)
			{
				retValue = mAccessEntryImpl[inIdx] = 
					new AccessEntryImpl( this, mAccessRecords[inIdx] );
			}
			return retValue;
		}
		#endregion

	}
	internal class AccessEntryCreator : ObjectCreatorBase
	{
		public override object Create(object inObject)
		{
			// Casts to AccessRecord, so any other input throws InvalidCastException.
			return new AccessEntryImpl( mBaseObject, (AccessRecord)inObject );
		}
	}
	#endregion

	#region AccessEntryImpl
	internal class AccessEntryImpl : BaseObject, IAccessEntry
	{
		private AccessRecord mAccessRecord;
		IGroup mGroup;
		IUser mUser;

		public AccessEntryImpl(BaseObject inObj, AccessRecord inRecord) : base(inObj)
		{
			mAccessRecord = inRecord;
		}
		/// <summary>
		/// Builds a new record for a user. The user's ID goes into GroupID, the field that user and
		/// group records share, and IsUser marks which kind of record it is.
		/// </summary>
		public AccessEntryImpl(BaseObject inObj, IACObject inObject, eSTGAccessType inType, IUser inUser) : base(inObj) 
		{
			mAccessRecord = new AccessRecord();
			mAccessRecord.AccessType = (ushort)inType;
			mAccessRecord.ItemID     = inObject.ID;
			mAccessRecord.IsUser     = true;
			mAccessRecord.GroupID    = inUser.ID;
			mAccessRecord.OrgID      = inUser.OrgID;
			mUser = inUser;
		}
		/// <summary>
		/// Group counterpart of the user constructor, with IsUser false.
		/// </summary>
		public AccessEntryImpl(BaseObject inObj, IACObject inObject, eSTGAccessType inType, IGroup inGroup) : base(inObj) 
		{
			mAccessRecord = new AccessRecord();
			mAccessRecord.AccessType = (ushort)inType;
			mAccessRecord.ItemID     = inObject.ID;
			mAccessRecord.IsUser     = false;
			mAccessRecord.GroupID    = inGroup.ID;
			mAccessRecord.OrgID      = inGroup.OrgID;
			mGroup = inGroup;
		}
		/// <summary>
		/// The underlying record, the same object that DeleteEntry changes and sends.
		/// </summary>
		internal AccessRecord Record
		{
			get
			{
				return mAccessRecord;
			}
		}
		#region IAccessEntry Members

		public bool IsUser
		{
			get
			{
				return mAccessRecord.IsUser;
			}
		}

		/// <summary>
		/// Built lazily from the record's name, ID, OrgID and ExtRefNum; user entries return null
		/// here.
		/// </summary>
		public IGroup Group
		{
			get
			{
				if(mGroup == null && !IsUser)
				{
					mGroup = new GroupImpl( this, mAccessRecord.GroupName, mAccessRecord.GroupID, mAccessRecord.OrgID, mAccessRecord.ExtRefNum );
				}
				return mGroup;
			}
		}

		/// <summary>
		/// Mirror of Group for user entries; group entries return null.
		/// </summary>
		public IUser User
		{
			get
			{
				if(mUser == null && IsUser)
				{
					mUser = new UserImpl( this, mAccessRecord.GroupName, mAccessRecord.GroupID, mAccessRecord.OrgID, string.Empty, mAccessRecord.ExtRefNum );
				}
				return mUser;
			}
		}

		public eSTGAccessType AccessType
		{
			get
			{
				return (eSTGAccessType)mAccessRecord.AccessType;
			}
		}
		public bool Deleted
		{ 
			get
			{
				return ((eSTGAccessType)mAccessRecord.AccessType == eSTGAccessType.Deleted );
			}
		}
		/// <summary>
		/// The record is marked before the service call, so Deleted reports true from here on even
		/// if SetItemAccess throws.
		/// </summary>
		public void DeleteEntry()
		{
			mAccessRecord.AccessType = (ushort)eSTGAccessType.Deleted;
			Provider.SecurityService.SetItemAccess( mAccessRecord );
		}

		#endregion
		/// <summary>
		/// Only user records can match, and both the ID and the OrgID must equal the user's.
		/// </summary>
		internal bool IsUserAccess( UserImpl inUser )
		{
			bool retValue = false;
			if(mAccessRecord.IsUser)
			{
				retValue = ((mAccessRecord.GroupID == inUser.ID) && (mAccessRecord.OrgID == inUser.OrgID));
			}
			return retValue;
		}
		internal bool IsGroupAccess( GroupImpl inGroup )
		{
			bool retValue = false;
			if(!mAccessRecord.IsUser)
			{
				retValue = ((mAccessRecord.GroupID == inGroup.ID) && (mAccessRecord.OrgID == inGroup.OrgID));
			}
			return retValue;
		}
	}
	#endregion

	#region AccessEntryListImpl

	internal class AccessEntryListImpl : BaseList, IAccessEntryList
	{
		private IACObject mObject;
		public AccessEntryListImpl(IACObject inObject, BaseObject inObj) : base(inObj)
		{
			mObject = inObject;
		}
		#region IAccessEntryList Members

		public void Clear()
		{
			ClearList();
		}

		public bool Add(IAccessEntry inEntry)
		{
			return AddList( inEntry );
		}

		/// <summary>
		/// The entry is built against the list's item with the list as its base object; nothing is
		/// sent to the service here.
		/// </summary>
		public bool Add(eSTGAccessType inAccess, IUser inUser)
		{
			AccessEntryImpl entryImpl = new AccessEntryImpl( this, mObject, inAccess, inUser ); 
			return AddList( entryImpl );
		}

		public bool Add(eSTGAccessType inAccess, IGroup inGroup)
		{
			AccessEntryImpl entryImpl = new AccessEntryImpl( this, mObject, inAccess, inGroup ); 
			return AddList( entryImpl );
		}

		public bool Remove(IAccessEntry inUser)
		{
			return RemoveList( inUser );
		}
		#endregion

		#region BaseList overrides

		protected override Type GetListType()
		{
			return typeof(AccessEntryImpl);
		}

		/// <summary>
		/// Hides the base ToArray with a result typed as IAccessEntry.
		/// </summary>
		public new IAccessEntry[] ToArray()
		{
			return (IAccessEntry[]) base.ToArray();
		}

		#endregion
	}

	#endregion
}
