/*
 * Question wrapper bound to one instance, which turns that instance's result data into per-subject
 * answers. This question's subject answers are loaded once from the owning collection's
 * ResultData. They are wrapped as ResultAnswerImpl objects in the same order, so index i of
 * mSubjAns and of ResultAnswers describes the same subject. GetResultAnswersByFilter loads a
 * second question's answers from the same data and merges the two lists by subject ID.
 */
using System;
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Results;

namespace SurveyToGo.ClientAPI
{
	internal class InstanceQuestionImpl : QuestionImpl, IInstanceQuestion
	{
		protected InstanceImpl mInstanceImpl;
		protected InstanceQuestionsImpl mCollection;
		protected IResultAnswer[] mResultAnswers = null;
		protected SubjectAnswers mSubjAns = null;

		/// <summary>
		/// Passes a null chapter to the base class, so Parent builds its chapter wrapper lazily on
		/// first use.
		/// </summary>
		public InstanceQuestionImpl(Question inQuestion, SurveyImpl inSurvey, InstanceImpl inInstance, InstanceQuestionsImpl inCollection) : base(inQuestion, inSurvey, null)
		{
			this.mInstanceImpl = inInstance;
			this.mCollection = inCollection;
		}

		#region IInstanceQuestion Members

		public IInstance Instance
		{
			get
			{
				return this.mInstanceImpl;
			}
		}

		/// <summary>
		/// Returns the result answers of subjects whose answer to inFilterQID matches
		/// inFilterValue. The value is an index into inFilterQID's answers that is translated to that
		/// question's answer ID first.
		/// The merge below walks both lists together, so it relies on both being in ascending
		/// subject-ID order.
		/// </summary>
		public IResultAnswer[] GetResultAnswersByFilter(int inFilterQID ,int inFilterValue)
		{
			IResultAnswer[] resultAnswers = null;

			// Reading ResultAnswers first also loads mSubjAns, which the merge loop below indexes
			// directly.
			IResultAnswer[] allAnswers = this.ResultAnswers;
			SubjectAnswers filter = new SubjectAnswers(inFilterQID, true);
			filter.LoadFromDataSet(this.mCollection.ResultData);
			int nSubjectAnswers = filter.Count;
			int nFoundCount = 0;
			int nFilterAnswerID = this.mSurveyImpl.QuestionsLog.GetQuestionByID(inFilterQID).TranslateAnswerIndexToAnswerID(inFilterValue);
			int i = 0;
			
			// Counting pass that sizes the result array. Entries whose IDAnswer lookup throws are
			// skipped.
			for(i = 0; i < nSubjectAnswers; i++)
			{
				try
				{
					if(filter[i].IDAnswer == nFilterAnswerID)
					{
						nFoundCount++;
					}
				}
				catch{}
			}

			int nAnswersCount = allAnswers.Length;
			// The size is capped at the number of result answers, so it never exceeds this
			// question's answer count.
			resultAnswers = new ResultAnswerImpl[Math.Min(nFoundCount, nAnswersCount)];

			int nResultIdx = 0;
			// Merge trace: filter subjects 1,2,4 against result subjects 2,3,4. The loop steps the
			// filter past 1 and meets 2. It then advances the result side past 2 and 3 and meets
			// 4. An answer is copied only if that filter row's answer ID equals the translated
			// one. Only the filter index moves on a subject match, so several filter rows for one
			// subject all meet the same result answer.
			for(int nSubjAnswIdx = 0, nResAnswIdx = 0; nSubjAnswIdx < nSubjectAnswers && nResAnswIdx < nAnswersCount;)
			{
				if (filter[nSubjAnswIdx].mSubjectID < this.mSubjAns[nResAnswIdx].mSubjectID)
				{
					++nSubjAnswIdx;
				}
				else if (filter[nSubjAnswIdx].mSubjectID == this.mSubjAns[nResAnswIdx].mSubjectID)
				{
					if (filter[nSubjAnswIdx].IDAnswer == nFilterAnswerID)
					{
						resultAnswers[nResultIdx++] = allAnswers[nResAnswIdx];
					}
					++nSubjAnswIdx;
				}
				else
				{
					++nResAnswIdx;
				}
			}
		
			return resultAnswers;
		}

		
		public IResultAnswer[] ResultAnswers
		{
			get
			{
				// Built once and cached. Each ResultAnswerImpl gets this question as its owner.
				if(this.mResultAnswers == null)
				{
					this.LoadSubjectAnswers();

					int count = this.mSubjAns.Count;

					this.mResultAnswers = new ResultAnswerImpl[count];
					for(int i = 0; i < count; i++)
					{
						this.mResultAnswers[i] = new ResultAnswerImpl(this.mSubjAns[i], this);
					}
				}

				return this.mResultAnswers;
			}
		}
		#endregion

		/// <summary>
		/// Loads only once. Later calls keep the first load even if the collection's ResultData
		/// changes afterwards.
		/// </summary>
		private void LoadSubjectAnswers()
		{
			if(this.mSubjAns == null)
			{
				this.mSubjAns = new SubjectAnswers(this.QuestionLog.ID, true);
				this.mSubjAns.LoadFromDataSet(this.mCollection.ResultData);
			}
		}
	}
}
