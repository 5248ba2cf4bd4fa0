/*
 * Declares the handler signature for selection changes, carrying
 * TabulationQuestionsSelector.SelectedIndexArgs.
 */
using System.Windows.Forms;
using STGInterfaces = SurveyToGo.ClientInterface.Surveys;


namespace EVVAVEL.OperatorConsole.Tabulation.UI
{
    public delegate void SelectedIndexChangedDelegate(object sender, TabulationQuestionsSelector.SelectedIndexArgs e);
}
