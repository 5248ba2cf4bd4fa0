/*
 * Carries the jump destinations offered as options: question indices, chapter IDs and other jump
 * results.
 */
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Impl
{
    public class DestinationOptionsImpl : IDestinationOptions
    {
        int[] mQuestions;
        int[] mChapters;
        eJumpQuestionResult[] mOthers;
        /// <summary>
        /// The arrays are stored by reference without copying or null checks, so later changes by
        /// the caller show through the getters.
        /// </summary>
        public DestinationOptionsImpl(int[] inQuestions, int[] inChapters, eJumpQuestionResult[] inOthers)
        {
            mQuestions = inQuestions;
            mChapters = inChapters;
            mOthers = inOthers;
        }

        public int[] QuestionIndices { get { return mQuestions; } }
        public int[] ChapterIDs { get { return mChapters; } }
        public eJumpQuestionResult[] OtherOptions { get { return mOthers; } }
    }
}
