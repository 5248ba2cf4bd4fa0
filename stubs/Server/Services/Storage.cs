// Stand-in for the remote server: what the DBMain service stores and returns (folders, items,
// surveys, their instances and uploaded results of an organisation) over the tables of
// ServerStore. The DataSets it returns carry the table and column names that the clients read
// (eTableNames, eColumnNames, and the "SurveyIndex" table of the survey index parser).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using Mono.Data.Sqlite;
using SurveyToGo.WebServices.Services.DBMain;

namespace STGServer.Services
{
	public static class Storage
	{
		public const int RootFolderID = -1;
		private const string kSurveysTable = "Surveys";
		private const string kSurveyIndexTable = "SurveyIndex";
		private const string kSubjectsTable = "Subjects";
		private const string kSubjectIDColumn = "SubjectID";
		private const string kAnswersTable = "SubjectAnswers";
		private const string kSurveyorsTable = "Surveyors";
		private const string kScoresTable = "SubjectScores";
		private const string kXmlHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
		/// <summary>The columns of a survey's "Surveys" row that hold its user logic.</summary>
		private static readonly string[] kUserLogicColumns = { "ULClassName", "ULSource", "ULAssembly", "ULAssemblyData" };

		#region Folders

		public static bool FolderExists(SqliteConnection inConnection, Account inAccount, int inFolderID)
		{
			return inFolderID == RootFolderID || ServerStore.Scalar(inConnection,
				"SELECT FolderID FROM Folders WHERE FolderID = @id AND OrgID = @org", "@id", inFolderID, "@org", inAccount.OrgID) != null;
		}

		/// <returns>the new folder's ID, or -1 when the parent is no folder of the account's organisation.</returns>
		public static int CreateFolder(Account inAccount, string inName, string inDesc, int inParentID)
		{
			return ServerStore.Run(connection =>
			{
				if (!FolderExists(connection, inAccount, inParentID))
					return -1;
				ServerStore.Execute(connection, "INSERT INTO Folders (OrgID, ParentID, Name, Description) VALUES (@org, @parent, @name, @desc)",
					"@org", inAccount.OrgID, "@parent", inParentID, "@name", inName ?? string.Empty, "@desc", inDesc ?? string.Empty);
				return (int)ServerStore.LastID(connection);
			});
		}

		/// <summary>
		/// The sub-folders (FolderInfo), the items (FolderContent), the surveys (SurveyIndex) and
		/// their result counts (SubmitCount) of a folder; null when it is no folder of the account's
		/// organisation.
		/// </summary>
		public static DataSet GetFolderContents(Account inAccount, int inFolderID)
		{
			return ServerStore.Run(connection =>
			{
				if (!FolderExists(connection, inAccount, inFolderID))
					return null;
				DataSet contents = new DataSet("FolderContents");

				DataTable folders = contents.Tables.Add(eTableNames.FolderInfo.ToString());
				folders.Columns.Add(eColumnNames.FolderId.ToString(), typeof(int));
				folders.Columns.Add(eColumnNames.FolderName.ToString(), typeof(string));
				folders.Columns.Add(eColumnNames.FolderDescription.ToString(), typeof(string));
				foreach (DataRow row in ServerStore.Query(connection,
					"SELECT FolderID, Name, Description FROM Folders WHERE OrgID = @org AND ParentID = @parent ORDER BY FolderID",
					"@org", inAccount.OrgID, "@parent", inFolderID).Rows)
					folders.Rows.Add(Convert.ToInt32(row["FolderID"]), row["Name"], row["Description"]);

				DataTable items = contents.Tables.Add(eTableNames.FolderContent.ToString());
				items.Columns.Add(eColumnNames.FolderId.ToString(), typeof(int));
				items.Columns.Add(eColumnNames.ItemGuid.ToString(), typeof(Guid));
				items.Columns.Add(eColumnNames.ItemType.ToString(), typeof(int));
				items.Columns.Add(eColumnNames.ExternalType.ToString(), typeof(int));
				items.Columns.Add(eColumnNames.ExternalSystem.ToString(), typeof(int));
				foreach (DataRow row in ServerStore.Query(connection,
					"SELECT ItemID, ItemType, ExternalType, ExternalSystem FROM Items WHERE OrgID = @org AND FolderID = @folder ORDER BY ItemID",
					"@org", inAccount.OrgID, "@folder", inFolderID).Rows)
					items.Rows.Add(inFolderID, new Guid((string)row["ItemID"]), Convert.ToInt32(row["ItemType"]), Convert.ToInt32(row["ExternalType"]), Convert.ToInt32(row["ExternalSystem"]));

				DataTable surveys = ServerStore.Query(connection,
					"SELECT * FROM Surveys WHERE OrgID = @org AND FolderID = @folder ORDER BY TimeCreated",
					"@org", inAccount.OrgID, "@folder", inFolderID);
				AddSurveyIndex(connection, contents, surveys);

				DataTable counts = contents.Tables.Add(eTableNames.SubmitCount.ToString());
				counts.Columns.Add(eColumnNames.SurveyGuid.ToString(), typeof(Guid));
				counts.Columns.Add(eColumnNames.DeletedSurvey.ToString(), typeof(int));
				counts.Columns.Add(eColumnNames.ResultsCount.ToString(), typeof(int));
				foreach (DataRow row in surveys.Rows)
					counts.Rows.Add(new Guid((string)row["SurveyID"]), Convert.ToInt32(row["Deleted"]), CountResults(connection, (string)row["SurveyID"]));
				return contents;
			});
		}

		#endregion

		#region Surveys

		/// <summary>
		/// The SurveyIndex table: each survey's "Surveys" row as the client sent it, with the
		/// server's data and result count over it.
		/// </summary>
		private static void AddSurveyIndex(SqliteConnection inConnection, DataSet ioTarget, DataTable inSurveys)
		{
			DataTable index = null;
			foreach (DataRow survey in inSurveys.Rows)
			{
				DataTable row = ReadDataSet((string)survey["InfoXml"]).Tables[kSurveysTable].Copy();
				row.TableName = kSurveyIndexTable;
				ApplyServerData(row, survey);
				SetColumn(row, "ResultsCount", typeof(int), CountResults(inConnection, (string)survey["SurveyID"]));
				if (index == null)
					index = row;
				else
					index.Merge(row, false, MissingSchemaAction.Add);
			}
			if (index == null)
				index = new DataTable(kSurveyIndexTable);
			ioTarget.Tables.Add(index);
		}

		private static void ApplyServerData(DataTable ioSurveys, DataRow inSurvey)
		{
			SetColumn(ioSurveys, "Deleted", typeof(int), Convert.ToInt32(inSurvey["Deleted"]));
			SetColumn(ioSurveys, "Version", typeof(int), Convert.ToInt32(inSurvey["Version"]));
			SetColumn(ioSurveys, "STGVersion", typeof(string), inSurvey["STGVersion"]);
			SetColumn(ioSurveys, "TimeCreated", typeof(DateTime), new DateTime((long)inSurvey["TimeCreated"]));
			SetColumn(ioSurveys, "TimeModified", typeof(DateTime), new DateTime((long)inSurvey["TimeModified"]));
			SetColumn(ioSurveys, "TimeSealed", typeof(DateTime), new DateTime((long)inSurvey["TimeSealed"]));
			SetColumn(ioSurveys, "Sealed", typeof(bool), (long)inSurvey["Sealed"] != 0);
			SetColumn(ioSurveys, "Mode", typeof(byte), Convert.ToByte(inSurvey["Mode"]));
		}

		/// <summary>Sets a column in every row, converted to the column's own type; a missing column is added with inType.</summary>
		private static void SetColumn(DataTable ioTable, string inColumn, Type inType, object inValue)
		{
			if (!ioTable.Columns.Contains(inColumn))
				ioTable.Columns.Add(inColumn, inType);
			Type type = ioTable.Columns[inColumn].DataType;
			foreach (DataRow row in ioTable.Rows)
				row[inColumn] = Convert.ChangeType(inValue, type);
		}

		private static DataRow FindSurvey(SqliteConnection inConnection, Account inAccount, Guid inSurveyID)
		{
			DataTable rows = ServerStore.Query(inConnection,
				"SELECT * FROM Surveys WHERE SurveyID = @id AND OrgID = @org AND Deleted = 0", "@id", inSurveyID.ToString(), "@org", inAccount.OrgID);
			return rows.Rows.Count == 1 ? rows.Rows[0] : null;
		}

		private static SurveyServerDataWire ServerData(DataRow inSurvey)
		{
			SurveyServerDataWire data = new SurveyServerDataWire();
			data.STGVersion = (string)inSurvey["STGVersion"];
			data.Version = Convert.ToInt32(inSurvey["Version"]);
			data.TimeCreated = new DateTime((long)inSurvey["TimeCreated"]);
			data.TimeModified = new DateTime((long)inSurvey["TimeModified"]);
			data.TimeSealed = new DateTime((long)inSurvey["TimeSealed"]);
			data.Sealed = (long)inSurvey["Sealed"] != 0;
			data.Mode = Convert.ToByte(inSurvey["Mode"]);
			return data;
		}

		/// <summary>
		/// Stores a new survey (the "Surveys" row of inNewSurvey) in a folder of the account's
		/// organisation; false when the folder is not one, the survey ID is taken or no row came.
		/// </summary>
		public static bool AddSurvey(Account inAccount, int inFolderID, Guid inSurveyID, DataSet inNewSurvey, out SurveyServerDataWire outServerData)
		{
			outServerData = null;
			if (inNewSurvey == null || !inNewSurvey.Tables.Contains(kSurveysTable) || inNewSurvey.Tables[kSurveysTable].Rows.Count != 1)
				return false;
			string info = WriteDataSet(SurveyRow(inNewSurvey));
			SurveyServerDataWire data = null;
			bool added = ServerStore.Run(connection =>
			{
				if (!FolderExists(connection, inAccount, inFolderID)
					|| ServerStore.Scalar(connection, "SELECT SurveyID FROM Surveys WHERE SurveyID = @id AND Deleted = 0", "@id", inSurveyID.ToString()) != null)
					return false;
				long now = DateTime.Now.Ticks;
				ServerStore.Execute(connection,
					"INSERT INTO Surveys (SurveyID, Deleted, OrgID, FolderID, Version, STGVersion, TimeCreated, TimeModified, TimeSealed, Sealed, Mode, InfoXml) " +
					"VALUES (@id, 0, @org, @folder, 1, @stg, @now, @now, @never, 0, @mode, @info)",
					"@id", inSurveyID.ToString(), "@org", inAccount.OrgID, "@folder", inFolderID, "@stg", SignIn.SuiteVersion,
					"@now", now, "@never", DateTime.MinValue.Ticks, "@mode", ModeOf(inNewSurvey), "@info", info);
				data = ServerData(FindSurvey(connection, inAccount, inSurveyID));
				return true;
			});
			outServerData = data;
			return added;
		}

		/// <summary>
		/// Stores a survey's whole content (the XML form of a "Surveys" DataSet); its "Surveys" row
		/// becomes the survey's index row, and the version goes up by one.
		/// </summary>
		public static bool SetSurveyDataFromXml(Account inAccount, Guid inSurveyID, string inXml, out SurveyServerDataWire outServerData, out string outError)
		{
			outServerData = null;
			outError = string.Empty;
			DataSet content;
			try
			{
				content = ReadDataSet(inXml);
			}
			catch (Exception e)
			{
				outError = "The survey XML can't be read: " + e.Message;
				return false;
			}
			if (!content.Tables.Contains(kSurveysTable) || content.Tables[kSurveysTable].Rows.Count != 1)
			{
				outError = "The survey XML holds no survey.";
				return false;
			}
			SurveyServerDataWire data = null;
			string error = string.Empty;
			bool stored = ServerStore.Run(connection =>
			{
				DataRow survey = FindSurvey(connection, inAccount, inSurveyID);
				if (survey == null)
				{
					error = "No such survey.";
					return false;
				}
				ServerStore.Execute(connection,
					"UPDATE Surveys SET Version = Version + 1, STGVersion = @stg, TimeModified = @now, Mode = @mode, InfoXml = @info " +
					"WHERE SurveyID = @id AND Deleted = 0",
					"@stg", SignIn.SuiteVersion, "@now", DateTime.Now.Ticks, "@mode", ModeOf(content),
					"@info", WriteDataSet(SurveyRow(content)), "@id", inSurveyID.ToString());
				survey = FindSurvey(connection, inAccount, inSurveyID);
				ApplyServerData(content.Tables[kSurveysTable], survey);
				ServerStore.Execute(connection, "UPDATE Surveys SET SurveyXml = @xml WHERE SurveyID = @id AND Deleted = 0",
					"@xml", WriteDataSet(content), "@id", inSurveyID.ToString());
				data = ServerData(survey);
				return true;
			});
			outServerData = data;
			outError = error;
			return stored;
		}

		/// <summary>
		/// A survey's content as last stored, or, before its content was ever stored, its
		/// "Surveys" row alone; without inWithUserLogic, less the survey's user logic columns.
		/// Null when it is no survey of the account's organisation.
		/// </summary>
		public static string GetSurveyXml(Account inAccount, Guid inSurveyID, bool inWithUserLogic)
		{
			return ServerStore.Run(connection =>
			{
				DataRow survey = FindSurvey(connection, inAccount, inSurveyID);
				if (survey == null)
					return null;
				if (survey["SurveyXml"] is string && inWithUserLogic)
					return (string)survey["SurveyXml"];
				DataSet content;
				if (survey["SurveyXml"] is string)
					content = ReadDataSet((string)survey["SurveyXml"]);
				else
				{
					content = ReadDataSet((string)survey["InfoXml"]);
					ApplyServerData(content.Tables[kSurveysTable], survey);
				}
				if (!inWithUserLogic)
					foreach (string column in kUserLogicColumns)
						if (content.Tables[kSurveysTable].Columns.Contains(column))
							content.Tables[kSurveysTable].Columns.Remove(column);
				return WriteDataSet(content);
			});
		}

		/// <summary>
		/// One survey's index row: the SurveyIndex table, and the SurveyInfo table with its ID,
		/// stored version (SurveyVers) and result count (SurveyInst); null when there is none.
		/// </summary>
		public static DataSet GetSurveyInfoRow(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection =>
			{
				DataTable surveys = ServerStore.Query(connection,
					"SELECT * FROM Surveys WHERE SurveyID = @id AND OrgID = @org AND Deleted = 0", "@id", inSurveyID.ToString(), "@org", inAccount.OrgID);
				if (surveys.Rows.Count == 0)
					return null;
				DataSet info = new DataSet("SurveyInfoRow");
				AddSurveyIndex(connection, info, surveys);
				DataTable table = info.Tables.Add(eTableNames.SurveyInfo.ToString());
				table.Columns.Add(eColumnNames.SurveyID.ToString(), typeof(Guid));
				table.Columns.Add(eColumnNames.SurveyVers.ToString(), typeof(int));
				table.Columns.Add(eColumnNames.SurveyInst.ToString(), typeof(int));
				table.Rows.Add(inSurveyID, Convert.ToInt32(surveys.Rows[0]["Version"]), CountResults(connection, inSurveyID.ToString()));
				return info;
			});
		}

		private static int ModeOf(DataSet inSurvey)
		{
			DataTable surveys = inSurvey.Tables[kSurveysTable];
			return surveys.Columns.Contains("Mode") && !(surveys.Rows[0]["Mode"] is DBNull) ? Convert.ToInt32(surveys.Rows[0]["Mode"]) : 0;
		}

		/// <summary>The "Surveys" table alone, in a DataSet of its own.</summary>
		private static DataSet SurveyRow(DataSet inSurvey)
		{
			DataSet row = new DataSet(inSurvey.DataSetName);
			row.Tables.Add(inSurvey.Tables[kSurveysTable].Copy());
			return row;
		}

		#endregion

		#region Results

		private static int CountResults(SqliteConnection inConnection, string inSurveyID)
		{
			return Convert.ToInt32(ServerStore.Scalar(inConnection,
				"SELECT COUNT(*) FROM Results WHERE SurveyID = @id AND Deleted = 0", "@id", inSurveyID));
		}

		public static bool SurveyExists(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection => FindSurvey(connection, inAccount, inSurveyID) != null);
		}

		/// <summary>The number of results (subjects) of a survey; -1 when it is no survey of the account's organisation.</summary>
		public static int GetResultsCount(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection =>
				FindSurvey(connection, inAccount, inSurveyID) == null ? -1 : CountResults(connection, inSurveyID.ToString()));
		}

		/// <summary>
		/// Stores uploaded results: each row of the Subjects table gets a new server subject ID,
		/// which replaces the client's ID in every table that has a SubjectID column, and the upload
		/// time (UploadTime); a result collected for a task (its TaskID) completes that task. Returns the
		/// new IDs in the order of the Subjects rows; empty when nothing was stored.
		/// </summary>
		public static int[] AddResults(Account inAccount, Guid inSurveyID, DataSet inResults, out string outError)
		{
			outError = string.Empty;
			if (inResults == null || !inResults.Tables.Contains(kSubjectsTable) || !inResults.Tables[kSubjectsTable].Columns.Contains(kSubjectIDColumn))
			{
				outError = "No Subjects table was sent.";
				return new int[0];
			}
			string error = string.Empty;
			int[] ids = ServerStore.Run(connection =>
			{
				if (FindSurvey(connection, inAccount, inSurveyID) == null)
				{
					error = "No such survey.";
					return new int[0];
				}
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					ServerStore.Execute(connection, "INSERT INTO Uploads (SurveyID, Data) VALUES (@id, '')", "@id", inSurveyID.ToString());
					long upload = ServerStore.LastID(connection);
					DateTime now = DateTime.Now;
					DataTable subjects = inResults.Tables[kSubjectsTable];
					int[] newIDs = new int[subjects.Rows.Count];
					Dictionary<string, int> map = new Dictionary<string, int>();
					for (int i = 0; i < subjects.Rows.Count; i++)
					{
						ServerStore.Execute(connection,
							"INSERT INTO Results (SurveyID, OrgID, UploadID, TimeAdded) VALUES (@id, @org, @upload, @now)",
							"@id", inSurveyID.ToString(), "@org", inAccount.OrgID, "@upload", upload, "@now", now.Ticks);
						newIDs[i] = (int)ServerStore.LastID(connection);
						map[Convert.ToString(subjects.Rows[i][kSubjectIDColumn])] = newIDs[i];
						// A result collected for a task completes the task and becomes its subject (of the result's survey).
						int task;
						if (subjects.Columns.Contains("TaskID") && int.TryParse(Convert.ToString(subjects.Rows[i]["TaskID"]), out task) && task > 0)
							ServerStore.Execute(connection, "UPDATE Tasks SET SubjectID = @subject, SurveyID = @survey, Status = @completed, CompleteDate = @now, RecordUpdateDate = @utc WHERE TaskID = @task AND OrgID = @org",
								"@subject", newIDs[i], "@survey", inSurveyID.ToString(), "@completed", (int)SurveyToGo.Logic.eTaskStatus.Completed, "@now", now.Ticks, "@utc", DateTime.UtcNow.Ticks, "@task", task, "@org", inAccount.OrgID);
					}
					DataSet stored = inResults.Copy();
					foreach (DataTable table in stored.Tables)
					{
						if (!table.Columns.Contains(kSubjectIDColumn))
							continue;
						DataColumn column = table.Columns[kSubjectIDColumn];
						column.ReadOnly = false;
						foreach (DataRow row in table.Rows)
						{
							int newID;
							if (map.TryGetValue(Convert.ToString(row[column]), out newID))
								row[column] = Convert.ChangeType(newID, column.DataType);
						}
					}
					SetColumn(stored.Tables[kSubjectsTable], "UploadTime", typeof(DateTime), now);
					stored.AcceptChanges();
					ServerStore.Execute(connection, "UPDATE Uploads SET Data = @data WHERE UploadID = @upload", "@data", WriteDataSet(stored), "@upload", upload);
					transaction.Commit();
					return newIDs;
				}
			});
			outError = error;
			return ids;
		}

		/// <summary>All stored results of a survey in one DataSet (deleted ones left out); null when it is no survey of the account's organisation.</summary>
		public static DataSet GetResultData(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection => ResultData(connection, inAccount, inSurveyID));
		}

		private static DataSet ResultData(SqliteConnection connection, Account inAccount, Guid inSurveyID)
		{
			if (FindSurvey(connection, inAccount, inSurveyID) == null)
				return null;
			DataSet all = new DataSet("Results");
			foreach (DataRow upload in ServerStore.Query(connection,
				"SELECT Data FROM Uploads WHERE SurveyID = @id ORDER BY UploadID", "@id", inSurveyID.ToString()).Rows)
			{
				DataSet data = ReadDataSet((string)upload["Data"]);
				// The clients send some columns under other types (QAScore: decimal from the field client, double from the others): they are taken in the type merged first.
				foreach (DataTable table in data.Tables)
					foreach (DataColumn column in new List<DataColumn>(System.Linq.Enumerable.Cast<DataColumn>(table.Columns)))
					{
						DataColumn merged = all.Tables.Contains(table.TableName) ? all.Tables[table.TableName].Columns[column.ColumnName] : null;
						if (merged == null || merged.DataType == column.DataType)
							continue;
						DataColumn typed = table.Columns.Add(column.ColumnName + "_", merged.DataType);
						foreach (DataRow row in table.Rows)
							row[typed] = row[column];
						table.Columns.Remove(column);
						typed.ColumnName = merged.ColumnName;
					}
				all.Merge(data, false, MissingSchemaAction.Add);
			}
			HashSet<string> live = new HashSet<string>();
			foreach (DataRow row in ServerStore.Query(connection,
				"SELECT SubjectID FROM Results WHERE SurveyID = @id AND Deleted = 0", "@id", inSurveyID.ToString()).Rows)
				live.Add(Convert.ToString(row["SubjectID"]));
			foreach (DataTable table in all.Tables)
			{
				if (!table.Columns.Contains(kSubjectIDColumn))
					continue;
				foreach (DataRow row in table.Select())
					if (!live.Contains(Convert.ToString(row[kSubjectIDColumn])))
						table.Rows.Remove(row);
			}
			all.AcceptChanges();
			return all;
		}

		#endregion

		#region Folders, items and surveys of the storing service

		/// <summary>The item type (eFolderItemType.Survey) and external system (eExternalSystems.SurveyToGo) a survey has as a folder item.</summary>
		private const int kSurveyItemType = 0;
		private const int kSurveyToGoSystem = 0;

		public static bool SetFolderName(Account inAccount, int inFolderID, string inName)
		{
			return ServerStore.Run(connection => ServerStore.Execute(connection,
				"UPDATE Folders SET Name = @name WHERE FolderID = @id AND OrgID = @org", "@name", inName ?? string.Empty, "@id", inFolderID, "@org", inAccount.OrgID) == 1);
		}

		public static bool SetFolderDesc(Account inAccount, int inFolderID, string inDescription)
		{
			return ServerStore.Run(connection => ServerStore.Execute(connection,
				"UPDATE Folders SET Description = @desc WHERE FolderID = @id AND OrgID = @org", "@desc", inDescription ?? string.Empty, "@id", inFolderID, "@org", inAccount.OrgID) == 1);
		}

		/// <summary>A folder and all the folders below it.</summary>
		private static List<int> FolderTree(SqliteConnection inConnection, Account inAccount, int inFolderID)
		{
			List<int> tree = new List<int>();
			tree.Add(inFolderID);
			for (int i = 0; i < tree.Count; i++)
				foreach (DataRow row in ServerStore.Query(inConnection, "SELECT FolderID FROM Folders WHERE ParentID = @parent AND OrgID = @org",
					"@parent", tree[i], "@org", inAccount.OrgID).Rows)
					tree.Add(Convert.ToInt32(row["FolderID"]));
			return tree;
		}

		/// <summary>Moves a folder under another; not the root, and not into itself or a folder below it.</summary>
		public static string MoveFolder(Account inAccount, int inFolderID, int inDestFolderID)
		{
			return ServerStore.Run(connection =>
			{
				if (inFolderID == RootFolderID || !FolderExists(connection, inAccount, inFolderID) || !FolderExists(connection, inAccount, inDestFolderID))
					return "No such folder.";
				if (FolderTree(connection, inAccount, inFolderID).Contains(inDestFolderID))
					return "A folder can't be moved into itself or a folder below it.";
				ServerStore.Execute(connection, "UPDATE Folders SET ParentID = @parent WHERE FolderID = @id", "@parent", inDestFolderID, "@id", inFolderID);
				return null;
			});
		}

		/// <summary>Deletes an empty folder (no sub-folders, surveys, deleted ones too, or items).</summary>
		public static string DeleteFolder(Account inAccount, int inFolderID)
		{
			return ServerStore.Run(connection =>
			{
				if (inFolderID == RootFolderID || !FolderExists(connection, inAccount, inFolderID))
					return "No such folder.";
				if (ServerStore.Scalar(connection, "SELECT FolderID FROM Folders WHERE ParentID = @id AND OrgID = @org", "@id", inFolderID, "@org", inAccount.OrgID) != null
					|| ServerStore.Scalar(connection, "SELECT SurveyID FROM Surveys WHERE FolderID = @id AND OrgID = @org", "@id", inFolderID, "@org", inAccount.OrgID) != null
					|| ServerStore.Scalar(connection, "SELECT ItemID FROM Items WHERE FolderID = @id AND OrgID = @org", "@id", inFolderID, "@org", inAccount.OrgID) != null)
					return "The folder is not empty.";
				ServerStore.Execute(connection, "DELETE FROM Folders WHERE FolderID = @id", "@id", inFolderID);
				return null;
			});
		}

		/// <summary>The (not deleted) surveys of a folder and of the folders below it; null when it is no folder of the account's organisation.</summary>
		public static Guid[] GetAllSurveysFolder(Account inAccount, int inFolderID)
		{
			return ServerStore.Run(connection =>
			{
				if (!FolderExists(connection, inAccount, inFolderID))
					return null;
				List<Guid> ids = new List<Guid>();
				foreach (int folder in FolderTree(connection, inAccount, inFolderID))
					foreach (DataRow row in ServerStore.Query(connection, "SELECT SurveyID FROM Surveys WHERE FolderID = @folder AND OrgID = @org AND Deleted = 0 ORDER BY TimeCreated",
						"@folder", folder, "@org", inAccount.OrgID).Rows)
						ids.Add(new Guid((string)row["SurveyID"]));
				return ids.ToArray();
			});
		}

		/// <summary>The folder items of the organisation: its items, and its (not deleted) surveys as items of type survey.</summary>
		private static List<FolderItemWire> AllItems(SqliteConnection inConnection, Account inAccount)
		{
			List<FolderItemWire> items = new List<FolderItemWire>();
			foreach (DataRow row in ServerStore.Query(inConnection, "SELECT * FROM Items WHERE OrgID = @org ORDER BY FolderID, ItemID", "@org", inAccount.OrgID).Rows)
				items.Add(Item(inAccount, Convert.ToInt32(row["FolderID"]), (string)row["ItemID"], Convert.ToInt32(row["ItemType"]), Convert.ToInt32(row["ExternalType"]), Convert.ToInt32(row["ExternalSystem"])));
			foreach (DataRow row in ServerStore.Query(inConnection, "SELECT SurveyID, FolderID FROM Surveys WHERE OrgID = @org AND Deleted = 0 ORDER BY FolderID, TimeCreated", "@org", inAccount.OrgID).Rows)
				items.Add(Item(inAccount, Convert.ToInt32(row["FolderID"]), (string)row["SurveyID"], kSurveyItemType, 0, kSurveyToGoSystem));
			return items;
		}

		private static FolderItemWire Item(Account inAccount, int inFolderID, string inItemID, int inType, int inExternalType, int inSystem)
		{
			FolderItemWire item = new FolderItemWire();
			item.FolderID = inFolderID;
			item.ItemID = new Guid(inItemID);
			item.ItemType = inType;
			item.ExternalType = inExternalType;
			item.ExternalSystem = inSystem;
			item.OrgID = inAccount.OrgID;
			return item;
		}

		public static FolderItemWire GetItem(Account inAccount, Guid inItemID)
		{
			return ServerStore.Run(connection => AllItems(connection, inAccount).Find(item => item.ItemID == inItemID));
		}

		/// <summary>Adds an item to a folder of the account's organisation; the ID must be new.</summary>
		public static string AddItem(Account inAccount, FolderItemWire inItem)
		{
			return ServerStore.Run(connection =>
			{
				if (inItem == null || !FolderExists(connection, inAccount, inItem.FolderID))
					return "No such folder.";
				if (AllItems(connection, inAccount).Exists(item => item.ItemID == inItem.ItemID)
					|| ServerStore.Scalar(connection, "SELECT ItemID FROM Items WHERE ItemID = @id", "@id", inItem.ItemID.ToString()) != null)
					return "The item exists.";
				ServerStore.Execute(connection,
					"INSERT INTO Items (ItemID, OrgID, FolderID, ItemType, ExternalType, ExternalSystem) VALUES (@id, @org, @folder, @type, @exttype, @system)",
					"@id", inItem.ItemID.ToString(), "@org", inAccount.OrgID, "@folder", inItem.FolderID, "@type", inItem.ItemType,
					"@exttype", inItem.ExternalType, "@system", inItem.ExternalSystem);
				return null;
			});
		}

		public static bool DeleteItem(Account inAccount, FolderItemWire inItem)
		{
			return inItem != null && ServerStore.Run(connection => ServerStore.Execute(connection,
				"DELETE FROM Items WHERE ItemID = @id AND FolderID = @folder AND OrgID = @org",
				"@id", inItem.ItemID.ToString(), "@folder", inItem.FolderID, "@org", inAccount.OrgID) == 1);
		}

		/// <summary>Moves an item, or a survey, to another folder of the account's organisation.</summary>
		public static string MoveItem(Account inAccount, Guid inItemID, int inDestFolderID)
		{
			return ServerStore.Run(connection =>
			{
				if (!FolderExists(connection, inAccount, inDestFolderID))
					return "No such folder.";
				if (ServerStore.Execute(connection, "UPDATE Items SET FolderID = @folder WHERE ItemID = @id AND OrgID = @org",
						"@folder", inDestFolderID, "@id", inItemID.ToString(), "@org", inAccount.OrgID) == 1
					|| ServerStore.Execute(connection, "UPDATE Surveys SET FolderID = @folder WHERE SurveyID = @id AND OrgID = @org AND Deleted = 0",
						"@folder", inDestFolderID, "@id", inItemID.ToString(), "@org", inAccount.OrgID) == 1)
					return null;
				return "No such item.";
			});
		}

		/// <summary>The folder items that pass a filter (null: all), as the FolderItems table.</summary>
		public static DataSet FindItems(Account inAccount, FolderItemsFilterWire inFilter)
		{
			return ServerStore.Run(connection =>
			{
				DataSet found = new DataSet("FolderItems");
				DataTable table = found.Tables.Add(eTableNames.FolderItems.ToString());
				table.Columns.Add(eColumnNames.FolderID.ToString(), typeof(int));
				table.Columns.Add(eColumnNames.ItemID.ToString(), typeof(Guid));
				table.Columns.Add(eColumnNames.ItemType.ToString(), typeof(int));
				table.Columns.Add(eColumnNames.ExternalType.ToString(), typeof(int));
				table.Columns.Add(eColumnNames.ExternalSys.ToString(), typeof(int));
				table.Columns.Add(eColumnNames.OrgID.ToString(), typeof(string));
				eFolderItemFilterMask mask = inFilter == null ? 0 : inFilter.Mask;
				foreach (FolderItemWire item in AllItems(connection, inAccount))
				{
					if (((mask & eFolderItemFilterMask.mFolderID) != 0 && item.FolderID != inFilter.FolderID)
						|| ((mask & eFolderItemFilterMask.mTypes) != 0 && Array.IndexOf(inFilter.ItemTypes ?? new int[0], item.ItemType) < 0)
						|| ((mask & eFolderItemFilterMask.mExternalSystem) != 0 && item.ExternalSystem != inFilter.ExternalSystem)
						|| ((mask & eFolderItemFilterMask.mExternalTypes) != 0 && Array.IndexOf(inFilter.ExternalTypes ?? new int[0], item.ExternalType) < 0))
						continue;
					table.Rows.Add(item.FolderID, item.ItemID, item.ItemType, item.ExternalType, item.ExternalSystem, item.OrgID);
				}
				return found;
			});
		}

		/// <summary>The value of a column of a survey's "Surveys" row as the client sent it; null when it has none.</summary>
		private static object InfoValue(DataTable inInfo, string inColumn)
		{
			return inInfo.Columns.Contains(inColumn) && inInfo.Rows.Count == 1 && !(inInfo.Rows[0][inColumn] is DBNull) ? inInfo.Rows[0][inColumn] : null;
		}

		private static bool PassesSurveyFilter(DataRow inSurvey, SurveyFilterWire inFilter)
		{
			if (inFilter == null)
				return true;
			eSurveyFilterMask mask = inFilter.Mask;
			DataTable info = ReadDataSet((string)inSurvey["InfoXml"]).Tables[kSurveysTable];
			string clientData = Convert.ToString(InfoValue(info, "ClientData"));
			uint flags = Convert.ToUInt32(InfoValue(info, "Flags") ?? 0u);
			object system = InfoValue(info, "ExternalSystem");
			object locationStore = InfoValue(info, "LocationStoreID");
			return ((mask & eSurveyFilterMask.Name) == 0 || string.Equals(Convert.ToString(InfoValue(info, "SurveyName")), inFilter.Name, StringComparison.OrdinalIgnoreCase))
				&& ((mask & eSurveyFilterMask.ClientData) == 0 || clientData == inFilter.ClientData)
				&& ((mask & eSurveyFilterMask.ClientDatas) == 0 || Array.IndexOf(inFilter.ClientDatas ?? new string[0], clientData) >= 0)
				&& ((mask & eSurveyFilterMask.Flags) == 0 || (flags & inFilter.Flags) == inFilter.Flags)
				&& ((mask & eSurveyFilterMask.NotFlags) == 0 || (flags & inFilter.NotFlags) == 0)
				&& ((mask & eSurveyFilterMask.ExternalSystem) == 0 || Convert.ToInt32(system ?? kSurveyToGoSystem) == inFilter.ExternalSystem)
				&& ((mask & eSurveyFilterMask.SurveyIDs) == 0 || Array.IndexOf(inFilter.SurveyIDs ?? new Guid[0], new Guid((string)inSurvey["SurveyID"])) >= 0)
				&& ((mask & eSurveyFilterMask.FolderIDs) == 0 || Array.IndexOf(inFilter.FolderIDs ?? new int[0], Convert.ToInt32(inSurvey["FolderID"])) >= 0)
				&& ((mask & eSurveyFilterMask.LocationStoreID) == 0 || (locationStore != null && Convert.ToInt32(locationStore) == inFilter.LocationStoreID))
				&& ((mask & eSurveyFilterMask.Modes) == 0 || Array.IndexOf(inFilter.Modes ?? new int[0], Convert.ToInt32(inSurvey["Mode"])) >= 0);
		}

		/// <summary>The (not deleted) surveys of the account's organisation that pass a filter (null: all).</summary>
		private static DataTable FindSurveyRows(SqliteConnection inConnection, Account inAccount, SurveyFilterWire inFilter)
		{
			DataTable surveys = ServerStore.Query(inConnection, "SELECT * FROM Surveys WHERE OrgID = @org AND Deleted = 0 ORDER BY TimeCreated", "@org", inAccount.OrgID);
			foreach (DataRow survey in surveys.Select())
				if (!PassesSurveyFilter(survey, inFilter))
					surveys.Rows.Remove(survey);
			return surveys;
		}

		/// <summary>
		/// The surveys that pass a filter: their index rows (SurveyIndex), and the SurveyInfo table
		/// with each one's ID, stored version (SurveyVers) and result count (SurveyInst).
		/// </summary>
		public static DataSet FindSurveys(Account inAccount, SurveyFilterWire inFilter)
		{
			return ServerStore.Run(connection =>
			{
				DataTable surveys = FindSurveyRows(connection, inAccount, inFilter);
				DataSet found = new DataSet("Surveys");
				AddSurveyIndex(connection, found, surveys);
				DataTable table = found.Tables.Add(eTableNames.SurveyInfo.ToString());
				table.Columns.Add(eColumnNames.SurveyID.ToString(), typeof(Guid));
				table.Columns.Add(eColumnNames.SurveyVers.ToString(), typeof(int));
				table.Columns.Add(eColumnNames.SurveyInst.ToString(), typeof(int));
				foreach (DataRow survey in surveys.Rows)
					table.Rows.Add(new Guid((string)survey["SurveyID"]), Convert.ToInt32(survey["Version"]), CountResults(connection, (string)survey["SurveyID"]));
				return found;
			});
		}

		/// <summary>
		/// Deletes a survey: marked deleted (it can be restored; an earlier deleted copy of it goes),
		/// or, inPermanently, with its instances and results.
		/// </summary>
		public static bool DeleteSurvey(Account inAccount, Guid inSurveyID, bool inPermanently)
		{
			return ServerStore.Run(connection =>
			{
				string id = inSurveyID.ToString();
				if (ServerStore.Scalar(connection, "SELECT SurveyID FROM Surveys WHERE SurveyID = @id AND OrgID = @org", "@id", id, "@org", inAccount.OrgID) == null)
					return false;
				if (inPermanently)
				{
					ServerStore.Execute(connection, "DELETE FROM Surveys WHERE SurveyID = @id", "@id", id);
					ServerStore.Execute(connection, "DELETE FROM Instances WHERE SurveyID = @id", "@id", id);
					ServerStore.Execute(connection, "DELETE FROM Results WHERE SurveyID = @id", "@id", id);
					ServerStore.Execute(connection, "DELETE FROM Uploads WHERE SurveyID = @id", "@id", id);
					return true;
				}
				if (FindSurvey(connection, inAccount, inSurveyID) == null)
					return false;
				ServerStore.Execute(connection, "DELETE FROM Surveys WHERE SurveyID = @id AND Deleted = 1", "@id", id);
				ServerStore.Execute(connection, "UPDATE Surveys SET Deleted = 1 WHERE SurveyID = @id AND Deleted = 0", "@id", id);
				return true;
			});
		}

		/// <summary>Brings back a survey marked deleted, unless a survey with its ID is in use again.</summary>
		public static bool RestoreSurvey(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection => FindSurvey(connection, inAccount, inSurveyID) == null
				&& ServerStore.Execute(connection, "UPDATE Surveys SET Deleted = 0 WHERE SurveyID = @id AND OrgID = @org AND Deleted = 1",
					"@id", inSurveyID.ToString(), "@org", inAccount.OrgID) == 1);
		}

		/// <summary>Sets a survey's mode (eSurveyMode), in its row and in its stored content.</summary>
		public static bool SetSurveyMode(Account inAccount, Guid inSurveyID, byte inMode, out SurveyServerDataWire outServerData)
		{
			SurveyServerDataWire data = null;
			bool set = ServerStore.Run(connection =>
			{
				if (FindSurvey(connection, inAccount, inSurveyID) == null)
					return false;
				ServerStore.Execute(connection, "UPDATE Surveys SET Mode = @mode, TimeModified = @now WHERE SurveyID = @id AND Deleted = 0",
					"@mode", inMode, "@now", DateTime.Now.Ticks, "@id", inSurveyID.ToString());
				DataRow survey = FindSurvey(connection, inAccount, inSurveyID);
				if (survey["SurveyXml"] is string)
				{
					DataSet content = ReadDataSet((string)survey["SurveyXml"]);
					ApplyServerData(content.Tables[kSurveysTable], survey);
					ServerStore.Execute(connection, "UPDATE Surveys SET SurveyXml = @xml WHERE SurveyID = @id AND Deleted = 0",
						"@xml", WriteDataSet(content), "@id", inSurveyID.ToString());
				}
				data = ServerData(survey);
				return true;
			});
			outServerData = data;
			return set;
		}

		/// <summary>A survey's content with another ID (in every SurveyID column) and, when inName is given, another name.</summary>
		private static string CopyContent(string inXml, Guid inFromID, Guid inToID, string inName)
		{
			DataSet content = ReadDataSet(inXml);
			foreach (DataTable table in content.Tables)
				if (table.Columns.Contains("SurveyID"))
				{
					DataColumn column = table.Columns["SurveyID"];
					column.ReadOnly = false;
					foreach (DataRow row in table.Rows)
						if (string.Equals(Convert.ToString(row[column]), inFromID.ToString(), StringComparison.OrdinalIgnoreCase))
							row[column] = Convert.ChangeType(column.DataType == typeof(Guid) ? (object)inToID : inToID.ToString(), column.DataType);
				}
			if (inName != null && content.Tables.Contains(kSurveysTable) && content.Tables[kSurveysTable].Columns.Contains("SurveyName"))
				foreach (DataRow row in content.Tables[kSurveysTable].Rows)
					row["SurveyName"] = inName;
			content.AcceptChanges();
			return WriteDataSet(content);
		}

		/// <summary>
		/// Stores a copy of a survey (its content, not its instances or results) under a new ID and
		/// name in a folder of the account's organisation.
		/// </summary>
		public static string SaveSurveyAs(Account inAccount, Guid inOrigSurveyID, Guid inCopySurveyID, string inNewName, int inFolderID)
		{
			return ServerStore.Run(connection =>
			{
				DataRow survey = FindSurvey(connection, inAccount, inOrigSurveyID);
				if (survey == null)
					return "No such survey.";
				if (!FolderExists(connection, inAccount, inFolderID))
					return "No such folder.";
				if (ServerStore.Scalar(connection, "SELECT SurveyID FROM Surveys WHERE SurveyID = @id", "@id", inCopySurveyID.ToString()) != null)
					return "A survey with the copy's ID exists.";
				string info = CopyContent((string)survey["InfoXml"], inOrigSurveyID, inCopySurveyID, inNewName);
				string content = survey["SurveyXml"] is string ? CopyContent((string)survey["SurveyXml"], inOrigSurveyID, inCopySurveyID, inNewName) : null;
				long now = DateTime.Now.Ticks;
				ServerStore.Execute(connection,
					"INSERT INTO Surveys (SurveyID, Deleted, OrgID, FolderID, Version, STGVersion, TimeCreated, TimeModified, TimeSealed, Sealed, Mode, InfoXml, SurveyXml) " +
					"VALUES (@id, 0, @org, @folder, 1, @stg, @now, @now, @never, 0, @mode, @info, @xml)",
					"@id", inCopySurveyID.ToString(), "@org", inAccount.OrgID, "@folder", inFolderID, "@stg", SignIn.SuiteVersion,
					"@now", now, "@never", DateTime.MinValue.Ticks, "@mode", Convert.ToInt32(survey["Mode"]), "@info", info, "@xml", content);
				return null;
			});
		}

		#endregion

		#region Instances

		private const string kInstancesTable = "Instances";
		private const string kInstanceIDColumn = "InstanceID";

		private static DataRow FindInstance(SqliteConnection inConnection, Account inAccount, decimal inInstanceID)
		{
			DataTable rows = ServerStore.Query(inConnection, "SELECT i.* FROM Instances i JOIN Surveys s ON s.SurveyID = i.SurveyID AND s.Deleted = 0 " +
				"WHERE i.InstanceID = @id AND i.OrgID = @org", "@id", (long)inInstanceID, "@org", inAccount.OrgID);
			return rows.Rows.Count == 1 ? rows.Rows[0] : null;
		}

		/// <summary>
		/// Stores an instance of a survey (the first row of the Instances table of inInstance): a new
		/// one when its InstanceID is -1 or unknown, which gets the server's ID. Returns the ID, -1
		/// when nothing was stored.
		/// </summary>
		private const string kNotifyInfosTable = "NotifyInfos";

		public static decimal SetInstance(Account inAccount, Guid inSurveyID, DataSet inInstance)
		{
			if (inInstance == null || !inInstance.Tables.Contains(kInstancesTable) || inInstance.Tables[kInstancesTable].Rows.Count == 0
				|| !inInstance.Tables[kInstancesTable].Columns.Contains(kInstanceIDColumn))
				return -1;
			return ServerStore.Run(connection =>
			{
				if (FindSurvey(connection, inAccount, inSurveyID) == null)
					return -1m;
				DataTable table = inInstance.Tables[kInstancesTable];
				decimal id = Convert.ToDecimal(table.Rows[0][kInstanceIDColumn]);
				DataRow stored = id == -1 ? null : FindInstance(connection, inAccount, id);
				if (stored != null && (string)stored["SurveyID"] != inSurveyID.ToString())
					return -1m;
				if (stored == null)
				{
					ServerStore.Execute(connection, "INSERT INTO Instances (SurveyID, OrgID, Data) VALUES (@survey, @org, '')",
						"@survey", inSurveyID.ToString(), "@org", inAccount.OrgID);
					id = ServerStore.LastID(connection);
				}
				DataSet data = new DataSet(inInstance.DataSetName);
				data.Tables.Add(table.Clone());
				data.Tables[0].ImportRow(table.Rows[0]);
				DataRow row = data.Tables[0].Rows[0];
				row[kInstanceIDColumn] = Convert.ChangeType(id, table.Columns[kInstanceIDColumn].DataType);
				if (table.Columns.Contains("SurveyID"))
					row["SurveyID"] = Convert.ChangeType(table.Columns["SurveyID"].DataType == typeof(Guid) ? (object)inSurveyID : inSurveyID.ToString(), table.Columns["SurveyID"].DataType);
				// The instance's notification mails (NotifyInfos) come with it, or stay as stored.
				DataSet kept = (stored == null) ? null : ReadDataSet((string)stored["Data"]);
				if (inInstance.Tables.Contains(kNotifyInfosTable))
					data.Tables.Add(inInstance.Tables[kNotifyInfosTable].Copy());
				else if (kept != null && kept.Tables.Contains(kNotifyInfosTable))
					data.Tables.Add(kept.Tables[kNotifyInfosTable].Copy());
				data.AcceptChanges();
				ServerStore.Execute(connection, "UPDATE Instances SET Data = @data WHERE InstanceID = @id", "@data", WriteDataSet(data), "@id", (long)id);
				return id;
			});
		}

		public static DataSet GetInstance(Account inAccount, decimal inInstanceID)
		{
			return ServerStore.Run(connection =>
			{
				DataRow instance = FindInstance(connection, inAccount, inInstanceID);
				return instance == null ? null : ReadDataSet((string)instance["Data"]);
			});
		}

		/// <summary>All the instances of a survey in one Instances table; null when it is no survey of the account's organisation.</summary>
		public static DataSet GetInstanceHeaders(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection =>
			{
				if (FindSurvey(connection, inAccount, inSurveyID) == null)
					return null;
				DataSet headers = new DataSet("Instances");
				foreach (DataRow instance in ServerStore.Query(connection, "SELECT Data FROM Instances WHERE SurveyID = @id ORDER BY InstanceID", "@id", inSurveyID.ToString()).Rows)
					headers.Merge(ReadDataSet((string)instance["Data"]), false, MissingSchemaAction.Add);
				return headers;
			});
		}

		/// <summary>Sets an instance's Active, Deployment and Sealed columns.</summary>
		public static bool SetInstanceAttribs(Account inAccount, decimal inInstanceID, InstanceAttribs inAttribs)
		{
			return inAttribs != null && ServerStore.Run(connection =>
			{
				DataRow instance = FindInstance(connection, inAccount, inInstanceID);
				if (instance == null)
					return false;
				DataSet data = ReadDataSet((string)instance["Data"]);
				DataTable table = data.Tables[kInstancesTable];
				SetColumn(table, "Active", typeof(bool), inAttribs.Active);
				SetColumn(table, "Deployment", typeof(uint), inAttribs.Deployment);
				SetColumn(table, "Sealed", typeof(bool), inAttribs.Sealed);
				data.AcceptChanges();
				ServerStore.Execute(connection, "UPDATE Instances SET Data = @data WHERE InstanceID = @id", "@data", WriteDataSet(data), "@id", (long)inInstanceID);
				return true;
			});
		}

		public static bool DeleteInstance(Account inAccount, Guid inSurveyID, decimal inInstanceID)
		{
			return ServerStore.Run(connection => ServerStore.Execute(connection, "DELETE FROM Instances WHERE InstanceID = @id AND SurveyID = @survey AND OrgID = @org",
				"@id", (long)inInstanceID, "@survey", inSurveyID.ToString(), "@org", inAccount.OrgID) == 1);
		}

		/// <summary>The survey of an instance; Guid.Empty when there is none.</summary>
		public static Guid GetSurveyIdByInstanceID(Account inAccount, decimal inInstanceID)
		{
			return ServerStore.Run(connection =>
			{
				DataRow instance = FindInstance(connection, inAccount, inInstanceID);
				return instance == null ? Guid.Empty : new Guid((string)instance["SurveyID"]);
			});
		}

		#endregion

		#region Result status and filters

		/// <summary>Deletes a survey's results: marked deleted (RestoreResults brings them back) or, inPermanently, for good.</summary>
		public static bool DeleteResults(Account inAccount, Guid inSurveyID, bool inPermanently)
		{
			return ServerStore.Run(connection =>
			{
				if (FindSurvey(connection, inAccount, inSurveyID) == null)
					return false;
				if (inPermanently)
					ServerStore.Execute(connection, "DELETE FROM Results WHERE SurveyID = @id", "@id", inSurveyID.ToString());
				else
					ServerStore.Execute(connection, "UPDATE Results SET Deleted = 1 WHERE SurveyID = @id", "@id", inSurveyID.ToString());
				return true;
			});
		}

		public static bool RestoreResults(Account inAccount, Guid inSurveyID)
		{
			return ServerStore.Run(connection =>
			{
				if (FindSurvey(connection, inAccount, inSurveyID) == null)
					return false;
				ServerStore.Execute(connection, "UPDATE Results SET Deleted = 0 WHERE SurveyID = @id", "@id", inSurveyID.ToString());
				return true;
			});
		}

		private static bool On(eResultFilterMask inMask, eResultFilterMask inBit)
		{
			return (inMask & inBit) != 0;
		}

		/// <summary>True when the row has the column with a value whose text is one of inValues (case aside).</summary>
		private static bool In(DataRow inRow, string inColumn, System.Collections.IEnumerable inValues)
		{
			if (inValues == null || !inRow.Table.Columns.Contains(inColumn) || inRow[inColumn] is DBNull)
				return false;
			string value = Convert.ToString(inRow[inColumn], System.Globalization.CultureInfo.InvariantCulture);
			foreach (object one in inValues)
				if (string.Equals(value, Convert.ToString(one, System.Globalization.CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

		private static string Text(DataRow inRow, string inColumn)
		{
			return inRow.Table.Columns.Contains(inColumn) ? Convert.ToString(inRow[inColumn]) : string.Empty;
		}

		private static bool Flag(DataRow inRow, string inColumn)
		{
			return inRow.Table.Columns.Contains(inColumn) && !(inRow[inColumn] is DBNull) && Convert.ToBoolean(inRow[inColumn]);
		}

		private static bool Between(DataRow inRow, string inColumn, DateTime inStart, DateTime inEnd)
		{
			return inRow.Table.Columns.Contains(inColumn) && inRow[inColumn] is DateTime && (DateTime)inRow[inColumn] >= inStart && (DateTime)inRow[inColumn] <= inEnd;
		}

		/// <summary>
		/// True when a Subjects row passes the filter: each criterion whose mask bit is set must hold.
		/// Criteria over data the server doesn't hold (groups, location fields, QA responsibility) let every row pass.
		/// </summary>
		private static bool Passes(DataRow inSubject, ResultFilterWire inFilter, DateTime inUploaded, DataTable inAnswers)
		{
			eResultFilterMask m = inFilter.Mask;
			bool passes = (!On(m, eResultFilterMask.SubjectIDs) || In(inSubject, kSubjectIDColumn, inFilter.SubjectIDs))
				&& (!On(m, eResultFilterMask.ParentSubjectIDs) || In(inSubject, "ParentSubjectID", inFilter.ParentSubjectIDs))
				&& (!On(m, eResultFilterMask.SubjectData) || In(inSubject, "SubjectData", inFilter.SubjectData))
				&& ((inFilter.Mask2 & eResultFilterMask2.NotSubjectData) == 0 || !In(inSubject, "SubjectData", inFilter.NotSubjectData))
				&& (!On(m, eResultFilterMask.SubjectStatus) || In(inSubject, "Status", inFilter.SubjectStatus))
				&& (!On(m, eResultFilterMask.Surveyor) || In(inSubject, "SurveyorID", new object[] { inFilter.SurveyorID }))
				&& (!On(m, eResultFilterMask.UsersIDs) || In(inSubject, "SurveyorID", inFilter.UsersIDs))
				&& (!On(m, eResultFilterMask.UserUnique) || In(inSubject, "UserUnique", new object[] { inFilter.UserUnique }))
				&& (!On(m, eResultFilterMask.SubjStoreID) || In(inSubject, "SubjStoreID", new object[] { inFilter.SubjStoreID }))
				&& (!On(m, eResultFilterMask.SubSubjStoreID) || In(inSubject, "SubSubjStoreID", new object[] { inFilter.SubSubjStoreID }))
				&& (!On(m, eResultFilterMask.ExtRefNum) || In(inSubject, "ExtRefNum", inFilter.ExtRefNums))
				&& ((inFilter.Mask2 & eResultFilterMask2.HasExtRefNumber) == 0 || (Text(inSubject, "ExtRefNum").Length > 0) == inFilter.HasExtRefNum)
				&& (!On(m, eResultFilterMask.RoundIDs) || In(inSubject, "RoundID", inFilter.RoundIDs))
				&& (!On(m, eResultFilterMask.LocationStoreID) || In(inSubject, "LocationStoreID", new object[] { inFilter.LocationStoreID }))
				&& (!On(m, eResultFilterMask.LocationIDs) || In(inSubject, "LocationID", inFilter.LocationIDs))
				&& (!On(m, eResultFilterMask.UploadDateRange) || (inUploaded >= inFilter.UploadDateStart && inUploaded <= inFilter.UploadDateEnd))
				&& (!On(m, eResultFilterMask.SubmitDateRange) || Between(inSubject, "SubmitTime", inFilter.SubmitDateStart, inFilter.SubmitDateEnd))
				&& (!On(m, eResultFilterMask.ReviewDateRange) || Between(inSubject, "ReviewTime", inFilter.ReviewDateStart, inFilter.ReviewDateEnd))
				&& (!On(m, eResultFilterMask.Visit) || Between(inSubject, "VisitStart", inFilter.VisitStartStart, inFilter.VisitStartEnd))
				&& (!On(m, eResultFilterMask.VisitEnd) || Between(inSubject, "VisitEnd", inFilter.VisitEndStart, inFilter.VisitEndEnd))
				&& (!On(m, eResultFilterMask.TestMode) || Flag(inSubject, "Test") == inFilter.TestMode)
				&& (!On(m, eResultFilterMask.IsCompleted) || Flag(inSubject, "Completed") == inFilter.IsCompleted)
				&& (!On(m, eResultFilterMask.IsFiltered) || (Convert.ToInt32(inSubject["FilteredOut"]) >= 0) == inFilter.IsFiltered)
				&& (!On(m, eResultFilterMask.WithNotCompleted) || inFilter.WithNotCompleted || Flag(inSubject, "Completed"))
				&& (!On(m, eResultFilterMask.WithFiltered) || inFilter.WithFiltered || Convert.ToInt32(inSubject["FilteredOut"]) < 0)
				&& (!On(m, eResultFilterMask.WithSurveyorComments) || !inFilter.WithSurveyorComments || Text(inSubject, "SurveyorComment").Length > 0)
				&& (!On(m, eResultFilterMask.WithReviewerComments) || !inFilter.WithReviewerComments || Text(inSubject, "ReviewerComment").Length > 0)
				&& (!On(m, eResultFilterMask.HasQAScore) || (Text(inSubject, "QAScore").Length > 0) == inFilter.HasQAScore);
			if (passes && On(m, eResultFilterMask.QuestionValues) && inFilter.AnswerFilters != null)
				foreach (AnswerFilterWire answer in inFilter.AnswerFilters)
					passes &= inAnswers != null && Array.Exists(inAnswers.Select(), row =>
						In(row, kSubjectIDColumn, new object[] { inSubject[kSubjectIDColumn] }) && In(row, "QuestionID", new object[] { answer.QuestionID }) && In(row, "Data", new object[] { answer.Data }));
			return passes;
		}

		/// <summary>
		/// The live results of a survey that pass a filter: the Subjects rows that pass and the rows
		/// of every other table that belong to them (answers only of the QuestionFilters questions,
		/// when set); inNoResults leaves the Subjects and Surveyors tables alone. Null when it is no
		/// survey of the account's organisation.
		/// </summary>
		private static DataSet FilteredResults(SqliteConnection inConnection, Account inAccount, Guid inSurveyID, ResultFilterWire inFilter, bool inNoResults)
		{
			DataSet results = ResultData(inConnection, inAccount, inSurveyID);
			if (results == null)
				return null;
			Dictionary<string, DateTime> uploaded = new Dictionary<string, DateTime>();
			foreach (DataRow row in ServerStore.Query(inConnection, "SELECT SubjectID, TimeAdded FROM Results WHERE SurveyID = @id", "@id", inSurveyID.ToString()).Rows)
				uploaded[Convert.ToString(row["SubjectID"])] = new DateTime((long)row["TimeAdded"]);
			HashSet<string> kept = new HashSet<string>();
			DataTable subjects = results.Tables[kSubjectsTable];
			if (subjects != null)
				foreach (DataRow subject in subjects.Select())
				{
					string id = Convert.ToString(subject[kSubjectIDColumn]);
					if (inFilter == null || Passes(subject, inFilter, uploaded.ContainsKey(id) ? uploaded[id] : DateTime.MinValue, results.Tables[kAnswersTable]))
						kept.Add(id);
					else
						subjects.Rows.Remove(subject);
				}
			foreach (DataTable table in new List<DataTable>(System.Linq.Enumerable.Cast<DataTable>(results.Tables)))
			{
				if (table == subjects || table.TableName == kSurveyorsTable)
					continue;
				if (inNoResults)
				{
					results.Tables.Remove(table);
					continue;
				}
				if (!table.Columns.Contains(kSubjectIDColumn))
					continue;
				bool answers = table.TableName == kAnswersTable && inFilter != null && On(inFilter.Mask, eResultFilterMask.QuestionFilters) && inFilter.QuestionFilters != null;
				foreach (DataRow row in table.Select())
					if (!kept.Contains(Convert.ToString(row[kSubjectIDColumn])) || (answers && !In(row, "QuestionID", inFilter.QuestionFilters)))
						table.Rows.Remove(row);
			}
			results.AcceptChanges();
			return results;
		}

		/// <summary>The results of the filter's survey that pass it; null when it is no survey of the account's organisation.</summary>
		public static DataSet FindResults(Account inAccount, ResultFilterWire inFilter, bool inNoResults)
		{
			return inFilter == null ? null : ServerStore.Run(connection => FilteredResults(connection, inAccount, inFilter.SurveyID, inFilter, inNoResults));
		}

		/// <summary>The IDs of the results that pass a result filter (null: all), of the surveys that pass a survey filter (null: all).</summary>
		public static int[] GetSubjectDataIDs(Account inAccount, SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter)
		{
			return ServerStore.Run(connection =>
			{
				List<int> ids = new List<int>();
				foreach (DataRow survey in FindSurveyRows(connection, inAccount, inSurveyFilter).Rows)
				{
					DataTable subjects = FilteredResults(connection, inAccount, new Guid((string)survey["SurveyID"]), inResultFilter, true).Tables[kSubjectsTable];
					if (subjects != null)
						foreach (DataRow subject in subjects.Rows)
							ids.Add(Convert.ToInt32(subject[kSubjectIDColumn]));
				}
				ids.Sort();
				return ids.ToArray();
			});
		}

		/// <summary>
		/// The element names of the answer and score fields that the export's reader (003
		/// XmlDataProvider) takes by name; the other fields keep their column names.
		/// </summary>
		private static readonly Dictionary<string, string> kAnswerFieldNames = new Dictionary<string, string>
		{
			{ "Data", "A_0" }, { "QuestionID", "A_1" }, { "SubjectID", "A_2" }, { "AdditionalText", "A_3" }, { "AnswerComment", "A_4" },
			{ "ScaleID", "A_5" }, { "IterationID", "A_6" }, { "IsNullAnswer", "A_7" }, { "TopicScaleID", "A_8" }
		};
		private static readonly Dictionary<string, string> kScoreFieldNames = new Dictionary<string, string>
		{
			{ "Score", "S_0" }, { "ScoreID", "S_1" }, { "ChapterID", "S_2" }
		};

		/// <summary>
		/// Writes the rows of a table as the client reads them back (SurveyObjectCollection.
		/// LoadFromNestedXmlReader, which takes the fields by position): an inCollection element
		/// holding one inItem element per row, each column an element in the table's column order
		/// (that of the suite's class that saved the rows), the value as the suite's XmlUtils writes it.
		/// A column named in inNames is written under that name.
		/// </summary>
		private static void WriteRows(XmlWriter inWriter, string inCollection, string inItem, DataRow[] inRows, Action<DataRow> inNested, Dictionary<string, string> inNames = null)
		{
			if (inCollection != null)
				inWriter.WriteStartElement(inCollection);
			foreach (DataRow row in inRows)
			{
				inWriter.WriteStartElement(inItem);
				foreach (DataColumn column in row.Table.Columns)
					inWriter.WriteElementString(inNames != null && inNames.ContainsKey(column.ColumnName) ? inNames[column.ColumnName] : column.ColumnName, SurveyToGo.Logic.XmlUtils.GetObjectStringValue(row[column] is DBNull ? null : row[column], column.DataType));
				if (inNested != null)
					inNested(row);
				inWriter.WriteEndElement();
			}
			if (inCollection != null)
				inWriter.WriteEndElement();
		}

		/// <summary>The rows of a table that belong to a subject (none when there is no such table).</summary>
		private static DataRow[] RowsOf(DataSet inResults, string inTable, object inSubjectID)
		{
			if (!inResults.Tables.Contains(inTable) || !inResults.Tables[inTable].Columns.Contains(kSubjectIDColumn))
				return new DataRow[0];
			return Array.FindAll(inResults.Tables[inTable].Select(), row => Equals(row[kSubjectIDColumn], inSubjectID));
		}

		/// <summary>Each Subject with its surveyor's name, answers and scores nested, as the suite's Subject reads them.</summary>
		private static void WriteSubjects(XmlWriter inWriter, DataSet inResults)
		{
			if (inResults.Tables.Contains(kSubjectsTable))
				WriteRows(inWriter, null, "Subject", inResults.Tables[kSubjectsTable].Select(), subject =>
				{
					DataRow surveyor = inResults.Tables.Contains(kSurveyorsTable) && subject.Table.Columns.Contains("SurveyorID") ? Array.Find(inResults.Tables[kSurveyorsTable].Select(),
						row => Convert.ToString(row["SurveyorID"]) == Convert.ToString(subject["SurveyorID"])) : null;
					if (surveyor != null)
						inWriter.WriteElementString("__SurveyorName", Convert.ToString(surveyor["SurveyorName"]));
					WriteRows(inWriter, "Answers", "Answer", RowsOf(inResults, kAnswersTable, subject[kSubjectIDColumn]), null, kAnswerFieldNames);
					WriteRows(inWriter, "Scores", "Score", RowsOf(inResults, kScoresTable, subject[kSubjectIDColumn]), null, kScoreFieldNames);
				});
		}

		private static XmlWriter FragmentWriter(StringBuilder inText)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			return XmlWriter.Create(inText, settings);
		}

		/// <summary>
		/// One block of a results document (Results: the Subjects, then the survey's Surveyors): the
		/// first block opens it, the last one closes it, so the blocks of one request add up to it.
		/// </summary>
		public static string FindResultsXML(Account inAccount, ResultFilterWire inFilter, bool inNoResults, bool inStartRequest, bool inEndRequest)
		{
			return inFilter == null ? null : ServerStore.Run(connection =>
			{
				// A filter of result IDs alone (the client API's GetSubjectByID) is of the results' survey.
				if (inFilter.SurveyID == Guid.Empty && inFilter.SubjectIDs != null && inFilter.SubjectIDs.Length > 0)
				{
					object survey = ServerStore.Scalar(connection, "SELECT SurveyID FROM Results WHERE SubjectID = @id AND OrgID = @org", "@id", inFilter.SubjectIDs[0], "@org", inAccount.OrgID);
					if (survey != null)
						inFilter.SurveyID = new Guid((string)survey);
				}
				DataSet results = FilteredResults(connection, inAccount, inFilter.SurveyID, inFilter, inNoResults);
				if (results == null)
					return null;
				StringBuilder text = new StringBuilder();
				if (inStartRequest)
					text.Append(kXmlHeader).Append("<Results><Subjects>");
				using (XmlWriter writer = FragmentWriter(text))
					WriteSubjects(writer, results);
				if (inEndRequest)
				{
					text.Append("</Subjects>");
					DataTable surveyors = ResultData(connection, inAccount, inFilter.SurveyID).Tables[kSurveyorsTable];
					using (XmlWriter writer = FragmentWriter(text))
						WriteRows(writer, kSurveyorsTable, "Surveyor", surveyors == null ? new DataRow[0] : surveyors.Select(), null);
					text.Append("</Results>");
				}
				return text.ToString();
			});
		}

		/// <summary>
		/// The given results of a survey as one export document; inQuestionIDs (null: all) picks the
		/// answers, inIgnoreNulls leaves out the null answers.
		/// </summary>
		public static string GetXmlResultsForExport(Account inAccount, Guid inSurveyID, int[] inSubjectIDs, bool inIgnoreNulls, int[] inQuestionIDs, out string outError)
		{
			outError = string.Empty;
			ResultFilterWire filter = new ResultFilterWire();
			filter.SurveyID = inSurveyID;
			filter.Mask = eResultFilterMask.SubjectIDs | (inQuestionIDs != null ? eResultFilterMask.QuestionFilters : eResultFilterMask.None);
			filter.SubjectIDs = inSubjectIDs ?? new int[0];
			filter.QuestionFilters = inQuestionIDs;
			string xml = ServerStore.Run(connection =>
			{
				DataSet results = FilteredResults(connection, inAccount, inSurveyID, filter, false);
				if (results == null)
					return null;
				if (inIgnoreNulls && results.Tables.Contains(kAnswersTable) && results.Tables[kAnswersTable].Columns.Contains("IsNullAnswer"))
				{
					foreach (DataRow answer in results.Tables[kAnswersTable].Select())
						if (Flag(answer, "IsNullAnswer"))
							results.Tables[kAnswersTable].Rows.Remove(answer);
					results.AcceptChanges();
				}
				StringBuilder text = new StringBuilder(kXmlHeader).Append("<Results><Subjects>");
				using (XmlWriter writer = FragmentWriter(text))
					WriteSubjects(writer, results);
				return text.Append("</Subjects></Results>").ToString();
			});
			if (xml == null)
				outError = "No such survey.";
			return xml;
		}

		#endregion

		/// <summary>The bytes an organisation's surveys and results take in the storage.</summary>
		public static long GetStoredBytes(string inOrgID)
		{
			return ServerStore.Run(connection =>
				Convert.ToInt64(ServerStore.Scalar(connection,
					"SELECT IFNULL(SUM(LENGTH(InfoXml) + IFNULL(LENGTH(SurveyXml), 0)), 0) FROM Surveys WHERE OrgID = @org", "@org", inOrgID))
				+ Convert.ToInt64(ServerStore.Scalar(connection,
					"SELECT IFNULL(SUM(LENGTH(Data)), 0) FROM Uploads WHERE SurveyID IN (SELECT SurveyID FROM Surveys WHERE OrgID = @org)", "@org", inOrgID)));
		}

		public static DataSet ReadDataSet(string inXml)
		{
			DataSet data = new DataSet();
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create(new StringReader(inXml), settings))
				data.ReadXml(reader, XmlReadMode.Auto);
			return data;
		}

		public static string WriteDataSet(DataSet inData)
		{
			StringWriter text = new StringWriter();
			inData.WriteXml(text, XmlWriteMode.WriteSchema);
			return text.ToString();
		}
	}
}
