/*
 * Prints a stopper question with the inherited counters layout, where each topic gets a blank
 * underline; only the instruction changes, asking for a measured result.
 */
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
    public class PrintableStoppers : PrintableCounters
    {
        public PrintableStoppers(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion,  inIterationID)
        {
            InstructionText = (EffectiveRTL) ? "עבור כל סעיף, יש לרשום את תוצאת המדידה." :
        "For each topic, please write the measuring result";
        }
    }
}
