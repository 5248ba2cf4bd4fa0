// Stand-in for the remote server: the Billing service (WSBilling.asmx), with the SOAP actions,
// namespaces, headers and wire types of the suite's proxy
// SurveyToGo.WebServices.Services.Billing.WSBilling, and only the web methods the suite calls.
// The stand-in keeps no billing account: every organisation has no credit and has used nothing,
// and nothing can be bought, granted or transferred.
using System;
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

		/// <summary>Auth, and the organisation asked about must be the caller's own.</summary>
		private Account Auth(string inOrgID, out string outError)
		{
			Account account = Auth();
			outError = AuthInfoHeaderValue.ErrorMessage;
			if (account != null && !string.Equals(inOrgID, account.OrgID, StringComparison.OrdinalIgnoreCase))
			{
				AuthInfoHeaderValue.NotAuthorized = true;
				AuthInfoHeaderValue.ErrorMessage = outError = "Not the organization of the signed-in user.";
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
			Auth(inOrgID, out outErrors);
			return 0;
		}

		/// <summary>The month's usage: none, so no table.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetDetailedAccountBalanace", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetDetailedAccountBalanace(string inOrgID, int inYear, int inMonth, out string outErrors)
		{
			return Auth(inOrgID, out outErrors) == null ? null : new DataSet("AccountBalance");
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAccountReportForPeriod", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public GroupedBillingInfoWire[] GetAccountReportForPeriod(string inOrgID, DateTime inFromDate, DateTime inToDate, out int outPeriodStartBalance, out int outPeriodEndBalance, out int outCurrentBalance, out string outErrors)
		{
			outPeriodStartBalance = outPeriodEndBalance = outCurrentBalance = 0;
			return Auth(inOrgID, out outErrors) == null ? null : new GroupedBillingInfoWire[0];
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAccountUsagePeriodWithBalance", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public BillingInfoWire[] GetAccountUsagePeriodWithBalance(string inOrgID, DateTime inFromDate, DateTime inToDate, out int outPeriodStartBalance, out int outCurrentBalance, out string outErrors)
		{
			outPeriodStartBalance = outCurrentBalance = 0;
			return Auth(inOrgID, out outErrors) == null ? null : new BillingInfoWire[0];
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSMSUseSummary", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSMSUseSummary(string inOrgID, DateTime inStart, DateTime inEnd, eSMSUseSummaryGroup inGroupType, Guid[] inSurveyIDs, out string outError)
		{
			return Auth(inOrgID, out outError) == null ? null : new DataSet("SMSUseSummary");
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetResultAttachmentSummary", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetResultAttachmentSummary(string inOrgID, DateTime inStart, DateTime inEnd, eResultAttachmentSummaryGroup inGroupType, Guid[] inSurveyIDs, out string outError)
		{
			return Auth(inOrgID, out outError) == null ? null : new DataSet("ResultAttachmentSummary");
		}

		/// <summary>The bytes the organisation stores; no storage is bought, so both limits are 0.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetOrgStorageUsage", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public long GetOrgStorageUsage(Guid inOrgID, out int outMaxSizePerFileMB, out int outMaxStorageMB, out string outError)
		{
			outMaxSizePerFileMB = outMaxStorageMB = 0;
			Account account = Auth(inOrgID.ToString(), out outError);
			return account == null ? 0 : Storage.GetStoredBytes(account);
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
