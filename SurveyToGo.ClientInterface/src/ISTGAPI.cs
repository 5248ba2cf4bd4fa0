/*
 * Declares the client API's top-level contract: the credentials it was opened with, lookups into
 * the folder tree and external items, the user and feature managers, survey and subject queries,
 * factories for filters, list factories and executers, result exports, and rounds. It holds no
 * logic of its own; each implementation decides how a call reaches the server.
 */
using System;
using System.Data;

namespace SurveyToGo.ClientInterface
{
	/// <summary>
	/// The entry point of the client API: the connection settings, the folder tree, surveys,
	/// results, filters and the managers.
	/// </summary>
	public interface ISTGAPI
	{
		string Version { get; }
		string UserName { get; }
		string Password { get; }
		string Organization { get; }

		FileSystem.IFolder RootFolder { get; }
		FileSystem.IFolder GetFolderByID(int inFolderID);
		FileSystem.IExternalItem GetExternalItemByID(Guid inItemID);
		eSTGAccessType GetItemAccessForMe(Guid inItemID);

		Security.IUserManager UserManager { get; }
		Tasks.IFeatureManager FeatureManager { get; }

		Surveys.ISurvey GetSurveyByID(Guid inSurveyID);
		Surveys.ISurveys FindSurveys(Surveys.ISurveyFilter inFilter);
		Results.IResult GetSubjectByID(int inSubjectID, bool inWithData);
		Subjects.ISubject GetSubject(string inStoreID, string inSubStoreID, string inUserUnique);
		Subjects.ISubjectStoreProviderInstances GetSubjectStoreProviderInstances();

		/// <summary>
		/// The filter created matches inFilterType; cast it to that filter interface to fill it.
		/// </summary>
		Base.IFilter CreateFilter(Base.eFilterType inFilterType);
		Misc.IListFactory CreateListFactory(Misc.eListFactoryType inListFacoryType);
		Execution.IClientExecuter CreateExecuter(Guid inSurveyID);

		DataTable GetSubjectExecutionData(Surveys.ISurveyFilter inSurveysFilter, Surveys.IResultFilter inResultFilter);
		/// <summary>
		/// Returns the formatted file as bytes. The out parameters report the row and result
		/// counts, the first and last result times and an error text, and inParams passes any extra
		/// provider arguments.
		/// </summary>
		byte[] GetBatchFormattedFile(Surveys.ISurveyFilter inSurveysFilter, Surveys.IResultFilter inFilter, Guid inProvider, int inProviderVersion, bool inReturnEmptyTables, out int outRows, out int outResults, out DateTime outFirstResult, out DateTime outLastResult, out string outErrorString, params string[] inParams);
		bool InsSubjectCustomActionHistory(int inSubjectID, string inReason, int inStatus, string inActionDesc);
		bool CopySurveyQuotaAssignments(Guid inOrigSurveyId, Guid inNewSurveyID, int inNewInstanceID, out string outError);

		IRounds GetRounds(string inExtRefNum);
		IRound AddRound(string inName, string inExtRefNum);
		/// <summary>
		/// The two overloads differ in direction: this one links one round to many surveys, the
		/// next links many rounds to one survey.
		/// </summary>
		bool AddSurveyRound(int inRoundID, Guid[] inSurveyIDs);
		bool AddSurveyRound(int[] inRoundIDs, Guid inSurveyID);

		DataSet GetLocationsInfo(int inLocationId);
		DataSet GetTaskLocationInfo(int inLocationID, Guid[] inSurveyIDs);
	}
}
