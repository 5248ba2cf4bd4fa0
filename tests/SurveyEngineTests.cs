/*
 * Drives the designer's survey editing model directly against a file store in a fresh temporary
 * folder per test. Each test signs in a user through the static DBMain keeper, creates a survey in
 * a SurveyEngine, adds chapters and questions, and then checks moves, rules, validation,
 * translation, saving, backup recovery and reload against what the engine and the store report.
 * Cut and paste go through a clipboard held by a ClipboardHolder, which the engine reaches through
 * the holder interface; the engine must be given a drop target before it pastes. Reading a survey
 * back always uses a new FSStore over the same root, so checks see only what was written to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SPSGWrap;
using SurveyToGo.Logic;
using SurveyToGo.Storing;
using SurveyToGo.Storing.FileSystem;
using SurveyToGo.SurveyModel;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The designer's editing model (041 SurveyEngine) over the local file store (037) in a
	/// temporary folder: the steps the designer's tree, menus and dialogs take.
	/// </summary>
	public class SurveyEngineTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own store root, deleted
		/// in Dispose.
		/// </summary>
		private readonly string mRoot;

		/// <summary>The designer's main window holds the one clipboard all its engines share.</summary>
		private class ClipboardHolder : ISurveyClipboardHolder
		{
			/// <summary>
			/// One clipboard per holder; an engine pastes what was cut into its holder's clipboard.
			/// </summary>
			private readonly SurveyClipBoard mClipBoard = new SurveyClipBoard();
			public SurveyClipBoard SurveyClipBoard { get { return mClipBoard; } }
		}

		public SurveyEngineTests()
		{
			mRoot = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mRoot);
		}

		public void Dispose()
		{
			try { Directory.Delete(mRoot, true); } catch { }
		}

		/// <summary>A new survey records the signed-in user as its creator (after the designer's login).</summary>
		private static void SignedIn()
		{
			// Only the keeper's user info is set and settings stay null; the user name becomes the
			// creator name of new surveys.
			STDLocalWSKeeper keeper = new STDLocalWSKeeper();
			keeper.UserInfo = new DBMainWire.UserInfo("Acme", "ann", "secret", "");
			DBMain.BaseInit(keeper, null);
		}

		private static SurveyEngine NewSurvey(ISurveyClipboardHolder inHolder)
		{
			SignedIn();
			SurveyEngine engine = new SurveyEngine(inHolder);
			engine.CreateNewSurvey();
			// Makes the survey root current so the first AddNewChapter(false) adds a top-level
			// chapter.
			Assert.True(engine.GotoSurvey());
			return engine;
		}

		private static Question AddQuestion(SurveyEngine inEngine, eQuestionType inType, string inText, params string[] inAnswers)
		{
			Question question = inEngine.AddNewQuestion(inType);
			Assert.NotNull(question);
			question.mText = inText;
			foreach (string text in inAnswers)
			{
				Answer answer = question.Answers.AddNew();
				// Answer IDs are one-based and indexes zero-based: "Alpha" gets ID 1 and Index 0,
				// "Beta" ID 2 and Index 1.
				answer.ID = question.Answers.Count;
				answer.Index = question.Answers.Count - 1;
				answer.Text = text;
			}
			// Tells the engine the question's data changed, which also marks the survey dirty.
			inEngine.DoQuesDataChanged(question);
			return question;
		}

		[Fact]
		public void ASurveyBuiltInTheDesignerIsSavedAndLoadedBack()
		{
			ClipboardHolder holder = new ClipboardHolder();
			SurveyEngine engine = NewSurvey(holder);
			Assert.True(engine.SurveyIsNew);
			Assert.Equal("ann", engine.Survey.mCreatorName);

			// With false the chapter is added beside the current position, not under it, and
			// becomes the current chapter.
			Chapter shelf = engine.AddNewChapter(false);
			Assert.NotNull(shelf);
			Assert.Same(shelf, engine.CurrChapter);
			shelf.Name = "Shelf";
			Question brand = AddQuestion(engine, eQuestionType.eqtAmerican, "Which brand?", "Alpha", "Beta");
			Question note = AddQuestion(engine, eQuestionType.eqtFreeText, "Any note?");
			Question facings = AddQuestion(engine, eQuestionType.eqtNumeric, "How many facings?");
			Assert.Equal(new string[] { "Which brand?", "Any note?", "How many facings?" }, Texts(engine.Survey));
			Assert.Same(shelf, brand.Chapter);
			Assert.Equal(3, shelf.Questions.Count);
			Assert.True(engine.SurveyIsDirty);

			// Entrance rules name questions by their one-based place; a rule reaches the logic creator
			// when the designer leaves the question.
			Assert.True(engine.GotoQuestion(note));
			// The rule is set on the current question's attached data and is handed to the user
			// logic only when another question is selected, which is why brand is selected last.
			engine.QuesAttachedData.EntranceRule = "Answered(1) || Answered(3)";
			Assert.True(engine.GotoQuestion(facings));
			engine.QuesAttachedData.EntranceRule = "Answered(1) && Answered(2)";
			Assert.True(engine.GotoQuestion(brand));
			// GetCondition takes the question's zero-based index, while the rule text counts from
			// one.
			Assert.Equal("Answered(1) || Answered(3)", engine.UserLogic.GetCondition(note.mIdx));
			Assert.Equal("Answered(1) && Answered(2)", engine.UserLogic.GetCondition(facings.mIdx));

			// Dragging the facings question before the brand question: a cut and a paste before it.
			holder.SurveyClipBoard.CutItems(new List<SurveyObject> { facings }, engine);
			// The target is given by the question's index; pasting with DragBefore puts the cut
			// question in front of it.
			engine.SetDropTarget(brand.mIdx);
			Assert.True(engine.PasteItems(eActionMode.DragBefore));
			Assert.Equal(new string[] { "How many facings?", "Which brand?", "Any note?" }, Texts(engine.Survey));
			Assert.True(holder.SurveyClipBoard.IsEmpty);
			// References follow the questions, the moved one included, and so does its own rule.
			Assert.Equal("Answered(2) || Answered(1)", engine.UserLogic.GetCondition(2));
			// Trace: order brand, note, facings (1, 2, 3) becomes facings, brand, note, so 1
			// becomes 2 and 3 becomes 1 in note's rule (now index 2) and facings' rule (now index
			// 0) becomes "Answered(2) && Answered(3)".
			Assert.Equal("Answered(2) && Answered(3)", engine.UserLogic.GetCondition(0));

			// Removing it: a reference to a removed question is marked -1.
			engine.RemoveItems(new SurveyObject[] { engine.Survey.Questions[0] });
			// After removing facings, brand is 1 and note 2; note's rule "Answered(2) ||
			// Answered(1)" becomes "Answered(1) || Answered(-1)".
			Assert.Equal(new string[] { "Which brand?", "Any note?" }, Texts(engine.Survey));
			Assert.Equal("Answered(1) || Answered(-1)", engine.UserLogic.GetCondition(1));

			ISurveyStoreFolder folder = new FSStore(mRoot).CreateNewFolder("Design");
			// SaveNew assigns the survey its ID, stores it under the given name, writes the file
			// named after that ID in the folder and clears the dirty flag.
			Assert.True(engine.SaveNew(folder, "Shop audit", eSurveyMode.Draft));
			Guid id = engine.Survey.ID;
			Assert.NotEqual(Guid.Empty, id);
			Assert.False(engine.SurveyIsDirty);
			Assert.True(File.Exists(Path.Combine(mRoot, "Design", id + ".srv")));

			// A new store and a new engine show only what reached the disk.
			ISurveyStoreSurvey stored = new FSStore(mRoot).GetSurveyByID(id);
			SurveyEngine again = new SurveyEngine(new ClipboardHolder());
			again.LoadSurvey(stored);
			Assert.Equal("Shop audit", again.Survey.mName);
			Assert.Equal(new string[] { "Which brand?", "Any note?" }, Texts(again.Survey));
			Assert.Equal("Beta", again.Survey.Questions[0].Answers[1].Text);
			Assert.Equal("Shelf", again.Survey.RootChapter.Chapters[0].Name);
			Assert.Equal(2, again.Survey.RootChapter.Chapters[0].Questions.Count);
			Assert.Equal("Answered(1) || Answered(-1)", again.UserLogic.GetCondition(1));
			Assert.False(again.SurveyIsDirty);
		}

		[Fact]
		public void SurveyTextsGoToExcelForTranslationAndComeBack()
		{
			SurveyEngine engine = NewSurvey(new ClipboardHolder());
			Chapter shelf = engine.AddNewChapter(false);
			shelf.Name = "Shelf";
			Question brand = AddQuestion(engine, eQuestionType.eqtAmerican, "Which brand?", "Alpha", "Beta");
			// Adds a language to the survey and returns it with the LangID used below.
			SurveyLanguage french = engine.CreateNewLang(1252, "fr-FR", "French", false);
			// NoSameLangName returns false for a name that differs only in case from an existing
			// one.
			Assert.False(engine.NoSameLangName("french"));

			string file = Path.Combine(mRoot, "texts.xls");
			// Writes the texts of that language to the workbook; GetImportSurveyTextsLang then
			// reads the same language ID back from the file.
			Assert.True(engine.ExportSurveyTexts(french.LangID, file, true));
			Assert.True(File.Exists(file));
			int lang;
			string log;
			Assert.True(engine.GetImportSurveyTextsLang(file, out lang, out log));
			Assert.Equal(french.LangID, lang);

			// The translator fills column E beside each original text (column D; C for a question).
			WorkbookWrap.ExcelBook book = new WorkbookWrap.ExcelBook(file);
			Dictionary<string, string> translations = new Dictionary<string, string>
			{
				{ "Which brand?", "Quelle marque ?" }, { "Beta", "Bêta" }, { "Shelf", "Rayon" }
			};
			int translated = 0;
			// book[sheet, row, column] is zero-based; row 0 is skipped and the loop stops at the
			// first row with nothing in column A.
			for (int row = 1; book[0, row, 0] != null; row++)
			{
				// Rows whose column A starts with "QQ" hold the original in column C, all others
				// in column D; the translation goes in column E.
				object original = book[0, row, 0].ToString().StartsWith("QQ") ? book[0, row, 2] : book[0, row, 3];
				if (original != null && translations.ContainsKey(original.ToString()))
				{
					book[0, row, 4] = translations[original.ToString()];
					translated++;
				}
			}
			// Exactly three originals match: the question text, the answer "Beta" and the chapter
			// name.
			Assert.Equal(3, translated);
			book.Save();
			book.Close();

			// An empty log means every row was taken in.
			Assert.True(engine.ImportSurveyTexts(file, null, out log));
			Assert.Equal(string.Empty, log);
			engine.Survey.CurrentLanguageID = french.LangID;
			Assert.Equal("Quelle marque ?", brand.TranslatedText);
			Assert.Equal("Bêta", brand.Answers[1].TranslatedText);
			// An answer left untranslated shows its original text.
			Assert.Equal("Alpha", brand.Answers[0].TranslatedText);
			Assert.Equal("Rayon", shelf.TranslateName);
			// -1 switches back to the original texts.
			engine.Survey.CurrentLanguageID = -1;
			Assert.Equal("Which brand?", brand.TranslatedText);
		}

		[Fact]
		public void InvalidQuestionsAndSurveyCodeAreReportedAndNothingIsSaved()
		{
			SurveyEngine engine = NewSurvey(new ClipboardHolder());
			string invalidQuestions = null;
			eSurveyErrorSource errorSource = eSurveyErrorSource.Unknown;
			string[] surveyErrors = null;
			// The handlers keep what the engine reports; they stay null until the matching event
			// fires.
			engine.InvalidQuestions += delegate(string inMsg) { invalidQuestions = inMsg; };
			engine.InvalidSurvey += delegate(eSurveyErrorSource inSource, string[] inErrors) { errorSource = inSource; surveyErrors = inErrors; };

			engine.AddNewChapter(false);
			Question facings = AddQuestion(engine, eQuestionType.eqtNumeric, "How many facings?");
			// A minimum above the maximum makes the question invalid at save time.
			facings.RangeMin = 10;
			facings.RangeMax = 1;

			ISurveyStoreFolder folder = new FSStore(mRoot).CreateNewFolder("Design");
			// SaveNew fails, reports the questions through InvalidQuestions, keeps the survey
			// dirty and writes nothing to the store.
			Assert.False(engine.SaveNew(folder, "Broken", eSurveyMode.Draft));
			Assert.Contains("Lower Limit should be less then Upper Limit", invalidQuestions);
			Assert.True(engine.SurveyIsDirty);
			Guid id = engine.Survey.ID;
			Assert.Null(new FSStore(mRoot).GetSurveyByID(id));

			// With the range mended, the survey's own code block does not compile.
			facings.RangeMax = 20;
			// The survey's code block is compiled when the survey is saved; this one has a syntax
			// error.
			engine.SurveyBlockCode = "int Twice(int v) { return v * ; }";
			Assert.False(engine.SaveSurvey(null));
			Assert.Equal(eSurveyErrorSource.SurveyBlock, errorSource);
			Assert.NotEmpty(surveyErrors);
			// CheckCodeBlock returns the compile errors, and null when the block compiles.
			Assert.NotEmpty(engine.CheckCodeBlock(engine.SurveyBlockCode));

			engine.SurveyBlockCode = "int Twice(int v) { return v * 2; }";
			Assert.Null(engine.CheckCodeBlock(engine.SurveyBlockCode));
			// SaveSurvey(null) now succeeds, and the survey can be read from the store under the
			// ID it had before.
			Assert.True(engine.SaveSurvey(null));
			Assert.False(engine.SurveyIsDirty);
			Survey saved = new FSStore(mRoot).GetSurveyByID(id).SurveyData;
			Assert.Equal("How many facings?", saved.Questions[0].mText);
			// RangeMax is a decimal, so the expected value is written as 20m.
			Assert.Equal(20m, saved.Questions[0].RangeMax);
		}

		[Fact]
		public void UnsavedEditsComeBackFromTheBackupFile()
		{
			SurveyEngine engine = NewSurvey(new ClipboardHolder());
			engine.AddNewChapter(false);
			Question brand = AddQuestion(engine, eQuestionType.eqtAmerican, "Which brand?", "Alpha", "Beta");
			Assert.True(engine.SaveNew(new FSStore(mRoot).CreateNewFolder("Design"), "Shop audit", eSurveyMode.Draft));
			Guid id = engine.Survey.ID;

			// An edit that was not saved yet, then the file the backup timer writes.
			brand.mText = "Which brand first?";
			// The change stays in memory and is not saved to the store.
			engine.DoQuesDataChanged(brand);
			string backup = Path.Combine(mRoot, "backup.xml");
			// Writes the engine's current, unsaved state to an XML file that a DataSet can read
			// back.
			engine.SaveToFile(backup);
			engine.Close();

			System.Data.DataSet recovered = new System.Data.DataSet();
			recovered.ReadXml(backup);
			SurveyEngine again = new SurveyEngine(new ClipboardHolder());
			// Recover takes the stored survey and the backup data; the result keeps the stored ID
			// but shows the unsaved text and is marked dirty.
			again.Recover(new FSStore(mRoot).GetSurveyByID(id), recovered);
			Assert.Equal(id, again.Survey.ID);
			Assert.Equal("Which brand first?", again.Survey.Questions[0].mText);
			Assert.True(again.SurveyIsDirty);
			// The store itself still holds the text as last saved.
			Assert.Equal("Which brand?", new FSStore(mRoot).GetSurveyByID(id).SurveyData.Questions[0].mText);
		}

		[Fact]
		public void AnInvalidRuleOfTheCurrentQuestionStopsTheSave()
		{
			SurveyEngine engine = NewSurvey(new ClipboardHolder());
			engine.AddNewChapter(false);
			Question brand = AddQuestion(engine, eQuestionType.eqtAmerican, "Which brand?", "Alpha", "Beta");
			Question note = AddQuestion(engine, eQuestionType.eqtFreeText, "Any note?");
			Assert.True(engine.GotoQuestion(note));
			// An incomplete rule on the question that is still selected; it has not been handed
			// over by leaving the question.
			engine.QuesAttachedData.EntranceRule = "Answered(1) &&";

			Assert.False(engine.SaveNew(new FSStore(mRoot).CreateNewFolder("Design"), "Broken rule", eSurveyMode.Draft));
			// The save still checks the current question's rule, fails, and records the error on
			// that question.
			Assert.Contains("Illegal Execution Rule", note.InvalidError);
			Assert.True(engine.SurveyIsDirty);
			Assert.Null(new FSStore(mRoot).GetSurveyByID(engine.Survey.ID));
		}

		[Fact]
		public void AQuestionDroppedBeforeASubChapterKeepsTheTreeAndSurveyOrder()
		{
			ClipboardHolder holder = new ClipboardHolder();
			SurveyEngine engine = NewSurvey(holder);
			Chapter intro = engine.AddNewChapter(false);
			intro.Name = "Intro";
			Question remark = AddQuestion(engine, eQuestionType.eqtFreeText, "Remark");
			Assert.True(engine.GotoSurvey());
			Chapter shelf = engine.AddNewChapter(false);
			shelf.Name = "Shelf";
			AddQuestion(engine, eQuestionType.eqtAmerican, "Which brand?", "Alpha", "Beta");
			AddQuestion(engine, eQuestionType.eqtFreeText, "Any note?");
			Assert.True(engine.GotoChapter(shelf));
			// With true the new chapter is added inside the current chapter, Shelf.
			Chapter back = engine.AddNewChapter(true);
			back.Name = "Back";
			Assert.Same(shelf, back.Parent);

			// Dragging the remark onto the Back sub-chapter's upper edge: it joins Shelf after its questions.
			holder.SurveyClipBoard.CutItems(new List<SurveyObject> { remark }, engine);
			// This SetDropTarget overload takes a chapter instead of a question index.
			engine.SetDropTarget(back);
			Assert.True(engine.PasteItems(eActionMode.DragBefore));
			// Back comes after Shelf's own questions, so dropping before it puts Remark last among
			// Shelf's questions.
			Assert.Equal(new string[] { "Which brand?", "Any note?", "Remark" }, Texts(engine.Survey));
			List<string> inShelf = new List<string>();
			foreach (Question q in shelf.Questions)
			{
				inShelf.Add(q.mText);
			}
			// The survey's flat question order must match the order of Shelf's questions.
			Assert.Equal(Texts(engine.Survey), inShelf.ToArray());
		}

		/// <summary>
		/// Question texts in the survey's flat question order, used to compare orders.
		/// </summary>
		private static string[] Texts(Survey inSurvey)
		{
			List<string> texts = new List<string>();
			foreach (Question q in inSurvey.Questions)
			{
				texts.Add(q.mText);
			}
			return texts.ToArray();
		}
	}
}
