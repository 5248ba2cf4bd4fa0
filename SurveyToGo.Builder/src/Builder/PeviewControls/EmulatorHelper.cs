using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Web.Services;
using System.Web.Services.Protocols;
using SurveyToGo.SurveyModel;

namespace SurveyToGo.Builder.PeviewControls
{
	/// <summary>
	/// EmulatorHelper class.
	/// </summary>
	public class EmulatorHelper
	{
		#region Constants and Members

		protected const string kSurveySaveFullPath = "emulator.srv";
		
		/// <summary>
		/// Cached user data folder.
		/// </summary>
		private static string cachedUserDataPath = null;
		#endregion

		#region Methods

		/// <summary>
		/// Logics responsible for readig user's data path.
		/// <remarks>
		/// If the user app data path has more than three parts, the final two folders will be cut off.
		/// Otherwise user app data path will be return unchanged.
		/// </remarks>
		/// </summary>
		/// <returns></returns>
		private static string GetUserDataPath()
		{
			// Return cached value.
			if (cachedUserDataPath != null)
			{
				// The path is computed once per process and reused by every later call.
				return cachedUserDataPath;
			}

			cachedUserDataPath = Application.UserAppDataPath;

			string[] items = cachedUserDataPath.Split(Path.DirectorySeparatorChar);
			string directorySeparatorString = Char.ToString(Path.DirectorySeparatorChar);

			if (items.Length > 3)
			{
				// Remove the last two folders.
				cachedUserDataPath = String.Join(directorySeparatorString, items, 0, items.Length - 2);
			}

			return cachedUserDataPath;
		}

		/// <summary>
		/// Serializes survey definitions and saves it to file.
		/// </summary>
		/// <param name="inSurveyEngine"></param>
		/// <returns>Absolute path to saved file or an empty string if the file has not been saved (in case of error or no data).</returns>
		public static string SaveSurveyToFile(SurveyEngine inSurveyEngine)
		{
			string surveyFile = string.Empty;

			try
			{
				// A survey with no questions writes nothing and returns an empty string.
				if (inSurveyEngine.Survey.Questions.Count > 0)
				{
					Cursor.Current = Cursors.WaitCursor;
					Logic.Survey surveyLogic = inSurveyEngine.GetSurveyForEmulator();
					if( surveyLogic != null )
					{
						// The name is fixed, so each preview overwrites the previous file.
						string surveyFilePath = Path.Combine(GetUserDataPath(), kSurveySaveFullPath);

						// Save survey to xml file
						File.WriteAllText(surveyFilePath, surveyLogic.ToXmlString());
						// This is set only after the write succeeds, so any failure returns an
						// empty string.
						surveyFile = surveyFilePath;
					}
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
			finally
			{
				// This runs on every path, including exceptions and the no-questions case, so the
				// wait cursor never stays on.
				Cursor.Current = Cursors.Default;
			}

			return surveyFile;
		}

		/// <summary>
		/// Gets survey properties as a DataSet data type.  CF x86 emulator.
		/// </summary>
		/// <param name="inInstanceId">Instance Id</param>
		/// <returns>DataSet</returns>
		/// <remarks>
		/// Calls the DBMain service GetInstanceAndClientProps().
		/// </remarks>
		public static DataSet GetPCProps(decimal inInstanceId)
		{
			DataSet oSurveyProps = null;
			DataSet pcProps = WebServices.DBMain.Service.GetInstanceAndClientProps(inInstanceId, WebServices.Services.DBMain.eClientTypes.PC, false);
			if (pcProps != null)
			{
				oSurveyProps = pcProps;
			}
			return oSurveyProps;
		}
		#endregion Methods
	}
}
