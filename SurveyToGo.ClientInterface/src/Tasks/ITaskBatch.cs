/*
 * Contract for a named batch of tasks with status, dates, version, active flag and creator. Its
 * tasks come back either as an ITasks collection or as a DataTable, and Update returns a bool.
 */
using System;
using System.Data;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientInterface.Tasks
{
	public interface ITaskBatch
	{
		int					ID {get;}
		string				Name {get; set;}
		string				Description {get; set;}
		string				ExtRefNum {get; set;}		
		int					LocationStoreID {get; set;}		
		DateTime				CreationDate {get;}
		DateTime				UpdateDate {get;}
		DateTime				CompleteDate {get;}
		int					Version {get;}
		bool					IsActive {get; set;}
		eTaskBatchStatus	Status {get; set;}
		
		string				CreatorUserName {get;}		
		IUser					Creator {get;}		
		bool					Update();
		ITasks				GetTasks();
		DataTable			GetTaskTable();
	}
}
