/*
 * Names three kinds of assigned-surveys list: user, group and client group.
 */
using System.Windows.Forms;

using ALVATRA;

namespace EVVAVEL.OperatorConsole.UI
{
    public enum eAssignedSurveysListViewType { User, Group, ClientGroup }
}
