using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Lorbenix.GenericLib;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ClientCommon;
using Xunit;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The field client (011 + 012): its local results store and its PC execute engine.
	/// </summary>
	public class FieldClientTests
	{
		/// <summary>
		/// The engine reads the device's store, which the client starts before any survey runs: a
		/// store used before its start leaves the store's lock with the test's thread, and an upload
		/// thread of a later test then waits for it for ever.
		/// </summary>
		public FieldClientTests()
		{
			string oldDir = Environment.CurrentDirectory;
			Environment.CurrentDirectory = EmulatorTests.MakeDataFolder();
			ResultsDAL.DAL.Start();
			Environment.CurrentDirectory = oldDir;
		}

		/// <summary>
		/// The device's data folder: the client keeps its database at GenInfo.DataPath\DataBase\MainDB.sdf,
		/// a Windows path (c:\Lorbenix\SurveyToGo\Data) that off Windows is taken relative to the current
		/// folder. The store is one per process (one device), so the tests share one temporary folder.
		/// </summary>
		internal static string DeviceFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "stg-device-" + System.Diagnostics.Process.GetCurrentProcess().Id);
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// An interview written by the results store (ResultsDAL) is read back with its answers, and the
		/// store, its SQL CE stand-in and a restart all see the one database file under the data folder.
		/// </summary>
		[Fact]
		public void ResultsStoreKeepsASubjectWithItsAnswers()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = DeviceFolder();
			try
			{
				Environment.CurrentDirectory = dir;
				ResultsDAL.DAL.Start();
				// A restart finds the database it made (no "already exists", no stray backslash folder).
				ResultsDAL.DAL.Start();
				Assert.True(File.Exists(Path.Combine(GenInfo.DataPath, ResultsDAL.kDbDirName, ResultsDAL.kDbFileName)));
				Assert.DoesNotContain(Directory.GetFileSystemEntries(dir), entry => entry.Contains("\\"));

				Surveyor surveyor = new Surveyor("Dana", "org-" + Guid.NewGuid().ToString("N"), "dana");
				ResultsDAL.DAL.FillSurveyorID(surveyor);
				Assert.Equal(surveyor.ID, ResultsDAL.DAL.GetSurveyorID(surveyor.mOrganizationID, "dana"));

				Subject subject = RunSurvey(new[] { "12", "tidy", "1" });
				subject.mSurveyorID = surveyor.ID;
				ResultsDAL.DAL.AddSubject(subject, false);
				Assert.True(subject.ID > 0);

				Subject stored = ResultsDAL.DAL.GetSubject(Guid.Empty, surveyor.ID, subject.ID, false);
				Assert.True(stored.Completed);
				Assert.Equal(subject.mSurveyID, stored.mSurveyID);
				Assert.Equal("tidy", stored.SubjectAnswers.GetAnswerByQuestionID(2).TextAnswer);
				Assert.Equal(1, ResultsDAL.DAL.GetSubjectsCount(true, subject.mSurveyID, surveyor.ID, false, null, true));
			}
			finally
			{
				Environment.CurrentDirectory = oldDir;
			}
		}

		/// <summary>
		/// A survey run by the PC emulator's engine: the engine builds the PC question controls
		/// for each page and walks the survey one question per page until it is submitted.
		/// </summary>
		[Fact]
		public void ObneVanRunsASurveyToTheEnd()
		{
			Subject subject = RunSurvey(new[] { "12", "tidy", "1" });
			Assert.True(subject.Completed);
			Assert.Equal("tidy", subject.SubjectAnswers.GetAnswerByQuestionID(2).TextAnswer);
		}

		/// <summary>
		/// Answers a three-question survey in the PC engine, one question a page, to its end; the
		/// submitted subject.
		/// </summary>
		static Subject RunSurvey(string[] inAnswers)
		{
			Chapter count;
			Survey survey = NewSurvey("Store visit", out count);
			AddQuestion(survey, count, eQuestionType.eqtNumeric, "How many facings?");
			AddQuestion(survey, count, eQuestionType.eqtFreeText, "Remarks");
			AddQuestion(survey, count, eQuestionType.eqtYesNo, "Shelf clean?");

			ObneVan engine = new ObneVan();
			Assert.True(engine.InitSurvey(survey, new Surveyor(), null, 0));
			engine.PagingMode = ePagingMode.ForceToOneQuesInPage;
			engine.Reset(true, null, null);
			Assert.Equal(0, engine.UpdatePageIndex(IdxChangeEventArgs.CreateStartOfSurveyEventArg()));

			// The engine makes its questions from the PC question classes.
			Assert.IsType<SurveyToGo.PCQuestionsGUI.QuestionNumeric>(Shown(engine));
			Assert.Equal("How many facings?", Shown(engine).LogicQuestion.mText);

			int result = 0;
			foreach (string answer in inAnswers)
			{
				engine.SetSubjectAnswerData(Shown(engine).mIdx, answer, null, null);
				result = engine.UpdatePageIndex(IdxChangeEventArgs.CreateNextEventArgs(engine.CurrentPageIndex + 1));
			}
			// Past the last page the survey is submitted (-2).
			Assert.Equal(-2, result);
			engine.WriteToSubject(true, false);
			return engine.CurrentSubject;
		}

		/// <summary>The question on the page that the interviewer sees.</summary>
		static ExecuteQuestion Shown(ObneVan inEngine)
		{
			foreach (ExecuteQuestion q in inEngine.CurrPage.Questions)
			{
				if (q.EffectiveVisible && !q.IsChapterInto)
				{
					return q;
				}
			}
			return null;
		}

		static Question AddQuestion(Survey inSurvey, Chapter inChapter, eQuestionType inType, string inText)
		{
			Question q = inSurvey.Questions.AddNew(inType);
			q.ID = inSurvey.GetNextQuesID();
			q.ChapterID = inChapter.ID;
			q.mText = inText;
			return q;
		}

		/// <summary>
		/// A timer that a survey's script keeps: when it fires, the engine runs the script's OnTimer with
		/// the timer's key (here the script answers the remarks with it).
		/// </summary>
		[Fact]
		public void AScriptTimerRunsTheScriptsOnTimer()
		{
			Chapter count;
			Survey survey = NewSurvey("Timed visit", out count);
			AddQuestion(survey, count, eQuestionType.eqtFreeText, "Remarks");
			ObneVan engine = RunOnTimer(survey, "function OnTimer(key) { SetAnswer(1, 'timer ' + key); }", "lap");
			Assert.Equal("timer lap", engine.CurrentSubject.SubjectAnswers.GetAnswerByQuestionID(1).TextAnswer);
		}

		/// <summary>
		/// A survey with one chapter, "Count", for the questions a test adds.
		/// </summary>
		static Survey NewSurvey(string inName, out Chapter outChapter)
		{
			Survey survey = new Survey();
			survey.ID = Guid.NewGuid();
			survey.mName = inName;
			outChapter = survey.RootChapter.Chapters.AddNew();
			outChapter.ID = survey.GetNextChapterID();
			outChapter.Name = "Count";
			survey.UpdateChapterIndices();
			return survey;
		}

		/// <summary>
		/// Starts the survey in the engine with inScript as its script, lets the timer inKey fire for
		/// two seconds and writes the answers to the subject.
		/// </summary>
		static ObneVan RunOnTimer(Survey survey, string inScript, string inKey)
		{
			SurveyToGo.UserLogic.Impl.UserLogicContents logic = new SurveyToGo.UserLogic.Impl.UserLogicContents();
			logic.Items = new SurveyToGo.UserLogic.Impl.HData[0];
			logic.Source = "function JSDBLInitAllScript() {}\nfunction OnPageRendered() {}\n" + inScript;
			string source;
			Assert.True(GenSerializer.SerializeObjectToString(logic, out source));
			survey.ULSource = source;

			ObneVan engine = new ObneVan();
			Assert.True(engine.InitSurvey(survey, new Surveyor(), null, 0));
			engine.PagingMode = ePagingMode.ForceToOneQuesInPage;
			engine.Reset(true, null, null);
			engine.UpdatePageIndex(IdxChangeEventArgs.CreateStartOfSurveyEventArg());
			engine.Timers.SetTimer(inKey, 500);
			DateTime end = DateTime.Now.AddSeconds(2);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			engine.Timers.RemoveTimer(inKey);
			engine.WriteToSubject(false, false);
			return engine;
		}

		/// <summary>
		/// A survey's script asks whether a single choice holds one of several answers: with the second
		/// answer chosen, ContainsOneOf(1, 3, 2) is true, as Contains(1, 2) is.
		/// </summary>
		[Fact]
		public void AScriptsContainsOneOfFindsTheChosenAnswerAmongSeveral()
		{
			Chapter count;
			Survey survey = NewSurvey("Brand check", out count);
			Question brand = AddQuestion(survey, count, eQuestionType.eqtAmerican, "Which brand?");
			foreach (string text in new[] { "Alpha", "Beta", "Gamma" })
			{
				Answer answer = brand.Answers.AddNew();
				answer.ID = brand.Answers.Count;
				answer.Index = brand.Answers.Count - 1;
				answer.Text = text;
			}
			AddQuestion(survey, count, eQuestionType.eqtFreeText, "Remarks");
			ObneVan engine = RunOnTimer(survey,
				"function OnTimer(key) { SetAnswer(1, 2); SetAnswer(2, Contains(1, 2) + ',' + ContainsOneOf(1, 3, 2)); }", "check");
			Assert.Equal("true,true", engine.CurrentSubject.SubjectAnswers.GetAnswerByQuestionID(2).TextAnswer);
		}

		/// <summary>
		/// The client's assignings (asked when a script reads another survey's quotas): a survey the
		/// client holds no assigning for is not assigned, and has no instance.
		/// </summary>
		[Fact]
		public void ASurveyWithoutAssigningIsNotAssigned()
		{
			Guid survey = Guid.NewGuid();
			Assert.False(SurveyToGo.Pocket.ExtraTools.AssigningMgr.Manager.IsSurveyAssigned(survey));
			Assert.Equal(-1, SurveyToGo.Pocket.ExtraTools.AssigningMgr.Manager.GetInstanceIdBySurveyId(survey));
		}
	}
}
