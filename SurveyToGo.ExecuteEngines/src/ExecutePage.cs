using System.Collections.Generic;

namespace SurveyToGo.ExecuteEngines
{
    /// <summary>
    /// One page of the running survey: the questions shown together, in display order.
    /// BuildPagesArray fills it and marks how the page ends.
    /// </summary>
    public class ExecutePage
    {
        private List<ExecuteQuestion> mQuestions = new List<ExecuteQuestion>();
        private bool mEndsIterationChapter = false;
        private bool mEndsWithJumpRule = false;

        public List<ExecuteQuestion> Questions
        {
            get
            {
                return mQuestions;
            }
        }

        /// <summary>
        /// The next page starts another iteration chapter, so this page is never merged with it.
        /// </summary>
        public bool EndsIterationChapter
        {
            get
            {
                return mEndsIterationChapter;
            }
            set
            {
                mEndsIterationChapter = value;
            }
        }

        /// <summary>
        /// A question on this page has jump rules, so the page ends after it.
        /// </summary>
        public bool EndsWithJumpRule
        {
            get
            {
                return mEndsWithJumpRule;
            }
            set
            {
                mEndsWithJumpRule = value;
            }
        }
    }
}
