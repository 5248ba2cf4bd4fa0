using System;
using System.Data;
using System.IO;
using System.Linq;
using ALVATRA;
using EVVAVEL.OperatorConsole;
using Mono.Data.Sqlite;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using SurveyToGo.WebServices;
using WebServiceTransformer;
using Logic = SurveyToGo.Logic;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>049's Transformer: it sets up the four web services for a user against the server stand-in.</summary>
	public class TransformerTests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public TransformerTests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		private IWSSettings Settings()
		{
			return new STDLocalSettings(false, false, mServer.URLBase, null, null, null, null, true, 0, false, null, null, null);
		}

		[Fact]
		public void LoginSetsUpTheServicesForTheUser()
		{
			string error;
			Assert.True(Transformer.Login(Settings(), mServer.Organization, mServer.UserName, mServer.Password, out error), error);
			Assert.Equal(string.Empty, error);

			DBMainWire.User user;
			Assert.True(DBMain.Service.Login(out user));
			Assert.Equal(mServer.UserName, user.UserName);
		}

		[Fact]
		public void AWrongPasswordIsRefusedByTheServer()
		{
			string error;
			Assert.True(Transformer.Login(Settings(), mServer.Organization, mServer.UserName, mServer.Password + "-wrong", out error), error);

			DBMainWire.User user;
			Assert.False(DBMain.Service.Login(out user));
			Assert.True(DBMain.AuthInfoHeader.NotLoggedin);
		}

		[Fact]
		public void LoginWithoutSettingsFailsWithTheError()
		{
			string error;
			Assert.False(Transformer.Login(null, mServer.Organization, mServer.UserName, mServer.Password, out error));
			Assert.False(string.IsNullOrEmpty(error));
		}

		/// <summary>
		/// Signs in to the SO server as the console does and makes a project the way its project
		/// verbs hand one to 049: ASProjectData makes the project, ASProjectManager its cubes and
		/// transaction. inBeforeCubes adds to the project (e.g. its hierarchies, custom fields) before its cubes are made.
		/// </summary>
		internal static ASProjectData NewCubeProject(ServerFixture inServer, out ALVATRAProvider outProvider, out ASProjectManager outManager, Action<ALVATRAProvider, ASProjectData> inBeforeCubes = null)
		{
			bool failed;
			string error;
			outProvider = ALVATRAProvider.GetAPI();
			outProvider.URL = inServer.URLBase;
			outProvider.UseIE = false;
			outProvider.Organization = inServer.Organization;
			outProvider.UserName = inServer.UserName;
			outProvider.Password = inServer.Password;
			Assert.True(outProvider.Login("TransformerTests", out error, out failed), error);
			string name = "Cubes " + Guid.NewGuid().ToString("N");
			SOClient client;
			Assert.True(outProvider.AddClient(name, string.Empty, 0, "http://127.0.0.1/", name, out client, out error), error);

			outManager = new ASProjectManager(outProvider);
			ASProjectData project = new ASProjectData(outManager);
			Assert.True(project.CreateNewProject(client.ClientId, "Shop visits " + name, out error), error);
			project.CurrSOTransaction.ProjectID = project.ProjectID;
			project.CurrSOTransaction.Name = project.ProjectName;
			if (inBeforeCubes != null)
				inBeforeCubes(outProvider, project);
			Assert.True(outManager.CreateNewProject(project, out error), error);
			return project;
		}

		private int CountRows(string inTable)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(mServer.DataFolder, "STGServer.db")))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand("SELECT COUNT(*) FROM [" + inTable + "]", connection))
					return Convert.ToInt32(command.ExecuteScalar());
			}
		}

		[Fact]
		public void ANewProjectGetsItsDefaultCubesWithTheirTables()
		{
			ALVATRAProvider provider;
			ASProjectManager manager;
			ASProjectData project = NewCubeProject(mServer, out provider, out manager);

			string error, sql;
			SOCube[] cubes;
			Assert.True(provider.GetProjectCubes(project.ProjectID, out cubes, out error), error);
			Assert.Equal(new[] { eSOCubeType.Execution, eSOCubeType.AnswerData, eSOCubeType.ScoreData, eSOCubeType.Attachments, eSOCubeType.ScoreInfo, eSOCubeType.VAnswerScoreData },
				Array.ConvertAll(cubes, c => c.Type));

			SOCube execution = cubes[0];
			Assert.True(provider.GetCubeSQL(execution.ID, out sql, out error), error);
			Assert.Contains("[SurveyorName] nvarchar(256) NOT NULL", sql);
			Assert.Contains("[IsTest] bit NOT NULL DEFAULT '0'", sql);
			Assert.Contains("PRIMARY KEY ([SubjectID])", sql);
			// The virtual cube joins the answers to the score info on the survey, question and version.
			Assert.True(provider.GetCubeSQL(cubes[5].ID, out sql, out error), error);
			Assert.Contains("a.[SurveyID] = b.[SurveyID] AND a.[QuestionInternalID] = b.[QuestionInternalID] AND NULLIF(a.[STGVersion], 0) = b.[STGVersion]", sql);

			SOTransaction transaction;
			Assert.True(manager.GetProjectTransaction(project.ProjectID, out transaction, out error), error);
			// The transaction moves data into every cube but the virtual one.
			SOWS.Transaction stored;
			Assert.True(SOWS.TransactionHandler.DeSerializeTransaction(transaction.Properties, out stored, out error), error);
			Assert.Equal(Array.ConvertAll(cubes, c => c.ID.ToString()).Take(5), Array.ConvertAll(stored.Cubes, c => c.ID));
		}

		[Fact]
		public void DummyDataFillsTheCubeTablesAndReplacesWhatWasThere()
		{
			ALVATRAProvider provider;
			ASProjectManager manager;
			ASProjectData project = NewCubeProject(mServer, out provider, out manager);
			string error;
			SOCube[] cubes;
			Assert.True(provider.GetProjectCubes(project.ProjectID, out cubes, out error), error);

			Assert.True(manager.GenerateCubeTableData(project.ProjectID, "SubjectID", 5, true, string.Empty, out error), error);
			// Rows whose key repeats (the dimensions besides SubjectID are random) replace each other.
			foreach (SOCube cube in cubes)
				Assert.InRange(CountRows("Cube_" + cube.ID), 1, 5);

			// One cube only: every table is cleared, the named one filled again.
			Assert.True(manager.GenerateCubeTableData(project.ProjectID, "SubjectID", 3, false, cubes[0].Name, out error), error);
			Assert.InRange(CountRows("Cube_" + cubes[0].ID), 1, 3);
			Assert.Equal(0, CountRows("Cube_" + cubes[1].ID));

			// The console's Add Dummy Data with one measurement picked fills the cube that has it.
			using (AddDummyData dialog = new AddDummyData(provider, project.ProjectID))
			{
				dialog.Show();
				((System.Windows.Forms.RadioButton)dialog.Controls["rdb_SpecificMeasurment"]).Checked = true;
				((System.Windows.Forms.ComboBox)dialog.Controls["cmbx_MeasurmentsForDummyData"]).SelectedItem = "Total";
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
				answer.Tick += delegate
				{
					foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
						box.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text.Replace("&", "") == "Yes" || b.Text == "OK").PerformClick();
				};
				answer.Start();
				((System.Windows.Forms.Button)dialog.Controls["btn_Generate"]).PerformClick();
				answer.Stop();
			}
			Assert.InRange(CountRows("Cube_" + Array.Find(cubes, c => c.Type == eSOCubeType.AnswerData).ID), 1, 10);
			Assert.Equal(0, CountRows("Cube_" + cubes[0].ID));
		}

		[Fact]
		public void AnUpgradeBesideANormalCubeRecreatesOnlyTheVirtualCubesTable()
		{
			ALVATRAProvider provider;
			ASProjectManager manager;
			string error;
			SOCube[] cubes;
			Guid first = NewCubeProject(mServer, out provider, out manager).ProjectID;
			Assert.True(provider.GetProjectCubes(first, out cubes, out error), error);
			string definition = cubes[0].Properties;
			// A Normal cube listed before the default ones, as a project made with its survey's measurements has them.
			ASProjectData project = NewCubeProject(mServer, out provider, out manager, (p, data) =>
			{
				string e;
				SOCube normal = new SOCube();
				normal.Name = "Normal";
				normal.Properties = definition;
				normal.ProjectID = data.ProjectID;
				normal.Type = eSOCubeType.User;
				Assert.True(p.AddCube(normal, out normal, out e), e);
			});
			Assert.True(provider.GetProjectCubes(project.ProjectID, out cubes, out error), error);
			Assert.Equal(eSOCubeType.User, cubes[0].Type);
			SOCube scoreInfo = Array.Find(cubes, c => c.Type == eSOCubeType.ScoreInfo);
			Assert.True(manager.GenerateCubeTableData(project.ProjectID, "SubjectID", 3, false, scoreInfo.Name, out error), error);
			int rows = CountRows("Cube_" + scoreInfo.ID);
			Assert.InRange(rows, 1, 3);

			// The upgrade then stops at the formats (no survey here gives the Normal cube its measurement),
			// but the cubes are upgraded by then: only the virtual one has its table made anew.
			manager.UpgradeProject(new ASProjectData(project.ProjectID, manager), out error);
			Assert.DoesNotContain("IndexOutOfRange", error);
			Assert.Equal(rows, CountRows("Cube_" + scoreInfo.ID));
		}

		/// <summary>A survey on the survey server with a choice question (short ID qu_001) and a text question, and two interviews uploaded for it (inEach sets more of each).</summary>
		internal static Guid SurveyWithResults(ALVATRAProvider inProvider, Action<Logic.Subject> inEach = null)
		{
			SurveyToGo.ClientInterface.Surveys.ISurvey made = inProvider.STGAPI.RootFolder.CreateFolder("Refresh " + Guid.NewGuid().ToString("N")).CreateSurvey("Shop audit");
			ISurveyStoreSurvey stored = new WSStore(new DBMain(), new Assigner()).GetSurveyByID(made.ID);
			Logic.Survey survey = new Logic.Survey();
			survey.ID = stored.ID;
			survey.mName = stored.Name;
			Logic.Question brand = survey.Questions.AddNew(Logic.eQuestionType.eqtAmerican);
			brand.ID = survey.GetNextQuesID();
			brand.mText = "Which brand?";
			foreach (string text in new string[] { "Alpha", "Beta" })
			{
				Logic.Answer answer = brand.Answers.AddNew();
				answer.ID = brand.Answers.Count;
				answer.Index = brand.Answers.Count - 1;
				answer.Text = text;
				answer.Coding = brand.Answers.Count * 10;
			}
			Logic.Question remarks = survey.Questions.AddNew(Logic.eQuestionType.eqtFreeText);
			remarks.ID = survey.GetNextQuesID();
			remarks.mText = "Remarks";
			stored.SurveyData = survey;

			Logic.Surveyors surveyors = new Logic.Surveyors();
			Logic.Subjects subjects = new Logic.Subjects();
			Logic.Surveyor surveyor = new Logic.Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			for (int i = 1; i <= 2; i++)
			{
				Logic.Subject subject = new Logic.Subject(i, survey.ID, surveyor.ID);
				subject.Completed = true;
				subject.SubmitTime = new DateTime(2026, 3, i);
				subject.Status = Logic.eSubjectStatus.PendingReview;
				subject.SubjectAnswers.AddNew().Init(brand.ID, i, i.ToString(), "", "", false, -1, -1);
				subject.SubjectAnswers.AddNew().Init(remarks.ID, i, "Shelf " + i, "", "", false, -1, -1);
				if (inEach != null)
					inEach(subject);
				subjects.Add(subject);
			}
			DataSet results = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref results);
			subjects.SaveToDataSet(ref results);
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			Assert.Equal(2, ((WSStoreResult)stored.Result).AddResults(results, execute).Length);
			return stored.ID;
		}

		/// <summary>A saved project, without its cubes yet, on the survey of inManager with one dimension, on the question inQuestionID.</summary>
		private static ASProjectData ProjectWithADimension(ASProjectManager inManager, Guid inClientID, Guid inSurveyID, int inQuestionID)
		{
			ASProjectData project = new ASProjectData(inManager);
			string error;
			Assert.True(project.CreateNewProject(inClientID, "With survey " + Guid.NewGuid().ToString("N"), out error), error);
			project.CurrSOTransaction.ProjectID = project.ProjectID;
			project.CurrSOTransaction.Name = project.ProjectName;
			ASSurveyData survey = new ASSurveyData(inManager, inSurveyID);
			survey.DimensionList.Add(new DimensionUDF("Dimension", 1, inQuestionID));
			project.Add(survey);
			return project;
		}

		/// <summary>A new project made with its survey stops on a dimension without its question, and marks its dimension's question, here the text question.</summary>
		[Fact]
		public void ANewProjectWithItsSurveyMarksTheDimensionsQuestion()
		{
			ALVATRAProvider provider;
			ASProjectManager manager;
			Guid clientID = NewCubeProject(mServer, out provider, out manager).Project.ClientID;
			Guid surveyID = SurveyWithResults(provider);
			manager = new ASProjectManager(provider, surveyID);
			string error;
			// A dimension on a question the survey lacks stops the project with the error.
			Assert.False(manager.CreateNewProjectWithSurvey(ProjectWithADimension(manager, clientID, surveyID, 99), out error));
			Assert.Contains("NullReferenceException", error);

			int remarks = manager.mSurvey.Questions[1].ID;
			ASProjectData project = ProjectWithADimension(manager, clientID, surveyID, remarks);
			Assert.True(manager.CreateNewProjectWithSurvey(project, out error), error);
			Assert.Equal("nvarchar(128)", project.SurveysDatas[0].DimensionList[0].Type);
			Assert.Equal(remarks, manager.GetQuestionByUDFValue(surveyID, GeneralUDF.eUDFTypes.aspvNeUDFMark, 1).ID);
		}

		[Fact]
		public void RefreshedProjectDataPutsTheSurveysAnswersInTheAnswersCube()
		{
			ALVATRAProvider provider;
			ASProjectManager manager;
			ASProjectData project = NewCubeProject(mServer, out provider, out manager);
			string error;
			Assert.True(manager.AddExistingSurveyToProject(project.ProjectID, new[] { SurveyWithResults(provider) }, -1, true, out error), error);

			Assert.True(provider.RefreshProjectData(project.ProjectID, out error), error);

			SOCube[] cubes;
			Assert.True(provider.GetProjectCubes(project.ProjectID, out cubes, out error), error);
			SOCube answers = Array.Find(cubes, c => c.Type == eSOCubeType.AnswerData);
			DataTable rows = new DataTable();
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(mServer.DataFolder, "STGServer.db")))
			using (SqliteCommand command = new SqliteCommand("SELECT [SubmitDay], [Code], [AnswersGoodText], [Total] FROM [Cube_" + answers.ID + "] ORDER BY [SubjectID], [TopicIdx]", connection))
			{
				connection.Open();
				rows.Load(command.ExecuteReader());
			}
			// One row per answer: the choice question's code and answer text, the text question's text.
			Assert.Equal(new object[] { "2026-03-01", "10", "Alpha", 1 }, rows.Rows[0].ItemArray);
			Assert.Equal(new object[] { "2026-03-01", "Shelf 1", "Shelf 1", 1 }, rows.Rows[1].ItemArray);
			Assert.Equal(new object[] { "2026-03-02", "20", "Beta", 1 }, rows.Rows[2].ItemArray);
			Assert.Equal(4, rows.Rows.Count);
			Assert.Equal(2, CountRows("Cube_" + Array.Find(cubes, c => c.Type == eSOCubeType.Execution).ID));

			// Running the project's transaction again (as an upgrade does) keeps one row per answer.
			Assert.True(manager.UpgradeProject(new ASProjectData(project.ProjectID, manager), out error), error);
			Assert.Equal(4, CountRows("Cube_" + answers.ID));
		}
	}
}
