/*
 * Prints a numeric question as one short answer line, with a range instruction formatted from
 * RangeMin and RangeMax. The reported answer height is one question-font line.
 */
using System;
using System.Drawing;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintableNumeric : PrintableQuestion
	{
		protected int mLineWidth = 100;
		public PrintableNumeric(Question inBaseQuestion, int inIterationID)
			:base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
		{
			string baseInstruction = "The number should be in the range of {0} and {1}";
			if (EffectiveRTL) 
			{
				baseInstruction = "על המספר להיות בטווח בין {0} - {1}";
			}
			InstructionText = String.Format(baseInstruction, RangeMin, RangeMax);
		}

		protected override int GetAnswerPartHeight(Graphics inGraphics, int inWidth, int inMaxHeight, ref bool ioChopped)
		{
			return GetLineHeight(inGraphics, false);
		}
		
		protected override void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
		{
			Point start;
			Point end;
			// The 100-wide line sits one line height down. It is anchored at the right edge for
			// right-to-left questions and at the left edge otherwise.
			if (EffectiveRTL) 
			{
				end = new Point(inBounds.Right, inBounds.Y + GetLineHeight(inGraphics, false));
				start = new Point(end.X - mLineWidth, end.Y);
			}
			else
			{
				start = new Point(inBounds.X, inBounds.Y + GetLineHeight(inGraphics, false));
				end = new Point(start.X + mLineWidth, start.Y);
			}
			inGraphics.DrawLine(sPenBlack, start, end);
		}
	}
}
