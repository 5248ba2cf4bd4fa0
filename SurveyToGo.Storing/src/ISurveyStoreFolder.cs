using System;
using SurveyToGo.Logic;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.Storing
{
	/// <summary>
	/// A folder of a survey store: sub folders, surveys, results and external items.
	/// </summary>
	public interface ISurveyStoreFolder
	{
		int ID { get; }
		string Name { get; set; }
		string Description { get; set; }
		ISurveyStoreFolder ParentFolder { get; }
		ISurveyStoreFolder[] Folders { get; }
		ISurveyStoreSurvey[] Surveys { get; }
		ISurveyStoreResult[] Results { get; }
		ISurveyStoreItem[] ExternalItems { get; }

		void Reload();
		void Delete();
		void Move(ISurveyStoreFolder inDestFolder);
		bool IsNewNameOK(string inName);
		ISurveyStoreFolder CreateNewFolder(string inName);

		/// <summary>
		/// Finds the folder that holds the survey, searching this folder and the ones below it.
		/// </summary>
		ISurveyStoreFolder LocateFolder(Guid inSurveyId);
		ISurveyStoreFolder LocateFolder(Guid inSurveyId, bool inIncludeDeleted);

		ISurveyStoreSurvey CreateNewSurvey(string inName);
		ISurveyStoreSurvey CreateNewSurvey(SurveyInfoRow inInfoRow);
		ISurveyStoreSurvey CreateCopy(ISurveyStoreSurvey inSrcSurvey, string inDestName);
		ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID);
		ISurveyStoreSurvey GetSurveyByID(Guid inSurveyID, bool inIncludeDeleted);
		bool ExistSurvey(Guid inSurveyID);
		bool ExistSurvey(Guid inSurveyID, bool inIncludeDeleted);
		void GetAllSurveysFolder(out Guid[] outSurveyIds);

		ISurveyStoreItem AddItem(Guid inID, eFolderItemType inType, eExternalSystems inSystem, int inExternalType);
		ISurveyStoreItem GetItemByID(Guid inItemID);
	}
}
