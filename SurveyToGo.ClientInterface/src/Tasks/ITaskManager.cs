/*
 * Entry point for task work: fetch, create and look up batches and tasks, either as typed
 * collections or as DataTables. Filter objects select the batches or tasks, and each SetTasks
 * method takes an ITaskFilter, one new value and a comment string, returning a bool.
 */
using System;
using System.Data;
using SurveyToGo.ClientInterface.Security;

namespace SurveyToGo.ClientInterface.Tasks
{
	public interface ITaskManager
	{
		ITaskBatches			GetTaskBatches();
		ITaskBatches			GetTaskBatches(ITaskBatchesFilter inFilter);
		DataTable				GetTaskBatchesInfo(ITaskBatchesFilter inFilter);
		ITaskBatch				GetTaskBatchByID(int inID);
		ITaskBatch				CreateNewBatch();
		
		/// <summary>
		/// The bool inUpdate travels alongside the create parameters.
		/// </summary>
		ITask						CreateNewTask(TaskCreateParams inParasm, bool inUpdate);
		ITask						GetTaskByID(int inID);
		ITasks					GetTasks();
		ITasks					GetTasks(ITaskFilter inFilter);
		DataTable				GetTasksDataTable(ITaskFilter inFilter);
		/// <summary>
		/// Takes a DataTable of tasks and returns a DataSet.
		/// </summary>
		DataSet					UpdateTasks(DataTable inTasks);
		bool						SetTasksSurveyor(ITaskFilter inFilter, string inUserID, string inComment);
		bool						SetTasksSurvey(ITaskFilter inFilter, decimal inInstaceID, Guid inSurveyID, string inComment);
		/// <summary>
		/// Status is a plain int here rather than eTaskStatus.
		/// </summary>
		bool						SetTasksStatus(ITaskFilter inFilter, int inStatus, string inComment);
		bool						SetTasksDueDate(ITaskFilter inFilter, DateTime inDateTime, string inComment);
		bool						SetTasksStartDate(ITaskFilter inFilter, DateTime inDateTime, string inComment);		
		/// <summary>
		/// Takes user names or external ids in one array, returns a DataTable and passes error text
		/// back through outError.
		/// </summary>
		DataTable				GetUsersForTasks(string[] inUserNamesOrExtRefIDs, out string outError);
		DataTable				GetTaskHistoryTable(int inTaskID);
	}
}
