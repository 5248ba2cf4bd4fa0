using System;
using System.Xml.Serialization;
using System.Collections;

namespace SurveyXMLCreator
{
	/// <summary>
	/// This class holds the data to convert excel to xml
	/// </summary>
	public class Excel2XMLSurveyConfigurationManager
	{
		private Excel2XMLSurveyConfiguration mExcel2XMLSurveyConfiguration;
		private Hashtable mHashHeaders;

		#region Constructor
		/// <summary>
		/// class constructor
		/// </summary>
		public Excel2XMLSurveyConfigurationManager()
		{
		}
		#endregion Constructor

		/// <summary>
		/// Sets the configuration objoect with an already deserialized object
		/// </summary>
		/// <param name="inExcel2XMLSurveyConfiguration">already deserialized config object</param>
		public void SetConfigFile(Excel2XMLSurveyConfiguration inExcel2XMLSurveyConfiguration)
		{
			mExcel2XMLSurveyConfiguration = inExcel2XMLSurveyConfiguration;
			mHashHeaders = null;
		}

		/// <summary>
		/// Sets the configuration objoect with the object deserialized from the given configuration xml
		/// </summary>
		/// <param name="inFullFileName">the serialized configuration</param>
		/// <returns>true on success  and false on failure</returns>
		public bool SetConfigFile(string inFullFileName)
		{
			bool retVal = false;
			mHashHeaders = null;
			try
			{
				string errorMessage = string.Empty;
				// The error message is discarded. Failure is detected only by the output object
				// being left null.
				Excel2XMLSurveyConfiguration.DeserializeExcelFiles(inFullFileName, out mExcel2XMLSurveyConfiguration, out errorMessage);
				if(mExcel2XMLSurveyConfiguration != null)
				{
					retVal = true;
				}
				
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			return retVal;
		}
		
		/// <summary>
		/// get the SurveyCFG file of the configuration
		/// </summary>
		/// <returns>the SurveyCFG file, null if no configuration is set</returns>
		public string SurveyCFGFile
		{
			get
			{
				string retVal = null;
				if(mExcel2XMLSurveyConfiguration != null)
				{
					retVal = mExcel2XMLSurveyConfiguration.SurveyCFGFile;
				}
				return retVal;
			}
		}

		/// <summary>
		/// read output xml sections from configuration file
		/// </summary>
		/// <returns>OutputXMLSection[] from config file</returns>
		public OutputXMLSection[] OutputXMLSections
		{
			get
			{
				OutputXMLSection[] retVal = null;
				if(mExcel2XMLSurveyConfiguration != null)
				{
					retVal = mExcel2XMLSurveyConfiguration.OutputXMLSections;
				}
				return retVal;
			}
		}

		/// <summary>
		/// gets the columns of a header by its ID
		/// </summary>
		/// <param name="inHeaderID">the ID of the requested header</param>
		/// <returns></returns>
		public Column[] GetHeaderColumns(int inHeaderID)
		{
			Column[] retVal = null;
			// lazy loading. create inner structure for performance enhacement
			if(mHashHeaders == null)
			{
				mHashHeaders = new Hashtable();
				foreach(Header header in mExcel2XMLSurveyConfiguration.Headers)
				{
					// For duplicate header IDs, the first one wins.
					if(!mHashHeaders.Contains(header.ID))
					{
						mHashHeaders.Add(header.ID, header.Columns);
					}
				}
			}
			// An unknown ID returns null. Callers that index into the result or loop over it will
			// then throw, and that failure is caught as a conversion error.
			if(mHashHeaders.Contains(inHeaderID))
			{
				retVal = (Column[])mHashHeaders[inHeaderID];
			}
			return retVal;
		}

		/// <summary>
		/// Clears the data for sections found and its start and end rows in the excel
		/// </summary>
		public void ClearSectionsExcelData()
		{
			OutputXMLSection[] outputXMLSections = this.OutputXMLSections;
			// This throws if no configuration is set or if it has no sections.
			foreach(OutputXMLSection outputXMLSection in outputXMLSections)
			{
				outputXMLSection.StartRow = -1;
				outputXMLSection.EndRow = -1;
				outputXMLSection.SectionFound = false;
			}
		}
	}
}
