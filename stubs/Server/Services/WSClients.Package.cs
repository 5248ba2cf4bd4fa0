// Stand-in for the remote server: the Clients service's web methods by which a field client brings
// its surveys (the package of the surveys assigned to its surveyor, and the blocks that follow it)
// and asks for a newer client, with the SOAP actions, namespaces, headers and wire types of the
// suite's proxy SurveyToGo.WebServices.Services.Clients.WSClients.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using SurveyToGo.WebServices.Services.Clients;

namespace STGServer.Services
{
	public partial class WSClients
	{
		/// <summary>
		/// The parts of each transfer that a package announced, by its cookie. The blocks of the
		/// suite's server carry compiled surveys (assemblies the client loads); the stand-in compiles
		/// none, so its surveys travel in the package's own tables and its transfers hold no parts.
		/// </summary>
		private static readonly Dictionary<string, List<TransferItemPart>> sTransfers = new Dictionary<string, List<TransferItemPart>>();

		/// <summary>
		/// The surveys of the instances assigned to the caller (as a user or through one of its
		/// groups) that the client lacks or holds in an older version, in the tables of the suite's
		/// survey DataSet; the client's surveys that are no longer assigned, to remove; and the
		/// transfer (cookie, blocks, items) that follows. The download is recorded as the surveyor's
		/// sync (GetSurveyorsSync), complete as it has no blocks to follow.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSurveyorPackageByVerBlocks", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public DataSet GetSurveyorPackageByVerBlocks(ItemVerInfo[] inClientSurveys, ref string ioLogicVer, int inRetry, int inPlatform, ref ItemRemovingInfo[] ioSurveysToRemove, ref string ioCookie, ref int ioNumOfBlocks, ref int ioNumOfItems)
		{
			Account account = Auth();
			if (account == null)
				return null;
			ioLogicVer = SignIn.SuiteVersion;

			DataTable assigned = ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT DISTINCT s.SurveyID, s.Version FROM Instances i JOIN Surveys s ON s.SurveyID = i.SurveyID AND s.Deleted = 0 AND s.OrgID = i.OrgID " +
				"JOIN SurveyorAssignings a ON a.InstanceID = i.InstanceID AND a.OrgID = i.OrgID WHERE i.OrgID = @org AND " +
				"((a.IsUser = 1 AND a.GroupID = @user) OR (a.IsUser = 0 AND a.GroupID IN (SELECT CAST(GroupID AS TEXT) FROM GroupUsers WHERE UserID = @user)))",
				"@org", account.OrgID, "@user", account.UserID));

			Dictionary<Guid, int> clientVersions = new Dictionary<Guid, int>();
			foreach (ItemVerInfo item in inClientSurveys ?? new ItemVerInfo[0])
				if (item != null && item.Type == eItemType.Survey)
					clientVersions[item.ItemID] = item.Version;

			DataSet package = new DataSet("Package");
			List<Guid> assignedIDs = new List<Guid>();
			List<string> sent = new List<string>();
			foreach (DataRow row in assigned.Rows)
			{
				Guid surveyID = new Guid((string)row["SurveyID"]);
				assignedIDs.Add(surveyID);
				int version;
				if (clientVersions.TryGetValue(surveyID, out version) && version >= Convert.ToInt32(row["Version"]))
					continue;
				string xml = Storage.GetSurveyXml(account, surveyID, true);
				if (xml == null)
					continue;
				package.Merge(Storage.ReadDataSet(xml), false, MissingSchemaAction.Add);
				sent.Add(surveyID.ToString());
			}

			List<ItemRemovingInfo> remove = new List<ItemRemovingInfo>();
			foreach (Guid surveyID in clientVersions.Keys)
				if (!assignedIDs.Contains(surveyID))
				{
					ItemRemovingInfo info = new ItemRemovingInfo();
					info.ItemID = surveyID;
					info.Type = eItemType.Survey;
					remove.Add(info);
				}
			ioSurveysToRemove = remove.ToArray();

			ioCookie = Guid.NewGuid().ToString("N");
			lock (sTransfers)
				sTransfers[ioCookie] = new List<TransferItemPart>();
			ioNumOfBlocks = 0;
			ioNumOfItems = 0;
			string cookie = ioCookie;
			ServerStore.Run(connection => ServerStore.Execute(connection, "INSERT INTO SurveyorSyncs (OrgID, UserID, SyncDate, Ticket, BlockCount, Completed, SyncData) " +
				"VALUES (@org, @user, @date, @ticket, 0, 1, @data)", "@org", account.OrgID, "@user", account.UserID, "@date", DateTime.Now.Ticks, "@ticket", cookie, "@data", string.Join(",", sent)));
			return package;
		}

		/// <summary>
		/// A block of the transfer of a package (one part a block); ioNoUnit tells the client that
		/// it is the last. Null for an unknown cookie or a block past the end.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetBlock", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public TransferBlock GetBlock(string inCookie, int inBlockIdx, ref bool ioNoUnit)
		{
			if (Auth() == null)
				return null;
			List<TransferItemPart> parts;
			lock (sTransfers)
				if (inCookie == null || !sTransfers.TryGetValue(inCookie, out parts))
					return null;
			ioNoUnit = inBlockIdx >= parts.Count - 1;
			if (inBlockIdx < 0 || inBlockIdx >= parts.Count)
				return null;
			TransferBlock block = new TransferBlock();
			block.Parts = new TransferItemPart[] { parts[inBlockIdx] };
			return block;
		}

		/// <summary>A newer client's installation for a platform: the stand-in has no newer version (null).</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetPPCcabNoComp", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public byte[] GetPPCcabNoComp(string inVersionType, int inPlatform)
		{
			if (Auth() == null)
				return null;
			AuthInfoHeaderValue.ErrorMessage = "No newer version of the client.";
			return null;
		}
	}
}
