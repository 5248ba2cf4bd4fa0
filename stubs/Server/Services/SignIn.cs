// Stand-in for the remote server: sign-in against the users and organisations of its own tables.
// Every web method checks the caller's UserLoginInfoHeader with Check before it does its work.
using System;
using System.Data;

namespace STGServer.Services
{
	public class Account
	{
		public string UserID;
		public string UserName;
		public string OrgID;
		public string OrgName;
		public string OrgEnglishName;
		public string ExtRefNum;
		public bool IsActive;
	}

	public static class SignIn
	{
		public const string WrongCredentials = "Unknown organization, user name or password.";
		public const string NoCredentials = "No login information was sent.";

		/// <summary>
		/// The account of the organisation name, user name and password a client sent, or null
		/// with outError telling why.
		/// </summary>
		public static Account Check(string inOrganization, string inUserName, string inPassword, out string outError)
		{
			outError = string.Empty;
			if (inOrganization == null || inUserName == null || inPassword == null)
			{
				outError = NoCredentials;
				return null;
			}
			DataTable rows = ServerStore.Run(connection => ServerStore.Query(connection,
				"SELECT u.UserID, u.UserName, u.Password, u.ExtRefNum, u.IsActive, o.OrgID, o.Name, o.EnglishName " +
				"FROM Users u JOIN Orgs o ON o.OrgID = u.OrgID WHERE o.Name = @org AND u.UserName = @user",
				"@org", inOrganization, "@user", inUserName));
			if (rows.Rows.Count != 1 || (string)rows.Rows[0]["Password"] != inPassword || Convert.ToInt64(rows.Rows[0]["IsActive"]) == 0)
			{
				outError = WrongCredentials;
				return null;
			}
			DataRow row = rows.Rows[0];
			Account account = new Account();
			account.UserID = (string)row["UserID"];
			account.UserName = (string)row["UserName"];
			account.OrgID = (string)row["OrgID"];
			account.OrgName = (string)row["Name"];
			account.OrgEnglishName = (string)row["EnglishName"];
			account.ExtRefNum = (string)row["ExtRefNum"];
			account.IsActive = true;
			return account;
		}

		/// <summary>The version the suite reports: that of its own web service assembly.</summary>
		public static string SuiteVersion
		{
			get { return typeof(SurveyToGo.WebServices.Services.DBMain.WSDBMain).Assembly.GetName().Version.ToString(); }
		}
	}
}
