/*
 * Serves as the pocket client's central controller: one shared UILogic, reached through Instance,
 * holds the logged-in surveyor, the ObneVan engine of the survey shown in the main form, and
 * session caches of survey names, per-survey result counts and quota managers. Init starts a
 * session by dropping those caches and opening an extension session; Kill ends it by clearing the
 * caches, stopping timers and closing the extension session. Synchronisation is coordinated
 * through three flags guarded by one mutex. Forms lock out background sync with
 * PreventSynchronizing, and sync code claims the flags with StartSynchronizing. SyncResults
 * uploads stored results and attachments, SyncSurveys polls the server for surveys, and sync-state
 * changes reach subscribers on thread-pool threads. Other members delete or lock subjects, run
 * child surveys through the StartChildSurvey event, build map queries and HTML views, and pick
 * survey-specific UI texts over resource defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Web.Services.Protocols;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Storing;
using SurveyToGo.Storing.FileSystem;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.ControlLib.Pocket;
using SurveyToGo.QuestionsGUI;
using SurveyToGo.Resources;
using MuMeHolder = SurveyToGo.Pocket.MuMeHolder;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.WebServices;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// Has only a private constructor, so every caller shares the object created by Instance;
    /// session state lives in its instance fields and survives until Init or Kill resets it.
    /// </summary>
    public class UILogic
    {
        /// <summary>
        /// Receives the QuestionFormV2 that DoStartChildQuestionForm has already initialised and
        /// reset for the child subject. The subscriber is responsible for showing it, and it is
        /// invoked synchronously on the caller's thread.
        /// </summary>
        public delegate void StartChildSurveyDelegate(QuestionFormV2 QuestionForm);

        /// <summary>
        /// Payload built by OnSyncStatusChanged for every SyncStateChanged notification; a new
        /// instance is made per notification, so handlers running in parallel never share one.
        /// </summary>
        public class SyncStateChangedArgs : System.EventArgs
        {
            public eSyncState State;
            /// <summary>
            /// Copied from the inSilent argument of the sync call, so handlers can decide whether
            /// to show anything to the user.
            /// </summary>
            public bool Silent;
            /// <summary>
            /// Empty string when the two-argument OnSyncStatusChanged overload raised the event.
            /// </summary>
            public string Text;
        }

        /// <summary>
        /// Session cache of one quota manager per survey, filled lazily by GetQuotaMgr. Init and
        /// Kill set it to null, so the managers of an earlier session are never reused.
        /// </summary>
        private Dictionary<Guid, IExternalQuotaMgr> mExternalQuotaMgr;

        /// <summary>
        /// Quota source for surveys assigned to the device: targets and current counts come from
        /// BucketMgr's buckets, and the current count adds results still stored locally on top of
        /// the bucket's stored count.
        /// </summary>
        private class LocalQuotaMgrImpl : IExternalQuotaMgr
        {
            private Guid mSurveyID;
            /// <summary>
            /// mBuckets and mQuotaInfo are parallel arrays built together by LoadBuckets, so index
            /// i of one describes the same bucket as index i of the other.
            /// </summary>
            private Bucket[] mBuckets = null;
            private QuotaInfoImpl[] mQuotaInfo = null;
            /// <summary>
            /// Subject left out of the local count added in GetQuotaCurrent; GetQuotaMgr passes -1
            /// for this.
            /// </summary>
            private int mSubjectID;

            /// <summary>
            /// Fills the bucket arrays at once, then follows later bucket reloads, so a manager is
            /// usable right after construction without calling Reload.
            /// </summary>
            public LocalQuotaMgrImpl(Guid inSurveyID, int inSubjectID)
            {
                mSurveyID = inSurveyID;
                mSubjectID = inSubjectID;
                LoadBuckets();
                BucketMgr.Manager.BucketsReloaded += new EventHandler(Manager_BucketsReloaded);
            }

            /// <summary>
            /// Rebuilds both arrays whenever BucketMgr reports reloaded buckets, keeping names and
            /// targets in step with the stored data.
            /// </summary>
            void Manager_BucketsReloaded(object sender, EventArgs e)
            {
                LoadBuckets();
            }

            /// <summary>
            /// Takes the survey's buckets from BucketMgr. When that returns null, mBuckets becomes
            /// null and FindByName then matches nothing, so both quota getters answer -1 until a
            /// later load succeeds.
            /// </summary>
            private void LoadBuckets()
            {
                mBuckets = BucketMgr.Manager.GetSurveyBuckets(mSurveyID);
                if (mBuckets != null)
                {
                    mQuotaInfo = new QuotaInfoImpl[mBuckets.Length];
                    int i = 0;
                    foreach (Bucket bucket in mBuckets)
                    {
                        // Each entry carries the bucket's ID and name in the same order as
                        // mBuckets.
                        mQuotaInfo[i++] = new QuotaInfoImpl(bucket.BucketID, bucket.Name);
                    }
                }
            }

            #region IExternalQuotaMgr Members

            public bool IsLocal
            {
                get { return true; }
            }

            /// <summary>
            /// Linear search that ignores case and stops at the first match; null entries are
            /// skipped. For buckets "Male" and "Female", asking for "female" returns the second
            /// bucket with outIdx 1; an unknown name or no buckets gives null and -1.
            /// </summary>
            private Bucket FindByName(string inName, out int outIdx)
            {
                Bucket retVal = null;
                outIdx = -1;
                if (mBuckets != null)
                {
                    int idx = 0;
                    foreach (Bucket bucket in mBuckets)
                    {
                        if (bucket != null && string.Compare(bucket.Name, inName, true) == 0)
                        {
                            retVal = bucket;
                            outIdx = idx;
                            break;
                        }
                        // Incremented for skipped null entries too, so outIdx stays the real array
                        // index.
                        ++idx;
                    }
                }
                return retVal;
            }

            /// <summary>
            /// DateTime.MinValue means no successful Reload yet; loading in the constructor does
            /// not set it.
            /// </summary>
            private DateTime mLastUpdate = DateTime.MinValue;
            public DateTime LastUpdateTime
            {
                get { return mLastUpdate; }
            }

            /// <summary>
            /// Minutes since the last successful Reload, or -1 if there was none. Convert.ToInt32
            /// rounds the fractional minutes to the nearest whole number, with halves going to the
            /// even neighbour: 2.4 gives 2, 2.6 gives 3, and 2.5 gives 2.
            /// </summary>
            public int MinutesAfterLastUpdate
            {
                get
                {
                    int retVal = -1;
                    if (mLastUpdate != DateTime.MinValue)
                    {
                        TimeSpan tsSpan = DateTime.Now.Subtract(mLastUpdate);
                        retVal = Convert.ToInt32(tsSpan.TotalMinutes);
                    }
                    return retVal;
                }
            }

            public IQuotaInfo[] QuotaInfo
            {
                get { return mQuotaInfo; }
            }

            /// <summary>
            /// Target count of the named bucket, matched without regard to case, or -1 when no
            /// bucket has that name.
            /// </summary>
            public int GetQuotaTotal(string inQuotaName)
            {
                int retVal = -1;
                int idx;
                Bucket bucket = FindByName(inQuotaName, out idx);
                if (bucket != null)
                {
                    retVal = bucket.CountTarget;
                }

                return retVal;
            }

            public int GetQuotaCurrent(string inQuotaName)
            {
                int retVal = -1;
                int idx;
                Bucket bucket = FindByName(inQuotaName, out idx);
                if (bucket != null)
                {
                    // Adds the locally stored results of this survey in the bucket to the bucket's
                    // stored CountCurr, skipping mSubjectID. For example, with a stored count of
                    // 40 and 3 local results, the answer is 43.
                    retVal = bucket.CountCurr + UILogic.GetBucketCount(mSurveyID, bucket.BucketID, mSubjectID);
                }
                return retVal;
            }

            /// <summary>
            /// Asks the server for fresh bucket data through ReloadSurveyQuotasFromServer, without
            /// the connection check. The time is recorded only on success. The arrays themselves
            /// change only through LoadBuckets.
            /// </summary>
            public bool Reload()
            {
                bool retVal = false;
                if (ReloadSurveyQuotasFromServer(mSurveyID, false))
                {
                    mLastUpdate = DateTime.Now;
                    retVal = true;
                }
                return retVal;
            }

            #endregion
        }

        /// <summary>
        /// Quota source for surveys not assigned to the device: every figure comes from the server
        /// snapshot taken by the last successful Reload. Results still on the device are not added
        /// in.
        /// </summary>
        private class ExternalQuotaMgrImpl : IExternalQuotaMgr
        {
            private Guid mSurveyID;
            /// <summary>
            /// Raw server rows, with mQuotaInfo holding the matching IDs and names at the same
            /// indexes; both stay null until the first successful Reload.
            /// </summary>
            private SurveyQuotaInfo[] mSurveyQuotaInfo = null;
            private QuotaInfoImpl[] mQuotaInfo = null;

            public ExternalQuotaMgrImpl(Guid inSurveyID)
            {
                mSurveyID = inSurveyID;
            }

            public bool IsLocal
            {
                get { return false; }
            }

            private DateTime mLastUpdate = DateTime.MinValue;
            public DateTime LastUpdateTime
            {
                get { return  mLastUpdate; }
            }

            public int MinutesAfterLastUpdate
            {
                get
                {
                    int retVal = -1;
                    if (mLastUpdate != DateTime.MinValue)
                    {
                        TimeSpan tsSpan = DateTime.Now.Subtract(mLastUpdate);
                        retVal = Convert.ToInt32(tsSpan.TotalMinutes);
                    }
                    return retVal;
                }
            }

            public IQuotaInfo[] QuotaInfo
            {
                get { return mQuotaInfo; }
            }

            /// <summary>
            /// Target of the first server row whose name matches without regard to case. Returns -1
            /// before any successful Reload or when no row matches.
            /// </summary>
            public int GetQuotaTotal(string inQuotaName)
            {
                int retVal = -1;
                if (mSurveyQuotaInfo != null)
                {
                    foreach (SurveyQuotaInfo info in mSurveyQuotaInfo)
                    {
                        if (string.Compare(inQuotaName, info.QuotaName, true) == 0)
                        {
                            retVal = info.CountTarget;
                            break;
                        }
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Current count as the server reported it at the last Reload; returns -1 under the
            /// same conditions as GetQuotaTotal.
            /// </summary>
            public int GetQuotaCurrent(string inQuotaName)
            {
                int retVal = -1;
                if (mSurveyQuotaInfo != null)
                {
                    foreach (SurveyQuotaInfo info in mSurveyQuotaInfo)
                    {
                        if (string.Compare(inQuotaName, info.QuotaName, true) == 0)
                        {
                            retVal = info.CountCurr;
                            break;
                        }
                    }
                }
                return retVal;
            }

            /// <summary>
            /// Replaces the snapshot only when the server call gives an array. A failure returns
            /// null and keeps the old rows and time. An empty result table gives an empty array,
            /// which counts as success with no quotas.
            /// </summary>
            public bool Reload()
            {
                bool retVal = false;
                SurveyQuotaInfo[] arInfo = UILogic.GetServerSurveyQutoaInfo(mSurveyID);
                if (arInfo != null)
                {
                    mSurveyQuotaInfo = arInfo;
                    mLastUpdate = DateTime.Now;
                    // Rebuilt from scratch so QuotaInfo always lists exactly the rows of the
                    // current snapshot.
                    mQuotaInfo = new QuotaInfoImpl[mSurveyQuotaInfo.Length];
                    for (int i = 0; i < mSurveyQuotaInfo.Length; ++i)
                    {
                        mQuotaInfo[i] = new QuotaInfoImpl(mSurveyQuotaInfo[i].QuotaID, mSurveyQuotaInfo[i].QuotaName);
                    }

                    retVal = true;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Runs once, on the first read of Instance.
        /// </summary>
        private UILogic()
        {
            SurveyToGo.Logic.Survey.SetClientLoad();
        }

        /// <summary>
        /// Survey-ID-to-name cache read by GetSurveyName. It is cleared by CreateIndex,
        /// ReloadSurveys and ClearSurveyNamesCache, and replaced by Init.
        /// </summary>
        private Dictionary<Guid, string> mSurveysNames = new Dictionary<Guid, string>();
        /// <summary>
        /// Guards mSynchronizing, mSynchronizingResults and mCanSynchronize in StartSynchronizing,
        /// PreventSynchronizing and IsMainFormActive. Each of those takes the mutex and releases it
        /// before returning.
        /// </summary>
        protected Mutex mMutexSynchronizing = new Mutex();
        /// <summary>
        /// False while a form holds the lock from PreventSynchronizing(true); StartSynchronizing
        /// then refuses anything but a results sync.
        /// </summary>
        protected bool mCanSynchronize = true;
        /// <summary>
        /// Engine of the survey selected for the main form; child surveys get their own ObneVan in
        /// DoStartChildQuestionForm, linked to this one as parent.
        /// </summary>
        private ObneVan mObneVan = new ObneVan();
        private EventHandler<SyncStateChangedArgs> mOnSyncStateChanged;

        public event EventHandler<SyncStateChangedArgs> SyncStateChanged
        {
            // Synchronized accessors lock on this object, so handlers added or removed from
            // different threads are not lost while the delegate is combined.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mOnSyncStateChanged += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mOnSyncStateChanged -= value;
            }
        }
        /// <summary>
        /// Invoked directly, not through the thread pool, by DoStartChildQuestionForm once the
        /// child form is ready.
        /// </summary>
        private StartChildSurveyDelegate mOnStartChildSurvey;

        public event StartChildSurveyDelegate StartChildSurvey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mOnStartChildSurvey += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mOnStartChildSurvey -= value;
            }
        }

        private static UILogic sThis = null;

        /// <summary>
        /// Creates the object on the first read and returns that same object on every later read.
        /// </summary>
        public static UILogic Instance
        {
            get
            {
                if (sThis == null)
                {
                    sThis = new UILogic();
                }
                return sThis;
            }
        }

        /// <summary>
        /// Returns the cached manager for the survey, or creates one. Surveys assigned to the
        /// device get a local manager with no subject excluded. Others get a server-backed manager
        /// that is reloaded once right away. The manager is cached even when that first reload
        /// fails, so its getters answer -1 until Reload succeeds.
        /// </summary>
        public IExternalQuotaMgr GetQuotaMgr(Guid inSurveyID)
        {
            if (mExternalQuotaMgr == null)
            {
                mExternalQuotaMgr = new Dictionary<Guid, IExternalQuotaMgr>();
            }
            IExternalQuotaMgr retVal = null;
            if (!mExternalQuotaMgr.TryGetValue(inSurveyID, out retVal))
            {
                if (AssigningMgr.Manager.IsSurveyAssigned(inSurveyID))
                {
                    retVal = new LocalQuotaMgrImpl(inSurveyID, -1);
                }
                else
                {
                    retVal = new ExternalQuotaMgrImpl(inSurveyID);
                    retVal.Reload();
                }
                mExternalQuotaMgr.Add(inSurveyID, retVal);
            }
            return retVal;
        }

        /// <summary>
        /// Hands the query to Process.Start as the file to open, with no arguments; a null or empty
        /// query does nothing. GetTaskLocationQuery produces such queries.
        /// </summary>
        public void OpenExternalBrowser(string inQuery)
        {
            if (!string.IsNullOrEmpty(inQuery))
            {
                System.Diagnostics.Process.Start(inQuery, string.Empty);
            }
        }

        public void InitSurveyor(Surveyor inSurveyor)
        {
            // Clears any lock a form left through PreventSynchronizing(true) in the earlier
            // session.
            mCanSynchronize = true;
            mSurveyor = inSurveyor;
            // Unlike Init, this takes the ID from the obnevan and does not reset caches or
            // start an extension session.
            mSurveyor.ID = mObneVan.GetNewGuid();
        }

        /// <summary>
        /// Leaves a surveyor whose ID is Guid.Empty, so GetSurveyorID falls back to looking up the
        /// ID by organisation and user.
        /// </summary>
        public void ClearSurveyor()
        {
            mSurveyor = new Surveyor();
            mSurveyor.ID = Guid.Empty;
        }

        public void Init(Surveyor inSurveyor)
        {
            // Clears any form lock left by an earlier session before the new surveyor takes over.
            mCanSynchronize = true;
            mSurveyor = inSurveyor;
            // Null makes GetSurveyResultCount read the counts again, this time for the new
            // surveyor.
            mResultCount = null;
            mExternalQuotaMgr = null;
            mSurveysNames = new Dictionary<Guid,string>();

            // The surveyor's stored ID (a new one the first time); caches from the earlier
            // session are dropped above, so they reload for it.
            ResultsDAL.DAL.FillSurveyorID(mSurveyor);

            // Opened for the session here and closed by Kill through EndSession.
            ExtensionDllMgr.Manager.StartSession();
        }

        /// <summary>
        /// Tears the session down in a fixed order: the caches are dropped, serial collection
        /// stops, the survey's extension is ended if a survey is selected, the extension session
        /// closes, and then both timers stop.
        /// </summary>
        public void Kill()
        {
            mResultCount = null;
            mExternalQuotaMgr = null;

            SerialCollection.KillIfRunning();

            // EndSurvey is called only when a survey is selected, so it pairs with a survey
            // actually started.
            if (mSelectedSurvey != null)
            {
                ExtensionDllMgr.Manager.EndSurvey();
            }

            ExtensionDllMgr.Manager.EndSession();
            try
            {
                // Errors from stopping a timer are swallowed, so the second timer is still stopped
                // and Kill always returns normally.
                DisableSyncTimer();
            }
            catch
            {
            }
            try
            {
                DisableMiscTimer();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Convenience overload that raises the notification with empty text.
        /// </summary>
        private void OnSyncStatusChanged(eSyncState inState, bool inSilent)
        {
            OnSyncStatusChanged(inState, inSilent, string.Empty);
        }

        /// <summary>
        /// Queues the notification on the thread pool instead of calling handlers directly, so the
        /// sync code never waits for UI handlers. Because queued items can run in parallel, two
        /// quick state changes may reach handlers in either order. Nothing is queued when no
        /// handler is attached, and queuing errors are swallowed.
        /// </summary>
        private void OnSyncStatusChanged(eSyncState inState, bool inSilent, string inText)
        {
            try
            {
                if (mOnSyncStateChanged != null)
                {
                    SyncStateChangedArgs arg = new SyncStateChangedArgs();
                    arg.Silent = inSilent;
                    arg.State = inState;
                    arg.Text = inText;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(CallSyncStatus), arg);
                }
            }
            catch
            { 
            }
        }

        private void CallSyncStatus(object inState)
        {
            SyncStateChangedArgs arg = inState as SyncStateChangedArgs;
            // Runs on a thread-pool thread, so handlers must marshal to the UI thread themselves;
            // the field is read again here into a local, and nothing is raised if every handler
            // was removed after queuing.
            EventHandler<SyncStateChangedArgs> handler = mOnSyncStateChanged;
            if (handler != null)
            {
                handler(this, arg);
            }
        }

        /// <summary>
        /// Values carried in SyncStateChangedArgs.State. There are three groups, each with one
        /// Start value and several End outcomes: results upload, survey download, and version
        /// check.
        /// </summary>
        public enum eSyncState
        {
            StartSyncResults,
            EndSyncResultsGood,
            EndSyncResultsBad,
            StartSyncSurveys,
            EndSyncSurveysGood,
            EndSyncSurveysBadVersion,
            EndSyncSurveysBad,
            EndSyncSurveysBadNoLogin,
            EndSyncSurveysVeryBad,
            StartSyncVer,
            EndSyncVerNoUpdate,
            EndSyncVerUpdateNotDone,
            EndSyncVerUpdating,
            EndSyncVerException,
            EndSyncVerUpdateBadNoLogin
        };

        /// <summary>
        /// True when the DAL reports a non-zero count of subjects for the current surveyor, read
        /// through Instance; needs a surveyor set by Init or InitSurveyor.
        /// </summary>
        public bool HasResultsToUpload()
        {
            return ((0 == ResultsDAL.DAL.GetSubjectsCount( true, Guid.Empty, Instance.Surveyor.ID, false, null, true)) ? false : true);
        }

        /// <summary>
        /// Explicitly numbered from 0; the enums in this block are passed to ResMgr.GetString to
        /// fetch the matching localized text, as LoadSurvey, ShowSyncWaitMsg and
        /// GetArchiveContentsString do.
        /// </summary>
        public enum eResStringsLogin : int
        {
            lbl_LoginForm_LoginPhase1 = 0,
            lbl_LoginForm_LoginPhase2 = 1,
            lbl_LoginForm_LoginPhase3 = 2,
            lbl_LoginForm_LoginPhase4 = 3,
            msg_err_LoginForm_DBError = 4,
            msg_err_LoginForm_IncompVer = 5,
            ques_LoginForm_OnLineCredentials = 6,
            msg_ttl_LoginForm_LoginFailed = 7,
        };

        /// <summary>
        /// Members are numbered implicitly from 0 in declaration order, so inserting one shifts the
        /// value of every member after it.
        /// </summary>
        public enum eResStringsLoginErr : int
        {
            msg_err_LoginForm_LoggedIn,
            msg_err_LoginForm_NoOffLineUser,
            msg_err_LoginForm_NoOnLineUser,
            msg_err_LoginForm_ServerError,
            msg_err_LoginForm_BadOnLineSettings,
            msg_err_LoginForm_ProxyError,
            msg_err_LoginForm_VersionError,
            msg_err_LoginForm_UnKnown,
        };

        /// <summary>
        /// The first member is 0 and the rest follow in order; GetArchiveContentsString and
        /// GetSurveyText read these texts.
        /// </summary>
        public enum eUILogicString : int
        {
            uilogic_archive_empty = 0,
            uilogic_archive_ContentsFmt,
            PromptOnSubmitText,
            PromptOnCancelText,
            PromptOnFilterText,
            AlertDeviceNotConnected,
        };

        /// <summary>
        /// Numbered 0 to 18 without gaps; ShowSyncWaitMsg uses msg_err_MainForm_Synchronizing.
        /// </summary>
        public enum eResStringsMainForm : int
        {
            msg_err_MainForm_NoQuestions = 0,
            lbl_MainForm_SurveyNameErr = 1,
            lbl_MainForm_ResultsCount = 2,
            lbl_MainForm_ResultsCountFiltered = 3,
            lbl_MainForm_ResultsCountCompleted = 4,
            lbl_MainForm_ResultsCountPartial = 5,
            msg_err_MainForm_Synchronizing = 6,
            msg_MainForm_ResultsUploaded = 7,
            ques_MainForm_ClearSurveyResults = 8,
            msg_err_MainForm_ClearSurveyResults = 9,
            ques_MainForm_UploadSurveyResults = 10,
            ques_MainForm_MarkAsComlpeted = 11,
            msg_MainForm_ResultsBeingUploaded = 12,
            ques_MainForm_RemoveResult = 13,
            msg_err_MainForm_RemoveResult = 14,
            msg_MainForm_ResultBeingUploaded = 15,
            msg_MainForm_BackupSucceeded = 16,
            msg_err_MainForm_BackupFailed = 17,
            msg_err_MainForm_BackupFailed_SD = 18,
        };

        /// <summary>
        /// Numbered 0 to 16; LoadSurvey shows msg_err_SelectSurveyForm_WrongVersion when loading
        /// raises InvalidProgramException.
        /// </summary>
        public enum eResStringsSelectSurvey : int
        {
            lbl_SelectSurveyForm_ToContinue = 0,
            lbl_SelectSurveyForm_LoadingList = 1,
            ques_SelectSurveyForm_ContinuePersisted = 2,
            msg_err_SelectSurveyForm_WrongVersion = 3,
            lbl_SelectSurveyForm_LoadingSurvey = 4,
            ques_SelectSurveyForm_RetrievePackage = 5,
            ques_SelectSurveyForm_CheckVersion = 6,
            ques_SelectSurveyForm_UploadResults = 7,
            msg_SelectSurveyForm_UploadResultsSuccess = 8,
            ques_SelectSurveyForm_ClearResultsBeforeSync = 9,
            msg_SelectSurveyForm_SyncSurveysSuccess = 10,
            lbl_SelectSurveyForm_CheckingForUpdates = 11,
            ques_SelectSurveyForm_UpdateVersion = 12,
            msg_SelectSurveyForm_SyncVersionSuccess = 13,
            msg_SelectSurveyForm_SyncVersionNoNeed = 14,
            msg_err_SelectSurveyForm_ConnectionErr = 15,
            msg_err_SelectSurveyForm_LoadFailed = 16,
        };
        /// <summary>
        /// Implicitly numbered, in the same order as eResStringsLoginErr.
        /// </summary>
        public enum eResStringsSelectSurveyLoginErrors : int
        {
            msg_err_SelectSurveyForm_LoggedIn,
            msg_err_SelectSurveyForm_NoOffLineUser,
            msg_err_SelectSurveyForm_NoOnLineUser,
            msg_err_SelectSurveyForm_ServerError,
            msg_err_SelectSurveyForm_BadOnLineSettings,
            msg_err_SelectSurveyForm_ProxyError,
            msg_err_SelectSurveyForm_VersionError,
            msg_err_SelectSurveyForm_UnKnown,
        };

        /// <summary>
        /// Uploads the surveyor's sendable results, pack by pack, and keeps each uploaded pack in the
        /// archive (with the server's IDs) in place of the results; then the attachments of the uploaded
        /// results. Stops at the first pack that the server does not take, whose error is shown unless inSilent.
        /// </summary>
        public bool SyncResults(bool inSilent)
        {
            bool retVal = true;
            Guid surveyorID = GetSurveyorID();
            // Stays true for the whole upload, so PreventSynchronizing(true, false) can still lock
            // the main form while results go out.
            mSynchronizingResults = true;
            try
            {
                int[] subjectIDs;
                DataSet results;
                // Each pass takes one pack of sendable results and its subject IDs. The loop ends
                // when the DAL has nothing left (null) or a step fails.
                while (retVal && (results = ResultsDAL.DAL.GetResultsToUpload(surveyorID, out subjectIDs)) != null)
                {
                    int[] serverIDs;
                    bool noCredits;
                    string error;
                    // The results go with their quota rows, so the server counts them in their buckets.
                    results.Tables.Add(BucketMgr.Manager.GetBucketsDataTableForSubjects(subjectIDs));
                    retVal = UploadMgr.DoUploadDataToServer(results, subjectIDs, out serverIDs, out noCredits, out error);
                    if (retVal)
                    {
                        ResultsDAL.DAL.SaveToArchive(results, serverIDs);
                        // The loop goes on only if the uploaded results were deleted locally too;
                        // otherwise the loop stops and the method returns false.
                        retVal = ResultsDAL.DAL.DeleteSurveyResults(Guid.Empty, surveyorID, true);
                    }
                    else if (!inSilent)
                    {
                        // The server's error text is shown once; the loop then stops because
                        // retVal is false.
                        MsgBox.Show(null, error, ResMgr.AppTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                // The attachments of the uploaded results (marked by the upload, under the server's
                // subject IDs) follow: the small ones whole, the big ones header first, then in parts.
                retVal = UploadMgr.UploadSmallAttachments() && UploadMgr.UploadBigAttachments() && retVal;
            }
            finally
            {
                // Runs even if the upload throws, so the flag is cleared and the result counts are
                // read again from the DAL on the next request.
                mSynchronizingResults = false;
                mResultCount = null;
            }
            return retVal;
        }

        /// <summary>
        /// Lists the child subjects of the engine's current subject. It is empty when there is no
        /// engine, no subject, or the subject is still unsaved (ID -1). inSurveyID Guid.Empty
        /// accepts children of any survey; with both include flags false nothing matches.
        /// </summary>
        public ChildSurveResult[] GetChildSurveyResults(ObneVan inSrv, Guid inSurveyID, bool inIncludeComplete, bool inIncludeInComplete)
        {
            List<ChildSurveResult> retVal = new List<ChildSurveResult>();
            if ((inSrv != null) && (inSrv.CurrentSubject != null) && (inSrv.CurrentSubject.ID != -1))
            {
                Subjects subjects = ResultsDAL.DAL.GetChildSubjectsHeaders(inSrv.CurrentSubject.ID, false);
                if (subjects != null)
                {
                    foreach (Subject subject in subjects)
                    {
                        if ((inIncludeComplete && subject.Completed) || (inIncludeInComplete && !subject.Completed))
                        {
                            if ((inSurveyID == Guid.Empty) || (subject.SurveyID == inSurveyID))
                            {
                                ChildSurveResult child = new ChildSurveResult();
                                child.SubjectData = subject.SubjectData;
                                child.TimeStamp = subject.mTimeStamp;
                                child.SubjectID = subject.ID;
                                child.SurveyID = subject.mSurveyID;
                                // Taken from the names cache, so it is null for a survey that has
                                // no cached name.
                                child.SurveyName = GetSurveyName(subject.mSurveyID);
                                child.Completed = subject.Completed;
                                child.SurveyDeviceIndex = subject.GetSurveyDisplayDeviceIndex();
                                child.DeviceIndex = subject.GetDisplayDeviceIndex();
                                retVal.Add(child);
                            }
                        }
                    }
                }
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// Polls the server for survey blocks. An exception whose message starts with "Could not
        /// load survey" is logged and the poll is retried once; an exception from the retry
        /// propagates. Any other exception is logged and rethrown.
        /// </summary>
        public static bool CallPollServerBlocks()
        {

            bool retVal = false;
            try
            {
                retVal = PPCPackageMgr.PollServerBlocks();
            }
            catch (Exception ex)
            {
                if (ex.Message.StartsWith("Could not load survey"))
                {
                    Logger.AddExceptionTraceHard("CallPollServerBlocks IO EXCEPTION, RETRY Exception: ", ex);
                    retVal = PPCPackageMgr.PollServerBlocks();
                }
                else
                {
                    Logger.AddExceptionTraceHard("Error while syncing surveys: ", ex);
                    throw;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Brings the surveys assigned to the surveyor from the server into the device's survey
        /// folder; a failure is shown unless inSilent.
        /// </summary>
        public bool SyncSurveys(bool inSilent)
        {
            bool retVal = true;
            try
            {
                // Any exception, including one from the retry inside CallPollServerBlocks, ends
                // here: the method returns false and shows the message unless silent.
                retVal = CallPollServerBlocks();
            }
            catch (Exception ex)
            {
                retVal = false;
                if (!inSilent)
                {
                    MsgBox.Show(null, ex.Message, ResMgr.AppTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            // Runs after both success and failure, so names cached before the poll are dropped.
            ReloadSurveys();
            return retVal;
        }

        /// <summary>
        /// Empties the survey-names cache and reports success.
        /// </summary>
        public bool CreateIndex()
        {
            mSurveysNames.Clear();
            return true;
        }

        public void CreateBackup()
        {
        }

        /// <summary>
        /// Set and cleared only by StartSynchronizing, under mMutexSynchronizing.
        /// </summary>
        private bool mSynchronizing = false;
        /// <summary>
        /// True during a results upload. It lets PreventSynchronizing succeed even while a sync
        /// runs, for callers that pass inCareAboutResults false.
        /// </summary>
        protected bool mSynchronizingResults = false;
        private bool mInMainForm;
        private FSStoreSurvey mSelectedSurvey;
        protected Subject mPersistentSubject;
        private Surveyor mSurveyor;
        protected QuestionFormV2 mQuestionForm;
        protected bool mNeedRefreshSubjectListDuringSurvey;
        /// <summary>
        /// Survey ID to stored-result count for the current surveyor; null means not loaded. All
        /// reads and writes happen inside lock(typeof(Dictionary&lt;Guid, int&gt;)).
        /// </summary>
        private Dictionary<Guid, int> mResultCount;

        /// <summary>
        /// True while a form holds the lock from PreventSynchronizing(true), read under the mutex
        /// so the value is consistent with the sync flags.
        /// </summary>
        public bool IsMainFormActive()
        {
            bool retVal = false;
            mMutexSynchronizing.WaitOne();
            retVal = !mCanSynchronize;
            mMutexSynchronizing.ReleaseMutex();
            return retVal;
        }

        public Surveyor Surveyor
        {
            get { return mSurveyor; }
        }

        public bool Synchronizing
        {
            get { return mSynchronizing; }
        }

        public FSStoreSurvey SelectedSurvey
        {
            get { return mSelectedSurvey; }
        }

        public bool InMainForm
        {
            get { return mInMainForm; }
        }

        /// <summary>
        /// Claims (inLock true) or releases (inLock false) the sync flag and returns inLock when it
        /// acts, so a release always returns false. It acts only if no form has locked sync or this
        /// is a results sync, and then only if no sync runs or this is a release. For example,
        /// (true, true) succeeds while a form holds the lock. A release made while a form holds the
        /// lock takes effect only with inResults true.
        /// </summary>
        public bool StartSynchronizing(bool inLock, bool inResults)
        {
            bool retVal = false;
            mMutexSynchronizing.WaitOne();
            if (mCanSynchronize || inResults)
                if (!mSynchronizing || !inLock)
                {
                    retVal = mSynchronizing = inLock;
                    // The results flag follows inLock only for results syncs; any other call
                    // clears it.
                    mSynchronizingResults = (inResults) ? inLock : false;
                }
            mMutexSynchronizing.ReleaseMutex();
            return retVal;
        }

        public bool PreventSynchronizing(bool inLock)
        {
            return PreventSynchronizing(inLock, false);
        }

        /// <summary>
        /// Locks out (inLock true) or re-allows sync and returns true when it could act. It acts
        /// when no sync runs, or when only a results sync runs and the caller passed
        /// inCareAboutResults false. Unlocking always sets mCanSynchronize true, but still returns
        /// false while a sync blocks it.
        /// </summary>
        public bool PreventSynchronizing(bool inLock, bool inCareAboutResults)
        {
            bool retVal = false;
            mMutexSynchronizing.WaitOne();
            if (!mSynchronizing || (mSynchronizingResults && !inCareAboutResults))
            {
                mCanSynchronize = !inLock;
                retVal = true;
            }
            if (!inLock)
                mCanSynchronize = true;
            mMutexSynchronizing.ReleaseMutex();
            return retVal;
        }

        /// <summary>
        /// False while a non-results sync runs; on true, background sync stays locked out until
        /// PreventSynchronizing(false).
        /// </summary>
        public bool PrepareToShowSurvey()
        {
            return PreventSynchronizing(true);
        }

        /// <summary>
        /// True once an engine has a loaded survey and a surveyor with a name.
        /// </summary>
        public bool HaveActiveSurvey
        {
            get { return ((mObneVan != null) && (mObneVan.Survey != null) && (mObneVan.Surveyor.mName != null)); }
        }

        public ObneVan ObneVan
        {
            get { return mObneVan; }
        }

        /// <summary>
        /// Reads the whole file into memory first, opening it with FileShare.ReadWrite, so the
        /// Bitmap comes from a memory stream rather than from the file. A missing file or any error
        /// gives null.
        /// </summary>
        public static Bitmap CreateBmp(string inFileName)
        {
            Bitmap retVal = null;
            try
            {
                if (File.Exists(inFileName))
                {
                    byte[] buffer = null;
                    using (FileStream fileStream = new FileStream(inFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        buffer = new byte[fileStream.Length];
                        fileStream.Read(buffer, 0, (int)fileStream.Length);
                        fileStream.Close();
                    }
                    if (buffer != null)
                    {
                        using (MemoryStream memStream = new MemoryStream(buffer, 0, buffer.Length, false, true))
                        {
                            retVal = new Bitmap(memStream);
                            memStream.Close();
                        }
                    }
                }
            }
            catch
            {
            }
            return retVal;
        }

        #region Map/GPS Methods
        /// <summary>
        /// Column index of the given location field, or -1. The reset after a failed TryGetValue
        /// matters because TryGetValue leaves 0 on a miss, and 0 would be read as the first column.
        /// </summary>
        private static int GetKnownLocation(Dictionary<ePropKnownType, int> inDict, ePropKnownType inType)
        {
            int retVal = -1;
            if (inDict != null)
            {
                if (!inDict.TryGetValue(inType, out retVal))
                    retVal = -1;
            }
            return retVal;
        }

        private bool DecTryParse(string inString, out decimal outDecimal)
        {
            bool retVal = false;
            // With empty input the result is false and outDecimal is -1. decimal.Parse follows the
            // current culture, so a decimal comma or point must match the device setting.
            outDecimal = -1;
            try
            {
                if (!string.IsNullOrEmpty(inString))
                {
                    outDecimal = decimal.Parse(inString);
                    retVal = true;
                }
            }
            catch { }

            return retVal;
        }

        /// <summary>
        /// Builds a map search query for a task row. It tries, in order: latitude and longitude
        /// when both are mapped and parse; the full address column; the street, house number, city,
        /// state and zip parts joined with commas; and finally the task's LocationText. It returns
        /// an empty string when none of these gives a value.
        /// </summary>
        public string GetTaskLocationQuery(Dictionary<ePropKnownType, int> inDict, Task inTask, System.Data.DataRow inRow)
        {
            string retVal = string.Empty;
            if (inRow != null)
            {
                int idxAddress = GetKnownLocation(inDict, ePropKnownType.FullAddress);
                int idxGPSLatitude = GetKnownLocation(inDict, ePropKnownType.Latitude);
                int idxGPSLongitude = GetKnownLocation(inDict, ePropKnownType.Longitude);
                int idxAddress1 = GetKnownLocation(inDict, ePropKnownType.Street);
                int idxAddress2 = GetKnownLocation(inDict, ePropKnownType.HouseNo);
                int idxCity = GetKnownLocation(inDict, ePropKnownType.City);
                int idxState = GetKnownLocation(inDict, ePropKnownType.State);
                int idxPostalCode = GetKnownLocation(inDict, ePropKnownType.ZipCode);
                GetKnownLocation(inDict, ePropKnownType.Country);

                decimal lat, lng;
                // GPS wins when both columns are mapped and both parse. DecTryParse returns false
                // for an empty value, so a blank cell falls through to the address fallbacks.
                if (((idxGPSLongitude != -1) && (idxGPSLatitude != -1)) && DecTryParse(inRow[idxGPSLongitude].ToString(), out lng) && DecTryParse(inRow[idxGPSLatitude].ToString(), out lat))
                {
                    retVal = string.Format("http://maps.google.com/maps?q={0},{1}", lat, lng);
                }

                // Reached only when the GPS step gave nothing; the address is escaped with
                // EscapeDataString so spaces and commas survive in the query.
                if (string.IsNullOrEmpty(retVal) && (idxAddress != -1) && !string.IsNullOrEmpty(inRow[idxAddress].ToString()))
                {
                    retVal = "http://maps.google.com/maps?q=" + System.Uri.EscapeDataString(inRow[idxAddress].ToString());
                }

                // Blank and unmapped parts are skipped. For example, street "Main St", house
                // number "5" and city "Springfield" join to "Main St,5,Springfield", which escapes
                // to "Main%20St%2C5%2CSpringfield".
                if (string.IsNullOrEmpty(retVal))
                {
                    List<string> parts = new List<string>();
                    if ((idxAddress1 != -1) && !string.IsNullOrEmpty(inRow[idxAddress1].ToString()))
                    {
                        parts.Add(inRow[idxAddress1].ToString());
                    }
                    if ((idxAddress2 != -1) && !string.IsNullOrEmpty(inRow[idxAddress2].ToString()))
                    {
                        parts.Add(inRow[idxAddress2].ToString());
                    }
                    if ((idxCity != -1) && !string.IsNullOrEmpty(inRow[idxCity].ToString()))
                    {
                        parts.Add(inRow[idxCity].ToString());
                    }
                    if ((idxState != -1) && !string.IsNullOrEmpty(inRow[idxState].ToString()))
                    {
                        parts.Add(inRow[idxState].ToString());
                    }
                    if ((idxPostalCode != -1) && !string.IsNullOrEmpty(inRow[idxPostalCode].ToString()))
                    {
                        parts.Add(inRow[idxPostalCode].ToString());
                    }

                    if (parts.Count > 0)
                    {
                        retVal = "http://maps.google.com/maps?q=" + System.Uri.EscapeDataString(string.Join(",", parts.ToArray()));
                    }
                }


            }
            // Applies even when inRow is null, so a task alone can still produce a query.
            if (string.IsNullOrEmpty(retVal) && (inTask != null))
            {
                if (!string.IsNullOrEmpty(inTask.LocationText))
                {
                    retVal = "http://maps.google.com/maps?q=" + System.Uri.EscapeDataString(inTask.LocationText);
                }
            }

            return retVal;
        }

        #endregion filtering

        /// <summary>
        /// Loads the survey into the main engine through LoadSurvey, which reports failures to the
        /// user itself.
        /// </summary>
        public bool SetCurrentSurvey(SurveyToGo.Logic.Survey inSurvey)
        {
            return LoadSurvey(inSurvey);
        }

        /// <summary>
        /// Deletes every result of the current survey for the current surveyor. After the DAL
        /// delete, media, buckets, assignment counts and tasks are cleaned, the cached count is set
        /// to zero, and subjects are reloaded. If the DAL delete fails, nothing else is touched and
        /// the method returns false.
        /// </summary>
        public bool DeleteAllsSubjectsOfCurrentSurvey()
        {
            bool retVal = false;

            Logger.AddTrace("Deleting all subjects - survey {0}({1})", mObneVan.Survey.mName, mObneVan.Survey.ID);
            // Every step after the DAL delete uses mObneVan.Subjects as loaded in memory.
            // Those IDs must be collected before ReloadSubjects runs at the end.
            if (ResultsDAL.DAL.DeleteSurveyResults(mObneVan.Survey.ID, mObneVan.Surveyor.ID, false))
            {
                List<int> del = new List<int>();
                foreach (Logic.Subject subject in mObneVan.Subjects)
                {
                    del.Add(subject.ID);
                }

                int[] ids = del.ToArray();

                MuMeHolder.MultiMedia.RemoveSubjectIDs(ids);
                BucketMgr.Manager.DeleteSubjectsBuckets(ids, false);
                AssigningMgr.Manager.DecreaseExecutings(mObneVan.Subjects);
                TaskMgr.Manager.SubjectsDeleted(ids);
                // Sets the count to zero only if the survey is already in the cache; an unloaded
                // cache is read fresh later anyway.
                ZeroResultCount(mObneVan.Survey.ID);
                mObneVan.ReloadSubjects();
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Looks up the subject for the current surveyor. If it is not found, DoDeleteSubject gets
        /// null and reports false with outIsUploading true.
        /// </summary>
        public bool DeleteSubject(int inSubjectID, Guid inSurveyID, out bool outIsUploading)
        {
            Subject item = ResultsDAL.DAL.GetSubject(inSurveyID, mSurveyor.ID, inSubjectID, false);
            return DoDeleteSubject(item, inSurveyID, false, out outIsUploading);
        }

        /// <summary>
        /// Deletes within the main engine's survey; inDoNotDecExe true leaves the assignment
        /// execution count as it is.
        /// </summary>
        public bool DeleteSubjectOfCurrentSurvey(Subject inSubject, bool inDoNotDecExe, out bool outIsUploading)
        {
            return DoDeleteSubject(inSubject, mObneVan.Survey.ID, inDoNotDecExe, out outIsUploading);
        }

        /// <summary>
        /// Marks the subject deleted, removes its buckets, then purges it. It then deletes its
        /// child subjects recursively, lowers the cached count, and clears media, assignment counts
        /// and tasks. The main engine's subjects are reloaded when it shows this survey. A null
        /// subject or a failed mark gives false with outIsUploading true. A failed purge gives
        /// false with outIsUploading false, after the buckets were already removed.
        /// </summary>
        private bool DoDeleteSubject(Subject inSubject, Guid inSurveyID, bool inDoNotDecExe, out bool outIsUploading)
        {
            bool retVal = false;
            outIsUploading = false;

            if ((inSubject != null) && ResultsDAL.DAL.SetSubjectDeleted(inSubject.ID))
            {
                // Buckets are dropped as soon as the subject is marked deleted, before the purge.
                BucketMgr.Manager.DeleteSubjectsBuckets(new int[] { inSubject.ID }, false);
                Logger.AddTrace("Deleting subject - {1} - survey ({0})", inSurveyID, inSubject.ID);
                if (ResultsDAL.DAL.DeleteDeletedSubject())
                {
                    // The children are still fetched by the parent's ID after the purge.
                    Subjects subjects = ResultsDAL.DAL.GetChildSubjectsHeaders(inSubject.ID, false);
                    if ((subjects != null) && (subjects.Count > 0))
                    {
                        foreach (Subject item in subjects)
                        {
                            // Children always pass true, so only the top subject lowers the
                            // assignment execution count. Each recursive call overwrites
                            // outIsUploading, so it ends as the last child's value.
                            DoDeleteSubject(item, item.mSurveyID, true, out outIsUploading);
                        }
                    }
                    DecResultCount(inSurveyID);
                    MuMeHolder.MultiMedia.RemoveSubjectIDs(new int[] { inSubject.ID });

                    if (!inDoNotDecExe)
                    {
                        AssigningMgr.Manager.DecreaseExecutings(inSubject);
                    }
                    TaskMgr.Manager.SubjectsDeleted(new int[] { inSubject.ID });

                    // Only the main engine is refreshed, and only when it shows the same survey;
                    // other engines keep their own subject lists.
                    if ((mObneVan != null) && (mObneVan.Survey != null) && (mObneVan.Survey.ID == inSurveyID))
                    {
                        mObneVan.ReloadSubjects();
                    }

                    retVal = true;
                }
            }
            else
                outIsUploading = true;

            return retVal;
        }

        /// <summary>
        /// Looks up the subject for the current surveyor and returns false if it is not found;
        /// otherwise it locks the subject for editing.
        /// </summary>
        public bool LockSubjectOfCurrentSurveyForEdit(Guid inSurveyID, int inSubjectID)
        {
            bool retVal = false;
            Subject item = ResultsDAL.DAL.GetSubject(inSurveyID, mSurveyor.ID, inSubjectID, false);
           
            if (item != null)
            {
                retVal = LockSubjectOfCurrentSurveyForEdit(item);  
            }
            return retVal;
        }

        /// <summary>
        /// Marks the subject excluded in the DAL and only then makes it and its task current in the
        /// main engine. The task may be null. inSubject must not be null, because its ID is read
        /// first.
        /// </summary>
        public bool LockSubjectOfCurrentSurveyForEdit(Subject inSubject)
        {
            bool retVal = false;
            Logic.Task task = null;
            if (ResultsDAL.DAL.SetSubjectExcluded(inSubject.ID, true))
            {
                task = GetSubjectTask(inSubject);
                mObneVan.CurrTask = task;
                mObneVan.CurrentSubject = inSubject;

                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the subject's task only when TaskID is positive and the filter matches exactly
        /// one task. Otherwise, or on an exception (which is logged), it returns null.
        /// </summary>
        private static Logic.Task GetSubjectTask(Subject inSubject)
        {
            Logic.Task retVal = null;
            try
            {
                if ((inSubject != null) && (inSubject.TaskID > 0))
                {
                    ResultsDAL.TaskFilter filter = new ResultsDAL.TaskFilter();
                    filter.TaskIDs = new int[] { inSubject.TaskID };
                    
                    Logic.Tasks tasks = TaskMgr.Manager.GetTasks(filter);
                    if ((tasks != null) && (tasks.Count == 1))
                    {
                        retVal = tasks[0];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("UILogic::GetSubjectTask", ex);
            }
            return retVal;
        }

        public bool SurveyAvailable(Guid inSurveyID)
        {
            return true;
        }


        /// <summary>
        /// An inEditSubjectID of -1 means no subject is loaded, so the child form starts with null.
        /// </summary>
        public bool StartChildQuestionForm(Guid inSurveyID, int inEditSubjectID, System.Windows.Forms.Form inForm, bool inEdit, bool inUserPersistant, ObneVan inSurvey, out bool outCanceled, out bool outSubjectListReloaded, out Subject outSubject)
        {
            Subject subject = null;
            if (inEditSubjectID != -1)
            {
                subject = ResultsDAL.DAL.GetSubject(inSurveyID, Guid.Empty, inEditSubjectID, false);
            }
            return StartChildQuestionForm(inSurveyID, subject, inForm, inEdit, inUserPersistant, inSurvey, out outCanceled, out outSubjectListReloaded, out outSubject);
        }

        public bool StartChildQuestionForm(Guid inSurveyID, Subject inEditSubject, System.Windows.Forms.Form inForm, bool inEdit, bool inUserPersistant, ObneVan inSurvey, out bool outCanceled, out bool outSubjectListReloaded, out Subject outSubject)
        {
            bool retVal = true;
            bool reRun;
            int rerunId;
            retVal = DoStartChildQuestionForm(inSurveyID, inEditSubject, inForm, inEdit, inUserPersistant, inSurvey, out outCanceled, out outSubjectListReloaded, out outSubject, out reRun, out rerunId);
            while (reRun)
            {
                bool omit1, omit2;
                Subject omit3;
                Subject editSubject = null;
                if (rerunId != -1)
                {
                    editSubject = ResultsDAL.DAL.GetSubject(inSurveyID, Guid.Empty, rerunId, false);
                }
                DoStartChildQuestionForm(inSurveyID, editSubject, inForm, rerunId != -1, inUserPersistant, inSurvey, out omit1, out omit2, out omit3, out reRun, out rerunId);
            }

            return retVal;
        }


        /// <summary>
        /// Builds a new ObneVan for a child of the parent engine's current subject, using the
        /// selected survey's data. It picks the language, prepares a QuestionFormV2, and passes the
        /// form to StartChildSurvey subscribers. SelectedSurvey must be set, because its SurveyData
        /// is read.
        /// </summary>
        private bool DoStartChildQuestionForm(Guid inSurveyID, Subject inEditSubject, System.Windows.Forms.Form inForm, bool inEdit, bool inUserPersistant, ObneVan inSurvey, out bool outCanceled, out bool outSubjectListReloaded, out Subject outSubject, out bool outReRun, out int outSubjectID)
        {
            bool retVal = true;
            bool canceled = false;
            outSubjectID = -1;
            outReRun = false;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // An unsaved parent (ID -1) is saved first so it gets an ID; the child engine and
            // ParentSubjectID below both need that ID.
            if (inSurvey.CurrentSubject.ID == -1)
            {
                SaveSurveyAndKeepOnRunning(inSurvey, false, false);
            }

            outSubjectListReloaded = false;


            ObneVan obneVan = new ObneVan();
            obneVan.SetParentEngine(inSurvey);

            FSStoreSurvey store = this.SelectedSurvey;
            obneVan.InitSurvey(store.SurveyData, mSurveyor, null, 0, inSurvey.CurrentSubject.ID);
            bool setLanguage = false;
            if (inSurvey != null)
            {
                // The parent's language is used when the child survey knows its net code;
                // otherwise the survey's start language applies when one is set (not -1).
                setLanguage = obneVan.SetLanguageByNetCode(inSurvey.GetCurrentLanguageNetCode());
            }
            if (!setLanguage && (obneVan.Survey.StartWithLangID != -1))
            {
                obneVan.Survey.SetCurrentLanguageByID(obneVan.Survey.StartWithLangID);
            }

            if (inEdit && inEditSubject != null)
                obneVan.CurrentSubject = inEditSubject;

            QuestionFormV2 QuestionForm = new QuestionFormV2();
            QuestionForm.InitQForm(obneVan);
            // The second argument is !inEdit, so a new subject is started unless an existing one
            // is being edited.
            QuestionForm.Reset(obneVan, !inEdit, false, null, null);

            int curSubjectId = obneVan.CurrentSubject.ID; 

            Subject curSubject = obneVan.CurrentSubject;
            curSubject.ParentSubjectID = inSurvey.CurrentSubject.ID;

            outSubject = obneVan.CurrentSubject;

            Logger.AddTrace("Starting survey - {0}({1}) subjectid - {2}", obneVan.Survey.mName, obneVan.Survey.ID, curSubjectId);

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                if (mOnStartChildSurvey != null)
                {
                    mOnStartChildSurvey(QuestionForm);
                    canceled = false;
                }

            }
            catch (Exception ex)
            {
                Logger.AddExceptionTraceHard("Exception in survey execution", ex);

                // If a handler throws, the child's answers recorded so far are saved before the
                // exception is rethrown.
                obneVan.RecordCurrentSubjectAnswers(true, false, true, false);

                throw;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            outCanceled = canceled;
            return retVal;
        }

        /// <summary>
        /// Editing needs the subject completed and the survey allowing edits. A filtered subject
        /// (FilteredOut not -1) also needs DoNotModifyFiltered off. For example, a completed
        /// subject with FilteredOut 3 on a survey with DoNotModifyFiltered set gives false.
        /// </summary>
        internal bool CanModifySurvey(Subject inSubject, Survey inSurvey)
        {
            return ((inSubject.Completed) && (!inSurvey.DontAllowEdit) && ((inSubject.FilteredOut == -1 || !inSurvey.DoNotModifyFiltered)));
        }

        /// <summary>
        /// Early completion needs an incomplete subject and a survey that allows it. It is refused
        /// only for a returned subject that is being opened for the first time since it was
        /// returned.
        /// </summary>
        internal bool CanCompleteSurvey(Subject inSubject, Survey inSurvey)
        {
            return ((!inSubject.Completed) && (!inSurvey.DontAllowEarlyCompletion) && ((!inSubject.IsReturned) || !inSubject.FirstTimeOpenedAfterReturned));
        }

        /// <summary>
        /// Records the current answers. It saves multimedia only when asked and the survey accepts
        /// it. Buckets are updated only for user-initiated saves.
        /// </summary>
        internal static void SaveSurveyAndKeepOnRunning(ObneVan inSurvey, bool inWithMultiMedia, bool inUserInitiated)
        {
            inSurvey.RecordCurrentSubjectAnswers(true, false, false, inUserInitiated);
            if (inWithMultiMedia && inSurvey.Survey.AcceptMultimedia)
            {
                MuMeHolder.MultiMedia.SaveCollection(inSurvey.CurrentSubject.ID, inSurvey.Survey.ID, true);
            }

            if (inUserInitiated)
            {
                try
                {
                    int id = inSurvey.CurrentSubject.ID;
                    bool omit = inSurvey.CurrentSubject.WasFilteredOut;
                    if (!omit)
                    {
                        BucketMgr.Manager.UpdateBucketsForSubject(inSurvey.CalcSubjectBuckets(id), id);
                    }
                    else
                    {
                        // A filtered-out subject gets an empty bucket list, so it counts in no
                        // quota.
                        BucketMgr.Manager.UpdateBucketsForSubject(new BucketSubject[0], id);
                    }
                }
                catch (Exception ex)
                {
                    // Bucket errors are logged and not thrown, so a save still counts as done when
                    // the quota update fails.
                    Logger.AddExceptionTraceHard("while updating buckets", ex);
                }
            }
        }

        internal int GetCurrentSurveyQuestionDisplayIdx()
        {
            return mObneVan.GetCurrentSurveyQuestionDisplayIdx();
        }

        internal int GetCurrentSurveyQuestionID()
        {
            return mObneVan.GetCurrentSurveyQuestionID();
        }

        internal int GetCurrentSurveyIterationIdx()
        {
            return mObneVan.GetCurrentSurveyIterationID();
        }

        internal int GetCurrentSurveyDefaultAttachmentFlags()
        {
            return mObneVan.GetDefaultAttachmentFlags();
        }

        /// <summary>
        /// Gets a unique name from GetTempFileName and deletes that temp file. It applies the
        /// trimmed extension if one is given and returns the same file name under the attachment
        /// folder, creating the folder when needed. For example, "tmpA1.tmp" with " jpg " becomes
        /// "tmpA1.jpg"; a null or blank extension keeps ".tmp". No file is created at the returned
        /// path.
        /// </summary>
        public static string GetSubjectAttachFileName(string inExt)
        {
            string retVal;

            string tryTmpFile = System.IO.Path.GetTempFileName();
            System.IO.File.Delete(tryTmpFile);
            if (inExt != null && inExt.Trim() != string.Empty)
            {
                tryTmpFile = System.IO.Path.ChangeExtension(tryTmpFile, inExt.Trim());
                if (System.IO.File.Exists(tryTmpFile))
                {
                    System.IO.File.Delete(tryTmpFile);
                }
            }
            retVal = System.IO.Path.Combine(GenInfo.SubjectAttachmentPath, System.IO.Path.GetFileName(tryTmpFile));

            if (!Directory.Exists(GenInfo.SubjectAttachmentPath))
            {
                Directory.CreateDirectory(GenInfo.SubjectAttachmentPath);
            }
            return retVal;
        }

        #region Device Disconect
        /// <summary>
        /// Returns true with a text table of stored result counts per survey and surveyor, or a
        /// no-results line when there are none. On a DAL failure it returns false with the DAL's
        /// message, and on an exception false with the exception text.
        /// </summary>
        internal static bool GetDeviceStatus(out string outRetVal)
        {
            bool retVal = false;
            outRetVal = string.Empty;
            try
            {
                ResultsDAL.DeviceSubjectInfo[] info;
                string msg;
                if (ResultsDAL.DAL.GetDeviceSubjectsInfo(out info, out msg))
                {
                    SurveyToGo.Storing.FileSystem.FSStoreFolder store = new SurveyToGo.Storing.FileSystem.FSStoreFolder(GenInfo.FilesDirName, GenInfo.FilesPath, false);
                    // Builds the folder index first when it is missing, so GetSurveyByID can find
                    // survey names.
                    if (!store.ExistIndexFile())
                    {
                        store.GenerateIndexFile();
                    }
                    if (info.Length > 0)
                    {
                        ISurveyStoreSurvey survey;
                        string surveyTitle;
                        string surveyorTitle;
                        StringBuilder sb = new StringBuilder();
                        sb.Append("Survey | Surveyor | Count\r\n");
                        foreach (ResultsDAL.DeviceSubjectInfo item in info)
                        {
                            survey = store.GetSurveyByID(item.SurveyID);
                            if (survey == null)
                            {
                                surveyTitle = string.Empty + "UNKNOWN " + item.SurveyID.ToString();
                            }
                            else
                            {
                                surveyTitle = survey.Name;
                            }
                            // The surveyor column falls back from name to UserID to "UNKNOWN" plus
                            // the surveyor ID.
                            if (!string.IsNullOrEmpty(item.SurveyorName))
                            {
                                surveyorTitle = item.SurveyorName;
                            }
                            else if (!string.IsNullOrEmpty(item.UserID))
                            {
                                surveyorTitle = item.UserID;
                            }
                            else
                            {
                                surveyorTitle = string.Empty + "UNKNOWN " + item.SurveyorID;
                            }
                    
                            sb.Append(string.Format("{0} | {1} | {2}\r\n", surveyTitle, surveyorTitle, item.SubjectCount));

                        }
                        outRetVal = sb.ToString();
                    }
                    else
                    {
                        outRetVal = "No Results Stored on device";
                    }
                    retVal = true;
                }
                else
                {
                    outRetVal = msg;
                }
            }
            catch (Exception ex)
            {
                outRetVal = ex.ToString();
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// Loads the survey into the main engine with no persisted subject. InvalidProgramException
        /// shows the localized wrong-version message; any other exception shows its full text. Both
        /// return false.
        /// </summary>
        private bool LoadSurvey(SurveyToGo.Logic.Survey inSurvey)
        {
            bool retVal = true;
            mPersistentSubject = null;
            int mInitOption = 0;

            try
            {
                retVal = mObneVan.InitSurvey(inSurvey, mSurveyor, mPersistentSubject, mInitOption);
            }
            catch (InvalidProgramException)
            {
                Cursor.Current = Cursors.Default;

                string msg = SurveyToGo.Resources.ResMgr.GetString(UILogic.eResStringsSelectSurvey.msg_err_SelectSurveyForm_WrongVersion);
                MsgBox.Show(null, msg, ResMgr.AppTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                retVal = false;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;

                string msg = ex.ToString();
                MsgBox.Show(null, msg, ResMgr.AppTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The device's survey folder (GenInfo.FilesPath\Files, as GetDeviceStatus reads it).
        /// </summary>
        public FSStoreFolder GetStoreFolder()
        {
            // CreateDirectory does nothing when the folder exists, so this is safe to repeat on
            // every call.
            Directory.CreateDirectory(Path.Combine(GenInfo.FilesPath, GenInfo.FilesDirName));
            FSStoreFolder retVal = new FSStoreFolder(GenInfo.FilesDirName, GenInfo.FilesPath, false);
            if (!retVal.ExistIndexFile())
            {
                retVal.GenerateIndexFile();
            }
            return retVal;
        }

        public void ReloadSurveys()
        {
            ClearSurveyNamesCache();
        }

        public void ClearSurveyNamesCache()
        {
            mSurveysNames.Clear();
        }

        /// <summary>
        /// Each read builds a new FSStoreFolder, so the list reflects the folder's current state.
        /// </summary>
        public Storing.ISurveyStoreSurvey[] StoreSurveys
        {
            get
            {
                return GetStoreFolder().Surveys;
            }
        }

        /// <summary>
        /// Uses the loaded surveyor's ID when it is set. Otherwise it asks the DAL by organisation
        /// and user, and returns Guid.Empty if that gives nothing.
        /// </summary>
        public Guid GetSurveyorID()
        {
            Guid id = new Guid();
            if ((mSurveyor != null) && (mSurveyor.ID != Guid.Empty))
                id = mSurveyor.ID;
            else
            {
                Guid? omit = ResultsDAL.DAL.GetSurveyorID(WebServices.Clients.OrgID, WebServices.Clients.UserID);
                if (omit.HasValue)
                    id = omit.Value;
            }
            return id;
        }

        /// <summary>
        /// Fetches bucket data without the flag GetServerSurveyQutoaInfo sets and hands it to
        /// BucketMgr. It returns false on a null data set or on an exception, which is logged.
        /// </summary>
        public static bool ReloadSurveyQuotasFromServer(Guid inSurveyID, bool inCheckConnection)
        {
            bool retVal = false;
            try
            {
                DataSet ds = Clients.Service.GetBucketData(inSurveyID, false);
                if (ds != null)
                {
                    BucketMgr.Manager.UpdateBucketsFromServerDS(ds, inSurveyID);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                Logger.AddExceptionTrace("ObneVan::ReloadSurveyQuotas", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Converts the rows of the server's first table into SurveyQuotaInfo. A null data set or
        /// one with no tables gives null, and an empty table gives an empty array. Any error, such
        /// as a count column that is not an int, is logged and also gives null, even if some rows
        /// were already read.
        /// </summary>
        public static SurveyQuotaInfo[] GetServerSurveyQutoaInfo(Guid inSurveyID)
        {
            SurveyQuotaInfo[] retVal = null;

            try
            {
                List<SurveyQuotaInfo> quotaInfo = new List<SurveyQuotaInfo>();
                DataSet ds = Clients.Service.GetBucketData(inSurveyID, true);
                if ((ds != null) && (ds.Tables.Count > 0))
                {
                    SurveyQuotaInfo info;
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        info = new SurveyQuotaInfo(row["BucketName"].ToString(), (int)row["CountCurr"], (int)row["CountTarget"], (int)row["BucketID"]);
                        quotaInfo.Add(info);
                    }
                    retVal = quotaInfo.ToArray();
                }
            }
            catch (Exception ex)
            {
                Logger.AddExceptionTrace("ObneVan::SurveyQuotaInfo", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Counts stored results in the bucket for the logged-in user from LoginMgr, leaving out
        /// inIgnoreSubjectID.
        /// </summary>
        public static int GetBucketCount(Guid inSurveyID, int inBucketId, int inIgnoreSubjectID)
        {
            return BucketMgr.Manager.GetBucketCount(inBucketId, inSurveyID, LoginMgr.UserID, inIgnoreSubjectID);
        }

        /// <summary>
        /// Loads every survey's count for the current surveyor on first use, then answers from the
        /// cache; a survey with no entry counts as 0. mSurveyor must be set.
        /// </summary>
        public int GetSurveyResultCount(Guid inSurveyID)
        {
            int retVal = -1;
            lock (typeof(Dictionary<Guid, int>))
            {
                if (mResultCount == null)
                {
                    ResultsDAL.DAL.ReadMainSurveyResultCount(mSurveyor.ID, out mResultCount);
                }
                if (mResultCount.ContainsKey(inSurveyID))
                {
                    retVal = mResultCount[inSurveyID];
                }
                else
                    retVal = 0;
            }

            return retVal;
        }

        /// <summary>
        /// Maps the instance to its survey ID and then reads the names cache, so it returns null
        /// when the name is not cached.
        /// </summary>
        public string GetSurveyName(decimal inInstanceID)
        {
            return GetSurveyName(AssigningMgr.Manager.GetSurveyIdByInstanceId(inInstanceID));
        }

        public string GetSurveyName(Guid inSurveyID)
        {
            string retVal = null;
            if (mSurveysNames.ContainsKey(inSurveyID))
            {
                retVal = mSurveysNames[inSurveyID];
            }
            return retVal;
        }

        public Guid GetSurveyIDByInstanceID(decimal inInstanceID)
        {
            return AssigningMgr.Manager.GetSurveyIdByInstanceId(inInstanceID);
        }

        public static decimal GetInstanceIdBySurveyId(Guid inSurveyID)
        {
            return AssigningMgr.Manager.GetInstanceIdBySurveyId(inSurveyID);
        }

        /// <summary>
        /// Does nothing while the cache is unloaded; the next GetSurveyResultCount reads the true
        /// count from the DAL, so no increment is lost. A survey not yet cached starts at 1.
        /// </summary>
        public void IncResultCount(Guid inSurveyID)
        {
            lock (typeof(Dictionary<Guid, int>))
            {
                if (mResultCount != null)
                {
                    if (mResultCount.ContainsKey(inSurveyID))
                    {
                        mResultCount[inSurveyID] = mResultCount[inSurveyID] + 1;
                    }
                    else
                    {
                        mResultCount.Add(inSurveyID, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Lowers only a survey already cached.
        /// </summary>
        public void DecResultCount(Guid inSurveyID)
        {
            lock (typeof(Dictionary<Guid, int>))
            {
                if (mResultCount != null)
                {
                    if (mResultCount.ContainsKey(inSurveyID))
                    {
                        mResultCount[inSurveyID] = mResultCount[inSurveyID] - 1;
                    }
                }
            }
        }

        private void ZeroResultCount(Guid inSurveyID)
        {
            lock (typeof(Dictionary<Guid, int>))
            {
                if (mResultCount != null && mResultCount.ContainsKey(inSurveyID))
                {
                    mResultCount[inSurveyID] = 0;
                }
            }
        }

        /// <summary>
        /// Forces the next GetSurveyResultCount to read the counts from the DAL again.
        /// </summary>
        public void ClearResultCount()
        {
            lock (typeof(Dictionary<Guid, int>))
            {
                mResultCount = null;
            }
        }

        /// <summary>
        /// Pairs archived result counts with surveys found in the store folder. Archived surveys no
        /// longer in the folder are left out. Any error returns what was collected so far, sorted
        /// by SurveyResults' own ordering.
        /// </summary>
        public SurveyResults[] GetArchivedResults()
        {
            List<SurveyResults> res = new List<SurveyResults>();

            try
            {
                Dictionary<Guid, int> resultCount;
                if (ResultsDAL.DAL.ReadArchiveSurveyResultCount(out resultCount) && (resultCount != null) && resultCount.Count > 0)
                {
                    SurveyResults surRes;
                    FSStoreSurvey ss;
                    foreach (ISurveyStoreSurvey survey in Instance.StoreSurveys)
                    {
                        // Every store survey is cast to FSStoreSurvey; a failed cast lands in the
                        // catch below.
                        ss = (FSStoreSurvey)survey;
                        if (resultCount.ContainsKey(ss.ID))
                        {
                            surRes = new SurveyResults();
                            surRes.ResultCount = resultCount[ss.ID];
                            surRes.SurveyName = ss.Name;
                            res.Add(surRes);
                        }
                    }
                }
            }
            catch
            {
            }
            res.Sort();
            return res.ToArray();
        }

        /// <summary>
        /// Returns a localized header followed by one "name: count" line per archived survey, or
        /// the localized empty-archive text.
        /// </summary>
        public string GetArchiveContentsString()
        {
            string retVal = string.Empty;
            SurveyResults[] res = GetArchivedResults();
            if (res != null && res.Length > 0)
            {
                StringBuilder sb = new StringBuilder(SurveyToGo.Resources.ResMgr.GetString(eUILogicString.uilogic_archive_ContentsFmt));
                foreach (SurveyResults result in res)
                {
                    sb.Append(string.Format("{0}: {1}\n", result.SurveyName, result.ResultCount));
                }
                retVal = sb.ToString();
            }
            else
            {
                retVal = SurveyToGo.Resources.ResMgr.GetString(eUILogicString.uilogic_archive_empty);
            }
            return retVal;
        }

        /// <summary>
        /// Stopped, not disposed, by DisableSyncTimer and DisableMiscTimer.
        /// </summary>
        protected System.Threading.Timer mTimerSync = null;
        protected System.Threading.Timer mTimerMiscData = null;

        public void ShowSyncWaitMsg()
        {
            MsgBox.Show(null,
                SurveyToGo.Resources.ResMgr.GetString(eResStringsMainForm.msg_err_MainForm_Synchronizing),
                ResMgr.AppTitle);
        }

        protected void DisableMiscTimer()
        {
            if (mTimerMiscData != null)
            {
                // Change(-1, -1) stops both the due time and the period; a later Change can start
                // the timer again.
                mTimerMiscData.Change(-1, -1);
            }
        }

        protected void DisableSyncTimer()
        {
            if (mTimerSync != null)
            {
                mTimerSync.Change(-1, -1);
            }
        }

        protected bool mUserDontWantNewVersion = false;

        static public bool sLoggedIn = false;
        static public bool IsLoggedin
        {
            get { return sLoggedIn; }
            set { sLoggedIn = value; }
        }

        /// <summary>
        /// For each listed UI part, the survey's own text wins when it is not empty; otherwise the
        /// localized resource default is used. inObneVan.Survey must be set.
        /// </summary>
        public static string GetSurveyText(ObneVan inObneVan, eUIPartsSubType inText)
        {
            string retVal = string.Empty;
            switch(inText)
            {
                case eUIPartsSubType.QuestionCounterResetText:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionCounterResetTextT))
                    {
                        retVal = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionCounterResetText);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionCounterResetTextT;
                    }
                    break;
                case eUIPartsSubType.QuestionNumericResetText:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionNumericResetTextT))
                    {
                        retVal = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionNumericResetText);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionNumericResetTextT;
                    }
                    break;
                case eUIPartsSubType.QuestionStopperResetText:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionStopperResetTextT))
                    {
                        retVal = ResMgr.GetString(PocketQuestion.eQuestionStrings.QuestionStopperResetText);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionStopperResetTextT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormSurveyCanceled:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormSurveyCanceledT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.msg_QuestionForm_SurveyCanceled);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormSurveyCanceledT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormSurveyFiltered:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormSurveyFilteredT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.msg_QuestionForm_SurveyFiltered);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormSurveyFilteredT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormCanotExit:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormCanotExitT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.QuestionCanotExit);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormCanotExitT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormSureToCancelNoSave:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormSureToCancelNoSaveT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.ques_QuestionForm_SureToCancelNoSave);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormSureToCancelNoSaveT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormSureToCancel:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormSureToCancelT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.ques_QuestionForm_SureToCancel);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormSureToCancelT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormSaved:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormSavedT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.msg_QuestionForm_Saved);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormSavedT;
                    }
                    break;
                case eUIPartsSubType.PromptOnSubmitText:
                    if (string.IsNullOrEmpty(inObneVan.Survey.PromptOnSubmitTextT))
                    {
                        retVal = ResMgr.GetString(eUILogicString.PromptOnSubmitText);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.PromptOnSubmitTextT;
                    }
                    break;
                case eUIPartsSubType.PromptOnCancelText:
                    if (string.IsNullOrEmpty(inObneVan.Survey.PromptOnCancelTextT))
                    {
                        retVal = ResMgr.GetString(eUILogicString.PromptOnCancelText);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.PromptOnCancelTextT;
                    }
                    break;
                case eUIPartsSubType.PromptOnFilterText:
                    if (string.IsNullOrEmpty(inObneVan.Survey.PromptOnFilterTextT))
                    {
                        retVal = ResMgr.GetString(eUILogicString.PromptOnFilterText);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.PromptOnFilterTextT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormAddChild:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormAddChildSurveyT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.QuestionFormAddChild);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormAddChildSurveyT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormEditChild:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormEditChildSurveyT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.QuestionFormEditChild);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormEditChildSurveyT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormFastSwitch:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormDoFastSwitchT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.QuestionFormFastSwitch);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormDoFastSwitchT;
                    }
                    break;
                case eUIPartsSubType.QuestionFormFastSwitchAddNew:
                    if (string.IsNullOrEmpty(inObneVan.Survey.QuestionFormFastSwitchAddNewT))
                    {
                        retVal = ResMgr.GetString(eResStringsQuestionForm.QuestionFormFastSwitchAddNew);
                    }
                    else
                    {
                        retVal = inObneVan.Survey.QuestionFormFastSwitchAddNewT;
                    }
                    break;
                // Parts not listed above use the survey's generic UI text, falling back to the
                // resource keyed by the part itself.
                default:
                    retVal = GetSurveyTextWithDefault(inObneVan.Survey, inText);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Any exception from either lookup is swallowed, leaving an empty string.
        /// </summary>
        private static string GetSurveyTextWithDefault(Survey inSurvey, eUIPartsSubType inPart)
        {
            string retVal = string.Empty;
            try
            {
                retVal = inSurvey.GetSurveyUIText(inPart);
                if (string.IsNullOrEmpty(retVal))
                {
                    retVal = ResMgr.GetString(inPart);
                }
            }
            catch
            {
            }
            return retVal;
        }

        /// <summary>
        /// Reloads the subject, fills the embedded HTML templates and renders the observation with
        /// scores shown. It wraps the result with a title. On any error it returns an empty string.
        /// </summary>
        internal static string GetResultHTML(Survey inSurvey, Subject inSubject, out string outTitle)
        {
            string retVal = string.Empty;
            string format = string.Empty;
            string footer = string.Empty;
            string observationHeader = string.Empty;
            string answerFormats = string.Empty;
            string mainChaptersTable = string.Empty;
            string qaTable = string.Empty;
            string dir = inSurvey.IsRTL ? "rtl" : "ltr";
            string num = string.Empty;
            string wrapper = string.Empty;
            string observation = string.Empty;
            outTitle = string.Empty;

            try
            {
                Subject subject = ResultsDAL.DAL.GetSubject(inSurvey.ID, Guid.Empty, inSubject.ID, false);

                Assembly a = Assembly.GetExecutingAssembly();
                wrapper = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.HTMLWrapper.htm");
                format = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.InnerObservationView.txt");
                footer = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.ScoreTable.txt");
                qaTable = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.QAChaptersTable.txt");
                mainChaptersTable = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.MainChaptersTable.txt");
                answerFormats = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.AnswerRows.txt");
                observationHeader = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.ObservationHeaderTable.txt");

                SurveyToGo.Logic.SurveyOutput.ObservationFormat output = new SurveyOutput.ObservationFormat();
                // The answer-rows resource holds comma-separated formats; the first three are the
                // chapter, topic and question formats, so it needs at least three parts.
                string[] answerAr = answerFormats.Split(',');
                output.QuestionTable = new SurveyOutput.QuestionTableFormat();
                output.QuestionTable.ChapterFormat = answerAr[0];
                output.QuestionTable.TopicFormat = answerAr[1];
                output.QuestionTable.QuestionFormat = answerAr[2];
                // Fills in the text direction and puts "{0}" back as a placeholder for the later
                // fill. For example, "<table dir='{0}'>{1}</table>" becomes "<table
                // dir='rtl'>{0}</table>".
                output.MainAnswerTable = string.Format(mainChaptersTable, dir, "{0}");
                output.QAAnswerTable = string.Format(qaTable, dir, "{0}");
                output.ScoresTable = new SurveyOutput.ScoresTableFormat();
                output.ScoresTable.HeaderColumn = "<td>{0}</td>";
                output.ScoresTable.LastBodyRowStart = "<tr style='font-weight:bold'>";
                output.ScoresTable.LastBodyRowEnd = "</tr>";
                output.ScoresTable.BodyRowStart = "<tr>";
                output.ScoresTable.BodyRowEnd = "</tr>";
                output.ScoresTable.LastBodyColumnStart = "<td style='font-weight:bold'>";
                output.ScoresTable.LastBodyColumnEnd = "</td>";
                output.ScoresTable.BodyColumnStart = "<td>";
                output.ScoresTable.BodyColumnEnd = "</td>";
                output.ScoresTable.CellFormat = "{0:F2}";
                output.ScoreTable = footer;
                output.ObservationHeaderTable = observationHeader;
                output.Observation = format;
                output.Footer = num;
                output.StringEncoder = new SurveyOutput.EncodeString(UIHelper.MyMakeHTML);
                SurveyOutput.ResultOutputParams param = new SurveyOutput.ResultOutputParams();
                param.UseHebrew = false;
                param.ShowScores = true;
                param.ShowQASection = false;
                param.ShowDoNotReview = true;
                param.ShowDoNotShowSurveyor = false;
                param.OnlyRenderQuestionWithAnswers = false;
                param.TextType = SurveyToGo.Logic.eTextType.Text;
                observation = SurveyOutput.GetResultText(subject.IDForClient, inSurvey, subject, output, param, Instance.Surveyor.mName);

                // Sets outTitle as well, so a later failure can leave outTitle filled while the
                // method returns an empty string.
                string title = outTitle = string.Format("Observation {0} - Survey {1}", subject.IDForClientText, inSurvey.mName);
                retVal = string.Format(wrapper, title, observation);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Renders the survey's structure, without any subject, through the same template approach
        /// as GetResultHTML. On any error it returns an empty string.
        /// </summary>
        internal static string GetSurveyHTML(Survey inSurvey, out string outTitle)
        {
            string retVal = string.Empty;
            string format = string.Empty;
            string num = string.Empty;
            string wrapper = string.Empty;
            string mainChaptersTable = string.Empty;
            string dir = inSurvey.IsRTL ? "rtl" : "ltr";
            string qaTable = string.Empty;
            string footer = string.Empty;
            string surveyView = string.Empty;
            outTitle = string.Empty;

            try
            {
                Assembly a = Assembly.GetExecutingAssembly();
                wrapper = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.HTMLWrapper.htm");
                format = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.InnerSurveyView.txt");
                qaTable = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.QAChaptersTable.txt");
                mainChaptersTable = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.MainChaptersTableWithInstruct.txt");
                footer = GetResourceString(a, "SurveyToGo.Pocket.ClientCommon.Resources.AnswerRowsWithInstruct.txt");
                SurveyOutput.SurveyFormat output = new SurveyOutput.SurveyFormat();
                // This resource needs five comma-separated parts: chapter, topic, question,
                // question with instructions, and the answer delimiter.
                string[] answerAr = footer.Split(',');
                output.QuestionTable = new SurveyOutput.QuestionTableFormat();
                output.QuestionTable.ChapterFormat = answerAr[0];
                output.QuestionTable.TopicFormat = answerAr[1];
                output.QuestionTable.QuestionFormat = answerAr[2];
                output.QuestionTable.QuestionFormatWithInstructions = answerAr[3];
                output.QuestionTable.AnswerDelimiter = answerAr[4];
                output.MainAnswerTable = string.Format(mainChaptersTable, dir, "{0}");
                output.QAAnswerTable = string.Format(qaTable, dir, "{0}");
                output.Survey = format;
                output.Footer = num;
                output.StringEncoder = new SurveyOutput.EncodeString(UIHelper.MyMakeHTML);
                SurveyOutput.SurveyOutputParams param = new SurveyOutput.SurveyOutputParams();
                param.UseHebrew = false;
                param.ShowQASection = false;
                param.ShowDoNotReview = true;
                param.TextType = SurveyToGo.Logic.eTextType.Text;
                surveyView = SurveyOutput.GetSurveyText(inSurvey, output, param);

                string title = outTitle = string.Format("Survey {0}", inSurvey.mName);
                retVal = string.Format(wrapper, title, surveyView);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Reads an embedded resource whole. The name must match the manifest name exactly; for an
        /// unknown name GetManifestResourceStream returns null, the StreamReader constructor
        /// throws, and the calling HTML builder's catch turns that into an empty result.
        /// </summary>
        private static string GetResourceString(Assembly inAssembly, string inResourceName)
        {
            Stream s = inAssembly.GetManifestResourceStream(inResourceName);
            StreamReader rd = new StreamReader(s);
            return rd.ReadToEnd();
        }

        public static void DoCheckSID()
        {
        }

    }
}
