/*
 * Wraps one task record (a Logic Task) and stages edits to it in a TaskUpdateInfo whose Mask marks
 * which fields changed. Editable properties compare a new value against the record: a difference
 * stages it, and a match drops that bit. Most of their getters prefer a staged value over the
 * record. SaveUpdateInfo sends the staged info to the task service for this task's ID and, on
 * success, copies it into the record through ApplyTaskUpdateInfoToRecord. Instance, survey and
 * user objects are loaded from Provider on first use and cached. The second constructor can
 * instead build a new record from creation parameters and push it through Update.
 */
using System;
using System.Xml;
using System.Data;
using System.Text;

using SurveyToGo.Logic;
using SurveyToGo.WebServices.Services;

using SurveyToGo.ClientInterface;
using SurveyToGo.ClientInterface.Tasks;
using SurveyToGo.ClientInterface.Misc;
using SurveyToGo.ClientInterface.Results;
using SurveyToGo.ClientInterface.Instances;
using SurveyToGo.ClientInterface.Surveys;
using SurveyToGo.ClientInterface.Security;

using SurveyToGo.WebServices.Services.TaskMng;

using eTaskStatus = SurveyToGo.ClientInterface.eTaskStatus;
using eTaskCancelReason = SurveyToGo.ClientInterface.eTaskCancelReason;
using eTaskType = SurveyToGo.ClientInterface.eTaskType;

namespace SurveyToGo.ClientAPI
{
    internal class TaskImpl : BaseObject, ITask
    {
        #region Variables

        /// <summary>
        /// The record as last loaded or saved. Update, a successful SaveUpdateInfo,
        /// SetRealTaskParamsWithOutUpdate, AddTaskComment and the TaskLog setter change it.
        /// </summary>
        private Task mTaskLog;
        /// <summary>
        /// Null until the first edit. Null and a zero Mask both mean nothing is pending.
        /// </summary>
        private TaskUpdateInfo mTaskUpdateInfo;

        /// <summary>
        /// These caches are filled lazily by the getters and replaced directly by the Instance,
        /// Survey and AssignedTo setters.
        /// </summary>
        private IInstance mInstance;
        private ISurvey mSurvey;
        private IUser mUser;

        #endregion Variables

        #region Constructor

        public TaskImpl(BaseObject inObj, Task inTask)
            : base(inObj)
        {
            // Wraps an existing record as it is, with nothing pending.
            mTaskLog = inTask;
        }

        public TaskImpl(BaseObject inObj, TaskCreateParams inParams, bool inUpdate)
            : base(inObj)
        {
            mTaskLog = new Task();

            if (inParams != null)
            {
                mTaskLog.LocationStoreID = inParams.LocationStoreID;
                mTaskLog.LocationID = inParams.LocationID;
                mTaskLog.LocationText = inParams.LocationText;
                mTaskLog.ExtRefNum = inParams.ExtRefNum;
                mTaskLog.LocationUnique = inParams.LocationUnique;
                mTaskLog.DueDate = inParams.DueDate;
                // BatchID becomes -1 when the parameters have no batch.
                mTaskLog.BatchID = inParams.Batch != null ? inParams.Batch.ID : -1;
                mTaskLog.SurveyID = inParams.SurveyID;
                mTaskLog.InstanceID = inParams.InstnaceID;
                mTaskLog.UserID = inParams.UserID;
                mTaskLog.StartDate = inParams.StartDate;
                mTaskLog.ExtRefID = inParams.ExtRefID;

                // A null or empty name leaves whatever name the new Task starts with.
                if (!string.IsNullOrEmpty(inParams.Name))
                    mTaskLog.Name = inParams.Name;

                if (!string.IsNullOrEmpty(inParams.Comment))
                {
                    TaskCommentElemt newElement = new TaskCommentElemt();
                    newElement.DateUTC = inParams.DateTimeUtc;
                    newElement.Origin = (int)eTaskCommentOrigin.Studio;
                    newElement.UserName = Provider.LocalUser.Name;
                    newElement.CommentText = inParams.Comment;

                    // The comment is serialised into a scratch Root element and only its inner XML
                    // is kept, so CommentText holds just the comment element markup.
                    XmlDocument tDoc = new XmlDocument();
                    XmlElement tElement = tDoc.CreateElement("Root");
                    newElement.ToXmlElement(tDoc, tElement);

                    mTaskLog.CommentText = tElement.InnerXml;
                }

                // Update runs only inside the non-null branch, so a null inParams leaves an empty
                // record that is not sent even when inUpdate is true.
                if (inUpdate)
                    Update();
            }
        }
        #endregion Constructor

        #region Helpers

        private TaskUpdateInfo GetTaskUpdateInfo()
        {
            // Created on first edit so that tasks never edited carry no update object.
            if (mTaskUpdateInfo == null)
                mTaskUpdateInfo = new TaskUpdateInfo();
            return mTaskUpdateInfo;
        }

        private bool TaskUpdateInfoHasValue(eTaskInfoUpdateMask inValue)
        {
            // Returns false when no info exists yet, so getters fall back to the record without
            // creating one.
            return mTaskUpdateInfo != null && 0 != (mTaskUpdateInfo.Mask & inValue);
        }

        private void ClearTaskUpdateInfoValue(eTaskInfoUpdateMask inValue)
        {
            // Does nothing without pending info. Otherwise it removes only that bit and leaves the
            // old value in its field, which is then ignored because every reader checks the bit
            // first.
            if (mTaskUpdateInfo != null)
                mTaskUpdateInfo.Mask &= ~inValue;
        }

        /// <summary>
        /// Copies the pending edited fields into the record.
        /// </summary>
        private void ApplyTaskUpdateInfoToRecord()
        {
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.LocationID))
                mTaskLog.LocationID = mTaskUpdateInfo.LocationID;
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.ExtRefID))
                mTaskLog.ExtRefID = mTaskUpdateInfo.ExtRefID;
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.FreeScenarioName))
                mTaskLog.FreeScenarioName = mTaskUpdateInfo.FreeScenarioName;
            // InstanceID and SurveyID share one bit because the Instance and Survey setters always
            // stage both together.
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.InstanceID))
            {
                mTaskLog.InstanceID = (int)mTaskUpdateInfo.InstanceID;
                mTaskLog.SurveyID = mTaskUpdateInfo.SuveyID;
            }
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.UserID))
                mTaskLog.UserID = mTaskUpdateInfo.UserID;
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.DueDate))
                mTaskLog.DueDate = mTaskUpdateInfo.DueDate;
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.StartDate))
                mTaskLog.StartDate = mTaskUpdateInfo.StartDate;
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.Name))
                mTaskLog.Name = mTaskUpdateInfo.Name;
            // Status passes through its int value into the Logic enum.
            if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.Status))
                mTaskLog.Status = (SurveyToGo.Logic.eTaskStatus)mTaskUpdateInfo.Status;
        }

        #endregion Helpers

        #region ITask
        public int ID
        {
            get { return mTaskLog.TaskID; }
        }

        public int BatchID
        {
            get { return mTaskLog.BatchID; }
        }

        public int LocationID
        {
            // Reads the record only, so a staged location shows here only after a successful save.
            get { return mTaskLog.LocationID; }
            set
            {
                // The comparison is against the record, not the staged value, so setting the
                // original back undoes the edit. Example: with record LocationID 5, setting 7
                // stages 7; setting 5 again clears the bit, and IsDirty can become false.
                if (mTaskLog.LocationID != value)
                {
                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.LocationID;
                    tTaskUpdateInfo.LocationID = value;
                }
                else
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.LocationID);
                }
            }
        }

        public int LocationStoreID
        {
            get { return mTaskLog.LocationStoreID; }
        }

        public string ExtRefNum
        {
            get { return mTaskLog.ExtRefNum; }
        }

        public int ExtRefID
        {
            get
            {
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.ExtRefID))
                    return mTaskUpdateInfo.ExtRefID;
                return mTaskLog.ExtRefID;
            }
            set
            {
                if (mTaskLog.ExtRefID != value)
                {
                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.ExtRefID;
                    tTaskUpdateInfo.ExtRefID = value;
                }
                else
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.ExtRefID);
                }
            }
        }

        public string FreeScenarioName
        {
            get
            {
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.FreeScenarioName))
                    return mTaskUpdateInfo.FreeScenarioName;
                return mTaskLog.FreeScenarioName;
            }
            set
            {
                // String.Compare without options is case-sensitive and treats two nulls as equal,
                // so assigning null when the record name is null drops the edit.
                if (String.Compare(mTaskLog.FreeScenarioName, value) != 0)
                {
                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.FreeScenarioName;
                    tTaskUpdateInfo.FreeScenarioName = value;
                }
                else
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.FreeScenarioName);
                }
            }
        }

        public int RoundID
        {
            get { return mTaskLog.RoundID; }
        }

        public Decimal InstanceID
        {
            get
            {
                // Reports a staged instance as soon as it is set. Instance and Survey use this
                // value to load their objects.
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.InstanceID))
                    return mTaskUpdateInfo.InstanceID;
                return mTaskLog.InstanceID;
            }
        }

        public string AssignedToUserID
        {
            get
            {
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.UserID))
                    return mTaskUpdateInfo.UserID;
                return mTaskLog.UserID;
            }
        }

        public DateTime CompleteDate
        {
            get { return mTaskLog.CompleteDate; }
        }

        public eTaskCancelReason CancelReason
        {
            get { return (eTaskCancelReason)mTaskLog.CancelCode; }
        }

        public IInstance Instance
        {
            get
            {
                // Loaded once from the effective InstanceID. Later record changes through TaskLog
                // or Update do not reset this cache.
                if (mInstance == null)
                    mInstance = Provider.GetInstanceByID((int)InstanceID);

                return mInstance;
            }
            set
            {
                // A null instance maps to ID -1. The decimal ID is converted to int to match the
                // record field.
                int tInstanceId = value != null ? (int)value.ID : -1;
                if (mTaskLog.InstanceID == tInstanceId)
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.InstanceID);
                }
                else
                {
                    // The survey cache follows the new instance so that Survey and SurveyID agree
                    // with it.
                    mSurvey = value != null ? value.Survey : null;
                    Guid tSurveyId = mSurvey != null ? mSurvey.ID : Guid.Empty;
                    mInstance = value;

                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.InstanceID;
                    tTaskUpdateInfo.InstanceID = tInstanceId;
                    tTaskUpdateInfo.SuveyID = tSurveyId;
                }
            }
        }

        public ITask LinkedTask
        {
            get { throw new STGAPINotImplException(); }
        }

        public IResult Result
        {
            get
            {
                IResult tResult = null;
                // Only a positive SubjectID has a result. The lookup goes through Instance, which
                // may load it from Provider first.
                if (SubjectID > 0)
                    tResult = Instance.GetResult(SubjectID);

                return tResult;
            }
        }

        public int SubjectID
        {
            get { return mTaskLog.SubjectID; }
        }

        public string CancelText
        {
            get { return mTaskLog.CancelText; }
        }

        public ITaskBatch Batch
        {
            get { throw new STGAPINotImplException(); }
        }

        public DateTime DueDate
        {
            get
            {
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.DueDate))
                    return mTaskUpdateInfo.DueDate;
                return mTaskLog.DueDate;
            }
            set
            {
                // Only the calendar day is compared. A value on the record's day but at a
                // different time counts as unchanged and drops any staged due date.
                if (value.Date != mTaskLog.DueDate.Date)
                {
                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.DueDate;
                    tTaskUpdateInfo.DueDate = value;
                }
                else
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.DueDate);
                }
            }
        }

        public DateTime StartDate
        {
            get
            {
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.StartDate))
                    return mTaskUpdateInfo.StartDate;
                return mTaskLog.StartDate;
            }
            set
            {
                // Uses the same day-only comparison as DueDate: a time change alone is not staged.
                if (value.Date != mTaskLog.StartDate.Date)
                {
                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.StartDate;
                    tTaskUpdateInfo.StartDate = value;
                }
                else
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.StartDate);
                }
            }
        }

        public string Name
        {
            get
            {
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.Name))
                    return mTaskUpdateInfo.Name;
                return mTaskLog.Name;
            }
            set
            {
                if (String.Compare(mTaskLog.Name, value) != 0)
                {
                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.Name;
                    tTaskUpdateInfo.Name = value;
                }
                else
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.Name);
                }
            }
        }

        public eTaskType Type
        {
            get { return (eTaskType)mTaskLog.Type; }
        }

        public string LocationText
        {
            get { return mTaskLog.LocationText; }
        }

        public string LocationUnique
        {
            get { return mTaskLog.LocationUnique; }
        }

        public IUser AssignedTo
        {
            get
            {
                // Loaded by AssignedToUserID, which includes a staged user.
                if (mUser == null)
                    mUser = Provider.UserManager.GetUserByID(AssignedToUserID);

                return mUser;
            }
            set
            {
                string tUserId = value != null ? value.ID : string.Empty;
                // User IDs are compared ignoring case. A null user becomes an empty ID before the
                // comparison.
                if (String.Compare(mTaskLog.UserID, tUserId, true) != 0)
                {
                    mUser = value;
                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.UserID;
                    tTaskUpdateInfo.UserID = tUserId;
                }
                else
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.UserID);
                }
            }
        }

        public eTaskStatus Status
        {
            get
            {
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.Status))
                    return (eTaskStatus)mTaskUpdateInfo.Status;
                return (eTaskStatus)mTaskLog.Status;
            }
            set
            {
                // Compared as integers because the record holds the Logic enum and the value is
                // the client enum.
                if ((Int32)value != (Int32)mTaskLog.Status)
                {
                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.Status;
                    tTaskUpdateInfo.Status = (Int32)value;
                }
                else
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.Status);
                }
            }
        }

        public ISurvey Survey
        {
            get
            {
                if (mSurvey == null)
                    mSurvey = Provider.GetSurveyByInstanceID((int)InstanceID);

                return mSurvey;
            }
            set
            {
                // A survey is compared through its default instance's ID, or -1 for null. A match
                // with the record drops the staged instance.
                int tInstanceId = value != null ? (int)value.GetDefaultInstance().ID : -1;
                if (mTaskLog.InstanceID == tInstanceId)
                {
                    ClearTaskUpdateInfoValue(eTaskInfoUpdateMask.InstanceID);
                }
                else
                {
                    mSurvey = value;
                    mInstance = (value != null) ? value.GetDefaultInstance() : null;
                    Guid tSurveyId = mSurvey != null ? mSurvey.ID : Guid.Empty;

                    TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                    tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.InstanceID;
                    tTaskUpdateInfo.InstanceID = tInstanceId;
                    tTaskUpdateInfo.SuveyID = tSurveyId;
                }
            }
        }

        private bool Update()
        {
            bool retVal = false;

            // The record makes a one-row DataSet round trip through UpdateTasks, and mTaskLog is
            // replaced with the first task the service returns. A null response keeps the old
            // record and returns false.
            Tasks tTasks = new Tasks();
            tTasks.Add(mTaskLog);
            DataSet tDataSet = new DataSet();
            tTasks.SaveToDataSet(ref tDataSet);
            tDataSet = Provider.TaskMngService.UpdateTasks(tDataSet);

            if (tDataSet != null)
            {
                tTasks.LoadFromDataSet(tDataSet, true);
                mTaskLog = tTasks[0];
                retVal = true;
            }

            return retVal;
        }

        public bool IsDirty
        {
            // GetTaskUpdateInfo creates an empty holder when needed, so reading this allocates
            // one. With Mask 0 the result is false.
            get { return GetTaskUpdateInfo() != null && GetTaskUpdateInfo().Mask != 0; }
        }

        /// <summary>
        /// Applies the pending edits to this task alone by filtering on its ID, with inReason
        /// passed to the service. On success the edits are copied into mTaskLog and then dropped.
        /// On failure the edits stay for a retry.
        /// </summary>
        public bool SaveUpdateInfo(string inReason)
        {
            bool retVal = true;

            TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
            // GetTaskUpdateInfo creates the holder when it is missing, so this branch runs and the
            // service is called even when Mask is 0.
            if (tTaskUpdateInfo != null)
            {
                TaskFilterWire tTaskFilter = new TaskFilterWire();
                tTaskFilter.Mask = eTaskFilterMask.ID;
                tTaskFilter.IDs = new Int32[] { ID };

                // The service receives the same TaskUpdateInfo object, including any Comment
                // staged by AddTaskComment.
                if (Provider.TaskMngService.UpdateTasksByFilter(tTaskUpdateInfo, tTaskFilter, inReason))
                {
                    ApplyTaskUpdateInfoToRecord();
                    // Once the holder is dropped, getters read the record again and IsDirty
                    // becomes false.
                    mTaskUpdateInfo = null;
                }
                else
                    retVal = false;
            }

            return retVal;
        }

        public Guid SurveyID
        {
            get
            {
                if (TaskUpdateInfoHasValue(eTaskInfoUpdateMask.InstanceID))
                    return mTaskUpdateInfo.SuveyID;
                return mTaskLog.SurveyID;

            }
        }

        public string Comments
        {
            get { return TaskLog.CommentText; }
        }

        public DateTime RecordUpdateDate
        {
            get { return TaskLog.RecordUpdateDate; }
        }

        public string GetFullTaskCommentAsString()
        {
            // Items from GetAppendCommentItems come first, then those from GetCommentItems. Each
            // becomes "[local time][user]: text" followed by CRLF, and a null list is skipped.
            TaskCommentElemt[] tAppendItems = TaskLog.GetCommentItems();
            TaskCommentElemt[] tClientItems = TaskLog.GetAppendCommentItems();

            StringBuilder tFullCommentSb = new StringBuilder();
            if (tClientItems != null)
            {
                foreach (var tItem in tClientItems)
                {
                    tFullCommentSb.AppendFormat("[{0}][{1}]: {2}\r\n", tItem.DateUTC.ToLocalTime().ToString(), tItem.UserName, tItem.CommentText);
                }
            }
            if (tAppendItems != null)
            {
                foreach (var tItem in tAppendItems)
                {
                    tFullCommentSb.AppendFormat("[{0}][{1}]: {2}\r\n", tItem.DateUTC.ToLocalTime().ToString(), tItem.UserName, tItem.CommentText);
                }
            }

            return tFullCommentSb.ToString();
        }

        public void SetRealTaskParamsWithOutUpdate(int inLocId, DateTime inStartDate, DateTime inDueDate, string inCommentToAdd, int inStatus, string inUserID, string inLocName, string inTaskName, Guid inSurveyID, int inInstanceID)
        {
            // Writes straight into the record without staging or calling the service. Pending
            // edits and the cached Instance, Survey and AssignedTo objects are left untouched.
            if (mTaskLog != null)
            {
                // Sentinel values skip a field: an empty string, a negative location or status, a
                // non-positive instance ID or an empty survey Guid. Start and due dates are always
                // overwritten.
                if (!string.IsNullOrEmpty(inTaskName))
                    mTaskLog.Name = inTaskName;
                if (inLocId > -1)
                    mTaskLog.LocationID = inLocId;
                if (inInstanceID > 0)
                    mTaskLog.InstanceID = inInstanceID;
                mTaskLog.StartDate = inStartDate;
                mTaskLog.DueDate = inDueDate;
                if (inStatus > -1)
                    mTaskLog.Status = (SurveyToGo.Logic.eTaskStatus)inStatus;
                if (inSurveyID != Guid.Empty)
                    mTaskLog.SurveyID = inSurveyID;
                if (!string.IsNullOrEmpty(inUserID))
                    mTaskLog.UserID = inUserID;
                if (!string.IsNullOrEmpty(inLocName))
                    mTaskLog.LocationText = inLocName;

                // The new comment is added to the record's list. CommentText is then rebuilt as
                // the XML of the appended items followed by the stored items, each serialised
                // through its own scratch Root element.
                if (!string.IsNullOrEmpty(inCommentToAdd))
                {
                    TaskCommentElemt newElement = new TaskCommentElemt();
                    newElement.DateUTC = DateTime.UtcNow;
                    newElement.UserName = Provider.LocalUser.Name;
                    newElement.Origin = (int)eTaskCommentOrigin.Studio;
                    newElement.CommentText = inCommentToAdd;

                    mTaskLog.AddNewUserComment(newElement);

                    TaskCommentElemt[] tClientItems = mTaskLog.GetAppendCommentItems();
                    TaskCommentElemt[] tAppendItems = mTaskLog.GetCommentItems();
                    string tStr = string.Empty;

                    foreach (var ntElement in tClientItems)
                    {
                        XmlDocument tDoc = new XmlDocument();
                        XmlElement tElement = tDoc.CreateElement("Root");
                        ntElement.ToXmlElement(tDoc, tElement);
                        tStr += tElement.InnerXml;
                    }

                    foreach (var ntElement in tAppendItems)
                    {
                        XmlDocument tDoc = new XmlDocument();
                        XmlElement tElement = tDoc.CreateElement("Root");
                        ntElement.ToXmlElement(tDoc, tElement);
                        tStr += tElement.InnerXml;
                    }

                    mTaskLog.CommentText = tStr;
                }
            }
        }

        public bool AddTaskComment(string inComment)
        {
            bool retVal = false;

            TaskCommentElemt tTaskElemt = new TaskCommentElemt();
            tTaskElemt.DateUTC = DateTime.UtcNow;
            tTaskElemt.UserName = Provider.LocalUser.Name;
            tTaskElemt.Origin = (int)eTaskCommentOrigin.Studio;
            tTaskElemt.CommentText = inComment;

            // The comment goes into the record at once. Only when the record accepts it is the
            // Comment bit staged, with the record's whole AppendCommentText, which SaveUpdateInfo
            // then sends. Returns false if the record rejects it.
            if (TaskLog.AddNewUserComment(tTaskElemt))
            {
                TaskUpdateInfo tTaskUpdateInfo = GetTaskUpdateInfo();
                tTaskUpdateInfo.Mask |= eTaskInfoUpdateMask.Comment;
                tTaskUpdateInfo.Comment = TaskLog.AppendCommentText;

                retVal = true;
            }

            return retVal;
        }
        #endregion ITask

        #region Internal functionality

        internal Task TaskLog
        {
            get { return mTaskLog; }
            // Replaces the record without touching pending edits or the cached Instance, Survey
            // and user objects.
            set { mTaskLog = value; }
        }

        #endregion Internal functionality
    }
}
