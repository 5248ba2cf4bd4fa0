using System;
using System.Collections.Generic;


namespace CmdLine
{
	/// <summary>
	/// The command line: one action name (Export, Import, SetAttachData) and parameters given as
	/// Name=Value or /Name:Value (names in any case; a leading '/' or '-' is allowed on both).
	/// </summary>
	internal class MyArgs
	{
		// 0 stands for "no action given" and matches no case of Main's switch.
		public enum eAction { SetAttachData = 1, Import, Export }

		public enum eParams
		{
			User, Pass, Org, Url, Platform, FileName, AttachID, SurveyID, SurveyPath, Provider, OutputDir, OutputPath,
			StartDate, EndDate, DaysBack, WithChild, UseChildCachedSettings, AttachDir, AttachListPath, UseCachedSettings,
			SettingsPath, DeleteResults, CompressFiles, MonthsBack, WithQAResponsibleList, SwapRowsCols, DatesType, Statuses,
			SubjectMode, SeparateWordFiles, MoveToStatus, Culture, HideNullAnswers, AllLocationProps, AllSubjectStoreProps,
			EmbedWordImages, FlattenChapters, QuantumMapFile, DoNotExpText, DoNotExpOtherSpec, RoundsFilter,
			XMLSbjFieldNames, XMLSbjFieldsAsExtra, ImportFile
		}

		private Dictionary<eParams, string> mParams = new Dictionary<eParams, string>();
		private eAction mAction;

		public MyArgs(string[] inArgs)
		{
			foreach (string arg in inArgs)
			{
				string item = arg.TrimStart('/', '-');
				int sep = item.IndexOfAny(new char[] { '=', ':' });
				string name = sep >= 0 ? item.Substring(0, sep) : item;
				eParams param;
				eAction action;
				if (sep > 0 && Enum.TryParse(name, true, out param) && Enum.IsDefined(typeof(eParams), param))
				{
					mParams[param] = item.Substring(sep + 1);
				}
				else if (sep < 0 && Enum.TryParse(name, true, out action) && Enum.IsDefined(typeof(eAction), action))
				{
					mAction = action;
				}
				else
				{
					Console.WriteLine("Unknown argument ignored: " + arg);
				}
			}
		}

		/// <summary>
		/// The value given for the parameter, or null when it was not given.
		/// </summary>
		public string this[eParams inParam]
		{
			get
			{
				string value;
				return mParams.TryGetValue(inParam, out value) ? value : null;
			}
		}

		public eAction GetAction()
		{
			return mAction;
		}
	}
}
