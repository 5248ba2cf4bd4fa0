/*
 * Filter for tasks, taken by ITaskManager queries and bulk setters; each array member lists
 * accepted IDs, statuses, types, users, rounds, locations or external references.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Tasks
{
	public interface ITaskFilter : IFilter
	{
		int[]				SubjectIDs {get; set;}
		int[]				TaskIDs {get; set;}
		int[]				BatchIDs {get; set;}
		int[]				ExtRefIDs {get; set;}
		eTaskStatus[]	Status {get; set;}
		eTaskType[]		Type {get; set;}
		string[]			Users {get; set;}
		
		/// <summary>
		/// Start and End pairs bound a date range, here for completion and below for due dates.
		/// </summary>
		DateTime			CompleteDateStart {get; set;}
		DateTime			CompleteDateEnd {get; set;}
		
		DateTime			DueDateStart {get; set;}
		DateTime			DueDateEnd {get; set;}
		
		int[]				RoundIDs {get; set;}
		int[]				LocationIDs {get; set;}
		int[]				LocationStoreIDs {get; set;}
		string[]			ExtRefNums {get; set;}
	}
}
