// Stand-in for the remote server: the DBMain service (WSDBMain.asmx) for sign-in, version, folders,
// surveys and results, with the SOAP actions, namespaces, headers and wire types of the suite's
// proxy SurveyToGo.WebServices.Services.DBMain.WSDBMain, and only the web methods the suite calls.
using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using SurveyToGo.WebServices.Services.DBMain;

namespace STGServer.Services
{
	[WebService(Namespace = WSDBMain.Namespace)]
	[WebServiceBinding(Name = "WSDBMainSoap", Namespace = WSDBMain.Namespace)]
	public partial class WSDBMain : WebService
	{
		public const string Namespace = "http://lorbenix.net/STG_WebServices";
		private const string kAction = Namespace + "/";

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

		/// <summary>Tells the caller why a call that passed sign-in did nothing.</summary>
		private void Fail(string inError)
		{
			AuthInfoHeaderValue.ErrorMessage = inError;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "Test", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool Test()
		{
			return ServerStore.Run(connection => ServerStore.Scalar(connection, "SELECT COUNT(*) FROM Orgs") != null);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "Login", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool Login(out User outUser)
		{
			outUser = null;
			Account account = Auth();
			if (account == null)
				return false;
			outUser = new User();
			outUser.UserName = account.UserName;
			outUser.UserID = account.UserID;
			outUser.OrgID = account.OrgID;
			outUser.OrgEnglishName = account.OrgEnglishName;
			outUser.ExtRefNum = account.ExtRefNum;
			outUser.IsActive = account.IsActive;
			return true;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "CreateFolder", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public int CreateFolder(string inName, string inDesc, int inParentID)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			int id = Storage.CreateFolder(account, inName, inDesc, inParentID);
			if (id == -1)
				Fail("No such parent folder.");
			return id;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetFolderContents", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetFolderContents(int inFolderID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet contents = Storage.GetFolderContents(account, inFolderID);
			if (contents == null)
				Fail("No such folder.");
			return contents;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "AddSurvey", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AddSurvey(int inFolderID, Guid inSurveyID, DataSet inNewSurvey, out SurveyServerDataWire outSurveyServerData)
		{
			outSurveyServerData = null;
			Account account = Auth();
			if (account == null)
				return false;
			if (!Storage.AddSurvey(account, inFolderID, inSurveyID, inNewSurvey, out outSurveyServerData))
			{
				Fail("The survey was not added (no such folder, the survey exists, or no survey row was sent).");
				return false;
			}
			return true;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "SetSurveyDataFromXml", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SetSurveyDataFromXml(Guid inSurveyID, string surveyXmlString, out SurveyServerDataWire outSurveyServerData)
		{
			outSurveyServerData = null;
			Account account = Auth();
			if (account == null)
				return false;
			string error;
			if (!Storage.SetSurveyDataFromXml(account, inSurveyID, surveyXmlString, out outSurveyServerData, out error))
			{
				Fail(error);
				return false;
			}
			return true;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyXmlByIdParams", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public string GetSurveyXmlByIdParams(Guid inSurveyID, bool inWithUserLogic)
		{
			Account account = Auth();
			if (account == null)
				return null;
			string xml = Storage.GetSurveyXml(account, inSurveyID, inWithUserLogic);
			if (xml == null)
				Fail("No such survey.");
			return xml;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyInfoRow", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSurveyInfoRow(Guid inSurveyID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet info = Storage.GetSurveyInfoRow(account, inSurveyID);
			if (info == null)
				Fail("No such survey.");
			return info;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "AddResultsData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int[] AddResultsData(Guid inSurveyID, DataSet inResults, ExecuteInfo inExecuteInfo)
		{
			Account account = Auth();
			if (account == null)
				return new int[0];
			string error;
			int[] ids = Storage.AddResults(account, inSurveyID, inResults, out error);
			if (ids.Length == 0)
				Fail(error);
			return ids;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetResultsCount", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public int GetResultsCount(Guid inSurveyID)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			int count = Storage.GetResultsCount(account, inSurveyID);
			if (count == -1)
				Fail("No such survey.");
			return count;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetResultData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetResultData(Guid inSurveyID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet results = Storage.GetResultData(account, inSurveyID);
			if (results == null)
				Fail("No such survey.");
			return results;
		}

		/// <summary>
		/// True when the server holds an install package newer than inVersion: the stand-in holds
		/// none, so a client is always up to date.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "IsNewerMSI", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool IsNewerMSI(string inVersion)
		{
			Auth();
			return false;
		}

		/// <summary>The newest install package: the stand-in holds none.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "GetNewstMsi", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public byte[] GetNewstMsi()
		{
			if (Auth() != null)
				Fail("The server holds no install package.");
			return null;
		}
	}
}
