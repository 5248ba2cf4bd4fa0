// Stand-in for the remote server: the UsersStore service (WSSTGUsersStore.asmx) that adds, changes and
// removes the users and groups of an organisation (and adds organisations), with the SOAP actions,
// namespaces, headers and wire types of the suite's proxy
// SurveyToGo.WebServices.Services.STGUsersStore.WSSTGUsersStore, and only the web methods the suite
// calls. A user or group is named by its ID and organisation, and by its ExtRefNum when one is sent.
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorbenix.GenLib.WebServices.Extensions;
using Mono.Data.Sqlite;
using SurveyToGo.WebServices.Services.STGUsersStore;

namespace STGServer.Services
{
	[WebService(Namespace = WSSTGUsersStore.Namespace)]
	[WebServiceBinding(Name = "WSSTGUsersStoreSoap", Namespace = WSSTGUsersStore.Namespace)]
	public class WSSTGUsersStore : WebService
	{
		public const string Namespace = "http://STG_WebServices/";
		private const string kUserKey = " WHERE UserID = @id AND OrgID = @org AND (@ext = '' OR ExtRefNum = @ext)";
		private const string kGroupKey = " WHERE GroupID = @id AND OrgID = @org AND (@ext = '' OR ExtRefNum = @ext)";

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

		/// <summary>Auth, and the organisation named must be the caller's own.</summary>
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

		/// <summary>Runs one change of the caller's organisation; false (with the error told) when it changed no row.</summary>
		private bool Change(string inOrgID, string inSql, params object[] inNamesAndValues)
		{
			if (Auth(inOrgID) == null)
				return false;
			object[] values = new object[inNamesAndValues.Length + 2];
			inNamesAndValues.CopyTo(values, 0);
			values[values.Length - 2] = "@org";
			values[values.Length - 1] = inOrgID;
			if (ServerStore.Run(connection => ServerStore.Execute(connection, inSql, values)) == 0)
			{
				AuthInfoHeaderValue.ErrorMessage = "No such user or group in the organization.";
				return false;
			}
			return true;
		}

		private static bool UserNameTaken(SqliteConnection inConnection, string inOrgID, string inUserName)
		{
			return ServerStore.Scalar(inConnection, "SELECT UserID FROM Users WHERE OrgID = @org AND UserName = @name", "@org", inOrgID, "@name", inUserName) != null;
		}

		/// <returns>the new organisation's ID, or an empty string when the name is taken.</returns>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddOrg", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public string AddOrg(string inOrgName, string inAdminUserName, string inAdminPassword)
		{
			if (Auth() == null)
				return string.Empty;
			string orgID = Guid.NewGuid().ToString();
			bool added = ServerStore.Run(connection =>
			{
				if (string.IsNullOrEmpty(inOrgName) || string.IsNullOrEmpty(inAdminUserName) || inAdminPassword == null
					|| ServerStore.Scalar(connection, "SELECT OrgID FROM Orgs WHERE Name = @name", "@name", inOrgName) != null)
					return false;
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					ServerStore.Execute(connection, "INSERT INTO Orgs (OrgID, Name, EnglishName) VALUES (@id, @name, @name)", "@id", orgID, "@name", inOrgName);
					ServerStore.Execute(connection, "INSERT INTO Users (UserID, OrgID, UserName, Password, Rights) VALUES (@id, @org, @name, @pass, @rights)",
						"@id", Guid.NewGuid().ToString(), "@org", orgID, "@name", inAdminUserName, "@pass", inAdminPassword, "@rights", WSSecurity.AdminRights(false));
					transaction.Commit();
				}
				return true;
			});
			if (!added)
			{
				AuthInfoHeaderValue.ErrorMessage = "The organization exists, or a name is missing.";
				return string.Empty;
			}
			return orgID;
		}

		/// <returns>the new user's ID, or an empty string when the user name is taken in the organisation.</returns>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddClientUser", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public string AddClientUser(string inOrgID, string inUserName, string inPassword, string inExtRefNum, string inExtRefID, bool inIsSurveyor, out User outUser)
		{
			outUser = null;
			Account account = Auth(inOrgID);
			if (account == null)
				return string.Empty;
			string userID = Guid.NewGuid().ToString();
			bool added = ServerStore.Run(connection =>
			{
				if (string.IsNullOrEmpty(inUserName) || inPassword == null || UserNameTaken(connection, inOrgID, inUserName))
					return false;
				ServerStore.Execute(connection, "INSERT INTO Users (UserID, OrgID, UserName, Password, ExtRefNum, ExtRefID, IsSurveyor) VALUES (@id, @org, @name, @pass, @ext, @extID, @surveyor)",
					"@id", userID, "@org", inOrgID, "@name", inUserName, "@pass", inPassword, "@ext", inExtRefNum ?? string.Empty,
					"@extID", inExtRefID ?? string.Empty, "@surveyor", inIsSurveyor ? 1 : 0);
				return true;
			});
			if (!added)
			{
				AuthInfoHeaderValue.ErrorMessage = "The user name is taken in the organization, or missing.";
				return string.Empty;
			}
			outUser = new User();
			outUser.UserID = userID;
			outUser.UserName = inUserName;
			outUser.OrgID = inOrgID;
			outUser.OrgEnglishName = account.OrgEnglishName;
			outUser.ExtRefNum = inExtRefNum ?? string.Empty;
			return userID;
		}

		/// <summary>
		/// Adds users of the caller's organisation. The wire user carries no password: each gets one
		/// that nobody knows, so it signs in only after UpdateUserPass.
		/// </summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddUsers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public void AddUsers(User[] inUsers)
		{
			Account account = Auth();
			if (account == null)
				return;
			string error = ServerStore.Run(connection =>
			{
				using (SqliteTransaction transaction = connection.BeginTransaction())
				{
					foreach (User user in inUsers ?? new User[0])
					{
						if (user == null || string.IsNullOrEmpty(user.UserName) || UserNameTaken(connection, account.OrgID, user.UserName))
							return "A user name is taken in the organization, or missing.";
						ServerStore.Execute(connection, "INSERT INTO Users (UserID, OrgID, UserName, Password, ExtRefNum) VALUES (@id, @org, @name, @pass, @ext)",
							"@id", string.IsNullOrEmpty(user.UserID) ? Guid.NewGuid().ToString() : user.UserID, "@org", account.OrgID,
							"@name", user.UserName, "@pass", Guid.NewGuid().ToString(), "@ext", user.ExtRefNum ?? string.Empty);
					}
					transaction.Commit();
					return string.Empty;
				}
			});
			AuthInfoHeaderValue.ErrorMessage = error;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "DeleteUser", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteUser(string inUserID, string inOrgID, string inExtRefNum)
		{
			if (!Change(inOrgID, "DELETE FROM Users" + kUserKey, "@id", inUserID, "@ext", inExtRefNum ?? string.Empty))
				return false;
			ServerStore.Run(connection => ServerStore.Execute(connection, "DELETE FROM GroupUsers WHERE UserID = @id; DELETE FROM Access WHERE IsUser = 1 AND GroupID = @id", "@id", inUserID));
			return true;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateUserPass", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateUserPass(string inUserID, string inOrgID, string inNewPassword, string inExtRefNum)
		{
			return inNewPassword != null && Change(inOrgID, "UPDATE Users SET Password = @value" + kUserKey,
				"@value", inNewPassword, "@id", inUserID, "@ext", inExtRefNum ?? string.Empty);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateUserName", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateUserName(string inUserID, string inOrgID, string inNewUserName, string inExtRefNum)
		{
			if (Auth(inOrgID) == null)
				return false;
			if (string.IsNullOrEmpty(inNewUserName) || ServerStore.Run(connection => UserNameTaken(connection, inOrgID, inNewUserName)))
			{
				AuthInfoHeaderValue.ErrorMessage = "The user name is taken in the organization, or missing.";
				return false;
			}
			return Change(inOrgID, "UPDATE Users SET UserName = @value" + kUserKey, "@value", inNewUserName, "@id", inUserID, "@ext", inExtRefNum ?? string.Empty);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateUserExtRefID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateUserExtRefID(string inUserID, string inOrgID, string inExtRefNum, string inNewExtRefID)
		{
			return Change(inOrgID, "UPDATE Users SET ExtRefID = @value" + kUserKey, "@value", inNewExtRefID ?? string.Empty, "@id", inUserID, "@ext", inExtRefNum ?? string.Empty);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateUserIsSurveyor", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateUserIsSurveyor(string inUserID, string inOrgID, string inExtRefNum, bool inIsSurveyor)
		{
			return Change(inOrgID, "UPDATE Users SET IsSurveyor = @value" + kUserKey, "@value", inIsSurveyor ? 1 : 0, "@id", inUserID, "@ext", inExtRefNum ?? string.Empty);
		}

		/// <summary>An inactive user can no longer sign in.</summary>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateUserActivness", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public void UpdateUserActivness(string inUserID, string inOrgID, string inExtRefNum, bool inIsActive)
		{
			Change(inOrgID, "UPDATE Users SET IsActive = @value" + kUserKey, "@value", inIsActive ? 1 : 0, "@id", inUserID, "@ext", inExtRefNum ?? string.Empty);
		}

		/// <returns>the new group's ID, or an empty string when it was not added.</returns>
		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddClientGroup", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public string AddClientGroup(string inOrgID, string inGroupName, string inExtRefNum, string inExtRefID, bool inIsSurveyor)
		{
			if (Auth(inOrgID) == null)
				return string.Empty;
			if (string.IsNullOrEmpty(inGroupName))
			{
				AuthInfoHeaderValue.ErrorMessage = "The group has no name.";
				return string.Empty;
			}
			return ServerStore.Run(connection =>
			{
				ServerStore.Execute(connection, "INSERT INTO Groups (OrgID, GroupName, ExtRefNum, ExtRefID, IsSurveyor) VALUES (@org, @name, @ext, @extID, @surveyor)",
					"@org", inOrgID, "@name", inGroupName, "@ext", inExtRefNum ?? string.Empty, "@extID", inExtRefID ?? string.Empty, "@surveyor", inIsSurveyor ? 1 : 0);
				return ServerStore.LastID(connection).ToString();
			});
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "DeleteGroup", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool DeleteGroup(string inGroupID, string inOrgID, string inExtRefNum)
		{
			if (!Change(inOrgID, "DELETE FROM Groups" + kGroupKey, "@id", inGroupID, "@ext", inExtRefNum ?? string.Empty))
				return false;
			ServerStore.Run(connection => ServerStore.Execute(connection, "DELETE FROM GroupUsers WHERE GroupID = @id; DELETE FROM Access WHERE IsUser = 0 AND GroupID = @id", "@id", inGroupID));
			return true;
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateGroupIsSurveyor", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateGroupIsSurveyor(string inGroupID, string inOrgID, string inExtRefNum, bool inIsSurveyor)
		{
			return Change(inOrgID, "UPDATE Groups SET IsSurveyor = @value" + kGroupKey, "@value", inIsSurveyor ? 1 : 0, "@id", inGroupID, "@ext", inExtRefNum ?? string.Empty);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "UpdateGroupExtRefID", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool UpdateGroupExtRefID(int inGroupID, string inOrgID, string inExtRefNum, string inNewExtRefID)
		{
			return Change(inOrgID, "UPDATE Groups SET ExtRefID = @value" + kGroupKey, "@value", inNewExtRefID ?? string.Empty, "@id", inGroupID, "@ext", inExtRefNum ?? string.Empty);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "AddUserToGroup", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool AddUserToGroup(string inOrgID, string inUserID, string inGroupID)
		{
			return Change(inOrgID, "INSERT OR REPLACE INTO GroupUsers (GroupID, UserID) SELECT g.GroupID, u.UserID FROM Groups g JOIN Users u ON u.OrgID = g.OrgID " +
				"WHERE g.GroupID = @group AND u.UserID = @user AND g.OrgID = @org", "@group", inGroupID, "@user", inUserID);
		}

		[WebMethod]
		[SoapDocumentMethod(Namespace + "RemoveUserFromGroup", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("UserLoginInfoHeaderValue"), SoapHeader("AuthInfoHeaderValue", Direction = SoapHeaderDirection.Out)]
		[CompressExtension(true)]
		public bool RemoveUserFromGroup(string inOrgID, string inUserID, string inGroupID)
		{
			return Change(inOrgID, "DELETE FROM GroupUsers WHERE UserID = @user AND GroupID IN (SELECT GroupID FROM Groups WHERE GroupID = @group AND OrgID = @org)",
				"@group", inGroupID, "@user", inUserID);
		}
	}
}
