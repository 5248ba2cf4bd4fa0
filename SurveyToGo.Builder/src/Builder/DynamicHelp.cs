/*
 * Returns placeholder help: every question type gets the same not-supported message.
 */
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.Builder
{
    public class DynamicHelp
    {
        public DynamicHelp()
		{
		}

        public string QuestionTypeHelp(eQuestionType inQuestionType) 
        {
            return "Dynamic Help is not yet supported.";
        }
    }
}
