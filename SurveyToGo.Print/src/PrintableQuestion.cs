/*
 * Lays out and draws one survey question on a printed page in two passes. GetQuestionHeight
 * predicts the space for text, rules, instructions and answers, and Render draws the same parts
 * top to bottom, shrinking the bounds after each. Answer pagination is kept in instance state:
 * GetAnswerPartHeight records where the fitting answers end, RenderAnswers draws up to that point
 * and advances the render index, and HasMorePages reports any leftovers. Fonts and pens are static
 * and exist only between CreateGDI and KillGDI. Subclasses set InstructionText and override the
 * answer height and rendering hooks.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Creator;

namespace SurveyToGo.Print
{
	/// <summary>
	/// Derives from Question and copies the source question into itself, so answers, topics and
	/// texts are all read from this instance.
	/// </summary>
	public abstract class PrintableQuestion : Question
	{
		private string mInstructionText = "";
		protected string mAnswerNumberingText  = "{0}.";
		protected bool mHasMorePages = false;
		protected int mCurrTopicRenderIndex = 0;
		protected int mCurrCalcIndex = 0;
		/// <summary>
		/// mCurrAnsRenderIndex is the Answers list position where drawing resumes on the next page.
		/// mCurrAnsCalcIndex is the exclusive end of the answers that fit, set by
		/// GetAnswerPartHeight.
		/// </summary>
		protected int mCurrAnsRenderIndex = 0;
		protected int mCurrAnsCalcIndex = 0;
		/// <summary>
		/// Once set, later pages skip the question text, entrance rules and instructions, and the
		/// height pass stops counting the text.
		/// </summary>
		protected bool mQuestionTextRendered = false;
		protected int mIterationID = 0;

		/// <summary>
		/// Shared by all questions and null until CreateGDI runs, so CreateGDI must come before any
		/// measuring or drawing.
		/// </summary>
		protected static Font sFontQuestion = null;
		protected static Font sFontQuestionUnderLine = null;
		protected static Font sFontAnswers = null;
		protected static Font sFontInstruction = null;
		
		protected static Font sFontRulesTitle = null;
		protected static Font sFontRules = null;

		protected static Pen sPenBlack = null;
		protected static Pen sPenBlue = null;
		protected static Pen sPenGray = null;
		protected static Pen sPenSeparator = null;

		protected bool mPrintSeparator = true;

		/// <summary>
		/// Supplies entrance conditions and jump tables by question index; when it is null, no
		/// rules are printed.
		/// </summary>
		protected static UserLogicCreator sUserLogic = null;

		/// <summary>
		/// This single format is reset by every constructor, so it holds the direction of the most
		/// recently constructed question.
		/// </summary>
		protected static StringFormat sStringFormat = new StringFormat();

		public bool Excluded
		{
			get{return mExcluded;}
		}

		public bool HasMorePages
		{
			get{return mHasMorePages;}
			set{mHasMorePages = value;}
		}

		public PrintableQuestion(Question inBaseQuestion, Survey inSurvey,
			int inIterationID)
		{
			inBaseQuestion.Clone(this, true, true);
			mIterationID = inIterationID;
			mSurvey = inSurvey;
			mExcluded = inBaseQuestion.mExcluded;

			// Assigning FormatFlags first clears a right-to-left flag left by an earlier question,
			// and the flag is added back only for a right-to-left one.
			sStringFormat.Alignment = StringAlignment.Near;
			sStringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
			if(EffectiveRTL) 
			{
				sStringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}
		}

		private void SetSurveyINTERNAL(Survey inSurvey)
		{
			mSurvey = inSurvey;
		}


		public bool PrintSeparator
		{
			get{return mPrintSeparator;}
			set{mPrintSeparator = value;}
		}

		public static UserLogicCreator UserLogic
		{
			get{return sUserLogic;}
			set{sUserLogic = value;}
		}

		public enum eFontType
			{
				eftQuestion = 0, // = 12, Bold
				eftAnswers = 1 ,//= 10, Normal
				eftInstruction = 2
			};

		public static Font QuestionTextFont
		{
			get{return sFontQuestion;}
		}

		public static Font QuestionTextFontUnderLine
		{
			get{return sFontQuestionUnderLine;}
		}

		public static Font AnswerTextFont
		{
			get{return sFontAnswers;}
		}

		public static Font InstructionsTextFont
		{
			get{return sFontInstruction;}
		}

		protected string QuestionText
		{
			get
			{
				// mIdx is zero-based, so the printed number is one higher. Numbers 1 to 9 get two
				// spaces after the dot and larger numbers get one; for example, mIdx 11 prints
				// "12. ".
				int idx = mIdx + 1;
				string layout = idx > 9 ? ". " : ".  ";
				return (PrintQuestionNumbers ? idx.ToString()+layout : string.Empty) +  Question.GetQuestionText(eTextType.Default, this, mIterationID);
			}
		}

		protected string InstructionText
		{
			get
			{
				// Puts the question's own translated instruction first, unless the survey hides
				// instructions in print. A line break is added only when that first part is not
				// empty.
				string iText = mSurvey.HideQuestionInstructionsPrint ? String.Empty : base.TranslatedInstructionText;
				string sep = (String.IsNullOrEmpty(iText)) ? String.Empty : "\r\n";
				return iText + sep + mInstructionText;
			}
			set
			{
				mInstructionText = value;
			}
		}

		protected string AnswerNumberingText
		{
			get
			{
				return mAnswerNumberingText;
			}

			set
			{
				mAnswerNumberingText = value;
			}
		}

		public static Font GetFont(eFontType inFontType)
		{
			switch(inFontType)
			{
				case eFontType.eftQuestion:
					return QuestionTextFont;
				case eFontType.eftAnswers:
					return AnswerTextFont;
				case eFontType.eftInstruction:
					return InstructionsTextFont;
			}

			return null;
		}

		protected virtual int GetQuestionTextPartHeight(Graphics inGraphics, int inWidth)
		{
			return (int)inGraphics.MeasureString(QuestionText, QuestionTextFont, inWidth, sStringFormat).Height;			
		}

		protected virtual int GetInstuctionsPartHeight(Graphics inGraphics, int inWidth)
		{
			if (this.InstructionText.Length == 0)
				return 0;
			return (int)inGraphics.MeasureString(this.InstructionText, InstructionsTextFont, inWidth, sStringFormat).Height;			
		}

		protected virtual int RenderQuestionTextPart(Graphics inGraphics, Rectangle inBounds)
		{
			// Returns the smaller of the measured height and the height available, so long text
			// never advances past the given bounds.
			int boundBackup = inBounds.Height;
			inGraphics.DrawString(QuestionText, QuestionTextFont, Brushes.Black, inBounds, sStringFormat);
			int height = GetQuestionTextPartHeight(inGraphics, inBounds.Width);
			if (height < boundBackup)
				boundBackup = height;
            return boundBackup;
		}

		protected virtual int RenderInstuctionsPart(Graphics inGraphics, Rectangle inBounds)
		{
			inGraphics.DrawString(this.InstructionText, InstructionsTextFont, Brushes.Red, inBounds, sStringFormat);
			return GetInstuctionsPartHeight(inGraphics, inBounds.Width);
		}

		public virtual bool SkipPage
		{
			get
			{
				return false;
			}
		}

		protected virtual int RenderEntranceRules(Graphics inGraphics, Rectangle inBounds)
		{
			StringFormat boldFormat = new StringFormat();
			boldFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
			boldFormat.Alignment = StringAlignment.Near;
			// With no user logic, or a null or empty condition, nothing is drawn and 0 is
			// returned. Otherwise the title and condition are drawn inside a gray frame whose
			// height is returned.
			string textToShow = sUserLogic != null ? sUserLogic.GetCondition(mIdx) : String.Empty;
			Rectangle usedRect = new Rectangle();
			if ((textToShow != null) && (textToShow != String.Empty))
			{
				string titleText = EffectiveRTL ? "תנאי ביצוע:" : "Entrance Condition:";
				SizeF titleSize = inGraphics.MeasureString(titleText, sFontRulesTitle, inBounds.Width, boldFormat);
				int height = (int)titleSize.Height;
				int textHeight = (int)inGraphics.MeasureString(textToShow, sFontRules, inBounds.Width, sStringFormat).Height;
				usedRect = new Rectangle(inBounds.Location,inBounds.Size);
				usedRect.Height = height + textHeight;
				inGraphics.DrawRectangle(sPenGray,usedRect);
				inGraphics.DrawString(titleText, sFontRulesTitle, Brushes.DarkGreen, inBounds, sStringFormat);
				inBounds.Y += height;
				inBounds.Height -= height;
				inGraphics.DrawString(textToShow, sFontRules, Brushes.Black, inBounds, boldFormat);
			}
			return usedRect.Height;
		}

		public bool PrintRules
		{
			get
			{
				return Survey.PrintRules;
			}
		}

		protected virtual bool PrintQuestionNumbers
		{
			get
			{
				return (!Survey.DoNotPrintQuestionNumbers && !DoNotRenderText);
			}
		}

		protected virtual int GetRulesHeight(Graphics inGraphics, int inWidth)
		{
			int height = 0;
			if (PrintRules)
			{
                StringFormat boldFormat = new StringFormat();
                boldFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
                boldFormat.Alignment = StringAlignment.Near;
                string textToShow = sUserLogic != null ? sUserLogic.GetCondition(mIdx) : String.Empty;
                if ((textToShow != null) && (textToShow != String.Empty))
                {
                    // The title height comes from one character in the title font, which assumes
                    // the title fits on a single line.
                    SizeF titleSize = inGraphics.MeasureString("x", sFontRulesTitle, inWidth, boldFormat);
                    int titleHeight = (int)titleSize.Height;
                    int textHeight = (int)inGraphics.MeasureString(textToShow, sFontRules, inWidth, sStringFormat).Height;
                    height = titleHeight + textHeight;
                }
				height += GetJumpRulesHeight(inGraphics,inWidth);
			}
			return height;
		}

		protected virtual int GetJumpRulesHeight(Graphics inGraphics, int inWidth)
		{
			int height = 0;
			if (PrintRules)
			{
				// In height-only mode nothing is drawn, so only the width of this scratch
				// rectangle affects measuring.
				Rectangle auxRect = new Rectangle(0,0,inWidth,1000);
				height = RenderJumpRules(inGraphics,auxRect,true);
			}
			return height;
		}

		/// <summary>
		/// Draws or measures the jump table: a title, a header row and one row per condition, in
		/// columns of 3/4, 1/8 and 1/8 of the width (800 gives 600, 100 and 100). When
		/// inOnlyCalcHeight is true the draw calls are skipped but the same height is summed.
		/// </summary>
		protected virtual int RenderJumpRules(Graphics inGraphics, Rectangle inBounds, bool inOnlyCalcHeight)
		{
			// Half a small line of padding goes above the table and another below it; with no
			// conditions the result is reset to 0.
			int height = GetLineHeight(inGraphics, true)/2;
			int jumpTableBorder = inBounds.Width / 4 * 3;
			int jumpTableBorder2 = inBounds.Width / 8;
			int textHeight = 0;
			inBounds.Y += height;
			Rectangle rect = new Rectangle(inBounds.Location,inBounds.Size);
			StringFormat boldFormat = new StringFormat();
			boldFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
			boldFormat.Alignment = StringAlignment.Near;
			StringFormat leftFormat = new StringFormat();
			leftFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
			leftFormat.Alignment = StringAlignment.Center;
			
			JumpInfo info = sUserLogic != null ? sUserLogic.GetJump(mIdx) : null;
			if ((info != null) && (info.conditions != null) && (info.conditions.Length>0) )
			{
				string titleText = EffectiveRTL ? "חוקי קפיצה:" : "Jump Rules:";
				SizeF titleSize = inGraphics.MeasureString(titleText, sFontRulesTitle, inBounds.Width, boldFormat);
				int titleHeight = (int)titleSize.Height;
				if (!inOnlyCalcHeight)
				{
					inGraphics.DrawString(titleText, sFontRulesTitle, Brushes.DarkBlue, inBounds, sStringFormat);
				}
				inBounds.Y += titleHeight;
				inBounds.Height -= titleHeight;
				height += titleHeight;
				rect.Height = titleHeight;
				if (!inOnlyCalcHeight)
				{
					inGraphics.DrawRectangle(sPenGray, rect);
				}
				rect.Height -= titleHeight;
				rect.Y += titleHeight;
				Rectangle rect1 = new Rectangle(inBounds.Location,inBounds.Size);
				rect1.Width = jumpTableBorder;
				Rectangle rect2 = new Rectangle(inBounds.Location,inBounds.Size);
				rect2.X += jumpTableBorder;
				rect2.Width = jumpTableBorder2;
				Rectangle rect3 = new Rectangle(rect2.Location,rect2.Size);
				rect3.X += jumpTableBorder2;
				if (!inOnlyCalcHeight)
				{
					inGraphics.DrawString("Condition:", sFontRulesTitle, Brushes.Black, rect1, boldFormat);
					inGraphics.DrawString("Behavior:", sFontRulesTitle, Brushes.Black, rect2, boldFormat);
					inGraphics.DrawString("Question:", sFontRulesTitle, Brushes.Black, rect3, boldFormat);
				}

				SizeF dummySize = inGraphics.MeasureString("xxx", sFontRules, inBounds.Width, boldFormat);
				titleHeight = (int)dummySize.Height;
				height+= titleHeight;
				textHeight = titleHeight;
				// Each row first moves down by the previous row's height (the header row on the
				// first pass). The condition text, measured at the first column width, sets the
				// next step.
				foreach(JumpInfo.JumpCondition condition in info.conditions)
				{
					rect1.Y += textHeight;
					rect1.Height -= textHeight;
					rect2.Y += textHeight;
					rect2.Height -= textHeight;
					rect3.Y += textHeight;
					rect3.Height -= textHeight;
					height += textHeight;
					if (!inOnlyCalcHeight)
					{
						inGraphics.DrawLine(sPenBlack, rect1.Left, rect1.Top, rect3.Right, rect3.Top);
						inGraphics.DrawString(condition.condition.Text, sFontRules, Brushes.Black, rect1, boldFormat);
						inGraphics.DrawString(condition.jump.ToString(), sFontRules, Brushes.Black, rect2, leftFormat);
						inGraphics.DrawString(condition.idx.ToString(), sFontRules, Brushes.Black, rect3, leftFormat);
					}
					textHeight = (int)inGraphics.MeasureString(condition.condition.Text, sFontRules, jumpTableBorder, boldFormat).Height;
				}
				rect.Height = height;
				rect.Width = jumpTableBorder;
				if (!inOnlyCalcHeight)
				{
					inGraphics.DrawRectangle(sPenGray, rect);
				}
				rect.X += jumpTableBorder;
				rect.Width = jumpTableBorder2;
				if (!inOnlyCalcHeight)
				{
					inGraphics.DrawRectangle(sPenGray, rect);
				}
				rect.X += jumpTableBorder2;
				if (!inOnlyCalcHeight)
				{
					inGraphics.DrawRectangle(sPenGray, rect);
				}
				height += GetLineHeight(inGraphics, true)/2;
			}
			else
			{
				height = 0;
			}
			return height;
		}

		protected virtual int RenderValidationRules(Graphics inGraphics, Rectangle inBounds)
		{
			return 0;
		}

        
		/// <summary>
		/// The unit for all gaps: the height of a sample string in the answer font when inSmall is
		/// true, otherwise in the question font.
		/// </summary>
		protected virtual int GetLineHeight(Graphics inGraphics, bool inSmall)
		{
			return (int)inGraphics.MeasureString("Space Line", inSmall ? AnswerTextFont : QuestionTextFont).Height;
		}

		/// <summary>
		/// Sums the parts in the order Render draws them. These are the question text (only before
		/// it is drawn), a quarter line, rules plus a quarter line, instructions, half a line, the
		/// answers that fit inMaxHeight, and three small lines of margin.
		/// </summary>
		public int GetQuestionHeight(Graphics inGraphics, int inWidth, int inMaxHeight)
		{
			int lineHeight = GetLineHeight(inGraphics, true);
			int height = 0;

		    int questionTextHeight = 0 , answerPartHeight = 0;

			if (!mQuestionTextRendered)
			{
				questionTextHeight= GetQuestionTextPartHeight(inGraphics, inWidth);
				height += questionTextHeight;
			}

			height += lineHeight / 4;

			int tempHeight;
			// This covers both entrance and jump rules. Render draws the jump rules after the
			// answers, so only the total matters here.
			if ( (tempHeight = GetRulesHeight(inGraphics, inWidth)) > 0 )
			{
				height += tempHeight;
				height += lineHeight / 4;
			}

			if ( (tempHeight = GetInstuctionsPartHeight(inGraphics, inWidth)) != 0 )
			{
				height += tempHeight;
			}

			height += lineHeight / 2;

			bool ioChop = false;
            // This call also sets mCurrAnsCalcIndex, which RenderAnswers reads as its stopping
            // point.
            answerPartHeight = GetAnswerPartHeight(inGraphics, inWidth,inMaxHeight, ref ioChop);
			height += answerPartHeight;
				
			height += lineHeight  * 3;

		    // When neither question text nor any answer is counted, 0 is reported, so margins
		    // alone never count as content.
		    if (questionTextHeight + answerPartHeight == 0)
		        height = 0;

            HasMorePages = height > inMaxHeight;

			return height;
		}

		/// <summary>
		/// Draws into inBounds after keeping one small line free at the bottom. The text, entrance
		/// rules and instructions are drawn only on the first call for this question. Every call
		/// then draws the remaining answers, the jump rules and an optional separator.
		/// </summary>
		public void Render(Graphics inGraphics, Rectangle inBounds)
		{
			int lineHeight = GetLineHeight(inGraphics, true);
			int height = lineHeight;
			inBounds.Height -= height;
			if ( (mCurrTopicRenderIndex == 0) && (mCurrAnsRenderIndex == 0) && (!mQuestionTextRendered) )
			{
				height = RenderQuestionTextPart(inGraphics, inBounds);
				height += lineHeight / 4;

				inBounds = SafeCutBounds(inBounds, height);
				mQuestionTextRendered = true;

				if (PrintRules) 
				{
					height = RenderEntranceRules(inGraphics, inBounds);
					height += lineHeight / 4;
					inBounds.Y += height;
					inBounds.Height -= height;
				}

				height = RenderInstuctionsPart(inGraphics, inBounds);
				height += lineHeight / 2;

				inBounds = SafeCutBounds(inBounds, height);
			}

			Rectangle ansBounds = new Rectangle(inBounds.Location,inBounds.Size);
            bool ansChopped = false;
			// Recomputed with the remaining height so the answer fit matches this page before the
			// answers are drawn.
			height = GetAnswerPartHeight(inGraphics, inBounds.Width,ansBounds.Height,ref ansChopped);
			RenderAnswers(inGraphics, ansBounds);
							
			inBounds = SafeCutBounds(inBounds, height);

			if (PrintRules) 
			{
				height = RenderJumpRules(inGraphics, inBounds, false);
			}
			else
				height = 0;

			if (PrintSeparator)
			{
				inBounds = SafeCutBounds(inBounds, height);

				// The separator spans 10% to 90% of the width, one small line below the last part;
				// a 500-wide area gives x from 50 to 450.
				Point start = new Point(inBounds.Left + inBounds.Width / 10, inBounds.Top + lineHeight);
				Point end = new Point(inBounds.Left + 9*inBounds.Width / 10, start.Y);
				
				inGraphics.DrawLine(sPenSeparator, start, end);
			}
		}

		/// <summary>
		/// Moves the top edge down by takeOff. When no positive height would remain, the rectangle
		/// collapses to zero height at its old bottom; for example, Y 100, Height 50 and takeOff 60
		/// give Y 150, Height 0.
		/// </summary>
		private static Rectangle SafeCutBounds(Rectangle inBounds, int takeOff)
		{
			if (inBounds.Height - takeOff > 0)
			{
				inBounds.Y += takeOff; 
				inBounds.Height -= takeOff;
			}
			else
			{
				inBounds.Y = inBounds.Bottom;
				inBounds.Height = 0;
			}
            
			return inBounds;
		}

		/// <summary>
		/// Starts at mCurrAnsRenderIndex and sums each active answer's height, measured beside the
		/// number column, plus a quarter of itself. It stops at the first answer that would exceed
		/// inMaxHeight. Example: answers 40 high cost 50 each, so with 120 available two fit and
		/// index 2 is recorded.
		/// </summary>
		protected virtual int GetAnswerPartHeight(Graphics inGraphics, int inWidth, int inMaxHeight, ref bool ioChopped)
		{
		    ioChopped = false;
			int height = 0, textHeight = 0;
			
			string sampleNumbText = "88. ";
            SizeF sampleNumbSpestring = inGraphics.MeasureString(sampleNumbText, AnswerTextFont);
			int numbPartWidth = (int)sampleNumbSpestring.Width;
			
			int gap = GetLineHeight(inGraphics, false);

			int ansCount = 0;
			int aw = mCurrAnsRenderIndex;
			int nextIndex = this.Answers.Count;
            Answer ans;
			for(int i = aw; i < this.Answers.Count; i++)
			{
                ans = Answers[i];
				if (!ans.IsActive)
					continue;
                string aText = ans.TranslatedText;
				if (ans.IsOtherSpecify)
					aText = aText + " ____________________";
				textHeight = (int)inGraphics.MeasureString(aText, AnswerTextFont, inWidth-numbPartWidth,sStringFormat).Height;
				int tempHeight = textHeight + textHeight/4;

				if (height + tempHeight > inMaxHeight)
				{
					nextIndex = i;
					break;
				}
				height += tempHeight;
				ansCount++;
			}

			// Records the list index of the first answer that does not fit, or the end of the
			// list when all remaining answers fit.
			mCurrAnsCalcIndex = nextIndex;

			return height;
		}

		/// <summary>
		/// Draws the answers from mCurrAnsRenderIndex up to mCurrAnsCalcIndex. Each is drawn as its
		/// Index + 1 in the numbering template with the text beside it, and the bounds move down by
		/// the same text-plus-quarter height the estimate used. The render index also advances past
		/// inactive answers, so the next page resumes after the last one visited.
		/// </summary>
		protected virtual void RenderAnswers(Graphics inGraphics, Rectangle inBounds)
		{
			int textHeight = 0;
			
			

			// The column width here follows mAnswerNumberingText, so rating answers reserve room
			// for their blank.
			string sampleNumbText = string.Format(mAnswerNumberingText,"88");
            SizeF sampleNumbSpestring = inGraphics.MeasureString(sampleNumbText, AnswerTextFont);
			int numbPartWidth = (int)sampleNumbSpestring.Width;
			int gap = GetLineHeight(inGraphics, true);

			bool ioChopped = false;
			int requiredHeight = GetAnswerPartHeight(inGraphics, inBounds.Width, inBounds.Height, ref ioChopped);
			int height = 0;

			int aw = mCurrAnsRenderIndex;

            Answer ans;
			for(int i = aw; i < mCurrAnsCalcIndex; i++)
			{
                ans = Answers[i];
				if (!ans.IsActive)
				{
					mCurrAnsRenderIndex++;
					continue;
				}
                string aText = ans.TranslatedText;
				if (ans.IsOtherSpecify)
					aText = aText + " ____________________";
				Rectangle aRect = new Rectangle(inBounds.Location, inBounds.Size);
				aRect.Width -= numbPartWidth;
                SizeF aTextSize  = inGraphics.MeasureString(aText, AnswerTextFont, aRect.Width, sStringFormat);
				textHeight = (int)aTextSize.Height;
				textHeight += textHeight/4;
				height += textHeight;
                if (ioChopped && height >= requiredHeight)
                {
                    inGraphics.DrawString("...", AnswerTextFont, Brushes.Black, aRect, sStringFormat);
                    break;
                }
                
				sampleNumbText = string.Format(mAnswerNumberingText, ans.Index+1);
				inGraphics.DrawString(sampleNumbText, AnswerTextFont, Brushes.Black, inBounds, sStringFormat);
				// For right-to-left text the narrowed answer rectangle stays at the left, so the
				// text ends short of the right edge, where the number is drawn.
				if (!EffectiveRTL)
					aRect.X += numbPartWidth;
				inGraphics.DrawString(aText, AnswerTextFont, Brushes.Black, aRect,sStringFormat );
				textHeight = (int)inGraphics.MeasureString(aText, AnswerTextFont, aRect.Width,sStringFormat).Height;
				textHeight += textHeight/4;
				inBounds.Height -= textHeight;
				inBounds.Y += textHeight;

				mCurrAnsRenderIndex++;
			}

			
			// Compares the list index with the full answer list length.
			mHasMorePages = mCurrAnsRenderIndex < Answers.Count;
             
		}

		/// <summary>
		/// Disposes every shared font and pen and clears the fields, so CreateGDI must run again
		/// before the next print.
		/// </summary>
		internal static void KillGDI()
		{
			sFontQuestion.Dispose();
			sFontQuestion = null;
			
			sFontQuestionUnderLine.Dispose();
			sFontQuestionUnderLine = null;

			sFontAnswers.Dispose();
			sFontAnswers = null;

			sFontInstruction.Dispose();
			sFontInstruction = null;

			sFontRulesTitle.Dispose();
			sFontRulesTitle = null;

			sFontRules.Dispose();
			sFontRules = null;

			sPenBlack.Dispose();
			sPenBlack = null;
			
			sPenBlue.Dispose();
			sPenBlue = null;

			sPenGray.Dispose();
			sPenGray = null;

			sPenSeparator.Dispose();
			sPenSeparator = null;
		}

		/// <summary>
		/// Creates the shared resources: bold question text, a larger underlined font for chapter
		/// headings, and smaller fonts for answers, instructions and rules.
		/// </summary>
		internal static void CreateGDI()
		{
			sFontQuestion = new System.Drawing.Font("Tahoma", 12, FontStyle.Bold);
			
			sFontQuestionUnderLine = new System.Drawing.Font("Tahoma", 14, FontStyle.Bold | FontStyle.Underline);

			sFontAnswers = new System.Drawing.Font("Tahoma", 10);

			sFontInstruction = new System.Drawing.Font("Tahoma", 8);

			sFontRulesTitle = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold | FontStyle.Underline);

			sFontRules = new System.Drawing.Font("Tahoma", 8);

			sPenBlack = new Pen(Color.Black,1);
			
			sPenBlue = new Pen(Color.Blue,1);

			sPenGray = new Pen(Color.Gray, 1);

			sPenSeparator = new Pen(Color.Gray, 0.5f);
		}
	}
}
