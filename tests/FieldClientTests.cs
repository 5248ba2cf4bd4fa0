using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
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
		/// The client keeps its database at GenInfo.DataPath\DataBase\MainDB.sdf, a Windows path
		/// (c:\Lorbenix\SurveyToGo\Data). Off Windows that path is taken relative to the current
		/// folder, so the store is made inside a temporary folder that is made current.
		/// </summary>
		[Fact]
		public void ResultsStoreKeepsASubjectWithItsAnswers()
		{
			string oldDir = Environment.CurrentDirectory;
			string dir = Path.Combine(Path.GetTempPath(), "stg-fieldclient-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				Environment.CurrentDirectory = dir;
				string dataPath = GenInfo.DataPath.Replace('\\', Path.DirectorySeparatorChar);
				Directory.CreateDirectory(Path.Combine(dataPath, ResultsDAL.kDbDirName));

				// Creates the database with the whole current schema.
				ResultsDAL.DAL.Start();
				Assert.True(File.Exists(Path.Combine(Path.Combine(dataPath, ResultsDAL.kDbDirName), ResultsDAL.kDbFileName)));

				Guid surveyorID = Guid.NewGuid();
				Guid surveyID = Guid.NewGuid();
				SqlCeConnection con = DBConnection.OpenAndLockConnection();
				try
				{
					Assert.Equal(ResultsDAL.kCurrDBVersion, Convert.ToInt32(Scalar(con, "select Version from VerTable")));

					Exec(con, "insert into Surveyors (SurveyorID, OrgID, SurveyorName, UserID) values (?, ?, ?, ?)",
						surveyorID, "org1", "Dana", "dana");
					Exec(con, "insert into Subjects (Name, TimeStamp, SurveyID, SurveyorID, Deleted, Updated, Completed, InstanceID, " +
						"UserUnique, SubSubjStoreID, SubjStoreID, ExtRefNum, ScenarioID, Test, RunningIndex, DeviceIndex, SurveyDeviceIndex, TaskID) " +
						"values (?, ?, ?, ?, 0, 0, 1, 1, '', '', '', '', -1, 0, 1, 1, 1, -1)",
						"Store 12", DateTime.Now, surveyID, surveyorID);
					int subjectID = Convert.ToInt32(Scalar(con, "select SubjectID from Subjects where Name = 'Store 12'"));
					Assert.Equal(1, subjectID);
					string[] answers = { "12", "tidy", "1" };
					for (int i = 0; i < answers.Length; i++)
					{
						Exec(con, "insert into SubjectAnswers (SubjectID, AnswerIdx, Data, QuestionID, IsNullAnswer, Deleted, PrevQuesIdx, " +
							"AnswerType, AdditionalText, Flags, IterationIdx) values (?, ?, ?, ?, 0, 0, ?, 0, '', 0, -1)",
							subjectID, i, answers[i], i + 1, i - 1);
					}

					// Read back: the subject with its answers, in question order.
					SqlCeDataAdapter adapter = new SqlCeDataAdapter("select s.Name, s.SurveyID, a.QuestionID, a.Data from Subjects s " +
						"join SubjectAnswers a on a.SubjectID = s.SubjectID where s.SurveyorID = '" + surveyorID + "' order by a.QuestionID", con);
					DataTable table = new DataTable();
					adapter.Fill(table);
					Assert.Equal(3, table.Rows.Count);
					Assert.Equal("Store 12", table.Rows[0]["Name"]);
					Assert.Equal(surveyID, new Guid(table.Rows[0]["SurveyID"].ToString()));
					Assert.Equal(new List<string>(answers), new List<string>(new[] { (string)table.Rows[0]["Data"], (string)table.Rows[1]["Data"], (string)table.Rows[2]["Data"] }));
				}
				finally
				{
					DBConnection.CloseAndUnlockConnection(con);
				}

				// The store's own lookup of a surveyor by organisation and user.
				Assert.Equal(surveyorID, ResultsDAL.DAL.GetSurveyorID("org1", "dana"));
				Assert.Null(ResultsDAL.DAL.GetSurveyorID("org1", "nobody"));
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
			Survey survey = new Survey();
			survey.ID = Guid.NewGuid();
			survey.mName = "Store visit";
			Chapter count = survey.RootChapter.Chapters.AddNew();
			count.ID = survey.GetNextChapterID();
			count.Name = "Count";
			survey.UpdateChapterIndices();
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

			string[] answers = { "12", "tidy", "1" };
			int result = 0;
			foreach (string answer in answers)
			{
				engine.SetSubjectAnswerData(Shown(engine).mIdx, answer, null, null);
				result = engine.UpdatePageIndex(IdxChangeEventArgs.CreateNextEventArgs(engine.CurrentPageIndex + 1));
			}
			// Past the last page the survey is submitted (-2).
			Assert.Equal(-2, result);
			engine.WriteToSubject(true, false);
			Assert.True(engine.CurrentSubject.Completed);
			Assert.Equal("tidy", engine.CurrentSubject.SubjectAnswers.GetAnswerByQuestionID(2).TextAnswer);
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

		static void Exec(SqlCeConnection inCon, string inSql, params object[] inValues)
		{
			SqlCeCommand cmd = inCon.CreateCommand();
			cmd.CommandText = inSql;
			foreach (object value in inValues)
			{
				SqlDbType type = value is Guid ? SqlDbType.UniqueIdentifier : value is int ? SqlDbType.Int
					: value is DateTime ? SqlDbType.DateTime : SqlDbType.NVarChar;
				SqlCeParameter parameter = new SqlCeParameter("?", type);
				parameter.Value = value;
				cmd.Parameters.Add(parameter);
			}
			cmd.ExecuteNonQuery();
		}

		static object Scalar(SqlCeConnection inCon, string inSql)
		{
			SqlCeCommand cmd = inCon.CreateCommand();
			cmd.CommandText = inSql;
			return cmd.ExecuteScalar();
		}
	}
}
