/*
 * Part kinds for an editable list view: text, list or integer.
 */
using System.Windows.Forms;

namespace SurveyToGo.ControlLib
{
    public enum eEditableListViewPartType
    {
        Text,
        List,
        Integer
    }
}
