// Stand-in for the remote server: the Sampler service (WSSampler.asmx) that keeps the samples (quota
// trees) of an organisation, with the SOAP actions, namespaces, headers and wire types of the suite's
// proxy SurveyToGo.WebServices.Services.Sampler.WSSampler, and the web methods the designer's
// SamplesManager calls. A sample's tree is kept as its root node's XML; a sample assigned to a
// survey's instance is a sample of its own whose InstanceID names the instance (and ParentID the
// sample it was made from), listed with the others.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.WebServices.Services.Sampler;

namespace STGServer.Services
{
	[WebService(Namespace = WSSampler.Namespace)]
	[WebServiceBinding(Name = "WSSamplerSoap", Namespace = WSSampler.Namespace)]
	public class WSSampler : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		private const string kNoSample = "No such sample in the organization.";
		private const string kNoInstance = "No such instance in the organization.";
		private const string kColumns = "SampleID, Name, Size, ParentID, InstanceID, DateCreated, LastModify";

		private static readonly XmlSerializer sTreeSerializer = new XmlSerializer(typeof(SampleNodeInfo));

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

		private static SamplesInfo ToInfo(DataRow inRow)
		{
			SamplesInfo info = new SamplesInfo();
			info.ID = Convert.ToInt32(inRow["SampleID"]);
			info.Name = (string)inRow["Name"];
			info.Size = Convert.ToInt32(inRow["Size"]);
			info.ParentID = Convert.ToInt32(inRow["ParentID"]);
			info.InstanceID = Convert.ToInt32(inRow["InstanceID"]);
			info.DateCreated = new DateTime(Convert.ToInt64(inRow["DateCreated"]));
			info.LastModify = new DateTime(Convert.ToInt64(inRow["LastModify"]));
			return info;
		}

		/// <summary>The root's XML; a tree sent without a root, or a node without children, keeps an empty list.</summary>
		private static string TreeXml(SampleNodeInfo inRoot)
		{
			SampleNodeInfo root = inRoot ?? new SampleNodeInfo();
			Stack<SampleNodeInfo> nodes = new Stack<SampleNodeInfo>();
			nodes.Push(root);
			while (nodes.Count > 0)
			{
				SampleNodeInfo node = nodes.Pop();
				if (node.Childerns == null)
					node.Childerns = new SampleNodeInfo[0];
				foreach (SampleNodeInfo child in node.Childerns)
					nodes.Push(child);
			}
			StringWriter xml = new StringWriter();
			sTreeSerializer.Serialize(xml, root);
			return xml.ToString();
		}

		/// <summary>A sample's instance must be one of the caller's organisation (none: -1 or 0).</summary>
		private bool InstanceOK(SqliteConnection inConnection, Account inAccount, int inInstanceID)
		{
			if (inInstanceID <= 0 || WSAssigner.InstanceExists(inConnection, inAccount, inInstanceID))
				return true;
			AuthInfoHeaderValue.ErrorMessage = kNoInstance;
			return false;
		}

		/// <summary>The samples of the caller's organisation, the ones assigned to instances too.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSamples", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SamplesInfo[] GetSamples()
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT " + kColumns + " FROM Samples WHERE OrgID = @org ORDER BY SampleID", "@org", account.OrgID));
			List<SamplesInfo> samples = new List<SamplesInfo>();
			foreach (DataRow row in rows.Rows)
				samples.Add(ToInfo(row));
			return samples.ToArray();
		}

		/// <summary>A sample and its tree; null when the organisation has no such sample.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSampleTreeById", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public SampleTree GetSampleTreeById(int inSampleID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT " + kColumns + ", Tree FROM Samples WHERE SampleID = @id AND OrgID = @org", "@id", inSampleID, "@org", account.OrgID));
			if (rows.Rows.Count == 0)
			{
				AuthInfoHeaderValue.ErrorMessage = kNoSample;
				return null;
			}
			SampleTree tree = new SampleTree();
			tree.Header = ToInfo(rows.Rows[0]);
			tree.Root = (SampleNodeInfo)sTreeSerializer.Deserialize(new StringReader((string)rows.Rows[0]["Tree"]));
			return tree;
		}

		/// <summary>Keeps a new sample (its header's ID is not read); answers its ID, or -1.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "InsertSampleTree", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public int InsertSampleTree(SampleTree inSampleTree)
		{
			Account account = Auth();
			if (account == null || inSampleTree == null || inSampleTree.Header == null)
				return -1;
			SamplesInfo header = inSampleTree.Header;
			string tree = TreeXml(inSampleTree.Root);
			return ServerStore.Run(connection =>
			{
				if (!InstanceOK(connection, account, header.InstanceID))
					return -1;
				long now = DateTime.Now.Ticks;
				ServerStore.Execute(connection, "INSERT INTO Samples (OrgID, Name, Size, ParentID, InstanceID, DateCreated, LastModify, Tree) " +
					"VALUES (@org, @name, @size, @parent, @instance, @now, @now, @tree)",
					"@org", account.OrgID, "@name", header.Name ?? string.Empty, "@size", header.Size, "@parent", header.ParentID,
					"@instance", header.InstanceID, "@now", now, "@tree", tree);
				return (int)ServerStore.LastID(connection);
			});
		}

		/// <summary>Replaces the name, size, instance and tree of the sample its header names.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateSampleTree", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateSampleTree(SampleTree inSampleTree)
		{
			Account account = Auth();
			if (account == null || inSampleTree == null || inSampleTree.Header == null)
				return false;
			SamplesInfo header = inSampleTree.Header;
			string tree = TreeXml(inSampleTree.Root);
			return ServerStore.Run(connection =>
			{
				if (!InstanceOK(connection, account, header.InstanceID))
					return false;
				bool done = ServerStore.Execute(connection, "UPDATE Samples SET Name = @name, Size = @size, InstanceID = @instance, LastModify = @now, Tree = @tree " +
					"WHERE SampleID = @id AND OrgID = @org",
					"@name", header.Name ?? string.Empty, "@size", header.Size, "@instance", header.InstanceID, "@now", DateTime.Now.Ticks,
					"@tree", tree, "@id", header.ID, "@org", account.OrgID) == 1;
				if (!done)
					AuthInfoHeaderValue.ErrorMessage = kNoSample;
				return done;
			});
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "DeleteSampleTree", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteSampleTree(int inSampleID)
		{
			Account account = Auth();
			if (account == null)
				return false;
			bool done = ServerStore.Run(connection => ServerStore.Execute(connection,
				"DELETE FROM Samples WHERE SampleID = @id AND OrgID = @org", "@id", inSampleID, "@org", account.OrgID) == 1);
			if (!done)
				AuthInfoHeaderValue.ErrorMessage = kNoSample;
			return done;
		}
	}
}
