/*
 * Exposes a survey's report groups as score groups. ScoreGroupsImpl is a lazily filled collection
 * over ReportGroups, and ScoreGroupImpl wraps one ReportGroup with its Order, Name and Scores.
 * Wrappers are built only when first reached, through GetAt or the ArrayEnum enumerator. The
 * enumerator is given the ReportGroups, their count, a ScoreGroupCreator and the same cache array.
 * InitImpl must run before GetAt, since GetAt reads the cache array without allocating it.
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
	internal class ScoreGroupsImpl : IScoreGroups
	{
		private ReportGroups	mScoreGroupsLog;
		/// <summary>
		/// Wrapper cache parallel to ReportGroups by index, allocated by InitImpl and filled one
		/// slot at a time by GetAt.
		/// </summary>
		private ScoreGroupImpl[]	mScoreGroupImpl;

		private SurveyImpl		mSurveyImpl;
		private ScoreGroupCreator			mScoreGroupCreator;

		public ScoreGroupsImpl(ReportGroups inScoreGroups, SurveyImpl inSurvey)
		{
			mSurveyImpl		= inSurvey;
			mScoreGroupsLog = inScoreGroups;
			mScoreGroupCreator	= new ScoreGroupCreator(mSurveyImpl);
		}


		/// <summary>
		/// Looks up by ReportOrder, not by position. It scans positions from 0, building wrappers
		/// as it goes, and returns the first group whose Order equals order, or null if none
		/// matches. Example: with orders 5 and 2 at positions 0 and 1, this[2] builds both wrappers
		/// and returns the second.
		/// </summary>
		public IScoreGroup this[int order]
		{
			get
			{
				IScoreGroup outgrp = null;
				
				InitImpl();

				int		length	= (mScoreGroupImpl).Length;

				for (int i=0; outgrp == null && i<length; i++)
				{
					ScoreGroupImpl grp = GetAt(i);
					if (grp.Order == order)
					{
						outgrp = grp;
					}
				}
				return outgrp;
			}
		}

 		public bool IsSynchronized
 		{
 			get
 			{
 				return false;
 			}
 		}
 		
 		/// <summary>
 		/// Reads the underlying ReportGroups count, so it works before any wrapper exists.
 		/// </summary>
 		public int Count
 		{
 			get
 			{
 				return mScoreGroupsLog.Count;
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
		
		/// <summary>
		/// Sizes the cache from the group count on the first call only; later count changes do not
		/// resize it.
		/// </summary>
		protected void InitImpl()
		{
			if (mScoreGroupImpl == null)
			{
				mScoreGroupImpl = new ScoreGroupImpl[mScoreGroupsLog.Count];
			}
		}

		/// <summary>
		/// Does not call InitImpl itself, so callers must; inIdx must lie within the cache bounds.
		/// </summary>
		protected ScoreGroupImpl GetAt(int inIdx)
		{
			ScoreGroupImpl	item;
			
			if ((item = mScoreGroupImpl[inIdx]) == null)
			{
				item = mScoreGroupImpl[inIdx] = new ScoreGroupImpl(mScoreGroupsLog[inIdx], mSurveyImpl);
			}

			return item;
		}
		public IEnumerator GetEnumerator()
 		{
			InitImpl();

 			return new ArrayEnum(mScoreGroupsLog, mScoreGroupsLog.Count,
							     mScoreGroupCreator, mScoreGroupImpl);
 		}
	}


	//-----------------------------------------------------------------------
	internal abstract class ObjectCreatorBase : IObjectCreator
	{
		protected BaseObject mBaseObject;
		#region IObjectCreator Members

		public abstract object Create(object inObject);
		public void SetBase(BaseObject inBase) 
		{
			mBaseObject = inBase;
		}

		#endregion
	}

	internal class ScoreGroupCreator : ObjectCreatorBase
	{
		private SurveyImpl	mSurveyImpl;

		public ScoreGroupCreator(SurveyImpl inSurvey)
		{
			mSurveyImpl		= inSurvey;
		}

		#region IObjectCreator Members

		/// <summary>
		/// inObject must be a ReportGroup; the cast throws for anything else.
		/// </summary>
		public override object Create(object inObject)
		{
			return new ScoreGroupImpl((ReportGroup)inObject, mSurveyImpl);
		}

		#endregion
	}
	//-----------------------------------------------------------------------

	internal class ScoreGroupImpl : BaseObject, IScoreGroup
	{
		private ReportGroup				mScoreGroupLog;
		private SurveyImpl				mSurveyImpl;
		private ScoresImpl				mScoresImpl;

		/// <summary>
		/// Passing the survey to base copies its provider into this group.
		/// </summary>
		public ScoreGroupImpl(ReportGroup inScoreGroup, SurveyImpl inSurvey)
			:base(inSurvey)
		{
			mSurveyImpl		= inSurvey;
			mScoreGroupLog  = inScoreGroup;
		}

		public int Order
		{
			get
			{
				return mScoreGroupLog.ReportOrder;
			}
		}

		public string Name
		{
			get
			{
				return mScoreGroupLog.ReportGroupName;
			}
		}
		/// <summary>
		/// Built on first read and reused afterwards, so repeated reads return the same ScoresImpl.
		/// </summary>
		public IScores Scores
		{
			get
			{
				if (mScoresImpl == null)
				{
					mScoresImpl = new ScoresImpl(mScoreGroupLog.Scores, mSurveyImpl);
				}
				return mScoresImpl;
			}
		}
		public ISurvey Survey
		{
			get
			{
				return mSurveyImpl;
			}
		}
	}
}
