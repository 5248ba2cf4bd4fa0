/*
 * Names two label messages, for when no user group or no subject store is shown.
 */
using System.Windows.Forms;

using SurveyToGo.ClientInterface;
using STGInterfaces = SurveyToGo.ClientInterface.Surveys;
using ViewItems = EVVAVEL.OperatorConsole.ViewItems;

namespace EVVAVEL.OperatorConsole.UI.UserCtrls
{
    public enum eLabelMessageType { NoUserGroupShown, NoSubjectStoreShown }
}
