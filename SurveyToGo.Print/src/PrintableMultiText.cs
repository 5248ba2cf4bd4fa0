/*
 * Prints each active topic's text followed by two ruled lines. GetAnswerPartHeight predicts the
 * space from the topic text height, two line heights and a gap between topics. RenderAnswers walks
 * the same active topics, drawing each one and moving the bounds down after it.
 */
using System.Drawing;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintableMultiText : PrintableQuestion
	{
		public PrintableMultiText(Question inBaseQuestion, int inIterationID)
			:base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
		{
			InstructionText = EffectiveRTL ? "עבור כל סעיף, השתמש/י בקווים כדי למלא תשובה חופשית" : "For each topic, Plase use lines to fill up a text answer";
		}


		protected override int GetAnswerPartHeight(Graphics inGraphics, int inWidth, int inMaxHeight, ref bool ioChopped)
		{
			int gapInTopic = (int)(GetLineHeight(inGraphics, true) * 2.5);
			int linesHeight = 2 * GetLineHeight(inGraphics, false);
			int height = 0;
			foreach(Topic topic in Topics)
			{
				if (topic.IsActive)
				{			
					height += (int)inGraphics.MeasureString(topic.TranslatedText, AnswerTextFont, inWidth, sStringFormat).Height;
					height += linesHeight;
					height += gapInTopic;
				}
			}
			// Removes the gap counted after the last active topic, so three active topics are
			// separated by two gaps.
			height -= gapInTopic;
			return height;
		}

		protected override void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
		{
			int height = 0;			
			// Half a small line after the topic text plus the gap below it (four halves) add up to
			// the 2.5 small lines per topic used by GetAnswerPartHeight. This keeps drawing and
			// the estimate in step, up to integer rounding.
			int gapInQuestion = GetLineHeight(inGraphics, true) / 2;
			int gapInTopic = gapInQuestion * 4;
			int lineHeight = GetLineHeight(inGraphics, false);
			Point start = new Point();
			Point end = new Point();
			foreach(Topic topic in Topics)
			{
				if (topic.IsActive)
				{			
					inGraphics.DrawString(topic.TranslatedText, AnswerTextFont, Brushes.Black, inBounds, sStringFormat);

					height = (int)inGraphics.MeasureString(topic.TranslatedText, AnswerTextFont, inBounds.Width,sStringFormat).Height;
					inBounds.Y += height + gapInQuestion;
					inBounds.Height -= height + gapInQuestion;

					for(int i=0; i<2; i++)
					{
						inBounds.Y += lineHeight;
						start.X = inBounds.X;
						end.Y = start.Y = inBounds.Y;
						end.X = inBounds.Right;
						inGraphics.DrawLine(sPenBlack, start, end);
					}
					inBounds.Y += gapInTopic;
					inBounds.Height -= gapInTopic;
				}
			}
		}
	}
}
