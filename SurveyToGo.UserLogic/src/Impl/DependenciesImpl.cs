/*
 * Carries a pair of dependency lists, question indices and chapter IDs, storing the given arrays
 * by reference and returning them as passed, even null.
 */
using SurveyToGo.UserLogic.Interfaces;

namespace SurveyToGo.UserLogic.Impl
{
    public class DependenciesImpl : IDependencies
    {
        int[] mQuestions;
        int[] mChapters;

        public DependenciesImpl(int[] inQuestions, int[] inChapters)
        {
            mQuestions = inQuestions;
            mChapters = inChapters;
        }

        public int[] QuestionIndices { get { return mQuestions; } }
        public int[] ChapterIDs { get { return mChapters; } }
    }
}
