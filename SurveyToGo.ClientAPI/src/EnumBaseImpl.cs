using System;
using System.Collections;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Base of the read-only collections: mSource holds the raw records, mCreated the wrappers,
	/// built on first access through the creator of the derived class.
	/// </summary>
	internal abstract class EnumBaseImpl : BaseObject, ISTGEnumBase
	{
		protected object[]			mSource;
		protected object[]			mCreated;
		private ObjectCreatorBase	mCreator;

		public EnumBaseImpl(BaseObject inObj) : base(inObj)
		{
		}

		protected abstract ObjectCreatorBase CreateBaseCreator();

		/// <summary>
		/// Called by the derived class once mSource is set.
		/// </summary>
		protected void InitBase()
		{
			mCreator = CreateBaseCreator();
			if (mCreator != null)
			{
				mCreator.SetBase(this);
			}
			InitImpl();
		}

		/// <summary>
		/// Makes sure the wrapper cache exists and returns the number of items.
		/// </summary>
		protected virtual int InitImpl()
		{
			if (mCreated == null)
			{
				mCreated = new object[mSource != null ? mSource.Length : 0];
			}
			return mCreated.Length;
		}

		protected object GetAt(int inIdx)
		{
			InitImpl();

			object item = mCreated[inIdx];
			if (item == null && mSource != null)
			{
				item = mCreated[inIdx] = (mCreator != null) ? mCreator.Create(mSource[inIdx]) : mSource[inIdx];
			}
			return item;
		}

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
				return InitImpl();
			}
		}

		public void CopyTo(Array array, int index)
		{
			int count = InitImpl();
			for (int i = 0; i < count; i++)
			{
				array.SetValue(GetAt(i), index + i);
			}
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			int count = InitImpl();
			return new ArrayEnum(mSource != null ? mSource : mCreated, count, mCreator, mCreated);
		}

		#endregion
	}
}
