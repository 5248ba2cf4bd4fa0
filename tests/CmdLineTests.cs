/*
 * Runs the command-line program as a child process under the same runtime as the test host, then
 * checks its printed output, its exit code and the workbooks it writes. Most tests first store a
 * survey on the server through the store classes, with or without uploaded interviews. They then
 * pass the login arguments from Login followed by a command and its options. Run quotes every
 * argument, reads all output and waits up to two minutes. Each test instance gets its own temp
 * folder for output files, and Dispose deletes it. The WinForms collection keeps these tests from
 * running in parallel with the other tests in that collection.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using SPSGWrap;
using SurveyToGo.Client.Emulator;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The command-line program (025, out/STGCmdLine.exe) started as a user starts it, as a child
	/// process under the same Mono, against the server stand-in: help, login, export.
	/// </summary>
	[Collection("WinForms")]
	public class CmdLineTests : IClassFixture<ServerFixture>, IDisposable
	{
		/// <summary>
		/// Shared by every test of the class through the fixture. It supplies the URL, the
		/// organisation and the credentials.
		/// </summary>
		private readonly ServerFixture mServer;
		/// <summary>
		/// xUnit creates a new instance for each test, so every test writes into its own uniquely
		/// named folder.
		/// </summary>
		private readonly string mFolder;

		public CmdLineTests(ServerFixture inServer)
		{
			mServer = inServer;
			mFolder = Path.Combine(Path.GetTempPath(), "stg-cmdline-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mFolder);
		}

		public void Dispose()
		{
			// A delete that fails with an IOException is ignored, so cleanup never turns a passing
			// test into a failure.
			try
			{
				Directory.Delete(mFolder, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>Runs out/STGCmdLine.exe with the arguments; returns its exit code and its output.</summary>
		private static int Run(out string outOutput, params string[] inArgs)
		{
			// The program sits beside the test assembly, so its path comes from the assembly's
			// location rather than from the current folder, which the import test changes.
			string exe = Path.Combine(Path.GetDirectoryName(typeof(CmdLineTests).Assembly.Location), "STGCmdLine.exe");
			string args = "\"" + exe + "\"";
			foreach (string arg in inArgs)
			{
				args += " \"" + arg + "\"";
			}
			// The host's own executable, the runtime, is started with the program's path as its
			// first argument. Every argument is wrapped in double quotes so that values with
			// spaces stay whole.
			ProcessStartInfo start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, args);
			start.UseShellExecute = false;
			// Only standard output is captured, and the tests look for all their messages there.
			start.RedirectStandardOutput = true;
			using (Process process = Process.Start(start))
			{
				// Reading all output before waiting stops the child from stalling on a full pipe.
				// The wait then gives up after 120000 ms and fails the test.
				outOutput = process.StandardOutput.ReadToEnd();
				Assert.True(process.WaitForExit(120000), "STGCmdLine did not end");
				return process.ExitCode;
			}
		}

		private string[] Login(string inPassword, params string[] inMore)
		{
			// The four login values come first, then the command and its options. For example,
			// Login(p, "Export", "SurveyID=x") gives six strings.
			string[] login = { "User=" + mServer.UserName, "Pass=" + inPassword, "Org=" + mServer.Organization, "Url=" + mServer.URLBase };
			string[] all = new string[login.Length + inMore.Length];
			login.CopyTo(all, 0);
			inMore.CopyTo(all, login.Length);
			return all;
		}

		/// <summary>
		/// Stores a survey (a brand choice coded 10/20/30, the full shelves (a multiple selection) and a remark) on the server stand-in through
		/// 039, as the designer does, with two uploaded interviews (none when inWithResults is false).
		/// </summary>
		private Guid StoreSurveyWithResults(bool inWithResults = true)
		{
			// The store below goes through DBMain.Service, so the settings are set first, then the
			// user, and then the login is checked.
			DBMain.BaseInit(new STDLocalWSKeeper(), new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null));
			DBMain.Init(new DBMainWire.UserInfo(mServer.Organization, mServer.UserName, mServer.Password, ""), DBMainWire.eAuthClientType.Login, "CmdLineTests", "CmdLineTests");
			DBMainWire.User user;
			Assert.True(DBMain.Service.Login(out user));
			WSStore store = new WSStore(new DBMain(), new Assigner());
			// A folder with a GUID in its name keeps this test's survey apart from surveys made by
			// other tests on the same server.
			ISurveyStoreFolder folder = store.CreateNewFolder("CmdLine " + Guid.NewGuid().ToString("N"));
			ISurveyStoreSurvey stored = folder.CreateNewSurvey("Shelf check");

			Survey survey = new Survey();
			survey.ID = stored.ID;
			survey.mName = stored.Name;
			Chapter intro = survey.RootChapter.Chapters.AddNew();
			intro.ID = survey.GetNextChapterID();
			intro.Name = "Intro";
			survey.UpdateChapterIndices();
			Question brand = survey.Questions.AddNew(eQuestionType.eqtAmerican);
			brand.ID = survey.GetNextQuesID();
			brand.ChapterID = intro.ID;
			brand.mText = "Which brand?";
			brand.VariableName = "BRAND";
			// Answer IDs start at 1 and indices at 0, both taken from the count after each add.
			// The coding is ten times the ID, so Alpha, Beta and Gamma are coded 10, 20 and 30.
			foreach (string text in new string[] { "Alpha", "Beta", "Gamma" })
			{
				Answer answer = brand.Answers.AddNew();
				answer.ID = brand.Answers.Count;
				answer.Index = brand.Answers.Count - 1;
				answer.Text = text;
				answer.Coding = brand.Answers.Count * 10;
			}
			Question shelf = survey.Questions.AddNew(eQuestionType.eqtMultiSelect);
			shelf.ID = survey.GetNextQuesID();
			shelf.ChapterID = intro.ID;
			shelf.mText = "Which shelves are full?";
			shelf.VariableName = "SHELF";
			// Each shelf answer gets its own variable name (SHELF_Top, SHELF_Middle,
			// SHELF_Bottom), and the import test reads these back as separate columns.
			shelf.CodeAnsSepartly = true;
			foreach (string text in new string[] { "Top", "Middle", "Bottom" })
			{
				Answer answer = shelf.Answers.AddNew();
				answer.ID = shelf.Answers.Count;
				answer.Index = shelf.Answers.Count - 1;
				answer.Text = text;
				answer.VariableName = "SHELF_" + text;
			}
			Question remarks = survey.Questions.AddNew(eQuestionType.eqtFreeText);
			remarks.ID = survey.GetNextQuesID();
			remarks.ChapterID = intro.ID;
			remarks.mText = "Remarks";
			remarks.VariableName = "REMARKS";
			// Assigning SurveyData saves the built survey under the stored survey's ID. The
			// survey's ID and name were copied from that entry above.
			stored.SurveyData = survey;

			// One instance, active on all client types, is written into a data set through
			// Instances and sent as the instance store's data.
			Instance instance = new Instance(survey);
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
			// With inWithResults false, only the survey and its instance are stored. The import
			// test produces its interviews through the field client instead.
			if (!inWithResults)
				return stored.ID;

			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			// Each row holds the subject name, the brand answer, the remark and the shelf answer.
			// The brand value is an answer ID, so 2 and 3 are Beta and Gamma, which export as
			// codes 20 and 30. The shelf value is a list of values, each followed by a comma.
			string[,] answers = { { "Shop A", "2", "Clean shelf", "1,3," }, { "Shop B", "3", "Empty", "2," } };
			for (int i = 0; i < 2; i++)
			{
				// Subjects 1 and 2 are both by Ann, completed, submitted now and pending review.
				Subject subject = new Subject(i + 1, survey.ID, surveyor.ID);
				subject.mName = answers[i, 0];
				subject.Completed = true;
				subject.SubmitTime = DateTime.Now;
				subject.Status = eSubjectStatus.PendingReview;
				subject.SubjectAnswers.AddNew().Init(brand.ID, i + 1, answers[i, 1], "", "", false, -1, -1);
				subject.SubjectAnswers.AddNew().Init(shelf.ID, i + 1, answers[i, 3], "", "", false, -1, -1);
				subject.SubjectAnswers.AddNew().Init(remarks.ID, i + 1, answers[i, 2], "", "", false, -1, -1);
				subjects.Add(subject);
			}
			// Surveyors are written into the SurveyResult data set before subjects, and the two
			// are uploaded together.
			DataSet results = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref results);
			subjects.SaveToDataSet(ref results);
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			// AddResults returns one ID per subject taken in, so exactly two are expected.
			Assert.Equal(2, ((WSStoreResult)stored.Result).AddResults(results, execute).Length);
			return stored.ID;
		}

		[Fact]
		public void WithoutArgumentsItPrintsTheHelpAndExitsWith1()
		{
			string output;

			// With no arguments the program prints its usage and exits with 1. The checks look for
			// the usage heading, two command names and one option in the help text.
			Assert.Equal(1, Run(out output));

			Assert.Contains("Usage:", output);
			Assert.Contains("Export", output);
			Assert.Contains("SetAttachData", output);
			Assert.Contains("ImportFile=", output);
		}

		[Fact]
		public void ExportWritesTheSurveysResultsToTheOutputFile()
		{
			Guid surveyID = StoreSurveyWithResults();
			string file = Path.Combine(mFolder, "results.xls");
			string output;

			int exitCode = Run(out output, Login(mServer.Password, "Export", "SurveyID=" + surveyID, "Provider=Excel", "OutputPath=" + file));

			// The program's output is the assertion message, so a failure shows what the program
			// printed.
			Assert.True(exitCode == 0, output);
			Assert.Contains("Login successful...", output);
			Assert.Contains("Success!", output);
			DataTable sheet = WorkbookWrap.ReadAsDataSet(file, true).Tables[0];
			Assert.Equal(2, sheet.Rows.Count);
			// One title row: the export took its first path (the server's results XML), the last column is the last question.
			Assert.Equal("REMARKS", sheet.Columns[sheet.Columns.Count - 1].ColumnName);
			// The surveyor column holds the surveyor's first name. The brand column holds the
			// coding (20, 30), not the answer text.
			Assert.Equal("Ann", sheet.Rows[0]["Srvyr"]);
			Assert.Equal(new string[] { "20", "30" }, new string[] { (string)sheet.Rows[0]["BRAND"], (string)sheet.Rows[1]["BRAND"] });
			Assert.Equal(new string[] { "Clean shelf", "Empty" }, new string[] { (string)sheet.Rows[0]["REMARKS"], (string)sheet.Rows[1]["REMARKS"] });
		}

		/// <summary>
		/// Interviews run in the field client (the emulator, signed in as the designer's user) and sent by
		/// its Sync Results; their sheet, imported, comes back with the same shelves.
		/// </summary>
		[Fact]
		public void ImportOfAnExportedSheetBringsBackTheMultipleSelections()
		{
			// No interviews are uploaded here, so every result comes from the field client's sync.
			Guid surveyID = StoreSurveyWithResults(false);
			// The current folder is process-wide. It is put back in the finally block so later
			// tests see the folder they started with.
			string oldDir = Environment.CurrentDirectory;
			// The device's store opens under the current folder as the form starts.
			Environment.CurrentDirectory = EmulatorTests.MakeDataFolder();
			EmulatorForm form = new EmulatorForm();
			try
			{
				form.Init(ConnectionMessageData.CreateFrom());
				// The survey is fetched back from the server, so the field client runs what was
				// actually stored.
				Assert.True(UILogic.Instance.SetCurrentSurvey(new WSStore(new DBMain(), new Assigner()).GetSurveyByID(surveyID).SurveyData));
				// Answers by index (brand Beta / Gamma, shelves Top and Bottom / Middle), as the question pages set them.
				foreach (string[] interview in new[] { new[] { "1", "0,2,", "Clean shelf" }, new[] { "2", "1,", "Empty" } })
				{
					// For each interview the engine is reset, moved to the start page, given
					// answers by question position (0 brand, 1 shelves, 2 remark) and then told to
					// record.
					ObneVan engine = UILogic.Instance.ObneVan;
					engine.Reset(true, null, null);
					engine.UpdatePageIndex(IdxChangeEventArgs.CreateStartOfSurveyEventArg());
					for (int i = 0; i < interview.Length; i++)
						engine.SetSubjectAnswerData(i, interview[i], null, null);
					engine.RecordCurrentSubjectAnswers(true, true, false, true);
				}
				// Sending the two recorded interviews must succeed while the form is still alive.
				// The form is disposed only afterwards.
				Assert.True(UILogic.Instance.SyncResults(true));
			}
			finally
			{
				form.Dispose();
				Environment.CurrentDirectory = oldDir;
			}
			string file = Path.Combine(mFolder, "results.xlsx");
			string again = Path.Combine(mFolder, "again.xlsx");
			string output;

			// The sequence is export, import the exported file, then export again. The second
			// sheet holds the two synced interviews plus the two imported ones.
			Assert.True(Run(out output, Login(mServer.Password, "Export", "SurveyID=" + surveyID, "Provider=Excel2007", "OutputPath=" + file)) == 0, output);
			Assert.True(Run(out output, Login(mServer.Password, "Import", "SurveyID=" + surveyID, "ImportFile=" + file)) == 0, output);
			Assert.True(Run(out output, Login(mServer.Password, "Export", "SurveyID=" + surveyID, "Provider=Excel2007", "OutputPath=" + again)) == 0, output);

			DataTable sheet = WorkbookWrap.ReadAsDataSet(again, true).Tables[0];
			Assert.Equal(4, sheet.Rows.Count);
			foreach (DataRow row in sheet.Rows)
			{
				// Every row is checked, original or imported. A row coded 20 must have Top and
				// Bottom set, and a row coded 30 must have only Middle set.
				string shelves = row["SHELF_Top"] + " " + row["SHELF_Middle"] + " " + row["SHELF_Bottom"];
				Assert.Equal((string)row["BRAND"] == "20" ? "1 0 1" : "0 1 0", shelves);
			}
		}

		/// <summary>
		/// Dates written as the Culture option writes them (German: day.month.year): the interviews
		/// submitted today are outside the range 2020 and are not exported.
		/// </summary>
		[Fact]
		public void ExportDatesAreReadInTheCultureGiven()
		{
			Guid surveyID = StoreSurveyWithResults();
			string file = Path.Combine(mFolder, "results.xls");
			string output;

			int exitCode = Run(out output, Login(mServer.Password, "Export", "SurveyID=" + surveyID, "Provider=Excel", "OutputPath=" + file,
				"Culture=de-DE", "StartDate=01.01.2020", "EndDate=31.12.2020"));

			Assert.True(exitCode == 0, output);
			Assert.Contains("Success!", output);
			// The workbook is still written, but with no data rows.
			Assert.Equal(0, WorkbookWrap.ReadAsDataSet(file, true).Tables[0].Rows.Count);
		}

		[Fact]
		public void ExportOfAnUnknownSurveyOrWithoutAProviderFails()
		{
			Guid surveyID = StoreSurveyWithResults();
			string output;

			// An unknown random survey ID makes the program fail with a non-zero exit code and
			// print the not-found error.
			Assert.NotEqual(0, Run(out output, Login(mServer.Password, "Export", "SurveyID=" + Guid.NewGuid(), "Provider=Excel", "OutputPath=" + Path.Combine(mFolder, "a.xls"))));
			Assert.Contains("Error: Survey not found!", output);

			// Options are also taken in the /Name:value form. Without a Provider the program fails
			// and no file is written.
			Assert.NotEqual(0, Run(out output, Login(mServer.Password, "/Export", "/SurveyID:" + surveyID, "/OutputPath:" + Path.Combine(mFolder, "b.xls"))));
			Assert.Contains("Error: Provider must be defined", output);
			Assert.False(File.Exists(Path.Combine(mFolder, "b.xls")));
		}

		[Fact]
		public void AWrongPasswordIsRefused()
		{
			string file = Path.Combine(mFolder, "refused.xls");
			string output;

			// The survey ID is random, and the run must fail on the login itself, print "Failed to
			// connect" and leave no file.
			int exitCode = Run(out output, Login("not-the-password", "Export", "SurveyID=" + Guid.NewGuid(), "Provider=Excel", "OutputPath=" + file));

			Assert.NotEqual(0, exitCode);
			Assert.Contains("Failed to connect", output);
			Assert.False(File.Exists(file));
		}
	}
}
