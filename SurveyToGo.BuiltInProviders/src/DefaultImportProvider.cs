/*
 * Reads SurveyToGo survey files, which are XML, into a DataSet and reports the ID of the first
 * survey they contain. Import, GetSurveyId and GetImportedStats all take the import object as a
 * file path and parse it through ReadXmlFile. The two ID methods parse into a separate DataSet and
 * load it into Surveys, and on any failure they fall back to Guid.Empty. The extension getters
 * offer ".srv" only for survey imports, and GetFileOpenProps combines them for the open-file
 * dialog.
 */
using System.Data;
using System;
using System.Collections.Specialized;
using System.Xml;
using Microsoft.Win32;
using Lorbenix.UILib.Wizard;
using SurveyToGo.Logic;
using SurveyToGo.Providers;
using System.Globalization;
using System.Drawing;

namespace SurveyToGo.BuiltInProviders
{
	public class DefaultImportProvider : IImportProvider
	{
		protected CultureInfo mCultureInfo = CultureInfo.CreateSpecificCulture("en-US");
		// Interface Properties

        #region IImportProvider Members

        public WizPage GetPropPage(HybridDictionary inImportProps)
		{
			return null;
		}
		public bool IsAvailable
		{
			get {return true;}
		}
		public bool SupportsSurveys
		{
			get {return true;}
		}
		public WizPage GetImportPage(HybridDictionary inImportProps)
		{
			return null;
		}
		public bool HasPropertyPage
		{
			get {return false;}
		}

        /// <summary>
        /// inImportObject must be a string path. A failed cast, a missing file or a parse error is
        /// caught and returned as false instead of being thrown.
        /// </summary>
        public bool Import(DataSet inDataSet, object inImportObject, HybridDictionary inImportProps)
        {
            bool retValue = true;
            try
            {
                ReadXmlFile(inDataSet, (string)inImportObject);
            }
            catch 
            {
                retValue = false;
            }
            return retValue;
        }
 
		/// <summary>
		/// Parses into a temporary DataSet so no caller data is touched, then takes the ID of the
		/// first loaded survey. Any exception, such as a bad path or an unreadable file, leaves the
		/// result as Guid.Empty.
		/// </summary>
		public Guid GetSurveyId(object inImportObject)
		{
			Guid result = Guid.Empty;
			try
			{
				DataSet tempDS = new DataSet();	
				ReadXmlFile(tempDS, (string)inImportObject);
				Surveys tempSurvey = new Surveys();
                tempSurvey.LoadFromDataSet(tempDS);
				result = tempSurvey[0].ID;
			}
			catch(Exception e)
			{
				e.ToString();
			}
			return result;
		}

		public void GetImportedStats(object inImportObject, out Guid outImportedID)
		{
			// Assigned before the try so the out value is set even when parsing fails.
			outImportedID = Guid.Empty;
			try
			{
				DataSet tempDS = new DataSet();	
				ReadXmlFile(tempDS, (string)inImportObject);
				Surveys tempSurvey = new Surveys();
                tempSurvey.LoadFromDataSet(tempDS);
				outImportedID = tempSurvey[0].ID;
			}
			catch(Exception e)
			{
				e.ToString();
			}			
		}

		public bool UsesDefaultFileOpen
		{
			get {return true;}
		}
		public System.Drawing.Image LargeImage
		{
			get {return null;}
		}
		public System.Drawing.Image SmallImage
		{
			get {return null;}
		}

		public bool SupportsResults
		{
			get {return false;}
		}
		public bool SupportsBoth
		{
			get {return false;}
		}
		public string ProviderName
		{
			get{return "SurveyToGo Default Provider";}
		}

		public string GetFileExtention(HybridDictionary inImportProps)
		{
			string retValue;
			// The dictionary must hold an eImportType under the Type key itself. Unboxing a
			// missing entry throws, and nothing here catches it.
			eImportType impotType = (eImportType)inImportProps[typeof(eImportType)];
			if (impotType == eImportType.eitSurvey)
			{
				retValue = ".srv";
			}
			else
			{
				retValue = "";
			}
			return retValue;		
		}
		public string GetFileExtentionDesc(HybridDictionary inImportProps)
		{
			string retValue;
			eImportType impotType = (eImportType)inImportProps[typeof(eImportType)];
			if (impotType == eImportType.eitSurvey)
			{
				retValue = "SurveyToGo survey files (*.srv)";
			}
			else
			{
				retValue = "";
			}
			return retValue;		
		}

		
		/// <summary>
		/// Both values follow the same rule: a survey import gives ".srv" and "SurveyToGo survey
		/// files (*.srv)", and any other type gives two empty strings.
		/// </summary>
		public void GetFileOpenProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inImportProps)
		{
			outDefExt = GetFileExtention(inImportProps);
			outDefExtDesc = GetFileExtentionDesc(inImportProps);
		}
        #endregion

		/// <summary>
		/// A document with a DTD makes the reader throw, and with no resolver no external resources
		/// are fetched. The using block disposes the reader even when ReadXml fails, and exceptions
		/// pass up to the callers, which catch them.
		/// </summary>
		private static void ReadXmlFile(DataSet inDataSet, string inFileName)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create(inFileName, settings))
			{
				inDataSet.ReadXml(reader);
			}
		}
    }
}
