/*
 * Provides one shared task manager and the list-item type used to show tasks. TaskMgr is reached
 * only through Manager, which creates the instance on first access and reuses it after that. Its
 * queries report no tasks, returning null, false, 0, -1 or an empty array, and its update methods
 * change nothing. TaskListItem wraps one task with its survey name and ID. Update derives an icon
 * index and a one-line label from the task, and CompareTo orders items by a status rank, then due
 * date, day order and location text.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SurveyToGo.Logic;
using static SurveyToGo.Pocket.ResultsDAL;
using SurveyToGo.WebServices.Services.Clients;
using System;


namespace SurveyToGo.Pocket.ExtraTools
{
    public class TaskMgr
    {
        /// <summary>
        /// Holds the single instance; the private constructor makes Manager the only way to obtain
        /// it.
        /// </summary>
        private static TaskMgr sThis = null;

        public static TaskMgr Manager
        {
            get
            {
                if (sThis == null)
                    sThis = new TaskMgr();
                return sThis;
            }
        }

        private TaskMgr()
        {
        }



        public bool HasUncompletedTasks
        {
            get
            {


                // Always false, so callers never see pending tasks.
                return false;
            }
        }

        /// <summary>
        /// All three GetTasks overloads return null rather than an empty collection, so callers
        /// must check before iterating.
        /// </summary>
        public SurveyToGo.Logic.Tasks GetTasks(TaskFilter inTaskFilter)
        {
            return null;
        }

        public SurveyToGo.Logic.Tasks GetTasks(decimal inInstanceID)
        {
            return null;
        }

        public SurveyToGo.Logic.Tasks GetTasks(System.DateTime inUpToDate)
        {
            return null;
        }

        private bool IsTaskIsInUserTask(int inTaskID)
        {
            return false;
        }

        public int GetUserTaskCount(TaskFilter inFilter)
        {  
            return 0;
        }

        /// <summary>
        /// Returns an empty array, never null, so callers can loop over it directly.
        /// </summary>
        public ItemVerInfo[] GetBatchInfos()
        {
            List<ItemVerInfo> lRetList = new List<ItemVerInfo>();
            return lRetList.ToArray();
        }

        public void Update(DataSet inPackageDS, ItemRemovingInfo[] inRemoveInfos)
        {
          
        }

        public void SubjectsDeleted(int[] inSubjects)
        {         
        }

        public void SubjectCompletedTask(Task ioTask, int inSubjectID, bool inCompleted)
        {        
        }

        public void UpdateTask(Task inTask)
        {          
        }

        public void DeleteUserTasks(int[] inTaskIDs)
        {
           
        }

        public Task GetTaskForSubject(int inSubjectID)
        {
            return null;
        }

        public int GetSubjectIDForTask(Task inTask)
        {
            // -1 for any task, meaning no subject is linked.
            return -1;
        }
    }

    #region TaskListItem
    public class TaskListItem : NorsaVia.Controls.Pocket.TwoLineListControl.ListItem, IComparable
    {
        /// <summary>
        /// Source of the status, due date and text used by Update and CompareTo.
        /// </summary>
        private SurveyToGo.Logic.Task mTask;
        private System.Guid mSurveyID;
        private string mSurveyName;

        public void Update()
        {
            // Each handled status maps to image index 0 to 4; any other status leaves ImageIndex
            // as it was.
            switch (mTask.Status)
            {
                case eTaskStatus.New:
                    ImageIndex = 0;
                    break;
                case eTaskStatus.Assigned:
                    ImageIndex = 1;
                    break;
                case eTaskStatus.InProgress:
                    ImageIndex = 2;
                    break;
                case eTaskStatus.Completed:
                    ImageIndex = 3;
                    break;
                case eTaskStatus.Canceled:
                    ImageIndex = 4;
                    break;
            }
            // A null task name is passed on as empty, so FormatText adds no name prefix.
            Text = FormatText(mSurveyName, mTask.LocationText, mTask.DueDate, mTask.TaskID, (mTask.Name != string.Empty && mTask.Name != null) ? mTask.Name : string.Empty);
        }

        /// <summary>
        /// Builds "name-date:location id survey"; for example, task name Visit, location Depot, ID
        /// 42 and survey S1 give Visit-&lt;day and month&gt;:Depot 42 S1, and without a name the
        /// prefix and dash are dropped.
        /// </summary>
        private string FormatText(string inSurveyName, string inLocationName, System.DateTime inDateTime, int inTaskID, string inTaskName)
        {
            // Fallback pattern kept when reading the culture throws.
            string Date = "dd/MM";
            try
            {
                //Getting the current culture
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentUICulture;
                string dateFormat = ci.DateTimeFormat.ShortDatePattern.ToUpper();
                // Compares where D and M first occur in the upper-cased short pattern: "M/D/YYYY"
                // gives day 2 and month 0, so the month comes first, while "DD.MM.YYYY" puts the
                // day first. A pattern without D yields -1 and also puts the day first.
                int dayInd = dateFormat.IndexOf("D");
                int monthInd = dateFormat.IndexOf("M");
                //Checking the date format and gettting the correct 
                if (dayInd < monthInd)
                    Date = "dd" + System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator + "MM";
                else
                    //MM/dd/yyyy, yyyy-MM-dd, MM.dd.yyyy, MM-dd-yyyy, yyyy/MM/dd
                    Date = "MM" + System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator + "dd";
            }
            catch { }
            //Getting the date format according to the Regional Properties of the device
            
            return string.Format("{0}{1}:{2} {3} {4}",
                                    (inTaskName != string.Empty && inTaskName != null) ? inTaskName + "-" : string.Empty, 
                                    inDateTime.ToString(Date),
                                    inLocationName,
                                    inTaskID,
                                    inSurveyName);
        }
        public TaskListItem(SurveyToGo.Logic.Task inTask, string inSurveyName, System.Guid inSurveyID)
        {
            mSurveyID = inSurveyID;
            mTask = inTask;
            mSurveyName = inSurveyName;
            // The label and icon are computed here. After Task or SurveyName is changed, Update
            // must be called again to refresh them.
            Update();
        }
        public string SurveyName
        {
            get { return mSurveyName; }
            set { mSurveyName = value; }
        }
        public System.Guid SurveyID
        {
            get { return mSurveyID; }
            set { mSurveyID = value; }
        }


        public SurveyToGo.Logic.Task Task
        {
            get { return mTask; }
            set { mTask = value; }
        }
        public int CompareTo(object obj)
        {
            TaskListItem item = obj as TaskListItem;

            // obj must be a non-null TaskListItem, and LocationText must be non-null wherever it
            // is reached. The status cast to int indexes kStatusOrder, so a status value of 6
            // ranks 0 and sorts before status value 1, which ranks 1.
            int cmp = kStatusOrder[(int)Task.Status].CompareTo(kStatusOrder[(int)item.Task.Status]);
            if (cmp == 0)
            {
                cmp = Task.DueDate.CompareTo(item.Task.DueDate);
                if (cmp == 0)
                {
                    cmp = Task.DayOrder.CompareTo(item.Task.DayOrder);
                    if (cmp == 0)
                    {
                        cmp = Task.LocationText.CompareTo(item.Task.LocationText);
                    }
                }
            }
            return cmp;
        }

        /// <summary>
        /// Rank by status value; values 0 and 5 both map to 99, so they tie and sort after all
        /// others. The table covers status values 0 to 6 only.
        /// </summary>
        private static readonly int[] kStatusOrder = new int[] { 99, 1, 2, 3, 4, 99, 0 };


    }
    #endregion
}
