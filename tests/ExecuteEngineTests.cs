/*
 * Tests the survey execution engine by driving a small subclass through a three-question survey
 * built in memory. Start builds the engine: it calls Init, sets one-question paging, calls Reset
 * and moves to the first page. Next then answers the visible question and steps forward with
 * UpdatePageIndex, as the navigator would. Navigation that the engine starts itself, through
 * GotoQuestion or GotoChapter, goes through the overridden DoNavigate, which records its arguments
 * and result for the assertions. Other tests cover rules compiled with UserLogicCreator, restoring
 * a saved subject, and how ExecuteData's timers, navigation stack and scale orders survive
 * Serialize and Deserialize.
 */
using System;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Creator;
using SurveyToGo.UserLogic.Interfaces;
using Xunit;

namespace SurveyToGo.Tests
{
	public class ExecuteEngineTests
	{
		/// <summary>
		/// The engine as a program drives it: the navigation it asks for itself (GotoNext,
		/// GotoChapter ...) comes back through DoNavigate, which the field client hands to its
		/// navigator and from there to UpdatePageIndex.
		/// </summary>
		class Engine : ExecuteEngine
		{
			/// <summary>
			/// Each DoNavigate call overwrites these two fields, so they only describe the most
			/// recent navigation the engine started itself.
			/// </summary>
			public int LastNavigateResult;
			public IdxChangeEventArgs LastNavigateArgs;

			protected override string GetEEString(eExecuteEngineStrings inString)
			{
				// Only these two keys get fixed texts. Any other key falls back to the enum
				// member's name.
				switch (inString)
				{
					case eExecuteEngineStrings.MissingAnswer: return "Please answer";
					case eExecuteEngineStrings.EEQuotaExceeded: return "Quota {0} is full";
				}
				return inString.ToString();
			}

			protected override bool ShouldUseHTML()
			{
				return false;
			}

			protected override void DoNavigate(IdxChangeEventArgs inNavParams)
			{
				LastNavigateArgs = inNavParams;
				// This uses the same UpdatePageIndex call the tests make directly, so a jump asked
				// for by survey logic lands on a page exactly as Next does.
				LastNavigateResult = UpdatePageIndex(inNavParams);
			}

			protected override int GetBucketCount(int bucketId, int inIgnoreSubjectID)
			{
				// Every quota bucket reports a count of 0, whichever subject is to be ignored.
				return 0;
			}
		}

		/// <summary>
		/// Chapter "Count" holds a numeric question and a free-text one, chapter "Shelf" a yes/no
		/// question; one question per page.
		/// </summary>
		static Survey BuildSurvey(out Chapter outShelf)
		{
			Survey survey = new Survey();
			survey.ID = Guid.NewGuid();
			survey.mName = "Store visit";

			Chapter count = survey.RootChapter.Chapters.AddNew();
			count.ID = survey.GetNextChapterID();
			count.Name = "Count";
			Chapter shelf = survey.RootChapter.Chapters.AddNew();
			shelf.ID = survey.GetNextChapterID();
			shelf.Name = "Shelf";
			// This runs once both chapters exist and before any question is linked to them.
			// GotoChapter later navigates by the chapter's Idx.
			survey.UpdateChapterIndices();

			// Questions take IDs from GetNextQuesID in this order. The tests rely on the numeric
			// question having ID 1, in GetAnswerByQuestionID(1) and in rule texts such as
			// "Answer(1)".
			AddQuestion(survey, count, eQuestionType.eqtNumeric, "How many facings?");
			AddQuestion(survey, count, eQuestionType.eqtFreeText, "Remarks");
			AddQuestion(survey, shelf, eQuestionType.eqtYesNo, "Shelf clean?");
			outShelf = shelf;
			return survey;
		}

		static Question AddQuestion(Survey inSurvey, Chapter inChapter, eQuestionType inType, string inText)
		{
			Question q = inSurvey.Questions.AddNew(inType);
			q.ID = inSurvey.GetNextQuesID();
			q.ChapterID = inChapter.ID;
			q.mText = inText;
			return q;
		}

		static Engine Start(Survey inSurvey)
		{
			Engine engine = new Engine();
			// Init must succeed before the paging mode is set and Reset is called.
			Assert.True(engine.Init(inSurvey, new Surveyor(), null, null, null, 0, "1.0"));
			// One question per page lets Shown and ShownText treat a page as a single question.
			engine.PagingMode = ePagingMode.ForceToOneQuesInPage;
			engine.Reset(true, null, null);
			// The start-of-survey event must return 0 before any test steps forward.
			Assert.Equal(0, engine.UpdatePageIndex(IdxChangeEventArgs.CreateStartOfSurveyEventArg()));
			return engine;
		}

		static ExecuteQuestion Shown(Engine inEngine)
		{
			foreach (ExecuteQuestion q in inEngine.CurrPage.Questions)
			{
				// Hidden entries and chapter-intro entries are skipped. The first visible real
				// question wins, and null comes back when there is none.
				if (q.EffectiveVisible && !q.IsChapterInto)
				{
					return q;
				}
			}
			return null;
		}

		/// <summary>Answers what is on the page and presses Next, as the navigator does.</summary>
		static int Next(Engine inEngine, string inAnswer, out IdxChangeEventArgs outArgs)
		{
			ExecuteQuestion q = Shown(inEngine);
			// A null answer leaves the question unanswered, which UnansweredQuestionKeepsThePage
			// relies on.
			if (q != null && inAnswer != null)
			{
				inEngine.SetSubjectAnswerData(q.mIdx, inAnswer, null, null);
			}
			// The target index is the current index plus one, as a Next press asks for.
			outArgs = IdxChangeEventArgs.CreateNextEventArgs(inEngine.CurrentPageIndex + 1);
			return inEngine.UpdatePageIndex(outArgs);
		}

		static string ShownText(Engine inEngine)
		{
			ExecuteQuestion q = Shown(inEngine);
			return q == null ? null : q.LogicQuestion.mText;
		}

		[Fact]
		public void NextWalksTheSurveyAndSubmitsAfterTheLastPage()
		{
			Chapter shelf;
			Engine engine = Start(BuildSurvey(out shelf));
			Assert.Equal("How many facings?", ShownText(engine));

			IdxChangeEventArgs e;
			// UpdatePageIndex also returns 0 when the page is held (see
			// UnansweredQuestionKeepsThePage). The move is therefore checked through e and the
			// shown text.
			Assert.Equal(0, Next(engine, "12", out e));
			Assert.False(e.Cancel);
			Assert.Equal("Remarks", ShownText(engine));
			Assert.Equal(0, Next(engine, "tidy", out e));
			Assert.Equal("Shelf clean?", ShownText(engine));

			// Back returns to the page before and drops its answer.
			Assert.Equal(0, engine.UpdatePageIndex(IdxChangeEventArgs.CreatePrevEventArgs(engine.CurrentPageIndex + 1)));
			Assert.Equal("Remarks", ShownText(engine));
			Assert.Equal(0, Next(engine, "tidy", out e));

			// Past the last page the survey is submitted (-2).
			Assert.Equal(-2, Next(engine, "1", out e));
			// Writing to the subject after the final page marks it completed and stores the
			// answers as text.
			engine.WriteToSubject(true, false);
			Assert.True(engine.CurrentSubject.Completed);
			Assert.Equal("12", engine.CurrentSubject.SubjectAnswers.GetAnswerByQuestionID(1).TextAnswer);
		}

		[Fact]
		public void UnansweredQuestionKeepsThePage()
		{
			Chapter shelf;
			Engine engine = Start(BuildSurvey(out shelf));
			int page = engine.CurrentPageIndex;

			IdxChangeEventArgs e;
			Assert.Equal(0, Next(engine, null, out e));
			// The refusal is reported through CantExitPage and the index does not move.
			Assert.True(e.CantExitPage);
			Assert.Equal(page, engine.CurrentPageIndex);
			Assert.Equal("How many facings?", ShownText(engine));
		}

		[Fact]
		public void ChapterAndQuestionJumps()
		{
			Chapter shelf;
			Survey survey = BuildSurvey(out shelf);
			Engine engine = Start(survey);

			// The chapter menu: jump over "Remarks" straight into the shelf chapter.
			engine.SetSubjectAnswerData(Shown(engine).mIdx, "3", null, null);
			Assert.Equal(0, engine.UpdatePageIndex(IdxChangeEventArgs.CreateChapterEventArgs(shelf)));
			Assert.Equal("Shelf clean?", ShownText(engine));
			Assert.Equal(shelf.ID, Shown(engine).Chapter.ID);

			// Survey logic asks for a question: GotoQuestion goes through DoNavigate.
			engine.SetSubjectAnswerData(Shown(engine).mIdx, "1", null, null);
			// GotoQuestion takes the question's mIdx. The args DoNavigate recorded carry the
			// Question object itself.
			engine.GotoQuestion(survey.Questions[1].mIdx);
			Assert.Same(survey.Questions[1], engine.LastNavigateArgs.QuestionToJumpTo);
			Assert.Equal(0, engine.LastNavigateResult);
			Assert.Equal("Remarks", ShownText(engine));

			// And back to a chapter by its index.
			engine.SetSubjectAnswerData(Shown(engine).mIdx, "x", null, null);
			// GotoChapter takes the chapter's Idx, not its ID.
			engine.GotoChapter(shelf.Idx);
			Assert.Equal("Shelf clean?", ShownText(engine));
		}

		[Fact]
		public void RulesCompiledBySurveyLogicAreObeyed()
		{
			Chapter shelf;
			Survey survey = BuildSurvey(out shelf);
			Question facings = survey.Questions[0];

			// The designer's rules: more than 10 facings is refused with a message; no facings
			// jumps over "Remarks" to the shelf question (rules name questions one-based).
			UserLogicCreator creator = new UserLogicCreator();
			creator.Create();
			Question clean = survey.Questions[2];
			// Adding 1 turns the zero-based mIdx into the one-based numbering the rule text uses.
			// When Answer(1) is not 0, ejqrNext applies.
			JumpInfo jump = new JumpInfo(new JumpInfo.JumpCondition[] { new JumpInfo.JumpCondition("Answer(1) == 0", eJumpQuestionResult.ejqrIndex, clean.mIdx + 1) }, eJumpQuestionResult.ejqrNext, -1);
			Assert.True(creator.SetJump(facings.mIdx, jump));
			ValidateInfo valid = new ValidateInfo(new ValidateInfo.ValidateCondition[] { new ValidateInfo.ValidateCondition("Answer(1) > 10", "At most 10 facings") });
			valid.conditions[0].ID = 1;
			Assert.True(creator.SetValidation(facings.mIdx, valid));
			string[] errors;
			SurveyLogic logic = creator.Save(out errors);
			Assert.Null(errors);
			survey.ULAssembly = logic.compiledAssembly;
			survey.ULClassName = logic.mainClassName;

			Engine engine = Start(survey);
			Assert.NotNull(engine.UserAccesiableUserLogic);
			int page = engine.CurrentPageIndex;

			IdxChangeEventArgs e;
			// "42" breaks the "> 10" condition, so its message comes back as e.Reason and the page
			// is kept.
			Assert.Equal(0, Next(engine, "42", out e));
			Assert.True(e.CantExitPage);
			Assert.Equal("At most 10 facings", e.Reason);
			Assert.Equal(page, engine.CurrentPageIndex);

			// "0" passes validation and meets the jump condition, so "Remarks" is skipped.
			Assert.Equal(0, Next(engine, "0", out e));
			Assert.False(e.CantExitPage);
			Assert.Equal("Shelf clean?", ShownText(engine));
		}

		[Fact]
		public void AnUnsavedSurveyGetsAnIdAndTheSurveyorKeepsHis()
		{
			Chapter shelf;
			Survey survey = BuildSurvey(out shelf);
			// An empty ID marks the survey as unsaved. After Init and Reset the survey has a new
			// ID, the subject carries it, and the surveyor's ID is unchanged.
			survey.ID = Guid.Empty;
			Surveyor surveyor = new Surveyor("ann", Guid.NewGuid().ToString(), "7");
			Guid surveyorID = Guid.NewGuid();
			surveyor.ID = surveyorID;

			Engine engine = new Engine();
			Assert.True(engine.Init(survey, surveyor, null, null, null, 0, "1.0"));
			engine.Reset(true, null, null);
			Assert.Equal(surveyorID, surveyor.ID);
			Assert.NotEqual(Guid.Empty, survey.ID);
			Assert.Equal(survey.ID, engine.CurrentSubject.mSurveyID);
		}

		[Fact]
		public void ASubjectIsRestoredAfterItsFirstQuestionWasRemoved()
		{
			Chapter shelf;
			Survey survey = BuildSurvey(out shelf);
			Engine engine = Start(survey);
			IdxChangeEventArgs e;
			Assert.Equal(0, Next(engine, "12", out e));
			engine.WriteToSubject(true, false);
			Subject subject = engine.CurrentSubject;
			// The survey's first question, ID 9, left unanswered, was removed after the subject
			// was saved.
			subject.QuestionIDsByOrder = "9," + subject.QuestionIDsByOrder;

			// A fresh engine takes the stored subject. Writing it back must keep question 1's
			// answer despite the unknown ID.
			Engine again = Start(survey);
			again.CurrentSubject = subject;
			again.WriteToSubject(true, false);
			Assert.Equal("12", again.CurrentSubject.SubjectAnswers.GetAnswerByQuestionID(1).TextAnswer);
		}

		[Fact]
		public void TimersAndNavigationSurviveTheSubjectsBag()
		{
			ExecuteData data = new ExecuteData();
			TimersInfo.TimerInfo timer = new TimersInfo.TimerInfo();
			timer.Key = "Idle";
			timer.Interval = 1500;
			timer.Enabled = true;
			data.TimerInfo.SetTimer("Idle", timer);
			data.NavigationData.PushNavigationEvent(new NavigationEvent(3, -1));

			ExecuteData back = ExecuteData.Deserialize(data.Serialize());
			Assert.True(back.HasTimerInfo);
			// Looking up "IDLE" finds the timer stored as "Idle", so keys match regardless of case
			// while Key keeps its original casing.
			TimersInfo.TimerInfo read = back.TimerInfo.GetTimer("IDLE");
			Assert.Equal("Idle", read.Key);
			Assert.Equal(1500, read.Interval);
			Assert.True(read.Enabled);
			// The pushed navigation event comes back from the stack with page index 3.
			Assert.Equal(3, back.NavigationData.PopNavigationEvent().PageIndex);

			// Setting null under any casing of the key removes the timer.
			back.TimerInfo.SetTimer("idle", null);
			Assert.Empty(back.TimerInfo.GetAllTimers());
		}

		[Fact]
		public void ScaleOrdersSurviveTheSubjectsBag()
		{
			ExecuteData data = new ExecuteData();
			// Each scale ID stores an order array and a flag. After the round-trip, GetScaleRandom
			// returns the same array and hands back the flag through its out parameter.
			data.SetScaleRandom(7, new int[] { 2, 0, 1 }, true);
			data.SetScaleRandom(9, new int[] { 1, 0 }, false);

			ExecuteData back = ExecuteData.Deserialize(data.Serialize());
			bool group;
			Assert.Equal(new int[] { 2, 0, 1 }, back.GetScaleRandom(7, out group));
			Assert.True(group);
			Assert.Equal(new int[] { 1, 0 }, back.GetScaleRandom(9, out group));
			Assert.False(group);
		}
	}
}
