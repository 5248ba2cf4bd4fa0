// Stand-in for the remote SO server: the SO services (SOMain.asmx) with the SOAP actions, namespace,
// headers and wire types of the suite's proxy SOServices.Services.SOMain.SO_Services (part 033), and
// only the web methods the suite calls. Sign-in is that of the main server stand-in: the same users and
// organisations (STGServer.Services.SignIn); the survey server it names is the same host.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using Mono.Data.Sqlite;
using SOServices.Services.SOMain;
using STGServer.Services;

namespace SOServer.Services
{
	[WebService(Namespace = SOMain.Namespace)]
	[WebServiceBinding(Name = "SO_ServicesSoap", Namespace = SOMain.Namespace)]
	public partial class SOMain : WebService
	{
		/// <summary>The proxy's namespace; each SOAP action is the namespace and the method's name (ASMX's default).</summary>
		public const string Namespace = "http://tempuri.org/";
		private const string kLogin = "UserLoginInfoHeaderValue";
		private const string kAuth = "AuthInfoHeaderValue";

		public UserLoginInfoHeader UserLoginInfoHeaderValue;
		public AuthInfoHeader AuthInfoHeaderValue;

		/// <summary>Checks the caller's login header and answers it in the AuthInfoHeader; null (and why in outError) when it fails.</summary>
		private Account Auth(out string outError)
		{
			UserLoginInfoHeader login = UserLoginInfoHeaderValue ?? new UserLoginInfoHeader();
			Account account = SignIn.Check(login.Organization, login.UserName, login.Password, out outError);
			AuthInfoHeaderValue = new AuthInfoHeader();
			AuthInfoHeaderValue.ErrorMessage = outError;
			return account;
		}

		/// <summary>
		/// Runs inWork over the store for the signed-in caller; inWork answers null when done, else
		/// why not. False (the reason in outError and the AuthInfoHeader) when sign-in or the work fails.
		/// </summary>
		private bool Do(out string outError, Func<Account, SqliteConnection, string> inWork)
		{
			Account account = Auth(out outError);
			if (account == null)
				return false;
			string error = SOStore.Run(connection => inWork(account, connection));
			if (error == null)
				return true;
			outError = error;
			AuthInfoHeaderValue.ErrorMessage = error;
			return false;
		}

		/// <summary>The address of this host's site, where the survey server stand-in answers as well.</summary>
		private string SiteURL
		{
			get { return "http://" + Context.Request.Headers["Host"] + Context.Request.ApplicationPath.TrimEnd('/') + "/"; }
		}

		[WebMethod]
		public void Test()
		{
			SOStore.Run(connection => ServerStore.Scalar(connection, "SELECT COUNT(*) FROM SOItems"));
		}

		[WebMethod]
		public string GetSTGServerURL()
		{
			return SiteURL;
		}

		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool Login(out string outErrorMessage)
		{
			return Auth(out outErrorMessage) != null;
		}

		/// <summary>The survey server's address, the user's external reference, and the client named in the login header (none when it names none).</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public bool GetSTGAPIURL(out string outExtRefNum, out string outSTGAPIURL, out string outErrorMessage, out SOClientWire outClientWire, out User outUser)
		{
			string extRefNum = null;
			User user = null;
			SOClientWire client = null;
			string clientName = UserLoginInfoHeaderValue == null ? null : UserLoginInfoHeaderValue.ClientName;
			bool ok = Do(out outErrorMessage, (account, connection) =>
			{
				extRefNum = account.ExtRefNum;
				user = new User();
				user.UserName = account.UserName;
				user.UserID = account.UserID;
				user.ExtRefNum = account.ExtRefNum;
				user.OrgEnglishName = account.OrgEnglishName;
				if (string.IsNullOrEmpty(clientName))
					return null;
				client = FindClient(connection, account.OrgID, clientName);
				return client == null ? "No client named " + clientName + "." : null;
			});
			outExtRefNum = extRefNum;
			outSTGAPIURL = ok ? SiteURL : null;
			outClientWire = client;
			outUser = ok ? user : null;
			return ok;
		}

		/// <summary>The caller's rights on a project of the organisation (eSOAccessType bits): those of its access list on the server, everything when it has none.</summary>
		[WebMethod, SoapHeader(kLogin), SoapHeader(kAuth, Direction = SoapHeaderDirection.Out)]
		public int GetProjectAccess(Guid inProjectID)
		{
			int access = 0;
			string error;
			Do(out error, (account, connection) =>
			{
				if (!SOStore.Exists(connection, kProject, account.OrgID, inProjectID))
					return NoProject;
				access = WSSecurity.GetRights(connection, account.OrgID, inProjectID, account.UserID, false);
				return null;
			});
			return access;
		}
	}
}
