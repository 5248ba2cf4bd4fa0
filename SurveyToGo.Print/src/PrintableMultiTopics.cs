/*
 * Prints a multi-topic question page by page. The base answer part comes first; then each active
 * topic's text is followed by a numbered box with one cell per answer, or by a blank underline
 * when more than kMaxAnswers answers are active. GetAnswerPartHeight stores in mCurrCalcIndex the
 * index where the topics stop fitting. WithScaleRender draws from mCurrTopicRenderIndex up to that
 * index, advances mCurrTopicRenderIndex and sets HasMorePages, so it relies on the index left by
 * the height call for the same page.
 */
using System;
using SurveyToGo.Logic;
using System.Drawing;

namespace SurveyToGo.Print
{
    public class PrintableMultiTopics : PrintableQuestion
    {

        /// <summary>
        /// Number of answers above which a blank line is rendered for each topic instead of a scale.
        /// </summary>
        private const int kMaxAnswers = 10;

        public PrintableMultiTopics(Question inBaseQuestion, int inIterationID)
            : base(inBaseQuestion, inBaseQuestion.Survey, inIterationID)
        {

            InstructionText = (EffectiveRTL) ? "עבור כל סעיף, יש להקיף בעיגול את המספר שמייצג את התשובה הרצויה." : 
        "For each topic, please circle the number which represents your answer.";
        }

        protected override int RenderInstuctionsPart(Graphics inGraphics, Rectangle inBounds)
        {
            inGraphics.DrawString(InstructionText, InstructionsTextFont, Brushes.Red, inBounds, sStringFormat);

            return GetInstuctionsPartHeight(inGraphics, inBounds.Width);
        }

        protected override int GetAnswerPartHeight(Graphics inGraphics, int inWidth, int inMaxHeight,
                                    ref bool ioChopped)
        {
            int height = base.GetAnswerPartHeight(inGraphics, inWidth, inMaxHeight, ref ioChopped);

            // The topics get only what the base answer part leaves of inMaxHeight.
            return height + WithScaleHeight(inGraphics, inWidth, inMaxHeight - height);
        }

        /// <summary>
        /// From mCurrTopicRenderIndex, each active topic adds a scale line, its wrapped text and a
        /// buffer. At the first topic that overflows inMaxTopicsHeight, its index becomes the end
        /// and the loop stops; the returned height still includes that topic. Example: a limit of
        /// 100 with topics costing 40 each stops at the third, returning 120.
        /// </summary>
        protected int WithScaleHeight(Graphics inGraphics, int inWidth, int inMaxTopicsHeight)
        {
            int totalHeight = 0;
            int rowsToRender = 0;

            // a third of the allocated sub part for available text
            int sliceWidth = inWidth / 3;
            int lineHeight = GetLineHeight(inGraphics, false);
            int buffer = GetLineHeight(inGraphics, true);
            Topic t = null;
            int startFrom = mCurrTopicRenderIndex;
            int endIndex = Topics.Count;
            for (int i = startFrom; i < Topics.Count; i++)
            {
                t = Topics[i];
                if (t.IsActive)
                {
                    totalHeight += lineHeight;
                    totalHeight += (int)inGraphics.MeasureString(t.TranslatedText, AnswerTextFont, inWidth, sStringFormat).Height;

                    totalHeight += buffer;

                    if (totalHeight > inMaxTopicsHeight)
                    {
                        endIndex = i;
                        break;
                    }

                    rowsToRender++;
                }
            }

            // Equals Topics.Count when every remaining topic fits.
            mCurrCalcIndex = endIndex;

            return totalHeight;
        }

        protected override void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
        {
            //Because in SurveyBuilder ranges are validated - the max in our case will be 4 digit number
            int exampleOfMaxWidth = (int)inGraphics.MeasureString("0000", AnswerTextFont).Height;

            WithScaleRender(inGraphics, inBounds);
        }

        protected void WithScaleRender(Graphics inGraphics, Rectangle inBounds)
        {
            RenderAnswersPart(inGraphics, ref inBounds);

            Topic t = null;
            int startFrom = mCurrTopicRenderIndex;
            int topicTextHeight = 0;
            int spacing = 2 * GetLineHeight(inGraphics, true);
            // The box is used while at most kMaxAnswers answers are active; RenderScale itself
            // numbers cells 1 through Answers.Count.
            bool renderScale = Answers.GetActiveAnswersCount() <= kMaxAnswers;
            // Draws only up to the index stored by WithScaleHeight, so a page shows the topics
            // that were measured as fitting.
            for (int i = startFrom; i < mCurrCalcIndex; i++)
            {
                t = Topics[i];
                if (t.IsActive)
                {
                    // Draw text
                    inGraphics.DrawString(t.TranslatedText, AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
                    topicTextHeight = (int)inGraphics.MeasureString(t.TranslatedText, AnswerTextFont, inBounds.Width, sStringFormat).Height;
                    inBounds.Y += topicTextHeight;
                    inBounds.Height -= topicTextHeight;

                    if (renderScale)
                        RenderScale(inGraphics, ref inBounds);
                    else
                    {
                        inGraphics.DrawString("___________", AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
                        // With no box, the underline takes two GetLineHeight(true) of space.
                        inBounds.Y += spacing;
                        inBounds.Height -= spacing;
                    }

                    // Index into Topics just past the last printed topic.
                    mCurrTopicRenderIndex = i + 1;

                    // Stops once the bounds run past the bottom; the topic just drawn is already
                    // counted as printed.
                    if (inBounds.Height < 0)
                        break;
                }
            }

            // Skip inactive topics; another page is requested while an active topic remains.
            while (mCurrTopicRenderIndex < Topics.Count && !Topics[mCurrTopicRenderIndex].IsActive)
                mCurrTopicRenderIndex++;
            // HasMorePages is set here, so it reflects this page's progress.
            HasMorePages = mCurrTopicRenderIndex < Topics.Count;
        }

        /// <summary>
        /// Draws the base answer part at the top of every page and moves inBounds below it plus one
        /// GetLineHeight(true). The 10000 limit lets the base part be measured in full rather than
        /// against the page.
        /// </summary>
        protected void RenderAnswersPart(Graphics inGraphics, ref Rectangle inBounds)
        {
            bool chopped = false;
            int height = base.GetAnswerPartHeight(inGraphics, inBounds.Width, 10000, ref chopped);

            base.RenderAnswers(inGraphics, inBounds);
            height += GetLineHeight(inGraphics, true);

            // bounds adjustment
            inBounds.Y += height;
            inBounds.Height -= height;

        }

        /// <summary>
        /// Draws a full-width box split into Answers.Count cells numbered from 1; for example, a
        /// width of 500 with 4 answers gives cells of 125.
        /// </summary>
        protected void RenderScale(Graphics inGraphics, ref Rectangle inBounds)
        {

            int buffer = GetLineHeight(inGraphics, true); // space between 1st scale and next
            int lineHeight = GetLineHeight(inGraphics, false);
            // Titles rendering details
            StringFormat stringFormat = new StringFormat();
            //Center
            stringFormat.Alignment = StringAlignment.Center;


            // a single line bounds
            Rectangle wholeLineBounds = new Rectangle(inBounds.Location, inBounds.Size);
            wholeLineBounds.Height = lineHeight;
            inGraphics.DrawRectangle(sPenGray, wholeLineBounds);

            // text rendering scaling
            wholeLineBounds.Height = buffer;
            // Centers the GetLineHeight(true) tall cells inside the GetLineHeight(false) tall box.
            wholeLineBounds.Y = wholeLineBounds.Y + lineHeight / 2 - wholeLineBounds.Height / 2;
            wholeLineBounds.Width = inBounds.Width / Answers.Count;

            for (int i = 1; i <= Answers.Count; i++)
            {
                inGraphics.DrawString(i.ToString(), AnswerTextFont, Brushes.Blue, wholeLineBounds, stringFormat);

                //Dont draw last vertical line
                if (i < Answers.Count)
                {
                    inGraphics.DrawLine(sPenGray, wholeLineBounds.Right, wholeLineBounds.Top, wholeLineBounds.Right, wholeLineBounds.Bottom);
                }

                wholeLineBounds.X += wholeLineBounds.Width;
            }

            // bounds adjustment
            inBounds.Y = wholeLineBounds.Bottom;
            // The next topic starts one buffer below the cells.
            inBounds.Y += buffer;
            inBounds.Height -= buffer;
        }
    }
}
