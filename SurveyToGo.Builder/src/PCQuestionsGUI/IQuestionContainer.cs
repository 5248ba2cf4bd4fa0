/*
 * Contract for a host that supplies its control and a maximum height.
 */
using System.Windows.Forms;

namespace SurveyToGo.PCQuestionsGUI
{
    public interface IQuestionContainer
    {
        int GetMaxHeight();
        Control ContainerControl{get;}
    }
}
