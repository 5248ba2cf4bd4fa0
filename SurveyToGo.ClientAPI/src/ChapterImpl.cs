/*
 * Wraps the logic layer's chapter tree in read-only API objects, and each property reads the
 * underlying Chapter. A ChapterImpl builds its Questions and Chapters collections on first access
 * and passes itself to them as the parent, so chapters reached downward already know their parent
 * wrapper. ChaptersImpl keeps one wrapper per position in an array. Its indexer fills that array,
 * and its enumerator gets the same array along with a ChapterCreator that carries the same survey
 * and parent. Chapters reached sideways or upward get a fresh wrapper, and its parent is found
 * later from the logic chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface.Surveys;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Read-only view of a logic-layer chapter. The parent wrapper is the one that built this
	/// chapter, or is built from the logic parent when none was given.
	/// </summary>
	internal class ChapterImpl : BaseObject, IChapter
	{
		/// <summary>
		/// The logic chapter that every property reads from.
		/// </summary>
		private Chapter			mChapterLog;
		private SurveyImpl		mSurveyImpl;
		/// <summary>
		/// Stays null until the Parent getter fills it, unless the creator supplied a parent.
		/// </summary>
		private ChapterImpl		mParentImpl;
		/// <summary>
		/// Built once on first access and then reused.
		/// </summary>
		private QuestionsImpl	mQuestionsImpl;
		private ChaptersImpl	mChaptersImpl;

		public ChapterImpl(Chapter inChapter, SurveyImpl inSurvey, ChapterImpl inParent) : base(inSurvey)
		{
			mChapterLog	= inChapter;
			mSurveyImpl	= inSurvey;
			mParentImpl	= inParent;
		}

		internal Chapter ChapterLog
		{
			get { return mChapterLog; }
		}

		/// <summary>
		/// Wraps a related logic chapter; this wrapper stands for its own chapter.
		/// </summary>
		private IChapter Wrap(Chapter inChapter)
		{
			IChapter retVal = null;
			// This compares references. Returning this keeps the existing wrapper, with its cached
			// collections and known parent, when the logic chapter points to itself.
			if (inChapter == mChapterLog)
			{
				retVal = this;
			}
			else if (inChapter != null)
			{
				// The parent is left null, so this wrapper finds its own parent from the logic
				// chain. Each call builds a new wrapper, so two reads return different objects.
				retVal = new ChapterImpl(inChapter, mSurveyImpl, null);
			}
			return retVal;
		}

		public IChapter ReportChapter
		{
			get { return Wrap(mChapterLog.ReportChapter); }
		}

		public IChapter ScoreChapter
		{
			get { return Wrap(mChapterLog.ScoringChapter); }
		}

		public IChapter IterationChapter
		{
			get { return Wrap(mChapterLog.GetIterationChapter()); }
		}

		public string GetIterationName(int inCurrentIteration)
		{
			return mChapterLog.GetIterationName(inCurrentIteration, string.Empty);
		}

		public int[] GetIterations()
		{
			return mChapterLog.GetIterations();
		}

		public int ID
		{
			get { return mChapterLog.ID; }
		}

		public string Text
		{
			get { return mChapterLog.Text; }
		}

		public int Index
		{
			get { return mChapterLog.Idx; }
		}

		public IQuestions Questions
		{
			get
			{
				if (mQuestionsImpl == null)
				{
					// Passing this makes each question collection, and what it builds, refer back
					// to this wrapper.
					mQuestionsImpl = new QuestionsImpl(mChapterLog.Questions, mSurveyImpl, this);
				}
				return mQuestionsImpl;
			}
		}

		public IChapters Chapters
		{
			get
			{
				if (mChaptersImpl == null)
				{
					mChaptersImpl = new ChaptersImpl(mChapterLog.Chapters, mSurveyImpl, this);
				}
				return mChaptersImpl;
			}
		}

		public bool RTL
		{
			get { return mChapterLog.EffectiveRTL; }
		}

		public ISurvey Survey
		{
			get { return mSurveyImpl; }
		}

		public string Name
		{
			get { return mChapterLog.Name; }
		}

		public string Description
		{
			get { return mChapterLog.Description; }
		}

		public string ReportName
		{
			get { return mChapterLog.GetReportName(); }
		}

		public string ReportTitle
		{
			get { return mChapterLog.ReportTitle; }
		}

		public bool HasScore
		{
			get { return mChapterLog.IsScoringCatagory; }
		}

		public string ScoreName
		{
			get { return mChapterLog.ScoreName; }
		}

		/// <summary>
		/// The root chapter has no parent.
		/// </summary>
		public IChapter Parent
		{
			get
			{
				// The IsRoot check makes the root return null. It also stops the getter from
				// building a wrapper for whatever Parent returns on the root.
				if (mParentImpl == null && !mChapterLog.IsRoot)
				{
					// The new wrapper also gets a null parent. Walking upward therefore builds one
					// wrapper per level on first access, and each child caches the one above it.
					mParentImpl = new ChapterImpl(mChapterLog.Parent, mSurveyImpl, null);
				}
				return mParentImpl;
			}
		}

		public bool IsRoot
		{
			get { return mChapterLog.IsRoot; }
		}

		/// <summary>
		/// Searches this chapter and its sub-chapters, depth first; null when no chapter has the ID.
		/// </summary>
		public IChapter FindChapter(int inID)
		{
			IChapter retVal = null;
			if (mChapterLog.ID == inID)
			{
				retVal = this;
			}
			else
			{
				// Going through Chapters builds and caches the child wrappers, with this wrapper
				// as their parent.
				foreach (IChapter chapter in Chapters)
				{
					retVal = chapter.FindChapter(inID);
					if (retVal != null)
					{
						break;
					}
				}
			}
			return retVal;
		}

		public bool DoNotReport
		{
			get { return mChapterLog.DoNotReport; }
		}

		public bool DoNotReview
		{
			get { return mChapterLog.DoNotReview; }
		}

		public bool IsQA
		{
			get { return mChapterLog.QAOnly; }
		}

		public bool IsQAAll
		{
			get { return mChapterLog.IsQAAll; }
		}

		public bool IsIterationChapter
		{
			get { return mChapterLog.HasIteration; }
		}

		public int GetDepth(bool inRespectReportMode)
		{
			return inRespectReportMode ? mChapterLog.ReportDepth : mChapterLog.Depth;
		}

		public string GetFullPath(bool inExcludeRoot, bool inRespectReportMode)
		{
			string retVal;
			if (inRespectReportMode)
			{
				retVal = inExcludeRoot ? mChapterLog.ReportFullPathExcludingRoot : mChapterLog.ReportFullPath;
			}
			else
			{
				retVal = inExcludeRoot ? mChapterLog.FullPathExcludingRoot : mChapterLog.FullPath;
			}
			return retVal;
		}

		/// <summary>
		/// Builds the path from the root down with the given delimiter. In report mode chapters
		/// left out of the report hierarchy and unnamed ones add nothing, as in the logic layer.
		/// </summary>
		public string GetFullPath(string inDelimeter, bool inExcludeRoot, bool inRespectReportMode)
		{
			List<string> parts = new List<string>();
			// The step stops after the root no matter what the root's Parent returns.
			for (Chapter chapter = mChapterLog; chapter != null; chapter = chapter.IsRoot ? null : chapter.Parent)
			{
				if (chapter.IsRoot && inExcludeRoot)
				{
					// The walk goes upward, so reaching the root here means every chapter below it
					// has already been added.
					break;
				}
				string name = inRespectReportMode ? chapter.GetReportName() : chapter.Name;
				if (inRespectReportMode && ((!chapter.IsRoot && chapter.DoNotIncludeInReportHierarchy) || string.IsNullOrEmpty(name)))
				{
					continue;
				}
				// Inserting at the front turns the upward walk into a top-down path. For example,
				// Q1 under Intro under root Survey, with "/", gives "Survey/Intro/Q1", or
				// "Intro/Q1" when the root is excluded.
				parts.Insert(0, name);
			}
			// If no part is left, the result is the empty string.
			return string.Join(inDelimeter, parts.ToArray());
		}
	}

	/// <summary>
	/// Creates ChapterImpl wrappers under the same parent chapter.
	/// </summary>
	internal class ChapterCreator : ObjectCreatorBase
	{
		private SurveyImpl	mSurveyImpl;
		private ChapterImpl	mParentImpl;

		public ChapterCreator(SurveyImpl inSurvey, ChapterImpl inParent)
		{
			mSurveyImpl	= inSurvey;
			mParentImpl	= inParent;
		}

		public override object Create(object inObject)
		{
			return new ChapterImpl((Chapter)inObject, mSurveyImpl, mParentImpl);
		}
	}

	/// <summary>
	/// Lazy wrapper over the sub-chapters of a chapter, caching one ChapterImpl per position.
	/// </summary>
	internal class ChaptersImpl : IChapters
	{
		private Chapters		mChaptersLog;
		/// <summary>
		/// One slot per sub-chapter position, left null until that position is first read.
		/// </summary>
		private ChapterImpl[]	mChaptersImpl;
		private SurveyImpl		mSurveyImpl;
		private ChapterImpl		mParentImpl;
		private ChapterCreator	mChapterCreator;

		public ChaptersImpl(Chapters inChapters, SurveyImpl inSurvey, ChapterImpl inParent)
		{
			mChaptersLog	= inChapters;
			mSurveyImpl		= inSurvey;
			mParentImpl		= inParent;
			// The creator is given the same survey and parent as the indexer, so wrappers built
			// during enumeration match the ones built by indexing.
			mChapterCreator	= new ChapterCreator(inSurvey, inParent);
		}

		public IChapter this[int idx]
		{
			get
			{
				// The cache is sized from Count the first time any access happens.
				InitImpl();
				ChapterImpl val = mChaptersImpl[idx];
				if (val == null)
				{
					// The new wrapper is stored in its slot, so later reads at this index return
					// the same object.
					val = mChaptersImpl[idx] = new ChapterImpl(mChaptersLog[idx], mSurveyImpl, mParentImpl);
				}
				return val;
			}
		}

		/// <summary>
		/// Returns null when no direct sub-chapter has that ID.
		/// </summary>
		public IChapter GetByID(int inID)
		{
			IChapter retVal = null;
			// The loop stops at the first match, so a duplicate ID resolves to the lowest index.
			for (int i = 0; retVal == null && i < mChaptersLog.Count; i++)
			{
				if (mChaptersLog[i].ID == inID)
				{
					retVal = this[i];
				}
			}
			return retVal;
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			get { return mChaptersLog.Count; }
		}

		public void CopyTo(Array array, int index)
		{
			// Copying goes through the indexer, so it fills the whole cache along the way.
			for (int i = 0; i < Count; i++)
			{
				array.SetValue(this[i], index + i);
			}
		}

		public object SyncRoot
		{
			get { return null; }
		}

		public IEnumerator GetEnumerator()
		{
			InitImpl();
			// The enumerator gets the same cache array that the indexer uses.
			return new ArrayEnum(mChaptersLog, mChaptersLog.Count, mChapterCreator, mChaptersImpl);
		}

		private void InitImpl()
		{
			if (mChaptersImpl == null)
			{
				mChaptersImpl = new ChapterImpl[mChaptersLog.Count];
			}
		}
	}
}
