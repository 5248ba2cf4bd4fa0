// Stand-in for the remote server: the Assigner service (WSAssigner.asmx) that assigns subjects and
// surveyors to the instances of an organisation's surveys, with the SOAP actions, namespaces,
// headers and wire types of the suite's proxy SurveyToGo.WebServices.Services.Assigner.WSAssigner,
// and only the web methods the suite calls. Each subject assigned to an instance gets an execute
// (a ticket) in the Executes table; the surveyors of an instance are rows of SurveyorAssignings.
// A subject of a subject store is named by the store provider's ID (StoreID), the store's own ID in
// the SubjStores table (SubStoreID) and the value of the store's tag field (UserUnique); the
// special stores of e-mail and anonymous subjects by their names. In a filter "*" (or nothing)
// stands for any value.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.SubjectStore.SubjStoreInterface;
using SurveyToGo.WebServices.Services.Assigner;

namespace STGServer.Services
{
	[WebService(Namespace = WSAssigner.Namespace)]
	[WebServiceBinding(Name = "WSAssignerSoap", Namespace = WSAssigner.Namespace)]
	public class WSAssigner : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		private const string kAny = "*";
		private const string kNoInstance = "No such instance in the organization.";
		private const string kExecutesTable = "Executes";
		private const string kAssigningsTable = "Assignings";
		private const string kNotifyInfosTable = "NotifyInfos";
		/// <summary>The special stores of anonymous subjects all carry this in their names.</summary>
		private const string kAnonymous = "Anonymous";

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

		/// <summary>Answers a call that passed sign-in: true, or false with inError in the AuthInfoHeader.</summary>
		private bool Done(string inError)
		{
			if (inError != null)
				AuthInfoHeaderValue.ErrorMessage = inError;
			return inError == null;
		}

		#region Storage

		internal static bool InstanceExists(SqliteConnection inConnection, Account inAccount, decimal inInstanceID)
		{
			return ServerStore.Scalar(inConnection, "SELECT InstanceID FROM Instances WHERE InstanceID = @id AND OrgID = @org",
				"@id", (long)inInstanceID, "@org", inAccount.OrgID) != null;
		}

		private static bool Any(string inFilter)
		{
			return string.IsNullOrEmpty(inFilter) || inFilter == kAny;
		}

		/// <summary>Adds "AND column = value" to a where clause unless the filter stands for any value.</summary>
		private static void Filter(ref string ioWhere, List<object> ioArgs, string inColumn, string inValue)
		{
			if (Any(inValue))
				return;
			string name = "@p" + ioArgs.Count;
			ioWhere += " AND " + inColumn + " = " + name;
			ioArgs.Add(name);
			ioArgs.Add(inValue);
		}

		/// <summary>Adds "AND column IN (values)" to a where clause unless no values are given.</summary>
		private static void FilterIn<T>(ref string ioWhere, List<object> ioArgs, string inColumn, T[] inValues, Func<T, object> inConvert)
		{
			if (inValues == null)
				return;
			List<string> names = new List<string>();
			foreach (T value in inValues)
			{
				names.Add("@p" + ioArgs.Count);
				ioArgs.Add(names[names.Count - 1]);
				ioArgs.Add(inConvert(value));
			}
			ioWhere += " AND " + inColumn + " IN (" + string.Join(", ", names.ToArray()) + ")";
		}

		private static ExecuteInfo ToExecute(DataRow inRow)
		{
			ExecuteInfo execute = new ExecuteInfo();
			execute.Ticket = (string)inRow["Ticket"];
			execute.InstanceID = Convert.ToDecimal(inRow["InstanceID"]);
			execute.AllowType = Convert.ToInt32(inRow["AllowType"]);
			execute.UserUnique = (string)inRow["UserUnique"];
			execute.SubjectID = Convert.ToInt32(inRow["SubjectID"]);
			execute.Completed = Convert.ToInt32(inRow["Completed"]);
			execute.Date = new DateTime(Convert.ToInt64(inRow["Date"]));
			execute.UserName = (string)inRow["UserName"];
			execute.SubSubjStoreID = (string)inRow["SubSubjStoreID"];
			execute.SubjStoreID = (string)inRow["SubjStoreID"];
			execute.NotifyCount = Convert.ToInt32(inRow["NotifyCount"]);
			execute.Exists = true;
			execute.AddResults = Convert.ToInt64(inRow["AddResults"]) != 0;
			execute.InModifyMode = Convert.ToInt64(inRow["InModifyMode"]) != 0;
			execute.OverQuota = Convert.ToInt64(inRow["OverQuota"]) != 0;
			execute.UserID = (string)inRow["UserID"];
			execute.MailOpen = Convert.ToInt64(inRow["MailOpen"]) != 0;
			return execute;
		}

		/// <summary>The current (not history) executes of the organisation that pass a where clause.</summary>
		internal static DataTable Executes(SqliteConnection inConnection, Account inAccount, string inWhere, List<object> inArgs)
		{
			List<object> args = new List<object>(inArgs);
			args.Add("@org");
			args.Add(inAccount.OrgID);
			return ServerStore.Query(inConnection, "SELECT * FROM Executes WHERE OrgID = @org AND " + inWhere + " ORDER BY ExecuteID", args.ToArray());
		}

		private static ExecuteInfo[] ToExecutes(DataTable inRows)
		{
			ExecuteInfo[] executes = new ExecuteInfo[inRows.Rows.Count];
			for (int i = 0; i < executes.Length; i++)
				executes[i] = ToExecute(inRows.Rows[i]);
			return executes;
		}

		/// <summary>The where clause of the current execute of a subject in an instance.</summary>
		private static string SubjectWhere(List<object> ioArgs, decimal inInstanceID, AssignedSubject inSubject)
		{
			ioArgs.AddRange(new object[] { "@instance", (long)inInstanceID, "@store", inSubject.StoreID ?? string.Empty,
				"@substore", inSubject.SubStoreID ?? string.Empty, "@unique", inSubject.UserUnique ?? string.Empty });
			return "History = 0 AND InstanceID = @instance AND SubjStoreID = @store AND SubSubjStoreID = @substore AND UserUnique = @unique";
		}

		private static SurveyorSubjectAssigningRecord ToRecord(DataRow inRow)
		{
			SurveyorSubjectAssigningRecord record = new SurveyorSubjectAssigningRecord();
			record.InstanceID = Convert.ToDecimal(inRow["InstanceID"]);
			record.GroupID = (string)inRow["GroupID"];
			record.GroupName = (string)inRow["GroupName"];
			record.OrgID = (string)inRow["OrgID"];
			record.IsUser = Convert.ToInt64(inRow["IsUser"]) != 0;
			record.IsAssigned = true;
			record.Mode = Convert.ToByte(inRow["Mode"]);
			record.NewMode = record.Mode;
			record.Quata = Convert.ToInt32(inRow["Quota"]);
			record.Executings = Convert.ToInt32(inRow["Executings"]);
			record.SubjStoreID = (string)inRow["SubjStoreID"];
			record.SubSubjStoreID = (string)inRow["SubSubjStoreID"];
			record.SubjStoreName = (string)inRow["SubjStoreName"];
			record.UserUnique = (string)inRow["UserUnique"];
			record.SubjectName = (string)inRow["SubjectName"];
			record.ExtraText1 = (string)inRow["ExtraText1"];
			record.ExtraInt1 = Convert.ToInt32(inRow["ExtraInt1"]);
			record.ExtraInt2 = Convert.ToInt32(inRow["ExtraInt2"]);
			record.ExtraBool1 = Convert.ToInt64(inRow["ExtraBool1"]) != 0;
			record.ExtraBool2 = Convert.ToInt64(inRow["ExtraBool2"]) != 0;
			return record;
		}

		private static SurveyorSubjectAssigningRecord[] Records(SqliteConnection inConnection, Account inAccount, string inWhere, List<object> inArgs)
		{
			List<object> args = new List<object>(inArgs);
			args.Add("@org");
			args.Add(inAccount.OrgID);
			DataTable rows = ServerStore.Query(inConnection, "SELECT * FROM SurveyorAssignings WHERE OrgID = @org AND " + inWhere +
				" ORDER BY InstanceID, IsUser DESC, GroupID, SubjStoreID, SubSubjStoreID, UserUnique, Mode", args.ToArray());
			SurveyorSubjectAssigningRecord[] records = new SurveyorSubjectAssigningRecord[rows.Rows.Count];
			for (int i = 0; i < records.Length; i++)
				records[i] = ToRecord(rows.Rows[i]);
			return records;
		}

		/// <summary>Copies the surveyor assignments of one instance to another (of the same organisation).</summary>
		internal static void CopyAssignings(SqliteConnection inConnection, decimal inFromInstanceID, decimal inToInstanceID)
		{
			ServerStore.Execute(inConnection, "INSERT OR REPLACE INTO SurveyorAssignings SELECT OrgID, @to, GroupID, IsUser, GroupName, Mode, SubjStoreID, " +
				"SubSubjStoreID, SubjStoreName, UserUnique, SubjectName, Quota, 0, ExtraText1, ExtraInt1, ExtraInt2, ExtraBool1, ExtraBool2 " +
				"FROM SurveyorAssignings WHERE InstanceID = @from", "@to", (long)inToInstanceID, "@from", (long)inFromInstanceID);
		}

		/// <summary>
		/// The fields and rows of a subject store of the organisation (its SubjStores row), keyed by its
		/// tag fields; null when there is none.
		/// </summary>
		internal static DataTable LoadStore(SqliteConnection inConnection, Account inAccount, string inStoreID, out HeaderItem[] outHeader, out string outName)
		{
			outHeader = null;
			outName = null;
			int id;
			if (!int.TryParse(inStoreID, out id))
				return null;
			DataTable rows = ServerStore.Query(inConnection, "SELECT Name, Header, Data FROM SubjStores WHERE StoreID = @id AND OrgID = @org AND Deleted = 0",
				"@id", id, "@org", inAccount.OrgID);
			if (rows.Rows.Count == 0)
				return null;
			outName = (string)rows.Rows[0]["Name"];
			outHeader = HeaderItem.ToArray((string)rows.Rows[0]["Header"]);
			DataTable data = new DataTable("Subjects");
			List<DataColumn> key = new List<DataColumn>();
			foreach (HeaderItem item in outHeader)
			{
				DataColumn column = data.Columns.Add(item.codeName, item.type.Type);
				column.Caption = item.name;
				if (item.isTag)
					key.Add(column);
			}
			data.PrimaryKey = key.ToArray();
			DataSet stored = new DataSet("SubjectStore");
			stored.Tables.Add(data);
			if (((string)rows.Rows[0]["Data"]).Length > 0)
				stored.ReadXml(new StringReader((string)rows.Rows[0]["Data"]), XmlReadMode.IgnoreSchema);
			stored.Tables.Remove(data);
			data.AcceptChanges();
			return data;
		}

		/// <summary>The unique of a store row: the value of its (first) tag field.</summary>
		private static string UniqueOf(DataRow inRow)
		{
			DataColumn[] key = inRow.Table.PrimaryKey;
			return key.Length == 0 ? string.Empty : Convert.ToString(inRow[key[0]], System.Globalization.CultureInfo.InvariantCulture);
		}

		private static string FieldOf(HeaderItem[] inHeader, Predicate<HeaderItem> inWhich)
		{
			HeaderItem item = Array.Find(inHeader, inWhich);
			return item == null ? string.Empty : item.codeName;
		}

		private static STGSubStoreData StoreData(string inStoreID, string inSubStoreID, string inName, HeaderItem[] inHeader, DataTable inRows)
		{
			STGSubStoreData store = new STGSubStoreData();
			store.StoreID = inStoreID;
			store.SubStoreID = inSubStoreID;
			store.Name = inName;
			store.EmailColName = FieldOf(inHeader, item => (item.notify & (uint)NotifyType.eNotifyTag.Mail) != 0);
			store.TagColName = FieldOf(inHeader, item => item.isTag);
			store.SubjectsDS = new DataSet("SubjectStore");
			store.SubjectsDS.Tables.Add(inRows);
			return store;
		}

		/// <summary>
		/// The stores that the live results of a survey name in two columns of their Subjects rows
		/// (each store once), each with its rows whose unique is one of the uniques given for it.
		/// Null when it is no survey of the organisation.
		/// </summary>
		private static STGSubStoreData[] ResultStores(Account inAccount, Guid inSurveyID, SubjectUniques[] inSubjects, string inStoreColumn, string inSubStoreColumn)
		{
			DataSet results = Storage.GetResultData(inAccount, inSurveyID);
			if (results == null)
				return null;
			List<KeyValuePair<string, string>> stores = new List<KeyValuePair<string, string>>();
			DataTable subjects = results.Tables["Subjects"];
			if (subjects != null && subjects.Columns.Contains(inStoreColumn) && subjects.Columns.Contains(inSubStoreColumn))
				foreach (DataRow subject in subjects.Rows)
				{
					KeyValuePair<string, string> store = new KeyValuePair<string, string>(Convert.ToString(subject[inStoreColumn]), Convert.ToString(subject[inSubStoreColumn]));
					if (store.Value.Length > 0 && !stores.Contains(store))
						stores.Add(store);
				}
			return ServerStore.Run(connection =>
			{
				List<STGSubStoreData> found = new List<STGSubStoreData>();
				foreach (KeyValuePair<string, string> store in stores)
				{
					HeaderItem[] header;
					string name;
					DataTable data = LoadStore(connection, inAccount, store.Value, out header, out name);
					if (data == null)
						continue;
					DataTable rows = data.Clone();
					foreach (DataRow row in data.Rows)
						if (Array.Exists(inSubjects ?? new SubjectUniques[0], unique => unique != null && unique.StoreID == store.Key
							&& unique.SubStoreID == store.Value && unique.UserUnique == UniqueOf(row)))
							rows.ImportRow(row);
					found.Add(StoreData(store.Key, store.Value, name, header, rows));
				}
				return found.ToArray();
			});
		}

		#endregion

		#region Subjects of an instance

		/// <summary>Gives each subject an execute in the instance (a subject that has one keeps it, with the name sent).</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "AssignSubjects", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AssignSubjects(decimal inInstanceID, AssignedSubject[] inSubjects)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection =>
			{
				if (!InstanceExists(connection, account, inInstanceID))
					return kNoInstance;
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (AssignedSubject subject in inSubjects ?? new AssignedSubject[0])
					{
						if (subject == null)
							continue;
						List<object> args = new List<object> { "@name", subject.UserName ?? string.Empty };
						string where = SubjectWhere(args, inInstanceID, subject);
						if (ServerStore.Execute(connection, "UPDATE Executes SET UserName = @name WHERE " + where, args.ToArray()) == 0)
							ServerStore.Execute(connection, "INSERT INTO Executes (Ticket, OrgID, InstanceID, SubjStoreID, SubSubjStoreID, UserUnique, UserName, Completed, Date) " +
								"VALUES (@ticket, @org, @instance, @store, @substore, @unique, @name, @completed, @date)",
								"@ticket", Guid.NewGuid().ToString(), "@org", account.OrgID, "@instance", (long)inInstanceID, "@store", subject.StoreID ?? string.Empty,
								"@substore", subject.SubStoreID ?? string.Empty, "@unique", subject.UserUnique ?? string.Empty, "@name", subject.UserName ?? string.Empty,
								"@completed", subject.Completed, "@date", DateTime.Now.Ticks);
					}
					transaction.Commit();
				}
				return null;
			}));
		}

		/// <summary>Takes the subjects' executes out of the instance.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "RemoveSubjects", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool RemoveSubjects(decimal inInstanceID, AssignedSubject[] inSubjects)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection =>
			{
				if (!InstanceExists(connection, account, inInstanceID))
					return kNoInstance;
				foreach (AssignedSubject subject in inSubjects ?? new AssignedSubject[0])
					if (subject != null)
					{
						List<object> args = new List<object>();
						ServerStore.Execute(connection, "DELETE FROM Executes WHERE " + SubjectWhere(args, inInstanceID, subject), args.ToArray());
					}
				return null;
			}));
		}

		/// <summary>
		/// Sets the executes of an instance that pass the filters (the tickets given, or all) back to
		/// not started; inSaveToHistory keeps a copy of each as it was. inType 1 takes the subjects of
		/// subject stores only, 2 those a surveyor took.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "ResetSubjects", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool ResetSubjects(decimal inInstanceID, bool inSaveToHistory, string[] inTickets, int inType, string inStoreID, string inSubStoreID, string inUserID)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection =>
			{
				if (!InstanceExists(connection, account, inInstanceID))
					return kNoInstance;
				List<object> args = new List<object> { "@instance", (long)inInstanceID };
				string where = "History = 0 AND InstanceID = @instance";
				FilterIn(ref where, args, "Ticket", inTickets, ticket => ticket);
				Filter(ref where, args, "SubjStoreID", inStoreID);
				Filter(ref where, args, "SubSubjStoreID", inSubStoreID);
				Filter(ref where, args, "UserID", inUserID);
				long now = DateTime.Now.Ticks;
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (DataRow execute in Executes(connection, account, where, args).Rows)
					{
						if (!TypeMatches(execute, inType))
							continue;
						if (inSaveToHistory)
							ServerStore.Execute(connection, "INSERT INTO Executes (Ticket, OrgID, InstanceID, AllowType, SubjStoreID, SubSubjStoreID, UserUnique, UserName, " +
								"UserID, SubjectID, Completed, Date, NotifyCount, MailOpen, AddResults, InModifyMode, OverQuota, History) " +
								"SELECT Ticket, OrgID, InstanceID, AllowType, SubjStoreID, SubSubjStoreID, UserUnique, UserName, UserID, SubjectID, Completed, @now, " +
								"NotifyCount, MailOpen, AddResults, InModifyMode, OverQuota, 1 FROM Executes WHERE ExecuteID = @id", "@now", now, "@id", execute["ExecuteID"]);
						ServerStore.Execute(connection, "UPDATE Executes SET UserID = '', SubjectID = -1, Completed = 0, Date = @now, NotifyCount = 0, MailOpen = 0, " +
							"AddResults = 0, InModifyMode = 0, OverQuota = 0 WHERE ExecuteID = @id", "@now", now, "@id", execute["ExecuteID"]);
					}
					transaction.Commit();
				}
				return null;
			}));
		}

		/// <summary>True when an execute is of the kind asked: 1 of a subject store (its store ID a number), 2 taken by a surveyor, else any.</summary>
		private static bool TypeMatches(DataRow inExecute, int inType)
		{
			int store;
			if (inType == 1)
				return int.TryParse((string)inExecute["SubjStoreID"], out store);
			if (inType == 2)
				return ((string)inExecute["UserID"]).Length > 0;
			return true;
		}

		/// <summary>
		/// Notifies subjects of an instance (inInstanceID, or inNotifyID when that is -1): the subjects
		/// sent, or all the instance's subjects when none are; without inAllSubjects only those not
		/// notified before. The stand-in sends no mail: it counts and keeps each notification.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "NotifyAssignedSubjects", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool NotifyAssignedSubjects(decimal inInstanceID, bool inWithSurveyResult, bool inWithQuotaResults, bool inAllSubjects, AssignedSubject[] inSubjects, int inNotifyType, decimal inNotifyID)
		{
			Account account = Auth();
			decimal instance = inInstanceID != -1 ? inInstanceID : inNotifyID;
			return account != null && Done(ServerStore.Run(connection =>
			{
				if (!InstanceExists(connection, account, instance))
					return kNoInstance;
				List<DataRow> executes = new List<DataRow>();
				List<AssignedSubject> subjects = new List<AssignedSubject>(inSubjects ?? new AssignedSubject[0]);
				subjects.RemoveAll(subject => subject == null);
				if (subjects.Count == 0)
					executes.AddRange(Executes(connection, account, "History = 0 AND InstanceID = @instance", new List<object> { "@instance", (long)instance }).Select());
				foreach (AssignedSubject subject in subjects)
				{
					List<object> args = new List<object>();
					executes.AddRange(Executes(connection, account, SubjectWhere(args, instance, subject), args).Select());
				}
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (DataRow execute in executes)
					{
						if (!inAllSubjects && Convert.ToInt32(execute["NotifyCount"]) > 0)
							continue;
						ServerStore.Execute(connection, "UPDATE Executes SET NotifyCount = NotifyCount + 1 WHERE ExecuteID = @id", "@id", execute["ExecuteID"]);
						ServerStore.Execute(connection, "INSERT INTO Notifications (OrgID, InstanceID, Ticket, NotifyType, NotifyID, WithSurveyResult, WithQuotaResults, Date) " +
							"VALUES (@org, @instance, @ticket, @type, @notify, @survey, @quota, @date)", "@org", account.OrgID, "@instance", (long)instance,
							"@ticket", execute["Ticket"], "@type", inNotifyType, "@notify", inNotifyID.ToString(System.Globalization.CultureInfo.InvariantCulture),
							"@survey", inWithSurveyResult ? 1 : 0, "@quota", inWithQuotaResults ? 1 : 0, "@date", DateTime.Now.Ticks);
					}
					transaction.Commit();
				}
				return null;
			}));
		}

		/// <summary>The executes of an instance whose subjects belong to a special store (e-mail, anonymous, free), named by inSubjStoreID.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetInstanceFreeSubjects", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public ExecuteInfo[] GetInstanceFreeSubjects(decimal inInstanceID, string inSubjStoreID, int inCount)
		{
			Account account = Auth();
			if (account == null)
				return null;
			ExecuteInfo[] executes = ServerStore.Run(connection => !InstanceExists(connection, account, inInstanceID) ? null
				: ToExecutes(Executes(connection, account, "History = 0 AND InstanceID = @instance AND SubjStoreID = @store",
					new List<object> { "@instance", (long)inInstanceID, "@store", inSubjStoreID ?? string.Empty })));
			Done(executes == null ? kNoInstance : null);
			return executes;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetInstanceExecutes", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public ExecuteInfo[] GetInstanceExecutes(decimal inInstanceID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			ExecuteInfo[] executes = ServerStore.Run(connection => !InstanceExists(connection, account, inInstanceID) ? null
				: ToExecutes(Executes(connection, account, "History = 0 AND InstanceID = @instance", new List<object> { "@instance", (long)inInstanceID })));
			Done(executes == null ? kNoInstance : null);
			return executes;
		}

		/// <summary>The executes of a store subject in all the organisation's instances.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetStoreSubjectExecutes", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public ExecuteInfo[] GetStoreSubjectExecutes(string inStoreID, string inSubStoreID, string inUserUnique)
		{
			Account account = Auth();
			if (account == null)
				return null;
			List<object> args = new List<object>();
			string where = "History = 0";
			Filter(ref where, args, "SubjStoreID", inStoreID);
			Filter(ref where, args, "SubSubjStoreID", inSubStoreID);
			Filter(ref where, args, "UserUnique", inUserUnique);
			return ServerStore.Run(connection => ToExecutes(Executes(connection, account, where, args)));
		}

		/// <summary>
		/// The rows of a subject store (named "StoreID_SubStoreID"), each with its execute in the
		/// instance in the extra columns (STG_Ticket, STG_Assigned, ...); inOnlyAssigned leaves out
		/// the rows that have none.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetStoreSubjects", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetStoreSubjects(decimal inInstanceID, string inStoreID, string inSubStoreID, bool inOnlyAssigned)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable subjects = ServerStore.Run(connection =>
			{
				HeaderItem[] header;
				string name;
				DataTable data = LoadStore(connection, account, inSubStoreID, out header, out name);
				if (data == null)
					return null;
				data.TableName = string.Format("{0}_{1}", inStoreID, inSubStoreID);
				data.Columns.Add(SurveyToGo.ServerClientEnums.eExtraColNames.STG_Ticket.ToString(), typeof(string));
				data.Columns.Add(SurveyToGo.ServerClientEnums.eExtraColNames.STG_Assigned.ToString(), typeof(int));
				data.Columns.Add(SurveyToGo.ServerClientEnums.eExtraColNames.STG_Notifys.ToString(), typeof(int));
				data.Columns.Add(SurveyToGo.ServerClientEnums.eExtraColNames.STG_Date.ToString(), typeof(DateTime));
				data.Columns.Add(SurveyToGo.ServerClientEnums.eExtraColNames.STG_Status.ToString(), typeof(int));
				data.Columns.Add(SurveyToGo.ServerClientEnums.eExtraColNames.STG_MailOpen.ToString(), typeof(bool));
				// Whether the subject's link was sent to it (a notification counted).
				data.Columns.Add(eExtraColNames.STG_Sent.ToString(), typeof(bool));
				Dictionary<string, DataRow> executes = new Dictionary<string, DataRow>();
				foreach (DataRow execute in Executes(connection, account, "History = 0 AND InstanceID = @instance AND SubjStoreID = @store AND SubSubjStoreID = @substore",
					new List<object> { "@instance", (long)inInstanceID, "@store", inStoreID ?? string.Empty, "@substore", inSubStoreID ?? string.Empty }).Rows)
					executes[(string)execute["UserUnique"]] = execute;
				foreach (DataRow row in data.Select())
				{
					DataRow execute;
					if (executes.TryGetValue(UniqueOf(row), out execute))
					{
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_Ticket.ToString()] = execute["Ticket"];
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_Assigned.ToString()] = 1;
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_Notifys.ToString()] = Convert.ToInt32(execute["NotifyCount"]);
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_Date.ToString()] = new DateTime(Convert.ToInt64(execute["Date"]));
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_Status.ToString()] = Convert.ToInt32(execute["Completed"]);
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_MailOpen.ToString()] = Convert.ToInt64(execute["MailOpen"]) != 0;
						row[eExtraColNames.STG_Sent.ToString()] = Convert.ToInt32(execute["NotifyCount"]) > 0;
					}
					else if (inOnlyAssigned)
						data.Rows.Remove(row);
					else
					{
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_Assigned.ToString()] = 0;
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_Notifys.ToString()] = 0;
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_Status.ToString()] = 0;
						row[SurveyToGo.ServerClientEnums.eExtraColNames.STG_MailOpen.ToString()] = false;
						row[eExtraColNames.STG_Sent.ToString()] = false;
					}
				}
				data.AcceptChanges();
				return data;
			});
			if (subjects == null)
			{
				Done("No such subject store in the organization.");
				return null;
			}
			DataSet result = new DataSet("StoreSubjects");
			result.Tables.Add(subjects);
			return result;
		}

		/// <summary>The subject store row of an execute's subject, alone in a table.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSubjectRow", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSubjectRow(ExecuteInfo inExecuteInfo)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable row = inExecuteInfo == null ? null : ServerStore.Run(connection =>
			{
				HeaderItem[] header;
				string name;
				DataTable data = LoadStore(connection, account, inExecuteInfo.SubSubjStoreID, out header, out name);
				if (data == null)
					return null;
				DataTable one = data.Clone();
				foreach (DataRow subject in data.Rows)
					if (UniqueOf(subject) == inExecuteInfo.UserUnique)
						one.ImportRow(subject);
				return one.Rows.Count == 0 ? null : one;
			});
			if (row == null)
			{
				Done("No such subject in the organization's subject stores.");
				return null;
			}
			DataSet result = new DataSet("StoreSubjects");
			result.Tables.Add(row);
			return result;
		}

		/// <summary>
		/// The executes of the instances given (all the organisation's when none are) that pass the
		/// filters, in the Executes table: the current ones (inIncludeCurrent) and those kept in the
		/// history until inHistoryEnd (inIncludeHistory); the subjects of anonymous stores only with
		/// inIncludeAnonymous.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetExecutionTable", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetExecutionTable(decimal[] inInstanceIDs, bool inIncludeCurrent, bool inIncludeHistory, DateTime inHistoryEnd, int inType, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID, bool inIncludeAnonymous)
		{
			Account account = Auth();
			if (account == null)
				return null;
			List<object> args = new List<object> { "@end", inHistoryEnd.Ticks };
			string where = "((History = 0 AND " + (inIncludeCurrent ? "1" : "0") + ") OR (History = 1 AND " + (inIncludeHistory ? "1" : "0") + " AND Date <= @end))";
			FilterIn(ref where, args, "InstanceID", inInstanceIDs, id => (long)id);
			Filter(ref where, args, "SubjStoreID", inStoreID);
			Filter(ref where, args, "SubSubjStoreID", inSubStoreID);
			Filter(ref where, args, "UserUnique", inUserUnique);
			Filter(ref where, args, "UserID", inUserID);
			DataTable rows = ServerStore.Run(connection => Executes(connection, account, where, args));
			DataSet result = new DataSet("Executes");
			DataTable table = result.Tables.Add(kExecutesTable);
			// The layout the console's execution views read (AssignSubjects by position: 0 the ticket,
			// 4 the progress, 10 the history flag, 11 the surveyor's user ID; ShowExecutionHistory by
			// name): Status is the execute's progress (0 not started, 1 completed, 2 partial), ResultID
			// its result (-1 none), SubjectType 1 for a subject-store subject, 2 for a surveyor's.
			table.Columns.Add("Ticket", typeof(string));
			table.Columns.Add("InstanceID", typeof(decimal));
			table.Columns.Add("SubjectType", typeof(int));
			table.Columns.Add("UserName", typeof(string));
			table.Columns.Add("Status", typeof(int));
			table.Columns.Add("ResultID", typeof(int));
			table.Columns.Add("UserUnique", typeof(string));
			table.Columns.Add("StoreUnique", typeof(string));
			table.Columns.Add("SubjectUnique", typeof(string));
			table.Columns.Add("Date", typeof(DateTime));
			table.Columns.Add("History", typeof(int));
			table.Columns.Add("UserID", typeof(string));
			table.Columns.Add("AllowType", typeof(int));
			table.Columns.Add("NotifyCount", typeof(int));
			table.Columns.Add("MailOpen", typeof(bool));
			table.Columns.Add("AddResults", typeof(bool));
			table.Columns.Add("InModifyMode", typeof(bool));
			table.Columns.Add("OverQuota", typeof(bool));
			foreach (DataRow row in rows.Rows)
			{
				if (!TypeMatches(row, inType) || (!inIncludeAnonymous && ((string)row["SubjStoreID"]).IndexOf(kAnonymous, StringComparison.OrdinalIgnoreCase) >= 0))
					continue;
				ExecuteInfo execute = ToExecute(row);
				int subjectType = execute.UserID.Length > 0 ? 2 : TypeMatches(row, 1) ? 1 : 0;
				table.Rows.Add(execute.Ticket, execute.InstanceID, subjectType, execute.UserName, execute.Completed, execute.SubjectID, execute.UserUnique,
					execute.SubjStoreID, execute.SubSubjStoreID, execute.Date, Convert.ToInt64(row["History"]) != 0 ? 1 : 0, execute.UserID,
					execute.AllowType, execute.NotifyCount, execute.MailOpen, execute.AddResults, execute.InModifyMode, execute.OverQuota);
			}
			if (inIncludeCurrent)
			{
				// A store subject assigned to a surveyor that the surveyor has not taken yet is listed as
				// the surveyor's row, with no ticket or result.
				List<object> assignArgs = new List<object>();
				string assignWhere = "IsUser = 1 AND UserUnique <> ''";
				FilterIn(ref assignWhere, assignArgs, "InstanceID", inInstanceIDs, id => (long)id);
				Filter(ref assignWhere, assignArgs, "SubjStoreID", inStoreID);
				Filter(ref assignWhere, assignArgs, "SubSubjStoreID", inSubStoreID);
				Filter(ref assignWhere, assignArgs, "UserUnique", inUserUnique);
				Filter(ref assignWhere, assignArgs, "GroupID", inUserID);
				foreach (SurveyorSubjectAssigningRecord record in ServerStore.Run(connection => Records(connection, account, assignWhere, assignArgs)))
				{
					int store;
					if ((inType == 1 && !int.TryParse(record.SubjStoreID, out store)) || (!inIncludeAnonymous && record.SubjStoreID.IndexOf(kAnonymous, StringComparison.OrdinalIgnoreCase) >= 0))
						continue;
					if (table.Select(string.Format("InstanceID = {0} AND UserID = '{1}' AND StoreUnique = '{2}' AND SubjectUnique = '{3}' AND UserUnique = '{4}'", record.InstanceID,
						record.GroupID.Replace("'", "''"), record.SubjStoreID.Replace("'", "''"), record.SubSubjStoreID.Replace("'", "''"), record.UserUnique.Replace("'", "''"))).Length > 0)
						continue;
					table.Rows.Add(string.Empty, record.InstanceID, 2, record.SubjectName, 0, -1, record.UserUnique, record.SubjStoreID, record.SubSubjStoreID, DateTime.MinValue, 0,
						record.GroupID, 0, 0, false, false, false, false);
				}
			}
			return result;
		}

		/// <summary>
		/// The notification mails of an instance: the NotifyInfos table of the instance's data as last
		/// stored (an empty one when it holds none).
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetInstanceNotifyInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetInstanceNotifyInfos(decimal inInstanceID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			string data = (string)ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT Data FROM Instances WHERE InstanceID = @id AND OrgID = @org",
				"@id", (long)inInstanceID, "@org", account.OrgID));
			if (data == null)
			{
				Done(kNoInstance);
				return null;
			}
			DataSet stored = Storage.ReadDataSet(data);
			DataSet infos = new DataSet(kNotifyInfosTable);
			if (stored.Tables.Contains(kNotifyInfosTable))
				infos.Tables.Add(stored.Tables[kNotifyInfosTable].Copy());
			else
				new SurveyToGo.Logic.NotifyInfos(inInstanceID).SaveToDataSet(ref infos);
			return infos;
		}

		#endregion

		#region Surveyors of an instance

		/// <summary>The surveyor assignments of the instances given (all when none are) that pass the filters, in the Assignings table.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAssignmentsTable", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetAssignmentsTable(decimal[] inInstanceIDs, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			List<object> args = new List<object>();
			string where = "1 = 1";
			FilterIn(ref where, args, "InstanceID", inInstanceIDs, id => (long)id);
			Filter(ref where, args, "SubjStoreID", inStoreID);
			Filter(ref where, args, "SubSubjStoreID", inSubStoreID);
			Filter(ref where, args, "UserUnique", inUserUnique);
			Filter(ref where, args, "GroupID", inUserID);
			SurveyorSubjectAssigningRecord[] records = ServerStore.Run(connection => Records(connection, account, where, args));
			DataSet result = new DataSet(kAssigningsTable);
			DataTable table = result.Tables.Add(kAssigningsTable);
			table.Columns.Add("InstanceID", typeof(decimal));
			table.Columns.Add("GroupID", typeof(string));
			table.Columns.Add("GroupName", typeof(string));
			table.Columns.Add("OrgID", typeof(string));
			table.Columns.Add("IsUser", typeof(bool));
			table.Columns.Add("Mode", typeof(byte));
			table.Columns.Add("Quata", typeof(int));
			table.Columns.Add("Executings", typeof(int));
			table.Columns.Add("SubjStoreID", typeof(string));
			table.Columns.Add("SubSubjStoreID", typeof(string));
			table.Columns.Add("SubjStoreName", typeof(string));
			table.Columns.Add("UserUnique", typeof(string));
			table.Columns.Add("SubjectName", typeof(string));
			table.Columns.Add("ExtraText1", typeof(string));
			table.Columns.Add("ExtraInt1", typeof(int));
			table.Columns.Add("ExtraInt2", typeof(int));
			table.Columns.Add("ExtraBool1", typeof(bool));
			table.Columns.Add("ExtraBool2", typeof(bool));
			foreach (SurveyorSubjectAssigningRecord r in records)
				table.Rows.Add(r.InstanceID, r.GroupID, r.GroupName, r.OrgID, r.IsUser, r.Mode, r.Quata, r.Executings, r.SubjStoreID, r.SubSubjStoreID,
					r.SubjStoreName, r.UserUnique, r.SubjectName, r.ExtraText1, r.ExtraInt1, r.ExtraInt2, r.ExtraBool1, r.ExtraBool2);
			return result;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetInstanceSubjectsAssignings", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyorSubjectAssigningRecord[] GetInstanceSubjectsAssignings(decimal inInstanceID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			SurveyorSubjectAssigningRecord[] records = ServerStore.Run(connection => !InstanceExists(connection, account, inInstanceID) ? null
				: Records(connection, account, "InstanceID = @instance", new List<object> { "@instance", (long)inInstanceID }));
			Done(records == null ? kNoInstance : null);
			return records;
		}

		/// <summary>The assignments of one surveyor (user or group) in the record's instance.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveyorSubjectsAssignings", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyorSubjectAssigningRecord[] GetSurveyorSubjectsAssignings(SurveyorAssigningRecord inSurveyorRecord)
		{
			Account account = Auth();
			if (account == null)
				return null;
			SurveyorSubjectAssigningRecord[] records = inSurveyorRecord == null ? null : ServerStore.Run(connection =>
				!InstanceExists(connection, account, inSurveyorRecord.InstanceID) ? null
				: Records(connection, account, "InstanceID = @instance AND GroupID = @group AND IsUser = @user",
					new List<object> { "@instance", (long)inSurveyorRecord.InstanceID, "@group", inSurveyorRecord.GroupID ?? string.Empty, "@user", inSurveyorRecord.IsUser ? 1 : 0 }));
			Done(records == null ? kNoInstance : null);
			return records;
		}

		/// <summary>
		/// The organisation's surveyors (users, then groups, marked surveyors) as records of the
		/// instance, each with whether it has any assignment in it.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveyorAssigingFromVIEW", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyorAssigningRecord[] GetSurveyorAssigingFromVIEW(decimal inInstanceID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			SurveyorAssigningRecord[] records = ServerStore.Run(connection =>
			{
				if (!InstanceExists(connection, account, inInstanceID))
					return null;
				DataTable surveyors = ServerStore.Query(connection,
					"SELECT UserID AS ID, UserName AS Name, 1 AS IsUser FROM Users WHERE OrgID = @org AND IsSurveyor = 1 " +
					"UNION ALL SELECT CAST(GroupID AS TEXT), GroupName, 0 FROM Groups WHERE OrgID = @org AND IsSurveyor = 1 ORDER BY 3 DESC, 2",
					"@org", account.OrgID);
				List<SurveyorAssigningRecord> found = new List<SurveyorAssigningRecord>();
				foreach (DataRow surveyor in surveyors.Rows)
				{
					SurveyorAssigningRecord record = new SurveyorAssigningRecord();
					record.InstanceID = inInstanceID;
					record.GroupID = Convert.ToString(surveyor["ID"]);
					record.GroupName = (string)surveyor["Name"];
					record.OrgID = account.OrgID;
					record.IsUser = Convert.ToInt64(surveyor["IsUser"]) != 0;
					record.IsAssigned = ServerStore.Scalar(connection, "SELECT GroupID FROM SurveyorAssignings WHERE InstanceID = @instance AND GroupID = @group AND IsUser = @user",
						"@instance", (long)inInstanceID, "@group", record.GroupID, "@user", record.IsUser ? 1 : 0) != null;
					found.Add(record);
				}
				return found.ToArray();
			});
			Done(records == null ? kNoInstance : null);
			return records;
		}

		/// <summary>
		/// Applies surveyor assignments: an assigned record is stored (or replaces the one it
		/// names); an unassigned one is removed, or, with UpdateMode, moved to its NewMode.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateSurveyorSubjectAssigings", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateSurveyorSubjectAssigings(SurveyorSubjectAssigningRecord[] inRecords)
		{
			Account account = Auth();
			return account != null && Done(ServerStore.Run(connection =>
			{
				foreach (SurveyorSubjectAssigningRecord record in inRecords ?? new SurveyorSubjectAssigningRecord[0])
					if (record != null && !InstanceExists(connection, account, record.InstanceID))
						return kNoInstance;
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (SurveyorSubjectAssigningRecord r in inRecords ?? new SurveyorSubjectAssigningRecord[0])
					{
						if (r == null)
							continue;
						object[] key = { "@instance", (long)r.InstanceID, "@group", r.GroupID ?? string.Empty, "@user", r.IsUser ? 1 : 0, "@store", r.SubjStoreID ?? string.Empty,
							"@substore", r.SubSubjStoreID ?? string.Empty, "@unique", r.UserUnique ?? string.Empty, "@mode", (int)r.Mode };
						const string kKey = "InstanceID = @instance AND GroupID = @group AND IsUser = @user AND SubjStoreID = @store AND SubSubjStoreID = @substore AND UserUnique = @unique AND Mode = @mode";
						if (r.IsAssigned)
						{
							List<object> args = new List<object>(key);
							args.AddRange(new object[] { "@org", account.OrgID, "@name", r.GroupName ?? string.Empty, "@storename", r.SubjStoreName ?? string.Empty,
								"@subject", r.SubjectName ?? string.Empty, "@quota", r.Quata, "@executings", r.Executings, "@text1", r.ExtraText1 ?? string.Empty,
								"@int1", r.ExtraInt1, "@int2", r.ExtraInt2, "@bool1", r.ExtraBool1 ? 1 : 0, "@bool2", r.ExtraBool2 ? 1 : 0 });
							ServerStore.Execute(connection, "INSERT OR REPLACE INTO SurveyorAssignings (OrgID, InstanceID, GroupID, IsUser, GroupName, Mode, SubjStoreID, SubSubjStoreID, " +
								"SubjStoreName, UserUnique, SubjectName, Quota, Executings, ExtraText1, ExtraInt1, ExtraInt2, ExtraBool1, ExtraBool2) VALUES (@org, @instance, @group, " +
								"@user, @name, @mode, @store, @substore, @storename, @unique, @subject, @quota, @executings, @text1, @int1, @int2, @bool1, @bool2)", args.ToArray());
						}
						else if (r.UpdateMode)
						{
							List<object> args = new List<object>(key);
							args.AddRange(new object[] { "@newmode", (int)r.NewMode });
							ServerStore.Execute(connection, "UPDATE OR REPLACE SurveyorAssignings SET Mode = @newmode WHERE " + kKey, args.ToArray());
						}
						else
							ServerStore.Execute(connection, "DELETE FROM SurveyorAssignings WHERE " + kKey, key);
					}
					transaction.Commit();
				}
				return null;
			}));
		}

		#endregion

		#region Subject stores and the stores of results

		/// <summary>The organisation's subject stores, as the sub-stores of the store provider inStoreID.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSubStores", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public STGSubStore[] GetSubStores(int inStoreID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable stores = ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT StoreID, Name, Header FROM SubjStores WHERE OrgID = @org AND Deleted = 0 ORDER BY StoreID", "@org", account.OrgID));
			STGSubStore[] subStores = new STGSubStore[stores.Rows.Count];
			for (int i = 0; i < subStores.Length; i++)
			{
				HeaderItem[] header = HeaderItem.ToArray((string)stores.Rows[i]["Header"]);
				subStores[i] = new STGSubStore();
				subStores[i].StoreID = inStoreID.ToString();
				subStores[i].SubStoreID = Convert.ToString(stores.Rows[i]["StoreID"]);
				subStores[i].Name = (string)stores.Rows[i]["Name"];
				subStores[i].NameColName = FieldOf(header, item => item.isName);
				subStores[i].EmailColName = FieldOf(header, item => (item.notify & (uint)NotifyType.eNotifyTag.Mail) != 0);
				subStores[i].TagColName = FieldOf(header, item => item.isTag);
			}
			return subStores;
		}

		/// <summary>
		/// The subject stores whose subjects can be assigned to an instance: the organisation's own
		/// stores, as the sub-stores of the built-in store provider 0 (the stand-in has no other
		/// store providers). Null when it is no instance of the organisation.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAvailableSubStores", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public STGSubStore[] GetAvailableSubStores(decimal inInstanceID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			if (!ServerStore.Run(connection => InstanceExists(connection, account, inInstanceID)))
			{
				Done(kNoInstance);
				return null;
			}
			return GetSubStores(0);
		}

		/// <summary>
		/// The subject stores of a survey's results (their SubjStoreID and SubSubjStoreID), each with
		/// the rows of the subjects given for it (none when no subjects are given).
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetResultsSubjStores", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public STGSubStoreData[] GetResultsSubjStores(Guid inSurveyID, SubjectUniques[] inSubjects)
		{
			Account account = Auth();
			if (account == null)
				return null;
			STGSubStoreData[] stores = ResultStores(account, inSurveyID, inSubjects, "SubjStoreID", "SubSubjStoreID");
			Done(stores == null ? "No such survey." : null);
			return stores;
		}

		/// <summary>The location stores of a survey's results (their LocationStoreID), without rows.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetLocationInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public STGSubStoreData[] GetLocationInfo(Guid inSurveyID)
		{
			return GetLocationInfoData(inSurveyID, null);
		}

		/// <summary>The location stores of a survey's results, each with the rows of the locations given for it (UserUnique: the location's ID).</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetLocationInfoData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public STGSubStoreData[] GetLocationInfoData(Guid inSurveyID, SubjectUniques[] inSubjects)
		{
			Account account = Auth();
			if (account == null)
				return null;
			STGSubStoreData[] stores = ResultStores(account, inSurveyID, inSubjects, "LocationStoreID", "LocationStoreID");
			Done(stores == null ? "No such survey." : null);
			return stores;
		}

		#endregion
	}
}
