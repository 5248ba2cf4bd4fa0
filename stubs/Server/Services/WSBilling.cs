// Stand-in for the remote server: the Billing service (WSBilling.asmx), with the SOAP actions,
// namespaces, headers and wire types of the suite's proxy
// SurveyToGo.WebServices.Services.Billing.WSBilling, and only the web methods the suite calls.
// The stand-in keeps no billing account: no credit comes in, and nothing can be bought, granted or
// transferred. What it has used is counted from its store: one interview for each result uploaded
// to its surveys, and the attachments of those results; it sends no SMS. Its balance at any time is
// minus the results uploaded before then (uploads are never refused for it).
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using SurveyToGo.WebServices.Services.Billing;

namespace STGServer.Services
{
	[WebService(Namespace = WSBilling.Namespace)]
	[WebServiceBinding(Name = "WSBillingSoap", Namespace = WSBilling.Namespace)]
	public class WSBilling : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		public const string NoCredit = "The organization has no credit: this server keeps no billing account.";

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

		/// <summary>Auth, and the organisation asked about must be the caller's own or one that it manages.</summary>
		private Account Auth(string inOrgID, out string outError)
		{
			Account account = Auth();
			outError = AuthInfoHeaderValue.ErrorMessage;
			if (account != null && !ServerStore.Run(connection => WSDBMain.IsOwnOrManaged(connection, account, inOrgID)))
			{
				AuthInfoHeaderValue.NotAuthorized = true;
				AuthInfoHeaderValue.ErrorMessage = outError = "Not the organization of the signed-in user or one it manages.";
				return null;
			}
			return account;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAccountBalanace", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int GetAccountBalanace(string inOrgID, out string outErrors)
		{
			return Auth(inOrgID, out outErrors) == null ? 0 : BalanceAt(inOrgID, DateTime.MaxValue);
		}

		/// <summary>The organisation's balance at a time: a debit of one for each result uploaded before it, no credit.</summary>
		private static int BalanceAt(string inOrgID, DateTime inTime)
		{
			return -UsedResults(inOrgID, DateTime.MinValue, inTime).Rows.Count;
		}

		/// <summary>The results uploaded to the organisation's surveys between two dates (SurveyID, SurveyName, SubjectID, Date), oldest first.</summary>
		private static DataTable UsedResults(string inOrgID, DateTime inStart, DateTime inEnd)
		{
			return ServerStore.Run(connection =>
			{
				Dictionary<string, string> names = new Dictionary<string, string>();
				foreach (DataRow survey in ServerStore.Query(connection, "SELECT SurveyID, InfoXml FROM Surveys WHERE OrgID = @org ORDER BY Deleted DESC", "@org", inOrgID).Rows)
				{
					DataTable info = Storage.ReadDataSet((string)survey["InfoXml"]).Tables["Surveys"];
					names[(string)survey["SurveyID"]] = info != null && info.Columns.Contains("SurveyName") && info.Rows.Count == 1 ? Convert.ToString(info.Rows[0]["SurveyName"]) : "";
				}
				DataTable used = new DataTable("AccountUsage");
				used.Columns.Add("SurveyID", typeof(string));
				used.Columns.Add("SurveyName", typeof(string));
				used.Columns.Add("SubjectID", typeof(int));
				used.Columns.Add("Date", typeof(DateTime));
				foreach (DataRow result in ServerStore.Query(connection, "SELECT SurveyID, SubjectID, TimeAdded FROM Results WHERE OrgID = @org AND TimeAdded >= @start AND TimeAdded < @end ORDER BY TimeAdded",
					"@org", inOrgID, "@start", inStart.Ticks, "@end", inEnd.Ticks).Rows)
				{
					string name;
					names.TryGetValue((string)result["SurveyID"], out name);
					used.Rows.Add(result["SurveyID"], name ?? "", Convert.ToInt32(result["SubjectID"]), new DateTime((long)result["TimeAdded"]));
				}
				return used;
			});
		}

		/// <summary>The month's usage: a row for each result uploaded in it (one interview used), in the columns the monthly usage report reads.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetDetailedAccountBalanace", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetDetailedAccountBalanace(string inOrgID, int inYear, int inMonth, out string outErrors)
		{
			if (Auth(inOrgID, out outErrors) == null)
				return null;
			DateTime start = new DateTime(inYear, inMonth, 1);
			DataTable used = UsedResults(inOrgID, start, start.AddMonths(1));
			used.Columns.Add("Results", typeof(int)).DefaultValue = 1;
			used.Columns.Add("Comment", typeof(string));
			foreach (DataRow row in used.Rows)
			{
				row["Results"] = 1;
				row["Comment"] = "Result uploaded";
			}
			DataSet usage = new DataSet("AccountBalance");
			usage.Tables.Add(used);
			return usage;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAccountReportForPeriod", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public GroupedBillingInfoWire[] GetAccountReportForPeriod(string inOrgID, DateTime inFromDate, DateTime inToDate, out int outPeriodStartBalance, out int outPeriodEndBalance, out int outCurrentBalance, out string outErrors)
		{
			outPeriodStartBalance = outPeriodEndBalance = outCurrentBalance = 0;
			if (Auth(inOrgID, out outErrors) == null)
				return null;
			// The interviews used, by survey and month, and the balances at the period's start and end and now.
			outPeriodStartBalance = BalanceAt(inOrgID, inFromDate);
			outPeriodEndBalance = BalanceAt(inOrgID, inToDate);
			outCurrentBalance = BalanceAt(inOrgID, DateTime.MaxValue);
			List<GroupedBillingInfoWire> used = new List<GroupedBillingInfoWire>();
			Dictionary<string, GroupedBillingInfoWire> groups = new Dictionary<string, GroupedBillingInfoWire>();
			foreach (DataRow row in UsedResults(inOrgID, inFromDate, inToDate).Rows)
			{
				int yearMonth = ((DateTime)row["Date"]).Year * 100 + ((DateTime)row["Date"]).Month;
				string key = row["SurveyID"] + "/" + yearMonth;
				GroupedBillingInfoWire group;
				if (!groups.TryGetValue(key, out group))
				{
					group = new GroupedBillingInfoWire();
					group.Action = eBillingAccountAction.SurveyUsed;
					group.YearMonth = yearMonth;
					group.SurveyID = new Guid((string)row["SurveyID"]);
					group.SurveyName = (string)row["SurveyName"];
					group.Comment = group.RefOrgId = "";
					groups[key] = group;
					used.Add(group);
				}
				group.ResultValue++;
			}
			return used.ToArray();
		}

		/// <summary>The period's usage, newest first: one interview used (a debit of 1) for each result uploaded, with the balances at the period's start and now.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAccountUsagePeriodWithBalance", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public BillingInfoWire[] GetAccountUsagePeriodWithBalance(string inOrgID, DateTime inFromDate, DateTime inToDate, out int outPeriodStartBalance, out int outCurrentBalance, out string outErrors)
		{
			outPeriodStartBalance = outCurrentBalance = 0;
			if (Auth(inOrgID, out outErrors) == null)
				return null;
			outPeriodStartBalance = BalanceAt(inOrgID, inFromDate);
			outCurrentBalance = BalanceAt(inOrgID, DateTime.MaxValue);
			List<BillingInfoWire> used = new List<BillingInfoWire>();
			foreach (DataRow row in UsedResults(inOrgID, inFromDate, inToDate).Rows)
			{
				BillingInfoWire info = new BillingInfoWire();
				info.TransID = (int)row["SubjectID"];
				info.Date = (DateTime)row["Date"];
				info.Action = eBillingAccountAction.SurveyUsed;
				info.ResultValue = -1;
				info.Comment = "Result uploaded: " + row["SurveyName"];
				info.SurveyID = new Guid((string)row["SurveyID"]);
				info.RefOrgId = info.UserID = "";
				used.Insert(0, info);
			}
			return used.ToArray();
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSMSUseSummary", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSMSUseSummary(string inOrgID, DateTime inStart, DateTime inEnd, eSMSUseSummaryGroup inGroupType, Guid[] inSurveyIDs, out string outError)
		{
			if (Auth(inOrgID, out outError) == null)
				return null;
			// The messages sent, by month (yyyyMM), and by survey when asked: none, as no SMS is sent.
			DataSet summary = new DataSet("SMSUseSummary");
			DataTable table = summary.Tables.Add("SMSUseSummary");
			table.Columns.Add("CreationMonth", typeof(int));
			if (inGroupType == eSMSUseSummaryGroup.ByMonthSurvey)
				table.Columns.Add("SurveyID", typeof(string));
			table.Columns.Add("Messages", typeof(int));
			return summary;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetResultAttachmentSummary", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetResultAttachmentSummary(string inOrgID, DateTime inStart, DateTime inEnd, eResultAttachmentSummaryGroup inGroupType, Guid[] inSurveyIDs, out string outError)
		{
			if (Auth(inOrgID, out outError) == null)
				return null;
			// The attachments added to the organisation's results, by month (yyyyMM), and by survey or type when asked.
			DataTable summary = new DataTable("ResultAttachmentSummary");
			summary.Columns.Add("CreationMonth", typeof(int));
			if (inGroupType == eResultAttachmentSummaryGroup.ByMonthSurvey)
				summary.Columns.Add("SurveyID", typeof(string));
			if (inGroupType == eResultAttachmentSummaryGroup.ByMonthType)
				summary.Columns.Add("Type", typeof(int));
			summary.Columns.Add("Attachments", typeof(int));
			summary.Columns.Add("Size", typeof(long));
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT SurveyID, Type, TimeAdded, Size FROM ResultAttachments WHERE OrgID = @org AND TimeAdded >= @start AND TimeAdded <= @end ORDER BY TimeAdded",
				"@org", inOrgID, "@start", inStart.Ticks, "@end", inEnd.Ticks)).Rows)
			{
				if (inSurveyIDs != null && inSurveyIDs.Length > 0 && Array.IndexOf(inSurveyIDs, new Guid((string)row["SurveyID"])) < 0)
					continue;
				DateTime added = new DateTime((long)row["TimeAdded"]);
				string filter = "CreationMonth = " + (added.Year * 100 + added.Month) +
					(summary.Columns.Contains("SurveyID") ? " AND SurveyID = '" + row["SurveyID"] + "'" : "") +
					(summary.Columns.Contains("Type") ? " AND Type = " + row["Type"] : "");
				DataRow[] found = summary.Select(filter);
				DataRow group = found.Length > 0 ? found[0] : summary.Rows.Add(added.Year * 100 + added.Month);
				if (found.Length == 0)
				{
					if (summary.Columns.Contains("SurveyID"))
						group["SurveyID"] = row["SurveyID"];
					if (summary.Columns.Contains("Type"))
						group["Type"] = Convert.ToInt32(row["Type"]);
					group["Attachments"] = 0;
					group["Size"] = 0L;
				}
				group["Attachments"] = (int)group["Attachments"] + 1;
				group["Size"] = (long)group["Size"] + Convert.ToInt64(row["Size"]);
			}
			DataSet data = new DataSet("ResultAttachmentSummary");
			data.Tables.Add(summary);
			return data;
		}

		/// <summary>The bytes the organisation stores; no storage is bought, so both limits are 0.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetOrgStorageUsage", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public long GetOrgStorageUsage(Guid inOrgID, out int outMaxSizePerFileMB, out int outMaxStorageMB, out string outError)
		{
			outMaxSizePerFileMB = outMaxStorageMB = 0;
			return Auth(inOrgID.ToString(), out outError) == null ? 0 : Storage.GetStoredBytes(inOrgID.ToString());
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetBillingURL", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public string GetBillingURL(string inOrgName, string inOrgID, out string outErrors)
		{
			if (Auth(inOrgID, out outErrors) != null)
				outErrors = "This server sells no credit.";
			return null;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "MasterAccountUsage", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool MasterAccountUsage(eBillingAccountAction inAction, int inReslutValue, string inComment, string inOrgId, out string outErrors)
		{
			if (Auth(inOrgId, out outErrors) != null)
				outErrors = NoCredit;
			return false;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "TransferFundsToOtherOrg", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool TransferFundsToOtherOrg(string inDestOrgID, int inResultAmount, string inComment, out string outErrors)
		{
			if (Auth() == null)
			{
				outErrors = AuthInfoHeaderValue.ErrorMessage;
				return false;
			}
			AuthInfoHeaderValue.NoCredits = true;
			AuthInfoHeaderValue.ErrorMessage = outErrors = NoCredit;
			return false;
		}
	}
}
