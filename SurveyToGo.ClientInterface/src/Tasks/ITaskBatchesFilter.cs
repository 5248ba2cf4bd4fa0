/*
 * Filter for task batches: each array member lists accepted values, and Start/End pairs bound
 * completion and creation dates.
 */
using System;
using SurveyToGo.ClientInterface.Base;

namespace SurveyToGo.ClientInterface.Tasks
{
	public interface ITaskBatchesFilter : IFilter
	{
		int[]					BatchIDs {get; set;}
		/// <summary>
		/// An array of statuses, so several can be accepted at once.
		/// </summary>
		eTaskBatchStatus[]	Status {get; set;}
		string[]				Users {get; set;}
		
		DateTime				CompleteDateStart {get; set;}
		DateTime				CompleteDateEnd {get; set;}
		
		DateTime				CreateDateStart {get; set;}
		DateTime				CreateDateEnd {get; set;}
		string[]				Names {get; set;}
		string[]				ExtRefNums {get; set;}
		int[]					LocationStoreIDs {get; set;}
	}
}
