using System;
using System.Collections;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.Storing;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Survey To Go - Implementation of IExternalItems
	/// </summary>
	internal class ExternalItemsImpl : BaseObject,IExternalItems
	{
		/// <summary>
		/// Raw store items; the wrappers in mItemsImpl are built lazily, one per index, on first
		/// access.
		/// </summary>
		private ISurveyStoreItem[] mItemsSInt;
		/// <summary>
		/// Stays null until InitImpl runs; afterwards it has the same length as mItemsSInt and any
		/// slot may still be null.
		/// </summary>
		private ExternalItemImpl[] mItemsImpl;
		private ExternalItemCreator mCreator;
		private FolderImpl mParent;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalItemsImpl"/> class.
		/// </summary>
		/// <param name="inItems">In items.</param>
		/// <param name="inParent">In parent.</param>
		public ExternalItemsImpl(ISurveyStoreItem[] inItems,FolderImpl inParent) :base(inParent)
		{
			mItemsSInt = inItems;
			mParent = inParent;
			// The creator gets the same parent as GetAt uses, so items built by the enumerator and
			// by the indexers are of the same kind.
			mCreator = new ExternalItemCreator(mParent);
			mCreator.SetBase(this);
		} 

		/// <summary>
		/// Constructor for without Parent
		/// </summary>
		/// <param name="inItems">In items.</param>
		/// <param name="inObj">In obj.</param>
		public ExternalItemsImpl(ISurveyStoreItem[] inItems, BaseObject inObj):base(inObj)
        {
			mItemsSInt = inItems;
			// With no parent folder, items are built against this collection as base and each
			// works out its own folder from the store item.
			mCreator = new ExternalItemCreator();
			mCreator.SetBase(this);
		}

		#region IExternalItems Members

		/// <summary>
		/// Gets the <see cref="SurveyToGo.ClientInterface.FileSystem.IExternalItem"/> with the specified id.
		/// </summary>
		/// <value></value>
		public IExternalItem this[Guid id]
		{
			get
			{
				// Linear scan that stops at the first match; an unknown id returns null rather
				// than throwing, and scanning builds wrappers for every item it passes.
				IExternalItem result = null;
				InitImpl();
				int len = mItemsImpl.Length;
				for(int lp=0; result==null && lp < len; lp++)
				{
					ExternalItemImpl ei = GetAt(lp);
					if (ei.ID == id)
					{
						result = ei;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Gets the <see cref="SurveyToGo.ClientInterface.FileSystem.IExternalItem"/> At a given index.
		/// </summary>
		/// <value></value>
		public IExternalItem this[int idx]
		{
			get
			{
				InitImpl();
				return GetAt(idx);
			}
		}
		#endregion

		#region ICollection Members

		/// <summary>
		/// Gets a value indicating whether access to the IExternalItems is synchronized (thread-safe).
		/// </summary>
		/// <value></value>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the number of elements contained in the IExternalItems.
		/// </summary>
		/// 
		public int Count
		{
			get
			{
				// Counts the raw items, so it does not need InitImpl and builds no wrappers.
				return mItemsSInt.Length;
			}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(Array array, int index)
		{
			throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the IExternalItems.
		/// </summary>
		/// <value></value>
		public object SyncRoot
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			InitImpl();
			// The shared mItemsImpl array is passed in, so wrappers built while enumerating can be
			// reused by later indexer calls.
			return new ArrayEnum(mItemsSInt,mCreator,mItemsImpl);
		}
		#endregion

		/// <summary>
		/// Initializes the impl.
		/// </summary>
		protected void InitImpl()
		{
			// Runs before any access to mItemsImpl; the array is sized once from mItemsSInt.
			if (mItemsImpl == null)
			{
				mItemsImpl = new ExternalItemImpl[mItemsSInt.Length];
			}
		}

		/// <summary>
		/// Gets At.
		/// </summary>
		/// <param name="inIdx">Array index</param>
		/// <returns></returns>
		protected ExternalItemImpl GetAt(int inIdx)
		{
			ExternalItemImpl retVal;
			// Builds the wrapper on first access and caches it, so repeated reads of one index
			// return the same object and keep its Deleted flag.
			if ((retVal = mItemsImpl[inIdx]) == null)
			{
				if (mParent != null)
				{
					retVal = mItemsImpl[inIdx] = new ExternalItemImpl(mItemsSInt[inIdx],mParent);
				}
				else
				{
					retVal = mItemsImpl[inIdx] = new ExternalItemImpl(this,mItemsSInt[inIdx]);
				}
			}
			return retVal;
		}
	}

	/// <summary>
	/// Helper to the ExternalItemsImpl class
	/// </summary>
	internal class ExternalItemCreator : ObjectCreatorBase
	{
		private FolderImpl mParent;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalItemCreator"/> class.
		/// </summary>
		/// <param name="inParent">In parent.</param>
		public ExternalItemCreator(FolderImpl inParent)
		{
			mParent = inParent;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExternalItemCreator"/> class.
		/// </summary>
		public ExternalItemCreator()
		{
			mParent = null;
		}

		#region ObjectCreatorBase Members

		/// <summary>
		/// Creates the specified in object type.
		/// </summary>
		/// <param name="inObject">
		/// in parameter type ISurveyStoreItem
		/// </param>
		/// <returns>
		/// Will return a ExternalItemImpl object
		/// </returns>
		public override object Create(object inObject)
		{
			// The same parent-or-base rule as GetAt in ExternalItemsImpl, so both paths build
			// items the same way.
			if (mParent == null)
			{
				return new ExternalItemImpl(mBaseObject,(ISurveyStoreItem)inObject);
			}
			return new ExternalItemImpl((ISurveyStoreItem)inObject,mParent);
		}
		#endregion
	}
}
