using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Resources;

using SurveyToGo.Logic;

#if PPC
using ControlLib.Pocket;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ClientCommon;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.Pocket.ExtraTools.General.Tracing;
#else
using System.Windows.Forms;
#endif


namespace SurveyToGo.QuestionsGUI
{
    public interface IQuestionContainer
    {
        System.Windows.Forms.Control ContainerControl { get; }

        int GetMaxHeight();
    }
}
