/*
 * Empty class with only a parameterless constructor; it holds no data.
 */
using SG = SurveyToGo.Logic;

namespace SurveyToGo.ExecuteEngines
{
    public class QuestionData
    {
        public QuestionData()
        { }
    }
}
