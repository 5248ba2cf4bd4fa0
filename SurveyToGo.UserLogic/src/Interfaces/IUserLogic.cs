using System;
using System.Collections.Generic;
using SurveyToGo.UserLogic.Impl;
using System.Runtime.CompilerServices;

namespace SurveyToGo.UserLogic.Interfaces
{
// --- Interfaces ----------------------------------------------------------
    [HideMe]
    public interface IUserLogic
    {
        /// <summary>
        /// Must run before any other call, since it binds the logic to one survey.
        /// </summary>
        bool Init(IUserLogicSurveyInterface inSurvey);						//!< [c] Init user logic for a specific survey
        IUserAccessiable GetUA();											//!< [u][c][d]=07/09/2010 Returns the user logic ua interface
		void StartSurvey();										            //!< [u][c][d]=28/09/2010 Call at start of survey

		// --- Question ---
		eEnterQuestionResult EnterQuestion(int inQuestionIdx,				//!< [u][c][d]=07/09/2010
		                                    out string outError);
        IDependencies GetQuestionDependencies(int inQuestionIdx,			//!< [d]=09/09/2010 Get question dependencies
                                            eQuestionDependencyType inType);
        eJumpQuestionResult JumpQuestion(int inQuestionIdx,					//!< [u][c][d]=08/09/2010
												out int outIdx);
        IDestinationOptions GetJumpOptions(int inQuestionIdx);				//!< [d]=09/10/2012
	    bool ValidateQuestion(int inQuestionIdx, out int outID,				//!< [u][d]=08/09/2010
                                            out string outMessage);	
		DVar CalcQuestionExpression(int inQuestionIdx, out bool outSuccessful,//!< [d]=08/09/2010
                                            out string outError);
		void StartQuestion(int inQuestionIdx, out string outError);			//!< [u][c][d]=08/09/2010
        void EndQuestion(int inQuestionIdx, out string outError);			//!< [u][c][d]=08/09/2010

		// --- Buckets ---
		int CalcBucket(int inBucketID);										//!< [c][d]=09/09/2010
		int[] GetBuckets();													//!< [d]=12/09/2010
		IDependencies GetBucketDependencies(int inBucketID);				//!< [d]=09/09/2010	

		// -- Text Replacement --
		IDependencies GetTextReplacementDependencies(string inTextReplacemnetID);//!< [d]=13/09/2010
		/// <summary>
		/// inIteratorIdx picks which iteration's values fill the text.
		/// </summary>
		string GetTextReplacement(string inTextReplacemnetID, int inIteratorIdx); //!< [c][d]=13/09/2010

		// --- Chapter ---
        IDependencies GetChapterDependencies(int inChapterID,				//!< [d]=11/09/2010
                                                eChapterDependencyType inType);
        eEnterChapterResult EnterChapter(int inChapterID,					//!< [c][d]=08/09/2010
		                                    out string outError);
		void StartChapter(int inChapterID, out string outError);			//!< [c][d]=09/09/2010
		void EndChapter(int inChapterID, out string outError);				//!< [c][d]=09/09/2010

		// --- Iteration ---
		void IterationStartScript(int inChapterID, out string outError);	//!< [c][d]=09/09/2010 Called before every iteration [d]=22/10/2010
		void IterationEndScript(int inChapterID, out string outError);		//!< [c][d]=09/09/2010 Called after every iteration [d]=22/10/2010
        /// <summary>
        /// Returning true ends the iteration loop early.
        /// </summary>
        bool BreakIteration(int inChapterID, out string outError);			//!< [c][d]=09/09/2010
        bool EnterIteration(int inChapterID, out string outError);			//!< [c][d]=08/09/2010

		// --- List Source ---
		IDependencies GetListSourceDependencies(int inListSourceID);		//!< [c][d]=13/09/2010
		STGListItem[] GetListSource(int inListSourceID, int inQuestionIdx);	//!< [c][d]=13/09/2010

		// --- Locations ---
		STGListItem[] GetLocationList();									//!< [q][d]=12/01/2011
		STGListItem[] GetSubjectStoreList();								//!< [q][d]=12/01/2011
		STGListItem[] GetStoreList(int inExtRefNum);						//!< [q][d]=12/01/2011

		ListSourceHeader[] GetListSources();								//!< [c][d]=13/09/2010

		// --- Custom Action ---
		IDependencies GetCustomActionDependencies(int inCustomActionID);	//!< [d]=09/09/2010
		CustomActionHeader[] GetCustomActions();							//!< [c][d]=13/09/2010
		bool CheckCustomAction(int inID);									//!< [d]=12/09/2010
        void DoCustomAction(int inID);										//!< [c][d]=08/09/2010

		// --- Special points ---
		void OnLoadForm();													//!< [u][c][d]=07/09/2010 Called when the answers file loads
		void OnCancel();													//!< [c][d]=13/09/2010 Called when user decides to cancel
		void OnSave();														//!< [c][d]=08/09/2010 Called when someone decides to save
		void OnSubmit();													//!< [c][d]=28/09/2010 Called when subject submitted
		void OnFilter();													//!< [c][d]=08/09/2010 Called when someone decides to filter

		// --- Special events ---
		void OnPageRendered();												//!< [u][d]=26/09/2010 Called when ever page is rendered
		eQuotaFilledResult OnQuotaFilled(									//!< [u][d]=17/09/2010 
								string inQuotaName,							//!< Quota name
								int inBucketID, 							//!< ID of bucket - Hard quota
								eQuotaExceedActionType inActionType, 		//!< What action was performed, rollback or discard
								eQuotaExceedType inExceedType,				//!< Type soft/hard quota
								int inQuestionUserIndex);					//!< -1 if quota in survey or else user index
		
		/// <summary>
		/// Gets the built order and returns the order to use; return the input to keep it.
		/// </summary>
		int[] OnCreateIterationOrder(int inChapterIndex, int[] inIterationOrder);	//!< [c][d]=23/11/2010 Called after iteration creation to change the order

		// -- Timer Event ---
		void OnTimer(string inKey);												//!< [u][d]=04/11/2014 Called when timer triggered
		/// <summary>
		/// The old path and name arguments only matter for renames.
		/// </summary>
		void OnFileMonitor(string inKey, string inFilePath, string inName, string inOldPath,//!< [u][d]=04/11/2014 Called when file monitor triggered
										string inOldName, FileChangeTypes inChangeType);
    }
}
