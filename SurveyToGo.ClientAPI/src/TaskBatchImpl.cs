/*
 * Wraps one logic-layer task batch record for the client API. The short constructor starts a new
 * batch stamped with the current time and the local user's name and organization; the other wraps
 * a record already loaded. Most properties read or write the record directly. Update saves it
 * through the task management service and swaps in the copy the server returns. GetTasks and
 * GetTaskTable ask the task manager for the tasks carrying this batch's ID.
 */
using System;
using System.Data;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Security;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.Logic;
using WSSecurityService = SurveyToGo.WebServices.Services.Security;
using eTaskBatchStatus = SurveyToGo.ClientInterface.eTaskBatchStatus;

namespace SurveyToGo.ClientAPI
{
    /// <summary>
    /// A batch of tasks over the logic-layer TaskBatch record. A new batch gets its ID from the
    /// server on its first Update.
    /// </summary>
    class TaskBatchImpl : BaseObject, ITaskBatch
    {
        private SurveyToGo.Logic.TaskBatch mBatchLog;

        public TaskBatchImpl(BaseObject inObj) : this(inObj, new SurveyToGo.Logic.TaskBatch())
        {
            // Creation and update times start equal, and Update moves UpdateDate forward on every
            // save.
            mBatchLog.CreationDate = mBatchLog.UpdateDate = DateTime.Now;
            // The creator is stored by user name only, and the Creator property later looks that
            // name up among the organization's users.
            mBatchLog.Assigner = Provider.LocalUser.Name;
            mBatchLog.OrgID = Provider.LocalUser.OrgID;
        }

        public TaskBatchImpl(BaseObject inObj, SurveyToGo.Logic.TaskBatch inBatch) : base(inObj)
        {
            mBatchLog = inBatch;
        }

        #region ITaskBatch Members

        public int ID
        {
            get { return mBatchLog.BatchID; }
        }

        public string Name
        {
            get { return mBatchLog.Name; }
            set { mBatchLog.Name = value; }
        }

        public string Description
        {
            get { return mBatchLog.Description; }
            set { mBatchLog.Description = value; }
        }

        public string ExtRefNum
        {
            get { return mBatchLog.ExtRefID; }
            set { mBatchLog.ExtRefID = value; }
        }

        public int LocationStoreID
        {
            get { return mBatchLog.LocationStoreID; }
            set { mBatchLog.LocationStoreID = value; }
        }

        public DateTime CreationDate
        {
            get { return mBatchLog.CreationDate; }
        }

        public DateTime UpdateDate
        {
            get { return mBatchLog.UpdateDate; }
        }

        public DateTime CompleteDate
        {
            get { return mBatchLog.CompleteDate; }
        }

        public int Version
        {
            get { return mBatchLog.Version; }
        }

        public bool IsActive
        {
            get { return Status == eTaskBatchStatus.Active; }
            // Setting false always picks NonActive, replacing whatever status the batch had.
            // Reading is true only for Active.
            set { Status = value ? eTaskBatchStatus.Active : eTaskBatchStatus.NonActive; }
        }

        public eTaskBatchStatus Status
        {
            // The client and logic status enums are mapped to each other by numeric value through
            // int.
            get { return (eTaskBatchStatus)(int)mBatchLog.Status; }
            set { mBatchLog.Status = (SurveyToGo.Logic.eTaskBatchStatus)(int)value; }
        }

        public string CreatorUserName
        {
            get { return mBatchLog.Assigner; }
        }

        /// <summary>
        /// The organization's user with the creator's name, or null when there is none.
        /// </summary>
        public IUser Creator
        {
            get
            {
                IUser retVal = null;
                // The user list is fetched from the security service on every read and is not
                // cached.
                WSSecurityService.User[] users = Provider.SecurityService.GetUsers(false);
                if (users != null)
                {
                    foreach (WSSecurityService.User user in users)
                    {
                        // The name match ignores case, using the current culture, and the first
                        // matching user wins.
                        if (string.Compare(user.UserName, mBatchLog.Assigner, true) == 0)
                        {
                            retVal = new UserImpl(this, user);
                            break;
                        }
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Sends the batch record to the task service in a "TaskBatches" table; the record the
        /// server sends back (with the batch ID and version it gave) replaces this one. False when
        /// the server sends no batch back.
        /// </summary>
        public bool Update()
        {
            bool retVal = false;
            try
            {
                // Stamped before saving, so the local record keeps the new time even if the save
                // then fails.
                mBatchLog.UpdateDate = DateTime.Now;
                TaskBatches batches = new TaskBatches();
                batches.Add(mBatchLog);
                DataSet data = new DataSet();
                // An ID below 1 marks a batch never saved, so its row goes as Added and is
                // inserted. Otherwise it goes as Modified. A new batch with ID 0 is inserted,
                // while one loaded with ID 42 is updated.
                batches.SaveToDataSet(data, mBatchLog.BatchID < 1 ? DataRowState.Added : DataRowState.Modified);

                DataSet result = Provider.TaskMngService.UpdateTasks(data);
                if (result != null)
                {
                    TaskBatches saved = new TaskBatches();
                    // Only exactly one batch back counts as success. Zero or several leave the
                    // local record unchanged and return false.
                    if (saved.LoadFromDataSet(result) && saved.Count == 1)
                    {
                        // Taking the server's copy brings in the ID and version it gave, so a
                        // second Update of a new batch goes out as Modified.
                        mBatchLog = saved[0];
                        retVal = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception in the save path, including ones from the data set helpers,
                // surfaces as STGAPIServerError with the cause inside.
                throw new STGAPIServerError("While updating a task batch", e);
            }
            return retVal;
        }

        public ITasks GetTasks()
        {
            return Provider.TaskManager.GetTasks(CreateFilter());
        }

        public DataTable GetTaskTable()
        {
            return Provider.TaskManager.GetTasksDataTable(CreateFilter());
        }

        #endregion

        private ITaskFilter CreateFilter()
        {
            TaskFilterImpl filter = new TaskFilterImpl();
            // Only the batch ID criterion is given to the new filter, so the query is scoped to
            // this batch alone.
            filter.BatchIDs = new int[] { ID };
            return filter;
        }
    }
}
