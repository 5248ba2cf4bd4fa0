using System;
using System.Windows.Forms;
using SurveyToGo.WebServices;

namespace SurveyToGo.Builder
{
	/// <summary>
	/// The designer's start: registration check, web-service setup, then the main window.
	/// </summary>
	public static class Program
	{
		public const string cProgramName = "SurveyToGo Builder";

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// An unregistered copy does not start.
			if (!RegisterForm.DoRegister(null))
				return;

			// every web-service helper talks to the server named in the registry settings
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

			Application.Run(new MainForm());
		}
	}
}
