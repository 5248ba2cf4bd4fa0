using System;
using System.Data;
using SurveyToGo.ClientAPI;
using SurveyToGo.ClientInterface.FileSystem;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;
using SurveyToGo.Storing;
using SurveyToGo.Storing.WebService;
using Xunit;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace SurveyToGo.Tests
{
	/// <summary>
	/// The client API (004 SurveyToGo.ClientAPI) against the server stand-in (started by
	/// ServerFixture), used as 025's CmdLine uses it: APIProvider.GetAPI(), the user, password,
	/// organisation and server URL set, then Login.
	/// </summary>
	public class ClientAPITests : IClassFixture<ServerFixture>
	{
		private readonly ServerFixture mServer;

		public ClientAPITests(ServerFixture inServer)
		{
			mServer = inServer;
		}

		private APIProvider LogIn(string inPassword)
		{
			APIProvider api = (APIProvider)APIProvider.GetAPI();
			api.UserName = mServer.UserName;
			api.Password = inPassword;
			api.Organization = mServer.Organization;
			api.URL = mServer.URLBase;
			api.Login("STGCmdLine");
			return api;
		}

		/// <summary>Interviews as a field client uploads them: surveyors, subjects and one answer each.</summary>
		private static DataSet Interviews(Guid inSurveyID, params string[] inNames)
		{
			Surveyors surveyors = new Surveyors();
			Subjects subjects = new Subjects();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			int id = 0;
			foreach (string name in inNames)
			{
				Subject subject = new Subject(++id, inSurveyID, surveyor.ID);
				subject.mName = name;
				subject.Completed = true;
				subject.Status = eSubjectStatus.PendingReview;
				SubjectAnswer answer = subject.SubjectAnswers.AddNew();
				answer.Init(1, id, name + " answer", "", "", false, -1, -1);
				subjects.Add(subject);
			}
			DataSet data = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref data);
			subjects.SaveToDataSet(ref data);
			return data;
		}

		/// <summary>A survey on the server whose questions, in one chapter, inAdd makes.</summary>
		private ISurvey SurveyOf(APIProvider inApi, Action<Survey, Chapter> inAdd)
		{
			ISurvey made = inApi.RootFolder.CreateFolder("Table " + Guid.NewGuid().ToString("N")).CreateSurvey("Shop audit");
			Survey survey = new Survey();
			survey.ID = made.ID;
			survey.mName = made.Name;
			Chapter chapter = survey.RootChapter.Chapters.AddNew();
			chapter.ID = survey.GetNextChapterID();
			chapter.Name = "Shop";
			survey.UpdateChapterIndices();
			inAdd(survey, chapter);
			new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner()).GetSurveyByID(made.ID).SurveyData = survey;
			return inApi.GetSurveyByID(made.ID.ToString());
		}

		private static Question AddQuestion(Survey inSurvey, Chapter inChapter, eQuestionType inType, string inCode, params string[] inAnswers)
		{
			Question question = inSurvey.Questions.AddNew(inType);
			question.ID = inSurvey.GetNextQuesID();
			question.ChapterID = inChapter.ID;
			question.mText = inCode.ToLower() + "?";
			question.VariableName = inCode;
			foreach (string text in inAnswers)
			{
				Answer ans = question.Answers.AddNew();
				ans.ID = question.ID * 10 + question.Answers.Count;
				ans.Index = question.Answers.Count - 1;
				ans.Text = text;
				ans.VariableName = inCode + "_" + text.ToUpper();
				ans.Coding = question.Answers.Count;
			}
			return question;
		}

		/// <summary>A compressed results table (as the server sends it) of the given question columns.</summary>
		private static DataTable Compressed(params string[] inColumns)
		{
			DataTable table = new DataTable("Compressed");
			table.Columns.Add("SubjectID");
			table.Columns.Add("ga_id");
			foreach (string column in inColumns)
				table.Columns.Add(column);
			table.ExtendedProperties.Add("STGTableType", 0);
			return table;
		}

		[Fact]
		public void LoginGivesTheLocalUser()
		{
			APIProvider api = LogIn(mServer.Password);
			Assert.NotNull(api.LocalUser);
			Assert.Equal(mServer.UserName, api.LocalUser.Name);
			Assert.False(string.IsNullOrEmpty(api.LocalUser.OrgID));
			Assert.Equal(api.LocalUser.ID, api.LoggedUser.UserID);
		}

		/// <summary>
		/// A wrong password is refused, and so are the calls made after it, with the server's
		/// reason rather than an empty answer.
		/// </summary>
		[Fact]
		public void AWrongPasswordIsRefused()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey survey = api.RootFolder.CreateFolder("Refused " + Guid.NewGuid().ToString("N")).CreateSurvey("Quota check");
			SurveyToGo.ClientInterface.Instances.IInstance instance = survey.GetDefaultInstance();
			Assert.Empty(instance.GetBucketsSubjects(new BucketsSurveyWireImpl(instance.ID, survey.ID, new int[] { 1 }), null, false));
			SurveyToGo.ClientInterface.ILogFilter longAgo = (SurveyToGo.ClientInterface.ILogFilter)api.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftLog);
			longAgo.DateStart = new DateTime(2000, 1, 1);
			longAgo.DateEnd = new DateTime(2000, 1, 2);
			Assert.True(api.Log.ClearLogEntries(longAgo));

			STGAPIException refused = Assert.ThrowsAny<STGAPIException>(() => LogIn(mServer.Password + "-wrong"));
			Assert.Equal("Login failed", refused.Message);

			STGAPIServerError quota = Assert.Throws<STGAPIServerError>(() => instance.GetBucketsSubjects(new BucketsSurveyWireImpl(instance.ID, survey.ID, new int[] { 1 }), null, false));
			Assert.Equal("Unknown organization, user name or password.", quota.InnerException.Message);
			Assert.Equal("Unknown organization, user name or password.", Assert.ThrowsAny<Exception>(() => api.Log.ClearLogEntries(longAgo)).Message);
		}

		[Fact]
		public void QuestionsAreFoundByTheirCode()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey made = api.RootFolder.CreateFolder("Codes " + Guid.NewGuid().ToString("N")).CreateSurvey("Shop audit");
			Survey survey = new Survey();
			survey.ID = made.ID;
			survey.mName = made.Name;
			foreach (string code in new string[] { "CLEAN", "REMARKS" })
			{
				Question question = survey.Questions.AddNew(eQuestionType.eqtFreeText);
				question.ID = survey.GetNextQuesID();
				question.mText = code.ToLower() + "?";
				question.VariableName = code;
			}
			new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner()).GetSurveyByID(made.ID).SurveyData = survey;

			IQuestions questions = api.GetSurveyByID(made.ID.ToString()).Questions;
			Assert.Equal(1, questions.GetIdxByCodeName("REMARKS"));
			Assert.Equal("remarks?", questions["REMARKS"].Text);
			Assert.Equal(-1, questions.GetIdxByCodeName("NONE"));
			Assert.Null(questions["NONE"]);
		}

		[Fact]
		public void FoldersSurveysAndResultsAreListed()
		{
			APIProvider api = LogIn(mServer.Password);

			// A folder under the root, found again among the root's folders.
			string folderName = "CmdLine " + Guid.NewGuid().ToString("N");
			IFolder folder = api.RootFolder.CreateFolder(folderName);
			Assert.True(folder.ID > 0);
			IFolder listed = api.RootFolder.GetFolders()[folderName];
			Assert.NotNull(listed);
			Assert.Equal(folder.ID, listed.ID);
			Assert.Equal(folderName, api.GetFolderByID(folder.ID).Name);

			// A survey made in it, listed in the folder and found by ID.
			ISurvey survey = folder.CreateSurvey("Store visit");
			ISurveys surveys = listed.GetSurveys();
			Assert.Equal(1, surveys.Count);
			Assert.Equal("Store visit", surveys[0].Name);
			Assert.Equal(survey.ID, surveys[0].ID);
			ISurveyFilter filter = (ISurveyFilter)api.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftSurvey);
			filter.SurveyIDs = new Guid[] { survey.ID };
			Assert.Equal("Store visit", api.FindSurveys(filter)[0].Name);

			// No results yet; two interviews uploaded by a field client are then counted.
			Assert.Equal(0, survey.GetResults().Count);
			WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
			WSStoreResult result = (WSStoreResult)store.GetSurveyByID(survey.ID).Result;
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			int[] subjectIDs = result.AddResults(Interviews(survey.ID, "Shop A", "Shop B"), execute);
			Assert.Equal(2, subjectIDs.Length);

			ISurvey reloaded = api.GetSurveyByID(survey.ID.ToString());
			IResults results = reloaded.GetResults();
			Assert.Equal(2, results.Count);
			Assert.Equal(subjectIDs[1], results[1].ID);

			// A result shown as a page (the client API's own HTML templates).
			string page = results[1].GetViewAsHtml(false, false);
			Assert.Contains("<title>Observation " + subjectIDs[1] + " - Survey Store visit</title>", page);
			Assert.Contains("<td>Requires Approval</td>", page);
			Assert.Contains("<td>Ann</td>", page);

			// A result found by its ID alone.
			Assert.Equal("Shop B", api.GetSubjectByID(subjectIDs[1], true).SubjectName);

			IResultFilter byID = (IResultFilter)api.CreateFilter(SurveyToGo.ClientInterface.Base.eFilterType.eftResults);
			byID.SubjectIDs = new int[] { subjectIDs[0] };
			Assert.Equal(1, reloaded.GetResults(byID).Count);
		}

		[Fact]
		public void AUsersRightsAreItsOwnTogetherWithItsGroups()
		{
			APIProvider api = LogIn(mServer.Password);
			Assert.True(api.LocalUser.IsAdmin);
			string errors;
			IUser user = api.UserManager.AddUser("rights-" + Guid.NewGuid().ToString("N"), "pw", string.Empty, string.Empty, false, out errors);
			IGroup group = api.UserManager.AddGroup("Rights group " + Guid.NewGuid().ToString("N"), string.Empty, string.Empty, false);
			Assert.True(api.UserManager.AddUserToGroup(user.ID, group.ID, out errors), errors);
			Assert.Equal(eStdUserRights.esurNone, user.GetRights(true));

			// Buying is sold to no one: that right is not kept.
			Assert.True(user.SetOwnRights(eStdUserRights.esurCreateSurvey | eStdUserRights.esurCanBuy));
			Assert.True(group.SetRights(eStdUserRights.esurAssign));
			Assert.Equal(eStdUserRights.esurCreateSurvey, user.GetOwnRights());
			Assert.Equal(eStdUserRights.esurAssign, group.GetRights());
			Assert.Equal(eStdUserRights.esurAssign, user.GetRights(false));
			Assert.Equal(eStdUserRights.esurCreateSurvey | eStdUserRights.esurAssign, user.GetRights(true));
			Assert.True(api.UserManager.GetUserByID(user.ID).CanCreateSurvey);
		}

		[Fact]
		public void AnAttachmentIsHiddenAndSavedToAFileAsItIs()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey survey = api.RootFolder.CreateFolder("Photos " + Guid.NewGuid().ToString("N")).CreateSurvey("Shelf photos");
			WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			int[] subjectIDs = ((WSStoreResult)store.GetSurveyByID(survey.ID).Result).AddResults(Interviews(survey.ID, "Shop A"), execute);
			DBMainWire.ResultAttachmentWire photo = new DBMainWire.ResultAttachmentWire();
			photo.SubjectID = subjectIDs[0];
			photo.SurveyID = survey.ID;
			photo.Name = "shelf.jpg";
			photo.MimeType = "image/jpeg";
			photo.Flags = (int)eResultAttachmentFlags.IsSavedLocally;
			photo.IsComplete = true;
			photo.Data = new byte[] { 1, 2, 3, 4, 5 };
			bool limitPassed;
			Assert.True(api.DBMainService.AddResultsAttachments(new DBMainWire.ResultAttachmentWire[] { photo }, out limitPassed)[0] > 0);

			// Hiding it from reports keeps its other flags.
			IResult result = api.GetSurveyByID(survey.ID.ToString()).GetResults()[0];
			result.ResultAttachments[0].HideFromReports = true;
			string error;
			Assert.True(result.Update("Hide", out error), error);
			IResultAttachment saved = api.GetSurveyByID(survey.ID.ToString()).GetResults()[0].ResultAttachments[0];
			Assert.Equal(eResultAttachmentFlags.HideFromReports | eResultAttachmentFlags.IsSavedLocally, saved.Flags);

			// Saved over a longer file, the file holds the attachment's data alone.
			string file = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllBytes(file, new byte[100]);
			Assert.True(saved.WriteToFile(file));
			Assert.Equal(photo.Data, System.IO.File.ReadAllBytes(file));
			System.IO.File.Delete(file);
		}

		[Fact]
		public void ASavedReviewIsKeptAndLeavesTheResultClean()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey survey = api.RootFolder.CreateFolder("Review " + Guid.NewGuid().ToString("N")).CreateSurvey("Store check");
			WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			((WSStoreResult)store.GetSurveyByID(survey.ID).Result).AddResults(Interviews(survey.ID, "Shop A"), execute);

			// A reviewer's comment, saved: the result then has nothing left to send and shows the comment.
			IResult result = api.GetSurveyByID(survey.ID.ToString()).GetResults()[0];
			result.ReviewerComment = "Shelves checked";
			string error;
			Assert.True(result.Update("Review", out error), error);
			Assert.False(result.IsDirty);
			Assert.Equal("Shelves checked", result.ReviewerComment);
			Assert.Equal("Shelves checked", api.GetSurveyByID(survey.ID.ToString()).GetResults()[0].ReviewerComment);
		}

		/// <summary>
		/// A results table puts a multiple-choice question's comment after its ordinal columns,
		/// both when it is exported both ways and when it is not coded separately, and the cells of
		/// the questions after it stay in their own columns.
		/// </summary>
		[Fact]
		public void AMultipleChoiceCommentKeepsItsColumnInTheResultsTable()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey survey = SurveyOf(api, delegate(Survey s, Chapter c)
			{
				AddQuestion(s, c, eQuestionType.eqtNumeric, "AGE").ShowAddComment = true;
				Question both = AddQuestion(s, c, eQuestionType.eqtMultiSelect, "BRANDS", "Alpha", "Beta");
				both.ExportBothWays = true;
				both.ShowAddComment = true;
				both.mRangeMax = 2;
				Question ordinals = AddQuestion(s, c, eQuestionType.eqtMultiSelect, "SHOPS", "North", "South");
				ordinals.ShowAddComment = true;
				ordinals.mRangeMax = 2;
				AddQuestion(s, c, eQuestionType.eqtFreeText, "NOTE");
			});
			DataTable compressed = Compressed("Q_1", "Q_1_A", "Q_2", "Q_2_A", "Q_3", "Q_3_A", "Q_4");
			compressed.Rows.Add("7", "", "30", "about", "1,", "beta only", "0,", "north only", "fine");

			DataTable table = survey.TransformToResultsTable(compressed);
			Assert.Equal(new[] { "SubjectID", "AGE", "AGE_A", "BRANDS_ALPHA", "BRANDS_BETA", "BRANDS_O1", "BRANDS_O2", "BRANDS_A",
				"SHOPS_O1", "SHOPS_O2", "SHOPS_A", "NOTE" },
				Array.ConvertAll(ColumnsOf(table), c => c.ColumnName));
			DataRow row = table.Rows[0];
			Assert.Equal("30", row["AGE"]);
			Assert.Equal("0", row["BRANDS_ALPHA"]);
			Assert.Equal("1", row["BRANDS_BETA"]);
			Assert.Equal("2", row["BRANDS_O1"]);
			Assert.Equal("beta only", row["BRANDS_A"]);
			Assert.Equal("1", row["SHOPS_O1"]);
			Assert.Equal("north only", row["SHOPS_A"]);
			Assert.Equal("fine", row["NOTE"]);
		}

		/// <summary>
		/// An edited row of a results table whose multimedia multiple-choice question has a comment
		/// column after each topic is sent back (the row is then accepted): each topic's cell, not
		/// its comment, is its answer.
		/// </summary>
		[Fact]
		public void AnEditedTopicWithACommentColumnIsSentBack()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey survey = SurveyOf(api, delegate(Survey s, Chapter c)
			{
				Question shelf = AddQuestion(s, c, eQuestionType.eqtMultiTopics, "SHELF", "Top", "Bottom");
				shelf.ShowAddComment = true;
				foreach (string text in new string[] { "Alpha", "Beta" })
				{
					Topic topic = shelf.Topics.AddNew();
					topic.ID = shelf.Topics.Count;
					topic.Index = shelf.Topics.Count - 1;
					topic.Text = text;
					topic.VariableName = "SHELF_" + text.ToUpper();
				}
			});
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 1;
			WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
			int[] subjectIDs = ((WSStoreResult)store.GetSurveyByID(survey.ID).Result).AddResults(Interviews(survey.ID, "Shop A"), execute);
			DataTable compressed = Compressed("Q_1", "Q_1_A");
			compressed.Rows.Add(subjectIDs[0].ToString(), "", "0,0,", "");

			DataTable table = survey.TransformToResultsTable(compressed);
			Assert.Equal(new[] { "SubjectID", "SHELF_ALPHA", "SHELF_ALPHA_A", "SHELF_BETA", "SHELF_BETA_A" },
				Array.ConvertAll(ColumnsOf(table), c => c.ColumnName));
			table.Rows[0]["SHELF_BETA"] = "2";
			survey.UpdateTable(table, "Shelf checked");
			Assert.Equal(DataRowState.Unchanged, table.Rows[0].RowState);
		}

		/// <summary>
		/// A results table keeps its rows whatever scores the compressed table holds: a score that
		/// has no compressed column stays empty, and a chapter score the survey does not define
		/// (CS_99) is left out.
		/// </summary>
		[Fact]
		public void AResultsTableKeepsItsRowsWhateverScoresItHolds()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey survey = SurveyOf(api, delegate(Survey s, Chapter c)
			{
				c.ScoreName = "SHOP_SCORE";
				AddQuestion(s, c, eQuestionType.eqtNumeric, "AGE").ScoreName = "AGE_SCORE";
			});
			DataTable compressed = Compressed("Q_1", "QS_1", "CS_99");
			compressed.Rows.Add("7", "", "30", "2.5", "4");

			DataTable table = survey.TransformToResultsTable(compressed);
			Assert.Equal(1, table.Rows.Count);
			Assert.Equal("30", table.Rows[0]["AGE"]);
			Assert.Equal(2.5m, table.Rows[0]["AGE_SCORE"]);
			Assert.Equal(DBNull.Value, table.Rows[0]["SHOP_SCORE"]);
		}

		/// <summary>
		/// Tasks sent while the server cannot be reached raise the error rather than coming back as
		/// an update that changed nothing.
		/// </summary>
		[Fact]
		public void TasksSentToAServerThatCannotBeReachedRaiseTheError()
		{
			APIProvider api = LogIn(mServer.Password);
			Tasks tasks = new Tasks();
			Task task = new Task();
			task.Name = "Visit";
			tasks.Add(task);
			DataSet data = new DataSet();
			tasks.SaveToDataSet(ref data);
			string url = SurveyToGo.WebServices.TaskMng.Service.Url;
			try
			{
				SurveyToGo.WebServices.TaskMng.Service.Url = "http://127.0.0.1:1/WSTaskMng.asmx";
				Assert.Throws<STGAPIServerError>(() => api.TaskManager.UpdateTasks(data.Tables[0]));
			}
			finally
			{
				SurveyToGo.WebServices.TaskMng.Service.Url = url;
			}
		}

		private static DataColumn[] ColumnsOf(DataTable inTable)
		{
			DataColumn[] columns = new DataColumn[inTable.Columns.Count];
			inTable.Columns.CopyTo(columns, 0);
			return columns;
		}

		/// <summary>
		/// A results table shows a date answer as the date it holds: one the field client kept
		/// (file time), and one kept as the short date text that the table itself shows (after an
		/// edited cell is sent back), under en-US.
		/// </summary>
		[Fact]
		public void AResultsTableShowsADateAnswerAsItsDate()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey survey = SurveyOf(api, delegate(Survey s, Chapter c)
			{
				AddQuestion(s, c, eQuestionType.eqtDateTime, "VISIT").DateTimeFormat = eDateTimeFormat.OnlyDate;
			});
			System.Globalization.CultureInfo old = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
				DataTable compressed = Compressed("Q_1");
				compressed.Rows.Add("1", "", new DateTime(2020, 8, 15).ToFileTimeUtc().ToString());
				compressed.Rows.Add("2", "", "8/15/2020");
				compressed.Rows.Add("3", "", "8/5/2020");
				DataTable table = survey.TransformToResultsTable(compressed);
				Assert.Equal("8/15/2020", table.Rows[0]["VISIT"]);
				Assert.Equal("8/15/2020", table.Rows[1]["VISIT"]);
				Assert.Equal("8/5/2020", table.Rows[2]["VISIT"]);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = old;
			}
		}

		/// <summary>
		/// An instance question's answers filtered by another question's answer (by its index
		/// among that question's answers) are those of the subjects who gave that answer.
		/// </summary>
		[Fact]
		public void ResultAnswersAreFilteredByTheOtherQuestionsAnswer()
		{
			APIProvider api = LogIn(mServer.Password);
			ISurvey survey = SurveyOf(api, delegate(Survey s, Chapter c)
			{
				AddQuestion(s, c, eQuestionType.eqtAmerican, "SHOP", "North", "South");
				AddQuestion(s, c, eQuestionType.eqtAmerican, "BRAND", "Alpha", "Beta");
			});
			// Answers are kept by their IDs: SHOP's are 11 and 12, BRAND's 21 and 22.
			Surveyors surveyors = new Surveyors();
			Surveyor surveyor = new Surveyor("Ann", "", "ann");
			surveyor.ID = Guid.NewGuid();
			surveyors.Add(surveyor);
			Subjects subjects = new Subjects();
			string[,] given = { { "12", "21" }, { "11", "22" }, { "12", "22" } };
			for (int i = 0; i < 3; i++)
			{
				Subject subject = new Subject(i + 1, survey.ID, surveyor.ID);
				subject.mName = "Shop " + i;
				subject.Completed = true;
				subject.SubjectAnswers.AddNew().Init(1, i + 1, given[i, 0], "", "", false, -1, -1);
				subject.SubjectAnswers.AddNew().Init(2, i + 1, given[i, 1], "", "", false, -1, -1);
				subjects.Add(subject);
			}
			DataSet data = new DataSet("SurveyResult");
			surveyors.SaveToDataSet(ref data);
			subjects.SaveToDataSet(ref data);
			WSStore store = new WSStore(new SurveyToGo.WebServices.DBMain(), new SurveyToGo.WebServices.Assigner());
			DBMainWire.ExecuteInfo execute = new DBMainWire.ExecuteInfo();
			execute.AddResults = true;
			execute.Completed = 3;
			((WSStoreResult)store.GetSurveyByID(survey.ID).Result).AddResults(data, execute);

			SurveyToGo.ClientInterface.Instances.IInstanceQuestion brand =
				api.GetSurveyByID(survey.ID.ToString()).GetDefaultInstance().GetInstanceQuestions()["BRAND"];
			IResultAnswer[] south = brand.GetResultAnswersByFilter(1, 1);
			Assert.Equal(new[] { "Alpha", "Beta" }, Array.ConvertAll(south, a => a.Response.Text));
		}
	}
}
