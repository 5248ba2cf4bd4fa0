/*
 * Declares a Windows Forms panel subclass that adds no members of its own.
 */
using System.Windows.Forms;

namespace SurveyToGo.PCQuestionsGUI
{
    public class DisposablePanel : Panel
    {
    }
}
