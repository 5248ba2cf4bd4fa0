/*
 * A Windows Forms panel subclass that adds no behaviour of its own.
 */
using System.Windows.Forms;

namespace SurveyToGo.QuestionsGUI
{
    public class DisposablePanel : Panel
    {
        #region frivolous code
        public DisposablePanel()
        {
        }
        #endregion
    }
}
