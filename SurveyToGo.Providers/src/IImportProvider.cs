/*
 * Declares what an import plugin supplies: availability and display flags, file-dialog extension
 * details, wizard pages, and an Import call that loads an untyped import object into a DataSet,
 * with most members taking the same HybridDictionary of import properties.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Specialized;

using Lorbenix.UILib.Wizard;

namespace SurveyToGo.Providers
{
	public enum eImportType	{eitBoth, eitSurvey, eitResult}	

	public interface IImportProvider
	{
		//user visibility abilities
		bool IsAvailable {get;}
		bool SupportsSurveys {get;}
		bool SupportsResults {get;}
		bool SupportsBoth {get;}
		bool UsesDefaultFileOpen {get;}
		string ProviderName {get;}
		Image LargeImage {get;}
		Image SmallImage {get;} 
		bool HasPropertyPage {get;}

		//general file info
		string GetFileExtention(HybridDictionary inImportProps);
		string GetFileExtentionDesc(HybridDictionary inImportProps);
		void GetFileOpenProps(out string outDefExt, out string outDefExtDesc, HybridDictionary inImportProps);

		//For processing
		WizPage GetPropPage(HybridDictionary inImportProps);
		WizPage GetImportPage(HybridDictionary inImportProps);
		bool Import(DataSet inDataSet, object inImportObject, HybridDictionary inImportProps);

		/// <summary>
		/// Like Import, this and GetImportedStats take the import object as a plain object, leaving
		/// its real type to each provider.
		/// </summary>
		Guid GetSurveyId(object inImportObject);
		void GetImportedStats(object inImportObject, out Guid outImportedID);

	}
}
