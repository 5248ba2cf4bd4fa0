using System;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// A store of surveys and their results (a local folder tree or the server). The store is also
	/// its own root folder (see ISurveyStoreFolder); this interface adds the store-wide look-ups.
	/// </summary>
	public interface ISurveyStore
	{
		string StoringPath { get; set; }

		ISurveyStoreFolder GetFolderByID(int inID);
		ISurveyStoreFolder CreateCopy(string inSrcName, string inDestName);
		ISurveyStoreSurvey GetSurveyByInstanceID(decimal inInstanceID);

		ISurveySearchFilter CreateSurveySearchFilter();
		ISurveyStoreSurvey[] FindSurveys(ISurveySearchFilter inFilter);

		IFolderItemsSearchFilter CreateItemSearchFilter();
		ISurveyStoreItem[] FindItems(IFolderItemsSearchFilter inFilter);
	}
}
