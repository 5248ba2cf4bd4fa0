// Stand-in for the remote server: the Security service (WSSecurity.asmx) for the users and groups of
// an organisation and the access lists of its items, with the SOAP actions, namespaces, headers and
// wire types of the suite's proxy SurveyToGo.WebServices.Services.Security.WSSecurity, and only the
// web methods the suite calls. An item with no access list is open to everyone of the organisation.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.WebServices.Services.Security;
using SurveyToGo.ServerClientEnums;

namespace STGServer.Services
{
	[WebService(Namespace = WSSecurity.Namespace)]
	[WebServiceBinding(Name = "WSSecuritySoap", Namespace = WSSecurity.Namespace)]
	public class WSSecurity : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		/// <summary>The access types of eSTGAccessType: all rights, and an entry to remove (Deleted, as 004 marks it; none, as 032's lists and 042 send it).</summary>
		public const int AdminAccess = 0x003F;
		public const int DeletedAccess = 0x8000;
		public const int NoAccess = 0;
		private const string kUsers = "SELECT u.UserID, u.UserName, u.OrgID, o.EnglishName, u.ExtRefNum, u.ExtRefID FROM Users u JOIN Orgs o ON o.OrgID = u.OrgID ";
		private const string kGroups = "SELECT g.GroupID, g.GroupName, g.OrgID FROM Groups g ";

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
		private Account Auth(string inOrgID)
		{
			Account account = Auth();
			if (account != null && !string.Equals(inOrgID, account.OrgID, StringComparison.OrdinalIgnoreCase))
			{
				AuthInfoHeaderValue.NotAuthorized = true;
				AuthInfoHeaderValue.ErrorMessage = "Not the organization of the signed-in user.";
				return null;
			}
			return account;
		}

		private static User[] ToUsers(DataTable inRows)
		{
			User[] users = new User[inRows.Rows.Count];
			for (int i = 0; i < users.Length; i++)
			{
				DataRow row = inRows.Rows[i];
				users[i] = new User();
				users[i].UserID = (string)row["UserID"];
				users[i].UserName = (string)row["UserName"];
				users[i].OrgID = (string)row["OrgID"];
				users[i].OrgEnglishName = (string)row["EnglishName"];
				users[i].ExtRefNum = (string)row["ExtRefNum"];
				users[i].ExtRefID = (string)row["ExtRefID"];
			}
			return users;
		}

		private static Group[] ToGroups(DataTable inRows)
		{
			Group[] groups = new Group[inRows.Rows.Count];
			for (int i = 0; i < groups.Length; i++)
			{
				groups[i] = new Group();
				groups[i].GroupID = inRows.Rows[i]["GroupID"].ToString();
				groups[i].GroupName = (string)inRows.Rows[i]["GroupName"];
				groups[i].OrgID = (string)inRows.Rows[i]["OrgID"];
			}
			return groups;
		}

		/// <summary>
		/// The rights on an item of a group (its own entry) or of a user (the user's entry and those
		/// of the user's groups together); everything when the item has no access list.
		/// </summary>
		public static int GetRights(SqliteConnection inConnection, string inOrgID, Guid inItemID, string inID, bool inIsGroup)
		{
			DataTable entries = ServerStore.Query(inConnection, "SELECT GroupID, IsUser, AccessType FROM Access WHERE ItemID = @item AND OrgID = @org",
				"@item", inItemID.ToString(), "@org", inOrgID);
			if (entries.Rows.Count == 0)
				return AdminAccess;
			List<string> groups = new List<string>();
			if (inIsGroup)
				groups.Add(inID);
			else
				foreach (DataRow row in ServerStore.Query(inConnection, "SELECT GroupID FROM GroupUsers WHERE UserID = @user", "@user", inID).Rows)
					groups.Add(row["GroupID"].ToString());
			int rights = 0;
			foreach (DataRow entry in entries.Rows)
			{
				bool isUser = Convert.ToInt64(entry["IsUser"]) == 1;
				if (isUser ? !inIsGroup && string.Equals((string)entry["GroupID"], inID, StringComparison.OrdinalIgnoreCase) : groups.Contains((string)entry["GroupID"]))
					rights |= Convert.ToInt32(entry["AccessType"]);
			}
			return rights;
		}

		/// <summary>Stores one entry of an item's access list (removes it for the Deleted type or no access); false when it names no user or group of the organisation.</summary>
		private static bool PutEntry(SqliteConnection inConnection, string inOrgID, Guid inItemID, AccessRecord inRecord)
		{
			if (inRecord == null || inRecord.GroupID == null || ServerStore.Scalar(inConnection, inRecord.IsUser ?
				"SELECT UserID FROM Users WHERE UserID = @id AND OrgID = @org" : "SELECT GroupID FROM Groups WHERE GroupID = @id AND OrgID = @org",
				"@id", inRecord.GroupID, "@org", inOrgID) == null)
				return false;
			ServerStore.Execute(inConnection, "DELETE FROM Access WHERE ItemID = @item AND GroupID = @id AND IsUser = @user",
				"@item", inItemID.ToString(), "@id", inRecord.GroupID, "@user", inRecord.IsUser ? 1 : 0);
			if (inRecord.AccessType != DeletedAccess && inRecord.AccessType != NoAccess)
				ServerStore.Execute(inConnection, "INSERT INTO Access (ItemID, OrgID, GroupID, IsUser, AccessType) VALUES (@item, @org, @id, @user, @type)",
					"@item", inItemID.ToString(), "@org", inOrgID, "@id", inRecord.GroupID, "@user", inRecord.IsUser ? 1 : 0, "@type", (int)inRecord.AccessType);
			return true;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetUsersByQuery", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public User[] GetUsersByQuery(UserGroupQueryData inQueryData)
		{
			Account account = Auth();
			if (account == null)
				return null;
			// The one query type there is: the surveyors, users marked so or members of a surveyors' group.
			return ToUsers(ServerStore.Run(connection => ServerStore.Query(connection, kUsers +
				"WHERE u.OrgID = @org AND (u.IsSurveyor = 1 OR u.UserID IN (SELECT m.UserID FROM GroupUsers m JOIN Groups g ON g.GroupID = m.GroupID WHERE g.IsSurveyor = 1)) ORDER BY u.UserName",
				"@org", account.OrgID)));
		}

		/// <summary>The groups of a query: the one query type there is, the surveyors' groups.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetGroupsByQuery", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public Group[] GetGroupsByQuery(UserGroupQueryData inQueryData)
		{
			Account account = Auth();
			if (account == null)
				return null;
			return ToGroups(ServerStore.Run(connection => ServerStore.Query(connection, kGroups +
				"WHERE g.OrgID = @org AND g.IsSurveyor = 1 ORDER BY g.GroupName", "@org", account.OrgID)));
		}

		/// <summary>The organisation's own users (no external reference number), or with inAllUsers its clients' users too.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetUsers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public User[] GetUsers(bool inAllUsers)
		{
			Account account = Auth();
			if (account == null)
				return null;
			return ToUsers(ServerStore.Run(connection => ServerStore.Query(connection, kUsers +
				"WHERE u.OrgID = @org AND (@all = 1 OR u.ExtRefNum = '') ORDER BY u.UserName", "@org", account.OrgID, "@all", inAllUsers ? 1 : 0)));
		}

		/// <summary>The organisation's own groups (no external reference number), or with inAllGroups its clients' groups too.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetGroups", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public Group[] GetGroups(bool inAllGroups)
		{
			Account account = Auth();
			if (account == null)
				return null;
			return ToGroups(ServerStore.Run(connection => ServerStore.Query(connection, kGroups +
				"WHERE g.OrgID = @org AND (@all = 1 OR g.ExtRefNum = '') ORDER BY g.GroupName", "@org", account.OrgID, "@all", inAllGroups ? 1 : 0)));
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetUsersByID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public User GetUsersByID(string inUserID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			User[] users = ToUsers(ServerStore.Run(connection => ServerStore.Query(connection, kUsers + "WHERE u.UserID = @id AND u.OrgID = @org",
				"@id", inUserID, "@org", account.OrgID)));
			return users.Length == 1 ? users[0] : null;
		}

		/// <summary>The organisation's users of the IDs, in their order (IDs of no such user left out).</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetUsersByIDs", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public User[] GetUsersByIDs(string[] inUserIDs)
		{
			Account account = Auth();
			if (account == null)
				return null;
			List<User> users = new List<User>();
			foreach (string id in inUserIDs ?? new string[0])
				users.AddRange(ToUsers(ServerStore.Run(connection => ServerStore.Query(connection, kUsers + "WHERE u.UserID = @id AND u.OrgID = @org",
					"@id", id, "@org", account.OrgID))));
			return users.ToArray();
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetGroupUsers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public User[] GetGroupUsers(string inOrgID, string inGroupID)
		{
			if (Auth(inOrgID) == null)
				return null;
			return ToUsers(ServerStore.Run(connection => ServerStore.Query(connection, kUsers +
				"JOIN GroupUsers m ON m.UserID = u.UserID JOIN Groups g ON g.GroupID = m.GroupID WHERE g.GroupID = @group AND g.OrgID = @org ORDER BY u.UserName",
				"@group", inGroupID, "@org", inOrgID)));
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetUserGroups", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public Group[] GetUserGroups(string inOrgID, string inUserID)
		{
			if (Auth(inOrgID) == null)
				return null;
			return ToGroups(ServerStore.Run(connection => ServerStore.Query(connection, kGroups +
				"JOIN GroupUsers m ON m.GroupID = g.GroupID WHERE m.UserID = @user AND g.OrgID = @org ORDER BY g.GroupName",
				"@user", inUserID, "@org", inOrgID)));
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetGroupsByID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public Group GetGroupsByID(string inGroupID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			Group[] groups = ToGroups(ServerStore.Run(connection => ServerStore.Query(connection, kGroups + "WHERE g.GroupID = @id AND g.OrgID = @org",
				"@id", inGroupID, "@org", account.OrgID)));
			return groups.Length == 1 ? groups[0] : null;
		}

		/// <summary>The caller takes over the item: full access for the caller, beside the entries already there.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "TakeOverAccess", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool TakeOverAccess(Guid inItem)
		{
			Account account = Auth();
			if (account == null)
				return false;
			AccessRecord entry = new AccessRecord();
			entry.GroupID = account.UserID;
			entry.IsUser = true;
			entry.AccessType = AdminAccess;
			return ServerStore.Run(connection => PutEntry(connection, account.OrgID, inItem, entry));
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "SetItemAccess", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool SetItemAccess(AccessRecord inAccessRecord)
		{
			Account account = Auth();
			if (account == null || inAccessRecord == null)
				return false;
			if (!ServerStore.Run(connection => PutEntry(connection, account.OrgID, inAccessRecord.ItemID, inAccessRecord)))
			{
				AuthInfoHeaderValue.ErrorMessage = "No such user or group in the organization.";
				return false;
			}
			return true;
		}

		/// <summary>Applies the entries sent to the item's access list (each one set, or removed by its mark); the entries not sent stay.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "SetItemAccessGroups", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool SetItemAccessGroups(Guid inItemID, AccessRecord[] inAccessRecords)
		{
			Account account = Auth();
			if (account == null)
				return false;
			bool done = ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (AccessRecord entry in inAccessRecords ?? new AccessRecord[0])
						if (!PutEntry(connection, account.OrgID, inItemID, entry))
							return false;
					transaction.Commit();
					return true;
				}
			});
			if (!done)
				AuthInfoHeaderValue.ErrorMessage = "No such user or group in the organization.";
			return done;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetItemAccess", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public AccessRecord[] GetItemAccess(Guid inItemID)
		{
			Account account = Auth();
			if (account == null)
				return null;
			DataTable rows = ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT a.GroupID, a.IsUser, a.AccessType, COALESCE(u.UserName, g.GroupName, '') AS Name, COALESCE(u.ExtRefNum, g.ExtRefNum, '') AS ExtRefNum " +
				"FROM Access a LEFT JOIN Users u ON a.IsUser = 1 AND u.UserID = a.GroupID LEFT JOIN Groups g ON a.IsUser = 0 AND g.GroupID = a.GroupID " +
				"WHERE a.ItemID = @item AND a.OrgID = @org", "@item", inItemID.ToString(), "@org", account.OrgID));
			AccessRecord[] entries = new AccessRecord[rows.Rows.Count];
			for (int i = 0; i < entries.Length; i++)
			{
				DataRow row = rows.Rows[i];
				entries[i] = new AccessRecord();
				entries[i].ItemID = inItemID;
				entries[i].OrgID = account.OrgID;
				entries[i].GroupID = (string)row["GroupID"];
				entries[i].GroupName = (string)row["Name"];
				entries[i].ExtRefNum = (string)row["ExtRefNum"];
				entries[i].IsUser = Convert.ToInt64(row["IsUser"]) == 1;
				entries[i].AccessType = Convert.ToUInt16(row["AccessType"]);
			}
			return entries;
		}

		/// <returns>the eSTGAccessType rights of a user (inIsGroup false) or group on the item.</returns>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetItemSecurityRights", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public int GetItemSecurityRights(string inUserID, Guid inItemID, bool inIsGroup)
		{
			Account account = Auth();
			if (account == null)
				return 0;
			return ServerStore.Run(connection => GetRights(connection, account.OrgID, inItemID, inUserID, inIsGroup));
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetMyItemSecurityRights", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public int GetMyItemSecurityRights(Guid inItemID)
		{
			Account account = Auth();
			if (account == null)
				return 0;
			return ServerStore.Run(connection => GetRights(connection, account.OrgID, inItemID, account.UserID, false));
		}

		/// <summary>
		/// The rights an organisation's administrator (its first user, made at first start or with the
		/// organisation) is stored with: every right inside the organisation, managing organisations
		/// when it manages others; buying for no one.
		/// </summary>
		public static long AdminRights(bool inManagesOrgs)
		{
			eStdUserRights all = eStdUserRights.esurNone;
			foreach (eStdUserRights right in Enum.GetValues(typeof(eStdUserRights)))
				if (right < eStdUserRights.esurLast)
					all |= right;
			return (long)(all & ~((inManagesOrgs ? eStdUserRights.esurNone : eStdUserRights.esurCanManageOrgs) | eStdUserRights.esurCanBuy | eStdUserRights.esurExternalAuth));
		}

		/// <summary>Auth, and the organisation asked about must be the caller's own or one that it manages.</summary>
		private Account AuthOwnOrManaged(string inOrgID)
		{
			Account account = Auth();
			if (account != null && !ServerStore.Run(connection => WSDBMain.IsOwnOrManaged(connection, account, inOrgID)))
			{
				AuthInfoHeaderValue.NotAuthorized = true;
				AuthInfoHeaderValue.ErrorMessage = "Not the organization of the signed-in user or one it manages.";
				return null;
			}
			return account;
		}

		/// <summary>
		/// Keeps the own standard rights (eStdUserRights) of a user (inIsUser) or group of the
		/// organisation; buying is sold to no one, so that right is not kept. inExternal: the same
		/// rights as a raw number (036's IUser/IGroup).
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "SetSecurityRights", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public bool SetSecurityRights(string inGroupID, string inOrgID, uint inRights, bool inExternal, bool inIsUser)
		{
			if (AuthOwnOrManaged(inOrgID) == null)
				return false;
			bool done = ServerStore.Run(connection => ServerStore.Execute(connection,
				(inIsUser ? "UPDATE Users SET Rights = @rights WHERE UserID = @id" : "UPDATE Groups SET Rights = @rights WHERE GroupID = @id") + " AND OrgID = @org",
				"@rights", (long)(inRights & ~(uint)eStdUserRights.esurCanBuy), "@id", inGroupID, "@org", inOrgID) == 1);
			if (!done)
				AuthInfoHeaderValue.ErrorMessage = "No such user or group in the organization.";
			return done;
		}

		/// <summary>The own standard rights of a user (inIsUser) or group of the organisation, as last set; 0 for none.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetSecurityRights", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public uint GetSecurityRights(string inGroupID, string inOrgID, bool inExternal, bool inIsUser)
		{
			if (AuthOwnOrManaged(inOrgID) == null)
				return 0;
			return Convert.ToUInt32(ServerStore.Run(connection => ServerStore.Scalar(connection,
				inIsUser ? "SELECT Rights FROM Users WHERE UserID = @id AND OrgID = @org" : "SELECT Rights FROM Groups WHERE GroupID = @id AND OrgID = @org",
				"@id", inGroupID, "@org", inOrgID)) ?? 0);
		}

		/// <summary>
		/// A user's standard rights: those of the user's groups together with, when inGetUserRights,
		/// the user's own (a user of the organisation asked, the caller's own or one it manages).
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "GetAgregatedSecurityRights", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		public uint GetAgregatedSecurityRights(string inUserID, string inOrgID, bool inExternal, bool inGetUserRights)
		{
			if (AuthOwnOrManaged(inOrgID) == null)
				return 0;
			uint rights = 0;
			foreach (DataRow row in ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT g.Rights FROM Groups g JOIN GroupUsers m ON m.GroupID = g.GroupID JOIN Users u ON u.UserID = m.UserID WHERE u.UserID = @user AND u.OrgID = @org " +
				"UNION ALL SELECT Rights FROM Users WHERE UserID = @user AND OrgID = @org AND @own = 1",
				"@user", inUserID, "@org", inOrgID, "@own", inGetUserRights ? 1 : 0)).Rows)
				rights |= Convert.ToUInt32(row["Rights"]);
			return rights;
		}
	}
}
