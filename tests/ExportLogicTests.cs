/*
 * Exercises the results export and import end to end against the server at the fixture's URL. Each
 * test first calls StoreSurveyWithResults, which signs in through DBMain and stores a survey, its
 * instance and two interviews. It then calls InitExportHelper with the same login, and only after
 * that calls ExportHelper.Export or ExportHelper.Import. The checks read the written workbook
 * through WorkbookWrap, or read the server's results again through a fresh WSStore. Every test
 * gets its own temporary folder, and the export settings cache sits in its "cache" subfolder.
 * DBMain.Service is static, so a test that changes its URL must restore it.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using SPSGWrap;
using SurveyToGo.ExportWizard;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// 015's export job as the command-line tool (025 Logic.DoExport / DoImport) drives it:
	/// ExportHelper.Init with the login, then ExportHelper.Export (CreateExportInfo, the provider
	/// loaded from BuiltInProviders.dll in the providers folder beside the programs, the results
	/// fetched from the server stand-in) and ExportHelper.Import (ResultsImporter reading Excel
	/// through 034).
	/// </summary>
	public class ExportLogicTests : IClassFixture<ServerFixture>, IDisposable
	{
		/// <summary>
		/// The fixture is shared by every test in the class, so each test keeps its surveys apart
		/// by giving each stored folder a new GUID name.
		/// </summary>
		private readonly ServerFixture mServer;
		/// <summary>
		/// A new GUID-named temp folder is made for each test instance. Output files and the
		/// "cache" subfolder therefore never meet files from another test.
		/// </summary>
		private readonly string mFolder;

		public ExportLogicTests(ServerFixture inServer)
		{
			mServer = inServer;
			mFolder = Path.Combine(Path.GetTempPath(), "stg-exportlogic-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mFolder);
		}

		/// <summary>
		/// Deletes the whole temp folder recursively. An IOException, such as a file still held
		/// open, is swallowed so that cleanup never fails a test that passed.
		/// </summary>
		public void Dispose()
		{
			try
			{
				Directory.Delete(mFolder, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>Where 025 looks for the providers first: the "providers" folder beside the programs.</summary>
		private static string ProvidersDir
		{
			// Resolved from the test assembly's own location rather than the working directory, so
			// the path is the same however the test runner is started.
			get { return Path.Combine(Path.GetDirectoryName(typeof(ExportLogicTests).Assembly.Location), "providers"); }
		}

		/// <summary>
		/// Sets the question's ID from the survey's counter and ties it to the chapter by ID. The
		/// variable name becomes the column title that exports write and that imports match on.
		/// </summary>
		private static Question AddQuestion(Survey inSurvey, Chapter inChapter, eQuestionType inType, string inText, string inVariable)
		{
			Question question = inSurvey.Questions.AddNew(inType);
			question.ID = inSurvey.GetNextQuesID();
			question.ChapterID = inChapter.ID;
			question.mText = inText;
			question.VariableName = inVariable;
			return question;
		}

		/// <summary>
		/// Stores a survey (a brand choice coded 10/20/30, a count and a remark, and with
		/// inShelfGrid a rating grid of the shelf row, coded 1/2/3, for two brands whose topic IDs
		/// start at 1) with its instance on the server stand-in, as the designer does through 039,
		/// and uploads two interviews.
		/// </summary>
		private Guid StoreSurveyWithResults(bool inShelfGrid = false)
		{
			// The survey is stored directly through DBMain, before ExportHelper exists. The
			// service must therefore be initialised and logged in here with the fixture's URL and
			// credentials.
			DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), DBMainWire.eAuthClientType.Login, "ExportLogicTests", "ExportLogicTests");
			DBMainWire.User user;
			// Login must succeed before any WSStore call, because the store talks to the service
			// this call has signed in.
			Assert.True(DBMain.Service.Login(out user));
			WSStore store = new WSStore(new DBMain(), new Assigner());
			ISurveyStoreFolder folder = store.CreateNewFolder("Exports " + Guid.NewGuid().ToString("N"));
			ISurveyStoreSurvey stored = folder.CreateNewSurvey("Shelf check");

			// The in-memory survey takes the stored survey's ID, so that the results uploaded
			// below and the later exports by ID all refer to the same survey.
			Survey survey = new Survey();
			survey.ID = stored.ID;
			survey.mName = stored.Name;
			Chapter intro = survey.RootChapter.Chapters.AddNew();
			intro.ID = survey.GetNextChapterID();
			intro.Name = "Intro";
			survey.UpdateChapterIndices();
			Question brand = AddQuestion(survey, intro, eQuestionType.eqtAmerican, "Which brand?", "BRAND");
			foreach (string text in new string[] { "Alpha", "Beta", "Gamma" })
			{
				Answer answer = brand.Answers.AddNew();
				// AddNew has already counted the new answer, so the IDs run 1, 2, 3, the indices
				// run 0, 1, 2 and the codings run 10, 20, 30. An interview answering "2" picks
				// Beta, which exports as 20.
				answer.ID = brand.Answers.Count;
				answer.Index = brand.Answers.Count - 1;
				answer.Text = text;
				answer.Coding = brand.Answers.Count * 10;
			}
			Question facings = AddQuestion(survey, intro, eQuestionType.eqtNumeric, "How many facings?", "FACINGS");
			Question remarks = AddQuestion(survey, intro, eQuestionType.eqtFreeText, "Remarks", "REMARKS");
			if (inShelfGrid)
			{
				// SHELF is added after REMARKS, so within this survey its answer comes fourth in a
				// subject's answers. The grid import test relies on that position.
				Question shelf = AddQuestion(survey, intro, eQuestionType.eqtMultiTopics, "Which shelf row?", "SHELF");
				foreach (string text in new string[] { "Top", "Eye", "Bottom" })
				{
					Answer answer = shelf.Answers.AddNew();
					answer.ID = shelf.Answers.Count;
					answer.Index = shelf.Answers.Count - 1;
					answer.Text = text;
					// The shelf codings equal the answer IDs, 1 to 3, so an imported code maps to
					// the answer of the same number.
					answer.Coding = shelf.Answers.Count;
				}
				foreach (string text in new string[] { "Alpha", "Beta" })
				{
					Topic topic = shelf.Topics.AddNew();
					// Topic IDs start at 1, as the method's summary states. The variable names
					// SHELF_Alpha and SHELF_Beta are the column titles an import matches for each
					// topic.
					topic.ID = shelf.Topics.Count;
					topic.Index = shelf.Topics.Count - 1;
					topic.Text = text;
					topic.VariableName = "SHELF_" + text;
				}
			}
			// Assigning SurveyData stores the built survey on the server. This must happen before
			// the instance and results are added, since both are keyed by this survey's ID.
			stored.SurveyData = survey;

			Instance instance = new Instance(survey);
			// The instance is created under the stored survey, and its DataSet is then written
			// back through the store's Data property.
			WSStoreInstance instanceStore = (WSStoreInstance)stored.CreateNewInstance(instance.InstanceName);
			instance.SurveyID = survey.ID;
			instance.TimeCreated = DateTime.Now;
			instance.Active = true;
			instance.SetActiveOn(eClientTypes.All, true);
			DataSet instanceData = new DataSet();
			Instances instances = new Instances();
			instances.Add(instance);
			instances.SaveToDataSet(ref instanceData);
			instanceStore.Data = instanceData;

			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			// Each row holds a subject's name, then its answers in the order of the questions
			// array: brand answer ID, facings count, remark.
			string[,] answers = { { "Shop A", "2", "12", "Clean shelf" }, { "Shop B", "3", "4", "Empty" } };
			for (int i = 0; i < 2; i++)
			{
				// Subject IDs are 1 and 2, numbered by position. Tests that read subjects back by
				// index count from these two.
				Subject subject = new Subject(i + 1, survey.ID, surveyor.ID);
				subject.mName = answers[i, 0];
				subject.Completed = true;
				subject.SubmitTime = DateTime.Now;
				// Both interviews are completed and submitted now. That is why a Submit filter
				// spanning yesterday to tomorrow keeps them and last year's window drops them.
				subject.Status = eSubjectStatus.PendingReview;
				Question[] questions = { brand, facings, remarks };
				for (int q = 0; q < questions.Length; q++)
				{
					// Each answer gets the question's ID, the subject number and the raw text. For
					// BRAND that text is the answer ID, not its coding.
					subject.SubjectAnswers.AddNew().Init(questions[q].ID, i + 1, answers[i, q + 1], "", "", false, -1, -1);
				}
				subjects.Add(subject);
			}
			// Surveyors and subjects go into one DataSet, so the upload carries the surveyor the
			// subjects refer to.
			DataSet results = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref results);
			subjects.SaveToDataSet(ref results);
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			// Checks that AddResults returns two entries for the two uploaded subjects.
			Assert.Equal(2, ((WSStoreResult)stored.Result).AddResults(results, execute).Length);
			return stored.ID;
		}

		private void InitExportHelper()
		{
			// ExportHelper keeps its own login, separate from the DBMain init above, so it must be
			// initialised before every Export or Import call in a test.
			Assert.True(ExportHelper.Init(mServer.UserName, mServer.Password, mServer.Organization, false, false, mServer.URLBase, null, null, null, null, true, 100));
		}

		/// <summary>ExportHelper.Export with the arguments 025 passes for a plain results export.</summary>
		private ExportHelper.eExportResult Export(Guid inSurveyID, string inFile, string inProvidersDir, ExportHelper.eExportProvider inProvider, ExportHelper.DateFilter inDateFilter, out string outError)
		{
			// Fixes inUseCachedSettings to false, so the export builds its settings fresh rather
			// than reading them from the cache folder.
			return Export(inSurveyID, inFile, inProvidersDir, inProvider, false, inDateFilter, out outError);
		}

		private ExportHelper.eExportResult Export(Guid inSurveyID, string inFile, string inProvidersDir, ExportHelper.eExportProvider inProvider, bool inUseCachedSettings, ExportHelper.DateFilter inDateFilter, out string outError)
		{
			// The single date filter is wrapped in a one-element array. The cache folder is always
			// mFolder's "cache", the same folder the import calls and the cached-settings test
			// use.
			return ExportHelper.Export(inSurveyID, inFile, inProvidersDir, Path.Combine(mFolder, "cache"), inProvider, null, null, null,
				inUseCachedSettings, new ExportHelper.DateFilter[] { inDateFilter }, false, false, false, null, false, null,
				false, false, false, null, eExportSubjectMode.All, null, 0,
				false, false, false, null, null, null, false, false,
				null, false, false, out outError);
		}

		[Fact]
		public void ExportWritesTheServersResultsToAnExcelFile()
		{
			Guid surveyID = StoreSurveyWithResults();
			InitExportHelper();
			string file = Path.Combine(mFolder, "results.xls");
			string error;
			// The window from yesterday to tomorrow contains the SubmitTime of DateTime.Now given
			// to both interviews, so both rows should pass.
			ExportHelper.DateFilter today = new ExportHelper.DateFilter(ExportHelper.eDateFilterType.Submit, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1));

			ExportHelper.eExportResult result = Export(surveyID, file, ProvidersDir, ExportHelper.eExportProvider.Excel, today, out error);

			// The message joins the result and the error text, so a failure shows why the export
			// did not succeed.
			Assert.True(result == ExportHelper.eExportResult.Success, result + " " + error);
			// Table 0 is the first sheet. The second argument to ReadAsDataSet is passed here as
			// it is in every read-back in these tests.
			DataTable sheet = WorkbookWrap.ReadAsDataSet(file, true).Tables[0];
			Assert.Equal(2, sheet.Rows.Count);
			Assert.Equal("SbjNum", sheet.Columns[0].ColumnName);
			// The interviews answered 2 and 3, and the export writes codings, so with the IDs 1 to
			// 3 mapped to codings 10 to 30 the cells are 20 and 30.
			Assert.Equal(new string[] { "20", "30" }, new string[] { (string)sheet.Rows[0]["BRAND"], (string)sheet.Rows[1]["BRAND"] });
			Assert.Equal(new string[] { "12", "4" }, new string[] { (string)sheet.Rows[0]["FACINGS"], (string)sheet.Rows[1]["FACINGS"] });
			Assert.Equal(new string[] { "Clean shelf", "Empty" }, new string[] { (string)sheet.Rows[0]["REMARKS"], (string)sheet.Rows[1]["REMARKS"] });
			Assert.Equal("Ann", (string)sheet.Rows[0]["Srvyr"]);
			Assert.Equal("Shop B", (string)sheet.Rows[1]["SbjNam"]);
		}

		[Fact]
		public void ASubmitDateFilterOutsideTheInterviewsExportsNoRows()
		{
			Guid surveyID = StoreSurveyWithResults();
			InitExportHelper();
			string file = Path.Combine(mFolder, "last-year.xls");
			string error;
			// A one-week window a year back contains neither interview's submit time. The export
			// should still succeed, just with an empty sheet.
			ExportHelper.DateFilter lastYear = new ExportHelper.DateFilter(ExportHelper.eDateFilterType.Submit, DateTime.Today.AddYears(-1), DateTime.Today.AddYears(-1).AddDays(7));

			Assert.Equal(ExportHelper.eExportResult.Success, Export(surveyID, file, ProvidersDir, ExportHelper.eExportProvider.Excel, lastYear, out error));

			// Success with zero rows shows that the filter drops rows and does not turn the run
			// into an error.
			Assert.Equal(0, WorkbookWrap.ReadAsDataSet(file, true).Tables[0].Rows.Count);
		}

		[Fact]
		public void SettingsSavedInTheCacheAreUsedByTheNextExport()
		{
			Guid surveyID = StoreSurveyWithResults();
			InitExportHelper();
			string file = Path.Combine(mFolder, "cached.xls");
			string error;
			ExportHelper.eExportResult result;
			// As the wizard leaves them: the settings of an export saved in the cache folder, here
			// with another title for the surveyor column.
			using (ExportInfo settings = ExportHelper.CreateExportInfo(surveyID, file, ProvidersDir, Path.Combine(mFolder, "cache"), ExportHelper.eExportProvider.Excel, null, null, null,
				false, null, false, false, false, null, false, null, false, false, false, null, eExportSubjectMode.All, null, 0,
				false, false, false, null, null, null, false, false, string.Empty, false, false, out result, out error))
			{
				Assert.NotNull(settings);
				// Renames the surveyor column's title in the props before serialising, so a later
				// export using these settings shows the new title.
				settings.ExportProps[eExtraColumnTitles.ColTitleSurveyorName.ToString()] = "Interviewer";
				DataSet saved = settings.Serialize();
				Assert.NotNull(saved);
				// Saved under the survey's ID in the cache folder that the later Export uses too.
				// IsCacheExist confirms the save before the ExportInfo is disposed.
				settings.Cache.SaveSettings(surveyID, saved);
				Assert.True(settings.Cache.IsCacheExist(surveyID));
			}

			// Passing true for inUseCachedSettings makes this run pick up the saved settings. The
			// default DateFilter is passed as the filter.
			Assert.Equal(ExportHelper.eExportResult.Success, Export(surveyID, file, ProvidersDir, ExportHelper.eExportProvider.Excel, true, new ExportHelper.DateFilter(), out error));

			DataTable sheet = WorkbookWrap.ReadAsDataSet(file, true).Tables[0];
			// The default title must be gone and the value must sit under the saved title.
			// Together these show the cached props replaced the defaults.
			Assert.False(sheet.Columns.Contains("Srvyr"));
			Assert.Equal("Ann", (string)sheet.Rows[1]["Interviewer"]);
		}

		[Fact]
		public void AnUnknownSurveyOrAMissingProvidersFolderIsReported()
		{
			Guid surveyID = StoreSurveyWithResults();
			InitExportHelper();
			string error;
			ExportHelper.DateFilter none = new ExportHelper.DateFilter();

			// The server stand-in answers no survey info for an unknown ID, which 039's store reports.
			Exception unknown = Assert.ThrowsAny<Exception>(() => Export(Guid.NewGuid(), Path.Combine(mFolder, "a.xls"), ProvidersDir, ExportHelper.eExportProvider.Excel, none, out error));
			// The error comes from the store's survey lookup, before any provider loads or any
			// file is written.
			Assert.Equal("Unable to get survey by ID", unknown.Message);

			string emptyDir = Path.Combine(mFolder, "no-providers");
			Directory.CreateDirectory(emptyDir);
			// The folder exists but lacks BuiltInProviders.dll, so the export returns a result
			// code rather than throwing. The error names the full path that was searched.
			Assert.Equal(ExportHelper.eExportResult.ErrorProviderNotFound, Export(surveyID, Path.Combine(mFolder, "b.xls"), emptyDir, ExportHelper.eExportProvider.Excel, none, out error));
			Assert.Equal("Could not find: " + Path.Combine(emptyDir, "BuiltInProviders.dll"), error);
			// No output file is created when the provider cannot be loaded.
			Assert.False(File.Exists(Path.Combine(mFolder, "b.xls")));
		}

		[Fact]
		public void AnExportedExcelFileImportsBackAsNewResults()
		{
			Guid surveyID = StoreSurveyWithResults();
			InitExportHelper();
			string file = Path.Combine(mFolder, "round-trip.xls");
			string error;
			// The file is exported with the default date filter. Both rows must come out, since
			// the import below adds two subjects.
			Assert.Equal(ExportHelper.eExportResult.Success, Export(surveyID, file, ProvidersDir, ExportHelper.eExportProvider.Excel, new ExportHelper.DateFilter(), out error));

			// The import reads the exported workbook back through the same cache folder. Each row
			// is sent as a new subject, so the stored count goes from 2 to 4.
			ExportHelper.eExportResult result = ExportHelper.Import("1.0", surveyID, Path.Combine(mFolder, "cache"), null, false, file, out error);

			Assert.True(result == ExportHelper.eExportResult.Success, result + " " + error);
			// A WSStore built with null arguments is used here only to look the survey up again.
			ISurveyStoreSurvey survey = new WSStore(null, null).GetSurveyByID(surveyID);
			// Four subjects in all: the two uploaded interviews and the two imported rows.
			Assert.Equal(4, ((WSStoreResult)survey.Result).RealCount);
			XmlTextReader reader = new XmlTextReader(new StringReader(survey.Result.GetXMLData(1, out error)));
			reader.ReadToFollowing("Results");
			Subjects readBack = new Subjects();
			readBack.LoadFromNestedXmlReader(reader);
			// Index 3 is the fourth subject, the second imported row, which came from Shop B's
			// exported row.
			Subject imported = readBack[3];
			Assert.Equal("Imported", imported.mName);
			// BRAND was exported as 30 and comes back as answer ID "3". The numeric and text
			// answers come back unchanged.
			Assert.Equal(new string[] { "3", "4", "Empty" }, new string[] { imported.SubjectAnswers[0].TextAnswer, imported.SubjectAnswers[1].TextAnswer, imported.SubjectAnswers[2].TextAnswer });
		}

		[Fact]
		public void ARatingGridImportsEachTopicsAnswerInItsPlace()
		{
			Guid surveyID = StoreSurveyWithResults(true);
			InitExportHelper();
			// 034 writes no header row of its own: the first row holds the column names.
			DataTable sheet = new DataTable("Results");
			// A to E are plain column names. The import reads the first data row as the real
			// titles.
			foreach (string column in new string[] { "A", "B", "C", "D", "E" })
				sheet.Columns.Add(column, typeof(string));
			// These titles must match the survey's variable names. The last two address the grid's
			// topics one by one.
			sheet.Rows.Add("BRAND", "FACINGS", "REMARKS", "SHELF_Alpha", "SHELF_Beta");
			// Code 3 goes to the Alpha topic and 1 to Beta. The codings equal the answer IDs, so
			// the choices expected back are 3 then 1.
			sheet.Rows.Add("20", "5", "Full", "3", "1");
			string file = Path.Combine(mFolder, "grid.xls");
			Assert.True(WorkbookWrap.WriteFromTable(file, sheet));
			string error;

			ExportHelper.eExportResult result = ExportHelper.Import("1.0", surveyID, Path.Combine(mFolder, "cache"), null, false, file, out error);

			Assert.True(result == ExportHelper.eExportResult.Success, result + " " + error);
			ISurveyStoreSurvey survey = new WSStore(null, null).GetSurveyByID(surveyID);
			XmlTextReader reader = new XmlTextReader(new StringReader(survey.Result.GetXMLData(1, out error)));
			reader.ReadToFollowing("Results");
			Subjects readBack = new Subjects();
			readBack.LoadFromNestedXmlReader(reader);
			// Index 2 is the single imported subject after the two uploaded ones, and answer 3 is
			// SHELF. The choice IDs come back in topic order.
			Assert.Equal(new int[] { 3, 1 }, readBack[2].SubjectAnswers[3].ChoicesIDs);
		}

		/// <summary>
		/// The server cannot be reached when the read rows are sent: the import fails with the
		/// send's error and stores nothing.
		/// </summary>
		[Fact]
		public void AnImportWhoseResultsCannotBeSentFails()
		{
			Guid surveyID = StoreSurveyWithResults();
			InitExportHelper();
			DataTable sheet = new DataTable("Results");
			foreach (string column in new string[] { "A", "B", "C" })
				sheet.Columns.Add(column, typeof(string));
			sheet.Rows.Add("BRAND", "FACINGS", "REMARKS");
			sheet.Rows.Add("20", "5", "Full");
			string file = Path.Combine(mFolder, "unsent.xls");
			Assert.True(WorkbookWrap.WriteFromTable(file, sheet));
			// The survey comes from the store with the working URL, before the URL is changed, so
			// only the send of the results can fail.
			WSStoreSurvey survey = (WSStoreSurvey)new WSStore(null, null).GetSurveyByID(surveyID);
			string error;
			bool imported;
			// DBMain.Service is static and used by every later call, so its URL is saved and
			// restored in the finally below.
			string url = DBMain.Service.Url;
			using (ExportInfo info = new ExportInfo())
			{
				// Init, SetSurvey and ReCreate are called in that order to prepare the ExportInfo
				// before ResultsImporter.Import is handed it.
				info.Init(null, Path.Combine(mFolder, "cache"));
				info.SetSurvey(survey);
				info.ReCreate();
				// Nothing listens on port 1.
				DBMain.Service.Url = "http://127.0.0.1:1/DBMain.asmx";
				try
				{
					imported = new ExportLogic.ResultsImporter().Import("1.0", info, survey.SurveyData, file, null, out error);
				}
				finally
				{
					// Restored even if Import throws; otherwise every later call in the run would
					// go to the unreachable address.
					DBMain.Service.Url = url;
				}
			}

			// The import reports failure and surfaces the WebException in its error text rather
			// than throwing.
			Assert.False(imported);
			Assert.Contains("WebException", error);
			// Still two subjects: nothing from the failed import was stored.
			Assert.Equal(2, ((WSStoreResult)new WSStore(null, null).GetSurveyByID(surveyID).Result).RealCount);
		}

		[Fact]
		public void ImportOfAnExcelFileWithoutTheSurveysColumnsNamesThem()
		{
			Guid surveyID = StoreSurveyWithResults();
			InitExportHelper();
			// 034 writes no header row of its own: the first row holds the column names.
			DataTable sheet = new DataTable("Results");
			// Only BRAND and a title no question has are supplied. The survey's FACINGS and
			// REMARKS columns are absent.
			sheet.Columns.Add("A", typeof(string));
			sheet.Columns.Add("B", typeof(string));
			sheet.Rows.Add("BRAND", "Remarks typed by hand");
			sheet.Rows.Add("20", "Clean shelf");
			string file = Path.Combine(mFolder, "import.xls");
			Assert.True(WorkbookWrap.WriteFromTable(file, sheet));
			string error;

			ExportHelper.eExportResult result = ExportHelper.Import("1.0", surveyID, Path.Combine(mFolder, "cache"), null, false, file, out error);

			// The error must name the survey columns that are missing, must not report BRAND,
			// which was present, and must leave the stored count at 2.
			Assert.Equal(ExportHelper.eExportResult.ErrorUnknown, result);
			Assert.Contains("FACINGS", error);
			Assert.Contains("REMARKS", error);
			Assert.DoesNotContain("column name: BRAND", error);
			Assert.Equal(2, ((WSStoreResult)new WSStore(null, null).GetSurveyByID(surveyID).Result).RealCount);
		}
	}
}
