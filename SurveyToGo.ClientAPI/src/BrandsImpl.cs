/*
 * Loads the brands once from the main database service at construction and exposes them as a
 * read-only collection looked up by ID or name. Wrappers are created lazily: InitImpl sizes a
 * cache array to the loaded count, and GetAt fills each slot with a BrandImpl on first read, so
 * repeated lookups return the same instance.
 */
using System;
using System.Data;

using SurveyToGo.Logic;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Instances;

namespace SurveyToGo.ClientAPI
{
	internal class BrandsImpl: BaseObject, IBrands
	{
		private Brands mBrandsLog;
		private BrandImpl[] mBrandImpl;
		private BrandCreator mCreator;

		public BrandsImpl(BaseObject inObj)
			: base(inObj)
		{
			try
			{
				DataSet mDS = Provider.DBMainService.GetBrands(-1);
				mBrandsLog = new Brands();

				mBrandsLog.LoadFromDataSet(mDS);
			}
			catch (Exception ex)
			{
				// A failure in either the service call or the dataset load is rethrown as
				// STGAPIServerError, with the original exception kept as the inner exception.
				throw new STGAPIServerError("While retrieving brands", ex);
			}

			mCreator = new BrandCreator();
			// The creator is bound to this collection here, before GetEnumerator can hand it to
			// ArrayEnum.
			mCreator.SetBase(this);
		}

		#region IBrands Members

		public IBrand this[int id] 
		{
			get 
			{
				IBrand found = null;
				InitImpl();
				// The loop stops at the first match; if no brand has this id, the indexer returns
				// null instead of throwing.
				for (int i = 0, icount = mBrandImpl.Length; found == null && i < icount; i++ ) 
				{
					BrandImpl bImpl = GetAt(i);
					if (bImpl.ID == id) 
					{
						found = bImpl;
					}
				}
				return found;
			}
		}
		
		public IBrand this[string name] 
		{
			get 
			{
				IBrand found = null;
				InitImpl();
				for (int i = 0, icount = mBrandImpl.Length; found == null && i < icount; i++ ) 
				{
					BrandImpl cImpl = GetAt(i);
					// Names compare case-insensitively, so "Red" and "RED" find the same brand.
					if (String.Compare(cImpl.Name, name, true) == 0) 
					{
						found = cImpl;
					}
				}
				return found;
			}
		}

		#endregion

		#region ICollection Members
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public int Count
		{
			get
			{
				InitImpl();
				return mBrandImpl.Length;
			}
		}

		public void CopyTo(Array array, int index)
		{
			throw new STGAPINotImplException();
		}

		public object SyncRoot
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region IEnumerateble Members

		public System.Collections.IEnumerator GetEnumerator() 
		{
			InitImpl();
			return new ArrayEnum(mBrandsLog, mBrandsLog.Count, mCreator, mBrandImpl);
		}
		#endregion

		protected void InitImpl() 
		{
			if (mBrandImpl == null)
			{
				mBrandImpl = new BrandImpl[mBrandsLog.Count];
			}
		}

		protected BrandImpl GetAt(int inIdx) 
		{
			BrandImpl bImpl = mBrandImpl[inIdx];

			if (bImpl == null)
			{
				bImpl = mBrandImpl[inIdx] = new BrandImpl(this, mBrandsLog[inIdx]);
			}
			return bImpl;
		}
	}
}
