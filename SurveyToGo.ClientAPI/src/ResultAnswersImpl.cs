/*
 * Wraps a result's subject answers, keeping only answers with a nonzero question ID that the
 * result's survey can resolve to a question index. The lookups by question ID, question index, or
 * ID plus iteration scan the list in order and return the first match, or null when none matches.
 * AddResult appends to the same list that the indexer, Count and the enumerator read.
 */
using System;
using System.Collections;
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientAPI
{
	internal class ResultAnswersImpl : IResultAnswers
	{
		private ResultImpl mResultImpl;
		private System.Collections.Generic.List<ResultAnswerImpl> mAnswers;

		// constructor does initial population
		public ResultAnswersImpl(SubjectAnswers inAnswers, ResultImpl inResult)
		{
			mResultImpl = inResult;
			mAnswers = new System.Collections.Generic.List<ResultAnswerImpl>();
			int theIdx = -1;
			foreach (SubjectAnswer a in inAnswers)
			{
				if (a.QuestionID != 0)
				{	
					// Answers that are skipped leave no gap, so list positions can differ from
					// positions in the input.
					theIdx = mResultImpl.Survey.Questions.GetIdxByID(a.QuestionID);
					if (theIdx != -1)
					{
						mAnswers.Add(new ResultAnswerImpl(mResultImpl, a, theIdx, a.QuestionID));
					}
				}
			}
		}

		/// <summary>
		/// An out-of-range idx throws from the list, unlike the GetBy lookups, which return null.
		/// </summary>
		public IResultAnswer this [int idx]
		{
			get
			{
				return mAnswers[idx];
			}
		}

		internal ResultAnswerImpl GetByIdx(int idx)
		{
			return mAnswers[idx];
		}

		public IResultAnswer GetByQuestionID(Int32 inQuestionID)
		{
			IResultAnswer retVal = null;
			// The null test ends the scan at the first match, so later duplicates are never
			// returned.
			for (int i = 0; i < mAnswers.Count && retVal == null; i++)
			{
				if (mAnswers[i].QuestionID == inQuestionID)
				{
					retVal = mAnswers[i];
				}
			}
			return retVal;
		}

		public IResultAnswer GetByQuestionIdx(Int32 inIdx)
		{
			IResultAnswer retVal = null;
			for (int i = 0; i < mAnswers.Count && retVal == null; i++)
			{
				if (mAnswers[i].Question.Index == inIdx)
				{
					retVal = mAnswers[i];
				}
			}
			return retVal;
		}

		public IResultAnswer GetByQuestionIDAndIterationId(Int32 inId, Int32 inIterationId)
		{
			IResultAnswer retVal = null;
			for (int i = 0; i < mAnswers.Count && retVal == null; i++)
			{
				if (mAnswers[i].QuestionID == inId && mAnswers[i].IterationId == inIterationId)
				{
					retVal = mAnswers[i];
				}
			}
			return retVal;
		}

		internal void AddResult(IResultAnswer inResultAnswer)
		{
			// The cast throws if the answer is not a ResultAnswerImpl.
			mAnswers.Add((ResultAnswerImpl) inResultAnswer);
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
				return mAnswers.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
            throw new SurveyToGo.ClientInterface.Misc.STGAPINotImplException();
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

		public System.Collections.IEnumerator GetEnumerator()
		{
			return new ArrayEnum(mAnswers);
		}

		#endregion
	}
}
