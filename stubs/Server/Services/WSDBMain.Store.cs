// Stand-in for the remote server: the DBMain web methods that the designer's server store (039
// SurveyToGo.Storing.WebService) calls for folders, folder items, surveys, instances and results,
// with the SOAP actions, element names, headers and CompressExtension of the suite's proxy
// SurveyToGo.WebServices.Services.DBMain.WSDBMain. Each checks the login header and answers in the
// AuthInfoHeader; the work is done by Storage.
using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using SurveyToGo.WebServices.Services.DBMain;

namespace STGServer.Services
{
	public partial class WSDBMain
	{
		/// <summary>Answers a call that passed sign-in: true, or false with inError in the AuthInfoHeader.</summary>
		private bool Done(string inError)
		{
			if (inError != null)
				Fail(inError);
			return inError == null;
		}

		#region Folders and items

		[WebMethod]
		[SoapDocumentMethod(kAction + "SetFolderName", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool SetFolderName(int inFolderID, string inName)
		{
			Account account = Auth();
			return account != null && Done(Storage.SetFolderName(account, inFolderID, inName) ? null : "No such folder.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "SetFolderDesc", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SetFolderDesc(int inFolderID, string inDescription)
		{
			Account account = Auth();
			return account != null && Done(Storage.SetFolderDesc(account, inFolderID, inDescription) ? null : "No such folder.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "MoveFolder", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool MoveFolder(int inFolderID, int inDestFolderID)
		{
			Account account = Auth();
			return account != null && Done(Storage.MoveFolder(account, inFolderID, inDestFolderID));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteFolder", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteFolder(int inFolderID)
		{
			Account account = Auth();
			return account != null && Done(Storage.DeleteFolder(account, inFolderID));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetAllSurveysFolder", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool GetAllSurveysFolder(int inFolderID, out Guid[] outSurveyIDs)
		{
			outSurveyIDs = null;
			Account account = Auth();
			if (account == null)
				return false;
			outSurveyIDs = Storage.GetAllSurveysFolder(account, inFolderID);
			return Done(outSurveyIDs != null ? null : "No such folder.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "AddItem", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AddItem(FolderItemWire inItem)
		{
			Account account = Auth();
			return account != null && Done(Storage.AddItem(account, inItem));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteItemFromFolder", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteItemFromFolder(FolderItemWire inItem)
		{
			Account account = Auth();
			return account != null && Done(Storage.DeleteItem(account, inItem) ? null : "No such item in the folder.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "MoveItem", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool MoveItem(Guid inItemID, int inDestFolderID)
		{
			Account account = Auth();
			return account != null && Done(Storage.MoveItem(account, inItemID, inDestFolderID));
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetItemById", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public FolderItemWire GetItemById(Guid inItemID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			FolderItemWire item = Storage.GetItem(account, inItemID);
			if (item == null)
				Fail("No such item.");
			return item;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "FindItems", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet FindItems(FolderItemsFilterWire inFilter)
		{
			Account account = Auth();
			return account == null ? null : Storage.FindItems(account, inFilter);
		}

		#endregion

		#region Surveys

		[WebMethod]
		[SoapDocumentMethod(kAction + "FindSurveys", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet FindSurveys(SurveyFilterWire inFilter)
		{
			Account account = Auth();
			return account == null ? null : Storage.FindSurveys(account, inFilter);
		}

		/// <summary>The proxy's DeleteSurvey(Guid): marks the survey deleted.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteSurveyLogical", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool DeleteSurveyLogical(Guid inSurveyID)
		{
			return DeleteSurvey(inSurveyID, false);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteSurvey", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool DeleteSurvey(Guid inSurveyID, bool inPermanently)
		{
			Account account = Auth();
			return account != null && Done(Storage.DeleteSurvey(account, inSurveyID, inPermanently) ? null : "No such survey.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "RestoreSurvey", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool RestoreSurvey(Guid inSurveyID)
		{
			Account account = Auth();
			return account != null && Done(Storage.RestoreSurvey(account, inSurveyID) ? null : "No deleted survey to restore (or the survey is in use).");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "SetSurveyMode", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SetSurveyMode(Guid inSurveyID, byte inSurveyMode, out SurveyServerDataWire outSurveyServerData, out string outErrors)
		{
			outSurveyServerData = null;
			outErrors = string.Empty;
			Account account = Auth();
			if (account == null)
				return false;
			if (!Storage.SetSurveyMode(account, inSurveyID, inSurveyMode, out outSurveyServerData))
				outErrors = "No such survey.";
			return Done(outSurveyServerData != null ? null : outErrors);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "SaveSurveyAs", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SaveSurveyAs(Guid inOrigSurveyID, Guid inCopySurveyID, string inNewName, int inFolderID)
		{
			Account account = Auth();
			return account != null && Done(Storage.SaveSurveyAs(account, inOrigSurveyID, inCopySurveyID, inNewName, inFolderID));
		}

		#endregion

		#region Instances

		[WebMethod]
		[SoapDocumentMethod(kAction + "SetInstance", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public decimal SetInstance(Guid inSurveyID, DataSet inInstance)
		{
			Account account = Auth();
			if (account == null)
				return -1;
			decimal id = Storage.SetInstance(account, inSurveyID, inInstance);
			if (id == -1)
				Fail("The instance was not stored (no such survey or instance, or no Instances row was sent).");
			return id;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetInstance", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetInstance(decimal inInstanceID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet instance = Storage.GetInstance(account, inInstanceID);
			if (instance == null)
				Fail("No such instance.");
			return instance;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetInstanceHeaders", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetInstanceHeaders(Guid inSurveyID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet headers = Storage.GetInstanceHeaders(account, inSurveyID);
			if (headers == null)
				Fail("No such survey.");
			return headers;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "SetInstanceAttribs", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool SetInstanceAttribs(decimal inInstanceID, InstanceAttribs inInstanceAttribs)
		{
			Account account = Auth();
			return account != null && Done(Storage.SetInstanceAttribs(account, inInstanceID, inInstanceAttribs) ? null : "No such instance.");
		}

		/// <summary>The proxy's DeleteInstance.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteInstances", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool DeleteInstances(Guid inSurveyID, decimal inInstanceID)
		{
			Account account = Auth();
			return account != null && Done(Storage.DeleteInstance(account, inSurveyID, inInstanceID) ? null : "No such instance.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSurveyIdByInstanceID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public Guid GetSurveyIdByInstanceID(decimal inInstanceID)
		{
			Account account = Auth();
			if (account == null)
				return Guid.Empty;
			Guid id = Storage.GetSurveyIdByInstanceID(account, inInstanceID);
			if (id == Guid.Empty)
				Fail("No such instance.");
			return id;
		}

		#endregion

		#region Results

		/// <summary>The proxy's DeleteResults(Guid): marks the results deleted.</summary>
		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteResultsLogical", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool DeleteResultsLogical(Guid inSurveyID)
		{
			return DeleteResults(inSurveyID, false);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "DeleteResults", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool DeleteResults(Guid inSurveyID, bool inPermanently)
		{
			Account account = Auth();
			return account != null && Done(Storage.DeleteResults(account, inSurveyID, inPermanently) ? null : "No such survey.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "RestoreResults", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool RestoreResults(Guid inSurveyID)
		{
			Account account = Auth();
			return account != null && Done(Storage.RestoreResults(account, inSurveyID) ? null : "No such survey.");
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "FindResults", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet FindResults(ResultFilterWire inFilter, bool inNoResults)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet results = Storage.FindResults(account, inFilter, inNoResults);
			if (results == null)
				Fail("No such survey.");
			return results;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "FindResultsXML", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public string FindResultsXML(ResultFilterWire inFilter, bool inNoResults, bool inStartRequest, bool inEndRequest)
		{
			Account account = Auth();
			if (account == null)
				return null;
			string xml = Storage.FindResultsXML(account, inFilter, inNoResults, inStartRequest, inEndRequest);
			if (xml == null)
				Fail("No such survey.");
			return xml;
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetSubjectDataIDs", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int[] GetSubjectDataIDs(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter)
		{
			Account account = Auth();
			return account == null ? null : Storage.GetSubjectDataIDs(account, inSurveyFilter, inResultFilter);
		}

		[WebMethod]
		[SoapDocumentMethod(kAction + "GetXmlResultsForExport", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public string GetXmlResultsForExport(Guid surveyId, int[] subjectIDs, bool inIgnoreNulls, int[] inQuestionIDs, out string outErrorMessage)
		{
			outErrorMessage = string.Empty;
			Account account = Auth();
			if (account == null)
			{
				outErrorMessage = AuthInfoHeaderValue.ErrorMessage;
				return null;
			}
			string xml = Storage.GetXmlResultsForExport(account, surveyId, subjectIDs, inIgnoreNulls, inQuestionIDs, out outErrorMessage);
			if (xml == null)
				Fail(outErrorMessage);
			return xml;
		}

		#endregion
	}
}
