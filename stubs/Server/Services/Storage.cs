// Stand-in for the remote server: what the DBMain service stores and returns (folders, surveys
// and uploaded results of an organisation) over the tables of ServerStore. The DataSets it
// returns carry the table and column names that the clients read (eTableNames, eColumnNames, and
// the "SurveyIndex" table of the survey index parser).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
		/// deleted state (SurveyVers) and result count (SurveyInst); null when there is none.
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
				table.Rows.Add(inSurveyID, 0, CountResults(connection, inSurveyID.ToString()));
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
		/// which replaces the client's ID in every table that has a SubjectID column. Returns the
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
					DataTable subjects = inResults.Tables[kSubjectsTable];
					int[] newIDs = new int[subjects.Rows.Count];
					Dictionary<string, int> map = new Dictionary<string, int>();
					for (int i = 0; i < subjects.Rows.Count; i++)
					{
						ServerStore.Execute(connection,
							"INSERT INTO Results (SurveyID, OrgID, UploadID, TimeAdded) VALUES (@id, @org, @upload, @now)",
							"@id", inSurveyID.ToString(), "@org", inAccount.OrgID, "@upload", upload, "@now", DateTime.Now.Ticks);
						newIDs[i] = (int)ServerStore.LastID(connection);
						map[Convert.ToString(subjects.Rows[i][kSubjectIDColumn])] = newIDs[i];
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
			return ServerStore.Run(connection =>
			{
				if (FindSurvey(connection, inAccount, inSurveyID) == null)
					return null;
				DataSet all = new DataSet("Results");
				foreach (DataRow upload in ServerStore.Query(connection,
					"SELECT Data FROM Uploads WHERE SurveyID = @id ORDER BY UploadID", "@id", inSurveyID.ToString()).Rows)
					all.Merge(ReadDataSet((string)upload["Data"]), false, MissingSchemaAction.Add);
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
			});
		}

		#endregion

		/// <summary>The bytes an organisation's surveys and results take in the storage.</summary>
		public static long GetStoredBytes(Account inAccount)
		{
			return ServerStore.Run(connection =>
				Convert.ToInt64(ServerStore.Scalar(connection,
					"SELECT IFNULL(SUM(LENGTH(InfoXml) + IFNULL(LENGTH(SurveyXml), 0)), 0) FROM Surveys WHERE OrgID = @org", "@org", inAccount.OrgID))
				+ Convert.ToInt64(ServerStore.Scalar(connection,
					"SELECT IFNULL(SUM(LENGTH(Data)), 0) FROM Uploads WHERE SurveyID IN (SELECT SurveyID FROM Surveys WHERE OrgID = @org)", "@org", inAccount.OrgID)));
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
