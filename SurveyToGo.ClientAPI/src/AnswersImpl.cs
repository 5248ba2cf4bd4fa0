/*
 * Exposes a question's logic-layer answers through the client interface as AnswerImpl wrappers,
 * each made only when first asked for. AnswersImpl takes count and lookups from the logic-layer
 * Answers collection. Its indexer fills a cache array that is allocated on first use. Enumeration
 * hands that same array, with an AnswerCreator, to ArrayEnum. AnswerCreator builds a wrapper for
 * the same question from a logic-layer answer. Each AnswerImpl forwards its properties to its
 * Answer, several of them under different names.
 */
using System;
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Surveys;
using IAnswer = SurveyToGo.ClientInterface.Surveys.IAnswer;

namespace SurveyToGo.ClientAPI
{
	/// <summary>
	/// Lazy wrapper over a question's logic-layer answers, caching one AnswerImpl per position.
	/// </summary>
	internal class AnswersImpl : IAnswers
	{
		private Answers			mAnswersLog;
		private AnswerImpl[]	mAnswersImpl;
		private QuestionImpl	mQuestionImpl;
		private AnswerCreator	mAnswerCreator;

		public AnswersImpl(Answers inAnswers, QuestionImpl inQuestion)
		{
			mAnswersLog		= inAnswers;
			mQuestionImpl	= inQuestion;
			mAnswerCreator	= new AnswerCreator(inQuestion);
		}

		public IAnswer this[int idx]
		{
			get
			{
				// The cache is sized from Count on first use, so an index outside 0..Count-1
				// throws from the array access.
				InitImpl();
				AnswerImpl val = mAnswersImpl[idx];
				if (val == null)
				{
					// The new wrapper stays in its slot, so later reads of the same index return
					// the same object.
					val = mAnswersImpl[idx] = new AnswerImpl(mAnswersLog[idx], mQuestionImpl);
				}
				return val;
			}
		}

		/// <summary>
		/// Returns the position of the answer with that ID in the given scale, as the logic layer
		/// finds it.
		/// </summary>
		public int FindByID(int inAnswerID, int inScaleID)
		{
			return mAnswersLog.FindByID(inAnswerID, inScaleID);
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public int Count
		{
			get { return mAnswersLog.Count; }
		}

		public void CopyTo(Array array, int index)
		{
			for (int i = 0; i < Count; i++)
			{
				// Goes through the indexer, so copying also fills the cache. The target needs
				// Count free slots starting at index.
				array.SetValue(this[i], index + i);
			}
		}

		public object SyncRoot
		{
			get { return null; }
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Runs first so ArrayEnum receives an allocated cache array rather than null.
			InitImpl();
			return new ArrayEnum(mAnswersLog, mAnswersLog.Count, mAnswerCreator, mAnswersImpl);
		}

		private void InitImpl()
		{
			if (mAnswersImpl == null)
			{
				mAnswersImpl = new AnswerImpl[mAnswersLog.Count];
			}
		}
	}

	internal class AnswerCreator : ObjectCreatorBase
	{
		private QuestionImpl mQuestionImpl;

		public AnswerCreator(QuestionImpl inQuestion)
		{
			mQuestionImpl = inQuestion;
		}

		/// <summary>
		/// inObject must be a logic-layer Answer, or the cast throws.
		/// </summary>
		public override object Create(object inObject)
		{
			return new AnswerImpl((Answer)inObject, mQuestionImpl);
		}
	}

	/// <summary>
	/// Read-only view of a logic-layer answer of a question.
	/// </summary>
	internal class AnswerImpl : IAnswer
	{
		private Answer			mAnswerLog;
		private QuestionImpl	mQuestionImpl;

		public AnswerImpl(Answer inAnswer, QuestionImpl inQuestion)
		{
			mAnswerLog		= inAnswer;
			mQuestionImpl	= inQuestion;
		}

		/// <summary>
		/// Each property reads through mAnswerLog when called, and the wrapper keeps no values of
		/// its own besides the two references.
		/// </summary>
		public IQuestion Question				{ get { return mQuestionImpl; } }
		public string Text						{ get { return mAnswerLog.Text; } }
		public string HtmlText					{ get { return mAnswerLog.HTMLText; } }
		public int Index						{ get { return mAnswerLog.Index; } }
		public int ID							{ get { return mAnswerLog.ID; } }
		public string VariableName				{ get { return mAnswerLog.VariableName; } }
		public decimal Coding					{ get { return mAnswerLog.Coding; } }
		public decimal UncheckedCoding			{ get { return mAnswerLog.CodingUnChecked; } }
		public decimal CheckedCoding			{ get { return mAnswerLog.CodingChecked; } }
		public bool IsOtherSpecify				{ get { return mAnswerLog.IsOtherSpecify; } }
		public bool IsGood						{ get { return mAnswerLog.IsGood; } }
		public bool IsGoodNotRelevant			{ get { return mAnswerLog.NotPerformance; } }
		public bool DoNotReport					{ get { return mAnswerLog.DoNotReportAnswer; } }
		public bool DoNotReportOtherSpec		{ get { return mAnswerLog.DoNotReportOtherSpec; } }
		public decimal BonusValue				{ get { return mAnswerLog.Weight; } }
		/// <summary>
		/// The stored ScoreBonus number is cast to the client enum, so a number with no named
		/// member still comes through as that number.
		/// </summary>
		public eAnswerScoreBonus BonusType		{ get { return (eAnswerScoreBonus)mAnswerLog.ScoreBonus; } }
		public decimal ScoreValue				{ get { return mAnswerLog.Score; } }
		public string ReportText				{ get { return mAnswerLog.ReportText; } }
		public string ReviewText				{ get { return mAnswerLog.ReviewText; } }
		public string ShortID					{ get { return mAnswerLog.ShortID; } }
		public int ReportIndex					{ get { return mAnswerLog.ReportIndex; } }
		public string PerfText					{ get { return mAnswerLog.PerfText; } }
		public int ReportColor					{ get { return mAnswerLog.ReportColor; } }
		public bool IsActive					{ get { return mAnswerLog.IsActive; } }
	}
}
