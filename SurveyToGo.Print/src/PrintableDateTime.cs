/*
 * Prints a date-time question with the layout inherited from PrintableNumeric, setting the
 * instruction text to an empty string after the base constructor runs.
 */
using System;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
    public class PrintableDateTime : PrintableNumeric
    {

        public PrintableDateTime(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion, inIterationID)
        {
            InstructionText = String.Empty;
        }

    }
}
