/*
 * Prints a multi-numeric question with the inherited counters layout of topics and blank
 * underlines. The instruction states the allowed range.
 */
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
    public class PrintableMuliNumeric: PrintableCounters
    {
        public PrintableMuliNumeric(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion,  inIterationID)
        {
            string inst = (EffectiveRTL) ? "עבור כל סעיף, על המספר להיות בטווח בין {0} - {1}" : 
        "For each topic, The number should be in the range of {0} and {1}";
            // {0} and {1} take RangeMin and RangeMax; for example, 1 and 10 give "range of 1 and
            // 10".
            InstructionText=string.Format(inst, RangeMin, RangeMax);
        }
    }
}
