/*
 * Presents a logic-layer question list through the IQuestions interface. It builds a QuestionImpl
 * wrapper for a position only when that position is first reached, and keeps it in a cache array
 * for later calls. Lookups by index, ID or code name lead back to the int indexer's positions.
 * Enumeration is handed the same list, cache array and creator.
 */
using System;
using System.Collections;
using SurveyToGo.Logic;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Misc;

namespace SurveyToGo.ClientAPI
{
    internal class QuestionsImpl : IQuestions
    {
        private SurveyToGo.Logic.Questions mQuestionsLog;
        /// <summary>
        /// Cache parallel to mQuestionsLog, one slot per position. It stays null until the first
        /// lookup, indexer call or enumeration, and is then sized to the list's count at that
        /// moment.
        /// </summary>
        private QuestionImpl[] mQuestionsImpl;
        private SurveyImpl mSurveyImpl;
        /// <summary>
        /// Built once from the same survey and chapter as the wrappers, and used only by the
        /// enumerator.
        /// </summary>
        private QuestionCreator mQuestionCreator;
        /// <summary>
        /// Null when the two-argument constructor is used.
        /// </summary>
        private ChapterImpl mChapterImpl;

        public QuestionsImpl(SurveyToGo.Logic.Questions inQuestions, SurveyImpl inSurvey) : this(inQuestions, inSurvey, null)
        {
        }

        public QuestionsImpl(SurveyToGo.Logic.Questions inQuestions, SurveyImpl inSurvey, ChapterImpl inChapter)
        {
            mSurveyImpl = inSurvey;
            mQuestionsLog = inQuestions;
            mChapterImpl = inChapter;

            mQuestionCreator = new QuestionCreator(mSurveyImpl, mChapterImpl);
        }

        #region IQuestions Members

        /// <summary>
        /// Returns the matching wrapper's Index value, not the loop position, or -1. The loop
        /// condition stops at the first match. Every position it scans gets a cached wrapper, so a
        /// miss fills the whole cache.
        /// </summary>
        public int GetIdxByIndex(int inIndex)
        {
            QuestionImpl iQuestion;
            int outIndex = -1;
            int count = mQuestionsLog.Count;
            if (mQuestionsImpl == null)
            {
                mQuestionsImpl = new QuestionImpl[mQuestionsLog.Count];
            }
            for (int i = 0; (outIndex == -1 && i < count); i++)
            {
                iQuestion = mQuestionsImpl[i];
                if (iQuestion == null)
                {
                    iQuestion = mQuestionsImpl[i] = new QuestionImpl(mQuestionsLog[i], mSurveyImpl, mChapterImpl);
                }
                if (iQuestion.Index == inIndex)
                {
                    outIndex = iQuestion.Index;
                }
            }
            return outIndex;
        }

        /// <summary>
        /// Same scan as GetIdxByIndex but matched on ID. For example, if the wrapper at position 3
        /// has ID 42 and Index 7, GetIdxByID(42) returns 7.
        /// </summary>
        public int GetIdxByID(int inID)
        {
            QuestionImpl iQuestion;
            int outIndex = -1;
            int count = mQuestionsLog.Count;
            if (mQuestionsImpl == null)
            {
                mQuestionsImpl = new QuestionImpl[mQuestionsLog.Count];
            }
            for (int i = 0; (outIndex == -1 && i < count); i++)
            {
                iQuestion = mQuestionsImpl[i];
                if (iQuestion == null)
                {
                    iQuestion = mQuestionsImpl[i] = new QuestionImpl(mQuestionsLog[i], mSurveyImpl, mChapterImpl);
                }
                if (iQuestion.ID == inID)
                {
                    outIndex = iQuestion.Index;
                }
            }
            return outIndex;
        }

        /// <summary>
        /// The position of the first question whose code name (its variable name) is inCodeName,
        /// for use with the int indexer; -1 when none has it.
        /// </summary>
        public int GetIdxByCodeName(string inCodeName)
        {
            // Compares against the logic objects directly, so a lookup by code name creates no
            // wrappers.
            for (int i = 0; i < mQuestionsLog.Count; i++)
            {
                if (mQuestionsLog[i].VariableName == inCodeName)
                {
                    return i;
                }
            }
            return -1;
        }

        public IQuestion this[string codeName]
        {
            get
            {
                int idx = GetIdxByCodeName(codeName);
                // Goes through the int indexer so the wrapper is cached.
                return (idx == -1) ? null : this[idx];
            }
        }

        public IQuestion this[int idx]
        {
            get 
            {
                QuestionImpl iQuestion = null;
                if (mQuestionsImpl == null)
                {
                    mQuestionsImpl = new QuestionImpl[mQuestionsLog.Count];
                }
                // idx is not range-checked here, so a value outside 0 to Count-1 throws on the
                // array access.
                if ((iQuestion = mQuestionsImpl[idx]) == null)
                {
                    iQuestion = mQuestionsImpl[idx] = new QuestionImpl(mQuestionsLog[idx], mSurveyImpl, mChapterImpl);
                }
                return iQuestion;
            }
        }

        #endregion

        #region ICollection Members

        public bool IsSynchronized
        {
            get { return false; }
        }

        public int Count
        {
            // Read live from the logic list rather than from the cache array's length.
            get { return (mQuestionsLog.Count); }
        }

        public void CopyTo(Array array, int index)
        {
            throw new STGAPINotImplException();
        }

        public object SyncRoot
        {
            get { return null; }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            if (mQuestionsImpl == null)
            {
                mQuestionsImpl = new QuestionImpl[mQuestionsLog.Count];
            }
            // Passes the shared cache array, so the enumerator is given the same wrapper slots the
            // indexer fills.
            return new ArrayEnum(mQuestionsLog, mQuestionsLog.Count, mQuestionCreator, mQuestionsImpl);
        }
        #endregion
    }
}
