// Stand-in for the remote server: the TaskMng service (WSTaskMng.asmx) that stores, finds and
// changes the tasks of an organisation, with the SOAP actions, namespaces, headers and wire types of
// the suite's proxy SurveyToGo.WebServices.Services.TaskMng.WSTaskMng, and only the web methods the
// suite calls. The "Tasks" tables it takes and returns are those of the suite's own task record
// (SurveyToGo.Logic.Tasks); every change of a task is kept in its history. Task batches are kept as
// the suite's batch record (SurveyToGo.Logic.TaskBatches), sent in a "TaskBatches" table through
// UpdateTasks and answered, with their task counts, by GetTaskBatchesInfo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.Logic;
using SurveyToGo.WebServices.Services.TaskMng;

namespace STGServer.Services
{
	[WebService(Namespace = WSTaskMng.Namespace)]
	[WebServiceBinding(Name = "WSTaskMngSoap", Namespace = WSTaskMng.Namespace)]
	public class WSTaskMng : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		private const int kCompleted = (int)eTaskStatus.Completed;

		public UserLoginInfoHeader UserLoginInfoHeaderValue;
		public AuthInfoHeader AuthInfoHeaderValue;

		/// <summary>Checks the caller's login header and answers it in the AuthInfoHeader; null when it fails.</summary>
		private Account Auth()
		{
			string error;
			UserLoginInfoHeader login = UserLoginInfoHeaderValue ?? new UserLoginInfoHeader();
			Account account = SignIn.Check(login.Organization, login.UserName, login.Password, out error);
			AuthInfoHeaderValue = new AuthInfoHeader();
			AuthInfoHeaderValue.NotLoggedin = account == null;
			AuthInfoHeaderValue.ErrorMessage = error;
			return account;
		}

		/// <summary>An empty "Tasks" table with the columns of the suite's task record.</summary>
		private static DataTable NewTasksTable()
		{
			DataSet tasks = new DataSet();
			new Tasks().SaveToDataSet(ref tasks);
			DataTable table = tasks.Tables[0];
			tasks.Tables.Remove(table);
			return table;
		}

		private static object ToStore(object inValue)
		{
			if (inValue is DateTime)
				return ((DateTime)inValue).Ticks;
			if (inValue is Guid)
				return inValue.ToString();
			return inValue == DBNull.Value ? null : inValue;
		}

		/// <summary>A stored value as the task record reads it (its fixed text columns never null).</summary>
		private static object FromStore(object inValue, Type inType)
		{
			if (inValue == null || inValue == DBNull.Value)
				return inType == typeof(string) ? (object)string.Empty : DBNull.Value;
			if (inType == typeof(DateTime))
				return new DateTime(Convert.ToInt64(inValue));
			if (inType == typeof(Guid))
				return new Guid((string)inValue);
			return Convert.ChangeType(inValue, inType);
		}

		/// <summary>The organisation's tasks that pass the filter's where clause, as a "Tasks" table.</summary>
		private static DataTable ReadTasks(SqliteConnection inConnection, string inWhere, List<object> inArgs)
		{
			DataTable tasks = NewTasksTable();
			foreach (DataRow stored in ServerStore.Query(inConnection, "SELECT * FROM Tasks WHERE " + inWhere + " ORDER BY TaskID", inArgs.ToArray()).Rows)
			{
				DataRow row = tasks.NewRow();
				foreach (DataColumn column in tasks.Columns)
					row[column] = FromStore(stored[column.ColumnName], column.DataType);
				tasks.Rows.Add(row);
			}
			tasks.AcceptChanges();
			return tasks;
		}

		/// <summary>Adds "column IN (values)" to a where clause, with the values as parameters.</summary>
		private static void In(StringBuilder ioWhere, List<object> ioArgs, string inColumn, IEnumerable inValues)
		{
			List<string> names = new List<string>();
			foreach (object value in inValues ?? new object[0])
			{
				string name = "@p" + ioArgs.Count / 2;
				ioArgs.Add(name);
				ioArgs.Add(ToStore(value));
				names.Add(name);
			}
			ioWhere.AppendFormat(" AND {0} IN ({1})", inColumn, string.Join(", ", names.ToArray()));
		}

		private static void Between(StringBuilder ioWhere, List<object> ioArgs, string inColumn, DateTime inStart, DateTime inEnd)
		{
			string name = "@p" + ioArgs.Count / 2;
			ioArgs.Add(name + "s");
			ioArgs.Add(inStart.Ticks);
			ioArgs.Add(name + "e");
			ioArgs.Add(inEnd.Ticks);
			ioWhere.AppendFormat(" AND {0} BETWEEN {1}s AND {1}e", inColumn, name);
		}

		/// <summary>The where clause of the caller's tasks that a filter (or none) selects.</summary>
		private static string Where(Account inAccount, TaskFilterWire inFilter, List<object> ioArgs)
		{
			StringBuilder where = new StringBuilder("OrgID = @org");
			ioArgs.Add("@org");
			ioArgs.Add(inAccount.OrgID);
			if (inFilter == null)
				return where.ToString();
			eTaskFilterMask mask = inFilter.Mask;
			if ((mask & eTaskFilterMask.Batch) != 0) In(where, ioArgs, "BatchID", inFilter.BatchIDs);
			if ((mask & eTaskFilterMask.Status) != 0) In(where, ioArgs, "Status", inFilter.Statuses);
			if ((mask & eTaskFilterMask.Type) != 0) In(where, ioArgs, "Type", inFilter.Types);
			if ((mask & eTaskFilterMask.User) != 0) In(where, ioArgs, "UserID", inFilter.Users);
			if ((mask & eTaskFilterMask.CompleteDate) != 0) Between(where, ioArgs, "CompleteDate", inFilter.CompleteDateStart, inFilter.CompleteDateEnd);
			if ((mask & eTaskFilterMask.DueDate) != 0) Between(where, ioArgs, "DueDate", inFilter.DueDateStart, inFilter.DueDateEnd);
			if ((mask & eTaskFilterMask.ID) != 0) In(where, ioArgs, "TaskID", inFilter.IDs);
			if ((mask & eTaskFilterMask.SubjectID) != 0) In(where, ioArgs, "SubjectID", inFilter.SubjectIDs);
			if ((mask & eTaskFilterMask.RoundID) != 0) In(where, ioArgs, "RoundID", inFilter.RoundIDs);
			if ((mask & eTaskFilterMask.LocationID) != 0) In(where, ioArgs, "LocationID", inFilter.LocationIDs);
			if ((mask & eTaskFilterMask.LocationStoreID) != 0) In(where, ioArgs, "LocationStoreID", inFilter.LocationStoreIDs);
			if ((mask & eTaskFilterMask.ExtRefNum) != 0) In(where, ioArgs, "ExtRefNum", inFilter.ExtRefNums);
			if ((mask & eTaskFilterMask.SurveyIDs) != 0) In(where, ioArgs, "SurveyID", inFilter.SurveyIDs);
			if ((mask & eTaskFilterMask.ExtRefIDs) != 0) In(where, ioArgs, "ExtRefID", inFilter.ExtRefIDs);
			return where.ToString();
		}

		/// <summary>The comment list of a task with one comment of the caller put first, as the task record keeps it.</summary>
		private static string AddComment(string inComments, Account inAccount, string inText)
		{
			if (string.IsNullOrEmpty(inText))
				return inComments;
			TaskCommentElemt comment = new TaskCommentElemt();
			comment.DateUTC = DateTime.UtcNow;
			comment.UserName = inAccount.UserName;
			comment.CommentText = inText;
			Task task = new Task();
			task.AddNewUserComment(comment);
			return task.AppendCommentText + inComments;
		}

		private static void AddHistory(SqliteConnection inConnection, Account inAccount, long inTaskID, string inComment)
		{
			ServerStore.Execute(inConnection, "INSERT INTO TaskHistory (TaskID, Date, UserName, Status, UserID, Comment) " +
				"SELECT TaskID, @date, @name, Status, COALESCE(UserID, ''), @comment FROM Tasks WHERE TaskID = @id",
				"@id", inTaskID, "@date", DateTime.UtcNow.Ticks, "@name", inAccount.UserName, "@comment", inComment ?? string.Empty);
		}

		private const string kBatchesTable = "CREATE TABLE IF NOT EXISTS TaskBatches (BatchID INTEGER PRIMARY KEY AUTOINCREMENT, OrgID TEXT NOT NULL, " +
			"Assigner TEXT, CreationDate INTEGER, Status INTEGER, Behavior INTEGER, Version INTEGER, Name TEXT, Description TEXT, UpdateDate INTEGER, " +
			"CompleteDate INTEGER, Flags INTEGER, ExtRefID TEXT, LocationStoreID INTEGER)";

		/// <summary>An empty "TaskBatches" table with the columns of the suite's batch record.</summary>
		private static DataTable NewBatchesTable()
		{
			DataSet batches = new DataSet();
			new TaskBatches().SaveToDataSet(batches, DataRowState.Added);
			DataTable table = batches.Tables[0];
			batches.Tables.Remove(table);
			return table;
		}

		/// <summary>
		/// The caller's batches that pass the where clause (on "b", the batch), as the batch record
		/// followed by its assigner's and status's names and the number of its tasks, in all and by status.
		/// </summary>
		private static DataTable ReadBatches(SqliteConnection inConnection, string inWhere, List<object> inArgs)
		{
			ServerStore.Execute(inConnection, kBatchesTable);
			DataTable batches = NewBatchesTable();
			batches.Columns.Add("AssignerName", typeof(string));
			batches.Columns.Add("StatusName", typeof(string));
			batches.Columns.Add("Total", typeof(int));
			StringBuilder counts = new StringBuilder("COUNT(t.TaskID) AS Total");
			foreach (eTaskStatus status in Enum.GetValues(typeof(eTaskStatus)))
			{
				batches.Columns.Add(status.ToString(), typeof(int));
				counts.AppendFormat(", COALESCE(SUM(CASE WHEN t.Status = {0} THEN 1 ELSE 0 END), 0) AS {1}", (int)status, status);
			}
			foreach (DataRow stored in ServerStore.Query(inConnection, "SELECT b.*, " + counts + " FROM TaskBatches b LEFT JOIN Tasks t ON t.BatchID = b.BatchID AND t.OrgID = b.OrgID " +
				"WHERE " + inWhere + " GROUP BY b.BatchID ORDER BY b.BatchID", inArgs.ToArray()).Rows)
			{
				DataRow row = batches.NewRow();
				foreach (DataColumn column in batches.Columns)
					if (stored.Table.Columns.Contains(column.ColumnName))
						row[column] = FromStore(stored[column.ColumnName], column.DataType);
				row["AssignerName"] = row["Assigner"];
				row["StatusName"] = ((eTaskBatchStatus)(int)row["Status"]).ToString();
				batches.Rows.Add(row);
			}
			batches.AcceptChanges();
			return batches;
		}

		/// <summary>
		/// Stores the batch records sent: one with no ID (below 1) is a new batch of the caller's
		/// organisation, any other replaces the caller's batch of that ID (its version counted up).
		/// Answers the batches as stored; null when one is no batch of the caller's organisation.
		/// </summary>
		private static DataTable StoreBatches(SqliteConnection inConnection, Account inAccount, DataTable inBatches)
		{
			ServerStore.Execute(inConnection, kBatchesTable);
			DataTable answer = null;
			using (SqliteTransaction transaction = inConnection.BeginTransaction())
			{
				foreach (DataRow row in inBatches.Rows)
				{
					if (row.RowState == DataRowState.Deleted)
						continue;
					long id = row["BatchID"] == DBNull.Value ? -1 : Convert.ToInt64(row["BatchID"]);
					List<object> args = new List<object> { "@org", inAccount.OrgID, "@now", DateTime.Now.Ticks };
					List<string> columns = new List<string>();
					foreach (string name in new[] { "Status", "Behavior", "Name", "Description", "CompleteDate", "Flags", "ExtRefID", "LocationStoreID" })
					{
						columns.Add(name);
						args.Add("@" + name);
						args.Add(row.Table.Columns.Contains(name) ? ToStore(row[name]) : null);
					}
					if (id > 0)
					{
						args.Add("@id");
						args.Add(id);
						if (ServerStore.Execute(inConnection, "UPDATE TaskBatches SET " + string.Join(", ", columns.ConvertAll(c => c + " = @" + c).ToArray()) +
							", UpdateDate = @now, Version = Version + 1 WHERE BatchID = @id AND OrgID = @org", args.ToArray()) == 0)
							return null;
					}
					else
					{
						args.AddRange(new object[] { "@assigner", row["Assigner"] is string && (string)row["Assigner"] != string.Empty ? row["Assigner"] : inAccount.UserName,
							"@created", row["CreationDate"] is DateTime ? ((DateTime)row["CreationDate"]).Ticks : DateTime.Now.Ticks });
						ServerStore.Execute(inConnection, "INSERT INTO TaskBatches (OrgID, Assigner, CreationDate, UpdateDate, Version, " + string.Join(", ", columns.ToArray()) +
							") VALUES (@org, @assigner, @created, @now, 1, " + string.Join(", ", columns.ConvertAll(c => "@" + c).ToArray()) + ")", args.ToArray());
						id = ServerStore.LastID(inConnection);
					}
					DataTable stored = ReadBatches(inConnection, "b.BatchID = @id", new List<object> { "@id", id });
					if (answer == null)
						answer = stored;
					else
						answer.Merge(stored);
				}
				transaction.Commit();
			}
			return answer ?? NewBatchesTable();
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetTasks", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetTasks(TaskFilterWire inFilter)
		{
			Account account = Auth();
			if (account == null)
				return null;
			List<object> args = new List<object>();
			string where = Where(account, inFilter, args);
			DataSet tasks = new DataSet();
			tasks.Tables.Add(ServerStore.Run(connection => AddProjects(connection, account, ReadTasks(connection, where, args))));
			return tasks;
		}

		/// <summary>
		/// Adds, after the task record's columns, the project of each task (the console gives a project's
		/// tasks the project's ID as their ExtRefNum) and its name from the SO server's projects, and the
		/// name of its batch.
		/// </summary>
		private static DataTable AddProjects(SqliteConnection inConnection, Account inAccount, DataTable ioTasks)
		{
			ioTasks.Columns.Add("ProjectId", typeof(string));
			ioTasks.Columns.Add("ProjectName", typeof(string));
			ioTasks.Columns.Add("BatchName", typeof(string));
			ServerStore.Execute(inConnection, kBatchesTable);
			foreach (DataRow row in ioTasks.Rows)
				row["BatchName"] = ServerStore.Scalar(inConnection, "SELECT Name FROM TaskBatches WHERE BatchID = @id AND OrgID = @org", "@id", row["BatchID"], "@org", inAccount.OrgID) ?? DBNull.Value;
			bool soProjects = ServerStore.Scalar(inConnection, "SELECT name FROM sqlite_master WHERE type = 'table' AND name = 'SOItems'") != null;
			foreach (DataRow row in ioTasks.Rows)
			{
				Guid project;
				string extRefNum = row["ExtRefNum"] as string;
				if (string.IsNullOrEmpty(extRefNum) || !Guid.TryParse(extRefNum, out project))
					continue;
				row["ProjectId"] = project.ToString();
				if (soProjects)
					row["ProjectName"] = ServerStore.Scalar(inConnection, "SELECT Name FROM SOItems WHERE Kind = 'Project' AND ID = @id AND OrgID = @org",
						"@id", project.ToString(), "@org", inAccount.OrgID) ?? DBNull.Value;
			}
			ioTasks.AcceptChanges();
			return ioTasks;
		}

		/// <summary>The caller's batches that the filter (or none) selects, with their task counts.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetTaskBatchesInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetTaskBatchesInfo(TaskBatchFilterWire inFilter)
		{
			Account account = Auth();
			if (account == null)
				return null;
			StringBuilder where = new StringBuilder("b.OrgID = @org");
			List<object> args = new List<object> { "@org", account.OrgID };
			if (inFilter != null)
			{
				eTaskBatchFilterMask mask = inFilter.Mask;
				if ((mask & eTaskBatchFilterMask.ID) != 0) In(where, args, "b.BatchID", inFilter.BatchIDs);
				if ((mask & eTaskBatchFilterMask.Status) != 0) In(where, args, "b.Status", inFilter.Statuses);
				if ((mask & eTaskBatchFilterMask.User) != 0) In(where, args, "b.Assigner", inFilter.Users);
				if ((mask & eTaskBatchFilterMask.CompleteDate) != 0) Between(where, args, "b.CompleteDate", inFilter.CompleteDateStart, inFilter.CompleteDateEnd);
				if ((mask & eTaskBatchFilterMask.CreateDate) != 0) Between(where, args, "b.CreationDate", inFilter.CreateDateStart, inFilter.CreateDateEnd);
				if ((mask & eTaskBatchFilterMask.Name) != 0) In(where, args, "b.Name", inFilter.Names);
				if ((mask & eTaskBatchFilterMask.ExtRefNum) != 0) In(where, args, "b.ExtRefID", inFilter.ExtRefNums);
				if ((mask & eTaskBatchFilterMask.LocationStoreID) != 0) In(where, args, "b.LocationStoreID", inFilter.LocationStoreIDs);
			}
			DataSet result = new DataSet();
			result.Tables.Add(ServerStore.Run(connection => ReadBatches(connection, where.ToString(), args)));
			return result;
		}

		/// <summary>The changes of one task of the caller's organisation, oldest first.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetTaskHistory", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetTaskHistory(int inTaskID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT h.TaskID, h.Date, h.UserName, h.Status, h.UserID, h.Comment FROM TaskHistory h JOIN Tasks t ON t.TaskID = h.TaskID " +
				"WHERE h.TaskID = @id AND t.OrgID = @org ORDER BY h.HistoryID", "@id", inTaskID, "@org", account.OrgID));
			DataTable history = new DataTable("TaskHistory");
			history.Columns.Add("TaskID", typeof(int));
			history.Columns.Add("Date", typeof(DateTime));
			history.Columns.Add("UserName", typeof(string));
			history.Columns.Add("Status", typeof(int));
			history.Columns.Add("UserID", typeof(string));
			history.Columns.Add("Comment", typeof(string));
			foreach (DataRow row in rows.Rows)
				history.Rows.Add(Convert.ToInt32(row["TaskID"]), new DateTime(Convert.ToInt64(row["Date"]), DateTimeKind.Utc), row["UserName"],
					Convert.ToInt32(row["Status"]), row["UserID"], row["Comment"]);
			DataSet result = new DataSet();
			result.Tables.Add(history);
			return result;
		}

		/// <summary>
		/// Stores the tasks of the "Tasks" table sent: a row with no ID (below 1) is a new task, any
		/// other replaces the caller's task of that ID. Comments added on the client are joined to the
		/// task's comments. Answers the tasks as stored, in the order sent; null when one is no task
		/// of the caller's organisation. A "TaskBatches" table sent is stored first (StoreBatches) and
		/// answered too.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateTasks", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet UpdateTasks(DataSet inTasks)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable template = NewTasksTable();
			DataSet result = new DataSet();
			if (inTasks != null && inTasks.Tables.Contains(TaskBatches.sTableName))
			{
				DataTable batches = ServerStore.Run(connection => StoreBatches(connection, account, inTasks.Tables[TaskBatches.sTableName]));
				if (batches == null)
				{
					AuthInfoHeaderValue.ErrorMessage = "No such task batch in the organization.";
					return null;
				}
				result.Tables.Add(batches);
				if (!inTasks.Tables.Contains(template.TableName))
					return result;
			}
			if (inTasks == null || !inTasks.Tables.Contains(template.TableName))
			{
				AuthInfoHeaderValue.ErrorMessage = "No tasks were sent.";
				return null;
			}
			DataTable stored = ServerStore.Run(connection =>
			{
				DataTable answer = template.Clone();
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (DataRow row in inTasks.Tables[template.TableName].Rows)
					{
						if (row.RowState == DataRowState.Deleted)
							continue;
						long id = row.Table.Columns.Contains("TaskID") && row["TaskID"] != DBNull.Value ? Convert.ToInt64(row["TaskID"]) : -1;
						string comments = string.Empty;
						if (id > 0)
						{
							object current = ServerStore.Scalar(connection, "SELECT COALESCE(CommentText, '') FROM Tasks WHERE TaskID = @id AND OrgID = @org", "@id", id, "@org", account.OrgID);
							if (current == null)
								return null;
							comments = (string)current;
						}
						else if (row.Table.Columns.Contains("CommentText") && row["CommentText"] != DBNull.Value)
							comments = (string)row["CommentText"];
						if (row.Table.Columns.Contains("AppendCommentText") && row["AppendCommentText"] != DBNull.Value)
							comments = (string)row["AppendCommentText"] + comments;

						List<object> args = new List<object>();
						List<string> columns = new List<string>();
						foreach (DataColumn column in template.Columns)
						{
							string name = column.ColumnName;
							object value;
							if (name == "TaskID")
								continue;
							if (name == "OrgID")
								value = account.OrgID;
							else if (name == "RecordUpdateDate")
								value = DateTime.UtcNow.Ticks;
							else if (name == "CommentText")
								value = comments;
							else if (name == "AppendCommentText")
								value = string.Empty;
							else
								value = row.Table.Columns.Contains(name) ? ToStore(row[name]) : null;
							columns.Add(name);
							args.Add("@" + name);
							args.Add(value);
						}
						if (id > 0)
						{
							args.Add("@id");
							args.Add(id);
							ServerStore.Execute(connection, "UPDATE Tasks SET " + string.Join(", ", columns.ConvertAll(c => c + " = @" + c).ToArray()) + " WHERE TaskID = @id", args.ToArray());
						}
						else
						{
							ServerStore.Execute(connection, "INSERT INTO Tasks (" + string.Join(", ", columns.ToArray()) + ") VALUES (" +
								string.Join(", ", columns.ConvertAll(c => "@" + c).ToArray()) + ")", args.ToArray());
							id = ServerStore.LastID(connection);
						}
						AddHistory(connection, account, id, string.Empty);
						answer.Merge(ReadTasks(connection, "TaskID = @id", new List<object> { "@id", id }));
					}
					transaction.Commit();
				}
				return answer;
			});
			if (stored == null)
			{
				AuthInfoHeaderValue.ErrorMessage = "No such task in the organization.";
				return null;
			}
			result.Tables.Add(stored);
			return result;
		}

		/// <summary>
		/// Changes the fields that the update's mask names on every task of the caller that the filter
		/// selects; its Comment is the comments added on the client (the task record's AppendCommentText).
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateTasksByFilter", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateTasksByFilter(TaskUpdateInfo inUpdateInfo, TaskFilterWire inFilter, string inComment)
		{
			Account account = Auth();
			if (account == null || inUpdateInfo == null)
				return false;
			List<object> filterArgs = new List<object>();
			string where = Where(account, inFilter, filterArgs);
			eTaskInfoUpdateMask mask = inUpdateInfo.Mask;
			List<object> values = new List<object>();
			StringBuilder set = new StringBuilder("RecordUpdateDate = @now");
			values.Add("@now");
			values.Add(DateTime.UtcNow.Ticks);
			Action<eTaskInfoUpdateMask, string, object> change = (bit, column, value) =>
			{
				if ((mask & bit) == 0)
					return;
				set.AppendFormat(", {0} = @{0}", column);
				values.Add("@" + column);
				values.Add(ToStore(value));
			};
			change(eTaskInfoUpdateMask.UserID, "UserID", inUpdateInfo.UserID);
			change(eTaskInfoUpdateMask.Status, "Status", inUpdateInfo.Status);
			change(eTaskInfoUpdateMask.Status, "CompleteDate", inUpdateInfo.Status == kCompleted ? DateTime.UtcNow : DateTime.MaxValue);
			change(eTaskInfoUpdateMask.InstanceID, "InstanceID", (int)inUpdateInfo.InstanceID);
			change(eTaskInfoUpdateMask.InstanceID, "SurveyID", inUpdateInfo.SuveyID);
			change(eTaskInfoUpdateMask.DueDate, "DueDate", inUpdateInfo.DueDate);
			change(eTaskInfoUpdateMask.StartDate, "StartDate", inUpdateInfo.StartDate);
			change(eTaskInfoUpdateMask.Name, "Name", inUpdateInfo.Name);
			change(eTaskInfoUpdateMask.ExtRefID, "ExtRefID", inUpdateInfo.ExtRefID);
			change(eTaskInfoUpdateMask.FreeScenarioName, "FreeScenarioName", inUpdateInfo.FreeScenarioName);
			change(eTaskInfoUpdateMask.LocationID, "LocationID", inUpdateInfo.LocationID);
			ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (DataRow task in ServerStore.Query(connection, "SELECT TaskID, COALESCE(CommentText, '') AS CommentText FROM Tasks WHERE " + where, filterArgs.ToArray()).Rows)
					{
						string comments = (string)task["CommentText"];
						if ((mask & eTaskInfoUpdateMask.Comment) != 0)
							comments = inUpdateInfo.Comment + comments;
						comments = AddComment(comments, account, inComment);
						List<object> args = new List<object>(values);
						args.AddRange(new object[] { "@comments", comments, "@id", task["TaskID"] });
						ServerStore.Execute(connection, "UPDATE Tasks SET " + set + ", CommentText = @comments WHERE TaskID = @id", args.ToArray());
						AddHistory(connection, account, Convert.ToInt64(task["TaskID"]), inComment);
					}
					transaction.Commit();
				}
				return true;
			});
			return true;
		}

		/// <summary>
		/// The users of the caller's organisation named (by user name or external ID), one row each;
		/// outError names those that are none.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetUsersForTasks", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataTable GetUsersForTasks(string[] inUserNamesOrExtRefIDs, out string outError)
		{
			outError = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outError = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			DataTable users = new DataTable("Users");
			users.Columns.Add("UserID", typeof(string));
			users.Columns.Add("UserName", typeof(string));
			users.Columns.Add("ExtRefID", typeof(string));
			users.PrimaryKey = new DataColumn[] { users.Columns["UserID"] };
			List<string> unknown = new List<string>();
			ServerStore.Run(connection =>
			{
				foreach (string name in inUserNamesOrExtRefIDs ?? new string[0])
				{
					DataTable found = ServerStore.Query(connection, "SELECT UserID, UserName, ExtRefID FROM Users WHERE OrgID = @org AND (UserName = @name OR (ExtRefID <> '' AND ExtRefID = @name))",
						"@org", account.OrgID, "@name", name);
					if (found.Rows.Count == 0)
						unknown.Add(name);
					foreach (DataRow row in found.Rows)
						if (users.Rows.Find(row["UserID"]) == null)
							users.Rows.Add(row["UserID"], row["UserName"], row["ExtRefID"]);
				}
				return true;
			});
			if (unknown.Count > 0)
				outError = "No such users in the organization: " + string.Join(", ", unknown.ToArray());
			return users;
		}
	}
}
