// Stand-in for the remote server: the Payments service (WSPayments.asmx), with the SOAP actions,
// namespaces, headers and wire types of the suite's proxy
// SurveyToGo.WebServices.Services.Payments.WSPayments, and only the web methods the suite calls.
// An organisation's payment schemes for its surveyors, the scheme of each survey and the payments
// entered by hand are kept in its store (tables made when missing); the reports list one payment for
// each result of a survey with a scheme (its base pay, bonus, travel and purchases) and each payment
// entered by hand (miscellaneous), at the date of the result's upload or of the entry.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.WebServices.Services.Payments;

namespace STGServer.Services
{
	[WebService(Namespace = WSPayments.Namespace)]
	[WebServiceBinding(Name = "WSPaymentsSoap", Namespace = WSPayments.Namespace)]
	public class WSPayments : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		public const string NoScheme = "No payment scheme of the organization has this ID.";
		public const string NoSubject = "No result of the organization's surveys has this subject ID.";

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

		private const string kTables = "CREATE TABLE IF NOT EXISTS PaymentInfos (PaymentInfoID INTEGER PRIMARY KEY AUTOINCREMENT, OrgID TEXT NOT NULL, " +
			"Name TEXT, BasePay TEXT NOT NULL, BonusType INTEGER NOT NULL, BonusValue TEXT NOT NULL, TravelValue TEXT NOT NULL, PurchaseValue TEXT NOT NULL, " +
			"CommentCreated TEXT, UserCreated TEXT, DateCreated INTEGER NOT NULL); " +
			"CREATE TABLE IF NOT EXISTS SurveyPaymentInfos (SurveyID TEXT PRIMARY KEY, OrgID TEXT NOT NULL, PaymentInfoID INTEGER NOT NULL); " +
			"CREATE TABLE IF NOT EXISTS PaymentData (PaymentDataID INTEGER PRIMARY KEY AUTOINCREMENT, OrgID TEXT NOT NULL, PaymentInfoID INTEGER NOT NULL, " +
			"SurveyID TEXT NOT NULL, SubjectID INTEGER NOT NULL, UserID TEXT, Amount TEXT NOT NULL, ActionComment TEXT, ActionExtraInfo TEXT, " +
			"ActionDate INTEGER NOT NULL, ActionUserID TEXT)";

		/// <summary>Auth, then inWork over the store (its payment tables made when missing); outErrors tells why it failed.</summary>
		private T Run<T>(out string outErrors, Func<Account, SqliteConnection, T> inWork)
		{
			Account account = Auth();
			outErrors = AuthInfoHeaderValue.ErrorMessage;
			if (account == null)
				return default(T);
			return ServerStore.Run(connection =>
			{
				ServerStore.Execute(connection, kTables);
				return inWork(account, connection);
			});
		}

		private static string Money(decimal inValue)
		{
			return inValue.ToString(CultureInfo.InvariantCulture);
		}

		private static decimal Money(object inValue)
		{
			return decimal.Parse(Convert.ToString(inValue), CultureInfo.InvariantCulture);
		}

		private static PaymentInfoWire ToWire(DataRow inRow)
		{
			PaymentInfoWire info = new PaymentInfoWire();
			info.ID = Convert.ToInt32(inRow["PaymentInfoID"]);
			info.PaymentInfoName = Convert.ToString(inRow["Name"]);
			info.BasePay = Money(inRow["BasePay"]);
			info.BonusType = (eBonusType)Convert.ToInt32(inRow["BonusType"]);
			info.BonusValue = Money(inRow["BonusValue"]);
			info.TravelValue = Money(inRow["TravelValue"]);
			info.PurchaseValue = Money(inRow["PurchaseValue"]);
			info.CommentCreated = Convert.ToString(inRow["CommentCreated"]);
			info.UserCreated = Convert.ToString(inRow["UserCreated"]);
			info.DateCreated = new DateTime((long)inRow["DateCreated"]);
			return info;
		}

		/// <summary>The organisation's scheme of that ID; null when it has none.</summary>
		private static PaymentInfoWire ReadInfo(SqliteConnection inConnection, Account inAccount, long inPaymentInfoID)
		{
			DataTable rows = ServerStore.Query(inConnection, "SELECT * FROM PaymentInfos WHERE PaymentInfoID = @id AND OrgID = @org", "@id", inPaymentInfoID, "@org", inAccount.OrgID);
			return rows.Rows.Count == 0 ? null : ToWire(rows.Rows[0]);
		}

		/// <summary>Stores a scheme's values under its ID (a new one when inID is 0); the scheme as stored.</summary>
		private static PaymentInfoWire WriteInfo(SqliteConnection inConnection, Account inAccount, PaymentInfoWire inInfo, long inID)
		{
			object[] values = { "@org", inAccount.OrgID, "@name", inInfo.PaymentInfoName, "@base", Money(inInfo.BasePay), "@type", (int)inInfo.BonusType,
				"@bonus", Money(inInfo.BonusValue), "@travel", Money(inInfo.TravelValue), "@purchase", Money(inInfo.PurchaseValue), "@comment", inInfo.CommentCreated,
				"@user", inAccount.UserName, "@date", DateTime.Now.Ticks, "@id", inID };
			if (inID == 0)
			{
				ServerStore.Execute(inConnection, "INSERT INTO PaymentInfos (OrgID, Name, BasePay, BonusType, BonusValue, TravelValue, PurchaseValue, CommentCreated, UserCreated, DateCreated) " +
					"VALUES (@org, @name, @base, @type, @bonus, @travel, @purchase, @comment, @user, @date)", values);
				inID = ServerStore.LastID(inConnection);
			}
			else
			{
				ServerStore.Execute(inConnection, "UPDATE PaymentInfos SET Name = @name, BasePay = @base, BonusType = @type, BonusValue = @bonus, TravelValue = @travel, " +
					"PurchaseValue = @purchase, CommentCreated = @comment WHERE PaymentInfoID = @id AND OrgID = @org", values);
			}
			return ReadInfo(inConnection, inAccount, inID);
		}

		/// <summary>
		/// The payments of the organisation's surveys (inSurveyID: of that survey only) made from inFrom
		/// until before inTo, to inUserIDs (null: anyone), by date: one for each live result of a survey
		/// with a scheme, to the result's surveyor, and one for each payment entered by hand.
		/// </summary>
		private PaymentDataReportWire[] Report(Guid? inSurveyID, DateTime inFrom, DateTime inTo, string[] inUserIDs, out string outErrors)
		{
			Account account = Auth();
			outErrors = AuthInfoHeaderValue.ErrorMessage;
			if (account == null)
				return null;
			DataTable surveys = ServerStore.Run(connection =>
			{
				ServerStore.Execute(connection, kTables);
				return ServerStore.Query(connection, "SELECT s.SurveyID, s.InfoXml, i.* FROM Surveys s LEFT JOIN SurveyPaymentInfos a ON a.SurveyID = s.SurveyID AND a.OrgID = s.OrgID " +
					"LEFT JOIN PaymentInfos i ON i.PaymentInfoID = a.PaymentInfoID WHERE s.OrgID = @org AND s.Deleted = 0 AND (@survey IS NULL OR s.SurveyID = @survey)",
					"@org", account.OrgID, "@survey", inSurveyID.HasValue ? inSurveyID.Value.ToString() : null);
			});
			Dictionary<string, string> userNames = ServerStore.Run(connection =>
			{
				Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (DataRow user in ServerStore.Query(connection, "SELECT UserID, UserName FROM Users WHERE OrgID = @org", "@org", account.OrgID).Rows)
					names[(string)user["UserID"]] = (string)user["UserName"];
				return names;
			});
			List<string> users = inUserIDs == null ? null : new List<string>(inUserIDs);
			List<PaymentDataReportWire> payments = new List<PaymentDataReportWire>();
			foreach (DataRow survey in surveys.Rows)
			{
				Guid surveyID = new Guid((string)survey["SurveyID"]);
				DataTable info = Storage.ReadDataSet((string)survey["InfoXml"]).Tables["Surveys"];
				string surveyName = info != null && info.Columns.Contains("SurveyName") && info.Rows.Count == 1 ? Convert.ToString(info.Rows[0]["SurveyName"]) : "";
				DataSet results = Storage.GetResultData(account, surveyID);
				Dictionary<string, DateTime> uploaded = ServerStore.Run(connection =>
				{
					Dictionary<string, DateTime> dates = new Dictionary<string, DateTime>();
					foreach (DataRow row in ServerStore.Query(connection, "SELECT SubjectID, TimeAdded FROM Results WHERE SurveyID = @id AND Deleted = 0", "@id", surveyID.ToString()).Rows)
						dates[Convert.ToString(row["SubjectID"])] = new DateTime((long)row["TimeAdded"]);
					return dates;
				});
				if (survey["PaymentInfoID"] != DBNull.Value && results != null && results.Tables.Contains("Subjects"))
				{
					PaymentInfoWire scheme = ToWire(survey);
					DataTable surveyors = results.Tables["Surveyors"];
					foreach (DataRow subject in results.Tables["Subjects"].Rows)
					{
						DateTime date;
						if (!uploaded.TryGetValue(Convert.ToString(subject["SubjectID"]), out date))
							continue;
						DataRow surveyor = surveyors == null ? null : Array.Find(surveyors.Select(), row => Convert.ToString(row["SurveyorID"]) == Convert.ToString(subject["SurveyorID"]));
						string userID = surveyor == null ? "" : Convert.ToString(surveyor["UserID"]);
						PaymentDataReportWire payment = NewPayment(surveyID, surveyName, Convert.ToInt32(subject["SubjectID"]), date,
							userNames.ContainsKey(userID) ? userNames[userID] : surveyor == null ? "" : Convert.ToString(surveyor["SurveyorName"]));
						payment.BasePay = scheme.BasePay;
						payment.BonusValue = scheme.BonusType == eBonusType.Precentage ? decimal.Round(scheme.BasePay * scheme.BonusValue / 100, 2) : scheme.BonusValue;
						payment.TravelValue = scheme.TravelValue;
						payment.PurchaseValue = scheme.PurchaseValue;
						payment.TotalAmount = payment.BasePay + payment.BonusValue + payment.TravelValue + payment.PurchaseValue;
						if (date >= inFrom && date < inTo && (users == null || users.Contains(userID)))
							payments.Add(payment);
					}
				}
				foreach (DataRow entered in ServerStore.Run(connection => ServerStore.Query(connection, "SELECT * FROM PaymentData WHERE OrgID = @org AND SurveyID = @id AND ActionDate >= @from AND ActionDate < @to",
					"@org", account.OrgID, "@id", surveyID.ToString(), "@from", inFrom.Ticks, "@to", inTo.Ticks)).Rows)
				{
					string userID = Convert.ToString(entered["UserID"]);
					if (users != null && !users.Contains(userID))
						continue;
					PaymentDataReportWire payment = NewPayment(surveyID, surveyName, Convert.ToInt32(entered["SubjectID"]), new DateTime((long)entered["ActionDate"]),
						userNames.ContainsKey(userID) ? userNames[userID] : "");
					payment.MiscellaneousPay = payment.TotalAmount = Money(entered["Amount"]);
					payments.Add(payment);
				}
			}
			payments.Sort((a, b) => a.ActionDate.CompareTo(b.ActionDate));
			return payments.ToArray();
		}

		private static PaymentDataReportWire NewPayment(Guid inSurveyID, string inSurveyName, int inSubjectID, DateTime inDate, string inUserName)
		{
			PaymentDataReportWire payment = new PaymentDataReportWire();
			payment.SurveyID = inSurveyID;
			payment.SurveyName = inSurveyName;
			payment.SubjectID = inSubjectID;
			payment.ActionDate = inDate;
			payment.UserName = inUserName;
			return payment;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AddPaymentInfo(PaymentInfoWire inPaymentInfo, out PaymentInfoWire outPaymentInfo, out string outErrors)
		{
			PaymentInfoWire info = Run(out outErrors, (account, connection) => WriteInfo(connection, account, inPaymentInfo, 0));
			outPaymentInfo = info;
			return info != null;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "EditPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool EditPaymentInfo(PaymentInfoWire inPaymentInfo, out PaymentInfoWire outPaymentInfo, out string outErrors)
		{
			string error = null;
			PaymentInfoWire info = Run(out outErrors, (account, connection) =>
			{
				if (ReadInfo(connection, account, inPaymentInfo.ID) != null)
					return WriteInfo(connection, account, inPaymentInfo, inPaymentInfo.ID);
				error = NoScheme;
				return null;
			});
			outErrors = error ?? outErrors;
			outPaymentInfo = info;
			return info != null;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "DeletePaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeletePaymentInfo(int inPaymentInfoID, out string outErrors)
		{
			// The surveys of a deleted scheme are left without one; the payments entered stay.
			bool deleted = Run(out outErrors, (account, connection) =>
				ServerStore.Execute(connection, "DELETE FROM PaymentInfos WHERE PaymentInfoID = @id AND OrgID = @org", "@id", inPaymentInfoID, "@org", account.OrgID) > 0
				&& ServerStore.Execute(connection, "DELETE FROM SurveyPaymentInfos WHERE PaymentInfoID = @id AND OrgID = @org", "@id", inPaymentInfoID, "@org", account.OrgID) >= 0);
			if (!deleted && outErrors == null)
				outErrors = NoScheme;
			return deleted;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "AttachSurveyToExistingPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AttachSurveyToExistingPaymentInfo(Guid inSurveyID, int inPaymentInfoID, out string outErrors)
		{
			// An ID of no scheme (the attacher sends -1 when none is chosen) leaves the survey without one.
			string error = null;
			bool attached = Run(out outErrors, (account, connection) =>
			{
				if (ServerStore.Scalar(connection, "SELECT SurveyID FROM Surveys WHERE SurveyID = @survey AND OrgID = @org AND Deleted = 0", "@survey", inSurveyID.ToString(), "@org", account.OrgID) == null)
					error = "No survey of the organization has this ID.";
				else if (ReadInfo(connection, account, inPaymentInfoID) == null)
					ServerStore.Execute(connection, "DELETE FROM SurveyPaymentInfos WHERE SurveyID = @survey", "@survey", inSurveyID.ToString());
				else
					ServerStore.Execute(connection, "INSERT OR REPLACE INTO SurveyPaymentInfos (SurveyID, OrgID, PaymentInfoID) VALUES (@survey, @org, @id)",
						"@survey", inSurveyID.ToString(), "@org", account.OrgID, "@id", inPaymentInfoID);
				return error == null;
			});
			outErrors = error ?? outErrors;
			return attached;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "PostPaymentManual", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool PostPaymentManual(PaymentDataWire[] inPDataObject, out PaymentDataWire[] outPDataObject, out string outErrors)
		{
			// Each payment is to a result of the organisation's surveys, under the scheme its survey has then.
			string error = null;
			PaymentDataWire[] posted = Run(out outErrors, (account, connection) =>
			{
				List<PaymentDataWire> stored = new List<PaymentDataWire>();
				foreach (PaymentDataWire data in inPDataObject ?? new PaymentDataWire[0])
				{
					if (ServerStore.Scalar(connection, "SELECT SubjectID FROM Results WHERE SubjectID = @subject AND SurveyID = @survey AND OrgID = @org AND Deleted = 0",
						"@subject", data.SubjectId, "@survey", data.SurveyID.ToString(), "@org", account.OrgID) == null)
					{
						error = NoSubject;
						return null;
					}
					data.PaymentInfoID = Convert.ToInt32(ServerStore.Scalar(connection, "SELECT PaymentInfoID FROM SurveyPaymentInfos WHERE SurveyID = @survey", "@survey", data.SurveyID.ToString()) ?? 0);
					data.ActionDate = DateTime.Now;
					data.ActionUserid = account.UserID;
					ServerStore.Execute(connection, "INSERT INTO PaymentData (OrgID, PaymentInfoID, SurveyID, SubjectID, UserID, Amount, ActionComment, ActionExtraInfo, ActionDate, ActionUserID) " +
						"VALUES (@org, @info, @survey, @subject, @user, @amount, @comment, @extra, @date, @by)", "@org", account.OrgID, "@info", data.PaymentInfoID,
						"@survey", data.SurveyID.ToString(), "@subject", data.SubjectId, "@user", data.UserID, "@amount", Money(data.Amount), "@comment", data.ActionComment,
						"@extra", data.ActionExtraInfo, "@date", data.ActionDate.Ticks, "@by", data.ActionUserid);
					data.ID = (int)ServerStore.LastID(connection);
					stored.Add(data);
				}
				return stored.ToArray();
			});
			outErrors = error ?? outErrors;
			outPDataObject = posted;
			return posted != null;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetOrgPaymentInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentInfoWire[] GetOrgPaymentInfos(out string outErrors)
		{
			return Run(out outErrors, (account, connection) =>
			{
				List<PaymentInfoWire> infos = new List<PaymentInfoWire>();
				foreach (DataRow row in ServerStore.Query(connection, "SELECT * FROM PaymentInfos WHERE OrgID = @org ORDER BY PaymentInfoID", "@org", account.OrgID).Rows)
					infos.Add(ToWire(row));
				return infos.ToArray();
			});
		}

		/// <summary>A survey's payment scheme; null when it has none.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveyPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentInfoWire GetSurveyPaymentInfo(Guid inSurveyId, out string outErrors)
		{
			return Run(out outErrors, (account, connection) =>
			{
				object id = ServerStore.Scalar(connection, "SELECT PaymentInfoID FROM SurveyPaymentInfos WHERE SurveyID = @survey AND OrgID = @org", "@survey", inSurveyId.ToString(), "@org", account.OrgID);
				return id == null ? null : ReadInfo(connection, account, (long)id);
			});
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveysByPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyDetailsForPaymentsWire[] GetSurveysByPaymentInfo(int inPaymentInfoID, out string outErrors)
		{
			return Run(out outErrors, (account, connection) =>
			{
				List<SurveyDetailsForPaymentsWire> surveys = new List<SurveyDetailsForPaymentsWire>();
				foreach (DataRow row in ServerStore.Query(connection, "SELECT s.InfoXml FROM SurveyPaymentInfos a JOIN Surveys s ON s.SurveyID = a.SurveyID AND s.OrgID = a.OrgID AND s.Deleted = 0 " +
					"WHERE a.PaymentInfoID = @id AND a.OrgID = @org", "@id", inPaymentInfoID, "@org", account.OrgID).Rows)
				{
					DataTable info = Storage.ReadDataSet((string)row["InfoXml"]).Tables["Surveys"];
					SurveyDetailsForPaymentsWire survey = new SurveyDetailsForPaymentsWire();
					survey.SurveyName = info != null && info.Columns.Contains("SurveyName") && info.Rows.Count == 1 ? Convert.ToString(info.Rows[0]["SurveyName"]) : "";
					surveys.Add(survey);
				}
				return surveys.ToArray();
			});
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetMonthlyPaymentByUserId", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentByUserId(string inUserID, int inMonth, int inYear, out string outErrors)
		{
			return Report(null, new DateTime(inYear, inMonth, 1), new DateTime(inYear, inMonth, 1).AddMonths(1), new string[] { inUserID }, out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetMonthlyPaymentByUserIds", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentByUserIds(string[] inUserIDs, int inMonth, int inYear, out string outErrors)
		{
			return Report(null, new DateTime(inYear, inMonth, 1), new DateTime(inYear, inMonth, 1).AddMonths(1), inUserIDs ?? new string[0], out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetMonthlyPaymentsForOrgPerUserReport", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentsForOrgPerUserReport(int inMonth, int inYear, out string outErrors)
		{
			return Report(null, new DateTime(inYear, inMonth, 1), new DateTime(inYear, inMonth, 1).AddMonths(1), null, out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetPaymentForSurveyPerUser", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentDataReportWire[] GetPaymentForSurveyPerUser(Guid inSurveyID, DateTime inFrom, DateTime inTo, bool inFilterByDate, out string outErrors)
		{
			return Report(inSurveyID, inFilterByDate ? inFrom : DateTime.MinValue, inFilterByDate ? inTo : DateTime.MaxValue, null, out outErrors);
		}
	}
}
