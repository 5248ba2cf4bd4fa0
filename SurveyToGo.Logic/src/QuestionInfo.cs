/*
 * Pairs a question with a chapter and an iteration number, held in public fields that the
 * constructor fills.
 */
namespace SurveyToGo.Logic
{
    public class QuestionInfo
    {
        public Question Question;
        public Chapter Chapter;
        public int Iteration;

        public QuestionInfo(Question inQuestion, Chapter inChapter, int inIteration)
        {
            Question = inQuestion;
            Chapter = inChapter;
            Iteration = inIteration;
        }
    }
}
