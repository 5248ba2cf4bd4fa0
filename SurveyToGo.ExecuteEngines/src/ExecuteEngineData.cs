/*
 * Bundles the state of one execute engine run as public fields that callers read and write
 * directly: int-keyed maps for chapter random-group info, chapter intros, closers, jump targets
 * and chapter lookups, a list of selected questions, flags and counters, the navigation history
 * and the current iteration chapter.
 */
using System.Collections;
using System.Collections.Generic;
using SG = SurveyToGo.Logic;

namespace SurveyToGo.ExecuteEngines
{
    class ExecuteEngineData
    {
        public Dictionary<int, ChapterQuestionRandomGroupInfo> mChapterQuestionRandomGroupInfo;
        public Dictionary<int, int> mChapterIntros;
        public Dictionary<int, ExecuteQuestion> mChapterClosers;
        public Dictionary<int, bool> mJumpToQuestions;
        public ArrayList mSelectedQuestions;
        public Dictionary<int, bool> mJumpToChapterIds;
        public bool mIncludeExcluded;
        public int mChapterIntroIdx; //virtualize chapter intros
        public Dictionary<int, ExecuteChapter> mChapterIDsToExecuteChapters;
        public int mInternalRandomGroup;

        private NavigationData mNavigationData;
        public NavigationData NavigationData
        {
            get
            {
                return mNavigationData;
            }
            set
            {
                mNavigationData = value;
            }

        }
        public SG.Chapter mCurrIterationChapter;

        /// <summary>
        /// Pairs a chapter with its RandomizeCyclic flag.
        /// </summary>
        public class ChapterQuestionRandomGroupInfo
        {
            public bool RandomizeCyclic;
            public ExecuteChapter Chapter;
        }
    }
}
