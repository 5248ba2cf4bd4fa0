/*
 * The contract for one survey held in a store. It covers the survey's metadata and mode, moving,
 * copying, deleting and saving it, its instances, and reading its results, either all of them or
 * those matching a search filter.
 */
using System;
using SurveyToGo.Logic;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// A survey in a store, with its instances and results. SurveyData is the survey itself,
	/// QuickInfo its index row.
	/// </summary>
	public interface ISurveyStoreSurvey : ISurveyStoreItem
	{
		string Name { get; set; }
		string Description { get; }
		string ClientData { get; }
		int Version { get; }
		bool Deleted { get; }
		bool Deployed { get; }
		bool NoUserLogic { get; set; }
		int SubjectsCount { get; set; }
		SurveyInfoRow QuickInfo { get; set; }
		Survey SurveyData { get; set; }
		ISurveyStore Store { get; }

		eSurveyMode SurveyMode { get; }
		bool SetSurveyMode(eSurveyMode inSurveyMode);

		ISurveyStoreItem Move(int inDestFolderID);
		ISurveyStoreSurvey CreateCopyIn(string inCopyName, ISurveyStoreFolder inNewPlace);
		void Delete(bool inPermanently);
		void Restore();
		void SaveToFile(string inFullPath);

		decimal SelectedInstanceID { get; set; }
		ISurveyStoreInstance[] Instances { get; }
		ISurveyStoreInstance GetInstance();
		ISurveyStoreInstance GetInstanceByID(decimal inInstanceID);
		ISurveyStoreInstance CreateNewInstance(string inName);
		ISurveyStoreInstance CreateNewInstance(InstanceHeader inHeader);

		ISurveyStoreResult Result { get; }
		ISurveyStoreResult CachedResult { get; }
		/// <summary>
		/// GetFilterResults takes a filter of the kind this method creates; the filter is filled
		/// through its setters and Add calls first.
		/// </summary>
		IResultSearchFilter CreateResultSearchFilter();
		ISurveyStoreResult GetFilterResults(IResultSearchFilter inFilter, bool inOnlyHeaders);
	}
}
