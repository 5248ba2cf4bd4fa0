/*
 * Prints a question that has no answer area: an empty instruction, zero answer height, and an
 * answer render that draws nothing and only sets HasMorePages to false.
 */
using System;
using SurveyToGo.Logic;
using System.Drawing;

namespace SurveyToGo.Print
{
    public class PrintableNoQuestion : PrintableQuestion
    {
        public PrintableNoQuestion(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
        {
            InstructionText = String.Empty;
        }


        protected override int GetAnswerPartHeight(Graphics inGraphics, int inWidth, int inMaxHeight, ref bool ioChopped)
        {
            return 0;
        }

        protected override void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
        {
            HasMorePages = false;
        }
    }
}
