/*
 * Presents a Score list as an IScores collection of ScoreImpl wrappers. Wrappers are created on
 * first access by index and cached in an array parallel to the underlying scores. ScoreCreator
 * builds the same wrappers for the ArrayEnum enumerator, which receives the scores, their count
 * and the shared cache. Each ScoreImpl exposes one Score's fields and builds its ScorePartsImpl
 * once on demand. It finds its score group through the survey's ScoreGroups indexer using its
 * ReportOrder. Here GetAt calls InitImpl itself, so indexing works without a prior call.
 */
using System;
using System.Collections;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Base;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;
using SurveyToGo.Storing;

namespace SurveyToGo.ClientAPI
{
	internal class ScoresImpl : IScores
	{
		private Scores	mScoresLog;
		/// <summary>
		/// One slot per score index; null slots are filled by GetAt.
		/// </summary>
		private ScoreImpl[]	mScoreImpl;

		private SurveyImpl		mSurveyImpl;
		private ScoreCreator			mScoreCreator;

		public ScoresImpl(Scores inScores, SurveyImpl inSurvey)
		{
			mSurveyImpl		= inSurvey;
			mScoresLog      	= inScores;
			mScoreCreator		= new ScoreCreator(mSurveyImpl);
		}

		/// <summary>
		/// Searches for Idx of score with the inID
		/// </summary>
		/// <param name="inID">scoreID of the score to find</param>
		/// <returns>The Idx of the score (-1 if could not find)</returns>
		public int GetIdxByID(int inID)
		{
			// Compares ScoreID on the underlying scores, so no wrapper is created. The loop stops
			// at the first match, so with duplicate IDs the lowest index wins.
			int outIdx = -1;

			InitImpl();

			int		length	= (mScoreImpl).Length;

			for (int i=0; outIdx == -1 && i<length; i++)
			{
				if (mScoresLog[i].ScoreID == inID)
				{
					outIdx = i;
				}
			}

			return outIdx;
		}
		/// <summary>
		/// Positional index; an idx outside the cache bounds throws from the array access in GetAt.
		/// </summary>
		public IScore this[int idx]
		{
			get
			{
				return  GetAt(idx);
			}
		}

		#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Reads the underlying score count, so it works before any wrapper exists.
		/// </summary>
		public int Count
		{
			get
			{
				return mScoresLog.Count;
			}
		}

		/// <summary>
		/// Not supported; always throws STGAPINotImplException.
		/// </summary>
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

		/// <summary>
		/// Sizes the cache from the score count on the first call only.
		/// </summary>
		protected void InitImpl()
		{
			if (mScoreImpl == null)
			{
				mScoreImpl = new ScoreImpl[mScoresLog.Count];
			}
		}

		/// <summary>
		/// Allocates the cache if needed, then builds and stores the wrapper for inIdx on the first
		/// request; later requests return the same instance.
		/// </summary>
		protected ScoreImpl GetAt(int inIdx)
		{
			InitImpl();

			ScoreImpl	item;
			
			if ((item = mScoreImpl[inIdx]) == null)
			{
				item = mScoreImpl[inIdx] = new ScoreImpl(mScoresLog[inIdx], mSurveyImpl);
			}

			return item;
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			InitImpl();

			return new ArrayEnum(mScoresLog, mScoresLog.Count,
								mScoreCreator, mScoreImpl);
		}

		#endregion


	}


	//-----------------------------------------------------------------------

	internal class ScoreCreator : ObjectCreatorBase
	{

		private SurveyImpl	mSurveyImpl;

		public ScoreCreator(SurveyImpl inSurvey)
		{
			mSurveyImpl		= inSurvey;
		}

		#region IObjectCreator Members

		/// <summary>
		/// inObject must be a Score; the cast throws for anything else.
		/// </summary>
		public override object Create(object inObject)
		{
			return new ScoreImpl((Score)inObject, mSurveyImpl);
		}
		#endregion
	}

	//-----------------------------------------------------------------------

	internal class ScoreImpl : BaseObject, IScore
	{
		private Score				mScoreLog;
		private SurveyImpl			mSurveyImpl;

		private ScorePartsImpl		mScorePartsImpl;
		private ScoreGroupImpl		mScoreGroupImpl;

		/// <summary>
		/// Passing the survey to base copies its provider into this score.
		/// </summary>
		public ScoreImpl(Score inScore, SurveyImpl inSurvey)
			: base(inSurvey)
		{
			mSurveyImpl		= inSurvey;
			mScoreLog		= inScore;
		}

		internal Score Score
		{
			get
			{
				return mScoreLog;
			}
		}

		public ISurvey Survey
		{
			get
			{
				return mSurveyImpl;
			}
		}

		public int ID
		{
			get
			{
				return mScoreLog.ScoreID;
			}
		}

		public bool	IsQA
		{
			get
			{
				return mScoreLog.IsQA;
			}
		}

		public string Name
		{
			get
			{
				return mScoreLog.Name;
			}
		}

		/// <summary>
		/// Falls back to Name only when ReportName is exactly the empty string.
		/// </summary>
		public string ReportName
		{
			get
			{
				if (mScoreLog.ReportName != String.Empty)
				{
					return mScoreLog.ReportName;
				}
				else
				{
					return Name;
				}
			}
		}

		public bool IsRoot
		{
			get
			{
				return mScoreLog.IsRoot;
			}
		}

		public int Order
		{
			get
			{
				return mScoreLog.ItemOrder;
			}
		}

		public IScoreParts	ScoreParts
		{
			get
			{
				// Built once; the parts collection is given this score as well as the survey.
				if (mScorePartsImpl == null)
				{
					mScorePartsImpl = new ScorePartsImpl(mScoreLog.ScoreParts, this, mSurveyImpl);
				}
				return mScorePartsImpl;
			}
		}

		/// <summary>
		/// Returns ReportOrder, the same value ScoreGroup uses for its lookup.
		/// </summary>
		public int ScoreGroupLevel
		{
			get
			{
				return mScoreLog.ReportOrder;
			}
		}

		/// <summary>
		/// With ReportOrder -1 the result is null and no lookup is made. Otherwise a found group is
		/// cached, but a null lookup result is not, so the search repeats on each later read.
		/// </summary>
		public IScoreGroup ScoreGroup
		{
			get
			{
				if (mScoreGroupImpl == null && mScoreLog.ReportOrder != -1)
				{
					mScoreGroupImpl = mSurveyImpl.ScoreGroups[mScoreLog.ReportOrder] as ScoreGroupImpl;
				}
				return mScoreGroupImpl;
			}
		}
	}
}
