/*
 * Pairs a question with an iteration ID. Because this is a struct, each copy duplicates the pair
 * but still refers to the same IQuestion object.
 */
using SurveyToGo.ClientInterface.Surveys;


namespace SurveyToGo.ClientInterface.Results
{
    public struct QuestionIterationInfo
    {
            public IQuestion Question;
            public int IterationID;

            /// <summary>
            /// Sets both fields, whereas the default struct value leaves Question null and
            /// IterationID at zero.
            /// </summary>
            public QuestionIterationInfo(IQuestion inQuestion, int inIterationId)
            {
                Question = inQuestion;
                IterationID = inIterationId;
            }
    }
}
