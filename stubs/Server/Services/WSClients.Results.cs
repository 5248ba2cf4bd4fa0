// Stand-in for the remote server: the Clients service's web methods by which the field client
// uploads results and their attachments, reads survey attachments and a survey's quota buckets,
// with the SOAP actions, namespaces, headers and wire types of the suite's proxy
// SurveyToGo.WebServices.Services.Clients.WSClients. The work is that of the DBMain service
// (WSDBMain.Rest.cs).
using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using SurveyToGo.WebServices.Services.Clients;
using DBMainWire = SurveyToGo.WebServices.Services.DBMain;

namespace STGServer.Services
{
	public partial class WSClients
	{
		/// <summary>Stores the results of a field client (each Subjects row names its survey); the new subject IDs in their order.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddResultsDataPDA", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int[] AddResultsDataPDA(DataSet inResults, out string outServerVer)
		{
			outServerVer = SignIn.SuiteVersion;
			Account account = Auth();
			if (account == null)
				return new int[0];
			string error;
			int[] ids = WSDBMain.AddResultsOfSurveys(account, inResults, out error);
			if (ids.Length == 0)
				AuthInfoHeaderValue.ErrorMessage = error;
			return ids;
		}

		/// <summary>Stores attachments of uploaded results (whole, or a header whose data follows in parts); each one's new ID, 0 when its result is unknown.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddResultsAttachments", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int[] AddResultsAttachments(ResultAttachmentWire[] inAttachments)
		{
			Account account = Auth();
			if (account == null)
				return null;
			int[] ids = WSDBMain.AddResultAttachments(account, Array.ConvertAll(inAttachments ?? new ResultAttachmentWire[0], attachment =>
			{
				if (attachment == null)
					return null;
				DBMainWire.ResultAttachmentWire wire = new DBMainWire.ResultAttachmentWire();
				wire.AttachID = attachment.AttachID;
				wire.SubjectID = attachment.SubjectID;
				wire.SurveyID = attachment.SurveyID;
				wire.QuestionID = attachment.QuestionID;
				wire.IterationIdx = attachment.IterationIdx;
				wire.Type = attachment.Type;
				wire.Name = attachment.Name;
				wire.Description = attachment.Description;
				wire.Flags = attachment.Flags;
				wire.Size = attachment.Size;
				wire.IsComplete = attachment.IsComplete;
				wire.Data = attachment.Data;
				return wire;
			}));
			if (Array.IndexOf(ids, 0) >= 0)
				AuthInfoHeaderValue.ErrorMessage = "An attachment names no result of the organization.";
			return ids;
		}

		/// <summary>Appends a part of an attachment's data (see WSDBMain.AppendResultAttachment).</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "AppendResultAttachment", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AppendResultAttachment(int inAttachID, Guid inSurveyID, int inKnownPos, bool inLast, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] inData, out int outKnowPos)
		{
			outKnowPos = 0;
			Account account = Auth();
			if (account == null)
				return false;
			string error;
			bool appended = WSDBMain.AppendResultAttachment(account, inAttachID, inSurveyID, inKnownPos, inLast, inData, out outKnowPos, out error);
			if (error != null)
				AuthInfoHeaderValue.ErrorMessage = error;
			return appended;
		}

		/// <summary>The newest complete data of a survey attachment for a platform when it is newer than inMinVersion; ioMaxVersion gets its version.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveyAttachmentWithVersion", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public byte[] GetSurveyAttachmentWithVersion(Guid inAttachment, int inPlatform, int inMinVersion, ref int ioMaxVersion)
		{
			Account account = Auth();
			return account == null ? null : WSDBMain.GetAttachmentData(account, inAttachment, inPlatform, inMinVersion, out ioMaxVersion);
		}

		/// <summary>The type of a survey attachment; -1 when there is none.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAttachmentTypeByID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int GetAttachmentTypeByID(Guid inAttachmentID)
		{
			Account account = Auth();
			return account == null ? -1 : WSDBMain.GetAttachmentType(account, inAttachmentID);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveyAttachmentIDByExtRefNum", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public Guid GetSurveyAttachmentIDByExtRefNum(int inType, int inExtRefNum)
		{
			Account account = Auth();
			return account == null ? Guid.Empty : WSDBMain.GetAttachmentIDByExtRefNum(account, inType, inExtRefNum);
		}

		/// <summary>
		/// The progress of a survey's buckets over all its results (the suite's InstanceBuckets rows:
		/// BucketID, BucketName, CountCurr, CountTarget ...), for the quota information too.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetBucketData", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetBucketData(Guid inSurveyID, bool inQuotaInfoOnly)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataSet buckets = WSDBMain.GetBucketData(account, inSurveyID);
			if (buckets == null)
				AuthInfoHeaderValue.ErrorMessage = "No such survey.";
			return buckets;
		}
	}
}
