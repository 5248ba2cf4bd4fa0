/*
 * Presents stored surveys as an ISurveys collection, optionally filtered once at construction.
 * SurveyImpl wrappers are built lazily. InitImpl allocates a cache array sized to the stored
 * surveys, and GetAt fills a slot on first access, so each indexer and the enumerator calls
 * InitImpl first. A wrapper is tied to the folder when one was given, and otherwise to this
 * collection.
 */
using System;
using System.Collections;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.Storing;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Summary description for SurveysImpl.
	/// </summary>
	internal class SurveysImpl : BaseObject, SurveyToGo.ClientInterface.Surveys.ISurveys
	{
		private ISurveyStoreSurvey[] mSurveysSInt;
		private SurveyCreator mCreator;
		private FolderImpl mFolderImpl;
		private SurveyImpl[] mSurveysImpl;
		private SurveyFilterImpl mFilterImpl;

		/// <summary>
		/// Filtering happens only when the filter is a SurveyFilterImpl; any other ISurveyFilter,
		/// or null, leaves the list as given.
		/// </summary>
		public SurveysImpl(ISurveyStoreSurvey[] inSurveys, FolderImpl inFolder, ISurveyFilter inFilter):base(inFolder)
		{
			mFilterImpl = inFilter as SurveyFilterImpl;
			if(mFilterImpl != null)
			{
				mSurveysSInt = Filter(inSurveys);
			}
			else
			{
				mSurveysSInt = inSurveys;
			}
			mCreator = new SurveyCreator(inFolder);
			mCreator.SetBase(this);
			mFolderImpl = inFolder;
		}

		/// <summary>
		/// Without a folder, mFolderImpl stays null, so GetAt and the creator build surveys with
		/// this collection as their base.
		/// </summary>
		public SurveysImpl(ISurveyStoreSurvey[] inSurveys, ISurveyFilter inFilter, BaseObject inObj) : base(inObj)
		{
			mFilterImpl = inFilter as SurveyFilterImpl;
			if(mFilterImpl != null)
			{
				mSurveysSInt = Filter(inSurveys);
			}
			else
			{
				mSurveysSInt = inSurveys;
			}
			mCreator = new SurveyCreator();
			mCreator.SetBase(this);
		}

		#region ISurveys Members

		public ISurvey this[Guid id]
		{
			get
			{
				SurveyImpl theSurvey;
				ISurvey returnValue = null;
				int theLength = mSurveysSInt.Length;
				
				InitImpl();

				// Stops at the first matching ID and returns null when none matches. It creates
				// wrappers for every survey it visits.
				for(int i = 0;returnValue == null && i < theLength; ++i)
				{
					theSurvey = GetAt(i);
					if(theSurvey.ID == id)
					{
						returnValue = theSurvey;
					}
				}

				return returnValue;
			}
		}

		public ISurvey this[int idx]
		{
			get
			{
				ISurvey returnValue = null;

				InitImpl();

				// An index outside 0..Count-1 throws from the array access in GetAt.
				returnValue = GetAt(idx);

				return returnValue;
			}
		}

		public ISurvey this[string name]
		{
			get
			{
				SurveyImpl theSurvey;
				ISurvey returnValue = null;
				int theLength = mSurveysSInt.Length;

				InitImpl();

				for(int i = 0;returnValue == null && i < theLength; ++i)
				{
					theSurvey = GetAt(i);
					// Names are compared case-insensitively, so "Survey" matches "SURVEY"; the
					// first match in stored order wins.
					if(string.Compare(theSurvey.Name, name, true) == 0)
					{
						returnValue = theSurvey;
					}
				}

				return returnValue;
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
				return mSurveysSInt.Length;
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

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			InitImpl();
			return new ArrayEnum(mSurveysSInt, mCreator, mSurveysImpl);
		}

		#endregion

		/// <summary>
		/// The cache is allocated once and matches mSurveysSInt in length, so its indexes line up
		/// with the stored surveys.
		/// </summary>
		protected void InitImpl()
		{
			if(mSurveysImpl == null)
			{
				mSurveysImpl = new SurveyImpl[mSurveysSInt.Length];
			}
		}

		protected SurveyImpl GetAt(int inIdx)
		{
			SurveyImpl returnValue;

			// A null slot means no wrapper exists yet. The wrapper is created and stored, so later
			// lookups get the same object.
			if((returnValue = mSurveysImpl[inIdx]) == null)
			{
				if(mFolderImpl != null)
				{
					returnValue = mSurveysImpl[inIdx] = new SurveyImpl(mSurveysSInt[inIdx], mFolderImpl);
				}
				else
				{
					returnValue = mSurveysImpl[inIdx] = new SurveyImpl(this, mSurveysSInt[inIdx]);
				}
			}

			return returnValue;
		}

		private ISurveyStoreSurvey[] Filter(ISurveyStoreSurvey[] inSurveys)
		{
			ArrayList list = new ArrayList();
			foreach(ISurveyStoreSurvey s in inSurveys)
			{
				// A survey is dropped when the filter returns true. For example, three surveys
				// with true for the second leave two.
				if(!mFilterImpl.Filter(s)) list.Add(s);
			}
			return (ISurveyStoreSurvey[])list.ToArray(typeof(ISurveyStoreSurvey));
		}
	}

	internal class SurveyCreator : ObjectCreatorBase
	{
		private FolderImpl mFolderImpl;

		public SurveyCreator(FolderImpl inFolder)
		{
			mFolderImpl = inFolder;
		}

		public SurveyCreator()
		{
			mFolderImpl = null;
		}

		/// <summary>
		/// Makes the same folder-or-base choice as GetAt.
		/// </summary>
		public override object Create(object inObject)
		{
			if(mFolderImpl == null)
			{
				return new SurveyImpl(mBaseObject, (ISurveyStoreSurvey)inObject);
			}
			return new SurveyImpl((ISurveyStoreSurvey)inObject, mFolderImpl);
		}
	}
}
