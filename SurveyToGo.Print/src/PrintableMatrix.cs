/*
 * Prints a matrix question: each active topic's text, followed by the lower and upper labels and a
 * boxed row of numbers from RangeMin to RangeMax. GetAnswerPartHeight estimates the space through
 * WithScaleHeight. RenderAnswers draws through WithScaleRender, which calls RenderScaleAndLabels
 * once per active topic and passes the bounds by reference, so each topic starts below the one
 * before it. UsingScale returns true, so the scale layout is the one chosen by both paths.
 */
using System;
using SurveyToGo.Logic;
using System.Drawing;

namespace SurveyToGo.Print
{
    public class PrintableMatrix: PrintableQuestion
    {
        public PrintableMatrix(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
        {

            // The circle-a-rank instruction matches the scale layout; right-to-left surveys get
            // the right-to-left wording.
            InstructionText = (EffectiveRTL) ?
                 "הקף/י בעיגול את הדרגה הרצויה עבור כל סעיף" :
                 "Please circle the selected rank for each topic";
        }
        /// <summary>
        /// Draws the instruction in red and returns its measured height, so the caller can place
        /// the answer part below it; the text is replaced only when UsingScale is false.
        /// </summary>
        protected override int RenderInstuctionsPart(Graphics inGraphics, Rectangle inBounds)
        {
            if (!UsingScale(inGraphics, inBounds.Width))
            {
                InstructionText = (EffectiveRTL) ?
                    "For each topic, please write down a number in the range, representing the rank" :
                    "עבור כל סעיף, יש לרשום את המספר המציין את הדרגה הרצויה, בטווח המתאים";
            }
            inGraphics.DrawString(InstructionText, InstructionsTextFont, Brushes.Red, inBounds, sStringFormat);

            // The height comes from GetInstuctionsPartHeight, because DrawString returns nothing.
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
        /// Chooses between the printed scale and the written-number layout; here it returns true
        /// for any graphics and width.
        /// </summary>
        protected bool UsingScale(Graphics inGraphics, int inWidth)
        {
            return true;
        }

        /// <summary>
        /// Height of the written-number layout: first label, half a line, second label, half a
        /// line, then one full line for the answer blank. Both labels are measured at the width
        /// left after a four-digit allowance.
        /// </summary>
        protected int NoScaleHeight(Graphics inGraphics, int inWidth)
        {
            //Because in SurveyBuilder ranges are validated - the max in our case will be 4 digit number
            int exampleOfMaxWidth = (int)inGraphics.MeasureString("0000", AnswerTextFont).Width;

            int totalHeight = 0;

            // Narrowing by the "0000" width makes the label wrap in the column beside the number
            // prefix.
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
        /// Scale-layout height. For each active topic: its wrapped text plus one and a half
        /// GetLineHeight(true), plus the taller of the two labels and one GetLineHeight(false)
        /// scale line. Example: two topics with text height 30, GetLineHeight(true) 20,
        /// GetLineHeight(false) 24, labels 15 and 25 give 2×(30+30) + 2×(25+24) = 218.
        /// </summary>
        protected int WithScaleHeight(Graphics inGraphics, int inWidth)
        {
            int topicsHeight = 0;

            foreach (Topic t in Topics)
            {
                if (t.IsActive)
                {
                    topicsHeight += (int)inGraphics.MeasureString(t.TranslatedText, AnswerTextFont, inWidth, sStringFormat).Height;
                    topicsHeight += GetLineHeight(inGraphics, true) * 3 / 2;
                }
            }

            // Each label is wrapped into one third of the width; the middle third stays empty
            // between them.
            int sliceWidth = inWidth / 3;
            int totalHeight = 0;
            int lineHeight = GetLineHeight(inGraphics, false);
            int upperTextHeight = (int)inGraphics.MeasureString(mLowerText, AnswerTextFont, sliceWidth, sStringFormat).Height;
            int lowerTextHeight = (int)inGraphics.MeasureString(mUpperText, AnswerTextFont, sliceWidth, sStringFormat).Height;

            // The labels sit side by side on the same band, so only the taller one takes vertical
            // space.
            totalHeight += Math.Max(upperTextHeight, lowerTextHeight);
            totalHeight += lineHeight;
            // The label-and-scale height is the same for every topic, so it is multiplied by the
            // active topic count before the topic texts are added.
            totalHeight *= Topics.GetActiveTopicsCount();
            totalHeight += topicsHeight;

            return totalHeight;
        }

        /// <summary>
        /// Always draws the scale layout, in line with UsingScale.
        /// </summary>
        protected override void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
        {
            WithScaleRender(inGraphics, inBounds);
        }

        /// <summary>
        /// Draws "RangeMin - " with the first label, then "RangeMax - " with the second label, then
        /// a rating line with an underline. The labels go into a text column narrowed by the number
        /// allowance; in right-to-left surveys that column is only narrowed, not shifted.
        /// </summary>
        protected void NoScaleRender(Graphics inGraphics, Rectangle inBounds)
        {
            //Because in SurveyBuilder ranges are validated - the max in our case will be 4 digit number
            int exampleOfMaxWidth = (int)inGraphics.MeasureString("0000 - ", AnswerTextFont).Width;

            int totalHeight = 0;

            int upperTextHeight = (int) inGraphics.MeasureString(mLowerText, AnswerTextFont, inBounds.Width - exampleOfMaxWidth, sStringFormat).Height;
            int lowerTextHeight = (int) inGraphics.MeasureString(mUpperText, AnswerTextFont, inBounds.Width - exampleOfMaxWidth, sStringFormat).Height;

            Rectangle textBounds = new Rectangle(inBounds.Location, inBounds.Size);
            textBounds.Width -= exampleOfMaxWidth;

            if (!EffectiveRTL)
            {
                textBounds.X += exampleOfMaxWidth;
            }

            inGraphics.DrawString(string.Format("{0} - ", RangeMin), AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
            inGraphics.DrawString(mLowerText, AnswerTextFont, Brushes.Black, textBounds, sStringFormat);

            totalHeight += upperTextHeight;
            totalHeight += GetLineHeight(inGraphics, true) / 2;

            // Moves both rectangles down by the first row, so the maximum and its label start
            // below the minimum's label.
            inBounds.Y += totalHeight;
            inBounds.Height -= totalHeight;

            textBounds.Y += totalHeight;
            textBounds.Height -= totalHeight;

            inGraphics.DrawString(string.Format("{0} - ", RangeMax), AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
            inGraphics.DrawString(mUpperText, AnswerTextFont, Brushes.Black, textBounds, sStringFormat);
        

            // The second advance starts again from the second label's height instead of adding to
            // the first row.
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
        /// For each active topic: draws its text at the current top, moves down by the text height
        /// plus half a line, then lets RenderScaleAndLabels draw the labels and scale and push
        /// inBounds below them. inBounds is a struct parameter, so the caller's rectangle is not
        /// changed.
        /// </summary>
        protected void WithScaleRender(Graphics inGraphics, Rectangle inBounds)
        {
            int topicsHeight = 0;

            /// Render topics
            foreach (Topic t in Topics)
            {
                if (t.IsActive)
                {
                    inGraphics.DrawString(t.TranslatedText, AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
                    // Assigned, not accumulated: each topic's advance is measured on its own
                    // because inBounds already carries the earlier moves.
                    topicsHeight = (int)inGraphics.MeasureString(t.TranslatedText, AnswerTextFont, inBounds.Width, sStringFormat).Height;
                    topicsHeight += GetLineHeight(inGraphics, true) / 2; //HERE, to separate between the last answer and the new topic.

                    //Move the bounds down.
                    inBounds.Y += topicsHeight;
                    inBounds.Height -= topicsHeight;

                    RenderScaleAndLabels(inGraphics, ref inBounds);
                }
            }
        }

        /// <summary>
        /// Draws the lower label over the left third and the upper label over the right third, both
        /// ending at the scale's top. Then it draws the outlined scale with one cell per value. On
        /// return, inBounds.Y is one GetLineHeight(true) below the row of numbers.
        /// </summary>
        protected void RenderScaleAndLabels(Graphics inGraphics, ref Rectangle inBounds)
        {
            /// Render answers' lower and upper text

            // a third of the allocated sub part for available text
            int sliceWidth = inBounds.Width / 3;
            int totalHeight = 0;
            int lineHeight = GetLineHeight(inGraphics, false);
            int buffer = GetLineHeight(inGraphics, true);
            int upperTextHeight = (int)inGraphics.MeasureString(mLowerText, AnswerTextFont, sliceWidth, sStringFormat).Height;
            int lowerTextHeight = (int)inGraphics.MeasureString(mUpperText, AnswerTextFont, sliceWidth, sStringFormat).Height;

            totalHeight += Math.Max(upperTextHeight, lowerTextHeight);

            // bounds adjustment
            inBounds.Y += totalHeight;
            // The scale starts below the taller label.
            inBounds.Height -= totalHeight;

            //Text's rendering bounds
            Rectangle textBounds = new Rectangle(inBounds.Location, inBounds.Size);
            textBounds.Width = sliceWidth;
            // move text up a bit
            textBounds.Y -= upperTextHeight;
            // Raising the top by the label height while growing the height by the same amount
            // keeps the bottom at the scale's top, so the lower label ends right above the scale.
            textBounds.Height += upperTextHeight;

            // A separate StringFormat with Near alignment keeps the lower label at the start edge
            // of its slice, independent of sStringFormat.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            inGraphics.DrawString(mLowerText, AnswerTextFont, Brushes.Black, textBounds, stringFormat);

            // bounds adjustment to put the line in the middle
            textBounds.Y += upperTextHeight;
            // Restores the scale-top position before the same lift is applied with the upper
            // label's height.
            textBounds.Height -= upperTextHeight;

            // move the upper text up
            textBounds.Y -= lowerTextHeight;
            textBounds.Height += lowerTextHeight;

            // Moves the slice to the right third; Far alignment then pushes the upper label to the
            // right edge.
            textBounds.X += 2 * inBounds.Width / 3;


            stringFormat.Alignment = StringAlignment.Far;
            inGraphics.DrawString(mUpperText, AnswerTextFont, Brushes.Black, textBounds, stringFormat);

            /// Render scale

            // a single line bounds
            Rectangle wholeLineBounds = new Rectangle(inBounds.Location, inBounds.Size);
            wholeLineBounds.Height = lineHeight;
            // Outlines the full-width scale box, one GetLineHeight(false) tall.
            inGraphics.DrawRectangle(sPenGray, wholeLineBounds);

            //Make bounds smaller - it will help to split a line into pieces
            wholeLineBounds.Height = buffer;
            // Centers the shorter number cells in the box; for example, a box of 24 and cells of
            // 20 give an offset of 12 − 10 = 2.
            wholeLineBounds.Y = wholeLineBounds.Y + lineHeight / 2 - wholeLineBounds.Height / 2;
            // Integer division per value: a width of 600 with range 1..7 gives cells of 85,
            // leaving 5 pixels unused on the right.
            wholeLineBounds.Width = inBounds.Width / (int)(RangeMax - RangeMin + 1);

            stringFormat.Alignment = StringAlignment.Center;
            // One cell per integer from RangeMin to RangeMax inclusive, each number centered in
            // blue.
            for (int i = (int)RangeMin; i <= RangeMax; i++)
            {
                inGraphics.DrawString(i.ToString(), AnswerTextFont, Brushes.Blue, wholeLineBounds, stringFormat);

                //Dont draw last vertical line
                if (i < RangeMax)
                {
                    // A divider at each cell's right edge; the last one is skipped because the box
                    // outline already closes the row.
                    inGraphics.DrawLine(sPenGray, wholeLineBounds.Right, wholeLineBounds.Top, wholeLineBounds.Right, wholeLineBounds.Bottom);
                }

                wholeLineBounds.X += wholeLineBounds.Width;
            }

            // The next topic starts one buffer below the cell row, measured from the cells rather
            // than the box.
            inBounds.Y = wholeLineBounds.Bottom;
            inBounds.Y += buffer;
            inBounds.Height -= buffer;
        }
    }
}
