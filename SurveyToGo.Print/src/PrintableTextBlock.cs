using SurveyToGo.Logic;
using System.Windows.Forms;

namespace SurveyToGo.Print
{
    /// <summary>
    /// Adds nothing of its own; all layout comes from PrintableQuestion.
    /// </summary>
    public class PrintableHTMLQuestion : PrintableQuestion
    {
        public PrintableHTMLQuestion(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
        {
            // nothing to override, atm. the other structure will take care of it.
        }
    }

    /// <summary>
    /// Adds nothing of its own; all layout comes from PrintableQuestion.
    /// </summary>
    public class PrintableTextBlock : PrintableQuestion
    {
        public PrintableTextBlock(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
        {
            // nothing to override, atm. the other structure will take care of it.
        }
    }
}
