// Stand-in for the remote server: the Payments service (WSPayments.asmx), with the SOAP actions,
// namespaces, headers and wire types of the suite's proxy
// SurveyToGo.WebServices.Services.Payments.WSPayments, and only the web methods the suite calls.
// The stand-in keeps no payments: nothing has been paid, and no payment scheme can be set up.
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using SurveyToGo.WebServices.Services.Payments;

namespace STGServer.Services
{
	[WebService(Namespace = WSPayments.Namespace)]
	[WebServiceBinding(Name = "WSPaymentsSoap", Namespace = WSPayments.Namespace)]
	public class WSPayments : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		public const string NoPayments = "This server keeps no payments.";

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

		/// <summary>A change the stand-in refuses: outErrors tells why.</summary>
		private bool Refuse(out string outErrors)
		{
			outErrors = Auth() == null ? AuthInfoHeaderValue.ErrorMessage : NoPayments;
			return false;
		}

		/// <summary>A list that is empty for a signed-in caller (nothing paid), null otherwise.</summary>
		private T[] Nothing<T>(out string outErrors)
		{
			Account account = Auth();
			outErrors = AuthInfoHeaderValue.ErrorMessage;
			return account == null ? null : new T[0];
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AddPaymentInfo(PaymentInfoWire inPaymentInfo, out PaymentInfoWire outPaymentInfo, out string outErrors)
		{
			outPaymentInfo = null;
			return Refuse(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "EditPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool EditPaymentInfo(PaymentInfoWire inPaymentInfo, out PaymentInfoWire outPaymentInfo, out string outErrors)
		{
			outPaymentInfo = null;
			return Refuse(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "DeletePaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeletePaymentInfo(int inPaymentInfoID, out string outErrors)
		{
			return Refuse(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "AttachSurveyToExistingPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AttachSurveyToExistingPaymentInfo(Guid inSurveyID, int inPaymentInfoID, out string outErrors)
		{
			return Refuse(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "PostPaymentManual", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool PostPaymentManual(PaymentDataWire[] inPDataObject, out PaymentDataWire[] outPDataObject, out string outErrors)
		{
			outPDataObject = null;
			return Refuse(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetOrgPaymentInfos", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentInfoWire[] GetOrgPaymentInfos(out string outErrors)
		{
			return Nothing<PaymentInfoWire>(out outErrors);
		}

		/// <summary>A survey's payment scheme: none.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveyPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentInfoWire GetSurveyPaymentInfo(Guid inSurveyId, out string outErrors)
		{
			Auth();
			outErrors = AuthInfoHeaderValue.ErrorMessage;
			return null;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveysByPaymentInfo", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SurveyDetailsForPaymentsWire[] GetSurveysByPaymentInfo(int inPaymentInfoID, out string outErrors)
		{
			return Nothing<SurveyDetailsForPaymentsWire>(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetMonthlyPaymentByUserId", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentByUserId(string inUserID, int inMonth, int inYear, out string outErrors)
		{
			return Nothing<PaymentDataReportWire>(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetMonthlyPaymentByUserIds", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentByUserIds(string[] inUserIDs, int inMonth, int inYear, out string outErrors)
		{
			return Nothing<PaymentDataReportWire>(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetMonthlyPaymentsForOrgPerUserReport", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentDataReportWire[] GetMonthlyPaymentsForOrgPerUserReport(int inMonth, int inYear, out string outErrors)
		{
			return Nothing<PaymentDataReportWire>(out outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetPaymentForSurveyPerUser", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public PaymentDataReportWire[] GetPaymentForSurveyPerUser(Guid inSurveyID, DateTime inFrom, DateTime inTo, bool inFilterByDate, out string outErrors)
		{
			return Nothing<PaymentDataReportWire>(out outErrors);
		}
	}
}
