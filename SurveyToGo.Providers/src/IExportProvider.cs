using System;
using System.Data;
using System.Drawing;
using System.Collections.Specialized;

using Lorbenix.UILib.Wizard;

using SurveyToGo.Logic;
using SurveyToGo.Storing;

namespace SurveyToGo.Providers
{
	public enum ExportTypes	{eetBoth, eetSurvey, eetResult}

	/// <summary>
	/// The Supports flags may be combined in any way. Callers read them before calling the matching
	/// members, e.g. GetObject only when SupportsObject is true.
	/// </summary>
	public interface IExportProvider : IDisposable
	{		
		bool UserVisible {get;}

		//The following abilities can be combined in any way.

		bool SupportsObject {get;}
		object GetObject();

		/// <summary>
		/// When this is true, callers may use ExportFromXml to read responses from an XML file
		/// instead of a DataSet.
		/// </summary>
		bool SupportsXmlExport {get;}

		//Support for Result Export Options Object
		bool SupportsResultsOptions{get;}

		//Support for Survey Export Options Object
		bool SupportsSurveyOptions{get;}


		//User Visibility Properties

		bool IsAvailable {get;}
		
		bool SupportsSurveys{get;}

		bool SupportsResults{get;}

		bool SupportsColumnName{get;}


		bool SupportsBoth{get;}

		/// <summary>
		/// When true, the host shows its own save dialog, using the extension and description from
		/// GetFileSaveProps.
		/// </summary>
		bool UsesDefaultFileSave{get;}

		string ProviderName {get;}

		Image LargeImage {get;}
		Image SmallImage {get;}

		bool HasPropertyPage {get;}
		bool SupportAttachments {get;}

		//general file info and properties
		string GetFileExtention(HybridDictionary inExportProps);
		string GetFileExtentionDesc(HybridDictionary inExportProps);
		/// <summary>
		/// Each value comes back through an out parameter and may depend on the options chosen in
		/// inExportProps.
		/// </summary>
		void GetFileSaveProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inExportProps);

		//For processing
		WizPage GetPropPage(HybridDictionary inExportProps);
		/// <summary>
		/// The same inExportProps dictionary is passed to every call of one export, so the settings
		/// made on a page reach the export methods.
		/// </summary>
		WizPage GetExportPage(HybridDictionary inExportProps);

		bool OpenExportFile {get;}

		//The following are the 3 export options and it is the responsability of the plugin to 
		//select the relevant method depending on the setup of the device


		bool Export(Survey curSurvey, DataSet inDataSet, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps);
		/// <summary>
		/// The plugin, not the caller, decides between Export and ExportCompressed based on how the
		/// device is set up.
		/// </summary>
		bool ExportCompressed(Survey curSurvey, DataSet inDataSet, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps);
       
		/// <summary>
		/// Export from XML instead of database.
		/// </summary>
		/// <param name="inProgressViewer">The viewer implementation for providing progress</param>
		/// <param name="curSurvey">Survey used for export</param>
		/// <param name="inFilePath">Path of XML file with responses to export</param>
		/// <param name="inSubjectIDs">Array of unique Subject IDs to export</param>
		/// <param name="inFileName">File name to export</param>
		/// <param name="inExportProps">Specific props from each provider</param>
		/// <returns>is Success</returns>
		bool ExportFromXml(IExportProgressViewer inProgressViewer, Survey curSurvey, string inFilePath, int[] inSubjectIDs, string inFileName, HybridDictionary inExportProps);
	}
}
