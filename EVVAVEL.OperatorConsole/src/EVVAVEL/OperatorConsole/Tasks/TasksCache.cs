/*
 * Caches tasks by ID for the whole process, loading a missing ID from StaticUtils.STGAPI's task
 * manager and storing it. RefreshTask drops one entry so the next GetTaskByID reloads it, and
 * ClearCahce drops all of them.
 */
using System.Collections.Generic;
using SurveyToGo.ClientInterface.Tasks;

namespace EVVAVEL.OperatorConsole.Tasks
{
    public class TasksCache
    {
        private static TasksCache sThis;
        public static TasksCache Instance
        {
            get
            {
                // The instance is created on first access, and later calls return that same
                // object.
                if (sThis == null)
                {
                    sThis = new TasksCache();
                }

                return sThis;
            }
        }

        private Dictionary<int, SurveyToGo.ClientInterface.Tasks.ITask> mTaskHash = new Dictionary<int, SurveyToGo.ClientInterface.Tasks.ITask>();

        public void ClearCahce()
        {
            mTaskHash.Clear();
        }

        public void RefreshTask( int inTaskID )
        {
            // An ID that isn't cached is left alone.
            if ( mTaskHash.ContainsKey( inTaskID ) )
            {
                mTaskHash.Remove( inTaskID ); 
            }
        }

        public SurveyToGo.ClientInterface.Tasks.ITask GetTaskByID( int inTaskID )
        {
            SurveyToGo.ClientInterface.Tasks.ITask retVal = null;

            if ( mTaskHash.ContainsKey( inTaskID ) )
            {
                retVal = mTaskHash[ inTaskID ];
            }
            else
            {
                SurveyToGo.ClientInterface.Tasks.ITask task = StaticUtils.STGAPI.TaskManager.GetTaskByID( inTaskID );

                // A null result is not stored, so each lookup for that ID asks the task manager
                // again.
                if ( task != null )
                {
                    mTaskHash.Add( inTaskID, task );
                }

                retVal = task;
            }

            return retVal;
        }
    }
}
