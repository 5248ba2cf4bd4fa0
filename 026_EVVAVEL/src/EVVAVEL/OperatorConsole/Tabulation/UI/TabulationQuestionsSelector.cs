using System.Windows.Forms;
using STGInterfaces = SurveyToGo.ClientInterface.Surveys;
using STGEnum = SurveyToGo.ClientInterface.Surveys.Questions.Enums;
using PocketUL = UserLogicInt.Pocket;
using Conditions = UserLogicInt.Pocket.Conditions;
using OpConsoleQuestions = EVVAVEL.OperatorConsole.Rules.Question;
using STGUtility = SurveyToGo.SharedSource.Utility;


namespace EVVAVEL.OperatorConsole.Tabulation.UI
{
    /// <summary>
    /// Handler signature for selection changes raised by TabulationQuestionsSelector.
    /// </summary>
    public delegate void SelectedIndexChangedDelegate(object sender, TabulationQuestionsSelector.SelectedIndexArgs e);
}
