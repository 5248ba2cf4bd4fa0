/*
 * Runs a SurveyToGo command-line session and returns a process exit code. Main prints the API
 * version, reads the credentials from the parsed arguments and logs in. After a successful login
 * it sends one action (SetAttachData, Import or Export) to a handler, and each handler pulls its
 * own parameters from the same MyArgs and forwards them to Logic. A handler's boolean result
 * decides the exit code, and its error text, when set, is printed. With no arguments, only the
 * help text is shown.
 */
using System;

using SurveyToGo.ClientAPI;

/*** User Session Types ***/
using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Surveys;


namespace CmdLine
{
	internal class Program
	{

		#region Main

		
		static int Main(string[] args)
		{
			// Stays 1 on every path except a handler returning true, so a failed login, a missing
			// action or a failed handler all exit with 1.
			int result = 1; //indicates error
			if (args!=null && args.Length>0)
			{
				string ver = APIProvider.GetAPI().Version;
				Console.WriteLine("SurveyToGo Console Version {0}", ver);

				MyArgs myArgs = new MyArgs(args);
				string user = myArgs[MyArgs.eParams.User];
				string pass = myArgs[MyArgs.eParams.Pass];
				string org = myArgs[MyArgs.eParams.Org];
				string url = myArgs[MyArgs.eParams.Url];

				Logic logic = new Logic();
				// Login must succeed before GetAction is read, so a bad login never reaches any
				// handler.
				if (logic.Login(user, pass, org, url))
				{
					Console.WriteLine("Login successful...");
					
					bool readyForResult = false;
					// Stays null for SetAttachData and for unrecognised actions, so those failures
					// print no "Error:" line. Import and Export reset it to string.Empty, so their
					// failures always print the "Error:" line, even with empty text.
					string error = null;
			
					MyArgs.eAction action = myArgs.GetAction();
					switch (action)
					{
						case MyArgs.eAction.SetAttachData:
							readyForResult = HandleSetAttachData(myArgs, logic);
							break;
						case MyArgs.eAction.Import:
							readyForResult = HandleImport(ver, myArgs, logic, out error);
							break;
						case MyArgs.eAction.Export:
							readyForResult = HandleExport(myArgs, logic, out error);
							break;
						// An unmatched action leaves readyForResult false and error null, so the
						// program prints nothing more and exits with 1.
						default:
							break;
					}

					//Show result...
					if (readyForResult)
					{
						Console.WriteLine("Success!");
						result = 0; //indicate Success!
					}
					else if (error != null)
					{
						Console.WriteLine("Error: " + error);
					}

				}
				else
				{
					Console.WriteLine("Failed to connect");
				}
			}
			else
			{
				ShowHelp();
			}

			return result;
		}

		#endregion Main


		#region HandleSetAttachData

		/// <summary>
		/// Reads the platform, file name and attachment id, then passes them to Logic.SetAttachData
		/// in the order id, path, platform. Its result is the whole outcome, and it reports no
		/// error text.
		/// </summary>
		private static bool HandleSetAttachData(MyArgs inArgs, Logic inLogic)
		{
			Console.WriteLine("Handling SetAttachData...");
			string platform = inArgs[MyArgs.eParams.Platform];
			string path = inArgs[MyArgs.eParams.FileName];
			string aid = inArgs[MyArgs.eParams.AttachID];
			return inLogic.SetAttachData(aid, path, platform);
		}

		#endregion HandleSetAttachData

		#region HandleExport

		/// <summary>
		/// Looks up the survey by id and path, checks that a provider is set, and then passes every
		/// remaining export option to Logic.Export as an unconverted string. Any parsing or
		/// defaulting of those values is done by Logic.Export.
		/// </summary>
		static bool HandleExport(MyArgs inArgs, Logic inLogic, out string outError)
		{
			bool retv = false;
			// Initialised because out parameters must be assigned on every path, including the
			// early failures below.
			outError = string.Empty;

			Console.WriteLine("Looking for survey to Export...");
			ISurvey survey = inLogic.GetSurvey(
				inArgs[MyArgs.eParams.SurveyID],
				inArgs[MyArgs.eParams.SurveyPath]
			);

			if (survey != null)
			{
				string provider = inArgs[MyArgs.eParams.Provider];
				// The provider is the only export option checked here. Every other option may be
				// null or empty and is still forwarded.
				if (!string.IsNullOrEmpty(provider))
				{
					string outputdir = inArgs[MyArgs.eParams.OutputDir];
					string outputpath = inArgs[MyArgs.eParams.OutputPath];
					string start = inArgs[MyArgs.eParams.StartDate];
					string end = inArgs[MyArgs.eParams.EndDate];
					string days = inArgs[MyArgs.eParams.DaysBack];
					string withchild = inArgs[MyArgs.eParams.WithChild];
					string usechildcached = inArgs[MyArgs.eParams.UseChildCachedSettings];
					string attachdir = inArgs[MyArgs.eParams.AttachDir];
					string attachlist = inArgs[MyArgs.eParams.AttachListPath];
					string usecached = inArgs[MyArgs.eParams.UseCachedSettings];
					string settings = inArgs[MyArgs.eParams.SettingsPath];
					string deleteresults = inArgs[MyArgs.eParams.DeleteResults];
					string compress = inArgs[MyArgs.eParams.CompressFiles];
					string monthsback = inArgs[MyArgs.eParams.MonthsBack];
					string qapath = inArgs[MyArgs.eParams.WithQAResponsibleList];
					string swaprowscols = inArgs[MyArgs.eParams.SwapRowsCols];
					string datestype = inArgs[MyArgs.eParams.DatesType];
					string statuses = inArgs[MyArgs.eParams.Statuses];
					string subjimp = inArgs[MyArgs.eParams.SubjectMode];
					string separatewordfiles = inArgs[MyArgs.eParams.SeparateWordFiles];
					string movetostatus = inArgs[MyArgs.eParams.MoveToStatus];
					string culture = inArgs[MyArgs.eParams.Culture];
					string hidenullanswers = inArgs[MyArgs.eParams.HideNullAnswers];
					string alllocprops = inArgs[MyArgs.eParams.AllLocationProps];
					string allsubjprops = inArgs[MyArgs.eParams.AllSubjectStoreProps];
					string embedimages = inArgs[MyArgs.eParams.EmbedWordImages];
					string flatten = inArgs[MyArgs.eParams.FlattenChapters];
					string quantumfilter = inArgs[MyArgs.eParams.QuantumMapFile];
					string donotexppath = inArgs[MyArgs.eParams.DoNotExpText];
					string donotexpother = inArgs[MyArgs.eParams.DoNotExpOtherSpec];
					string roundsfilter = inArgs[MyArgs.eParams.RoundsFilter];
					string subjnamesasfields = inArgs[MyArgs.eParams.XMLSbjFieldNames];
					string subjxmlfieldsasextra = inArgs[MyArgs.eParams.XMLSbjFieldsAsExtra];


					Console.WriteLine("Handling Export...");
					// The arguments are positional strings, so their order must match
					// Logic.Export's parameter list exactly. Swapping two of them would compile
					// but send values to the wrong options.
					retv = inLogic.Export(
						survey, start, end, datestype, days, provider, outputpath, outputdir,
						usecached, withchild, usechildcached, attachdir, attachlist, settings,
						deleteresults, compress, monthsback, qapath, swaprowscols,
						statuses, subjimp, separatewordfiles, movetostatus, culture, hidenullanswers,
						alllocprops, allsubjprops, embedimages, flatten, quantumfilter, donotexppath,
						donotexpother, roundsfilter, subjnamesasfields, subjxmlfieldsasextra, out outError
					);

				}
				else
				{
					outError = "Provider must be defined";
				}
			}
			else
			{
				outError = "Survey not found!";
			}

			return retv;
		}

		#endregion HandleExport

		#region HandleImport

		/// <summary>
		/// Uses the same survey lookup as export, then forwards the import file, the settings
		/// options, the culture and the console's API version to Logic.Import.
		/// </summary>
		static bool HandleImport(string inVersion, MyArgs inArgs, Logic inLogic, out string outError)
		{
			bool retv = false;
			outError = string.Empty;

			Console.WriteLine("Looking for survey to Import...");
			ISurvey survey = inLogic.GetSurvey(
				inArgs[MyArgs.eParams.SurveyID],
				inArgs[MyArgs.eParams.SurveyPath]
			);

			if (survey != null)
			{
				string importFile = inArgs[MyArgs.eParams.ImportFile];
				string usecached = inArgs[MyArgs.eParams.UseCachedSettings];
				string settings = inArgs[MyArgs.eParams.SettingsPath];
				string culture = inArgs[MyArgs.eParams.Culture];

				Console.WriteLine("Handling Import...");
				retv = inLogic.Import(inVersion, survey, importFile, usecached, settings, culture, out outError);
			}
			else
			{
				outError = "Survey not found!";
			}

			return retv;
		}
		#endregion HandleImport

		#region ShowHelp

		static void ShowHelp()
		{
			// Any failure while loading or writing the help resource is swallowed, so running
			// without arguments still exits with 1 rather than throwing.
			try
			{
				Console.WriteLine(Resource1.ConsoleHelpText);
			}
			catch
			{
			}

		}

		#endregion ShowHelp

	}

}
