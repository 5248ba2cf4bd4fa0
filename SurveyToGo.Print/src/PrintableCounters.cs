/*
 * Prints a question as a list of active topics, each followed by a blank underline where a result
 * is written by hand. GetAnswerPartHeight reserves space using the same per-topic steps that
 * RenderAnswers takes: topic text, a gap, the underline, then a larger gap. Right-to-left surveys
 * get the right-to-left instruction text.
 */
using SurveyToGo.Logic;
using System.Drawing;

namespace SurveyToGo.Print
{
    public class PrintableCounters : PrintableQuestion
    {
        public PrintableCounters(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
        {
            
            InstructionText = (EffectiveRTL) ? "עבור כל סעיף, יש לרשום את תוצאת הספירה." : 
        "For each topic, please write the counting result";

        }

        /// <summary>
        /// Sums, over active topics only, the wrapped text height at the given width plus a fixed
        /// share of line heights; inMaxHeight and ioChopped are not used, so the list is never
        /// split.
        /// </summary>
        protected override int GetAnswerPartHeight(Graphics inGraphics, int inWidth, int inMaxHeight, ref bool ioChopped)
        {
            int lowerUpperLinesHeight = GetLineHeight(inGraphics, true);
            int totalHeight = 0;

            foreach(Topic t in Topics)
            {
                if(t.IsActive)
                {
                    totalHeight += (int)inGraphics.MeasureString(t.TranslatedText, AnswerTextFont, inWidth, sStringFormat).Height;
                    // Two and a half line heights per topic: half a line before the underline and
                    // two more after it. These mirror RenderAnswers' one half-line step and its
                    // four half-line step. For example, a line height of 20 adds the text height
                    // plus 50.
                    totalHeight += lowerUpperLinesHeight * 5 / 2;
                }
            }

            // Drops one line height of trailing space after the last topic. With no active topics,
            // this makes the result minus one line height.
            totalHeight -= lowerUpperLinesHeight;

            return totalHeight;
        }

        protected override void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
        {
          
          int topicTextHeight = 0;
          //Render title
            foreach(Topic t in Topics)
            {
                if(t.IsActive)
                {
                    // Draws into the whole remaining bounds, then measures at the same width to
                    // learn how far the wrapped text reaches.
                    inGraphics.DrawString(t.TranslatedText, AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
                    topicTextHeight = (int)inGraphics.MeasureString(t.TranslatedText, AnswerTextFont, inBounds.Width, sStringFormat).Height;
                    // Half the line height is the step unit: one unit between text and underline,
                    // four units between underline and the next topic.
                    int lowerUpperLinesHeight = GetLineHeight(inGraphics, true) / 2;
                    inBounds.Y += topicTextHeight + lowerUpperLinesHeight;
                    inBounds.Height -= topicTextHeight + lowerUpperLinesHeight;
                    inGraphics.DrawString("___________", AnswerTextFont, Brushes.Black, inBounds, sStringFormat);

                    // Four half-line steps leave room below the underline before the next topic;
                    // Height shrinks with Y so the bounds keep their bottom edge.
                    inBounds.Y += 4 * lowerUpperLinesHeight;
                    inBounds.Height -= 4 *lowerUpperLinesHeight;
                }
            }            
        }
    }
}
