/*
 * Prints a chapter heading as a question. The base is built from an empty Question, and mText is
 * set from the chapter name, iteration name and translated text. The heading is drawn with the
 * larger underlined font in blue, with no question number and with the type-specific instruction
 * cleared.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintableChapter : PrintableQuestion
	{
		Chapter mThisChapter = null;
		
		public PrintableChapter(Chapter inChapter, string inIterationName, int inIterationID)
			: base(new Question(), inChapter.Survey, inIterationID)
		{
			InstructionText = String.Empty;
			mThisChapter = inChapter;
			mText = String.Empty;
			// Example: chapter "Intro" with iteration "Day 2" gives "Intro - Day 2", and the
			// chapter text follows on a new line unless it is hidden; with no iteration name, only
			// the chapter text is used.
			if (!String.IsNullOrEmpty(inIterationName))
				mText = inChapter.Name + " - " + inIterationName;
			if (!inChapter.HideTextInPrint)
			{
				if (mText != String.Empty)
					mText += "\r\n";
				mText += inChapter.TranslatedText;
			}
			mRightAlign = inChapter.RightAlign;
			DoNotUseSurveyRTL = inChapter.DoNotUseSurveyRTL;
		}

		protected override int GetQuestionTextPartHeight(Graphics inGraphics, int inWidth)
		{
			return (int)inGraphics.MeasureString(QuestionText, QuestionTextFontUnderLine, inWidth, sStringFormat).Height;			
		}


		protected override bool PrintQuestionNumbers
		{
			get
			{
				return false;
			}
		}

		protected override int RenderQuestionTextPart(Graphics inGraphics, Rectangle inBounds)
		{
			inGraphics.DrawString(QuestionText, QuestionTextFontUnderLine, Brushes.Blue, inBounds, sStringFormat);
			return GetQuestionTextPartHeight(inGraphics, inBounds.Width);
		}

                
		public override bool SkipPage
		{
			get
			{
				return false;
			}
		}
	}
}
