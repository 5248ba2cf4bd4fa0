/*
 * Lays a survey out as printed pages by handling the events of one PrintDocument. SetSurvey must
 * be called before any print, preview or page setup, because BeginPrint rebuilds the print list
 * from mSurvey.RootChapter. BeginPrint flattens the chapter tree into an ordered list of printable
 * items, creates the shared drawing resources and resets the page and item counters. Each
 * PrintPage call then renders items from the saved index until the page is full, and EndPrint
 * releases the font and drawing resources. The index and page counters are the only state carried
 * from one page to the next.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using SurveyToGo.Logic;

namespace SurveyToGo.Print
{
	public class PrintEngine
	{

		#region Members

		/// <summary>
		/// The preview, print and page setup dialogs all use this one document, so margins chosen
		/// in page setup also apply to later previews and prints.
		/// </summary>
		private PrintDocument mDoc;
		private Survey mSurvey;

		/// <summary>
		/// Ordered, flattened list of chapter headers and question items, cast to PrintableQuestion
		/// when printing; it is rebuilt at each BeginPrint.
		/// </summary>
		private System.Collections.ArrayList mQuestions = new System.Collections.ArrayList();
		/// <summary>
		/// Index of the next item to print, kept across PrintPage calls; printing ends when it
		/// equals mQuestions.Count.
		/// </summary>
		private int mCurrQuesIdx;
		/// <summary>
		/// Starts at 1 in BeginPrint and rises after each footer is drawn, so FooterText shows the
		/// number of the page being printed.
		/// </summary>
		private int mCurrPage;

		private string mHeaderText = string.Empty;
		private string mFooterText = string.Empty;

		private bool mPageNums = true;

		private Font mHeaderFooterFont;

		private UserLogic.Creator.UserLogicCreator mUserLogic;

        /// <summary>
        /// Holds the item that continues onto the next page; it is cleared at the start and end of
        /// each job.
        /// </summary>
        private PrintableQuestion mLastBigQuestion;
		#endregion

		public PrintEngine() : this (new PrintDocument())
		{
		}

		/// <summary>
		/// New documents print in portrait unless page setup changes it.
		/// </summary>
		public PrintEngine(PrintDocument inDoc)
		{
			mDoc = inDoc;
			mDoc.DefaultPageSettings.Landscape = false;
			mDoc.BeginPrint +=new PrintEventHandler(mDoc_BeginPrint);
			mDoc.EndPrint +=new PrintEventHandler(mDoc_EndPrint);
			mDoc.PrintPage +=new PrintPageEventHandler(mDoc_PrintPage);
			mDoc.QueryPageSettings +=new QueryPageSettingsEventHandler(mDoc_QueryPageSettings);
		}

		#region Printing

		public void PrintPreview(IWin32Window inOwner)
		{
			PrintPreviewDialog previewDlg = new PrintPreviewDialog();
			// The preview window is sized to the working area of the screen that contains point
			// (0,0).
			previewDlg.Bounds = Screen.GetWorkingArea (new Point(0));
			// Any exception raised while showing the preview is caught and only reported in a
			// message box, never rethrown.
			try
			{
				previewDlg.Document = mDoc;
				previewDlg.ShowDialog(inOwner);
				
			}
			catch 
			{
				MessageBox.Show(inOwner, "Could not print", "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void Print(IWin32Window inOwner)
		{
			PrintDialog printDlg = new PrintDialog();
			printDlg.UseEXDialog = true;
			try
			{
				printDlg.Document = mDoc;
				// The document prints only if the user confirms the dialog.
				if (printDlg.ShowDialog(inOwner) == DialogResult.OK)
				{
					mDoc.Print();
				}
			}
			catch 
			{
				MessageBox.Show(inOwner, "Could not perform print preview", "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void PageSetup(IWin32Window inOwner)
		{
			PageSetupDialog pageDlg = new PageSetupDialog();
			try
			{
				pageDlg.Document = mDoc;
				pageDlg.ShowDialog(inOwner);
			}
			catch
			{
				MessageBox.Show(inOwner, "Could not perform page setup", "SurveyToGo", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Initialization

		public void SetSurvey(Survey inSurvey)
		{
			SetSurvey(inSurvey, null);
        }

		/// <summary>
		/// inUserLogic may be null through the one-argument overload. This call overwrites
		/// HeaderText and FooterText with the survey name plus a fixed suffix, so custom header or
		/// footer text must be set after it.
		/// </summary>
		public void SetSurvey(Survey inSurvey, UserLogic.Creator.UserLogicCreator inUserLogic)
		{
			mSurvey = inSurvey;
			mUserLogic = inUserLogic;
			HeaderText = string.Format("{0} - Lorbenix SurveyToGo", mSurvey.mName);
			FooterText = string.Format("{0} - Lorbenix SurveyToGo", mSurvey.mName); 
		}

		public string HeaderText
		{
			get {return mHeaderText;}
			set {mHeaderText = value;}
		}

		public string FooterText
		{
			// When page numbers are on, the current page is appended, e.g. footer "S" on page 3
			// reads "S - Page 3"; GetFooterHeight measures this composed text.
			get 
			{
				if (PrintPageNums)
				    return string.Format("{0} - Page {1}", mFooterText, mCurrPage); 
				else
                    return mFooterText;
            }
			set {mFooterText = value;}
		}

        public bool PrintPageNums
        {
            get { return mPageNums; }
            set { mPageNums = value; }
        }

		/// <summary>
		/// A chapter marked NotPrint is skipped together with all its sub-chapters. A chapter with
		/// no iterations, or one set to print a single iteration, is added once with iteration id
		/// -1; otherwise its content is repeated once per iteration id.
		/// </summary>
		private void AddToArray(Chapter inChapter)
		{
			if (!inChapter.NotPrint)
			{
				if (inChapter.IterationType == eChapterIterationType.None || inChapter.PrintOnlyOneOfIteration)
				{
					AddChapterToPrintArray(inChapter, null, -1);
				}
				else
				{
					int[] aIterrations = inChapter.GetIterations();
					string aIterationName;
					foreach (int anIteraionID in aIterrations)
					{
						aIterationName = inChapter.GetIterationName(anIteraionID, string.Empty);
						AddChapterToPrintArray(inChapter, aIterationName, anIteraionID);
					}
				}
			}
		}

		private void AddChapterToPrintArray(Chapter inChapter, string inIterationName, int inIterationID)
		{
            // && binds tighter than ||, so an iteration name forces a chapter header even when the
            // text is blank or hidden.
            if (inChapter.Text.Trim() != String.Empty && !inChapter.HideTextInPrint || !String.IsNullOrEmpty(inIterationName))
            {
                mQuestions.Add(new PrintableChapter(inChapter, inIterationName, inIterationID));
            }
			foreach (Question oQuestion in inChapter.Questions)
			{
				if (!oQuestion.NotIncludeInPrint)
				{
					// Question types not listed here add nothing to the print list; multimedia
					// questions print as a no-question item.
					switch (oQuestion.QuestionType)			
					{
						case eQuestionType.eqtYesNo:						
							mQuestions.Add(new PrintableYesNo(oQuestion, inIterationID) );
							break;
						case eQuestionType.eqtAmerican:
							mQuestions.Add(new PrintableAmercian (oQuestion, inIterationID) );
							break;
						case eQuestionType.eqtNumeric:
							mQuestions.Add(new PrintableNumeric (oQuestion, inIterationID) );
							break;	
						case eQuestionType.eqtFreeText:
							mQuestions.Add(new PrintableFreeText(oQuestion, inIterationID) );
							break;
						case eQuestionType.eqtMultiSelect: 
							mQuestions.Add(new PrintableMSelect(oQuestion, inIterationID) );
							break;
						case eQuestionType.eqtScale: 
							mQuestions.Add(new PrintableScale(oQuestion, inIterationID) );
							break;
						case eQuestionType.eqtRating:
							mQuestions.Add(new PrintableRating(oQuestion, inIterationID));
							break;
						case eQuestionType.eqtMatrix:
							mQuestions.Add(new PrintableMatrix(oQuestion, inIterationID));
							break;
						case eQuestionType.eqtMultiTopics:
                            mQuestions.Add(new PrintableMultiTopics(oQuestion, inIterationID));
							break;
						case eQuestionType.eqtNoQuestion:
							mQuestions.Add(new PrintableNoQuestion(oQuestion, inIterationID));
							break;
						case eQuestionType.eqtDateTime:
							mQuestions.Add(new PrintableDateTime(oQuestion, inIterationID));
							break;
						case eQuestionType.eqtCounters:
							mQuestions.Add(new PrintableCounters (oQuestion, inIterationID));
							break;
						case eQuestionType.eqtStopper:
							mQuestions.Add(new PrintableStoppers (oQuestion, inIterationID));
							break;
						case eQuestionType.eqtMultiNumeric:
							mQuestions.Add(new PrintableMuliNumeric (oQuestion, inIterationID));
							break;
						case eQuestionType.eqtMultiText:
							mQuestions.Add(new PrintableMultiText (oQuestion, inIterationID));
							break;
						case eQuestionType.eqtMultimedia:
							mQuestions.Add(new PrintableNoQuestion(oQuestion, inIterationID));
							break;							
					}
				}
			}
			// Sub-chapters follow the chapter's own questions, giving depth-first order. They are
			// added again on each iteration pass of the parent, using their own iteration
			// settings.
			foreach (Chapter oSubChapter in inChapter.Chapters)
			{
				AddToArray(oSubChapter);
			}
		}


		/// <summary>
		/// The static UserLogic is shared by all printable items, so it is set before the list is
		/// built.
		/// </summary>
		public void InitQuestionsArray()
		{

			mQuestions.Clear();
            PrintableQuestion.UserLogic = mUserLogic;
            AddToArray(mSurvey.RootChapter);
		}

		#endregion

		#region Printing helpers

		/// <summary>
		/// The header is measured centered and wrapped to the given width, and the height is
		/// truncated to whole units.
		/// </summary>
		private int GetHeaderHeight(Graphics inGraphics, int inWidth)
		{
			StringFormat oFormat = new StringFormat();
			oFormat.Alignment = StringAlignment.Center;
			return (int)inGraphics.MeasureString(HeaderText, this.mHeaderFooterFont,inWidth, oFormat).Height;
		}

		private void PrintHeader(Graphics inGraphics, Rectangle inBounds)
		{			
			StringFormat oFormat = new StringFormat();
			oFormat.Alignment = StringAlignment.Center;			
			inGraphics.DrawString(HeaderText, this.mHeaderFooterFont, Brushes.Black, inBounds , oFormat);			
		}

		private int GetFooterHeight(Graphics inGraphics, int inWidth)
		{
			StringFormat oFormat = new StringFormat();
			oFormat.Alignment = StringAlignment.Center;
			return (int)inGraphics.MeasureString(FooterText, this.mHeaderFooterFont,inWidth, oFormat).Height;
		}

		private void PrintFooter(Graphics inGraphics, Rectangle inBounds)
		{			
			StringFormat oFormat = new StringFormat();
			oFormat.Alignment = StringAlignment.Center;			
			inGraphics.DrawString(FooterText, this.mHeaderFooterFont, Brushes.Black, inBounds , oFormat);			
		}
		#endregion

		#region Handle Events

		private void mDoc_BeginPrint(object sender, PrintEventArgs e)
		{
			// Setup runs in this order so the list, the shared drawing resources and the font all
			// exist before the first PrintPage measures anything.
			InitQuestionsArray();

			PrintableQuestion.CreateGDI();

			mHeaderFooterFont = new Font("Tahoma", 10);
			mCurrPage = 1;
			mCurrQuesIdx= 0;

            mLastBigQuestion = null;
		}

		private void mDoc_EndPrint(object sender, PrintEventArgs e)
		{
            mLastBigQuestion = null;

			// This releases what BeginPrint created, so each job needs a matching begin and end.
			mHeaderFooterFont.Dispose();

			PrintableQuestion.KillGDI();
		}

		private void mDoc_PrintPage(object sender, PrintPageEventArgs e)
		{
			Rectangle aMarginBounds = e.MarginBounds;

			int aHeaderHeight = GetHeaderHeight(e.Graphics, aMarginBounds.Width);
			int aFooterHeight = GetFooterHeight(e.Graphics, aMarginBounds.Width);
			Rectangle aFooterRect;
			Rectangle aQuestionRect;
			int aPagePrintCounter = 0;
					
			if (mQuestions != null && mQuestions.Count > 0)
			{
				// Space equal to twice the header height is reserved at the top. With margin top
				// 100 and height 900, header 20 and footer 20, content runs from 140 to 980 and
				// the footer from 980 to 1000.
				aMarginBounds.Y += (aHeaderHeight * 2);
				aMarginBounds.Height -= (aHeaderHeight * 2) +  aFooterHeight; 

				aFooterRect = Rectangle.FromLTRB(aMarginBounds.Left, aMarginBounds.Bottom, aMarginBounds.Right, aMarginBounds.Bottom + aFooterHeight);

				// Remaining height counted up from the content bottom; each item's top is Bottom
				// minus this value.
				int aBotomToDraw = aMarginBounds.Height;

				PrintHeader(e.Graphics, e.MarginBounds);
				PrintableQuestion oQuestion = (PrintableQuestion)mQuestions[mCurrQuesIdx];

				// Excluded items at the start of a page are skipped. If all remaining items are
				// excluded, the index reaches Count and oQuestion stays on the last excluded item.
				while (oQuestion.Excluded && mCurrQuesIdx < mQuestions.Count)
				{
					mCurrQuesIdx++;
					if (mCurrQuesIdx < mQuestions.Count)
					{
						oQuestion = (PrintableQuestion) mQuestions[mCurrQuesIdx];
					}
				}

				int aQuestionHeight = oQuestion.GetQuestionHeight(e.Graphics, aMarginBounds.Width, aMarginBounds.Height);
				
				bool bSkipPage = false;
                bool bToSmall = false; 
				// Items are drawn while no page break is pending, the item fits or is continuing
				// across pages, the item is not excluded, and items remain.
				while (!(bSkipPage) && (aBotomToDraw > aQuestionHeight || oQuestion.HasMorePages) && !oQuestion.Excluded
					 && mCurrQuesIdx < mQuestions.Count)
				{
                    // If height to draw is smaller than required make sure not print the first of multiplae pages too small
                    if (aBotomToDraw < aQuestionHeight)
                    {
                        bToSmall = true;

                        // An item too tall for the remaining space gets all of that space.
                        aQuestionRect = Rectangle.FromLTRB(aMarginBounds.Left, aMarginBounds.Bottom - aBotomToDraw, aMarginBounds.Right, aMarginBounds.Bottom);
                    }
                    else
                    {
                        aQuestionRect = Rectangle.FromLTRB(aMarginBounds.Left, aMarginBounds.Bottom - aBotomToDraw, aMarginBounds.Right, aMarginBounds.Bottom - aBotomToDraw + aQuestionHeight);
                    }


                        // An oversized item is rendered only as the first item of a page;
                        // otherwise the page ends so it starts at the top of the next one.
                        if (bToSmall && aPagePrintCounter > 0)
                        {
                            break;
                        }

						oQuestion.Render(e.Graphics, aQuestionRect);

						aPagePrintCounter++;

					// This can go negative after an oversized item, and then the loop stops.
					aBotomToDraw -= aQuestionHeight;
					if (!oQuestion.HasMorePages)
					{											
						mCurrQuesIdx++;
						if (mCurrQuesIdx < mQuestions.Count)
						{
							oQuestion = (PrintableQuestion) mQuestions[mCurrQuesIdx];
							// A page break comes from the next item's SkipPage flag or, after
							// skipping excluded items, from landing on a chapter header.
							bSkipPage = oQuestion.SkipPage;
							while (oQuestion.Excluded && mCurrQuesIdx < mQuestions.Count)
							{
								mCurrQuesIdx++;
								if (mCurrQuesIdx < mQuestions.Count)
								{									
									oQuestion = (PrintableQuestion) mQuestions[mCurrQuesIdx];
									bSkipPage = oQuestion.GetType() == typeof(PrintableChapter);
								}
							}
						    aQuestionHeight =oQuestion.GetQuestionHeight(e.Graphics, aMarginBounds.Width, aMarginBounds.Height);
						}
					}
					else 
					// save Question for the next round.
					{
						// The index is not advanced, so the next PrintPage resumes the same item.
						mLastBigQuestion = oQuestion;		
						break;
					}
				}

				// A page on which nothing fit for a printable item stops the job with an error
				// instead of looping forever on empty pages.
				if (aPagePrintCounter == 0 && !oQuestion.Excluded)
				{
					e.Cancel = true;
					throw new Exception("not enough space to print used different margins/paper");
				}

				PrintFooter(e.Graphics, aFooterRect);
				mCurrPage++;
				// More pages are requested until every item has been consumed.
				e.HasMorePages = !(mCurrQuesIdx == mQuestions.Count);
			}

		}

		/// <summary>
		/// Makes no per-page change, so each page keeps the page settings the framework passes in.
		/// </summary>
		private void mDoc_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{			
		}		

		#endregion
	}


}
