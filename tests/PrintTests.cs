using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using SurveyToGo.Logic;
using SurveyToGo.Print;
using Xunit;

namespace SurveyToGo.Tests
{
	public class PrintTests
	{
		/// <summary>
		/// One chapter with a yes/no, a single-choice, a free-text and a numeric question, plus
		/// inExtra single-choice questions to push the layout over more pages.
		/// </summary>
		private static Survey BuildSurvey(int inExtra)
		{
			Survey survey = new Survey();
			survey.ID = Guid.NewGuid();
			survey.mName = "Store visit";
			Chapter visit = survey.RootChapter.Chapters.AddNew();
			visit.ID = survey.GetNextChapterID();
			visit.Name = "Visit";
			visit.Text = "About the store";
			survey.UpdateChapterIndices();

			AddQuestion(survey, visit, eQuestionType.eqtYesNo, "Was the store open?");
			AddQuestion(survey, visit, eQuestionType.eqtAmerican, "Which brand?", "Alpha", "Beta", "Gamma");
			AddQuestion(survey, visit, eQuestionType.eqtFreeText, "Any comments?");
			Question shelves = AddQuestion(survey, visit, eQuestionType.eqtNumeric, "How many shelves?");
			shelves.RangeMin = 1;
			shelves.RangeMax = 20;
			for (int i = 0; i < inExtra; i++)
			{
				AddQuestion(survey, visit, eQuestionType.eqtAmerican, "Extra question " + i, "Yes", "Maybe", "No");
			}
			return survey;
		}

		private static Question AddQuestion(Survey inSurvey, Chapter inChapter, eQuestionType inType, string inText, params string[] inAnswers)
		{
			Question q = inSurvey.Questions.AddNew(inType);
			q.ID = inSurvey.GetNextQuesID();
			q.ChapterID = inChapter.ID;
			q.mText = inText;
			foreach (string text in inAnswers)
			{
				Answer ans = q.Answers.AddNew();
				ans.ID = q.Answers.Count;
				ans.Index = q.Answers.Count - 1;
				ans.Text = text;
			}
			return q;
		}

		/// <summary>
		/// What one preview run produced: the page images, and for each of the engine's printable
		/// items (in layout order) its text and the page on which its text was drawn (-1: never).
		/// </summary>
		private class PrintRun
		{
			public Bitmap[] Pages;
			public List<PrintableQuestion> Items = new List<PrintableQuestion>();
			public List<string> Texts = new List<string>();
			public List<int> PageOfText = new List<int>();
			public Dictionary<PrintableQuestion, List<int>> AnswerPages = new Dictionary<PrintableQuestion, List<int>>();
		}

		/// <summary>
		/// Mono prints (and previews) only through an installed CUPS printer, so this document runs
		/// the print loop itself the way PrintDocument.Print does: BeginPrint, then PrintPage into
		/// the Graphics of one bitmap per page until no more pages are asked for, then EndPrint.
		/// A Letter page at 100 dpi, so one pixel is one print unit (1/100 inch), 1 inch margins.
		/// </summary>
		private class BitmapPreviewDocument : PrintDocument
		{
			public List<Bitmap> Pages = new List<Bitmap>();

			public void PrintToBitmaps()
			{
				Rectangle pageBounds = new Rectangle(0, 0, 850, 1100);
				Rectangle marginBounds = new Rectangle(100, 100, 650, 900);
				OnBeginPrint(new PrintEventArgs());
				PrintPageEventArgs e;
				do
				{
					Bitmap page = new Bitmap(pageBounds.Width, pageBounds.Height);
					page.SetResolution(100, 100);
					Pages.Add(page);
					using (Graphics g = Graphics.FromImage(page))
					{
						g.Clear(Color.White);
						g.PageUnit = GraphicsUnit.Pixel;
						e = new PrintPageEventArgs(g, marginBounds, pageBounds, DefaultPageSettings);
						OnPrintPage(e);
					}
				}
				while (e.HasMorePages && !e.Cancel && Pages.Count < 100);
				OnEndPrint(new PrintEventArgs());
			}
		}

		private static readonly BindingFlags kPrivate = BindingFlags.NonPublic | BindingFlags.Instance;

		private static PrintRun PrintToPreview(Survey inSurvey)
		{
			BitmapPreviewDocument doc = new BitmapPreviewDocument();
			PrintEngine engine = new PrintEngine(doc);
			engine.SetSurvey(inSurvey);

			PrintRun run = new PrintRun();
			FieldInfo itemsField = typeof(PrintEngine).GetField("mQuestions", kPrivate);
			FieldInfo renderedField = typeof(PrintableQuestion).GetField("mQuestionTextRendered", kPrivate);
			FieldInfo ansIdxField = typeof(PrintableQuestion).GetField("mCurrAnsRenderIndex", kPrivate);
			PropertyInfo textProp = typeof(PrintableQuestion).GetProperty("QuestionText", kPrivate);
			int page = 0;
			Dictionary<PrintableQuestion, int> ansBefore = new Dictionary<PrintableQuestion, int>();
			// Subscribed after the engine's own handler, so it sees each page once it is laid out.
			doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
			{
				if (page == 0)
				{
					foreach (PrintableQuestion item in (ArrayList)itemsField.GetValue(engine))
					{
						run.Items.Add(item);
						run.Texts.Add((string)textProp.GetValue(item, null));
						run.PageOfText.Add(-1);
						run.AnswerPages[item] = new List<int>();
						ansBefore[item] = 0;
					}
				}
				for (int i = 0; i < run.Items.Count; i++)
				{
					PrintableQuestion item = run.Items[i];
					if (run.PageOfText[i] == -1 && (bool)renderedField.GetValue(item))
						run.PageOfText[i] = page;
					int ansIdx = (int)ansIdxField.GetValue(item);
					if (ansIdx > ansBefore[item])
						run.AnswerPages[item].Add(page);
					ansBefore[item] = ansIdx;
				}
				page++;
			};
			doc.PrintToBitmaps();
			run.Pages = doc.Pages.ToArray();
			return run;
		}

		private static bool HasInk(Image inPage, Rectangle inArea)
		{
			Bitmap bmp = (Bitmap)inPage;
			for (int y = Math.Max(0, inArea.Top); y < Math.Min(bmp.Height, inArea.Bottom); y += 2)
				for (int x = Math.Max(0, inArea.Left); x < Math.Min(bmp.Width, inArea.Right); x += 2)
				{
					Color c = bmp.GetPixel(x, y);
					if (c.A > 0 && c.R + c.G + c.B < 600)
						return true;
				}
			return false;
		}

		[Fact]
		public void SurveyPrintsToPreviewPagesHoldingItsQuestions()
		{
			PrintRun run = PrintToPreview(BuildSurvey(0));

			// Chapter heading first, then the questions in survey order, numbered from 1.
			Assert.Equal(new string[] { "About the store", "1.  Was the store open?", "2.  Which brand?", "3.  Any comments?", "4.  How many shelves?" }, run.Texts.ToArray());
			Assert.IsType<PrintableChapter>(run.Items[0]);
			Assert.IsType<PrintableYesNo>(run.Items[1]);
			Assert.IsType<PrintableAmercian>(run.Items[2]);
			Assert.IsType<PrintableFreeText>(run.Items[3]);
			Assert.IsType<PrintableNumeric>(run.Items[4]);
			// The yes/no question prints its two fixed answers, both drawn.
			Assert.Equal(new string[] { "Yes", "No" }, new string[] { run.Items[1].Answers[0].Text, run.Items[1].Answers[1].Text });
			Assert.Equal(2, (int)typeof(PrintableQuestion).GetField("mCurrAnsRenderIndex", kPrivate).GetValue(run.Items[1]));

			// A short survey fits one page, and every item's text was drawn on it.
			Assert.Single(run.Pages);
			Assert.Equal(new int[] { 0, 0, 0, 0, 0 }, run.PageOfText.ToArray());
			Image page = run.Pages[0];
			// Header and footer inside the 1 inch margins, the questions in the upper part of the
			// body, and nothing under the last question.
			Assert.True(HasInk(page, new Rectangle(100, 100, 650, 25)));
			Assert.True(HasInk(page, new Rectangle(100, 975, 650, 25)));
			Assert.True(HasInk(page, new Rectangle(100, 130, 650, 600)));
			Assert.False(HasInk(page, new Rectangle(0, 850, 850, 110)));
		}

		[Fact]
		public void QuestionsThatOverflowAPageContinueOnTheNext()
		{
			PrintRun run = PrintToPreview(BuildSurvey(30));

			Assert.Equal(35, run.Items.Count);
			Assert.True(run.Pages.Length > 1, "30 more questions need more than one page");
			int last = 0;
			for (int i = 0; i < run.Items.Count; i++)
			{
				// Every question is drawn once, whole on one page, in survey order.
				Assert.True(run.PageOfText[i] >= last, run.Texts[i]);
				last = run.PageOfText[i];
				if (run.Items[i].Answers.Count > 0)
					Assert.Equal(new int[] { run.PageOfText[i] }, run.AnswerPages[run.Items[i]].ToArray());
			}
			Assert.Equal(run.Pages.Length - 1, last);
			// Each page holds some questions and has ink on it.
			for (int p = 0; p < run.Pages.Length; p++)
			{
				Assert.Contains(p, run.PageOfText);
				Assert.True(HasInk(run.Pages[p], new Rectangle(Point.Empty, run.Pages[p].Size)));
			}
		}

		[Fact]
		public void AQuestionTallerThanAPageSpreadsItsAnswersOverPages()
		{
			Survey survey = BuildSurvey(0);
			string[] many = new string[120];
			for (int i = 0; i < many.Length; i++)
				many[i] = "Product " + i;
			AddQuestion(survey, survey.RootChapter.Chapters[0], eQuestionType.eqtMultiSelect, "Which products are on the shelf?", many);

			PrintRun run = PrintToPreview(survey);

			PrintableQuestion big = run.Items[run.Items.Count - 1];
			Assert.IsType<PrintableMSelect>(big);
			Assert.Equal("5.  Which products are on the shelf?", run.Texts[run.Items.Count - 1]);
			// Too tall for the space left under the short questions, it starts on a fresh page,
			// and its answers continue on the pages after it.
			int first = run.PageOfText[run.Items.Count - 1];
			Assert.Equal(1, first);
			List<int> pages = run.AnswerPages[big];
			Assert.True(pages.Count > 1);
			for (int i = 0; i < pages.Count; i++)
				Assert.Equal(first + i, pages[i]);
			Assert.Equal(run.Pages.Length, first + pages.Count);
			Assert.Equal(120, (int)typeof(PrintableQuestion).GetField("mCurrAnsRenderIndex", kPrivate).GetValue(big));
			Assert.False(big.HasMorePages);
		}

		/// <summary>
		/// Prints the survey and lists, for its last item, the list indices of the active entries
		/// drawn on each page: on a page where the item's inIndexField index moves on, those from
		/// where the page started up to the item's inEndField index (the first one left over).
		/// </summary>
		private static List<int> PrintedEntriesOfLastItem(Survey inSurvey, string inIndexField, string inEndField, Func<PrintableQuestion, int, bool> inIsActive, out PrintableQuestion outItem)
		{
			BitmapPreviewDocument doc = new BitmapPreviewDocument();
			PrintEngine engine = new PrintEngine(doc);
			engine.SetSurvey(inSurvey);
			FieldInfo itemsField = typeof(PrintEngine).GetField("mQuestions", kPrivate);
			FieldInfo idxField = typeof(PrintableQuestion).GetField(inIndexField, kPrivate);
			FieldInfo endField = typeof(PrintableQuestion).GetField(inEndField, kPrivate);
			List<int> printed = new List<int>();
			PrintableQuestion item = null;
			int before = 0;
			doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
			{
				if (item == null)
				{
					ArrayList items = (ArrayList)itemsField.GetValue(engine);
					item = (PrintableQuestion)items[items.Count - 1];
				}
				int after = (int)idxField.GetValue(item);
				if (after > before)
				{
					for (int i = before; i < (int)endField.GetValue(item); i++)
						if (inIsActive(item, i))
							printed.Add(i);
				}
				before = after;
			};
			doc.PrintToBitmaps();
			outItem = item;
			return printed;
		}

		[Fact]
		public void AnswersLeftOutOfAQuestionDoNotShiftTheAnswersPrintedOnLaterPages()
		{
			Survey survey = BuildSurvey(0);
			string[] many = new string[120];
			for (int i = 0; i < many.Length; i++)
				many[i] = "Product " + i;
			Question q = AddQuestion(survey, survey.RootChapter.Chapters[0], eQuestionType.eqtMultiSelect, "Which products are on the shelf?", many);
			// The first ten answers are filtered out of this question.
			FieldInfo activeField = typeof(Answer).GetField("mIsActive", kPrivate);
			for (int i = 0; i < 10; i++)
				activeField.SetValue(q.Answers[i], false);

			PrintableQuestion big;
			List<int> printed = PrintedEntriesOfLastItem(survey, "mCurrAnsRenderIndex", "mCurrAnsCalcIndex", (item, i) => item.Answers[i].IsActive, out big);

			// Each of the 110 active answers is printed once, in order, over the pages.
			Assert.Equal(new List<int>(System.Linq.Enumerable.Range(10, 110)), printed);
			Assert.False(big.HasMorePages);
		}

		[Fact]
		public void TopicsLeftOutOfAQuestionDoNotShiftTheTopicsPrintedOnLaterPages()
		{
			Survey survey = BuildSurvey(0);
			Question q = AddQuestion(survey, survey.RootChapter.Chapters[0], eQuestionType.eqtMultiTopics, "How full is each shelf?", "Full", "Half", "Empty");
			// The first ten of the 80 topics are filtered out of this question.
			FieldInfo activeField = typeof(Topic).GetField("mIsActive", kPrivate);
			for (int i = 0; i < 80; i++)
			{
				Topic topic = q.Topics.AddNew();
				topic.ID = q.Topics.Count;
				topic.Index = q.Topics.Count - 1;
				topic.Text = "Shelf " + i;
				if (i < 10)
					activeField.SetValue(topic, false);
			}

			PrintableQuestion multi;
			List<int> printed = PrintedEntriesOfLastItem(survey, "mCurrTopicRenderIndex", "mCurrCalcIndex", (item, i) => item.Topics[i].IsActive, out multi);

			Assert.IsType<PrintableMultiTopics>(multi);
			// Each of the 70 active topics is printed once, in order, over the pages.
			Assert.Equal(new List<int>(System.Linq.Enumerable.Range(10, 70)), printed);
			Assert.False(multi.HasMorePages);
		}
	}
}
