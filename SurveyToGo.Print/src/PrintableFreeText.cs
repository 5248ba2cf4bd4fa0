/*
 * Prints a free-text question as four ruled lines under its instruction. The height reported to
 * the base layout and the drawing both count lines at the question-font line height.
 */
using System.Drawing;
using System.Drawing.Printing;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintableFreeText : PrintableQuestion
	{
		public PrintableFreeText(Question inBaseQuestion, int inIterationID)
			: base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
		{
			InstructionText = "Plase use lines to fill up a free-text answer";
			if (EffectiveRTL) 
			{
				InstructionText = "השתמש/י בקווים כדי למלא תשובה חופשית";
			}
		}

		protected override int GetAnswerPartHeight(Graphics inGraphics, int inWidth, int inMaxHeight, ref bool ioChopped)
		{
			int lineCount = 4;
			// One line beyond the four drawn lines is reserved, because drawing starts one line
			// below the top. With a line height of 20 the lines fall at 20 to 80 and 100 is
			// reported.
			return (lineCount + 1) * GetLineHeight(inGraphics, false);
		}
		
		protected override void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
		{
			int lineCount = 4;
			int lineHeight = GetLineHeight(inGraphics, false);
			Point start = new Point(inBounds.X, inBounds.Y);
			Point end = new Point(inBounds.Right, inBounds.Y);
			for(int i = 0; i < lineCount; i++)
			{
				start.Y += lineHeight;
				end.Y += lineHeight;
				inGraphics.DrawLine(sPenBlack, start, end);
			}
		}
	}
}
