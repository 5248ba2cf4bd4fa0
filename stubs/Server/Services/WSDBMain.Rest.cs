// Stand-in for the remote server: the rest of the DBMain web methods that the suite calls (the
// client API, the export and import of results, the command-line tool, the designer): uploads of
// results and their attachments, changes of results and their history, survey attachments,
// rounds, profiles, instance properties, the usage log, organisations, surveyor and location
// properties, licences, QA responsibility, brands, messages, quotas and locations; with the SOAP
// actions, element names, headers and CompressExtension of the suite's proxy
// SurveyToGo.WebServices.Services.DBMain.WSDBMain. Each checks the login header and answers in the
// AuthInfoHeader; the work is done over the server's tables (ServerStore) and the results that
// Storage keeps.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.WebServices.Services.DBMain;

namespace STGServer.Services
{
	public partial class WSDBMain
	{
		private const string kNoSurvey = "No such survey.";
		private const string kSubjectsTable = "Subjects";
		private const string kSubjectIDColumn = "SubjectID";
		private const string kSubjectAnswersTable = "SubjectAnswers";

		#region Results: storage

		/// <summary>
		/// Stores uploaded results of one or more surveys (each Subjects row names its survey in its
		/// SurveyID column): each survey's subjects, with the rows of the other tables that belong to
		/// them, are added as one upload. Returns the new subject IDs in the order of the Subjects
		/// rows; empty (nothing stored) when a row names no survey of the organisation.
		/// </summary>
		internal static int[] AddResultsOfSurveys(Account inAccount, DataSet inResults, out string outError)
		{
			outError = string.Empty;
			DataTable subjects = inResults == null ? null : inResults.Tables[kSubjectsTable];
			if (subjects == null || !subjects.Columns.Contains("SurveyID") || !subjects.Columns.Contains(kSubjectIDColumn))
			{
				outError = "No Subjects table with the SurveyID and SubjectID columns was sent.";
				return new int[0];
			}
			List<Guid> surveys = new List<Guid>();
			foreach (DataRow subject in subjects.Rows)
			{
				Guid survey;
				try
				{
					survey = new Guid(Convert.ToString(subject["SurveyID"]));
				}
				catch (FormatException)
				{
					outError = kNoSurvey;
					return new int[0];
				}
				if (!surveys.Contains(survey))
				{
					if (!Storage.SurveyExists(inAccount, survey))
					{
						outError = kNoSurvey;
						return new int[0];
					}
					surveys.Add(survey);
				}
			}
			int[] ids = new int[subjects.Rows.Count];
			foreach (Guid survey in surveys)
			{
				DataSet part = inResults.Clone();
				List<int> rows = new List<int>();
				HashSet<string> subjectIDs = new HashSet<string>();
				for (int i = 0; i < subjects.Rows.Count; i++)
					if (new Guid(Convert.ToString(subjects.Rows[i]["SurveyID"])) == survey)
					{
						rows.Add(i);
						subjectIDs.Add(Convert.ToString(subjects.Rows[i][kSubjectIDColumn]));
					}
				foreach (DataTable table in inResults.Tables)
					foreach (DataRow row in table.Rows)
						if (row.RowState != DataRowState.Deleted && (!table.Columns.Contains(kSubjectIDColumn) || subjectIDs.Contains(Convert.ToString(row[kSubjectIDColumn]))))
							part.Tables[table.TableName].ImportRow(row);
				int[] added = Storage.AddResults(inAccount, survey, part, out outError);
				if (added.Length != rows.Count)
					return new int[0];
				for (int i = 0; i < rows.Count; i++)
					ids[rows[i]] = added[i];
			}
			return ids;
		}

		/// <summary>The survey (of the organisation) of a live result; null when there is none.</summary>
		private static string SurveyOfSubject(SqliteConnection inConnection, Account inAccount, int inSubjectID)
		{
			return (string)ServerStore.Scalar(inConnection, "SELECT SurveyID FROM Results WHERE SubjectID = @id AND OrgID = @org AND Deleted = 0",
				"@id", inSubjectID, "@org", inAccount.OrgID);
		}

		/// <summary>
		/// Changes the stored rows of some results of a survey: inChange gets the upload that holds a
		/// result and the result's Subjects row, and tells whether it changed anything. Returns the
		/// number of results changed.
		/// </summary>
		private static int ChangeResults(SqliteConnection inConnection, string inSurveyID, ICollection<int> inSubjectIDs, Func<DataSet, DataRow, bool> inChange)
		{
			int changed = 0;
			foreach (DataRow upload in ServerStore.Query(inConnection, "SELECT UploadID, Data FROM Uploads WHERE SurveyID = @id ORDER BY UploadID", "@id", inSurveyID).Rows)
			{
				DataSet data = Storage.ReadDataSet((string)upload["Data"]);
				DataTable subjects = data.Tables[kSubjectsTable];
				if (subjects == null)
					continue;
				bool any = false;
				foreach (DataRow subject in subjects.Select())
					if (inSubjectIDs.Contains(Convert.ToInt32(subject[kSubjectIDColumn])) && inChange(data, subject))
					{
						any = true;
						changed++;
					}
				if (any)
				{
					data.AcceptChanges();
					ServerStore.Execute(inConnection, "UPDATE Uploads SET Data = @data WHERE UploadID = @id", "@data", Storage.WriteDataSet(data), "@id", upload["UploadID"]);
				}
			}
			return changed;
		}

		/// <summary>Sets a field of a row, converted to its column's type; a missing column is added with the value's type.</summary>
		private static void SetField(DataRow ioRow, string inColumn, object inValue)
		{
			DataTable table = ioRow.Table;
			if (!table.Columns.Contains(inColumn))
				table.Columns.Add(inColumn, inValue == null ? typeof(string) : inValue.GetType());
			DataColumn column = table.Columns[inColumn];
			column.ReadOnly = false;
			if (inValue == null)
				ioRow[column] = DBNull.Value;
			else if (column.DataType == typeof(Guid))
				ioRow[column] = inValue is Guid ? inValue : new Guid(Convert.ToString(inValue));
			else if (column.DataType == typeof(string))
				ioRow[column] = Convert.ToString(inValue, System.Globalization.CultureInfo.InvariantCulture);
			else
				ioRow[column] = Convert.ChangeType(inValue is Guid ? inValue.ToString() : inValue, column.DataType, System.Globalization.CultureInfo.InvariantCulture);
		}

		private static int StatusOf(DataRow inSubject)
		{
			return inSubject.Table.Columns.Contains("Status") && !(inSubject["Status"] is DBNull) ? Convert.ToInt32(inSubject["Status"]) : 0;
		}

		private static void AddHistory(SqliteConnection inConnection, Account inAccount, int inSubjectID, int inStatus, string inReason, string inAction)
		{
			ServerStore.Execute(inConnection, "INSERT INTO SubjectHistory (SubjectID, Date, UserID, UserName, Status, Reason, Action) VALUES (@id, @date, @user, @name, @status, @reason, @action)",
				"@id", inSubjectID, "@date", DateTime.Now.Ticks, "@user", inAccount.UserID, "@name", inAccount.UserName, "@status", inStatus,
				"@reason", inReason ?? string.Empty, "@action", inAction ?? string.Empty);
		}

		/// <summary>The IDs of the live results of the filter's survey that pass it; null when it is no survey of the organisation.</summary>
		private static List<int> FilteredSubjectIDs(Account inAccount, ResultFilterWire inFilter)
		{
			DataSet results = Storage.FindResults(inAccount, inFilter, true);
			if (results == null)
				return null;
			List<int> ids = new List<int>();
			if (results.Tables.Contains(kSubjectsTable))
				foreach (DataRow subject in results.Tables[kSubjectsTable].Rows)
					ids.Add(Convert.ToInt32(subject[kSubjectIDColumn]));
			return ids;
		}

		/// <summary>
		/// Applies answer changes to a result's answers (those of the changes that name the result, or
		/// no result): the answer of the question and iteration (and, when OldData is given, with that
		/// data) is changed as the mask says, or deleted; a change that finds no answer adds one.
		/// </summary>
		private static int ApplyAnswers(DataSet ioData, DataRow inSubject, SubjectAnswerUpdateWire[] inAnswers)
		{
			int changed = 0;
			int subjectID = Convert.ToInt32(inSubject[kSubjectIDColumn]);
			foreach (SubjectAnswerUpdateWire answer in inAnswers ?? new SubjectAnswerUpdateWire[0])
			{
				if (answer == null || (answer.SubjectID != 0 && answer.SubjectID != subjectID))
					continue;
				DataTable answers = ioData.Tables[kSubjectAnswersTable] ?? ioData.Tables.Add(kSubjectAnswersTable);
				if (!answers.Columns.Contains(kSubjectIDColumn))
					answers.Columns.Add(kSubjectIDColumn, inSubject.Table.Columns[kSubjectIDColumn].DataType);
				List<DataRow> found = new List<DataRow>();
				foreach (DataRow row in answers.Select())
					if (Convert.ToInt32(row[kSubjectIDColumn]) == subjectID && FieldIs(row, "QuestionID", answer.QuestionID) && FieldIs(row, "IterationIdx", answer.ItertionIdx)
						&& (string.IsNullOrEmpty(answer.OldData) || Convert.ToString(row["Data"]) == answer.OldData))
						found.Add(row);
				bool delete = answer.Delete || (answer.Mask & eSubjectAnswerUpdate.Delete) != 0;
				if (delete)
				{
					foreach (DataRow row in found)
						answers.Rows.Remove(row);
					changed += found.Count;
					continue;
				}
				if (found.Count == 0)
				{
					DataRow row = answers.NewRow();
					row[kSubjectIDColumn] = inSubject[kSubjectIDColumn];
					answers.Rows.Add(row);
					SetField(row, "QuestionID", answer.QuestionID);
					SetField(row, "AnswerIdx", answer.QuestionIdx);
					SetField(row, "IterationIdx", answer.ItertionIdx);
					SetField(row, "AnswerType", (int)answer.AnswerType);
					SetField(row, "ScaleID", answer.ScaleID);
					SetField(row, "TopicScaleID", answer.TopicScaleID);
					SetField(row, "Data", answer.Data ?? string.Empty);
					found.Add(row);
				}
				foreach (DataRow row in found)
				{
					if ((answer.Mask & eSubjectAnswerUpdate.Response) != 0)
					{
						SetField(row, "OldData", Convert.ToString(row.Table.Columns.Contains("Data") ? row["Data"] : null));
						SetField(row, "Data", answer.Data ?? string.Empty);
					}
					if ((answer.Mask & eSubjectAnswerUpdate.TextAnswer) != 0)
						SetField(row, "Data", answer.NewValue ?? answer.Data ?? string.Empty);
					if ((answer.Mask & eSubjectAnswerUpdate.Comment) != 0)
						SetField(row, "AnswerComment", answer.NewComment ?? string.Empty);
					if ((answer.Mask & eSubjectAnswerUpdate.AdditionalData) != 0)
						SetField(row, "AdditionalText", answer.AdditionalData ?? string.Empty);
					if ((answer.Mask & eSubjectAnswerUpdate.Flags) != 0)
						SetField(row, "Flags", answer.Flags);
					if ((answer.Mask & eSubjectAnswerUpdate.NullFlag) != 0)
						SetField(row, "IsNullAnswer", answer.IsNullAnswer);
					changed++;
				}
			}
			return changed;
		}

		private static bool FieldIs(DataRow inRow, string inColumn, int inValue)
		{
			return !inRow.Table.Columns.Contains(inColumn) || inRow[inColumn] is DBNull ? inValue == 0 : Convert.ToInt32(inRow[inColumn]) == inValue;
		}

		/// <summary>Applies the fields of a SubjectInfo that its mask names to a result's Subjects row (and answers).</summary>
		private static bool ApplyInfo(DataSet ioData, DataRow ioSubject, SubjectInfo inInfo)
		{
			eSubjectInfoMask mask = inInfo.Mask;
			if ((mask & eSubjectInfoMask.SubjectData) != 0)
				SetField(ioSubject, "SubjectData", inInfo.SubjectData ?? string.Empty);
			if ((mask & (eSubjectInfoMask.Status | eSubjectInfoMask.SubjectStatus)) != 0)
				SetField(ioSubject, "Status", inInfo.SubjectStatus);
			if ((mask & eSubjectInfoMask.ExtRefNum) != 0)
				SetField(ioSubject, "ExtRefNum", inInfo.ExtRefNum ?? string.Empty);
			if ((mask & eSubjectInfoMask.ReviewerComment) != 0)
				SetField(ioSubject, "ReviewerComment", inInfo.ReviewerComment ?? string.Empty);
			if ((mask & eSubjectInfoMask.InternalComment) != 0)
				SetField(ioSubject, "InternalComment", inInfo.InternalComment ?? string.Empty);
			if ((mask & eSubjectInfoMask.Test) != 0)
				SetField(ioSubject, "Test", inInfo.Test);
			if ((mask & eSubjectInfoMask.RoundID) != 0)
				SetField(ioSubject, "RoundID", inInfo.RoundID);
			if ((mask & eSubjectInfoMask.VisitStart) != 0)
				SetField(ioSubject, "VisitStart", inInfo.VisitStart);
			if ((mask & eSubjectInfoMask.VisitEnd) != 0)
				SetField(ioSubject, "VisitEnd", inInfo.VisitEnd);
			if ((mask & eSubjectInfoMask.LocationID) != 0)
				SetField(ioSubject, "LocationID", inInfo.LocationID);
			if ((mask & eSubjectInfoMask.QAScore) != 0)
				SetField(ioSubject, "QAScore", inInfo.QAScore);
			if ((mask & eSubjectInfoMask.FreeScenarioName) != 0)
				SetField(ioSubject, "FreeScenarioName", inInfo.FreeScenarioName ?? string.Empty);
			if ((mask & eSubjectInfoMask.SurveyorID) != 0)
				SetField(ioSubject, "SurveyorID", inInfo.SurveyorID);
			if ((mask & eSubjectInfoMask.Answers) != 0)
				ApplyAnswers(ioData, ioSubject, inInfo.Answers);
			if ((mask & eSubjectInfoMask.BucketSubjects) != 0)
				SetSubjectBuckets(ioData, ioSubject, inInfo.NewBucketIDs);
			SetField(ioSubject, "ReviewTime", DateTime.Now);
			return true;
		}

		/// <summary>Applies changes of result attachments (of the survey's results), as their masks say; the number changed.</summary>
		private static int ApplyAttachmentUpdates(SqliteConnection inConnection, Account inAccount, string inSurveyID, ResultAttachmentUpdateWire[] inUpdates)
		{
			int changed = 0;
			foreach (ResultAttachmentUpdateWire update in inUpdates ?? new ResultAttachmentUpdateWire[0])
			{
				if (update == null)
					continue;
				List<string> sets = new List<string>();
				List<object> args = new List<object> { "@id", update.ResultAttachmentID, "@subject", update.SubjectID, "@survey", inSurveyID, "@org", inAccount.OrgID };
				if ((update.Mask & eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateName) != 0)
				{
					sets.Add("Name = @name");
					args.AddRange(new object[] { "@name", update.NewAttachmentName ?? string.Empty });
				}
				if ((update.Mask & eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateDescription) != 0)
				{
					sets.Add("Description = @desc");
					args.AddRange(new object[] { "@desc", update.NewDescription ?? string.Empty });
				}
				if ((update.Mask & eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateFlags) != 0)
				{
					sets.Add("Flags = @flags");
					args.AddRange(new object[] { "@flags", update.Flags });
				}
				if ((update.Mask & eResultAttachmentAnswerUpdate.ResultAttachmentAnswerUpdateQuestionID) != 0)
				{
					sets.Add("QuestionID = @question");
					args.AddRange(new object[] { "@question", update.NewQuestionID });
				}
				if (sets.Count > 0)
					changed += ServerStore.Execute(inConnection, "UPDATE ResultAttachments SET " + string.Join(", ", sets.ToArray()) +
						" WHERE AttachID = @id AND SubjectID = @subject AND SurveyID = @survey AND OrgID = @org", args.ToArray());
			}
			return changed;
		}

		/// <summary>Applies SubjectInfo changes to the results of a survey (inInfos each naming its result, or inInfo for all of inSubjectIDs).</summary>
		private static int SetSubjectInfos(Account inAccount, Guid inSurveyID, ICollection<int> inSubjectIDs, SubjectInfo inInfo, SubjectInfo[] inInfos, string inReason, bool inDoNotWriteHistory)
		{
			return ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					Dictionary<int, int> statuses = new Dictionary<int, int>();
					int changed = ChangeResults(connection, inSurveyID.ToString(), inSubjectIDs, (data, subject) =>
					{
						int id = Convert.ToInt32(subject[kSubjectIDColumn]);
						SubjectInfo info = inInfo ?? Array.Find(inInfos, one => one != null && one.SubjectID == id);
						if (info == null || !ApplyInfo(data, subject, info))
							return false;
						statuses[id] = StatusOf(subject);
						return true;
					});
					foreach (KeyValuePair<int, int> subject in statuses)
					{
						SubjectInfo info = inInfo ?? Array.Find(inInfos, one => one != null && one.SubjectID == subject.Key);
						if ((info.Mask & eSubjectInfoMask.Attachments) != 0)
						{
							foreach (ResultAttachmentUpdateWire update in info.Attachments ?? new ResultAttachmentUpdateWire[0])
								if (update != null && update.SubjectID == 0)
									update.SubjectID = subject.Key;
							ApplyAttachmentUpdates(connection, inAccount, inSurveyID.ToString(), info.Attachments);
						}
						if (!inDoNotWriteHistory)
							AddHistory(connection, inAccount, subject.Key, subject.Value, inReason, "Information changed");
					}
					transaction.Commit();
					return changed;
				}
			});
		}

		#endregion

		#region Results: upload, import and export

		/// <summary>Stores results of the field client and of the importer (each Subjects row names its survey).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "AddResultsDataPDA", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int[] AddResultsDataPDA(DataSet inResults, out string outServerVer)
		{
			outServerVer = SignIn.SuiteVersion;
			Account account = Auth();
			if (account == null)
				return new int[0];
			string error;
			int[] ids = AddResultsOfSurveys(account, inResults, out error);
			if (ids.Length == 0)
				Fail(error);
			return ids;
		}

		/// <summary>
		/// The live results that pass a filter with the tables asked for: the answers, the scores, the
		/// locations (SubjectLocations), and the SubjectAttachments table of their attachments.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetBulkResultsParams", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetBulkResultsParams(ResultFilterWire inFilter, bool inWithAnswers, bool inWithAttachments, bool inWithScores, bool inWithLocationInfo, bool inWithFullLocationData)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet results = Storage.FindResults(account, inFilter, false);
			if (results == null)
			{
				Fail(kNoSurvey);
				return null;
			}
			foreach (KeyValuePair<string, bool> table in new Dictionary<string, bool> { { kSubjectAnswersTable, inWithAnswers }, { "SubjectScores", inWithScores },
				{ "SubjectLocations", inWithLocationInfo || inWithFullLocationData } })
				if (!table.Value && results.Tables.Contains(table.Key))
					results.Tables.Remove(table.Key);
			if (inWithAttachments)
			{
				HashSet<int> ids = new HashSet<int>();
				if (results.Tables.Contains(kSubjectsTable))
					foreach (DataRow subject in results.Tables[kSubjectsTable].Rows)
						ids.Add(Convert.ToInt32(subject[kSubjectIDColumn]));
				DataTable attachments = results.Tables.Add("SubjectAttachments");
				foreach (string column in new[] { "SubjectID", "AttachID", "QuestionID", "IterationIdx", "Idx", "Type", "Flags", "Size" })
					attachments.Columns.Add(column, typeof(int));
				foreach (string column in new[] { "Name", "Description", "MimeType", "ImageURL" })
					attachments.Columns.Add(column, typeof(string));
				attachments.Columns.Add("TimeStamp", typeof(DateTime));
				attachments.Columns.Add("IsComplete", typeof(bool));
				attachments.Columns.Add("Archived", typeof(bool));
				foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection,
					"SELECT * FROM ResultAttachments WHERE SurveyID = @survey AND OrgID = @org ORDER BY AttachID", "@survey", inFilter.SurveyID.ToString(), "@org", account.OrgID)).Rows)
					if (ids.Contains(Convert.ToInt32(row["SubjectID"])))
						attachments.Rows.Add(Convert.ToInt32(row["SubjectID"]), Convert.ToInt32(row["AttachID"]), Convert.ToInt32(row["QuestionID"]), Convert.ToInt32(row["IterationIdx"]),
							Convert.ToInt32(row["Idx"]), Convert.ToInt32(row["Type"]), Convert.ToInt32(row["Flags"]), Convert.ToInt32(row["Size"]), row["Name"], row["Description"],
							row["MimeType"], row["Link"], new DateTime((long)row["TimeAdded"]), (long)row["IsComplete"] != 0, (long)row["Archived"] != 0);
			}
			return results;
		}

		/// <summary>One result of a survey with all its rows; null when there is none.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubject", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSubject(Guid inSurveyID, int inSubjectID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			ResultFilterWire filter = new ResultFilterWire();
			filter.SurveyID = inSurveyID;
			filter.Mask = eResultFilterMask.SubjectIDs;
			filter.SubjectIDs = new[] { inSubjectID };
			DataSet subject = Storage.FindResults(account, filter, false);
			if (subject == null || !subject.Tables.Contains(kSubjectsTable) || subject.Tables[kSubjectsTable].Rows.Count == 0)
			{
				Fail("No such result of the survey.");
				return null;
			}
			return subject;
		}

		/// <summary>The subject execution data: the Subjects rows of the live results that pass a result filter, of the surveys that pass a survey filter.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out), SoapHeader("UserLoginInfoHeaderValue")]
		[CompressExtension(true)]
		public DataSet GetSubjectData(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet found = new DataSet("SubjectData");
			ResultFilterWire filter = inResultFilter ?? new ResultFilterWire();
			Dictionary<string, string> surveyorNames = new Dictionary<string, string>();
			foreach (DataRow survey in Storage.FindSurveys(account, inSurveyFilter).Tables[eTableNames.SurveyInfo.ToString()].Rows)
			{
				filter.SurveyID = (Guid)survey[eColumnNames.SurveyID.ToString()];
				DataSet results = Storage.FindResults(account, filter, true);
				if (results != null && results.Tables.Contains("Surveyors"))
					foreach (DataRow surveyor in results.Tables["Surveyors"].Rows)
						surveyorNames[Convert.ToString(surveyor["SurveyorID"])] = Convert.ToString(surveyor["SurveyorName"]);
				if (results != null && results.Tables.Contains(kSubjectsTable))
				{
					DataSet subjects = new DataSet("SubjectData");
					subjects.Tables.Add(results.Tables[kSubjectsTable].Copy());
					found.Merge(subjects, false, MissingSchemaAction.Add);
				}
			}
			if (!found.Tables.Contains(kSubjectsTable))
				found.Tables.Add(kSubjectsTable).Columns.Add(kSubjectIDColumn, typeof(int));
			// The subject execution data's static column (eSubjectExecutionDataStaticColumns.SubjectID_Int).
			DataTable data = found.Tables[kSubjectsTable];
			data.Columns.Add("SubjectID_Int", typeof(int));
			foreach (DataRow row in data.Rows)
				row["SubjectID_Int"] = Convert.ToInt32(row[kSubjectIDColumn]);
			// The surveyor's name: fourth, where the console's per-surveyor count reads it (SurveyorsStatsListView),
			// and by name for the operations grid's Surveyor column (eOpGridColumnType.SurveyorName).
			data.Columns.Add("SurveyorName", typeof(string)).SetOrdinal(Math.Min(3, data.Columns.Count - 1));
			foreach (DataRow row in data.Rows)
			{
				string name;
				row["SurveyorName"] = data.Columns.Contains("SurveyorID") && surveyorNames.TryGetValue(Convert.ToString(row["SurveyorID"]), out name) ? name : string.Empty;
			}
			return found;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectDataCount", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int GetSubjectDataCount(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter)
		{
			Account account = Auth();
			return account == null ? -1 : Storage.GetSubjectDataIDs(account, inSurveyFilter, inResultFilter).Length;
		}

		#endregion

		#region Results: changes and history

		/// <summary>Marks the results that pass the filter deleted (each with the reason in its history).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteSubjects", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteSubjects(ResultFilterWire inFilter, string inReason)
		{
			Account account = Auth();
			if (account == null)
				return false;
			List<int> ids = inFilter == null ? null : FilteredSubjectIDs(account, inFilter);
			if (ids == null)
				return Done(kNoSurvey);
			ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (int id in ids)
					{
						ServerStore.Execute(connection, "UPDATE Results SET Deleted = 1 WHERE SubjectID = @id AND OrgID = @org", "@id", id, "@org", account.OrgID);
						AddHistory(connection, account, id, -1, inReason, "Deleted");
					}
					transaction.Commit();
				}
				return true;
			});
			return true;
		}

		/// <summary>Sets information of the results that pass the filter; the number of results changed.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "SetSubjectInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int SetSubjectInfo(ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			List<int> ids = inFilter == null || inInfo == null ? null : FilteredSubjectIDs(account, inFilter);
			if (ids == null)
			{
				Fail(kNoSurvey);
				return -1;
			}
			return SetSubjectInfos(account, inFilter.SurveyID, ids, inInfo, null, inReason, inDoNotWriteHistory);
		}

		/// <summary>Sets information of the results that pass the result filter, in every survey that passes the survey filter.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "SetSubjectInfoOrgWide", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int SetSubjectInfoOrgWide(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			if (inInfo == null)
			{
				Fail("No information to set was sent.");
				return -1;
			}
			ResultFilterWire filter = inFilter ?? new ResultFilterWire();
			int changed = 0;
			foreach (DataRow survey in Storage.FindSurveys(account, inSurveyFilter).Tables[eTableNames.SurveyInfo.ToString()].Rows)
			{
				filter.SurveyID = (Guid)survey[eColumnNames.SurveyID.ToString()];
				List<int> ids = FilteredSubjectIDs(account, filter);
				if (ids != null && ids.Count > 0)
					changed += SetSubjectInfos(account, filter.SurveyID, ids, inInfo, null, inReason, inDoNotWriteHistory);
			}
			return changed;
		}

		/// <summary>Sets information of results of a survey, each SubjectInfo naming its result; the number of results changed.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateSubjects", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int UpdateSubjects(Guid inSurveyID, SubjectInfo[] inInfos, DataSet inLogicObjects, string inReason, bool inDoNotWriteHistory)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			if (!Storage.SurveyExists(account, inSurveyID))
			{
				Fail(kNoSurvey);
				return -1;
			}
			List<int> ids = new List<int>();
			foreach (SubjectInfo info in inInfos ?? new SubjectInfo[0])
				if (info != null)
					ids.Add(info.SubjectID);
			return SetSubjectInfos(account, inSurveyID, ids, null, inInfos, inReason, inDoNotWriteHistory);
		}

		/// <summary>Changes answers of results of a survey; the number of answers changed.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateSubjectAnswers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int UpdateSubjectAnswers(Guid inSurveyID, SubjectAnswerUpdateWire[] inData, string inReason)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			if (!Storage.SurveyExists(account, inSurveyID))
			{
				Fail(kNoSurvey);
				return -1;
			}
			HashSet<int> ids = new HashSet<int>();
			foreach (SubjectAnswerUpdateWire answer in inData ?? new SubjectAnswerUpdateWire[0])
				if (answer != null)
					ids.Add(answer.SubjectID);
			return ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					int changed = 0;
					Dictionary<int, int> statuses = new Dictionary<int, int>();
					ChangeResults(connection, inSurveyID.ToString(), ids, (data, subject) =>
					{
						int answers = ApplyAnswers(data, subject, Array.FindAll(inData, one => one != null && one.SubjectID == Convert.ToInt32(subject[kSubjectIDColumn])));
						changed += answers;
						statuses[Convert.ToInt32(subject[kSubjectIDColumn])] = StatusOf(subject);
						return answers > 0;
					});
					foreach (KeyValuePair<int, int> subject in statuses)
						AddHistory(connection, account, subject.Key, subject.Value, inReason, "Answers changed");
					transaction.Commit();
					return changed;
				}
			});
		}

		/// <summary>The history of a result (SubjectHistory table).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectsHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSubjectsHistory(int inSubjectID, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			DataTable history = ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT SubjectID FROM Results WHERE SubjectID = @id AND OrgID = @org",
				"@id", inSubjectID, "@org", account.OrgID) == null ? null : ServerStore.Query(connection,
				"SELECT SubjectID, Date, UserID, UserName, Status, Reason, Action FROM SubjectHistory WHERE SubjectID = @id ORDER BY HistoryID", "@id", inSubjectID));
			if (history == null)
			{
				Fail(outErrors = "No such result in the organization.");
				return null;
			}
			DataSet result = new DataSet("SubjectHistory");
			DataTable table = result.Tables.Add("SubjectHistory");
			table.Columns.Add("SubjectID", typeof(int));
			table.Columns.Add("Date", typeof(DateTime));
			table.Columns.Add("UserID", typeof(string));
			table.Columns.Add("UserName", typeof(string));
			table.Columns.Add("Status", typeof(int));
			table.Columns.Add("Reason", typeof(string));
			table.Columns.Add("Action", typeof(string));
			foreach (DataRow row in history.Rows)
				table.Rows.Add(Convert.ToInt32(row["SubjectID"]), new DateTime((long)row["Date"]), row["UserID"], row["UserName"], Convert.ToInt32(row["Status"]), row["Reason"], row["Action"]);
			return result;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "InsSubjectCustomActionHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool InsSubjectCustomActionHistory(int inSubjectID, string inReason, int inStatus, string inActionDesc, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			bool added = ServerStore.Run(connection =>
			{
				if (SurveyOfSubject(connection, account, inSubjectID) == null)
					return false;
				AddHistory(connection, account, inSubjectID, inStatus, inReason, inActionDesc);
				return true;
			});
			if (!added)
				Fail(outErrors = "No such result in the organization.");
			return added;
		}

		/// <summary>The status of each live result given (results of no survey of the organisation left out).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectStatusForVerification", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SubjectStatusWire[] GetSubjectStatusForVerification(int[] inSubjectIDs)
		{
			Account account = Auth();
			if (account == null)
				return null;
			Dictionary<string, List<int>> surveys = new Dictionary<string, List<int>>();
			ServerStore.Run(connection =>
			{
				foreach (int id in inSubjectIDs ?? new int[0])
				{
					string survey = SurveyOfSubject(connection, account, id);
					if (survey != null)
					{
						if (!surveys.ContainsKey(survey))
							surveys[survey] = new List<int>();
						surveys[survey].Add(id);
					}
				}
				return true;
			});
			List<SubjectStatusWire> statuses = new List<SubjectStatusWire>();
			foreach (KeyValuePair<string, List<int>> survey in surveys)
			{
				ResultFilterWire filter = new ResultFilterWire();
				filter.SurveyID = new Guid(survey.Key);
				filter.Mask = eResultFilterMask.SubjectIDs;
				filter.SubjectIDs = survey.Value.ToArray();
				DataSet results = Storage.FindResults(account, filter, true);
				if (results != null && results.Tables.Contains(kSubjectsTable))
					foreach (DataRow subject in results.Tables[kSubjectsTable].Rows)
					{
						SubjectStatusWire status = new SubjectStatusWire();
						status.SubjectID = Convert.ToInt32(subject[kSubjectIDColumn]);
						status.Status = StatusOf(subject);
						statuses.Add(status);
					}
			}
			return statuses.ToArray();
		}

		#endregion

		#region Result attachments

		/// <summary>
		/// Stores an attachment of a live result of the organisation (its data, or, when it is not
		/// complete, the data so far); the new attachment's ID, 0 when the result is none of them.
		/// </summary>
		internal static int AddResultAttachment(SqliteConnection inConnection, Account inAccount, ResultAttachmentWire inAttachment)
		{
			if (inAttachment == null || ServerStore.Scalar(inConnection, "SELECT SubjectID FROM Results WHERE SubjectID = @subject AND SurveyID = @survey AND OrgID = @org AND Deleted = 0",
				"@subject", inAttachment.SubjectID, "@survey", inAttachment.SurveyID.ToString(), "@org", inAccount.OrgID) == null)
				return 0;
			byte[] data = inAttachment.Data ?? new byte[0];
			ServerStore.Execute(inConnection, "INSERT INTO ResultAttachments (OrgID, SurveyID, SubjectID, QuestionID, IterationIdx, Idx, Type, Name, Description, MimeType, Flags, Size, " +
				"IsComplete, Data, TimeAdded) VALUES (@org, @survey, @subject, @question, @iteration, @idx, @type, @name, @desc, @mime, @flags, @size, @complete, @data, @now)",
				"@org", inAccount.OrgID, "@survey", inAttachment.SurveyID.ToString(), "@subject", inAttachment.SubjectID, "@question", inAttachment.QuestionID,
				"@iteration", inAttachment.IterationIdx, "@idx", inAttachment.Idx, "@type", inAttachment.Type, "@name", inAttachment.Name ?? string.Empty,
				"@desc", inAttachment.Description ?? string.Empty, "@mime", inAttachment.MimeType ?? string.Empty, "@flags", inAttachment.Flags,
				"@size", inAttachment.Size > 0 ? inAttachment.Size : data.Length, "@complete", inAttachment.IsComplete ? 1 : 0, "@data", data, "@now", DateTime.Now.Ticks);
			return (int)ServerStore.LastID(inConnection);
		}

		/// <summary>Stores attachments of results; each one's new ID, or 0 for one whose result is no live result of the organisation.</summary>
		internal static int[] AddResultAttachments(Account inAccount, ResultAttachmentWire[] inAttachments)
		{
			return ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					int[] ids = Array.ConvertAll(inAttachments ?? new ResultAttachmentWire[0], attachment => AddResultAttachment(connection, inAccount, attachment));
					transaction.Commit();
					return ids;
				}
			});
		}

		/// <summary>
		/// Appends a part to an attachment's data at inKnownPos, which must be where its data ends
		/// (else nothing is appended and outKnowPos tells where it ends); inLast completes it.
		/// outKnowPos is -999 when the attachment is complete already.
		/// </summary>
		internal static bool AppendResultAttachment(Account inAccount, int inAttachID, Guid inSurveyID, int inKnownPos, bool inLast, byte[] inData, out int outKnowPos, out string outError)
		{
			string error = null;
			int position = 0;
			bool appended = ServerStore.Run(connection =>
			{
				DataTable rows = ServerStore.Query(connection, "SELECT Data, IsComplete FROM ResultAttachments WHERE AttachID = @id AND SurveyID = @survey AND OrgID = @org",
					"@id", inAttachID, "@survey", inSurveyID.ToString(), "@org", inAccount.OrgID);
				if (rows.Rows.Count == 0)
				{
					error = "No such result attachment in the survey.";
					return false;
				}
				byte[] data = rows.Rows[0]["Data"] as byte[] ?? new byte[0];
				if ((long)rows.Rows[0]["IsComplete"] != 0)
				{
					position = -999;
					return true;
				}
				if (inKnownPos != data.Length)
				{
					position = data.Length;
					error = "The part does not start where the attachment's data ends.";
					return false;
				}
				byte[] part = inData ?? new byte[0];
				byte[] joined = new byte[data.Length + part.Length];
				Buffer.BlockCopy(data, 0, joined, 0, data.Length);
				Buffer.BlockCopy(part, 0, joined, data.Length, part.Length);
				ServerStore.Execute(connection, "UPDATE ResultAttachments SET Data = @data, IsComplete = @complete, Archived = CASE WHEN @complete = 1 THEN 0 ELSE Archived END, " +
					"Size = CASE WHEN @complete = 1 THEN @length ELSE Size END WHERE AttachID = @id", "@data", joined, "@complete", inLast ? 1 : 0, "@length", joined.Length, "@id", inAttachID);
				position = joined.Length;
				return true;
			});
			outKnowPos = position;
			outError = error;
			return appended;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "AddResultsAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int[] AddResultsAttachments(ResultAttachmentWire[] inAttachments, out bool outLimitPassed)
		{
			outLimitPassed = false;
			Account account = Auth();
			if (account == null)
				return null;
			int[] ids = AddResultAttachments(account, inAttachments);
			if (Array.IndexOf(ids, 0) >= 0)
				Fail("An attachment names no result of the organization.");
			return ids;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "AppendResultAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AppendResultAttachment(int inAttachID, Guid inSurveyID, int inKnownPos, bool inLast, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] inData, out int outKnowPos)
		{
			outKnowPos = 0;
			Account account = Auth();
			if (account == null)
				return false;
			string error;
			bool appended = AppendResultAttachment(account, inAttachID, inSurveyID, inKnownPos, inLast, inData, out outKnowPos, out error);
			if (error != null)
				Fail(error);
			return appended;
		}

		private static ResultAttachmentWireEx ToAttachment(DataRow inRow, DataRow inSubject, bool inNoData)
		{
			ResultAttachmentWireEx attachment = new ResultAttachmentWireEx();
			attachment.AttachID = Convert.ToInt32(inRow["AttachID"]);
			attachment.SubjectID = Convert.ToInt32(inRow["SubjectID"]);
			attachment.SurveyID = new Guid((string)inRow["SurveyID"]);
			attachment.QuestionID = Convert.ToInt32(inRow["QuestionID"]);
			attachment.IterationIdx = Convert.ToInt32(inRow["IterationIdx"]);
			attachment.Idx = Convert.ToInt32(inRow["Idx"]);
			attachment.Type = Convert.ToInt32(inRow["Type"]);
			attachment.Name = (string)inRow["Name"];
			attachment.Description = (string)inRow["Description"];
			attachment.MimeType = (string)inRow["MimeType"];
			attachment.Flags = Convert.ToInt32(inRow["Flags"]);
			attachment.Size = Convert.ToInt32(inRow["Size"]);
			attachment.ImageUrl = (string)inRow["Link"];
			attachment.ResultCreated = new DateTime((long)inRow["TimeAdded"]);
			attachment.Data = inNoData ? null : inRow["Data"] as byte[];
			// Without its data, the client reads it in parts (GetResultAttachmentPart).
			attachment.DataTooBig = inNoData;
			if (inSubject != null)
			{
				DataTable subjects = inSubject.Table;
				if (subjects.Columns.Contains("VisitStart") && inSubject["VisitStart"] is DateTime)
					attachment.VisitStart = (DateTime)inSubject["VisitStart"];
				if (subjects.Columns.Contains("LocationID") && !(inSubject["LocationID"] is DBNull))
					attachment.LocationID = Convert.ToInt32(inSubject["LocationID"]);
				if (subjects.Columns.Contains("SubjectData"))
					attachment.SubjectData = Convert.ToString(inSubject["SubjectData"]);
				if (subjects.Columns.Contains("SubmitTime") && inSubject["SubmitTime"] is DateTime)
					attachment.ResultCreated = (DateTime)inSubject["SubmitTime"];
			}
			return attachment;
		}

		/// <summary>The attachments of the results that pass the filter (only those of inIDs, when given), with their data unless inNoData.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetResultAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public ResultAttachmentWireEx[] GetResultAttachments(ResultFilterWire inFilter, bool inNoData, int[] inIDs)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet results = inFilter == null ? null : Storage.FindResults(account, inFilter, true);
			if (results == null)
			{
				Fail(kNoSurvey);
				return null;
			}
			Dictionary<int, DataRow> subjects = new Dictionary<int, DataRow>();
			if (results.Tables.Contains(kSubjectsTable))
				foreach (DataRow subject in results.Tables[kSubjectsTable].Rows)
					subjects[Convert.ToInt32(subject[kSubjectIDColumn])] = subject;
			List<ResultAttachmentWireEx> found = new List<ResultAttachmentWireEx>();
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection, "SELECT * FROM ResultAttachments WHERE SurveyID = @survey AND OrgID = @org ORDER BY AttachID",
				"@survey", inFilter.SurveyID.ToString(), "@org", account.OrgID)).Rows)
			{
				DataRow subject;
				if (subjects.TryGetValue(Convert.ToInt32(row["SubjectID"]), out subject) && (inIDs == null || Array.IndexOf(inIDs, Convert.ToInt32(row["AttachID"])) >= 0))
					found.Add(ToAttachment(row, subject, inNoData));
			}
			return found.ToArray();
		}

		/// <summary>Up to inSize bytes of an attachment's data from inOffset; outIsEnd when they reach its end.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetResultAttachmentPart", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		[return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
		public byte[] GetResultAttachmentPart(int inAttachID, int inOffset, int inSize, out int outBytesRead, out bool outIsEnd)
		{
			outBytesRead = 0;
			outIsEnd = true;
			Account account = Auth();
			if (account == null)
				return null;
			byte[] data = ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT Data FROM ResultAttachments WHERE AttachID = @id AND OrgID = @org",
				"@id", inAttachID, "@org", account.OrgID) as byte[]);
			if (data == null || inOffset < 0 || inSize < 0)
			{
				Fail("No such result attachment in the organization.");
				return null;
			}
			int start = Math.Min(inOffset, data.Length);
			byte[] part = new byte[Math.Min(inSize, data.Length - start)];
			Buffer.BlockCopy(data, start, part, 0, part.Length);
			outBytesRead = part.Length;
			outIsEnd = start + part.Length >= data.Length;
			return part;
		}

		/// <summary>The attachments (without data) added between two dates to the given surveys (all when none), archived ones only with inTakeAll.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetAllResultAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public ResultAttachmentWireEx[] GetAllResultAttachments(DateTime inStart, DateTime inEnd, Guid[] inSurveyIDs, bool inTakeAll)
		{
			Account account = Auth();
			if (account == null)
				return null;
			List<ResultAttachmentWireEx> found = new List<ResultAttachmentWireEx>();
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT a.* FROM ResultAttachments a JOIN Results r ON r.SubjectID = a.SubjectID AND r.Deleted = 0 WHERE a.OrgID = @org AND a.TimeAdded >= @start AND a.TimeAdded <= @end " +
				"AND (@all = 1 OR a.Archived = 0) ORDER BY a.AttachID", "@org", account.OrgID, "@start", inStart.Ticks, "@end", inEnd.Ticks, "@all", inTakeAll ? 1 : 0)).Rows)
				if (inSurveyIDs == null || inSurveyIDs.Length == 0 || Array.IndexOf(inSurveyIDs, new Guid((string)row["SurveyID"])) >= 0)
					found.Add(ToAttachment(row, null, true));
			return found.ToArray();
		}

		/// <summary>Deletes attachments of a survey's results; the number deleted.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteResultAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int DeleteResultAttachments(Guid inSurveyID, int[] inAttachIDs)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			return ServerStore.Run(connection =>
			{
				int deleted = 0;
				foreach (int id in inAttachIDs ?? new int[0])
					deleted += ServerStore.Execute(connection, "DELETE FROM ResultAttachments WHERE AttachID = @id AND SurveyID = @survey AND OrgID = @org",
						"@id", id, "@survey", inSurveyID.ToString(), "@org", account.OrgID);
				return deleted;
			});
		}

		/// <summary>Changes names, descriptions, flags or questions of attachments of a survey's results; false when one names none.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateResultAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateResultAttachments(Guid inSurveyID, ResultAttachmentUpdateWire[] inResultAttachments)
		{
			Account account = Auth();
			if (account == null)
				return false;
			int expected = Array.FindAll(inResultAttachments ?? new ResultAttachmentUpdateWire[0], update => update != null && update.Mask != 0).Length;
			return Done(ServerStore.Run(connection => ApplyAttachmentUpdates(connection, account, inSurveyID.ToString(), inResultAttachments)) == expected
				? null : "An attachment to change is no attachment of the survey's results.");
		}

		/// <summary>The attachments of the organisation named by ID, or by their results' IDs.</summary>
		private static string AttachmentsWhere(List<object> ioArgs, int[] inSubjectIDs, int[] inAttachIDs)
		{
			List<string> names = new List<string>();
			foreach (int id in inSubjectIDs ?? new int[0])
			{
				names.Add("SubjectID = @p" + ioArgs.Count);
				ioArgs.AddRange(new object[] { "@p" + ioArgs.Count, id });
			}
			foreach (int id in inAttachIDs ?? new int[0])
			{
				names.Add("AttachID = @p" + ioArgs.Count);
				ioArgs.AddRange(new object[] { "@p" + ioArgs.Count, id });
			}
			return "OrgID = @org AND (" + (names.Count == 0 ? "0" : string.Join(" OR ", names.ToArray())) + ")";
		}

		/// <summary>Archives attachments: their data goes (an upload of it brings it back), their headers stay.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "ArchiveAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool ArchiveAttachments(int[] inSubjectIDs, int[] inResultAttachmentIDs)
		{
			Account account = Auth();
			if (account == null)
				return false;
			List<object> args = new List<object> { "@org", account.OrgID, "@empty", new byte[0] };
			string where = AttachmentsWhere(args, inSubjectIDs, inResultAttachmentIDs);
			ServerStore.Run(connection => ServerStore.Execute(connection, "UPDATE ResultAttachments SET Data = @empty, IsComplete = 0, Archived = 1 WHERE " + where, args.ToArray()));
			return true;
		}

		/// <summary>Gives attachments their address: the (URL-encoded) base address sent, followed by the attachment's ID.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "LinkfyAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool LinkfyAttachments(int[] inSubjectIDs, int[] inResultAttachmentIDs, string inBaseURL)
		{
			Account account = Auth();
			if (account == null)
				return false;
			List<object> args = new List<object> { "@org", account.OrgID, "@base", HttpUtility.UrlDecode(inBaseURL ?? string.Empty) };
			string where = AttachmentsWhere(args, inSubjectIDs, inResultAttachmentIDs);
			ServerStore.Run(connection => ServerStore.Execute(connection, "UPDATE ResultAttachments SET Link = @base || AttachID WHERE " + where, args.ToArray()));
			return true;
		}

		#endregion

		#region Survey attachments

		private const string kAttachHeadersTable = "SrvAttachHeader";
		private const string kNoAttachment = "No such survey attachment in the organization.";

		private static bool AttachmentExists(SqliteConnection inConnection, Account inAccount, Guid inAttachID)
		{
			return ServerStore.Scalar(inConnection, "SELECT AttachID FROM SurveyAttachments WHERE AttachID = @id AND OrgID = @org", "@id", inAttachID.ToString(), "@org", inAccount.OrgID) != null;
		}

		private static SurveyAttachmentDataHeaderWire ToDataHeader(DataRow inRow)
		{
			SurveyAttachmentDataHeaderWire header = new SurveyAttachmentDataHeaderWire();
			header.ID = Convert.ToInt32(inRow["DataID"]);
			header.AttachID = new Guid((string)inRow["AttachID"]);
			header.Platform = Convert.ToInt32(inRow["Platform"]);
			header.Version = Convert.ToInt32(inRow["Version"]);
			header.Complete = Convert.ToInt64(inRow["Complete"]) != 0;
			return header;
		}

		/// <summary>Adds data (a new version for the platform) to a survey attachment of the organisation; null when there is no such attachment.</summary>
		private static SurveyAttachmentDataHeaderWire AddAttachmentData(Account inAccount, Guid inAttachID, int inPlatform, byte[] inData, bool inComplete)
		{
			return ServerStore.Run(connection =>
			{
				if (!AttachmentExists(connection, inAccount, inAttachID))
					return null;
				ServerStore.Execute(connection, "INSERT INTO SurveyAttachmentData (AttachID, Platform, Version, Complete, Data) VALUES (@id, @platform, " +
					"(SELECT IFNULL(MAX(Version), 0) + 1 FROM SurveyAttachmentData WHERE AttachID = @id AND Platform = @platform), @complete, @data)",
					"@id", inAttachID.ToString(), "@platform", inPlatform, "@complete", inComplete ? 1 : 0, "@data", inData ?? new byte[0]);
				return ToDataHeader(ServerStore.Query(connection, "SELECT * FROM SurveyAttachmentData WHERE DataID = @id", "@id", ServerStore.LastID(connection)).Rows[0]);
			});
		}

		/// <summary>
		/// The newest complete data of a survey attachment of the organisation for a platform (any
		/// of its bits), when its version is above inMinVersion; outMaxVersion is that newest
		/// version (-1 when there is none).
		/// </summary>
		internal static byte[] GetAttachmentData(Account inAccount, Guid inAttachID, int inPlatform, int inMinVersion, out int outMaxVersion)
		{
			int version = -1;
			byte[] data = ServerStore.Run(connection =>
			{
				DataTable rows = ServerStore.Query(connection, "SELECT d.Version, d.Data FROM SurveyAttachmentData d JOIN SurveyAttachments a ON a.AttachID = d.AttachID " +
					"WHERE d.AttachID = @id AND a.OrgID = @org AND d.Complete = 1 AND (d.Platform & @platform) <> 0 ORDER BY d.Version DESC, d.DataID DESC LIMIT 1",
					"@id", inAttachID.ToString(), "@org", inAccount.OrgID, "@platform", inPlatform);
				if (rows.Rows.Count == 0)
					return null;
				version = Convert.ToInt32(rows.Rows[0]["Version"]);
				return version > inMinVersion ? (byte[])rows.Rows[0]["Data"] : null;
			});
			outMaxVersion = version;
			return data;
		}

		/// <summary>The type (eSurveyAttachmentType) of a survey attachment of the organisation; -1 when there is none.</summary>
		internal static int GetAttachmentType(Account inAccount, Guid inAttachID)
		{
			object type = ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT Type FROM SurveyAttachments WHERE AttachID = @id AND OrgID = @org",
				"@id", inAttachID.ToString(), "@org", inAccount.OrgID));
			return type == null ? -1 : Convert.ToInt32(type);
		}

		/// <summary>The survey attachment of the organisation of a type with an external reference number; Guid.Empty when there is none.</summary>
		internal static Guid GetAttachmentIDByExtRefNum(Account inAccount, int inType, int inExtRefNum)
		{
			string id = (string)ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT AttachID FROM SurveyAttachments WHERE OrgID = @org AND Type = @type AND ExtRefKey = @ext",
				"@org", inAccount.OrgID, "@type", inType, "@ext", inExtRefNum));
			return id == null ? Guid.Empty : new Guid(id);
		}

		/// <summary>The organisation's survey attachments, as the suite's SrvAttachHeader rows.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyAttachmentHeaders", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSurveyAttachmentHeaders()
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet headers = new DataSet("SrvAttachHeaders");
			DataTable table = headers.Tables.Add(kAttachHeadersTable);
			table.Columns.Add("OrgID", typeof(string));
			table.Columns.Add("AttachmentID", typeof(Guid));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Comments", typeof(string));
			table.Columns.Add("Type", typeof(int));
			table.Columns.Add("Flags", typeof(int));
			table.Columns.Add("ExtRefKey", typeof(int));
			table.Columns.Add("MimeType", typeof(string));
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection, "SELECT * FROM SurveyAttachments WHERE OrgID = @org ORDER BY Name, AttachID", "@org", account.OrgID)).Rows)
				table.Rows.Add(row["OrgID"], new Guid((string)row["AttachID"]), row["Name"], row["Comments"], Convert.ToInt32(row["Type"]), Convert.ToInt32(row["Flags"]),
					Convert.ToInt32(row["ExtRefKey"]), row["MimeType"]);
			return headers;
		}

		/// <summary>Applies the SrvAttachHeader rows sent: added rows become attachments of the organisation, changed rows change them, deleted rows delete them.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateSurveyAttachmentHeaders", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public void UpdateSurveyAttachmentHeaders(DataSet inAttachments)
		{
			Account account = Auth();
			if (account == null)
				return;
			DataTable table = inAttachments == null ? null : inAttachments.Tables[kAttachHeadersTable];
			if (table == null)
			{
				Fail("No SrvAttachHeader table was sent.");
				return;
			}
			string error = ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (DataRow row in table.Rows)
					{
						DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
						string id = Convert.ToString(row["AttachmentID", version]);
						object owner = ServerStore.Scalar(connection, "SELECT OrgID FROM SurveyAttachments WHERE AttachID = @id", "@id", id);
						if (owner != null && (string)owner != account.OrgID)
							return kNoAttachment;
						if (row.RowState == DataRowState.Deleted)
						{
							ServerStore.Execute(connection, "DELETE FROM SurveyAttachmentData WHERE AttachID = @id", "@id", id);
							ServerStore.Execute(connection, "DELETE FROM SurveyAttachments WHERE AttachID = @id", "@id", id);
						}
						else if (row.RowState != DataRowState.Unchanged || owner == null)
							ServerStore.Execute(connection, "INSERT OR REPLACE INTO SurveyAttachments (AttachID, OrgID, Name, Comments, Type, Flags, ExtRefKey, MimeType) " +
								"VALUES (@id, @org, @name, @comments, @type, @flags, @ext, @mime)", "@id", id, "@org", account.OrgID, "@name", Convert.ToString(row["Name"]),
								"@comments", Convert.ToString(row["Comments"]), "@type", row["Type"] is DBNull ? 0 : Convert.ToInt32(row["Type"]),
								"@flags", row["Flags"] is DBNull ? 0 : Convert.ToInt32(row["Flags"]), "@ext", row["ExtRefKey"] is DBNull ? -1 : Convert.ToInt32(row["ExtRefKey"]),
								"@mime", table.Columns.Contains("MimeType") ? Convert.ToString(row["MimeType"]) : string.Empty);
					}
					transaction.Commit();
				}
				return null;
			});
			if (error != null)
				Fail(error);
		}

		/// <summary>Deletes a survey attachment of the organisation with all its data.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteAttachement", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public void DeleteAttachement(Guid inAttachmentID)
		{
			Account account = Auth();
			if (account != null && !ServerStore.Run(connection =>
			{
				if (!AttachmentExists(connection, account, inAttachmentID))
					return false;
				ServerStore.Execute(connection, "DELETE FROM SurveyAttachmentData WHERE AttachID = @id", "@id", inAttachmentID.ToString());
				ServerStore.Execute(connection, "DELETE FROM SurveyAttachments WHERE AttachID = @id", "@id", inAttachmentID.ToString());
				return true;
			}))
				Fail(kNoAttachment);
		}

		/// <summary>Starts new data (a new version) of a survey attachment for a platform, whose parts follow by AppendSurveyAttachment.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "CreateSurveyAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyAttachmentDataHeaderWire CreateSurveyAttachment(Guid inAttachment, int inPlatform)
		{
			Account account = Auth();
			if (account == null)
				return null;
			SurveyAttachmentDataHeaderWire header = AddAttachmentData(account, inAttachment, inPlatform, null, false);
			if (header == null)
				Fail(kNoAttachment);
			return header;
		}

		/// <summary>Stores whole data (a new version) of a survey attachment for a platform.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "SetSurveyAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyAttachmentDataHeaderWire SetSurveyAttachment(Guid inAttachment, int inPlatform, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] inData)
		{
			Account account = Auth();
			if (account == null)
				return null;
			SurveyAttachmentDataHeaderWire header = AddAttachmentData(account, inAttachment, inPlatform, inData, true);
			if (header == null)
				Fail(kNoAttachment);
			return header;
		}

		/// <summary>
		/// Appends a part to data of a survey attachment at inKnownPos, which must be where the data
		/// ends (else outKnowPos tells where it ends); inLast completes it.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "AppendSurveyAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AppendSurveyAttachment(int inAttachDataID, Guid inAttachID, int inKnownPos, bool inLast, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] inData, out int outKnowPos)
		{
			outKnowPos = 0;
			Account account = Auth();
			if (account == null)
				return false;
			int position = 0;
			string error = ServerStore.Run(connection =>
			{
				if (!AttachmentExists(connection, account, inAttachID))
					return kNoAttachment;
				DataTable rows = ServerStore.Query(connection, "SELECT Data, Complete FROM SurveyAttachmentData WHERE DataID = @id AND AttachID = @attach",
					"@id", inAttachDataID, "@attach", inAttachID.ToString());
				if (rows.Rows.Count == 0)
					return "No such data of the survey attachment.";
				byte[] data = rows.Rows[0]["Data"] as byte[] ?? new byte[0];
				position = data.Length;
				if (Convert.ToInt64(rows.Rows[0]["Complete"]) != 0)
					return "The data of the survey attachment is complete.";
				if (inKnownPos != data.Length)
					return "The part does not start where the data ends.";
				byte[] part = inData ?? new byte[0];
				byte[] joined = new byte[data.Length + part.Length];
				Buffer.BlockCopy(data, 0, joined, 0, data.Length);
				Buffer.BlockCopy(part, 0, joined, data.Length, part.Length);
				ServerStore.Execute(connection, "UPDATE SurveyAttachmentData SET Data = @data, Complete = @complete WHERE DataID = @id", "@data", joined, "@complete", inLast ? 1 : 0, "@id", inAttachDataID);
				position = joined.Length;
				return null;
			});
			outKnowPos = position;
			return Done(error);
		}

		/// <summary>The data items (platform, version, completeness) of a survey attachment.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyAttachmentDataHeader", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyAttachmentDataHeaderWire[] GetSurveyAttachmentDataHeader(Guid inAttachment)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => !AttachmentExists(connection, account, inAttachment) ? null
				: ServerStore.Query(connection, "SELECT DataID, AttachID, Platform, Version, Complete FROM SurveyAttachmentData WHERE AttachID = @id ORDER BY Platform, Version",
					"@id", inAttachment.ToString()));
			if (rows == null)
			{
				Fail(kNoAttachment);
				return null;
			}
			SurveyAttachmentDataHeaderWire[] headers = new SurveyAttachmentDataHeaderWire[rows.Rows.Count];
			for (int i = 0; i < headers.Length; i++)
				headers[i] = ToDataHeader(rows.Rows[i]);
			return headers;
		}

		/// <summary>The newest complete data of a survey attachment for a platform.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		[return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
		public byte[] GetSurveyAttachment(Guid inAttachment, int inPlatform)
		{
			Account account = Auth();
			if (account == null)
				return null;
			int version;
			byte[] data = GetAttachmentData(account, inAttachment, inPlatform, int.MinValue, out version);
			if (data == null)
				Fail("No complete data of the survey attachment for the platform.");
			return data;
		}

		/// <summary>The newest complete data of a survey attachment for a platform when it is newer than inMinVersion; outMaxVersion is its version.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyAttachmentWithVersion", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		[return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
		public byte[] GetSurveyAttachmentWithVersion(Guid inAttachment, int inPlatform, int inMinVersion, out int outMaxVersion)
		{
			outMaxVersion = -1;
			Account account = Auth();
			return account == null ? null : GetAttachmentData(account, inAttachment, inPlatform, inMinVersion, out outMaxVersion);
		}

		/// <summary>One data item of a survey attachment.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyAttachmentByID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		[return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
		public byte[] GetSurveyAttachmentByID(Guid inAttachment, int inDataID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			byte[] data = ServerStore.Run(connection => !AttachmentExists(connection, account, inAttachment) ? null
				: ServerStore.Scalar(connection, "SELECT Data FROM SurveyAttachmentData WHERE DataID = @id AND AttachID = @attach", "@id", inDataID, "@attach", inAttachment.ToString()) as byte[]);
			if (data == null)
				Fail("No such data of the survey attachment.");
			return data;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteSurveyAttachmentByID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteSurveyAttachmentByID(Guid inAttachment, int inDataID)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection => AttachmentExists(connection, account, inAttachment)
				&& ServerStore.Execute(connection, "DELETE FROM SurveyAttachmentData WHERE DataID = @id AND AttachID = @attach", "@id", inDataID, "@attach", inAttachment.ToString()) == 1)
				? null : "No such data of the survey attachment.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyAttachmentIDByExtRefNum", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public Guid GetSurveyAttachmentIDByExtRefNum(int inType, int inExtRefNum)
		{
			Account account = Auth();
			return account == null ? Guid.Empty : GetAttachmentIDByExtRefNum(account, inType, inExtRefNum);
		}

		#endregion

		#region Rounds

		private const string kNoRound = "No such round in the organization.";

		private static RoundWire ToRound(DataRow inRow)
		{
			RoundWire round = new RoundWire();
			round.ID = Convert.ToInt32(inRow["RoundID"]);
			round.OrgID = (string)inRow["OrgID"];
			round.Name = (string)inRow["Name"];
			round.Description = (string)inRow["Description"];
			round.Start = new DateTime((long)inRow["StartDate"]);
			round.End = new DateTime((long)inRow["EndDate"]);
			round.Falgs = Convert.ToInt32(inRow["Flags"]);
			round.IsOpen = (long)inRow["IsOpen"] != 0;
			round.ExtRefNum = (string)inRow["ExtRefNum"];
			return round;
		}

		/// <summary>The organisation's rounds that pass a where clause (over the Rounds table as r).</summary>
		private static RoundWire[] FindRounds(SqliteConnection inConnection, Account inAccount, string inWhere, params object[] inNamesAndValues)
		{
			List<object> args = new List<object>(inNamesAndValues);
			args.AddRange(new object[] { "@org", inAccount.OrgID });
			DataTable rows = ServerStore.Query(inConnection, "SELECT r.* FROM Rounds r WHERE r.OrgID = @org AND " + inWhere + " ORDER BY r.RoundID", args.ToArray());
			RoundWire[] rounds = new RoundWire[rows.Rows.Count];
			for (int i = 0; i < rounds.Length; i++)
				rounds[i] = ToRound(rows.Rows[i]);
			return rounds;
		}

		private static RoundWire FindRound(SqliteConnection inConnection, Account inAccount, int inRoundID)
		{
			RoundWire[] rounds = FindRounds(inConnection, inAccount, "r.RoundID = @id", "@id", inRoundID);
			return rounds.Length == 1 ? rounds[0] : null;
		}

		/// <summary>Runs a call about rounds that answers with its outErrors too: inWork gives the error, or null.</summary>
		private bool RoundCall(out string outErrors, Func<SqliteConnection, Account, string> inWork)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			string error = ServerStore.Run(connection => inWork(connection, account));
			if (error != null)
				Fail(outErrors = error);
			return error == null;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetRounds", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public RoundWire[] GetRounds(out string outErrors)
		{
			RoundWire[] rounds = null;
			RoundCall(out outErrors, (connection, account) => { rounds = FindRounds(connection, account, "1 = 1"); return null; });
			return rounds;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetRoundsByExtRefNum", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public RoundWire[] GetRoundsByExtRefNum(string inExtRefNum, out string outErrors)
		{
			RoundWire[] rounds = null;
			RoundCall(out outErrors, (connection, account) => { rounds = FindRounds(connection, account, "r.ExtRefNum = @ext", "@ext", inExtRefNum ?? string.Empty); return null; });
			return rounds;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetRoundByID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public RoundWire GetRoundByID(int inRoundID, out string outErrors)
		{
			RoundWire round = null;
			RoundCall(out outErrors, (connection, account) => (round = FindRound(connection, account, inRoundID)) == null ? kNoRound : null);
			return round;
		}

		/// <summary>The rounds a survey is in.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetAllSurveyRounds", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public RoundWire[] GetAllSurveyRounds(Guid inSurveyID, out string outErrors)
		{
			RoundWire[] rounds = null;
			RoundCall(out outErrors, (connection, account) =>
			{
				rounds = FindRounds(connection, account, "r.RoundID IN (SELECT RoundID FROM SurveyRounds WHERE SurveyID = @survey)", "@survey", inSurveyID.ToString());
				return null;
			});
			return rounds;
		}

		/// <summary>
		/// The open round of a survey: the open one of its rounds, or, for a survey in no round, the
		/// organisation's open round; null when there is none.
		/// </summary>
		private static RoundWire SurveyOpenRound(SqliteConnection inConnection, Account inAccount, Guid inSurveyID)
		{
			RoundWire[] rounds = FindRounds(inConnection, inAccount, "r.IsOpen = 1 AND r.RoundID IN (SELECT RoundID FROM SurveyRounds WHERE SurveyID = @survey)", "@survey", inSurveyID.ToString());
			if (rounds.Length == 0 && ServerStore.Scalar(inConnection, "SELECT RoundID FROM SurveyRounds WHERE SurveyID = @survey", "@survey", inSurveyID.ToString()) == null)
				rounds = FindRounds(inConnection, inAccount, "r.IsOpen = 1");
			return rounds.Length == 0 ? null : rounds[0];
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyOpenRound", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public RoundWire GetSurveyOpenRound(Guid inSurveyID, out string outErrors)
		{
			RoundWire round = null;
			RoundCall(out outErrors, (connection, account) => (round = SurveyOpenRound(connection, account, inSurveyID)) == null ? "The survey has no open round." : null);
			return round;
		}

		/// <summary>The survey's non-default round when it has one, else its open round.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyOpenRoundWithNonDefault", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public RoundWire GetSurveyOpenRoundWithNonDefault(Guid inSurveyID, out string outErrors)
		{
			RoundWire round = null;
			RoundCall(out outErrors, (connection, account) =>
			{
				RoundWire[] nonDefault = FindRounds(connection, account, "r.RoundID IN (SELECT RoundID FROM SurveyRounds WHERE SurveyID = @survey AND NonDefault = 1)",
					"@survey", inSurveyID.ToString());
				round = nonDefault.Length > 0 ? nonDefault[0] : SurveyOpenRound(connection, account, inSurveyID);
				return round == null ? "The survey has no open round." : null;
			});
			return round;
		}

		/// <summary>The surveys in a round.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveysRound", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out), SoapHeader("UserLoginInfoHeaderValue")]
		public Guid[] GetSurveysRound(int inRoundID, out string outErrors)
		{
			Guid[] surveys = null;
			RoundCall(out outErrors, (connection, account) =>
			{
				if (FindRound(connection, account, inRoundID) == null)
					return kNoRound;
				DataTable rows = ServerStore.Query(connection, "SELECT SurveyID FROM SurveyRounds WHERE RoundID = @id ORDER BY SurveyID", "@id", inRoundID);
				surveys = new Guid[rows.Rows.Count];
				for (int i = 0; i < surveys.Length; i++)
					surveys[i] = new Guid((string)rows.Rows[i]["SurveyID"]);
				return null;
			});
			return surveys;
		}

		/// <summary>Adds a round (not open, from now on) to the organisation.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "InsRound", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool InsRound(string inName, string inExtRefNum, out RoundWire outRound, out string outErrors)
		{
			RoundWire round = null;
			bool added = RoundCall(out outErrors, (connection, account) =>
			{
				if (string.IsNullOrEmpty(inName))
					return "A round needs a name.";
				ServerStore.Execute(connection, "INSERT INTO Rounds (OrgID, Name, Description, StartDate, EndDate, Flags, IsOpen, ExtRefNum) VALUES (@org, @name, '', @start, @end, 0, 0, @ext)",
					"@org", account.OrgID, "@name", inName, "@start", DateTime.Now.Ticks, "@end", DateTime.MaxValue.Ticks, "@ext", inExtRefNum ?? string.Empty);
				round = FindRound(connection, account, (int)ServerStore.LastID(connection));
				return null;
			});
			outRound = round;
			return added;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateRound", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool UpdateRound(int inID, string inName, string inDescription, DateTime inStart, DateTime inEnd, int inFlags, out string outErrors)
		{
			return RoundCall(out outErrors, (connection, account) => ServerStore.Execute(connection,
				"UPDATE Rounds SET Name = @name, Description = @desc, StartDate = @start, EndDate = @end, Flags = @flags WHERE RoundID = @id AND OrgID = @org",
				"@name", inName ?? string.Empty, "@desc", inDescription ?? string.Empty, "@start", inStart.Ticks, "@end", inEnd.Ticks, "@flags", inFlags,
				"@id", inID, "@org", account.OrgID) == 1 ? null : kNoRound);
		}

		/// <summary>Opens a round: the open round of its external reference (the rounds with the same one are closed).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "OpenRound", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool OpenRound(int inID, string inExtRefNum, out string outErrors)
		{
			return RoundCall(out outErrors, (connection, account) =>
			{
				if (FindRound(connection, account, inID) == null)
					return kNoRound;
				ServerStore.Execute(connection, "UPDATE Rounds SET IsOpen = 0 WHERE OrgID = @org AND ExtRefNum = @ext", "@org", account.OrgID, "@ext", inExtRefNum ?? string.Empty);
				ServerStore.Execute(connection, "UPDATE Rounds SET IsOpen = 1, ExtRefNum = @ext WHERE RoundID = @id", "@ext", inExtRefNum ?? string.Empty, "@id", inID);
				return null;
			});
		}

		/// <summary>
		/// Removes a round: its results move to inSubjectSwapRoundID (with the reason in their
		/// history), and, when it was open, inNewOpenRoundID (when given) opens instead.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "RemoveRound", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool RemoveRound(int inRoundID, int inNewOpenRoundID, int inSubjectSwapRoundID, string inReason, out string outErrors)
		{
			return RoundCall(out outErrors, (connection, account) =>
			{
				RoundWire round = FindRound(connection, account, inRoundID);
				if (round == null || inNewOpenRoundID == inRoundID || inSubjectSwapRoundID == inRoundID)
					return kNoRound;
				if ((inNewOpenRoundID > 0 && FindRound(connection, account, inNewOpenRoundID) == null) || (inSubjectSwapRoundID > 0 && FindRound(connection, account, inSubjectSwapRoundID) == null))
					return kNoRound;
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (DataRow survey in ServerStore.Query(connection, "SELECT DISTINCT SurveyID FROM Results WHERE OrgID = @org AND Deleted = 0", "@org", account.OrgID).Rows)
					{
						List<int> moved = new List<int>();
						List<int> all = new List<int>();
						foreach (DataRow result in ServerStore.Query(connection, "SELECT SubjectID FROM Results WHERE SurveyID = @id AND Deleted = 0", "@id", survey["SurveyID"]).Rows)
							all.Add(Convert.ToInt32(result["SubjectID"]));
						ChangeResults(connection, (string)survey["SurveyID"], all, (data, subject) =>
						{
							if (!subject.Table.Columns.Contains("RoundID") || subject["RoundID"] is DBNull || Convert.ToInt32(subject["RoundID"]) != inRoundID)
								return false;
							SetField(subject, "RoundID", inSubjectSwapRoundID);
							moved.Add(Convert.ToInt32(subject[kSubjectIDColumn]));
							return true;
						});
						foreach (int id in moved)
							AddHistory(connection, account, id, -1, inReason, "Round removed");
					}
					ServerStore.Execute(connection, "DELETE FROM SurveyRounds WHERE RoundID = @id", "@id", inRoundID);
					ServerStore.Execute(connection, "DELETE FROM Rounds WHERE RoundID = @id", "@id", inRoundID);
					if (round.IsOpen && inNewOpenRoundID > 0)
						ServerStore.Execute(connection, "UPDATE Rounds SET IsOpen = 1 WHERE RoundID = @id", "@id", inNewOpenRoundID);
					transaction.Commit();
				}
				return null;
			});
		}

		private static string AddSurveyRounds(SqliteConnection inConnection, Account inAccount, int[] inRoundIDs, Guid[] inSurveyIDs)
		{
			foreach (int round in inRoundIDs ?? new int[0])
				if (FindRound(inConnection, inAccount, round) == null)
					return kNoRound;
			foreach (Guid survey in inSurveyIDs ?? new Guid[0])
				if (ServerStore.Scalar(inConnection, "SELECT SurveyID FROM Surveys WHERE SurveyID = @id AND OrgID = @org AND Deleted = 0", "@id", survey.ToString(), "@org", inAccount.OrgID) == null)
					return kNoSurvey;
			foreach (int round in inRoundIDs ?? new int[0])
				foreach (Guid survey in inSurveyIDs ?? new Guid[0])
					ServerStore.Execute(inConnection, "INSERT OR IGNORE INTO SurveyRounds (SurveyID, RoundID) VALUES (@survey, @round)", "@survey", survey.ToString(), "@round", round);
			return null;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "InsSurveyRoundByRounds", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool InsSurveyRoundByRounds(int[] inRoundIDs, Guid inSurveyID, out string outErrors)
		{
			return RoundCall(out outErrors, (connection, account) => AddSurveyRounds(connection, account, inRoundIDs, new[] { inSurveyID }));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "InsSurveyRoundBySurveys", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool InsSurveyRoundBySurveys(int inRoundID, Guid[] inSurveyIDs, out string outErrors)
		{
			return RoundCall(out outErrors, (connection, account) => AddSurveyRounds(connection, account, new[] { inRoundID }, inSurveyIDs));
		}

		/// <summary>Makes a round the survey's non-default round (adding the survey to it), or stops it being that.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateSurveyNonDefaultRound", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool UpdateSurveyNonDefaultRound(Guid inSurveyID, int inRoundID, bool inIsNonDefaultRound, out string outErrors)
		{
			return RoundCall(out outErrors, (connection, account) =>
			{
				string error = AddSurveyRounds(connection, account, new[] { inRoundID }, new[] { inSurveyID });
				if (error != null)
					return error;
				if (inIsNonDefaultRound)
					ServerStore.Execute(connection, "UPDATE SurveyRounds SET NonDefault = 0 WHERE SurveyID = @survey", "@survey", inSurveyID.ToString());
				ServerStore.Execute(connection, "UPDATE SurveyRounds SET NonDefault = @flag WHERE SurveyID = @survey AND RoundID = @round",
					"@flag", inIsNonDefaultRound ? 1 : 0, "@survey", inSurveyID.ToString(), "@round", inRoundID);
				return null;
			});
		}

		#endregion

		#region Profiles

		/// <summary>eProfileScopeType values: the server's scope (shared by all organisations) and the others.</summary>
		private const int kServerScope = 0;
		private const int kOrgScope = 1;
		private const int kExtRefNumScope = 2;
		private const int kGroupScope = 3;
		private const int kUserScope = 4;

		private static string ScopeOrg(Account inAccount, int inScopeType)
		{
			return inScopeType == kServerScope ? string.Empty : inAccount.OrgID;
		}

		private static ProfileItemWire ToProfileItem(DataRow inRow)
		{
			ProfileItemWire item = new ProfileItemWire();
			item.ScopeType = Convert.ToInt32(inRow["ScopeType"]);
			item.ScopeID = (string)inRow["ScopeID"];
			item.ProfileType = Convert.ToInt32(inRow["ProfileType"]);
			item.ProfileID = (string)inRow["ProfileID"];
			item.PropertyGroup = Convert.ToInt32(inRow["PropertyGroup"]);
			item.PropertyID = Convert.ToInt32(inRow["PropertyID"]);
			item.Value = (string)inRow["Value"];
			item.Flag = Convert.ToInt32(inRow["Flag"]);
			return item;
		}

		/// <summary>The stored items of a scope and profile (of a property group and property, unless -1).</summary>
		private static DataTable ProfileRows(SqliteConnection inConnection, Account inAccount, int inScopeType, string inScopeID, int inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID)
		{
			return ServerStore.Query(inConnection, "SELECT * FROM ProfileItems WHERE OrgID = @org AND ScopeType = @scope AND ScopeID = @scopeid AND ProfileType = @type AND ProfileID = @profile " +
				"AND (@group = -1 OR PropertyGroup = @group) AND (@property = -1 OR PropertyID = @property) ORDER BY PropertyGroup, PropertyID",
				"@org", ScopeOrg(inAccount, inScopeType), "@scope", inScopeType, "@scopeid", inScopeID ?? string.Empty, "@type", inProfileType, "@profile", inProfileID ?? string.Empty,
				"@group", inPropertyGroup, "@property", inPropertyID);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetProfileByScope", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public ProfileItemWire[] GetProfileByScope(int inScopeType, string inScopeID, int inProfileType, string inProfileID, int inPropertyGroup, out string outError)
		{
			outError = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outError = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			DataTable rows = ServerStore.Run(connection => ProfileRows(connection, account, inScopeType, inScopeID, inProfileType, inProfileID, inPropertyGroup, -1));
			ProfileItemWire[] items = new ProfileItemWire[rows.Rows.Count];
			for (int i = 0; i < items.Length; i++)
				items[i] = ToProfileItem(rows.Rows[i]);
			return items;
		}

		/// <summary>
		/// The values of a profile that hold for the caller: the server's, overridden by the
		/// organisation's, then by those of the caller's external reference, groups and self.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetEffectiveProfile", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public ProfileDataWire[] GetEffectiveProfile(int inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID, out string outError)
		{
			outError = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outError = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			return ServerStore.Run(connection =>
			{
				List<KeyValuePair<int, string>> scopes = new List<KeyValuePair<int, string>>
				{
					new KeyValuePair<int, string>(kServerScope, string.Empty),
					new KeyValuePair<int, string>(kOrgScope, account.OrgID),
					new KeyValuePair<int, string>(kExtRefNumScope, account.ExtRefNum)
				};
				foreach (DataRow group in ServerStore.Query(connection, "SELECT GroupID FROM GroupUsers WHERE UserID = @user ORDER BY GroupID", "@user", account.UserID).Rows)
					scopes.Add(new KeyValuePair<int, string>(kGroupScope, Convert.ToString(group["GroupID"])));
				scopes.Add(new KeyValuePair<int, string>(kUserScope, account.UserID));
				SortedDictionary<string, ProfileDataWire> values = new SortedDictionary<string, ProfileDataWire>();
				foreach (KeyValuePair<int, string> scope in scopes)
					foreach (DataRow row in ProfileRows(connection, account, scope.Key, scope.Value, inProfileType, inProfileID, inPropertyGroup, inPropertyID).Rows)
					{
						ProfileDataWire value = new ProfileDataWire();
						value.PropertyGroup = Convert.ToInt32(row["PropertyGroup"]);
						value.PropertyID = Convert.ToInt32(row["PropertyID"]);
						value.Value = (string)row["Value"];
						values[string.Format("{0:D10}:{1:D10}", value.PropertyGroup, value.PropertyID)] = value;
					}
				return new List<ProfileDataWire>(values.Values).ToArray();
			});
		}

		/// <summary>Deletes, adds and changes profile items.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "SaveUserProfile", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SaveUserProfile(ProfileItemWire[] inDeleted, ProfileItemWire[] inAdded, ProfileItemWire[] inUpdated, out string outError)
		{
			outError = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outError = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (ProfileItemWire item in inDeleted ?? new ProfileItemWire[0])
						if (item != null)
							ServerStore.Execute(connection, "DELETE FROM ProfileItems WHERE OrgID = @org AND ScopeType = @scope AND ScopeID = @scopeid AND ProfileType = @type " +
								"AND ProfileID = @profile AND PropertyGroup = @group AND PropertyID = @property", "@org", ScopeOrg(account, item.ScopeType), "@scope", item.ScopeType,
								"@scopeid", item.ScopeID ?? string.Empty, "@type", item.ProfileType, "@profile", item.ProfileID ?? string.Empty, "@group", item.PropertyGroup,
								"@property", item.PropertyID);
					List<ProfileItemWire> stored = new List<ProfileItemWire>(inAdded ?? new ProfileItemWire[0]);
					stored.AddRange(inUpdated ?? new ProfileItemWire[0]);
					foreach (ProfileItemWire item in stored)
						if (item != null)
							ServerStore.Execute(connection, "INSERT OR REPLACE INTO ProfileItems (OrgID, ScopeType, ScopeID, ProfileType, ProfileID, PropertyGroup, PropertyID, Value, Flag) " +
								"VALUES (@org, @scope, @scopeid, @type, @profile, @group, @property, @value, @flag)", "@org", ScopeOrg(account, item.ScopeType), "@scope", item.ScopeType,
								"@scopeid", item.ScopeID ?? string.Empty, "@type", item.ProfileType, "@profile", item.ProfileID ?? string.Empty, "@group", item.PropertyGroup,
								"@property", item.PropertyID, "@value", item.Value ?? string.Empty, "@flag", item.Flag);
					transaction.Commit();
				}
				return true;
			});
			return true;
		}

		/// <summary>Deletes the profile items of a scope (of every scope of the type when inScopeID is null) and profile, of a property group (all for -1).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "DelUserProfilesByPropertyGroup", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DelUserProfilesByPropertyGroup(string inScopeID, int inScopeType, string inProfileID, int inProfileType, int inPropertyGroup, out string outError)
		{
			outError = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outError = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			ServerStore.Run(connection => ServerStore.Execute(connection, "DELETE FROM ProfileItems WHERE OrgID = @org AND ScopeType = @scope AND (@all = 1 OR ScopeID = @scopeid) " +
				"AND ProfileType = @type AND ProfileID = @profile AND (@group = -1 OR PropertyGroup = @group)", "@org", ScopeOrg(account, inScopeType), "@scope", inScopeType,
				"@all", inScopeID == null ? 1 : 0, "@scopeid", inScopeID ?? string.Empty, "@type", inProfileType, "@profile", inProfileID ?? string.Empty, "@group", inPropertyGroup));
			return true;
		}

		#endregion

		#region Instances: client properties, executes and assignments

		private const string kNoInstance = "No such instance in the organization.";

		/// <summary>
		/// Stores the properties of an instance for a client type (the tables sent, their
		/// WebInstanceID column set to the ID the server gives them); that ID, -1 when it is no
		/// instance of the organisation.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "SetClientInstanceProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public decimal SetClientInstanceProps(decimal inInstanceID, DataSet inClientInstanceProps, eClientTypes inClientType)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			if (inClientInstanceProps == null)
			{
				Fail("No properties were sent.");
				return -1;
			}
			decimal id = ServerStore.Run(connection =>
			{
				if (!WSAssigner.InstanceExists(connection, account, inInstanceID))
					return -1m;
				ServerStore.Execute(connection, "INSERT OR IGNORE INTO ClientInstanceProps (InstanceID, OrgID, ClientType, Data) VALUES (@instance, @org, @type, '')",
					"@instance", (long)inInstanceID, "@org", account.OrgID, "@type", (int)inClientType);
				long props = (long)ServerStore.Scalar(connection, "SELECT PropsID FROM ClientInstanceProps WHERE InstanceID = @instance AND ClientType = @type",
					"@instance", (long)inInstanceID, "@type", (int)inClientType);
				DataSet data = inClientInstanceProps.Copy();
				foreach (DataTable table in data.Tables)
					foreach (DataRow row in table.Rows)
					{
						if (table.Columns.Contains("WebInstanceID"))
							SetField(row, "WebInstanceID", props);
						if (table.Columns.Contains("InstanceID"))
							SetField(row, "InstanceID", inInstanceID);
					}
				data.AcceptChanges();
				ServerStore.Execute(connection, "UPDATE ClientInstanceProps SET Data = @data WHERE PropsID = @id", "@data", Storage.WriteDataSet(data), "@id", props);
				return (decimal)props;
			});
			if (id == -1)
				Fail(kNoInstance);
			return id;
		}

		/// <summary>The properties of an instance that SetClientInstanceProps stored for the client types asked (their tables merged), and, with inIncludeInstance, the instance's own row.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetInstanceAndClientProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out), SoapHeader("UserLoginInfoHeaderValue")]
		[CompressExtension(true)]
		public DataSet GetInstanceAndClientProps(decimal inInstanceID, eClientTypes inClientType, bool inIncludeInstance)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet props = ServerStore.Run(connection =>
			{
				string instance = (string)ServerStore.Scalar(connection, "SELECT Data FROM Instances WHERE InstanceID = @id AND OrgID = @org", "@id", (long)inInstanceID, "@org", account.OrgID);
				if (instance == null)
					return null;
				DataSet found = new DataSet("InstanceAndClientProps");
				foreach (DataRow row in ServerStore.Query(connection, "SELECT Data FROM ClientInstanceProps WHERE InstanceID = @id AND (ClientType & @type) <> 0 ORDER BY ClientType",
					"@id", (long)inInstanceID, "@type", (int)inClientType).Rows)
					found.Merge(Storage.ReadDataSet((string)row["Data"]), false, MissingSchemaAction.Add);
				if (inIncludeInstance)
					found.Merge(Storage.ReadDataSet(instance), false, MissingSchemaAction.Add);
				return found;
			});
			if (props == null)
				Fail(kNoInstance);
			return props;
		}

		/// <summary>The execute of a ticket (of a subject unique, when given); one not Exists when there is none.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetExcecuteInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public ExecuteInfo GetExcecuteInfo(string inTicket, string inUserUnique)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => WSAssigner.Executes(connection, account, "History = 0 AND Ticket = @ticket AND (@any = 1 OR UserUnique = @unique)",
				new List<object> { "@ticket", inTicket ?? string.Empty, "@any", inUserUnique == null ? 1 : 0, "@unique", inUserUnique ?? string.Empty }));
			ExecuteInfo execute = new ExecuteInfo();
			execute.Ticket = inTicket;
			execute.UserUnique = inUserUnique;
			if (rows.Rows.Count == 0)
				return execute;
			DataRow row = rows.Rows[0];
			execute.InstanceID = Convert.ToDecimal(row["InstanceID"]);
			execute.AllowType = Convert.ToInt32(row["AllowType"]);
			execute.UserUnique = (string)row["UserUnique"];
			execute.SubjectID = Convert.ToInt32(row["SubjectID"]);
			execute.Completed = Convert.ToInt32(row["Completed"]);
			execute.Date = new DateTime((long)row["Date"]);
			execute.UserName = (string)row["UserName"];
			execute.SubSubjStoreID = (string)row["SubSubjStoreID"];
			execute.SubjStoreID = (string)row["SubjStoreID"];
			execute.NotifyCount = Convert.ToInt32(row["NotifyCount"]);
			execute.Exists = true;
			execute.AddResults = (long)row["AddResults"] != 0;
			execute.InModifyMode = (long)row["InModifyMode"] != 0;
			execute.OverQuota = (long)row["OverQuota"] != 0;
			execute.UserID = (string)row["UserID"];
			execute.MailOpen = (long)row["MailOpen"] != 0;
			return execute;
		}

		/// <summary>
		/// Counts of an instance's executes: of anonymous subjects and of the others, by state
		/// (eExecuteResult in Completed); "filtered" ones are those whose result is filtered out.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetExecutesSummary", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public ExecutesSummary GetExecutesSummary(decimal inInstanceID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			string survey = null;
			DataTable executes = ServerStore.Run(connection =>
			{
				survey = (string)ServerStore.Scalar(connection, "SELECT SurveyID FROM Instances WHERE InstanceID = @id AND OrgID = @org", "@id", (long)inInstanceID, "@org", account.OrgID);
				return survey == null ? null : WSAssigner.Executes(connection, account, "History = 0 AND InstanceID = @instance", new List<object> { "@instance", (long)inInstanceID });
			});
			if (executes == null)
			{
				Fail(kNoInstance);
				return null;
			}
			HashSet<int> filtered = new HashSet<int>();
			DataSet results = Storage.GetResultData(account, new Guid(survey));
			if (results != null && results.Tables.Contains(kSubjectsTable) && results.Tables[kSubjectsTable].Columns.Contains("FilteredOut"))
				foreach (DataRow subject in results.Tables[kSubjectsTable].Rows)
					if (!(subject["FilteredOut"] is DBNull) && Convert.ToBoolean(subject["FilteredOut"]))
						filtered.Add(Convert.ToInt32(subject[kSubjectIDColumn]));
			ExecutesSummary summary = new ExecutesSummary();
			foreach (DataRow execute in executes.Rows)
			{
				int state = Convert.ToInt32(execute["Completed"]);
				bool isFiltered = filtered.Contains(Convert.ToInt32(execute["SubjectID"]));
				if (((string)execute["SubjStoreID"]).IndexOf("Anonymous", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					summary.AnonymGroupsAssigned++;
					summary.AnonymCompleted += state == (int)eExecuteResult.Completed ? 1 : 0;
					summary.AnonymCompletedFiltered += state == (int)eExecuteResult.Completed && isFiltered ? 1 : 0;
					summary.AnonymPartial += state == (int)eExecuteResult.Partial ? 1 : 0;
				}
				else
				{
					summary.Assigned++;
					summary.NotStarted += state == (int)eExecuteResult.Null ? 1 : 0;
					summary.Completed += state == (int)eExecuteResult.Completed ? 1 : 0;
					summary.CompletedFiltered += state == (int)eExecuteResult.Completed && isFiltered ? 1 : 0;
					summary.Partial += state == (int)eExecuteResult.Partial ? 1 : 0;
				}
				summary.MailOpen += (long)execute["MailOpen"] != 0 ? 1 : 0;
			}
			return summary;
		}

		/// <summary>Gives a copy of a survey the surveyor assignments of the original's instances, in its new instance.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "CopySurveyAssignments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool CopySurveyAssignments(Guid inOrigSurveyID, Guid inCopySurveyID, int inNewInstanceID, out string outErrorMessage)
		{
			outErrorMessage = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrorMessage = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			string error = ServerStore.Run(connection =>
			{
				if (ServerStore.Scalar(connection, "SELECT InstanceID FROM Instances WHERE InstanceID = @id AND SurveyID = @survey AND OrgID = @org",
					"@id", inNewInstanceID, "@survey", inCopySurveyID.ToString(), "@org", account.OrgID) == null)
					return "No such instance of the copy.";
				foreach (DataRow instance in ServerStore.Query(connection, "SELECT InstanceID FROM Instances WHERE SurveyID = @survey AND OrgID = @org",
					"@survey", inOrigSurveyID.ToString(), "@org", account.OrgID).Rows)
					WSAssigner.CopyAssignings(connection, Convert.ToDecimal(instance["InstanceID"]), inNewInstanceID);
				return null;
			});
			if (error != null)
				Fail(outErrorMessage = error);
			return error == null;
		}

		/// <summary>A survey's user logic: the compiled assembly (ULAssemblyData) and its source (ULSource) from its stored content.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyUserLogic", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public byte[] GetSurveyUserLogic(Guid inSurveyID, out string outSource)
		{
			outSource = null;
			Account account = Auth();
			if (account == null)
				return null;
			string xml = Storage.GetSurveyXml(account, inSurveyID, true);
			if (xml == null)
			{
				Fail(kNoSurvey);
				return null;
			}
			DataTable survey = Storage.ReadDataSet(xml).Tables["Surveys"];
			if (survey == null || survey.Rows.Count == 0)
				return null;
			if (survey.Columns.Contains("ULSource") && !(survey.Rows[0]["ULSource"] is DBNull))
				outSource = Convert.ToString(survey.Rows[0]["ULSource"]);
			return survey.Columns.Contains("ULAssemblyData") ? survey.Rows[0]["ULAssemblyData"] as byte[] : null;
		}

		#endregion

		#region Usage log and information addresses

		/// <summary>The stand-in keeps every state the clients report.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "ShouldReportState", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out), SoapHeader("UserLoginInfoHeaderValue")]
		public bool ShouldReportState()
		{
			return Auth() != null;
		}

		/// <summary>Adds a state a client reports to the organisation's usage log.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "ReportState", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public void ReportState(eUsageState inState, string inSubState, string inAdditionInfo)
		{
			Account account = Auth();
			if (account != null)
				ServerStore.Run(connection => ServerStore.Execute(connection, "INSERT INTO LogEntries (OrgID, UserID, UserName, Date, State, SubState, Info) " +
					"VALUES (@org, @user, @name, @date, @state, @sub, @info)", "@org", account.OrgID, "@user", account.UserID, "@name", account.UserName,
					"@date", DateTime.Now.Ticks, "@state", inState.ToString(), "@sub", inSubState ?? string.Empty, "@info", inAdditionInfo ?? string.Empty));
		}

		/// <summary>The where clause of the log entries of the caller's organisation (inOrgID, when given, must name it) between two dates, of a user when given.</summary>
		private string LogWhere(Account inAccount, string inOrgID, DateTime inStart, DateTime inEnd, string inUserID, List<object> ioArgs)
		{
			if (!string.IsNullOrEmpty(inOrgID) && inOrgID != inAccount.OrgID)
			{
				AuthInfoHeaderValue.NotAuthorized = true;
				Fail("Not the organization of the signed-in user.");
				return null;
			}
			ioArgs.AddRange(new object[] { "@org", inAccount.OrgID, "@start", inStart.Ticks, "@end", inEnd.Ticks, "@any", string.IsNullOrEmpty(inUserID) ? 1 : 0, "@user", inUserID ?? string.Empty });
			return "OrgID = @org AND Date >= @start AND Date <= @end AND (@any = 1 OR UserID = @user)";
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetLogEntries", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetLogEntries(string inOrgID, DateTime inStart, DateTime inEnd, string inUserID)
		{
			Account account = Auth();
			List<object> args = new List<object>();
			string where = account == null ? null : LogWhere(account, inOrgID, inStart, inEnd, inUserID, args);
			if (where == null)
				return null;
			DataSet log = new DataSet("Log");
			DataTable table = log.Tables.Add("LogEntries");
			table.Columns.Add("Date", typeof(DateTime));
			table.Columns.Add("OrgID", typeof(string));
			table.Columns.Add("UserID", typeof(string));
			table.Columns.Add("UserName", typeof(string));
			table.Columns.Add("State", typeof(string));
			table.Columns.Add("SubState", typeof(string));
			table.Columns.Add("Info", typeof(string));
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection, "SELECT * FROM LogEntries WHERE " + where + " ORDER BY EntryID", args.ToArray())).Rows)
				table.Rows.Add(new DateTime((long)row["Date"]), row["OrgID"], row["UserID"], row["UserName"], row["State"], row["SubState"], row["Info"]);
			return log;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "ClearLog", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public void ClearLog(string inOrgID, DateTime inStart, DateTime inEnd, string inUserID)
		{
			Account account = Auth();
			List<object> args = new List<object>();
			string where = account == null ? null : LogWhere(account, inOrgID, inStart, inEnd, inUserID, args);
			if (where != null)
				ServerStore.Run(connection => ServerStore.Execute(connection, "DELETE FROM LogEntries WHERE " + where, args.ToArray()));
		}

		/// <summary>The address of an information page: the stand-in serves none, so there is none to show.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetInfoUrl", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public string GetInfoUrl(eUrlType inURLType, string inURLSubType, string inAdditionalInfo, int inLangCode, out bool outShowToUser)
		{
			outShowToUser = false;
			Auth();
			return string.Empty;
		}

		#endregion

		#region Surveyor and location properties

		private static SurveyorPropsInfoWire ToSurveyorProp(DataRow inRow)
		{
			SurveyorPropsInfoWire prop = new SurveyorPropsInfoWire();
			prop.ID = Convert.ToInt32(inRow["ID"]);
			prop.PropName = (string)inRow["PropName"];
			prop.CodeName = (string)inRow["CodeName"];
			prop.Flags = Convert.ToInt32(inRow["Flags"]);
			prop.PropType = Convert.ToInt32(inRow["PropType"]);
			prop.ValueListID = Convert.ToInt32(inRow["ValueListID"]);
			prop.KnownType = Convert.ToInt16(inRow["KnownType"]);
			prop.Active = (long)inRow["Active"] != 0;
			return prop;
		}

		/// <summary>Adds a surveyor property to the organisation; its new ID.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "AddSurveyorProp", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int AddSurveyorProp(SurveyorPropsInfoWire inNewProp)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			if (inNewProp == null || string.IsNullOrEmpty(inNewProp.CodeName))
			{
				Fail("A property needs a code name.");
				return -1;
			}
			return ServerStore.Run(connection =>
			{
				ServerStore.Execute(connection, "INSERT INTO SurveyorProps (OrgID, PropName, CodeName, Flags, PropType, ValueListID, KnownType, Active) " +
					"VALUES (@org, @name, @code, @flags, @type, @list, @known, @active)", "@org", account.OrgID, "@name", inNewProp.PropName ?? string.Empty,
					"@code", inNewProp.CodeName, "@flags", inNewProp.Flags, "@type", inNewProp.PropType, "@list", inNewProp.ValueListID, "@known", (int)inNewProp.KnownType,
					"@active", inNewProp.Active ? 1 : 0);
				return (int)ServerStore.LastID(connection);
			});
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyorProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyorPropsInfoWire[] GetSurveyorProps()
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => ServerStore.Query(connection, "SELECT * FROM SurveyorProps WHERE OrgID = @org ORDER BY ID", "@org", account.OrgID));
			SurveyorPropsInfoWire[] props = new SurveyorPropsInfoWire[rows.Rows.Count];
			for (int i = 0; i < props.Length; i++)
				props[i] = ToSurveyorProp(rows.Rows[i]);
			return props;
		}

		/// <summary>Changes surveyor properties of the organisation (by ID); false when one is none of them.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateSurveyorProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateSurveyorProps(SurveyorPropsInfoWire[] inNewProp)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (SurveyorPropsInfoWire prop in inNewProp ?? new SurveyorPropsInfoWire[0])
						if (prop != null && ServerStore.Execute(connection, "UPDATE SurveyorProps SET PropName = @name, CodeName = @code, Flags = @flags, PropType = @type, " +
							"ValueListID = @list, KnownType = @known, Active = @active WHERE ID = @id AND OrgID = @org", "@name", prop.PropName ?? string.Empty,
							"@code", prop.CodeName ?? string.Empty, "@flags", prop.Flags, "@type", prop.PropType, "@list", prop.ValueListID, "@known", (int)prop.KnownType,
							"@active", prop.Active ? 1 : 0, "@id", prop.ID, "@org", account.OrgID) == 0)
							return "No such property in the organization.";
					transaction.Commit();
				}
				return null;
			}));
		}

		private static LocationPropsInfoWire ToLocationProp(DataRow inRow)
		{
			LocationPropsInfoWire prop = new LocationPropsInfoWire();
			prop.ID = Convert.ToInt32(inRow["ID"]);
			prop.PropName = (string)inRow["PropName"];
			prop.CodeName = (string)inRow["CodeName"];
			prop.Flags = Convert.ToInt32(inRow["Flags"]);
			prop.PropType = Convert.ToInt32(inRow["PropType"]);
			prop.ValueListID = Convert.ToInt32(inRow["ValueListID"]);
			prop.KnownType = Convert.ToInt16(inRow["KnownType"]);
			prop.Active = (long)inRow["Active"] != 0;
			return prop;
		}

		/// <summary>Adds a location property to the organisation; its new ID.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "AddLocationProp", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int AddLocationProp(LocationPropsInfoWire inNewProp)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			if (inNewProp == null || string.IsNullOrEmpty(inNewProp.CodeName))
			{
				Fail("A property needs a code name.");
				return -1;
			}
			return ServerStore.Run(connection =>
			{
				ServerStore.Execute(connection, "INSERT INTO LocationProps (OrgID, PropName, CodeName, Flags, PropType, ValueListID, KnownType, Active) " +
					"VALUES (@org, @name, @code, @flags, @type, @list, @known, @active)", "@org", account.OrgID, "@name", inNewProp.PropName ?? string.Empty,
					"@code", inNewProp.CodeName, "@flags", inNewProp.Flags, "@type", inNewProp.PropType, "@list", inNewProp.ValueListID, "@known", (int)inNewProp.KnownType,
					"@active", inNewProp.Active ? 1 : 0);
				return (int)ServerStore.LastID(connection);
			});
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetLocationProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public LocationPropsInfoWire[] GetLocationProps()
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => ServerStore.Query(connection, "SELECT * FROM LocationProps WHERE OrgID = @org ORDER BY ID", "@org", account.OrgID));
			LocationPropsInfoWire[] props = new LocationPropsInfoWire[rows.Rows.Count];
			for (int i = 0; i < props.Length; i++)
				props[i] = ToLocationProp(rows.Rows[i]);
			return props;
		}

		/// <summary>Changes location properties of the organisation (by ID); false when one is none of them.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateLocationProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateLocationProps(LocationPropsInfoWire[] inNewProp)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (LocationPropsInfoWire prop in inNewProp ?? new LocationPropsInfoWire[0])
						if (prop != null && ServerStore.Execute(connection, "UPDATE LocationProps SET PropName = @name, CodeName = @code, Flags = @flags, PropType = @type, " +
							"ValueListID = @list, KnownType = @known, Active = @active WHERE ID = @id AND OrgID = @org", "@name", prop.PropName ?? string.Empty,
							"@code", prop.CodeName ?? string.Empty, "@flags", prop.Flags, "@type", prop.PropType, "@list", prop.ValueListID, "@known", (int)prop.KnownType,
							"@active", prop.Active ? 1 : 0, "@id", prop.ID, "@org", account.OrgID) == 0)
							return "No such property in the organization.";
					transaction.Commit();
				}
				return null;
			}));
		}

		#endregion

		#region Organisations

		private const string kNoOrg = "No such organization managed by the signed-in user's organization.";

		/// <summary>True when an organisation is the caller's own or one the caller's organisation manages.</summary>
		private static bool CanManage(SqliteConnection inConnection, Account inAccount, string inOrgID)
		{
			return inOrgID == inAccount.OrgID || ServerStore.Scalar(inConnection, "SELECT OrgID FROM OrgProps WHERE OrgID = @id AND ParentOrgID = @org",
				"@id", inOrgID ?? string.Empty, "@org", inAccount.OrgID) != null;
		}

		/// <summary>An organisation's properties as stored (new ones when none are), with its ID, names and managing organisation.</summary>
		private static OrgPropsWire ReadOrgProps(SqliteConnection inConnection, string inOrgID, bool inWithNames)
		{
			DataTable org = ServerStore.Query(inConnection, "SELECT Name, EnglishName FROM Orgs WHERE OrgID = @id", "@id", inOrgID);
			if (org.Rows.Count == 0)
				return null;
			DataTable stored = ServerStore.Query(inConnection, "SELECT ParentOrgID, Data FROM OrgProps WHERE OrgID = @id", "@id", inOrgID);
			OrgPropsWire props = stored.Rows.Count == 1
				? (OrgPropsWire)new System.Xml.Serialization.XmlSerializer(typeof(OrgPropsWire)).Deserialize(new System.IO.StringReader((string)stored.Rows[0]["Data"]))
				: new OrgPropsWire();
			props.OrgID = inOrgID;
			props.OrgName = inWithNames ? (string)org.Rows[0]["Name"] : null;
			props.OrgEnglishName = (string)org.Rows[0]["EnglishName"];
			props.ParentOrg = stored.Rows.Count == 1 ? (string)stored.Rows[0]["ParentOrgID"] : string.Empty;
			return props;
		}

		internal static void WriteOrgProps(SqliteConnection inConnection, string inOrgID, string inParentOrgID, OrgPropsWire inProps)
		{
			System.IO.StringWriter text = new System.IO.StringWriter();
			new System.Xml.Serialization.XmlSerializer(typeof(OrgPropsWire)).Serialize(text, inProps);
			ServerStore.Execute(inConnection, "INSERT OR REPLACE INTO OrgProps (OrgID, ParentOrgID, Data) VALUES (@id, @parent, @data)",
				"@id", inOrgID, "@parent", inParentOrgID, "@data", text.ToString());
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetOrgProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public OrgPropsWire GetOrgProps(string inOrgID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			OrgPropsWire props = ServerStore.Run(connection => CanManage(connection, account, inOrgID) ? ReadOrgProps(connection, inOrgID, true) : null);
			if (props == null)
				Fail(kNoOrg);
			return props;
		}

		/// <summary>Stores the properties of the caller's organisation or of one it manages (its English name too).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateOrgProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateOrgProps(OrgPropsWire inOrgProps)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection =>
			{
				if (inOrgProps == null || !CanManage(connection, account, inOrgProps.OrgID))
					return kNoOrg;
				string parent = (string)ServerStore.Scalar(connection, "SELECT ParentOrgID FROM OrgProps WHERE OrgID = @id", "@id", inOrgProps.OrgID) ?? string.Empty;
				WriteOrgProps(connection, inOrgProps.OrgID, parent, inOrgProps);
				if (!string.IsNullOrEmpty(inOrgProps.OrgEnglishName))
					ServerStore.Execute(connection, "UPDATE Orgs SET EnglishName = @name WHERE OrgID = @id", "@name", inOrgProps.OrgEnglishName, "@id", inOrgProps.OrgID);
				return null;
			}));
		}

		/// <summary>The properties of the organisations the caller's organisation manages (those of a parent user, when one is given).</summary>
		private OrgPropsWire[] ManagedOrgs(string inParentUser, bool inWithNames)
		{
			Account account = Auth();
			if (account == null)
				return null;
			return ServerStore.Run(connection =>
			{
				List<OrgPropsWire> orgs = new List<OrgPropsWire>();
				foreach (DataRow row in ServerStore.Query(connection, "SELECT OrgID FROM OrgProps WHERE ParentOrgID = @org ORDER BY OrgID", "@org", account.OrgID).Rows)
				{
					OrgPropsWire props = ReadOrgProps(connection, (string)row["OrgID"], inWithNames);
					if (props != null && (string.IsNullOrEmpty(inParentUser) || string.Equals(props.ParentUser, inParentUser, StringComparison.OrdinalIgnoreCase)))
						orgs.Add(props);
				}
				return orgs.ToArray();
			});
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetChildOrgProps", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public OrgPropsWire[] GetChildOrgProps(string inParentUser)
		{
			return ManagedOrgs(inParentUser, true);
		}

		/// <summary>The organisations the caller's organisation manages (their properties without their names).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetManagedOrgs", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public OrgPropsWire[] GetManagedOrgs()
		{
			return ManagedOrgs(null, false);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetManagedOrgsWithNames", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public OrgPropsWire[] GetManagedOrgsWithNames()
		{
			return ManagedOrgs(null, true);
		}

		/// <summary>
		/// Adds an organisation, managed by the caller's, with its administrator and properties
		/// (inMailIsMust: only with a contact e-mail address).
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "AddOrgWithPropsMail", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public eRegisterError AddOrgWithPropsMail(string inOrgName, string inAdminUserName, string inAdminPassword, OrgPropsWire ioOrgProps, bool inMailIsMust)
		{
			Account account = Auth();
			if (account == null)
				return eRegisterError.REG_ERROR;
			OrgPropsWire props = ioOrgProps ?? new OrgPropsWire();
			if (string.IsNullOrEmpty(inOrgName) || string.IsNullOrEmpty(inAdminUserName) || inAdminPassword == null)
				return Done("The organization's name, its administrator's name and password are needed.") ? eRegisterError.REG_SUCCESS : eRegisterError.REG_ERROR;
			if (inMailIsMust && string.IsNullOrEmpty(props.ContactEMail))
				return Done("The organization's contact e-mail address is needed.") ? eRegisterError.REG_SUCCESS : eRegisterError.REG_ERROR;
			string error = ServerStore.Run(connection =>
			{
				if (ServerStore.Scalar(connection, "SELECT OrgID FROM Orgs WHERE Name = @name", "@name", inOrgName) != null)
					return "The organization exists.";
				string orgID = Guid.NewGuid().ToString();
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					ServerStore.Execute(connection, "INSERT INTO Orgs (OrgID, Name, EnglishName) VALUES (@id, @name, @english)", "@id", orgID, "@name", inOrgName,
						"@english", string.IsNullOrEmpty(props.OrgEnglishName) ? inOrgName : props.OrgEnglishName);
					ServerStore.Execute(connection, "INSERT INTO Users (UserID, OrgID, UserName, Password, Rights) VALUES (@id, @org, @name, @pass, @rights)",
						"@id", Guid.NewGuid().ToString(), "@org", orgID, "@name", inAdminUserName, "@pass", inAdminPassword, "@rights", WSSecurity.AdminRights(false));
					props.OrgID = orgID;
					props.OrgName = inOrgName;
					props.ParentOrg = account.OrgID;
					if (string.IsNullOrEmpty(props.ParentUser))
						props.ParentUser = account.UserName;
					props.RegisteredDate = DateTime.Now;
					WriteOrgProps(connection, orgID, account.OrgID, props);
					transaction.Commit();
				}
				return null;
			});
			return Done(error) ? eRegisterError.REG_SUCCESS : eRegisterError.REG_ERROR;
		}

		/// <summary>Deletes, for good, an organisation the caller's organisation manages, with all its data.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "DestroyOrg", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DestroyOrg(string inOrgName)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection =>
			{
				string orgID = (string)ServerStore.Scalar(connection, "SELECT o.OrgID FROM Orgs o JOIN OrgProps p ON p.OrgID = o.OrgID WHERE o.Name = @name AND p.ParentOrgID = @org",
					"@name", inOrgName ?? string.Empty, "@org", account.OrgID);
				if (orgID == null)
					return kNoOrg;
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (string dependent in new[] {
						"DELETE FROM Uploads WHERE SurveyID IN (SELECT SurveyID FROM Surveys WHERE OrgID = @org)",
						"DELETE FROM SurveyRounds WHERE SurveyID IN (SELECT SurveyID FROM Surveys WHERE OrgID = @org)",
						"DELETE FROM SubjectHistory WHERE SubjectID IN (SELECT SubjectID FROM Results WHERE OrgID = @org)",
						"DELETE FROM SurveyAttachmentData WHERE AttachID IN (SELECT AttachID FROM SurveyAttachments WHERE OrgID = @org)",
						"DELETE FROM GroupUsers WHERE GroupID IN (SELECT GroupID FROM Groups WHERE OrgID = @org)",
						"DELETE FROM TaskHistory WHERE TaskID IN (SELECT TaskID FROM Tasks WHERE OrgID = @org)",
						"DELETE FROM UDFValues WHERE UDFID IN (SELECT UDFID FROM UDFDescriptors WHERE OrgID = @org)" })
						ServerStore.Execute(connection, dependent, "@org", orgID);
					foreach (DataRow table in ServerStore.Query(connection, "SELECT name FROM sqlite_master WHERE type = 'table' AND name <> 'Orgs' AND name NOT LIKE 'sqlite%'").Rows)
						foreach (DataRow column in ServerStore.Query(connection, "PRAGMA table_info(" + (string)table["name"] + ")").Rows)
							if ((string)column["name"] == "OrgID")
								ServerStore.Execute(connection, "DELETE FROM " + (string)table["name"] + " WHERE OrgID = @org", "@org", orgID);
					ServerStore.Execute(connection, "DELETE FROM Orgs WHERE OrgID = @org", "@org", orgID);
					transaction.Commit();
				}
				return null;
			}));
		}

		#endregion

		#region Licences and features

		/// <summary>Excludes a client device from the organisation's licences.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "AddExcluded", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool AddExcluded(string inUnique, eAuthClientType inType)
		{
			Account account = Auth();
			return account != null && Done(string.IsNullOrEmpty(inUnique) ? "No device was named." : ServerStore.Run(connection =>
			{
				ServerStore.Execute(connection, "INSERT OR IGNORE INTO ExcludedClients (OrgID, UniqueID, ClientType) VALUES (@org, @unique, @type)",
					"@org", account.OrgID, "@unique", inUnique, "@type", (int)inType);
				return (string)null;
			}));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "RemoveExcluded", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool RemoveExcluded(string inUnique, eAuthClientType inType)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection => ServerStore.Execute(connection, "DELETE FROM ExcludedClients WHERE OrgID = @org AND UniqueID = @unique AND ClientType = @type",
				"@org", account.OrgID, "@unique", inUnique ?? string.Empty, "@type", (int)inType)) == 1 ? null : "The device is not excluded.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "ClearExcluded", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool ClearExcluded()
		{
			Account account = Auth();
			if (account != null)
				ServerStore.Run(connection => ServerStore.Execute(connection, "DELETE FROM ExcludedClients WHERE OrgID = @org", "@org", account.OrgID));
			return account != null;
		}

		/// <summary>The client licences (CALs) of the organisation: the stand-in issues none.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetClientCALs", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public ClientCAL[] GetClientCALs()
		{
			return Auth() == null ? null : new ClientCAL[0];
		}

		/// <summary>The use of the organisation's client licences, of one client type or all: the devices it excludes, none being licensed.</summary>
		private DataSet CALUsage(eAuthClientType? inType)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet usage = new DataSet("CALUsage");
			DataTable table = usage.Tables.Add("CALUsage");
			table.Columns.Add("Unique", typeof(string));
			table.Columns.Add("CALType", typeof(string));
			table.Columns.Add("Licensed", typeof(bool));
			table.Columns.Add("Excluded", typeof(bool));
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection, "SELECT UniqueID, ClientType FROM ExcludedClients WHERE OrgID = @org ORDER BY UniqueID",
				"@org", account.OrgID)).Rows)
				if (inType == null || Convert.ToInt32(row["ClientType"]) == (int)inType.Value)
					table.Rows.Add(row["UniqueID"], ((eAuthClientType)Convert.ToInt32(row["ClientType"])).ToString(), false, true);
			return usage;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetCALUsage", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetCALUsage()
		{
			return CALUsage(null);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetCALUsageFilter", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetCALUsageFilter(eAuthClientType inAuthClientType)
		{
			return CALUsage(inAuthClientType);
		}

		/// <summary>The features of an organisation as its managing organisation set them (Organization Features).</summary>
		private static FeatureItemWire[] ReadFeatures(SqliteConnection inConnection, string inOrgID)
		{
			ServerStore.Execute(inConnection, kFeaturesTable);
			List<FeatureItemWire> features = new List<FeatureItemWire>();
			foreach (DataRow row in ServerStore.Query(inConnection, "SELECT OrgID, ExtRefNum, FeatureID, Accessible FROM OrgFeatures WHERE OrgID = @org ORDER BY ExtRefNum, FeatureID", "@org", inOrgID).Rows)
			{
				FeatureItemWire feature = new FeatureItemWire();
				feature.OrgID = (string)row["OrgID"];
				feature.ExtRefNum = (string)row["ExtRefNum"];
				feature.FeatureID = Convert.ToInt32(row["FeatureID"]);
				feature.Accessible = Convert.ToInt64(row["Accessible"]) != 0;
				features.Add(feature);
			}
			return features.ToArray();
		}

		private const string kFeaturesTable = "CREATE TABLE IF NOT EXISTS OrgFeatures (OrgID TEXT NOT NULL, ExtRefNum TEXT NOT NULL, FeatureID INTEGER NOT NULL, " +
			"Accessible INTEGER NOT NULL, PRIMARY KEY (OrgID, ExtRefNum, FeatureID))";

		/// <summary>True when the organisation is the caller's own or one that the caller's organisation manages.</summary>
		internal static bool IsOwnOrManaged(SqliteConnection inConnection, Account inAccount, string inOrgID)
		{
			return string.Equals(inOrgID, inAccount.OrgID, StringComparison.OrdinalIgnoreCase) ||
				ServerStore.Scalar(inConnection, "SELECT OrgID FROM OrgProps WHERE OrgID = @id AND ParentOrgID = @org", "@id", inOrgID, "@org", inAccount.OrgID) != null;
		}

		/// <summary>The features of the caller's organisation (those of one external reference and the organisation-wide ones).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetFeatures", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public FeatureItemWire[] GetFeatures(string inExtRefNum)
		{
			Account account = Auth();
			if (account == null)
				return null;
			FeatureItemWire[] features = ServerStore.Run(connection => ReadFeatures(connection, account.OrgID));
			return string.IsNullOrEmpty(inExtRefNum) ? features
				: Array.FindAll(features, f => f.ExtRefNum == string.Empty || string.Equals(f.ExtRefNum, inExtRefNum, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>The features of an organisation: the caller's own or one it manages.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetOrgFeatures", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public FeatureItemWire[] GetOrgFeatures(string inOrgID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			return ServerStore.Run(connection => IsOwnOrManaged(connection, account, inOrgID) ? ReadFeatures(connection, inOrgID) : null);
		}

		/// <summary>Sets the features of an organisation that the caller's organisation manages (not its own).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "UpdateOrgFeatures", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateOrgFeatures(FeatureItemWire[] inFeatures, string inOrgID)
		{
			Account account = Auth();
			if (account == null)
				return false;
			string error = ServerStore.Run(connection =>
			{
				if (string.Equals(inOrgID, account.OrgID, StringComparison.OrdinalIgnoreCase) || !IsOwnOrManaged(connection, account, inOrgID))
					return "The organization is not one that yours manages.";
				ServerStore.Execute(connection, kFeaturesTable);
				foreach (FeatureItemWire feature in inFeatures ?? new FeatureItemWire[0])
					ServerStore.Execute(connection, "INSERT OR REPLACE INTO OrgFeatures (OrgID, ExtRefNum, FeatureID, Accessible) VALUES (@org, @ext, @id, @on)",
						"@org", inOrgID, "@ext", feature.ExtRefNum ?? string.Empty, "@id", feature.FeatureID, "@on", feature.Accessible ? 1 : 0);
				return null;
			});
			AuthInfoHeaderValue.ErrorMessage = error;
			return error == null;
		}

		#endregion

		#region QA responsibility

		/// <summary>Runs a QA responsibility call for a user of the organisation: inWork gives the error, or null.</summary>
		private bool QACall(string inUserID, out string outErrors, Func<SqliteConnection, Account, string> inWork)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			string error = ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT UserID FROM Users WHERE UserID = @id AND OrgID = @org",
				"@id", inUserID ?? string.Empty, "@org", account.OrgID) == null ? "No such user in the organization." : inWork(connection, account));
			if (error != null)
				Fail(outErrors = error);
			return error == null;
		}

		/// <summary>Makes a user responsible for checking the results of the users and groups given.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "InsQAResponsibleUsers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out), SoapHeader("UserLoginInfoHeaderValue")]
		public bool InsQAResponsibleUsers(string inUserID, User[] inUsers, Group[] inGroups, out string outErrors)
		{
			return QACall(inUserID, out outErrors, (connection, account) =>
			{
				foreach (User user in inUsers ?? new User[0])
					if (user != null)
						ServerStore.Execute(connection, "INSERT OR IGNORE INTO QAResponsible (OrgID, UserID, MemberID, IsUser) VALUES (@org, @user, @member, 1)",
							"@org", account.OrgID, "@user", inUserID, "@member", user.UserID ?? string.Empty);
				foreach (Group group in inGroups ?? new Group[0])
					if (group != null)
						ServerStore.Execute(connection, "INSERT OR IGNORE INTO QAResponsible (OrgID, UserID, MemberID, IsUser) VALUES (@org, @user, @member, 0)",
							"@org", account.OrgID, "@user", inUserID, "@member", group.GroupID ?? string.Empty);
				return null;
			});
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "DelQAResponsibleUsers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool DelQAResponsibleUsers(string inUserID, User[] inUsers, Group[] inGroups, out string outErrors)
		{
			return QACall(inUserID, out outErrors, (connection, account) =>
			{
				foreach (User user in inUsers ?? new User[0])
					if (user != null)
						ServerStore.Execute(connection, "DELETE FROM QAResponsible WHERE UserID = @user AND MemberID = @member AND IsUser = 1", "@user", inUserID, "@member", user.UserID ?? string.Empty);
				foreach (Group group in inGroups ?? new Group[0])
					if (group != null)
						ServerStore.Execute(connection, "DELETE FROM QAResponsible WHERE UserID = @user AND MemberID = @member AND IsUser = 0", "@user", inUserID, "@member", group.GroupID ?? string.Empty);
				return null;
			});
		}

		/// <summary>The users and groups whose results a user checks.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetQAResponsibleUsers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out), SoapHeader("UserLoginInfoHeaderValue")]
		public bool GetQAResponsibleUsers(string inUserID, out User[] outUsers, out Group[] outGroups, out string outErrors)
		{
			List<User> users = new List<User>();
			List<Group> groups = new List<Group>();
			bool found = QACall(inUserID, out outErrors, (connection, account) =>
			{
				foreach (DataRow row in ServerStore.Query(connection, "SELECT u.* FROM QAResponsible q JOIN Users u ON u.UserID = q.MemberID WHERE q.UserID = @user AND q.IsUser = 1 ORDER BY u.UserName",
					"@user", inUserID).Rows)
				{
					User user = new User();
					user.UserID = (string)row["UserID"];
					user.UserName = (string)row["UserName"];
					user.OrgID = (string)row["OrgID"];
					user.ExtRefNum = (string)row["ExtRefNum"];
					user.ExtRefID = (string)row["ExtRefID"];
					user.IsActive = (long)row["IsActive"] != 0;
					user.IsSurveyor = (long)row["IsSurveyor"] != 0;
					users.Add(user);
				}
				foreach (DataRow row in ServerStore.Query(connection, "SELECT g.* FROM QAResponsible q JOIN Groups g ON CAST(g.GroupID AS TEXT) = q.MemberID WHERE q.UserID = @user AND q.IsUser = 0 " +
					"ORDER BY g.GroupName", "@user", inUserID).Rows)
				{
					Group group = new Group();
					group.GroupID = Convert.ToString(row["GroupID"]);
					group.GroupName = (string)row["GroupName"];
					group.OrgID = (string)row["OrgID"];
					group.ExtRefNum = (string)row["ExtRefNum"];
					group.ExtRefID = (string)row["ExtRefID"];
					group.IsSurveyor = (long)row["IsSurveyor"] != 0;
					groups.Add(group);
				}
				return null;
			});
			outUsers = found ? users.ToArray() : null;
			outGroups = found ? groups.ToArray() : null;
			return found;
		}

		#endregion

		#region Brands, messages and surveyors

		private const string kBrandsTable = "Brands";

		/// <summary>A brand of the organisation (all its brands for -1), as "Brands" rows.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetBrands", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetBrands(int inBrandID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet brands = new DataSet(kBrandsTable);
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection, "SELECT Data FROM Brands WHERE OrgID = @org AND (@id = -1 OR BrandID = @id) ORDER BY BrandID",
				"@org", account.OrgID, "@id", inBrandID)).Rows)
				brands.Merge(Storage.ReadDataSet((string)row["Data"]), false, MissingSchemaAction.Add);
			if (!brands.Tables.Contains(kBrandsTable))
				new SurveyToGo.Logic.Brands().SaveToDataSet(ref brands);
			return brands;
		}

		/// <summary>Stores a brand (the first "Brands" row sent): a new one when its BrandID is none of the organisation's; its ID.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "SetBrand", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int SetBrand(DataSet inBrand)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			DataTable table = inBrand == null ? null : inBrand.Tables[kBrandsTable];
			if (table == null || table.Rows.Count == 0 || !table.Columns.Contains("BrandID"))
			{
				Fail("No Brands row was sent.");
				return -1;
			}
			return ServerStore.Run(connection =>
			{
				int id = table.Rows[0]["BrandID"] is DBNull ? -1 : Convert.ToInt32(table.Rows[0]["BrandID"]);
				if (ServerStore.Scalar(connection, "SELECT BrandID FROM Brands WHERE BrandID = @id AND OrgID = @org", "@id", id, "@org", account.OrgID) == null)
				{
					ServerStore.Execute(connection, "INSERT INTO Brands (OrgID, Data) VALUES (@org, '')", "@org", account.OrgID);
					id = (int)ServerStore.LastID(connection);
				}
				DataSet brand = new DataSet(kBrandsTable);
				brand.Tables.Add(table.Clone());
				brand.Tables[0].ImportRow(table.Rows[0]);
				DataRow row = brand.Tables[0].Rows[0];
				SetField(row, "BrandID", id);
				if (table.Columns.Contains("OrgId"))
					SetField(row, "OrgId", account.OrgID);
				brand.AcceptChanges();
				ServerStore.Execute(connection, "UPDATE Brands SET Data = @data WHERE BrandID = @id", "@data", Storage.WriteDataSet(brand), "@id", id);
				return id;
			});
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteBrand", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteBrand(int inBrandID)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection => ServerStore.Execute(connection, "DELETE FROM Brands WHERE BrandID = @id AND OrgID = @org",
				"@id", inBrandID, "@org", account.OrgID)) == 1 ? null : "No such brand in the organization.");
		}

		/// <summary>Takes a message to send (of the caller's organisation): the stand-in sends none, it keeps them (see GetSubjectMailData).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "SendMessage", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SendMessage(MessageWire inMessage, string inOrgID, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			if (inMessage == null || string.IsNullOrEmpty(inMessage.To) || (!string.IsNullOrEmpty(inOrgID) && inOrgID != account.OrgID))
			{
				Fail(outErrors = "No message, no recipient, or not the organization of the signed-in user.");
				return false;
			}
			ServerStore.Run(connection => ServerStore.Execute(connection, "INSERT INTO Messages (OrgID, SubjectID, Method, SentTo, Subject, Body, Date) " +
				"VALUES (@org, @subject, @method, @to, @title, @body, @date)", "@org", account.OrgID, "@subject", inMessage.SubjectID, "@method", (int)inMessage.Method,
				"@to", inMessage.To, "@title", inMessage.Subject ?? string.Empty, "@body", inMessage.Message ?? string.Empty, "@date", DateTime.Now.Ticks));
			return true;
		}

		/// <summary>The messages sent about a result; none went out, as the stand-in sends none.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectMailData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public MailData[] GetSubjectMailData(int inSubjectID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => ServerStore.Query(connection, "SELECT * FROM Messages WHERE OrgID = @org AND SubjectID = @subject ORDER BY MessageID",
				"@org", account.OrgID, "@subject", inSubjectID));
			MailData[] mails = new MailData[rows.Rows.Count];
			for (int i = 0; i < mails.Length; i++)
			{
				DataRow row = rows.Rows[i];
				mails[i] = new MailData();
				mails[i].SentTo = (string)row["SentTo"];
				mails[i].SentAt = new DateTime((long)row["Date"]);
				mails[i].Subject = (string)row["Subject"];
				mails[i].Body = (string)row["Body"];
				mails[i].SendMethod = (eSendMethod)Convert.ToInt32(row["Method"]);
				mails[i].Sent = false;
				mails[i].Error = true;
				mails[i].ErrorMessage = "The server stand-in sends no messages.";
			}
			return mails;
		}

		/// <summary>The surveyor (a user of the organisation, whose ID the surveyor ID is) as a "Surveyors" row; no row when there is none.</summary>
		private DataSet Surveyor(string inUserID, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			DataSet surveyors = new DataSet("Surveyors");
			new SurveyToGo.Logic.Surveyors().SaveToDataSet(ref surveyors);
			DataTable table = surveyors.Tables[0];
			foreach (DataRow user in ServerStore.Run(connection => ServerStore.Query(connection, "SELECT UserID, UserName FROM Users WHERE UserID = @id AND OrgID = @org",
				"@id", inUserID ?? string.Empty, "@org", account.OrgID)).Rows)
			{
				Guid id;
				try
				{
					id = new Guid((string)user["UserID"]);
				}
				catch (FormatException)
				{
					continue;
				}
				DataRow row = table.NewRow();
				SetField(row, "SurveyorID", id);
				SetField(row, "OrgId", account.OrgID);
				SetField(row, "SurveyorName", user["UserName"]);
				SetField(row, "UserID", user["UserID"]);
				table.Rows.Add(row);
			}
			if (table.Rows.Count == 0)
				outErrors = "No such surveyor in the organization.";
			surveyors.AcceptChanges();
			return surveyors;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyorByID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public DataSet GetSurveyorByID(Guid inSurveyorID, out string outErrors)
		{
			return Surveyor(inSurveyorID.ToString(), out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyorByUserID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public DataSet GetSurveyorByUserID(string inUserID, out string outErrors)
		{
			return Surveyor(inUserID, out outErrors);
		}

		#endregion

		#region Quotas

		private const string kBucketSubjectsTable = "BucketSubjects";
		private const string kBucketIDColumn = "BucketID";

		/// <summary>Puts a result in the buckets given (its BucketSubjects rows), and in no other.</summary>
		private static void SetSubjectBuckets(DataSet ioData, DataRow inSubject, int[] inBucketIDs)
		{
			DataTable buckets = ioData.Tables[kBucketSubjectsTable];
			if (buckets == null)
			{
				buckets = ioData.Tables.Add(kBucketSubjectsTable);
				buckets.Columns.Add(kSubjectIDColumn, inSubject.Table.Columns[kSubjectIDColumn].DataType);
				buckets.Columns.Add("SurveyID", typeof(Guid));
				buckets.Columns.Add(kBucketIDColumn, typeof(int));
			}
			foreach (DataRow row in buckets.Select())
				if (Equals(Convert.ToString(row[kSubjectIDColumn]), Convert.ToString(inSubject[kSubjectIDColumn])))
					buckets.Rows.Remove(row);
			foreach (int bucket in inBucketIDs ?? new int[0])
			{
				DataRow row = buckets.NewRow();
				row[kSubjectIDColumn] = inSubject[kSubjectIDColumn];
				buckets.Rows.Add(row);
				SetField(row, kBucketIDColumn, bucket);
				if (buckets.Columns.Contains("SurveyID") && inSubject.Table.Columns.Contains("SurveyID"))
					SetField(row, "SurveyID", inSubject["SurveyID"]);
			}
		}

		/// <summary>The live results of a survey, each with its instance, surveyor and buckets; null when it is no survey of the organisation.</summary>
		private static List<KeyValuePair<DataRow, List<int>>> BucketResults(Account inAccount, Guid inSurveyID)
		{
			DataSet results = Storage.GetResultData(inAccount, inSurveyID);
			if (results == null)
				return null;
			List<KeyValuePair<DataRow, List<int>>> found = new List<KeyValuePair<DataRow, List<int>>>();
			if (!results.Tables.Contains(kSubjectsTable))
				return found;
			Dictionary<string, List<int>> buckets = new Dictionary<string, List<int>>();
			if (results.Tables.Contains(kBucketSubjectsTable) && results.Tables[kBucketSubjectsTable].Columns.Contains(kBucketIDColumn))
				foreach (DataRow row in results.Tables[kBucketSubjectsTable].Rows)
				{
					string subject = Convert.ToString(row[kSubjectIDColumn]);
					if (!buckets.ContainsKey(subject))
						buckets[subject] = new List<int>();
					buckets[subject].Add(Convert.ToInt32(row[kBucketIDColumn]));
				}
			foreach (DataRow subject in results.Tables[kSubjectsTable].Rows)
			{
				List<int> ids;
				found.Add(new KeyValuePair<DataRow, List<int>>(subject, buckets.TryGetValue(Convert.ToString(subject[kSubjectIDColumn]), out ids) ? ids : new List<int>()));
			}
			return found;
		}

		private static string Field(DataRow inRow, string inColumn)
		{
			return inRow.Table.Columns.Contains(inColumn) ? Convert.ToString(inRow[inColumn], System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
		}

		/// <summary>
		/// The progress of a survey's buckets (the SurveyBucketNames of its content), as the suite's
		/// InstanceBuckets rows: for the instance given (all for null), for the whole (UserID '') and
		/// for each surveyor of inUserIDs (all that have targets or results, for null); CountCurr counts
		/// the live results in the bucket, CountTarget is the target set or the bucket's default quota.
		/// Null when it is no survey of the organisation.
		/// </summary>
		private static DataSet QuotaProgress(Account inAccount, Guid inSurveyID, decimal? inInstanceID, bool inWhole, string[] inUserIDs)
		{
			string xml = Storage.GetSurveyXml(inAccount, inSurveyID, false);
			List<KeyValuePair<DataRow, List<int>>> results = xml == null ? null : BucketResults(inAccount, inSurveyID);
			if (results == null)
				return null;
			DataTable names = Storage.ReadDataSet(xml).Tables["SurveyBucketNames"];
			long instance = inInstanceID.HasValue ? (long)inInstanceID.Value : -1;
			DataTable targets = ServerStore.Run(connection => ServerStore.Query(connection, "SELECT * FROM BucketTargets WHERE SurveyID = @survey AND InstanceID = @instance",
				"@survey", inSurveyID.ToString(), "@instance", instance));
			List<string> users = new List<string>();
			if (inWhole)
				users.Add(string.Empty);
			if (inUserIDs != null)
				users.AddRange(inUserIDs);
			else
			{
				foreach (DataRow target in targets.Rows)
					if (((string)target["UserID"]).Length > 0 && !users.Contains((string)target["UserID"]))
						users.Add((string)target["UserID"]);
				foreach (KeyValuePair<DataRow, List<int>> result in results)
					if (Field(result.Key, "SurveyorID").Length > 0 && !users.Contains(Field(result.Key, "SurveyorID")))
						users.Add(Field(result.Key, "SurveyorID"));
			}
			DataSet progress = new DataSet("Quotas");
			new SurveyToGo.Logic.Buckets().SaveToDataSet(ref progress);
			DataTable table = progress.Tables[SurveyToGo.Logic.Buckets.sTableName];
			if (names != null)
				foreach (string user in users)
					foreach (DataRow name in names.Rows)
					{
						int bucket = Convert.ToInt32(name[kBucketIDColumn]);
						int count = results.FindAll(result => result.Value.Contains(bucket) && (instance == -1 || Field(result.Key, "InstanceID") == instance.ToString())
							&& (user.Length == 0 || string.Equals(Field(result.Key, "SurveyorID"), user, StringComparison.OrdinalIgnoreCase))).Count;
						DataRow[] target = Array.FindAll(targets.Select(), one => (string)one["UserID"] == user && Convert.ToInt32(one[kBucketIDColumn]) == bucket);
						int goal = target.Length > 0 ? Convert.ToInt32(target[0]["CountTarget"])
							: names.Columns.Contains("DefaultQuota") && !(name["DefaultQuota"] is DBNull) ? Convert.ToInt32(name["DefaultQuota"]) : 0;
						DataRow row = table.NewRow();
						row["InstanceID"] = (decimal)instance;
						row["SurveyID"] = inSurveyID;
						row["UserID"] = user;
						row[kBucketIDColumn] = bucket;
						row["CountCurr"] = count;
						row["CountTarget"] = goal;
						row["CountExceed"] = Math.Max(0, count - goal);
						row["ExceedAction"] = target.Length > 0 ? Convert.ToInt32(target[0]["ExceedAction"]) : 0;
						row["BucketName"] = Convert.ToString(name["BucketName"]);
						table.Rows.Add(row);
					}
			progress.AcceptChanges();
			return progress;
		}

		/// <summary>The survey of an instance of the organisation; Guid.Empty when there is none.</summary>
		private static Guid SurveyOfInstance(Account inAccount, decimal inInstanceID)
		{
			string survey = (string)ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT SurveyID FROM Instances WHERE InstanceID = @id AND OrgID = @org",
				"@id", (long)inInstanceID, "@org", inAccount.OrgID));
			return survey == null ? Guid.Empty : new Guid(survey);
		}

		/// <summary>The progress of a survey's buckets over all its results (see WSClients.GetBucketData).</summary>
		internal static DataSet GetBucketData(Account inAccount, Guid inSurveyID)
		{
			return QuotaProgress(inAccount, inSurveyID, null, true, new string[0]);
		}

		/// <summary>The progress of an instance's buckets: as a whole (inDefault or no user given), or of a surveyor.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetQuotaProgress", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetQuotaProgress(decimal inInstanceID, bool inDefault, string inUserID, bool inWithQAResp)
		{
			Account account = Auth();
			if (account == null)
				return null;
			Guid survey = SurveyOfInstance(account, inInstanceID);
			bool whole = inDefault || string.IsNullOrEmpty(inUserID);
			DataSet progress = survey == Guid.Empty ? null : QuotaProgress(account, survey, inInstanceID, whole, whole ? new string[0] : new[] { inUserID });
			if (progress == null)
				Fail(kNoInstance);
			return progress;
		}

		/// <summary>The progress of an instance's buckets for each of its surveyors.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetAnySurveyorQuotaProgress", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetAnySurveyorQuotaProgress(decimal inInstanceID, bool inWithQAResp)
		{
			Account account = Auth();
			if (account == null)
				return null;
			Guid survey = SurveyOfInstance(account, inInstanceID);
			DataSet progress = survey == Guid.Empty ? null : QuotaProgress(account, survey, inInstanceID, false, null);
			if (progress == null)
				Fail(kNoInstance);
			return progress;
		}

		/// <summary>The progress of a survey's buckets over all its results.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetGlobalQuotaProgress", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetGlobalQuotaProgress(Guid inSurveyID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet progress = GetBucketData(account, inSurveyID);
			if (progress == null)
				Fail(kNoSurvey);
			return progress;
		}

		/// <summary>Sets quota targets of buckets (of an instance, or -1 for the whole survey; of a surveyor, or of all).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "QuickBucketTargetUpdate", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool QuickBucketTargetUpdate(QuickBucketUpdateWired[] inQuickBuckets, Guid inSurveyID)
		{
			Account account = Auth();
			if (account == null)
				return false;
			if (!Storage.SurveyExists(account, inSurveyID))
				return Done(kNoSurvey);
			ServerStore.Run(connection =>
			{
				foreach (QuickBucketUpdateWired bucket in inQuickBuckets ?? new QuickBucketUpdateWired[0])
					if (bucket != null)
						ServerStore.Execute(connection, "INSERT OR REPLACE INTO BucketTargets (SurveyID, InstanceID, UserID, BucketID, CountTarget, ExceedAction) " +
							"VALUES (@survey, @instance, @user, @bucket, @target, @action)", "@survey", inSurveyID.ToString(), "@instance", (long)bucket.InstanceID,
							"@user", bucket.UserID ?? string.Empty, "@bucket", bucket.BucketID, "@target", bucket.Target, "@action", bucket.ExceedAction);
				return true;
			});
			return true;
		}

		/// <summary>Removes buckets of a survey from the server: their targets, and the results' places in them.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "RemoveBucketsById", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool RemoveBucketsById(Guid inSurveyID, int[] inBucketID)
		{
			Account account = Auth();
			if (account == null)
				return false;
			if (!Storage.SurveyExists(account, inSurveyID))
				return Done(kNoSurvey);
			List<int> removed = new List<int>(inBucketID ?? new int[0]);
			ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (int bucket in removed)
						ServerStore.Execute(connection, "DELETE FROM BucketTargets WHERE SurveyID = @survey AND BucketID = @bucket", "@survey", inSurveyID.ToString(), "@bucket", bucket);
					List<int> all = new List<int>();
					foreach (DataRow result in ServerStore.Query(connection, "SELECT SubjectID FROM Results WHERE SurveyID = @id", "@id", inSurveyID.ToString()).Rows)
						all.Add(Convert.ToInt32(result["SubjectID"]));
					ChangeResults(connection, inSurveyID.ToString(), all, (data, subject) =>
					{
						DataTable buckets = data.Tables[kBucketSubjectsTable];
						bool changed = false;
						if (buckets != null && buckets.Columns.Contains(kBucketIDColumn))
							foreach (DataRow row in buckets.Select())
								if (Equals(Convert.ToString(row[kSubjectIDColumn]), Convert.ToString(subject[kSubjectIDColumn])) && removed.Contains(Convert.ToInt32(row[kBucketIDColumn])))
								{
									buckets.Rows.Remove(row);
									changed = true;
								}
						return changed;
					});
					transaction.Commit();
				}
				return true;
			});
			return true;
		}

		/// <summary>The buckets a result is in.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectBucketSummary", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int[] GetSubjectBucketSummary(Guid inSurveyID, int inSubjectID, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			List<KeyValuePair<DataRow, List<int>>> results = BucketResults(account, inSurveyID);
			KeyValuePair<DataRow, List<int>> found = results == null ? default(KeyValuePair<DataRow, List<int>>)
				: results.Find(result => Convert.ToInt32(result.Key[kSubjectIDColumn]) == inSubjectID);
			if (found.Key == null)
			{
				Fail(outErrors = "No such result of the survey.");
				return null;
			}
			return found.Value.ToArray();
		}

		/// <summary>The buckets a result is in, as a table of its BucketSubjects rows with the buckets' names.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectBucketReport", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSubjectBucketReport(Guid inSurveyID, int inSubjectID, out string outErrors)
		{
			int[] buckets = GetSubjectBucketSummary(inSurveyID, inSubjectID, out outErrors);
			if (buckets == null)
				return null;
			Account account = Auth();
			DataTable names = Storage.ReadDataSet(Storage.GetSurveyXml(account, inSurveyID, false)).Tables["SurveyBucketNames"];
			DataSet report = new DataSet(kBucketSubjectsTable);
			DataTable table = report.Tables.Add(kBucketSubjectsTable);
			table.Columns.Add(kSubjectIDColumn, typeof(int));
			table.Columns.Add("SurveyID", typeof(Guid));
			table.Columns.Add(kBucketIDColumn, typeof(int));
			table.Columns.Add("BucketName", typeof(string));
			foreach (int bucket in buckets)
			{
				DataRow[] name = names == null ? new DataRow[0] : names.Select("BucketID = " + bucket);
				table.Rows.Add(inSubjectID, inSurveyID, bucket, name.Length > 0 ? Convert.ToString(name[0]["BucketName"]) : string.Empty);
			}
			return report;
		}

		/// <summary>The results (of the survey's instance and of a surveyor, when given) in each of the buckets named.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectIDsForBuckets", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public BucketsAndSubjects[] GetSubjectIDsForBuckets(BucketsSurveyWire inWire, string inUserID, bool inWithQAResp, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			List<KeyValuePair<DataRow, List<int>>> results = inWire == null ? null : BucketResults(account, inWire.SurveyID);
			if (results == null)
			{
				Fail(outErrors = kNoSurvey);
				return null;
			}
			List<BucketsAndSubjects> found = new List<BucketsAndSubjects>();
			foreach (int bucket in inWire.BucketIDs ?? new int[0])
				foreach (KeyValuePair<DataRow, List<int>> result in results)
					if (result.Value.Contains(bucket) && (inWire.InstanceID <= 0 || Field(result.Key, "InstanceID") == ((long)inWire.InstanceID).ToString())
						&& (string.IsNullOrEmpty(inUserID) || string.Equals(Field(result.Key, "SurveyorID"), inUserID, StringComparison.OrdinalIgnoreCase)))
					{
						BucketsAndSubjects pair = new BucketsAndSubjects();
						pair.BucketID = bucket;
						pair.SubjectID = Convert.ToInt32(result.Key[kSubjectIDColumn]);
						found.Add(pair);
					}
			return found.ToArray();
		}

		#endregion

		#region Locations, scores and surveyor synchronisations

		private const string kNoStore = "No such location store in the organization.";

		/// <summary>The fields and rows of a subject store of the organisation (a location store: its tag field is the location's ID); null when there is none.</summary>
		private static DataTable LoadStore(Account inAccount, int inStoreID, out SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem[] outHeader, out string outName)
		{
			SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem[] header = null;
			string name = null;
			DataTable data = ServerStore.Run(connection => WSAssigner.LoadStore(connection, inAccount, inStoreID.ToString(), out header, out name));
			outHeader = header;
			outName = name;
			return data;
		}

		/// <summary>A location store's description: its ID and name and, one row each, its fields (Fields table).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetLocationsInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetLocationsInfo(int inLocationStoreID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem[] header;
			string name;
			if (LoadStore(account, inLocationStoreID, out header, out name) == null)
			{
				Fail(kNoStore);
				return null;
			}
			DataSet info = new DataSet("LocationsInfo");
			DataTable store = info.Tables.Add("LocationStore");
			store.Columns.Add("LocationStoreID", typeof(int));
			store.Columns.Add("Name", typeof(string));
			store.Rows.Add(inLocationStoreID, name);
			DataTable fields = info.Tables.Add("Fields");
			fields.Columns.Add("CodeName", typeof(string));
			fields.Columns.Add("Name", typeof(string));
			fields.Columns.Add("IsTag", typeof(bool));
			fields.Columns.Add("IsName", typeof(bool));
			fields.Columns.Add("PropID", typeof(int));
			foreach (SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem item in header)
				fields.Rows.Add(item.codeName, item.name, item.isTag, item.isName, item.PropID);
			return info;
		}

		/// <summary>
		/// Rows of a location store: the fields named (comma separated; all when none), the rows
		/// passing inWhere (a DataColumn expression), sorted by inOrder; with inGroup, each distinct
		/// row once.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetStoreData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetStoreData(int inLocationStoreID, string inColumns, string inWhere, string inOrder, string inGroup)
		{
			Account account = Auth();
			if (account == null)
				return null;
			SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem[] header;
			string name;
			DataTable data = LoadStore(account, inLocationStoreID, out header, out name);
			if (data == null)
			{
				Fail(kNoStore);
				return null;
			}
			List<string> columns = new List<string>();
			foreach (string column in (string.IsNullOrEmpty(inColumns) ? string.Empty : inColumns).Split(','))
				if (column.Trim().Length > 0)
					columns.Add(column.Trim());
			if (columns.Count == 0)
				foreach (DataColumn column in data.Columns)
					columns.Add(column.ColumnName);
			DataSet result = new DataSet("StoreData");
			try
			{
				DataView view = new DataView(data, inWhere ?? string.Empty, inOrder ?? string.Empty, DataViewRowState.CurrentRows);
				result.Tables.Add(view.ToTable("Locations", !string.IsNullOrEmpty(inGroup), columns.ToArray()));
			}
			catch (Exception e)
			{
				Fail("The fields, filter or order don't fit the store: " + e.Message);
				return null;
			}
			return result;
		}

		/// <summary>The names of locations (their store's name field, else their ID), by store and ID (Locations table).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetLocationsNameAndIDs", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataTable GetLocationsNameAndIDs(LocationInfoWire[] inWires, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			DataTable locations = new DataTable("Locations");
			locations.Columns.Add("LocationStoreID", typeof(int));
			locations.Columns.Add("LocationID", typeof(int));
			locations.Columns.Add("Name", typeof(string));
			foreach (LocationInfoWire wire in inWires ?? new LocationInfoWire[0])
			{
				SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem[] header = null;
				string storeName;
				DataTable data = wire == null ? null : LoadStore(account, wire.LocationStoreID, out header, out storeName);
				if (data == null || data.PrimaryKey.Length == 0)
				{
					outErrors = kNoStore;
					continue;
				}
				SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem nameField = Array.Find(header, item => item.isName);
				foreach (DataRow row in data.Rows)
				{
					int id;
					if (int.TryParse(Convert.ToString(row[data.PrimaryKey[0]]), out id) && (wire.LocationIDs == null || Array.IndexOf(wire.LocationIDs, id) >= 0))
						locations.Rows.Add(wire.LocationStoreID, id, nameField == null ? id.ToString() : Convert.ToString(row[nameField.codeName]));
				}
			}
			if (outErrors.Length > 0)
				Fail(outErrors);
			return locations;
		}

		/// <summary>
		/// The locations of a location store (a project's LocationID) where tasks can be opened: the store's
		/// view, its static columns (eSubjectStoreViewStaticColumn: LocationID, LocationName) before its
		/// fields, with the number of live results of the surveys given at each location.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetTaskLocationInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetTaskLocationInfo(int inLocationID, Guid[] inSurveyIDs, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem[] header;
			string storeName;
			DataTable data = LoadStore(account, inLocationID, out header, out storeName);
			if (data == null || data.PrimaryKey.Length == 0)
			{
				Fail(outErrors = kNoStore);
				return null;
			}
			SurveyToGo.SubjectStore.SubjStoreInterface.HeaderItem nameField = Array.Find(header, item => item.isName);
			DataTable points = new DataTable("TaskLocationInfo");
			points.Columns.Add("LocationID", typeof(int));
			points.Columns.Add("LocationName", typeof(string));
			foreach (DataColumn column in data.Columns)
				if (!points.Columns.Contains(column.ColumnName))
					points.Columns.Add(column.ColumnName, column.DataType);
			points.Columns.Add("Results", typeof(int));
			foreach (DataRow row in data.Rows)
			{
				int id;
				if (!int.TryParse(Convert.ToString(row[data.PrimaryKey[0]]), out id))
					continue;
				DataRow point = points.NewRow();
				foreach (DataColumn column in data.Columns)
					if (column.ColumnName != "LocationID" && column.ColumnName != "LocationName")
						point[column.ColumnName] = row[column];
				point["LocationID"] = id;
				point["LocationName"] = nameField == null ? id.ToString() : Convert.ToString(row[nameField.codeName]);
				int results = 0;
				foreach (Guid survey in inSurveyIDs ?? new Guid[0])
				{
					ResultFilterWire filter = new ResultFilterWire();
					filter.SurveyID = survey;
					filter.Mask = eResultFilterMask.LocationIDs;
					filter.LocationIDs = new[] { id };
					DataSet found = Storage.FindResults(account, filter, true);
					if (found != null && found.Tables.Contains(kSubjectsTable))
						results += found.Tables[kSubjectsTable].Rows.Count;
				}
				point["Results"] = results;
				points.Rows.Add(point);
			}
			DataSet info = new DataSet("TaskLocationInfo");
			info.Tables.Add(points);
			return info;
		}

		/// <summary>The scores of a result (its SubjectScores rows).</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectScoreDetails", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out), SoapHeader("UserLoginInfoHeaderValue")]
		public DataSet GetSubjectScoreDetails(Guid inSurveyID, int inSubjectID, out string outErrors)
		{
			outErrors = string.Empty;
			DataSet subject = GetSubject(inSurveyID, inSubjectID);
			if (subject == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			DataSet scores = new DataSet("SubjectScores");
			if (subject.Tables.Contains("SubjectScores"))
				scores.Tables.Add(subject.Tables["SubjectScores"].Copy());
			else
				scores.Tables.Add("SubjectScores").Columns.Add(kSubjectIDColumn, typeof(int));
			return scores;
		}

		/// <summary>
		/// The synchronisations of the organisation's surveyors (their package downloads, as WSClients
		/// records them), newest first, of those the filter's mask names: a user, a date range, each
		/// user's latest sync or the others, complete or not.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyorsSync", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public SurveyorSyncWire[] GetSurveyorsSync(SurveyorSyncFilterWire inFilter, out string outErrors)
		{
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			SurveyorSyncFilterWire filter = inFilter ?? new SurveyorSyncFilterWire();
			List<SurveyorSyncWire> syncs = new List<SurveyorSyncWire>();
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT s.UserID, s.SyncDate, s.Ticket, s.BlockCount, s.Completed, s.SyncData, " +
				"s.SyncID = (SELECT MAX(l.SyncID) FROM SurveyorSyncs l WHERE l.UserID = s.UserID AND l.OrgID = s.OrgID) AS Latest " +
				"FROM SurveyorSyncs s WHERE s.OrgID = @org ORDER BY s.SyncID DESC", "@org", account.OrgID)).Rows)
			{
				SurveyorSyncWire sync = new SurveyorSyncWire();
				sync.UserID = (string)row["UserID"];
				sync.OrgID = account.OrgID;
				sync.SyncDate = new DateTime((long)row["SyncDate"]);
				sync.Ticket = (string)row["Ticket"];
				sync.BlockCount = Convert.ToInt32(row["BlockCount"]);
				sync.Completed = Convert.ToInt64(row["Completed"]) == 1;
				sync.SyncData = (string)row["SyncData"];
				if (((filter.Mask & eSurveySyncFilterMask.SSF_UserID_Mask) == 0 || string.Equals(sync.UserID, filter.UserID, StringComparison.OrdinalIgnoreCase))
					&& ((filter.Mask & eSurveySyncFilterMask.SSF_DateRange_Mask) == 0 || (sync.SyncDate >= filter.RangeStart && (filter.RangeEnd == DateTime.MinValue || sync.SyncDate <= filter.RangeEnd)))
					&& ((filter.Mask & eSurveySyncFilterMask.SSF_LatestSync_Mask) == 0 || (Convert.ToInt64(row["Latest"]) == 1) == filter.LatestSync)
					&& ((filter.Mask & eSurveySyncFilterMask.SSF_Completed_Mask) == 0 || sync.Completed == filter.Completed))
					syncs.Add(sync);
			}
			return syncs.ToArray();
		}

		#endregion

		#region Formatted results

		/// <summary>
		/// Results formatted by a server-side data formatter: the stand-in holds no formatters, so it
		/// refuses the request (outErrorString tells why) and formats nothing.
		/// </summary>
		private void NoFormatter(Guid inFormattor, int inFormattorVersion, out int outLineCount, out int outResultCount, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString)
		{
			outLineCount = 0;
			outResultCount = 0;
			outFirstResult = DateTime.MaxValue;
			outLastResult = DateTime.MinValue;
			outErrorString = Auth() == null ? AuthInfoHeaderValue.ErrorMessage : string.Format("The server holds no data formatter {0} (version {1}).", inFormattor, inFormattorVersion);
			Fail(outErrorString);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetFormattedResults", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetFormattedResults(ResultFilterWire inFilter, Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, out int outLineCount, out int outResultCount, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString)
		{
			NoFormatter(inFormattor, inFormattorVersion, out outLineCount, out outResultCount, out outFirstResult, out outLastResult, out outErrorString);
			return null;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetFormattedResultsFile", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		[return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
		public byte[] GetFormattedResultsFile(ResultFilterWire inFilter, Guid inFormattor, int inFormattorVersion, string[] inFormattorParams, out int outLineCount, out int outResultCount, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString)
		{
			NoFormatter(inFormattor, inFormattorVersion, out outLineCount, out outResultCount, out outFirstResult, out outLastResult, out outErrorString);
			return null;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetBatchFormattedResults", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetBatchFormattedResults(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, out int outLineCount, out int outResultCount, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString)
		{
			NoFormatter(inFormattor, inFormattorVersion, out outLineCount, out outResultCount, out outFirstResult, out outLastResult, out outErrorString);
			return null;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetBatchFormattedFile", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		[return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
		public byte[] GetBatchFormattedFile(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, Guid inFormattor, int inFormattorVersion, bool inReturnEmptyTables, string[] inFormattorParams, out int outLineCount, out int outResultCount, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString)
		{
			NoFormatter(inFormattor, inFormattorVersion, out outLineCount, out outResultCount, out outFirstResult, out outLastResult, out outErrorString);
			return null;
		}

		#endregion
	}
}
