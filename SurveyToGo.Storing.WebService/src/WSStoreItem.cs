/*
 * Wraps one folder item record and forwards create, delete and move requests for it to the web
 * service. When a service call returns false, the code reads the auth header flags to choose
 * between an authorization exception, a not-logged-in exception and a generic one. Delete and Move
 * also update the parent folder's local item list, but only after the server reports success.
 * FolderItemsFilterImpl builds a search filter record whose Mask bits mark which criteria are
 * active: each setter stores its value and sets or clears its bit, and each getter returns a
 * neutral value while its bit is clear.
 */
using System;
using SurveyToGo.Storing;
using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.WebServices;
using SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Storing.WebService
{
    /// <summary>
    /// Thrown by WSStoreItem.Create when the server refuses to add the item and neither auth flag
    /// accounts for the refusal.
    /// </summary>
    public class ItemCreationException : Exception
    {
        public ItemCreationException(string inMsg)
            : base(inMsg) { }

        public ItemCreationException()
            : base("Item creation failed") { }
    }

    /// <summary>
	/// Summary description for WSStoreItem.
	/// </summary>
	public class WSStoreItem: WSStoreBase, ISurveyStoreItem
	{
		/// <summary>
		/// May be null; Delete and Move then skip the local folder update.
		/// </summary>
		protected WSStoreFolder mParent;
		protected WSStore mStore;
        /// <summary>
        /// Holds the item's identity and type data that every property reads and every service call
        /// sends; only the second and third constructors set it.
        /// </summary>
        protected FolderItemWire mFolderItemWire;

		public WSStoreItem(WSStore inStore, WSStoreFolder inParent, WSStoreBase inBase ):base(inBase)
		{
			mParent = inParent;
			mStore = inStore;
		}
		public WSStoreItem(WSStore inStore, FolderItemWire inFolderItemWire, WSStoreFolder inParent, WSStoreBase inBase):base(inBase)
		{
			mFolderItemWire = inFolderItemWire;
			mParent = inParent;
			mStore = inStore;
		}

		/// <summary>
		/// Builds a new wire record from the arguments; FolderID is read from inParent.ID, so
		/// inParent must not be null here, and OrgID is left unset.
		/// </summary>
		public WSStoreItem(WSStore inStore, Guid inID, eFolderItemType inType, eExternalSystems inSystem, int inExternalType, WSStoreFolder inParent, WSStoreBase inBase):base(inBase)
		{
			mFolderItemWire = new FolderItemWire();
			mFolderItemWire.FolderID = inParent.ID;
			mFolderItemWire.ItemID = inID;
			mFolderItemWire.ItemType = (int)inType;
			mFolderItemWire.ExternalType = inExternalType;
			mFolderItemWire.ExternalSystem = (int)inSystem;
			mParent = inParent;
			mStore = inStore;
		}
		/// <summary>
		/// Sends the wire record to AddItem and returns normally on success; it does not add the
		/// item to mParent's local list.
		/// </summary>
		public void Create()
		{
			
			if(WebService.AddItem(mFolderItemWire))
			{
				return;
			} 
			else 
			{
				// NotAuthorized is tested before NotLoggedin, so when both flags are set the
				// caller gets AuthFailedException.
				if(AuthInfoHeader.NotAuthorized)
				{
					throw new AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if(AuthInfoHeader.NotLoggedin)
				{
					throw new NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new ItemCreationException();
				}			}
		}
		#region ISurveyStoreItem Members

		public ISurveyStore Store
		{
			get
			{
				return mStore;
			}
		}

		public Guid ID
		{
			get
			{
				return mFolderItemWire.ItemID;
			}
		}

        /// <summary>
        /// The stored int is cast back without a range check, so an int the enum does not name
        /// comes back as an unnamed enum value.
        /// </summary>
        public eFolderItemType FolderItemType
		{
			get
			{
				return (eFolderItemType)mFolderItemWire.ItemType;
			}
		}

        public string OrgID
        {
            get
            {
                return mFolderItemWire.OrgID;
            }
        }

		public ISurveyStoreFolder ParentFolder
		{
			get
			{
				return mParent;
			}
		}

		public int ExternalType
		{
			get
			{
				return mFolderItemWire.ExternalType;
			}
		}

        public eExternalSystems ExternalSystem
		{
			get
			{
                return (eExternalSystems)mFolderItemWire.ExternalSystem;
			}
		}
		//--
		#endregion
		#region ISurveyStoreItem Members non "Common"

		public void Delete()
		{
            // The local folder list changes only after the server confirms the delete, so a thrown
            // exception leaves the parent's list unchanged.
            if(WebService.DeleteItemFromFolder(mFolderItemWire))
			{
				if(mParent != null)
				{
					mParent.RemoveItem(this);
				}
			} 
			else 
			{
				if(AuthInfoHeader.NotAuthorized)
				{
					throw new AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if(AuthInfoHeader.NotLoggedin)
				{
					throw new NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Unable to delete item!");
				}			}
		}


		/// <summary>
		/// The service call uses only the two IDs; when the item has a parent, inDestFolder must be
		/// a WSStoreFolder or the cast below throws.
		/// </summary>
		public ISurveyStoreItem Move(ISurveyStoreFolder inDestFolder)
		{
			if(WebService.MoveItem(this.ID, inDestFolder.ID))
			{
				if(mParent != null)	
				{		
					// Removing from the old parent before reassigning mParent keeps the item in
					// exactly one local folder list.
					mParent.RemoveItem(this); 
					mParent = (WSStoreFolder)inDestFolder;
					mParent.AddItemToFolder(this);
				}
			} 
			else 
			{
				if(AuthInfoHeader.NotAuthorized)
				{
					throw new AuthFailedException(AuthInfoHeader.ErrorMessage);
				}
				else if(AuthInfoHeader.NotLoggedin)
				{
					throw new NotLoggedinException(AuthInfoHeader.ErrorMessage);
				}
				else
				{
					throw new Exception("Unable to move the item.\n" + AuthInfoHeader.ErrorMessage);
				}

			}
			// Returns this same instance, now attached to the destination folder when it had a
			// parent.
			return this;
		}
		#endregion

	}

    /// <summary>
    /// Each criterion is active only while its bit is set in mWire.Mask, so the wire's raw fields
    /// can hold stale values that the getters hide.
    /// </summary>
    public class FolderItemsFilterImpl : IFolderItemsSearchFilter
    {
        /// <summary>
        /// A null or empty array clears the bit and is still stored on the wire; for example,
        /// assigning new int[0] makes the getter return null.
        /// </summary>
        public int[] ExternalTypes
        {
            get
            {
                return
                    ((mWire.Mask & eFolderItemFilterMask.mExternalTypes) == eFolderItemFilterMask.mExternalTypes) ?
                    mWire.ExternalTypes : null;
            }
            set
            {
                mWire.ExternalTypes = value;
                if ((value != null) && (value.Length > 0))
                    mWire.Mask = mWire.Mask | eFolderItemFilterMask.mExternalTypes;
                else
                    mWire.Mask = mWire.Mask & ~eFolderItemFilterMask.mExternalTypes;
            }
        }
        public eExternalSystems ExternalSystem
        {
            get 
            {
                // None means the system criterion is off, both when reading it and when assigning
                // it.
                return
                    ((mWire.Mask & eFolderItemFilterMask.mExternalSystem) == eFolderItemFilterMask.mExternalSystem) ?
                    (eExternalSystems)mWire.ExternalSystem : eExternalSystems.None;
            }
            set
            {
                // The value is written to the wire even when it is None; only the mask bit decides
                // whether it is used.
                mWire.ExternalSystem = (int)value;
                if (value != eExternalSystems.None)
                    mWire.Mask = mWire.Mask | eFolderItemFilterMask.mExternalSystem;
                else
                    mWire.Mask = mWire.Mask & ~eFolderItemFilterMask.mExternalSystem;
            }
        }
        public int FolderID
        {
            get 
            {
                return
                    ((mWire.Mask & eFolderItemFilterMask.mFolderID) == eFolderItemFilterMask.mFolderID) ?
                    mWire.FolderID : -1;
            }
            set
            {
                mWire.FolderID = value;
                // Any value other than -1 turns the folder criterion on; -1 turns it off, and the
                // getter then returns -1.
                if (value != -1)
                    mWire.Mask = mWire.Mask | eFolderItemFilterMask.mFolderID;
                else
                    mWire.Mask = mWire.Mask & ~eFolderItemFilterMask.mFolderID;
            }
        }
        /// <summary>
        /// Keeps the enum array for the getter and an int copy for the wire; for example, {A, B}
        /// becomes {(int)A, (int)B} and sets the types bit.
        /// </summary>
        public eFolderItemType[] ItemTypes
        {
            get 
            {
                return
                    ((mWire.Mask & eFolderItemFilterMask.mTypes) == eFolderItemFilterMask.mTypes) ?
                    mItemTypesE : null;
            }
            set
            {
                if ((value != null) && (value.Length > 0))
                {
                    mWire.ItemTypes = new int[value.Length];
                    // The caller's array reference is kept, so later changes to its elements show
                    // in the getter but not in the int copy already on the wire.
                    mItemTypesE = value;
                    for (int i = 0; i < value.Length; i++)
                    {
                        mWire.ItemTypes[i] = (int)value[i];
                    }
                    mWire.Mask = mWire.Mask | eFolderItemFilterMask.mTypes;
                }
                else
                {
                    mWire.ItemTypes = null;
                    mItemTypesE = null;
                    mWire.Mask = mWire.Mask & ~eFolderItemFilterMask.mTypes;
                }
            }
        }
        private eFolderItemType[] mItemTypesE;

        /// <summary>
        /// Returns the live wire object, so changes made through it bypass the setters that keep
        /// Mask in step with the values.
        /// </summary>
        public FolderItemsFilterWire Wire
        {
            get
            {
                return mWire;
            }
        }

        private FolderItemsFilterWire mWire = new FolderItemsFilterWire();
    }
}
