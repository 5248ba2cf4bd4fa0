/*
 * Lists the organisation's rounds, fetched from the round service either in full or by an external
 * reference number, and wraps each round in a RoundImpl the first time it is read. The indexer and
 * the enumerator fill one shared wrapper array, so each round is wrapped at most once.
 */
using System;
using System.Collections;

using SurveyToGo.WebServices.Services.DBMain;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientAPI
{
	#region Rounds Impl

	/// <summary>
	/// Summary description for RoundImpl.
	/// </summary>
	internal class RoundsImpl : BaseObject, IRounds
	{
		protected RoundWire[] mRoundsWire;
		protected RoundImpl[] mRoundsImpl;

		protected RoundCreator mCreator;

		#region Ctor methods

		public RoundsImpl(BaseObject inObj) : base(inObj)
		{
			try
			{
				string outRndName;
				// The round name that comes back alongside is not used; any failure is rethrown as
				// STGAPIServerError.
				Init( Provider.DBMain.NoStatService.GetRounds(out outRndName) );
			}
			catch(Exception ex)
			{
				throw new STGAPIServerError("While retrieving org rounds", ex);
			}
		}

		public RoundsImpl(BaseObject inObj, string inExtRefNum) : base(inObj)
		{
			try
			{
				string outRndName;
				Init( Provider.DBMain.NoStatService.GetRoundsByExtRefNum(inExtRefNum, out outRndName) );
			}
			catch(Exception ex)
			{
				throw new STGAPIServerError("While retrieving org rounds", ex);
			}
		}

		protected void Init(RoundWire[] inRounds)
		{
			mRoundsWire = inRounds;
			mCreator = new RoundCreator();
			mCreator.SetBase(this);
		}

		#endregion

		#region IRounds Members

		public IRound this[int idx]
		{
			get 
			{
				IRound result = null;

				if (mRoundsImpl == null)
				{
					 // The cache gets one slot per round and is allocated on first use; Count and
					 // GetEnumerator do the same, so any of the three may create it.
					 mRoundsImpl = new RoundImpl[mRoundsWire.Length];
				}

				RoundImpl subject = mRoundsImpl[idx];
				result = subject;
				if (subject == null)
				{
					// Creates and caches the wrapper; an index outside 0 to Count-1 throws from
					// the array access.
					result = mRoundsImpl[idx] = new RoundImpl(this, mRoundsWire[idx]); 
				}

				return result;
			}
		}

		public int Count
		{
			get
			{
				int Count = 0;

				if (mRoundsImpl == null)
				{
					 mRoundsImpl = new RoundImpl[mRoundsWire.Length];
				}
				Count = mRoundsImpl.Length;
				return Count;
			}
		}

		#endregion

		#region ICollection Members

		public object SyncRoot
		{
			get { return null; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public void CopyTo(System.Array array, int index)
		{
			throw new STGAPINotImplException();
		}

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
		{
			if (mRoundsImpl == null)
			{
				mRoundsImpl = new RoundImpl[mRoundsWire.Length];
			}

			// Passing the cache and the creator lets the enumerator fill the same slots the
			// indexer reads.
			return new ArrayEnum(mRoundsWire, mRoundsWire.Length, mCreator, mRoundsImpl);
		}

        #endregion
    }

	#endregion

    #region Round Creator

    /// <summary>
    /// Summary description for RoundCreator.
    /// </summary>
    internal class RoundCreator : ObjectCreatorBase
    {
        public override Object Create(Object inObject)
        {
            // The raw item must be a RoundWire, or the cast throws.
            return new RoundImpl(mBaseObject, (RoundWire)inObject);
        }
    }

    #endregion
}
