using System.Data;

using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.WebServices.Services;
using SurveyToGo.WebServices.Services.TaskMng;

namespace SurveyToGo.ClientAPI
{
    class TaskManagerImpl : BaseObject, ITaskManager 
    {
        public TaskManagerImpl(BaseObject inObj) : base (inObj)
        {
        }

        #region ITaskManager Members

        public ITaskBatches GetTaskBatches()
        {
            return GetTaskBatches(null);
        }

        /// <summary>
        /// A filter that is not a TaskBatchFilterImpl is ignored and sent as null, the same as
        /// passing no filter.
        /// </summary>
        public ITaskBatches GetTaskBatches(ITaskBatchesFilter inFilter)
        {
            TaskBatchFilterWire batchFilter = null;
            if (null != inFilter) 
            {
                TaskBatchFilterImpl impl = inFilter as TaskBatchFilterImpl;
                if (null != impl)
                { batchFilter = impl.GetWireFilter(); }
            }

            return new TaskBatchesImpl(this, batchFilter);
        }

        public System.Data.DataTable GetTaskBatchesInfo(ITaskBatchesFilter inFilter)
        {
            DataTable retTable = null;

            //
            // Get the wire filter out of the api filter
            TaskBatchFilterWire wireFilter = null;
            if (null != inFilter) 
            {
                TaskBatchFilterImpl impl = inFilter as TaskBatchFilterImpl;
                if (null != impl)
                { wireFilter = impl.GetWireFilter(); }
            }

            DataSet batchesInfo = Provider.TaskMngService.GetTaskBatchesInfo(wireFilter);
            // Returns null unless the service returns exactly one table.
            if (null != batchesInfo && batchesInfo.Tables.Count == 1) retTable = batchesInfo.Tables[0];

            return retTable;
        }

        /// <summary>
        /// Throws through the indexer if no batch matches the ID rather than returning null.
        /// </summary>
        public ITaskBatch GetTaskBatchByID(int inID) 
        {
            TaskBatchFilterImpl filter = new TaskBatchFilterImpl();
            filter.BatchIDs = new int[]{inID};
            ITaskBatches batches = GetTaskBatches(filter);

            return batches[0];
        }

        public ITaskBatch CreateNewBatch()
        {
            return new TaskBatchImpl(this);
        }

        public ITask CreateNewTask(TaskCreateParams inParams, bool inUpdate)
        {
            return new TaskImpl(this, inParams, inUpdate);
        }

        /// <summary>
        /// Same single-ID filter pattern as GetTaskBatchByID; no match fails at the indexer.
        /// </summary>
        public ITask GetTaskByID(int inID)
        {
            TaskFilterImpl filter = new TaskFilterImpl();
            filter.TaskIDs = new int[]{inID};
            ITasks tasks = GetTasks(filter);

            return tasks[0];
        }

        public ITasks GetTasks()
        {
            return GetTasks(null);
        }

        public ITasks GetTasks(ITaskFilter inFilter)
        {
            DataSet tasks = GetTasksDataSet(inFilter);
            return new TasksImpl(this, tasks);
        }

        DataSet GetTasksDataSet(ITaskFilter inFilter)
        {
            TaskFilterWire wire = GetFilterWire(inFilter);
            return Provider.TaskMngService.GetTasks(wire);
        }

        /// <summary>
        /// Gets Tasks information
        /// </summary>
        /// <param name="inFilter"></param>
        /// <returns></returns>
        public DataTable GetTasksDataTable(ITaskFilter inFilter)
        {
            //
            // Get the tasks as a dataset
            DataSet tasksDataSet = GetTasksDataSet(inFilter);

            DataTable retVal = null;
            if (null != tasksDataSet && null != tasksDataSet.Tables && 
                tasksDataSet.Tables.Count > 0) retVal = tasksDataSet.Tables[0];
        
            return retVal;
        }

        /// <summary>
        /// Get users for tasks.
        /// </summary>
        /// <param name="inUserNamesOrExtRefIDs">User names or Mobile User ExtRefIDs</param>
        /// <param name="outError">Error text if any.</param>
        /// <returns>DataTable with usernames</returns>
        public DataTable GetUsersForTasks(string[] inUserNamesOrExtRefIDs, out string outError)
        {
            DataTable retVal = null;
            outError = string.Empty;

            // Any exception becomes the error text with a null result, so callers must check
            // outError rather than catch.
            try 
            {
                retVal = Provider.TaskMngService.GetUsersForTasks(inUserNamesOrExtRefIDs, out outError);
            }
            catch (System.Exception e) 
            {
                outError = e.ToString();
                return null;
            }
            return retVal;
        }

        /// <summary>
        /// A copy of inTasks is sent, so a table that already belongs to another DataSet can be passed;
        /// any failure is raised as STGAPIServerError.
        /// </summary>
        public DataSet UpdateTasks(DataTable inTasks)
        {
            System.Data.DataSet changes = new System.Data.DataSet();

            try 
            {
                DataSet updatedTasks = new System.Data.DataSet();
                updatedTasks.Tables.Add(inTasks.Copy());
                changes = Provider.TaskMngService.UpdateTasks(updatedTasks);
            } 
            catch (System.Exception e) 
            {
                throw new SurveyToGo.ClientInterface.Misc.STGAPIServerError("While updating tasks", e);
            }

            return changes;
        }

        /// <summary>
        /// Assigns surveyor to the selected tasks
        /// </summary>
        /// <param name="inFilter">input filter used to select tasks</param>
        /// <param name="inUserID">input user id</param>
        /// <param name="inComment">input comment for the changes made</param>
        /// <returns>Returns result of the operation</returns>
        public bool SetTasksSurveyor(ITaskFilter inFilter, string inUserID, string inComment)
        {
            //
            // Create the filter
            TaskFilterWire filter = GetFilterWire(inFilter);

            //
            // Create the update info
            TaskUpdateInfo updateInfo = new TaskUpdateInfo();
            updateInfo.UserID = inUserID;
            updateInfo.Status = (int)SurveyToGo.Logic.eTaskStatus.Assigned;
            updateInfo.Mask = eTaskInfoUpdateMask.Status | eTaskInfoUpdateMask.UserID;
            
            // A null filter, from passing null or a non-TaskFilterImpl, is sent to the server as
            // is.
            return Provider.TaskMngService.UpdateTasksByFilter(updateInfo, filter, inComment);
        }

        /// <summary>
        /// Changes survey for the selected tasks
        /// </summary>
        /// <param name="inFilter">input filter used to select tasks</param>
        /// <param name="inInstaceID">input instance id</param>
        /// <param name="inSurveyID">input survey id</param>
        /// <param name="inComment">input comment for the changes</param>
        /// <returns>Returns result of the operation</returns>
        public bool SetTasksSurvey(ITaskFilter inFilter, decimal inInstaceID, System.Guid inSurveyID, string inComment)
        {
            //
            // Create the filter
            TaskFilterWire filter = GetFilterWire(inFilter);

            //
            // Create the update info
            TaskUpdateInfo updateInfo = new TaskUpdateInfo();
            updateInfo.InstanceID = (int)inInstaceID;
            updateInfo.SuveyID = inSurveyID;
            // Only the masked fields are applied by the update, so fields left unset in updateInfo
            // are not sent as changes.
            updateInfo.Mask = eTaskInfoUpdateMask.InstanceID;

            return Provider.TaskMngService.UpdateTasksByFilter(updateInfo, filter, inComment);
        }

        /// <summary>
        /// Changes due date for the selected tasks
        /// </summary>
        /// <param name="inFilter">input filter used to select tasks</param>
        /// <param name="inDueDate">input due date</param>
        /// <param name="inComment">input comment for the changes</param>
        /// <returns>Returns result of the operation</returns>
        public bool SetTasksDueDate(ITaskFilter inFilter, System.DateTime inDueDate, string inComment)
        {
            //
            // Create the filter
            TaskFilterWire filter = GetFilterWire(inFilter);

            //
            // Create the update info
            TaskUpdateInfo updateInfo = new TaskUpdateInfo();
            updateInfo.DueDate = inDueDate;
            updateInfo.Mask = eTaskInfoUpdateMask.DueDate;

            return Provider.TaskMngService.UpdateTasksByFilter(updateInfo, filter, inComment);
        }

        /// <summary>
        /// Changes start date for the selected tasks
        /// </summary>
        /// <param name="inFilter">input filter used to select tasks</param>
        /// <param name="inStartDate">input start date</param>
        /// <param name="inComment">input comment for the changes</param>
        /// <returns>Returns result of the operation</returns>
        public bool SetTasksStartDate(ITaskFilter inFilter, System.DateTime inStartDate, string inComment)
        {
            //
            // Create the filter
            TaskFilterWire filter = GetFilterWire(inFilter);

            //
            // Create the update info
            TaskUpdateInfo updateInfo = new TaskUpdateInfo();
            updateInfo.StartDate = inStartDate;
            updateInfo.Mask = eTaskInfoUpdateMask.StartDate;

            return Provider.TaskMngService.UpdateTasksByFilter(updateInfo, filter, inComment);
        }

        /// <summary>
        /// Changes task status for the selected tasks
        /// </summary>
        /// <param name="inFilter">input filter used to select tasks</param>
        /// <param name="inStatus">input status</param>
        /// <param name="inComment">input comment for the changes</param>
        /// <returns>Returns result of the operation</returns>
        public bool SetTasksStatus(ITaskFilter inFilter, int inStatus, string inComment)
        {
            //
            // Create the filter
            TaskFilterWire filter = GetFilterWire(inFilter);

            //
            // Create the update info
            TaskUpdateInfo updateInfo = new TaskUpdateInfo();
            updateInfo.Status = inStatus;
            updateInfo.Mask = eTaskInfoUpdateMask.Status;

            return Provider.TaskMngService.UpdateTasksByFilter(updateInfo, filter, inComment);
        }

        /// <summary>
        /// Returns null for a null filter or for any ITaskFilter that is not a TaskFilterImpl.
        /// </summary>
        TaskFilterWire GetFilterWire(ITaskFilter inFilter) 
        {
            TaskFilterWire retVal = null;
            if (null != inFilter) 
            {
                TaskFilterImpl impl = inFilter as TaskFilterImpl;
                if (null != impl) retVal = impl.GetWireFilter();
            }

            return retVal;
        }

        public DataTable GetTaskHistoryTable(int inTaskID)
        {
            DataTable retVal = null;

            DataSet dataSet = Provider.TaskMngService.GetTaskHistory(inTaskID);
            // Like GetTaskBatchesInfo, any result other than exactly one table gives null.
            if (null != dataSet && dataSet.Tables.Count == 1) retVal = dataSet.Tables[0];

            return retVal;
        }
        #endregion
    }
}
