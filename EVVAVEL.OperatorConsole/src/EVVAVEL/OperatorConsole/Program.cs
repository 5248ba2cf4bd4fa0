using System;
using System.Windows.Forms;
using ALVATRA;

namespace EVVAVEL.OperatorConsole
{
	/// <summary>
	/// The console's start: logs in to the server (ALVATRA over the SO service, which logs in the
	/// survey API too) and opens the main window.
	/// Arguments: --url URL --org ORGANIZATION --user NAME --password PASSWORD
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			Application.EnableVisualStyles();
			// An error a window's event leaves unhandled shows the exception dialog (Ignore/Abort), as WinForms does with no
			// handler; Mono, which counts no session here as interactive, would print it and close the console instead.
			Application.ThreadException += (sender, e) => { if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort) Application.Exit(); };
			// The user's stored settings into CommonSettings (their first read loads them, which does the same).
			Properties.Settings.Default.SetSettings();
			ALVATRAProvider provider = ALVATRAProvider.GetAPI();
			provider.UseIE = false;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--url": provider.URL = args[i + 1]; break;
					case "--org": provider.Organization = args[i + 1]; break;
					case "--user": provider.UserName = args[i + 1]; break;
					case "--password": provider.Password = args[i + 1]; break;
				}
			}
			OCMainForm form = Login(provider);
			if (form == null)
			{
				return 1;
			}
			Application.Run(form);
			return 0;
		}

		/// <summary>Logs in and builds the main window; null (after an error dialog) when the login fails.</summary>
		public static OCMainForm Login(ALVATRAProvider inProvider)
		{
			string error;
			if (!inProvider.Login("Management Console", out error))
			{
				MessageBox.Show("Could not log in:\n" + error, "SurveyToGo Management Console Error");
				return null;
			}
			StaticUtils.ALVATRA = inProvider;
			StaticUtils.STGAPI = (SurveyToGo.ClientAPI.APIProvider)inProvider.STGAPI;
			StaticUtils.FillProjectCaches(inProvider);
			return new OCMainForm(inProvider);
		}
	}
}
