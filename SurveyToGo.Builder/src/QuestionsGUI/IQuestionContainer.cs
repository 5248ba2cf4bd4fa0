/*
 * Contract for a container that exposes its control and a height limit.
 */
using System.Windows.Forms;

namespace SurveyToGo.QuestionsGUI
{
    public interface IQuestionContainer
    {
        int GetMaxHeight();
        Control ContainerControl{get;}
    }
}
