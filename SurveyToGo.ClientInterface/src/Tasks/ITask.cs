/*
 * Contract for one task: its start, due and complete dates, status, type, cancel details,
 * location, assigned user, survey, instance, batch, linked task and result. Several members come
 * as both a raw key and a linked object: InstanceID and Instance, SurveyID and Survey,
 * AssignedToUserID and AssignedTo, BatchID and Batch. Comment methods take a plain string, and
 * IsDirty is a read-only flag.
 */
using System;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Results;

namespace SurveyToGo.ClientInterface.Tasks
{
	public interface ITask
	{
		int						ID {get;}		
		int						BatchID {get;}		
		string				Name {get; set;}		
		DateTime			CompleteDate {get;}
		DateTime			DueDate {get; set;}
		DateTime			StartDate {get; set;}
		/// <summary>
		/// Decimal here, while SetRealTaskParamsWithOutUpdate takes the instance id as int.
		/// </summary>
		decimal				InstanceID {get;}
		IInstance			Instance {get; set;}
		ISurvey				Survey {get; set;}

		
		eTaskStatus			Status {get; set;}
		eTaskType				Type {get;}
		eTaskCancelReason	CancelReason {get;}

		string				CancelText {get;}		
		string				LocationText {get;}
		string				LocationUnique {get;}
		int					LocationID {get; set;}		
		int					LocationStoreID {get;}
		string				ExtRefNum {get;}
		string				FreeScenarioName {get; set;}
		int					ExtRefID {get; set;}
		
		int					RoundID {get;}		
		string				AssignedToUserID {get;}		
		ITaskBatch			Batch {get;}
		IUser				AssignedTo {get; set;}
		ITask				LinkedTask {get;}
		IResult				Result {get;}
		int					SubjectID {get;}		
		Guid				SurveyID {get;}
		string				Comments {get;}
		DateTime			RecordUpdateDate {get;}
		
		string GetFullTaskCommentAsString();
		bool AddTaskComment(string inComment);
		bool SaveUpdateInfo(string inComment);		
		/// <summary>
		/// Status is passed as a plain int rather than eTaskStatus, and the survey as a Guid,
		/// matching SurveyID.
		/// </summary>
		void SetRealTaskParamsWithOutUpdate(int inLocId, DateTime inStartDate, DateTime inDueDate, string inCommentToAdd, int inStatus, string inUserID, string inLocName, string inTaskName, Guid inSurveyID, int inInstanceID);	
		bool IsDirty {get;}
	}
}
