/*
 * Prints a single scale question. UsingScale checks that each value from RangeMin to RangeMax gets
 * at least the height of "0000" in width. If it does, the two labels are drawn above a numbered
 * box; otherwise the answer falls back to "min - label", "max - label" and a rating underline,
 * with the instruction changed to ask for a written number. GetAnswerPartHeight,
 * RenderInstuctionsPart and RenderAnswers all make the same width test, so the height, the
 * instruction and the layout agree.
 */
using System;
using SurveyToGo.Logic;
using System.Drawing;

namespace SurveyToGo.Print
{
    public class PrintableScale: PrintableQuestion
    {
       public PrintableScale(Question inBaseQuestion, int inIterationID)
           : base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
       {

           InstructionText = "Please circle the selected rank";

           // The English default is replaced for right-to-left surveys.
           if (EffectiveRTL)
           {
               InstructionText = "הקף/י בעיגול את הדרגה הרצויה";
           }
       }

        /// <summary>
        /// When the scale does not fit, the instruction becomes a request for a written number. The
        /// new text is stored in InstructionText, so it stays for later calls.
        /// </summary>
        protected override int RenderInstuctionsPart(Graphics inGraphics, Rectangle inBounds)
        {
            if (!UsingScale(inGraphics, inBounds.Width) )
            {
                InstructionText = "Please write down a number in the range, representing the rank";

                if (EffectiveRTL)
                {
                    InstructionText = "רשום/רשמי מספר בטווח המציין את הדרגה הרצויה";
                }
            }
            inGraphics.DrawString(InstructionText, InstructionsTextFont, Brushes.Red, inBounds, sStringFormat);

            return GetInstuctionsPartHeight(inGraphics, inBounds.Width);
        }

        protected override int GetAnswerPartHeight(Graphics inGraphics, int inWidth, int inMaxHeight, ref bool ioChopped)
        {
            if (!UsingScale(inGraphics, inWidth))
            {
                return NoScaleHeight(inGraphics, inWidth);
            }

            return WithScaleHeight(inGraphics, inWidth);
        }

        /// <summary>
        /// Integer division per value, compared with the measured height of "0000". Example: width
        /// 600 with range 1..10 gives 60 per value, which passes a threshold of 14. Range 0..100
        /// gives 600 / 101 = 5, which fails.
        /// </summary>
        protected bool UsingScale(Graphics inGraphics, int inWidth)
        {
            //Because in SurveyBuilder ranges are validated - the max in our case will be 4 digit number
            int exampleOfMaxWidth = (int)inGraphics.MeasureString("0000", AnswerTextFont).Height;

            return (inWidth / (base.RangeMax - base.RangeMin + 1) >= exampleOfMaxWidth);
        }

        /// <summary>
        /// Height of the written layout: first label, half a line, second label, half a line, and
        /// one line for the rating. Labels of 15 and 30 with a line of 20 give 15 + 10 + 30 + 10 +
        /// 20 = 85.
        /// </summary>
        protected int NoScaleHeight(Graphics inGraphics, int inWidth)
        {
            //Because in SurveyBuilder ranges are validated - the max in our case will be 4 digit number
            int exampleOfMaxWidth = (int)inGraphics.MeasureString("0000", AnswerTextFont).Width;

            int totalHeight = 0;

            int upperTextHeight = (int)inGraphics.MeasureString(mLowerText, AnswerTextFont, inWidth - exampleOfMaxWidth, sStringFormat).Height;
            int lowerTextHeight = (int)inGraphics.MeasureString(mUpperText, AnswerTextFont, inWidth - exampleOfMaxWidth, sStringFormat).Height;

            totalHeight += upperTextHeight;
            totalHeight += GetLineHeight(inGraphics, true) / 2;
            totalHeight += lowerTextHeight;
            totalHeight += GetLineHeight(inGraphics, true) / 2;
            totalHeight += GetLineHeight(inGraphics, true);
            return totalHeight;
        }

        /// <summary>
        /// Scale height is the taller label, each label wrapped to a third of the width, plus one
        /// GetLineHeight(false) box.
        /// </summary>
        protected int WithScaleHeight(Graphics inGraphics, int inWidth)
        {
            // a third of the allocated sub part for available text
            int sliceWidth = inWidth / 3;

            int totalHeight = 0;
            int lineHeight = GetLineHeight(inGraphics, false);
            int upperTextHeight = (int)inGraphics.MeasureString(mLowerText, AnswerTextFont, sliceWidth, sStringFormat).Height;
            int lowerTextHeight = (int)inGraphics.MeasureString(mUpperText, AnswerTextFont, sliceWidth, sStringFormat).Height;

            totalHeight += Math.Max(upperTextHeight, lowerTextHeight);
            totalHeight += lineHeight;
            return totalHeight;
        }

        /// <summary>
        /// Repeats the UsingScale test inline, so it picks the same layout that GetAnswerPartHeight
        /// measured.
        /// </summary>
        protected override void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
        {
            //Because in SurveyBuilder ranges are validated - the max in our case will be 4 digit number
            int exampleOfMaxWidth = (int)inGraphics.MeasureString("0000", AnswerTextFont).Height;
            if (inBounds.Width / (base.RangeMax - base.RangeMin + 1) < exampleOfMaxWidth)
            {
                NoScaleRender(inGraphics, inBounds);
                return;
            }

            WithScaleRender(inGraphics, inBounds);
        }

        /// <summary>
        /// Draws the minimum and maximum each with a " - " prefix and its label in a column
        /// narrowed by the number allowance, then the rating line. Only left-to-right surveys shift
        /// the label column past the numbers.
        /// </summary>
        protected void NoScaleRender(Graphics inGraphics, Rectangle inBounds)
        {
            //Because in SurveyBuilder ranges are validated - the max in our case will be 4 digit number
            int exampleOfMaxWidth = (int)inGraphics.MeasureString("0000 - ", AnswerTextFont).Width;

            int totalHeight = 0;

            int upperTextHeight = (int)inGraphics.MeasureString(mLowerText, AnswerTextFont, inBounds.Width - exampleOfMaxWidth, sStringFormat).Height;
            int lowerTextHeight = (int)inGraphics.MeasureString(mUpperText, AnswerTextFont, inBounds.Width - exampleOfMaxWidth, sStringFormat).Height;

            Rectangle textBounds = new Rectangle(inBounds.Location, inBounds.Size);
            textBounds.Width -= exampleOfMaxWidth;

            if (!EffectiveRTL)
            {
                textBounds.X += exampleOfMaxWidth;
            }

            // The prefix goes into the full bounds, while the label goes into the narrowed column
            // beside it.
            inGraphics.DrawString(string.Format("{0} - ", RangeMin), AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
            inGraphics.DrawString(mLowerText, AnswerTextFont, Brushes.Black, textBounds, sStringFormat);

            totalHeight += upperTextHeight;
            totalHeight += GetLineHeight(inGraphics, true) / 2;

            inBounds.Y += totalHeight;
            inBounds.Height -= totalHeight;

            textBounds.Y += totalHeight;
            textBounds.Height -= totalHeight;

            inGraphics.DrawString(string.Format("{0} - ", RangeMax), AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
            inGraphics.DrawString(mUpperText, AnswerTextFont, Brushes.Black, textBounds, sStringFormat);
        

            // The second advance restarts from the second label's height, so the rating line comes
            // half a line below it.
            totalHeight = lowerTextHeight;
            totalHeight += GetLineHeight(inGraphics, true) / 2;

            inBounds.Y += totalHeight;
            inBounds.Height -= totalHeight;

            string yourRating;
            if (EffectiveRTL)
            {
                yourRating = "הדירוג שלך:  ___________";
            }
            else
            {
                yourRating = "Your rating:  ___________";
            }
            
            inGraphics.DrawString(yourRating, AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
        }

        /// <summary>
        /// Draws the labels over the left and right thirds just above the scale, then the outlined
        /// box with one centered cell per value from RangeMin to RangeMax.
        /// </summary>
        protected void WithScaleRender(Graphics inGraphics, Rectangle inBounds)
        {
            // a third of the allocated sub part for available text
            int sliceWidth = inBounds.Width / 3;

            int totalHeight = 0;
            int lineHeight = GetLineHeight(inGraphics, false);
            int upperTextHeight = (int)inGraphics.MeasureString(mLowerText, AnswerTextFont, sliceWidth, sStringFormat).Height;
            int lowerTextHeight = (int)inGraphics.MeasureString(mUpperText, AnswerTextFont, sliceWidth, sStringFormat).Height;

            totalHeight += Math.Max(upperTextHeight, lowerTextHeight);

            inBounds.Y += totalHeight;
            inBounds.Height -= totalHeight;

            // Titles rendering bounds
            Rectangle titleBounds = new Rectangle(inBounds.Location, inBounds.Size);
            titleBounds.Width = sliceWidth;
            // move text up a bit
            titleBounds.Y -= upperTextHeight;
            // Raising the top by the label height while growing the height keeps the label's
            // bottom at the scale's top.
            titleBounds.Height += upperTextHeight;

            // Titles rendering details
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            inGraphics.DrawString(mLowerText, AnswerTextFont, Brushes.Black, titleBounds, stringFormat);

            // bounds adjustment to put the line in the middle
            titleBounds.Y += upperTextHeight;
            titleBounds.Height -= upperTextHeight;

            // move the upper text up
            titleBounds.Y -= lowerTextHeight;
            // Lifts the slice by the upper label's height, so that label also ends at the scale's
            // top.
            titleBounds.Height += lowerTextHeight;

            // Moves to the right third; Far alignment places the upper label at the right edge.
            titleBounds.X += 2 * inBounds.Width / 3;


            stringFormat.Alignment = StringAlignment.Far;
            inGraphics.DrawString(mUpperText, AnswerTextFont, Brushes.Black, titleBounds, stringFormat);

            // a single line bounds
            Rectangle wholeLineBounds= new Rectangle(inBounds.Location, inBounds.Size);
            wholeLineBounds.Height = lineHeight;
            inGraphics.DrawRectangle(sPenGray, wholeLineBounds);

            //Make bounds smaller - it will help to split a line into pieces
            wholeLineBounds.Height = GetLineHeight(inGraphics, true);
            // Centers the GetLineHeight(true) tall cells inside the GetLineHeight(false) tall box.
            wholeLineBounds.Y = wholeLineBounds.Y + lineHeight / 2 - wholeLineBounds.Height / 2;
            // Integer division, so any remainder of the width is left empty after the last cell.
            wholeLineBounds.Width = inBounds.Width / (int)(RangeMax - RangeMin + 1);

            stringFormat.Alignment = StringAlignment.Center;
            for (int i = (int)RangeMin; i <= RangeMax; i++)
            {
                inGraphics.DrawString(i.ToString(), AnswerTextFont, Brushes.Blue, wholeLineBounds, stringFormat);

                //Dont draw last vertical line
                if (i < RangeMax)
                {
                    // No divider after the last value, because the box outline closes the row.
                    inGraphics.DrawLine(sPenGray, wholeLineBounds.Right, wholeLineBounds.Top, wholeLineBounds.Right, wholeLineBounds.Bottom);
                }

                wholeLineBounds.X += wholeLineBounds.Width;
            }
        }
    }
}
