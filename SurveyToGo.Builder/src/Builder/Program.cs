using System;
using System.Windows.Forms;
using SurveyToGo.RegistryServices;
using SurveyToGo.WebServices;
using WS = SurveyToGo.WebServices.Services;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// The designer's start: registration check, web-service setup, sign-in, then the main window.
	/// </summary>
	public static class Program
	{
		public const string cProgramName = "SurveyToGo Builder";

		private static WS.DBMain.User sUser;

		/// <summary>
		/// The signed-in user (null before SignIn succeeds).
		/// </summary>
		public static WS.DBMain.User User
		{
			get { return sUser; }
		}

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// An error a window's event leaves unhandled shows the exception dialog (Ignore/Abort), as WinForms does with no
			// handler; Mono, which counts no session here as interactive, would print it and close the designer instead.
			Application.ThreadException += (sender, e) => { if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort) Application.Exit(); };

			// An unregistered copy does not start.
			if (!RegisterForm.DoRegister(null))
				return;

			InitWebServices();
			if (!SignInForm.DoSignIn(null))
				return;

			Application.Run(new MainForm());
		}

		/// <summary>
		/// Every web-service helper talks to the server named in the registry settings.
		/// </summary>
		public static void InitWebServices()
		{
			RegistrySettings lSettings = new RegistrySettings();
			DBMain.BaseInit(new StaticKeeper(), lSettings);
			Security.BaseInit(new StaticKeeper(), lSettings);
			TaskMng.BaseInit(new StaticKeeper(), lSettings);
			Assigner.BaseInit(new StaticKeeper(), lSettings);
			Clients.BaseInit(new StaticKeeper(), lSettings);
			Sampler.BaseInit(new StaticKeeper(), lSettings);
			SurveyToGo.WebServices.Billing.BaseInit(new StaticKeeper(), lSettings);
			Payments.BaseInit(new StaticKeeper(), lSettings);
			ActiveMng.BaseInit(new StaticKeeper(), lSettings);
			STGSubjStore.BaseInit(new StaticKeeper(), lSettings);
			STGUsersStore.BaseInit(new StaticKeeper(), lSettings);
		}

		/// <summary>
		/// Gives every helper the user's credentials and signs in through DBMain; on success the
		/// helpers carry the user's organisation and user IDs, and the names are remembered for
		/// the next sign-in.
		/// </summary>
		public static bool SignIn(string inOrganization, string inUserName, string inPassword)
		{
			string lKey = Environment.MachineName;
			DBMain.Init(new WS.DBMain.UserInfo(inOrganization, inUserName, inPassword, ""), WS.DBMain.eAuthClientType.Designer, lKey, cProgramName);
			Security.Init(new WS.Security.UserInfo(inOrganization, inUserName, inPassword, ""), WS.Security.eAuthClientType.Designer, lKey, cProgramName);
			TaskMng.Init(new WS.TaskMng.UserInfo(inOrganization, inUserName, inPassword, ""), WS.TaskMng.eAuthClientType.Designer, lKey, cProgramName);
			Assigner.Init(new WS.Assigner.UserInfo(inOrganization, inUserName, inPassword, ""), WS.Assigner.eAuthClientType.Designer, lKey, cProgramName);
			Clients.Init(new WS.Clients.UserInfo(inOrganization, inUserName, inPassword, ""), WS.Clients.eAuthClientType.Designer, lKey, cProgramName);
			Sampler.Init(new WS.Sampler.UserInfo(inOrganization, inUserName, inPassword, ""), WS.Sampler.eAuthClientType.Designer, lKey, cProgramName);
			SurveyToGo.WebServices.Billing.Init(new WS.Billing.UserInfo(inOrganization, inUserName, inPassword, ""), WS.Billing.eAuthClientType.Designer, lKey, cProgramName);
			Payments.Init(new WS.Payments.UserInfo(inOrganization, inUserName, inPassword, ""), WS.Payments.eAuthClientType.Designer, lKey, cProgramName);
			ActiveMng.Init(new WS.ActiveMng.UserInfo(inOrganization, inUserName, inPassword, ""), WS.ActiveMng.eAuthClientType.Designer, lKey, cProgramName);
			STGSubjStore.Init(new WS.STGSubjStore.UserInfo(inOrganization, inUserName, inPassword, ""), WS.STGSubjStore.eAuthClientType.Designer, lKey, cProgramName);
			STGUsersStore.Init(new WS.STGUsersStore.UserInfo(inOrganization, inUserName, inPassword, ""), WS.STGUsersStore.eAuthClientType.Designer, lKey, cProgramName);

			WS.DBMain.User lUser;
			if (!DBMain.Service.Login(out lUser) || null == lUser)
				return false;
			sUser = lUser;
			DBMain.UserID = lUser.UserID;
			DBMain.OrgID = lUser.OrgID;
			RegServices.SafeSetCommonValue(eCommonRegValNames.LastLoginOrg, inOrganization);
			RegServices.SafeSetCommonValue(eCommonRegValNames.LastLoginUserName, inUserName);
			return true;
		}
	}
}
