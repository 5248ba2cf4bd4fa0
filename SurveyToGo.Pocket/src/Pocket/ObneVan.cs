/*
 * Runs surveys in the PC emulator as an ExecuteEngine subclass. It creates a form-based question
 * object for each question, keeps the saved subjects of the current survey and surveyor, and
 * writes answers through ResultsDAL. Lookup lists and tables are read from SQL Server Compact
 * files that AttachmentMgr resolves. Every such query goes through GetDBByPath, and FillList
 * copies display/value pairs into a list. Prompts, navigation, stopping, dialogs and the top
 * banner are handed to the QuestionFormV2 held in mQuestionForm, so that form has to be assigned
 * before those calls. Nested classes give scripts timers and file monitors whose settings survive
 * resets through mInfo, a read-only view of CurrTask, and GPS objects that never report a valid
 * reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SurveyToGo.ExecuteEngines;
using SurveyToGo.Logic;
using SurveyToGo.Pocket;
using SurveyToGo.Pocket.ExtraTools;
using SurveyToGo.PCQuestionsGUI;
using QuestionFormV2 = SurveyToGo.QuestionsGUI.QuestionFormV2;
using QuestionCustom = SurveyToGo.QuestionsGUI.QuestionCustom;
using SurveyToGo.Storing.FileSystem;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.WebServices;
using SurveyToGo.ServerClientEnums;
using Timer = System.Windows.Forms.Timer;

namespace SurveyToGo.Pocket
{
    /// <summary>
    /// Execute engine for the PC emulator. It keeps the saved subjects of the current survey and
    /// surveyor, answers lookup-list queries against SQL Server Compact attachment files, and gives
    /// survey scripts timers, file monitors, prompts, attachments and task details. GPS is always
    /// reported as unavailable.
    /// </summary>
    public sealed class ObneVan : ExecuteEngine
    {
        /// <summary>
        /// The form that receives UI requests. ShouldCancel, Ask, Prompt, navigation and the file
        /// dialog use it without a null check, so it must be assigned through QuestionForm before
        /// they run. ResetSubject, the stop methods, UpdateTOC and most banner members skip the
        /// call when it is null.
        /// </summary>
        private QuestionFormV2 mQuestionForm;
        /// <summary>
        /// Created once in the constructor and returned by TopBanner. It reaches the form through
        /// this engine at every access, so it always acts on whichever form is currently assigned.
        /// </summary>
        private PPCTopBanner mTopBanner;
        /// <summary>
        /// Created once and returned by Task only while CurrTask is set. It reads CurrTask on every
        /// access instead of copying its values.
        /// </summary>
        private PPCTask mULTask;
        /// <summary>
        /// The task the current subject is collected for. Null means no task, and scripts then see
        /// a null Task.
        /// </summary>
        private Task mTask;

        /// <summary>
        /// Second source of the survey ID for UsableSurveyID, used only when mSurvey is null.
        /// </summary>
        private FSStoreSurvey mSurveyStore;
        /// <summary>
        /// Saved subjects of the current survey and surveyor. ReloadSubjects replaces the whole
        /// list, RecordCurrentSubjectAnswers appends new subjects, and the CurrentSubject setter
        /// and ReloadSubjects put the current subject's own instance into it.
        /// </summary>
        private Subjects mSubjects = new Subjects();
        private Surveyors mSurveyors = new Surveyors();


        /// <summary>
        /// Applied to SQL fragments such as columns, where, order, group and list expressions
        /// before they reach GetDBByPath. GetDBByPath does not call it itself, so callers that want
        /// the rewriting must do it first.
        /// </summary>
        private SQLFixer mFixer = new SQLFixer();
        /// <summary>
        /// Backing field for PCProps. These settings feed LockDownMode, LockResetMode and
        /// RunInLoop.
        /// </summary>
        private PCInstanceProp mProp;
        /// <summary>
        /// Backing field for ParentPCProps. It is filled on demand only when the engine runs a
        /// child survey.
        /// </summary>
        private PCInstanceProp mParentProp;

        /// <summary>
        /// Null until Timers is first read, or until InnerReset finds saved timer info. InnerFinish
        /// kills the timers and clears this field.
        /// </summary>
        TimersImpl mTimersImpl;
        /// <summary>
        /// Same lifecycle as mTimersImpl, built from the saved file monitor info.
        /// </summary>
        FileMonitorsImpl mFileMonitorsImpl;

        /// <summary>
        /// Plain get/set. Setting null hides the task from scripts: Task returns null and the
        /// PPCTask members fall back to empty or -1 values.
        /// </summary>
        public Task CurrTask
        {
            get { return mTask; }
            set { mTask = value; }
        }

        /// <summary>
        /// Location ID whose row is held in mLocationRow. Null means nothing is cached.
        /// GetLocationRow compares it with the subject's LocationID to decide whether to query the
        /// store again.
        /// </summary>
        int? mCachedLocationID = null;
        /// <summary>
        /// Cached result of GetSubjectRow. Once set, it is returned without a new query until
        /// InnerReset clears it.
        /// </summary>
        DataRow mSubjectRow=null;
        /// <summary>
        /// Row read for mCachedLocationID. It can be null even when the ID is cached, if the lookup
        /// found nothing.
        /// </summary>
        DataRow mLocationRow=null;

        /// <summary>
        /// Builds the banner and task wrappers before any survey is loaded, so TopBanner and Task
        /// always hand out the same two objects, and sets the inherited mEmu flag to true.
        /// </summary>
        public ObneVan() : base()
        {
            mTopBanner = new PPCTopBanner(this);
            mULTask = new PPCTask(this);
            mEmu = true;
        }

        /// <summary>
        /// Reads Survey, so it needs a loaded survey. PCProps is read through its property and is
        /// never null here.
        /// </summary>
        public bool LockDownMode
        {
            // Lock-down applies when the survey forbids cancelling, or when the PC properties hide
            // both the control box and the buttons.
            get { return Survey.DoNotAllowCancel || (PCProps.HideControlBox && PCProps.HideButtons); }
        }

        public bool LockResetMode
        {
            // A reset password is demanded only in lock-down mode, and only when NoPassForReset is
            // off.
            get { return (!PCProps.NoPassForReset && LockDownMode); }
        }

        protected override bool UseJavaScript
        {
            // JavaScript logic is used only when the survey lists the HTML/JavaScript client type
            // and also carries script source.
            get { return ((mSurvey.ClientTypes & eClientTypes.AllJSEnabled) != 0) && !string.IsNullOrEmpty(mSurvey.ULSource); }
        }

        protected override UserLogic.Interfaces.IUserLogic CreateUserLogicFromJavaScript(string inXml)
        {
            return JSUserLogic.CreateUserLogic(Guid.Empty, 0, inXml);
        }

        /// <summary>
        /// True if either the survey or the PC properties request looping. Neither source can
        /// switch off the other.
        /// </summary>
        public bool RunInLoop
        {
            get { return Survey.RunInLoop || PCProps.RunInLoop; }
        }

        /// <summary>
        /// Setting null is allowed. The next read then creates fresh default properties instead of
        /// returning null.
        /// </summary>
        public PCInstanceProp PCProps
        {
            get
            {
                // Created on first read, so callers never get null here.
                if (mProp == null)
                {
                    mProp = new PCInstanceProp();
                }
                return mProp;
            }
            set { mProp = value; }
        }

        public PCInstanceProp ParentPCProps
        {
            get 
            {
                // Created on demand only for child surveys. For a top-level survey this stays null
                // unless something sets it.
                if (mParentProp == null && IsChild)
                {
                    mParentProp = new PCInstanceProp();
                }
                return mParentProp; 
            }
            set { mParentProp = value; }
        }


        /// <summary>
        /// Maps engine string IDs to UI text subtypes. The text itself comes from
        /// UILogic.GetSurveyText for this engine.
        /// </summary>
        protected override string GetEEString(eExecuteEngineStrings inString)
        {
            // Strings other than MissingAnswer and EEQuotaExceeded fall through with subtype 0.
            eUIPartsSubType tSubType = 0;
            switch (inString)
            {
                case eExecuteEngineStrings.MissingAnswer: tSubType = eUIPartsSubType.QuestionErrMissingAnswer; break;
                case eExecuteEngineStrings.EEQuotaExceeded: tSubType = eUIPartsSubType.EEQuotaExceeded; break;
            }
            return UILogic.GetSurveyText(this, tSubType);
        }

        /// <summary>
        /// This engine does not use HTML rendering. Its questions are the form-based classes built
        /// in DoCreateExecuteQuestion.
        /// </summary>
        protected override bool ShouldUseHTML()
        {
            return false;
        }

        /// <summary>
        /// Loads the buckets for the survey ID into the inherited Buckets property. It is called by
        /// InitSurvey before base.Init.
        /// </summary>
        private void LoadSurveyBuckets(Guid inSurveyID)
        {
            try
            {
                // A failure here is swallowed and Buckets keeps its previous value, so InitSurvey
                // still goes ahead.
                base.Buckets = BucketMgr.Manager.GetSurveyBuckets(inSurveyID);
            }
            catch(Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Quota handling for the given survey comes from the shared UILogic instance, not from
        /// this engine.
        /// </summary>
        public override IExternalQuotaMgr GetQuotaMgr(Guid inSurveyID)
        {
            return UILogic.Instance.GetQuotaMgr(inSurveyID);
        }

        /// <summary>
        /// Quota reload and bucket counting go through this, so they still get an ID when only the
        /// survey store is set.
        /// </summary>
        private Guid UsableSurveyID
        {
            get
            {
                // Prefers the loaded survey, then the survey store. Guid.Empty when neither is
                // set.
                Guid guid = Guid.Empty;
                if (mSurvey != null)
                {
                    guid = mSurvey.ID;
                }
                else if (mSurveyStore != null)
                {
                    guid = mSurveyStore.ID;
                }
                return guid;
            }
        }

        /// <summary>
        /// Asks UILogic to reload quotas for UsableSurveyID. When neither the survey nor the store
        /// is set, Guid.Empty is passed on as is.
        /// </summary>
        protected override bool ReloadSurveyQuotas()
        {
            return UILogic.ReloadSurveyQuotasFromServer(UsableSurveyID, false);
        }

        /// <summary>
        /// Counts results in the bucket for UsableSurveyID. inIgnoreSubjectID is passed through to
        /// UILogic.GetBucketCount unchanged.
        /// </summary>
        protected override int GetBucketCount(int inBucketId, int inIgnoreSubjectID)
        {
            return UILogic.GetBucketCount(UsableSurveyID, inBucketId, inIgnoreSubjectID);
        }

        /// <summary>
        /// Narrows the base question to PocketQuestion. Null passes through as null. The explicit
        /// cast throws if the base holds a question of another type.
        /// </summary>
        public PocketQuestion CurrQuestion
        {
            get 
            {
                ExecuteQuestion tQuestion = base.CurrQuestion;
                if(tQuestion == null)
                {
                    return null;
                }
                return ((PocketQuestion)(tQuestion));
            }
        }

        /// <summary>
        /// The same form is also returned by CreateUIMgr, and it receives banner, dialog, file and
        /// navigation calls.
        /// </summary>
        public QuestionFormV2 QuestionForm
        {
            get { return mQuestionForm; }
            set { mQuestionForm = value; }
        }

        /// <summary>
        /// Same null-preserving cast as CurrQuestion, applied to the last question on the current
        /// page.
        /// </summary>
        public PocketQuestion LastQuesInCurrPage
        {
            get 
            {
                ExecuteQuestion tQuestion = base.LastQuesInCurrPage;
                if (tQuestion == null)
                {
                    return null;
                }
                return ((PocketQuestion)(tQuestion));
            }
        }

        /// <summary>
        /// Same null-preserving cast, applied to the first question on the current page.
        /// </summary>
        public PocketQuestion FirstQuesInCurrPage
        {
            get
            {
                ExecuteQuestion tQuestion = base.FirstQuesInCurrPage;
                if (tQuestion == null)
                {
                    return null;
                }
                return ((PocketQuestion)(tQuestion));
            }
        }

        /// <summary>
        /// Same cast over base.GetQuestionByIdx. An index with no question gives null instead of
        /// throwing here.
        /// </summary>
        public PocketQuestion GetQuestionByIdx(int inIdx)
        {
            ExecuteQuestion tQuestion = base.GetQuestionByIdx(inIdx);
            if (tQuestion == null)
            {
                return null;
            }
            return ((PocketQuestion)(tQuestion));
        }

        /// <summary>
        /// Same cast over base.GetQuestionByID. An unknown ID gives null.
        /// </summary>
        public PocketQuestion GetQuestionByID(int inID)
        {
            ExecuteQuestion tQuestion = base.GetQuestionByID(inID);
            if (tQuestion == null)
            {
                return null;
            }
            return ((PocketQuestion)(tQuestion));
        }

        /// <summary>
        /// Counts the list as it is now. The count changes after ReloadSubjects or after
        /// RecordCurrentSubjectAnswers adds a new subject.
        /// </summary>
        public int SubjectsCount
        {
            get { return mSubjects.Count; }
        }

        /// <summary>
        /// Returns the live list held in mSubjects, so callers see later additions and
        /// replacements. Each ReloadSubjects call makes this return a different list object.
        /// </summary>
        public Subjects Subjects
        {
            get { return mSubjects; }
        }

        /// <summary>
        /// Declared with new, so only calls through an ObneVan reference run this reload logic.
        /// Code holding an ExecuteEngine reference reaches the base property directly.
        /// </summary>
        public new Subject CurrentSubject
        {
            get
            {
                return base.CurrentSubject; 
            }
            set
            {
                // A null assignment is ignored, so the current subject is never cleared through
                // this setter.
                if (value != null)
                {
                    // The subject is reloaded from the results store when it is a different
                    // subject or its answers are not loaded yet. The reloaded instance then
                    // replaces the matching entry in mSubjects, so the list and the current
                    // subject share one object.
                    if (mCurrSubject != value ||
                        !mCurrSubject.SubjectAnswersLoaded)
                    {
                        // We need to load it.
                        //
                        value = ResultsDAL.DAL.GetSubject(mSurvey.ID, mSurveyor.ID, value.ID, false);
                        // The reloaded subject replaces the first list entry with the same ID, and
                        // the loop stops there. If no entry matches, the list is left unchanged,
                        // but the reloaded subject still becomes current. The reload reads mSurvey
                        // and mSurveyor, so both must be set.
                        bool tFound = false;
                        for (int i = 0; !tFound && i < mSubjects.Count; i++)
                        {
                            if (mSubjects[i].ID == value.ID)
                            {
                                tFound = true;
                                mSubjects[i] = value;
                            }
                        }
                    }
                    // Runs in both cases. When nothing was reloaded, this assigns the instance
                    // that is already current.
                    base.CurrentSubject = value;
                }
            }
        }

        /// <summary>
        /// Returns null on any load or creation failure.
        /// </summary>
        private object LoadType(string inAssemblyName, string inTypeName)
        {
            object tInstanceOfMyType = null;
            try
            {
                // Assembly.Load takes an assembly name, not a file path. CreateInstance returns
                // null without throwing when the type is not found, so null covers a missing type
                // as well as any caught failure.
                Assembly assembly = Assembly.Load(inAssemblyName);
                tInstanceOfMyType = assembly.CreateInstance(inTypeName);

            }
            catch
            {
                return null;
            }

            return tInstanceOfMyType;
        }

        /// <summary>
        /// Rebuilds the chapters menu on the form. It does nothing when no form is assigned.
        /// </summary>
        public override void UpdateTOC()
        {
            if(mQuestionForm != null)
            {
                mQuestionForm.BuildChaptersMenu();
            }
        }

        protected override SimpleDataList GetDataListUser(string inListSource, string inListDisplay, string inListValue)
        {
            SimpleDataList tDataList = new SimpleDataList();
            try
            {
                // The list source is semicolon separated. Fewer than two parts throws, and the
                // catch then falls back to the base implementation. The optional third part is
                // passed in the password position of GetDBAttachment.
                string[] tParts = inListSource.Split(new char[] { ';' });
                string tAttach = tParts[0];
                string tTable = tParts[1];
                string tColumn = (tParts.Length > 2) ? tParts[2] : null;
                // The display expression gets an @@ prefix, and both expressions are aliased. The
                // rows are ordered by the display alias. With display NAME and value ID, the
                // columns become "@@NAME as dbl_Display__, ID as dbl_Value__" after mFixer runs,
                // and GetDBAttachment runs them through mFixer again. A null table from
                // GetDBAttachment makes tBL.Rows throw, which also ends in the base fallback.
                DataTable tBL = GetDBAttachment(tAttach, tColumn, tTable, string.Format("@@{0} as dbl_Display__, {1} as dbl_Value__", mFixer.Fix(inListDisplay), mFixer.Fix(inListValue)), null, "dbl_Display__", null);
                // Any exception while reading rows also falls back to the base list, and that
                // replaces the partly filled one.
                tDataList.Items = new SimpleDataListItem[tBL.Rows.Count];
                int tIdx = 0;
                foreach (DataRow tRow in tBL.Rows)
                {
                    tDataList.Items[tIdx].Display = tRow[0].ToString();
                    tDataList.Items[tIdx].Value = tRow[1].ToString();
                    tIdx++;
                }
            }
            catch
            {
                tDataList = base.GetDataListUser(inListSource, inListDisplay, inListValue);
            }
            return tDataList;
        }

        /// <summary>
        /// The cancel, filter and submit decisions are taken by the form. These three methods need
        /// mQuestionForm to be assigned.
        /// </summary>
        protected override bool DoShouldCancel()
        {
            return mQuestionForm.ShouldCancel();
        }

        protected override bool DoShouldFilter()
        {
            return mQuestionForm.ShouldFilter();
        }

        protected override bool DoShouldSubmit()
        {
            return mQuestionForm.ShouldSubmit();
        }
        /// <summary>
        /// Reads the survey's location store and returns the row of its Locations table whose
        /// __STG_ID equals inID.
        /// </summary>
        public override DataRow GetLocationRowByID(int inID)
        {
            DataRow tLocationRow = null;
            // -1 means no location. A missing file, a query failure, or anything other than
            // exactly one matching row all give null.
            if (inID != -1)
            {
                // The file name is resolved before the try, so an exception from AttachmentMgr
                // here is not caught by this method and reaches the caller.
                string tLocationFilename = AttachmentMgr.Manager.GetAttachment(eSurveyAttachmentType.LocationStore, mSurvey.LocationStoreID, mSurvey);
                try
                {
                    string tErrorMessage;
                    DataTable tAllRows = GetDBByPath(tLocationFilename, "<DB_PASSWORD>", "Locations",
                            null, "__STG_ID = " + inID.ToString(), null, null, out tErrorMessage);
                    if (tAllRows != null && tAllRows.Rows.Count == 1)
                    {
                        tLocationRow = tAllRows.Rows[0];
                    }
                }
                catch (Exception e)
                {
                    e.ToString();
                }
            }
            return tLocationRow;
        }

        /// <summary>
        /// Reads CurrentSubject, which must not be null. Any ID of 0 or below gives null and leaves
        /// the cache alone. For example, LocationID 7 queries once, and a second call with 7
        /// returns the cached row even if that row is null. A change to 9 queries again.
        /// </summary>
        public override DataRow GetLocationRow()
        {
            DataRow tLocationRow = null;
            // The row is cached per location ID, so the store is queried again only when the
            // subject's location changes. InnerReset clears the cache.
            if (CurrentSubject.LocationID != -1 && CurrentSubject.LocationID > 0)
            {
                if (!mCachedLocationID.HasValue ||
                (!mCachedLocationID.HasValue || mCachedLocationID != CurrentSubject.LocationID))
                {
                    mCachedLocationID = CurrentSubject.LocationID;
                    mLocationRow = GetLocationRowByID(CurrentSubject.LocationID);
                }
                tLocationRow = mLocationRow;
            }
            return tLocationRow;
        }

        /// <summary>
        /// Returns the first string unless it is null or empty. The FillListFrom methods use it to
        /// give text and value their store column defaults. For example, a null text expression
        /// becomes __STG_NAME.
        /// </summary>
        private static string AltString(string inString, string inAltString)
        {
            if (!string.IsNullOrEmpty(inString))
            {
                return inString;
            }
            return inAltString;
        }

        /// <summary>
        /// Extension DLLs are looked up by attachment ID through the shared ExtensionDllMgr.
        /// </summary>
        public override IExtensionDll InnerGetExtensionDll(Guid inAttachmentID)
        {
            return ExtensionDllMgr.Manager.GetExtensionDll(inAttachmentID);
        }

        /// <summary>
        /// Resolves an attachment ID to a local file path through AttachmentMgr, in the context of
        /// the current survey.
        /// </summary>
        public override string InnerGetAttachmentFileName(Guid inAttachmentID)
        {
            return AttachmentMgr.Manager.GetAttachment(inAttachmentID, mSurvey);
        }

        /// <summary>
        /// Reports the outcome of an upload in an emulator message. It changes no engine state.
        /// </summary>
        public void FinishUpload(bool inSuccess, int[] inSubjectID)
        {
            if (inSuccess)
            {
                // Only the first uploaded ID is reported, or -1 when none was returned.
                int tSubjID = ((inSubjectID != null) && (inSubjectID.Length > 0)) ? inSubjectID[0] : -1;
                DoEmulatorMessage("Subject was uploaded to server. SubjectID = " + tSubjID.ToString());
            }
            else
            {
                DoEmulatorMessage("Fail to upload subject to server");
            }
        }

        /// <summary>
        /// Passes -1 as the question ID, so when inLinkToQuestion is set the question comes from
        /// GetAttachmentQuestion.
        /// </summary>
        public bool CreateAttachFile(string inExt, bool inLinkToQuestion, eAttachmentType inType, out string outPath, out string outError)
        {
            return CreateAttachFile(inExt, inLinkToQuestion, -1, inType, out outPath, out outError);
        }


        /// <summary>
        /// Creates an empty file under the subject attachment name and registers it with the
        /// multimedia collection. Returns false with outError set on failure. An explicit question
        /// ID wins over the current attachment question. If the lookup fails, the file stays
        /// unlinked (-1).
        /// </summary>
        public bool CreateAttachFile(string inExt, bool inLinkToQuestion, int inQuestionID, eAttachmentType inType, out string outPath, out string outError)
        {
            bool tSuccess = false;
            outPath = string.Empty;
            outError = string.Empty;
            try
            {
                // Collecting is paused only around the file creation, and resumed before the file
                // is added to the collection.
                MuMeHolder.MultiMedia.PauseCollecting();
                // UILogic builds the file name from the extension. outPath already holds it if a
                // later step throws, so a caller can get a path and outError together.
                outPath = UILogic.GetSubjectAttachFileName(inExt);
                // Create the file.
                FileStream fs = File.Create(outPath);
                fs.Close();
                MuMeHolder.MultiMedia.ResumeCollecting();

                // -1 is the unlinked value passed to AddToCollection when linking is off or no
                // question is found.
                int tQuestionID = -1;
                if ((inLinkToQuestion))
                {
                    if (inQuestionID != -1)
                    {
                        tQuestionID = inQuestionID;
                    }
                    else
                    {
                        try
                        {
                            ExecuteQuestion tQuestion = GetAttachmentQuestion();
                            if (tQuestion != null)
                            {
                                tQuestionID = tQuestion.ID;
                            }
                        }
                        catch { }
                    }
                }
                // The file name part of the path is used as the attachment name, with an empty
                // description. The flags and iteration ID are read from the base engine at this
                // moment.
                tSuccess = MuMeHolder.MultiMedia.AddToCollection(outPath, Path.GetFileName(outPath), string.Empty, tQuestionID, inType, GetDefaultAttachmentFlags(), GetCurrentSurveyIterationID(), out outError);
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }
            return tSuccess;
        }

        /// <summary>
        /// Passes -1 and a null type. The question then comes from GetAttachmentQuestion, and
        /// AddToCollection receives no explicit attachment type.
        /// </summary>
        public override bool AttachFileToSubject(string inFilePath, bool inCopy, string inDesc, string inName, bool inLinkToQuestion, out string outError)
        {
            return AttachFileToSubject(inFilePath, inCopy, inDesc, inName, inLinkToQuestion, -1, null, out outError);
        }

        /// <summary>
        /// Does nothing and returns false when the source file does not exist. With inCopy the file
        /// is copied to a new subject attachment name first. An empty inName falls back to the
        /// source file's name.
        /// </summary>
        public bool AttachFileToSubject(string inFilePath, bool inCopy, string inDesc, string inName, bool inLinkToQuestion, int inQuestionID, eAttachmentType? inType, out string outError)
        {
            bool tSuccess = false;
            outError = string.Empty;
            try
            {
                if (System.IO.File.Exists(inFilePath))
                {
                    // Without inCopy, the source file is registered at its own path. No copy is
                    // made and collecting is not paused.
                    string tMultimediaPath = inFilePath;
                    if (inCopy)
                    {
                        // The new name is built by UILogic from the source file's extension.
                        // Collecting is paused only while the copy is written.
                        tMultimediaPath = UILogic.GetSubjectAttachFileName(System.IO.Path.GetExtension(inFilePath));
                        MuMeHolder.MultiMedia.PauseCollecting();
                        // Overwrite is false, so an existing target throws and the error comes
                        // back through outError.
                        System.IO.File.Copy(inFilePath, tMultimediaPath, false);
                        MuMeHolder.MultiMedia.ResumeCollecting();
                    }

                    int tQuestionID = -1;
                    if ((inLinkToQuestion))
                    {
                        if(inQuestionID != -1)
                        {
                            tQuestionID = inQuestionID;
                        }
                        else
                        {
                            try
                            {
                                ExecuteQuestion tQuestion = GetAttachmentQuestion();
                                if (tQuestion != null)
                                {
                                    tQuestionID = tQuestion.ID;
                                }
                            }
                            catch{}
                        }
                    }
                    // The name falls back to the source file name even when a copy was made, so it
                    // shows the original name rather than the copy's. For example, an empty inName
                    // with source C:\a\photo.jpg gives photo.jpg.
                    tSuccess = MuMeHolder.MultiMedia.AddToCollection(tMultimediaPath, string.IsNullOrEmpty(inName) ?System.IO.Path.GetFileName(inFilePath) : inName,
                        inDesc, tQuestionID, inType, GetDefaultAttachmentFlags(), GetCurrentSurveyIterationID(), out outError);
                }
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }
            return tSuccess;
        }

        /// <summary>
        /// The external reference ID comes from the login manager, not from mSurveyor.
        /// </summary>
        protected override string GetSurveyorExtRefID()
        {
            return LoginMgr.Manager.ExtRefID;
        }

        /// <summary>
        /// Registers a link instead of a file. inLink is passed where a path would go, and nothing
        /// is created, copied or checked on disk.
        /// </summary>
        public override bool AttachLinkToSubject(string inLink, string inDesc, string inName,  bool inLinkToQuestion, int inQuestionID, string inExt, out string outError)
        {
            bool tSuccess = false;
            outError = string.Empty;
            try
            {
                int tQuestionID = -1;
                // The attachment type comes from the given extension, not from the link text.
                eAttachmentType tType = AttachmentTypeHandler.GetAttachemntType(inExt);
                if ((inLinkToQuestion))
                {
                    if (inQuestionID != -1)
                    {
                        tQuestionID = inQuestionID;
                    }
                    else
                    {
                        try
                        {
                            ExecuteQuestion tQuestion = GetAttachmentQuestion();
                            if (tQuestion != null)
                            {
                                tQuestionID = tQuestion.ID;
                            }
                        }
                        catch { }
                    }
                }
                // Links are always flagged IsLink on top of the default flags.
                tSuccess = MuMeHolder.MultiMedia.AddToCollection(inLink, string.IsNullOrEmpty(inName) ? string.Empty : inName,
                    inDesc, tQuestionID, tType, GetDefaultAttachmentFlags() | (int)eResultAttachmentFlags.IsLink, GetCurrentSurveyIterationID(), out outError);
            }
            catch (Exception ex)
            {
                outError = ex.ToString();
            }
            return tSuccess;
        }

        /// <summary>
        /// Lets the form reset the subject, passing true to DoResetSubject. Without a form the
        /// request is ignored.
        /// </summary>
        public override void ResetSubject()
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.DoResetSubject(true);
            }
        }

        
        /// <summary>
        /// Unlike the reset and stop methods, this does not go through the form. UILogic performs
        /// the save for this engine, with both flags set to true.
        /// </summary>
        public override void SaveSubject()
        {
            UILogic.SaveSurveyAndKeepOnRunning(this, true, true);
        }

        /// <summary>
        /// The three stop variants differ only in the two DoStop flags: (false, false) here, (true,
        /// false) with a message, and (false, true) to cancel. Each one does nothing without a
        /// form.
        /// </summary>
        public override void StopSubject()
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.DoStop(false, false);
            }
        }

        public override void StopSubjectWithMessage()
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.DoStop(true, false);
            }
        }
        
        public override void CancelSubject()
        {
            if (mQuestionForm != null)
            {
                mQuestionForm.DoStop(false, true);
            }
        }

        /// <summary>
        /// Shows a modal box on the form and turns the button that closed it into an eAskResult.
        /// QuestionForm must be assigned.
        /// </summary>
        public override eAskResult Ask(string inPrompt, eAskButtons inButtons)
        {
            MessageBoxButtons tButtonType;
            eAskResult tResult = eAskResult.None;
            // Button sets that have no mapping show a plain OK box.
            switch (inButtons)
            {
                case eAskButtons.OKCancel:
                    tButtonType = MessageBoxButtons.OKCancel;
                    break;

                case eAskButtons.YesNoCancel:
                    tButtonType = MessageBoxButtons.YesNoCancel;
                    break;

                case eAskButtons.YesNo:
                    tButtonType = MessageBoxButtons.YesNo;
                    break;
                
                default:
                    tButtonType = MessageBoxButtons.OK;
                    break;
            }

            DialogResult tDialogResult = QuestionForm.ShowMsgBox(inPrompt, tButtonType);
            // Abort, Retry, Ignore and None all map to Nothing, which is also the result for any
            // other value.
            switch (tDialogResult)
            {
                case DialogResult.OK: tResult = eAskResult.OK; break;
                case DialogResult.Cancel: tResult = eAskResult.Cancel; break;
                case DialogResult.None:
                case DialogResult.Abort:
                case DialogResult.Retry:
                case DialogResult.Ignore: tResult = eAskResult.None; break;
                case DialogResult.Yes: tResult = eAskResult.Yes; break;
                case DialogResult.No: tResult = eAskResult.No; break;
            }
            return tResult;
        }

        /// <summary>
        /// Shows an OK-only box on the form and ignores how it was closed.
        /// </summary>
        public override void Prompt(string inPrompt)
        {
            QuestionForm.ShowMsgBox(inPrompt, MessageBoxButtons.OK);
        }

        public override void Sleep(int inMilliSeconds)
        {
            // Blocks the calling thread. Called from the UI thread, this freezes the form for the
            // whole interval.
            Thread.Sleep(inMilliSeconds);
        }

        public void RegisterTimer(string inKey, int inTimeoutMS, bool inReactivate)
        {
        }

        /// <summary>
        /// Built on first read from the saved timer info, so timers stored with reactivate come
        /// back with their saved state. mInfo must be set by then.
        /// </summary>
        public override ITimers Timers
        {
            get 
            {
                if (mTimersImpl == null)
                {
                    mTimersImpl = new TimersImpl(this, mInfo.TimerInfo);
                }
                return mTimersImpl; 
            }
        }

        /// <summary>
        /// Built on first read from the saved file monitor info, in the same way as Timers.
        /// </summary>
        public override IFileMonitors FileMonitors
        {
            get
            {
                if (mFileMonitorsImpl == null)
                {
                    mFileMonitorsImpl = new FileMonitorsImpl(this, mInfo.FileMonitorInfo);
                }
                return mFileMonitorsImpl; 
            }
        }


        /// <summary>
        /// Deletes one child subject of the given child survey through UILogic.
        /// </summary>
        protected override void DoDeleteChildSurvey(Guid inSurveyID, int inSubjectID)
        {
            bool tNeedsReset;
            UILogic.Instance.DeleteSubject(inSubjectID, inSurveyID, out tNeedsReset);
        }

        protected override int DoFillListFromChildSurveys(IListSource ioList, Guid inChildID, bool inIncludeComplete, bool inIncludeIncomplete)
        {
            // Child results are listed only when the current subject has already been saved (ID >
            // 0). The return value is the list's total count, including entries it already held,
            // or -1 when the list is null.
            if (ioList != null && mCurrSubject.ID > 0)
            {
                // Each child result is added with its ToString text as display and its subject ID
                // as value. For example, subject 42 adds the value "42". mCurrSubject must not be
                // null when a list is given.
                ChildSurveResult[] tSurveys = UILogic.Instance.GetChildSurveyResults(this, inChildID, inIncludeComplete, inIncludeIncomplete);
                if (tSurveys != null)
                {
                    for (int i = 0; i < tSurveys.Length; i++)
                    {
                        ioList.Add(tSurveys[i].ToString(), tSurveys[i].SubjectID.ToString());
                    }
                }
            }
            if(ioList != null)
            {
                return ioList.Count;
            }
            return -1;
        }

        /// <summary>
        /// Returns the list count after the additions, or -1 for a null list. This is the same
        /// convention as DoFillListFromChildSurveys.
        /// </summary>
        public override int FillListFromChildSurveysNames(IListSource ioList)
        {
            if (ioList != null)
            {
                // Only children whose survey is available locally are listed. The button text
                // serves as both display and value.
                foreach (ChildSurvey tChild in Survey.ChildSurveys)
                {
                    if(UILogic.Instance.SurveyAvailable(tChild.ChildSurveyID))
                    {
                        ioList.Add(tChild.ButtonText,tChild.ButtonText);
                    }
                }
            }
            if (ioList != null)
            {
                return ioList.Count;
            }
            return -1;
        }

        protected override int[] DoGetChildSurveys(Guid inSurveyID, bool inComplete, bool inIncomplete)
        {
            int[] tSubjects = null;
            // An unsaved current subject, or a null result, falls back to the base implementation.
            if (mCurrSubject.ID > 0)
            {
                ChildSurveResult[] tSurveys = UILogic.Instance.GetChildSurveyResults(this, inSurveyID, inComplete, inIncomplete);
                if (tSurveys != null)
                {
                    // The array holds only subject IDs, in the order UILogic returned them. An
                    // empty result gives an empty array, which is returned instead of the base
                    // fallback.
                    tSubjects = new int[tSurveys.Length];
                    for (int i = 0; i < tSurveys.Length; i++)
                    {
                        tSubjects[i] = tSurveys[i].SubjectID;
                    }
                }
            }

            if (tSubjects != null)
            {
                return tSubjects;
            }
            return base.DoGetChildSurveys(inSurveyID, inComplete, inIncomplete);
        }

        protected override int DoGetChildSurveyCount(Guid inSurveyID)
        {
            int tCount = 0;
            // 0 for an unsaved current subject.
            if (mCurrSubject.ID > 0)
            {
                // Counts results of the given survey whose parent is the current subject, with no
                // surveyor filter (Guid.Empty). This follows the same argument order that
                // ReloadSubjects uses.
                tCount = ResultsDAL.DAL.GetSubjectsCount(false, inSurveyID, Guid.Empty, null, mCurrSubject.ID, null);
            }
            return tCount;
        }

        /// <summary>
        /// Starting and editing child surveys are done by the form, so both need QuestionForm to be
        /// assigned.
        /// </summary>
        protected override void DoStartChildSurvey(Guid inSurveyID)
        {
            QuestionForm.StartChildSurvey(inSurveyID);
        }

        protected override void DoEditChildSurvey(Guid inSurveyID, int inSubjectID)
        {
            QuestionForm.EditChildSurvey(inSurveyID, inSubjectID);
        }

        /// <summary>
        /// Returns -1 when neither inToDB nor persistency is on. Persistency without inToDB only
        /// assigns subject properties and returns the ID. A subject not yet in mSubjects is added,
        /// inserted into the results store, and counted. Otherwise it is updated. A ParentSubjectID
        /// other than -1 marks a child result.
        /// </summary>
        public int RecordCurrentSubjectAnswers(bool inToDB, bool inCompleted, bool inClearCurrSubject, bool inUserInitiated)
        {
            int tID = -1;

            if (inToDB || GenInfo.UsePersistency)
            {
                if (inCompleted)
                {
                    Logger.AddTrace("START RecordingSubjectAnswers complete Survey - {0}({1}) subjectid - {2}", Survey.mName, Survey.ID, mCurrSubject.ID);
                }
                else
                {
                    Logger.AddTrace("START RecordingSubjectAnswers NOT COMPLETE Survey - {0}({1}) subjectid - {2}", Survey.mName, Survey.ID, mCurrSubject.ID);
                }

                // Answers are written into the subject before it is added or updated in the
                // results store.
                WriteToSubject(inCompleted, inUserInitiated);

                // WriteToSubject runs on both paths. Only this branch also collects selected
                // answers and touches ResultsDAL, and it collects them before adding or updating
                // the subject.
                if (inToDB == true)
                {
                    CollectSelectedAnswers();
                    // Contains decides between add and update, so the current subject has to be an
                    // entry the list already holds for a saved subject. The CurrentSubject setter
                    // and ReloadSubjects keep that true by putting the current instance into the
                    // list.
                    if (!mSubjects.Contains(mCurrSubject))
                    {
                        // Runs before AddSubject, so a new subject has its ID and surveyor when it
                        // is stored and appended.
                        InitSubjectProps();
                        mSubjects.Add(mCurrSubject);
                        ResultsDAL.DAL.AddSubject(mCurrSubject, (mCurrSubject.ParentSubjectID != -1));
                        // The count raised here is what InitSubjectProps reads as the ID of the
                        // next new subject.
                        UILogic.Instance.IncResultCount(mSurvey.ID);
                    }
                    else
                    {
                        ResultsDAL.DAL.UpdateSubject(mCurrSubject, (mCurrSubject.ParentSubjectID != -1));
                    }
                    tID = mCurrSubject.ID;
                    Logger.AddTrace("END RecordingSubjectAnswers Survey - {0}({1}) subjectid - {2}", Survey.mName, Survey.ID, mCurrSubject.ID);
                    // The current subject is cleared only on the database path and only when
                    // asked. The returned ID is taken before clearing.
                    if (inClearCurrSubject == true)
                    {
                        mCurrSubject = null;
                    }
                }
                else
                {
                    InitSubjectProps();
                    tID = mCurrSubject.ID;
                }
            }
            return tID;
        }

        private void InitSubjectProps()
        {
            // An unassigned ID (below 1) is set from the survey's result count.
            if (mCurrSubject.ID < 1)
            {
                mCurrSubject.ID = UILogic.Instance.GetSurveyResultCount(mSurvey.ID);
            }

            // Set on every call, so a recorded subject carries the engine's current surveyor.
            mCurrSubject.mSurveyorID = mSurveyor.ID;
            // Defaults apply only to a subject with an empty name. Both store IDs then hold the
            // MissingStore name, which does not parse as a number, so the subject-store queries
            // report that the subject has no store.
            if (mCurrSubject.mName == string.Empty)
            {
                // Only an empty string takes this branch. A null name does not equal string.Empty
                // and keeps its existing store IDs.
                mCurrSubject.mName = "Emu_PC_Subject";
                mCurrSubject.mSurveyID = mSurvey.ID;
                mCurrSubject.SubjStoreID = "MissingStore";
                mCurrSubject.SubSubjStoreID = "MissingStore";
            }
        }

        /// <summary>
        /// Picks the form-based question class for a Question. Each branch wraps the same Question
        /// object.
        /// </summary>
        protected override ExecuteQuestion DoCreateExecuteQuestion(Question inQuestion)
        {
            ExecuteQuestion tEQ = null;

            // Custom questions take precedence over the question type. User plugins and unknown
            // types are shown as QuestionNoQuestion.
            if (inQuestion.CustomQuestion)
            {
                // QuestionCustom is the only class here that also receives this engine.
                tEQ = new QuestionCustom(inQuestion, this);
            }
            else
            {

                switch (inQuestion.QuestionType)
                {
                    case eQuestionType.eqtFreeText:
                        tEQ = new QuestionFreeText(inQuestion);
                        break;
                    case eQuestionType.eqtAmerican:
                        tEQ = new QuestionAmerican(inQuestion);
                        break;
                    case eQuestionType.eqtNumeric:
                        // Numeric questions use the panel or no-panel variant depending on the
                        // question's ShowNumericPanel flag.
                        if (inQuestion.ShowNumericPanel)
                        {
                            tEQ = new QuestionNumeric(inQuestion);
                        }
                        else
                        {
                            tEQ = new QuestionNumericNoPanel(inQuestion);
                        }
                        break;

                    case eQuestionType.eqtYesNo:
                        tEQ = new QuestionYesNo(inQuestion);
                        break;

                    case eQuestionType.eqtMultiSelect:
                        tEQ = new QuestionMSelect(inQuestion);
                        break;

                    case eQuestionType.eqtScale:
                        tEQ = new QuestionScale(inQuestion);
                        break;

                    case eQuestionType.eqtRating:
                        tEQ = new QuestionRating(inQuestion);
                        break;

                    case eQuestionType.eqtMatrix:
                        tEQ = new QuestionMatrix(inQuestion);
                        break;

                    case eQuestionType.eqtMultiTopics:
                        tEQ = new QuestionMultiTopcis(inQuestion);
                        break;

                    case eQuestionType.eqtNoQuestion:
                        tEQ = new QuestionNoQuestion(inQuestion);
                        break;

                    case eQuestionType.eqtDateTime:
                        tEQ = new QuestionDateTime(inQuestion);
                        break;

                    case eQuestionType.eqtCounters:
                        tEQ = new QuestionCounters(inQuestion);
                        break;

                    case eQuestionType.eqtStopper:
                        tEQ = new QuestionStopper(inQuestion);
                        break;

                    case eQuestionType.eqtMultiText:
                        tEQ = new QuestionMultiText(inQuestion);
                        break;

                    case eQuestionType.eqtMultiNumeric:
                        tEQ = new QuestionMultiNumeric(inQuestion);
                        break;

                    case eQuestionType.eqtMultimedia:
                        tEQ = new QuestionMultimedia(inQuestion);
                        break;

                    default:
                        tEQ = new QuestionNoQuestion(inQuestion);
                        break;
                }
            }
            return tEQ;
        }

        /// <summary>
        /// Hard errors from the base engine go to Logger.AddTraceHard, unlike the Logger.AddTrace
        /// used elsewhere in this class.
        /// </summary>
        protected override void LogErrorHard(string inFormat, params object[] inParams)
        {
            Logger.AddTraceHard(inFormat, inParams);
        }

        /// <summary>
        /// Loads a survey for a surveyor. inPersistentSubject and inPageIdx go to base.Init, while
        /// inParentSubject only narrows which saved subjects ReloadSubjects loads. Returns the
        /// result of base.Init.
        /// </summary>
        public bool InitSurvey(Survey inSurvey, Surveyor inSurveyor,
            Subject inPersistentSubject, int inPageIdx, int? inParentSubject = null)
        {
            // Buckets are loaded before base initialisation. Subjects are reloaded only when
            // initialisation succeeds.
            LoadSurveyBuckets(inSurvey.ID);

            bool tRes = base.Init(inSurvey, inSurveyor, null, null, inPersistentSubject, inPageIdx, GenInfo.AppVersion);

            if (tRes)
            {
                if (mCurrSubject != null)
                {
                    // A current subject present after Init is stamped with the surveyor before
                    // ReloadSubjects swaps it into the loaded list.
                    mCurrSubject.mSurveyorID = mSurveyor.ID;
                }
                ReloadSubjects(inParentSubject);
            }
            return tRes;
        }

        protected override int GetNumberOfQuestionsInPage()
        {
            // -1 in NumOfQuestionsPC means the base page size is used.
            if (mSurvey == null || mSurvey.NumOfQuestionsPC == -1)
            {
                return base.GetNumberOfQuestionsInPage();
            }
            // Any value other than -1 is used as the page size. For example, 5 shows five
            // questions per page.
            return mSurvey.NumOfQuestionsPC;
        }

        /// <summary>
        /// Removes only the first matching entry, found through IndexOf. A subject that is not in
        /// the list is ignored, and the results store is not touched.
        /// </summary>
        public void RemoveSubject(Subject inSubject)
        {
            if (mSubjects != null)
            {
                int tIdx = mSubjects.IndexOf(inSubject);
                if (tIdx != -1)
                {
                    mSubjects.RemoveAt(tIdx);
                }
            }
        }

        public void ReloadSubjects(int? inParentID = null)
        {
            // With no parent the query is limited (false). With a parent ID the limit filter is
            // left null.
            bool? tLimitedResult = null;
            if (inParentID == null)
            {
                tLimitedResult = false;
            }
            // Without a survey, mSubjects is left as it was.
            if (mSurvey != null)
            {
                // The count decides between loading the subjects and building an empty list. For
                // example, ReloadSubjects(12) counts and loads only subjects whose parent is 12,
                // with no limit filter.
                int tCount = ResultsDAL.DAL.GetSubjectsCount(false, mSurvey.ID, mSurveyor.ID, tLimitedResult, inParentID, null);
                // The existing current subject instance replaces its stored copy, so unsaved
                // answers are kept. With no results, an empty list bound to this survey and
                // surveyor is created.
                if (tCount > 0)
                {
                    mSubjects = ResultsDAL.DAL.GetSubjects(mSurvey.ID, mSurveyor.ID, tLimitedResult, inParentID, false);
                    if (mCurrSubject != null)
                    {
                        for(int i = 0 ; i < mSubjects.Count; i ++)
                        {
                            if(mSubjects[i].ID == mCurrSubject.ID)
                            {
                                mSubjects[i] = mCurrSubject;
                            }
                        }
                    }
                }
                else
                {
                    mSubjects = new Subjects(mSurvey.ID, mSurveyor.ID);
                }
            }
        }

        /// <summary>
        /// Fills the identity fields of a new subject: a fresh GUID, GenInfo.SID and two device
        /// counters.
        /// </summary>
        protected override void DoInitNewSubjectValues(Subject ioSubject)
        {
            
            // Each step has its own catch, so a failure to get device indexes does not lose the
            // unique number, and the reverse.
            try
            {
                Guid tUnique = Guid.NewGuid();
                ioSubject.UniqueNum = tUnique;

            }
            catch
            {
            }
            try
            {
                // If the SID or the first counter throws, the rest of this block is skipped, and
                // those fields keep their previous values.
                ioSubject.SID = GenInfo.SID;
                // Two counters are used: a device-wide index (Guid.Empty) and one for this survey.
                ioSubject.DeviceIndex = ResultsDAL.DAL.GetNextDeviceID(Guid.Empty, WebServices.Clients.UserID);
                ioSubject.SurveyDeviceIndex = ResultsDAL.DAL.GetNextDeviceID(mSurvey.ID, WebServices.Clients.UserID);
            }
            catch
            {
            }


        }

        protected override void InnerReset()
        {
            
            // Cached subject and location rows belong to the previous subject and must not survive
            // a reset.
            mSubjectRow = null;
            mLocationRow = null;
            mCachedLocationID = null;

            // Timers and monitors are rebuilt eagerly only when saved info exists. Otherwise the
            // Timers and FileMonitors properties create them on first use.
            mTimersImpl = null;
            mFileMonitorsImpl = null;


            // mInfo holds the timers and monitors saved with reactivate. Rebuilding from it
            // restores them with their saved settings.
            if(mInfo != null && mInfo.HasTimerInfo)
            {
                mTimersImpl = new TimersImpl(this, mInfo.TimerInfo);
            }

            if (mInfo != null && mInfo.HasFileMonitorInfo)
            {
                mFileMonitorsImpl = new FileMonitorsImpl(this, mInfo.FileMonitorInfo);
            }
        }

        protected override void InnerFinish()
        {
            // Timers and monitors are stopped and disposed so their events cannot reach script
            // logic after the survey ends.
            if (mTimersImpl != null)
            {
                mTimersImpl.KillTimers();
                // Clearing the field lets the Timers property build a new set on its next read.
                mTimersImpl = null;
            }
            if (mFileMonitorsImpl != null)
            {
                mFileMonitorsImpl.KillMonitors();
                mFileMonitorsImpl = null;
            }
        }

        /// <summary>
        /// The result is cached in mSubjectRow, including a base fallback row, until InnerReset
        /// clears it.
        /// </summary>
        public override DataRow GetSubjectRow()
        {
            if (mSubjectRow == null)
            {
                try
                {
                    // Single quotes are doubled so the user-unique value stays inside the SQL
                    // string literal. For example, O'Hara becomes O''Hara.
                    string tUserUnique = (CurrentSubject.UserUnique ?? string.Empty).Replace("'", "''");
                    // Finds the subject store row whose __STG_ID matches the subject's UserUnique.
                    // A null UserUnique is treated as empty. GetDBSubjectStore returns null when
                    // the subject has no numeric store ID, and that leads to the base row.
                    DataTable tSubjectLocationDT = GetDBSubjectStore(null, "__STG_ID = '" + tUserUnique + "'", null, null);
                    if (tSubjectLocationDT != null)
                    {
                        // An empty result throws on Rows[0]. That is caught, and the code falls
                        // back to the base subject row.
                        mSubjectRow = tSubjectLocationDT.Rows[0];
                    }
                    else
                    {
                        mSubjectRow = null;
                    }
                }
                catch { }
                // Reached after a null table, an empty table or any exception. If
                // GetBaseSubjectRow also gives null, the next call queries the store again.
                if(mSubjectRow == null)
                {
                    mSubjectRow = GetBaseSubjectRow();
                }
            }
            return mSubjectRow;
        }

        public override ePlatform GetPlatform()
        {
            return ePlatform.PDA;
        }

        /// <summary>
        /// The question form also serves as the UI manager, so it must be assigned before the base
        /// engine requests one.
        /// </summary>
        protected override IUIMgr CreateUIMgr()
        {
            return mQuestionForm;
        }

        public override ITopBanner TopBanner
        {
            get { return mTopBanner; }
        }

        public override string CreateFile(string inDir)
        {
            string tTempPath=null;
            // A null or blank directory uses the system temp folder, as does a directory that
            // cannot be created. Returns the path of a new empty file with a random name, or null
            // if creating the file fails.
            if (inDir != null &&
                inDir.Trim() != string.Empty)
            {
                inDir = inDir.Trim();

                if (!System.IO.Directory.Exists(inDir))
                {
                    System.IO.Directory.CreateDirectory(inDir);
                }
                if (System.IO.Directory.Exists(inDir))
                {
                    tTempPath = inDir;
                }
            }
            if (tTempPath == null)
            {
                tTempPath = System.IO.Path.GetTempPath();
            }
           
            // GetRandomFileName gives an 8.3-style random name, which is combined with the chosen
            // folder.
            tTempPath = System.IO.Path.Combine(tTempPath, System.IO.Path.GetRandomFileName());
            try
            {
                FileStream fp = System.IO.File.Create(tTempPath);
                fp.Close();
            }
            catch
            {
                tTempPath = null;
            }
            return tTempPath;
        }

        /// <summary>
        /// Paths come from the shared multimedia collection that the attach methods above add to.
        /// GetAttachmentNames lists the names given when entries were added.
        /// </summary>
        public override string[] GetAttachments()
        {
            return MuMeHolder.MultiMedia.GetCollectionPaths();
        }

        public override string[] GetAttachmentNames()
        {
            return MuMeHolder.MultiMedia.GetCollectionNames();
        }

        /// <summary>
        /// Each call returns a new object whose readings are all zero, empty or DateTime.MinValue,
        /// with IsValid false.
        /// </summary>
        public override ICoordinates GetGPSCoordinates()
        {
            return new CoordinatesImpl();
        }

        public override IGPSInfo GetGPSInfo()
        {
            return new GPSInfoImpl();
         }

        /// <summary>
        /// GPS cannot be opened in this engine. It always reports closed, and both OpenGPS and
        /// CloseGPS return false.
        /// </summary>
        public override bool GPSOpen
        {
            get { return false; }
        }

        public override bool OpenGPS()
        {
            return false;
        }

        public override bool CloseGPS()
        {
            return false;
        }

        public override ISerial GetSerial(string inPort)
        {
            // Indexer lookup. TryGetSerial is the variant that returns null when there is no
            // collection.
            return SerialCollection.Instance[inPort];
        }

        /// <summary>
        /// Returns null when no serial collection exists, or whatever TryGet returns for a port it
        /// does not know.
        /// </summary>
        public override ISerial TryGetSerial(string inPort)
        {
            ISerial tSerial = null;
            SerialCollection tCollection = SerialCollection.TryInstance;
            if (tCollection != null)
            {
                tSerial = tCollection.TryGet(inPort);
            }
            return tSerial;
        }

        public override eULSupportFlags GetSupportFlags()
        {
            // The emulator adds serial and multimedia support to the base flags.
            eULSupportFlags tFlags = base.GetSupportFlags();
            tFlags |= eULSupportFlags.Serial;
            tFlags |= eULSupportFlags.Pictures | eULSupportFlags.Video | eULSupportFlags.Sound;

            return tFlags;
        }


        /// <summary>
        /// Returns whatever path the form's file dialog gives. It needs a form.
        /// </summary>
        public override string GetUserFile(bool inOpen, string inPrompt)
        {
            return mQuestionForm.ShowFileDialog(inOpen, inPrompt);
        }

        /// <summary>
        /// The attach option flag is held by the form, so reading and setting it both need
        /// mQuestionForm.
        /// </summary>
        public override bool GetIsShowAttachOptionEnabled()
        {
            return mQuestionForm.IsCollectAttachmentEnabled();
        }

        public override void SetIsShowAttachOptionEnabled(bool inEnable)
        {
            mQuestionForm.SetCollectAttachments(inEnable);
        }

        /// <summary>
        /// Looks up a path by attachment name in the shared multimedia collection.
        /// </summary>
        public override string GetAttachmentByName(string inName)
        {
            return MuMeHolder.MultiMedia.FindPathByName(inName);
        }

        /// <summary>
        /// Removes the entry with the given path from the shared multimedia collection and returns
        /// the collection's answer.
        /// </summary>
        public override bool RemoveAttachment(string inPath)
        {
            return MuMeHolder.MultiMedia.RemoveByPath(inPath);
        }

        /// <summary>
        /// Opens the URL through the shell. The result is true only when Process.Start returns a
        /// Process, and Start returns null when no new process is started, for example when the URL
        /// is handed to a program that is already running.
        /// </summary>
        public override bool BrowseTo(string inURL)
        {
            return (System.Diagnostics.Process.Start(inURL, string.Empty) != null);
        }

        /// <summary>
        /// Starts the named file or program with inParams as arguments. It returns true only when
        /// Process.Start returns a process, and exceptions from Start reach the caller.
        /// </summary>
        public override bool RunFile(string inProcName, string inParams)
        {
            return (System.Diagnostics.Process.Start(inProcName, inParams) != null);
        }

        /// <summary>
        /// Behaves the same as RunFile: same Process.Start call, same result rule.
        /// </summary>
        public override bool RunProcess(string inProcName, string inParams)
        {
            return (System.Diagnostics.Process.Start(inProcName, inParams) != null);
        }
        
        public override void ShowCamera()
        {
            base.ShowCamera();
        }

        /// <summary>
        /// Counts the entries in the shared multimedia collection.
        /// </summary>
        public override int GetUserAttachCount()
        {
            return MuMeHolder.MultiMedia.GetCollectionCount();
        }

        /// <summary>
        /// Returns the number of rows added, or -1 on any failure, with the error recorded through
        /// SetLastError. Display and value are aliased dbl_Display__ and dbl_Value__. Order
        /// defaults to the display alias.
        /// </summary>
        private int FillList(string inDBFullPath, string inErrorPrefix, IListSource ioList, string inDBPass, string inTable, string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            int tNumOfItems = -1;
            try
            {
                if (inDBFullPath != null)
                {
                    // Both expressions go through mFixer first. The rewritten text is what gets
                    // compared below and used for grouping.
                    string tName = mFixer.Fix(inTextExp);
                    string tValue = mFixer.Fix(inValueExp);

                    string tColumns = string.Format("{0} as dbl_Display__, {1} as dbl_Value__", tName, tValue);
                    // Default grouping collapses duplicate display/value pairs. For example, text
                    // NAME with value ID groups by "NAME, ID". When both are the same expression,
                    // it groups by it once.
                    if (inDefaultGroupBy)
                    {
                        if (tName == tValue)
                        {
                            inGroup = string.Format("{0}", tName);
                        }
                        else
                        {
                            inGroup = string.Format("{0}, {1}", tName, tValue);
                        }
                    }
                    else
                    {
                        // Without default grouping, the caller's group-by is used as given after
                        // fixing. It may be empty.
                        inGroup = mFixer.Fix(inGroup);
                    }
                    string tError;
                    // Where and order go through mFixer here, while inGroup was already built or
                    // rewritten above. GetDBByPath adds the where, group by and order by keywords
                    // itself.
                    DataTable tAllRows = GetDBByPath(inDBFullPath, inDBPass, inTable,
                        tColumns, mFixer.Fix(inWhere), string.IsNullOrEmpty(inOrder) ? "dbl_Display__" : mFixer.Fix(inOrder), inGroup, out tError);

                    if (tAllRows != null)
                    {
                        int tCounter = 0;
                        foreach (DataRow tRow in tAllRows.Rows)
                        {
                            // Each row adds its first column as display and its second as value,
                            // both as text. A DBNull value becomes an empty string through
                            // ToString.
                            ioList.Add(tRow[0].ToString(), tRow[1].ToString());
                            tCounter++;
                        }
                        // tNumOfItems stays -1 until every row is added. An exception partway
                        // through returns -1, even though some items are already in the list.
                        tNumOfItems = tCounter;
                    }
                    else
                    {
                        SetLastError(tError);
                    }
                }
                else
                {
                    SetLastError("Could not find path: inAttahmentName: {0} ", inDBFullPath);
                    Logger.AddTrace("Could not find path: inAttahmentName: {0} ", inDBFullPath);
                }
            }
            catch (Exception e)
            {
                SetLastError("Could not read DB List: inAttahmentName: {0} inTable = {1} inWhere = {2} inOrder = {3} Exception: {4}", 
                    inDBFullPath,
                    inTable,
                    inWhere,
                    inOrder,
                    e.ToString());
                Logger.AddTrace("Could not read DB List: inAttahmentName: {0} inTable = {1} inWhere = {2} inOrder = {3} Exception: {4}",
                        inDBFullPath,
                        inTable,
                        inWhere,
                        inOrder,
                        e.ToString());
            }
            return tNumOfItems;
        }

        /// <summary>
        /// Builds and runs one SELECT against a SQL Server Compact file. Empty parts are left out.
        /// For example, table T with where "a=1" and no columns gives "select * from [T] where
        /// a=1". Returns null and sets outError on failure. An empty path returns null with no
        /// error.
        /// </summary>
        public DataTable GetDBByPath(string inPath, string inDBPass, string inTable,
            string inColumns, string inWhere, string inOrder, string inGroup, out string outError)
        {
            SqlCeConnection tConn = null;
            string tConnString = string.Empty;
            string tCmd = null;
            DataTable tRes = null;
            outError = string.Empty;
            try
            {
                if (inPath != string.Empty)
                {

                    // create SQL Server connection
                    if (inDBPass != null &&
                        inDBPass != string.Empty)
                    {
                        tConnString = string.Format("data source={0}; password={1}", inPath, inDBPass);
                    }
                    else
                    {
                        tConnString = string.Format("data source={0}", inPath);
                    }
                    tConn = new SqlCeConnection(tConnString);

                    // Fix up parameters
                    //
                    if (inColumns == null || inColumns == string.Empty)
                    {
                        inColumns = "*";
                    }

                    if (inWhere != null && inWhere != string.Empty)
                    {
                        inWhere = "where " + inWhere;
                    }

                    if (inGroup != null && inGroup != string.Empty)
                    {
                        inGroup = "group by " + inGroup;
                    }
                    if (inOrder != null && inOrder != string.Empty)
                    {
                        inOrder = "order by " + inOrder;
                    }
                    // The parts are joined with single spaces, so missing parts leave extra
                    // spaces. For example, table T, columns A and order A give "select A from [T]
                    // order by A". Only the table name is bracketed; the other parts are used as
                    // given.
                    tCmd = string.Format("select {0} from [{1}] {2} {3} {4}", inColumns, inTable, inWhere, inGroup, inOrder);

                    // Get to the table
                    SqlCeDataAdapter tDA = new SqlCeDataAdapter(tCmd, tConn);
                    // Fill opens a closed connection itself and closes it again afterwards, so no
                    // explicit Open is needed.
                    DataTable tDT = new DataTable();
                    tDA.Fill(tDT);
                    tRes = tDT;
                }
            }
            catch (System.Exception e)
            {
                // The format puts the exception at {5} and the command at {6}, so the message also
                // shows the SQL that was tried, or an empty value if it was not built yet.
                outError = string.Format("Could not read DB List: inPath: {0} inTable = {1} inColumns = {2} inWhere = {3} inOrder = {4} Cmd = {6} Exception: {5}",
                        inPath,
                        inTable,
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString(), tCmd);
                Logger.AddTrace(outError);
            }

            // Runs after both success and failure, so the connection is always closed and disposed
            // before returning.
            if (tConn != null)
            {
                if (tConn.State == ConnectionState.Open)
                {
                    tConn.Close();
                }

                tConn.Dispose();
            }
            return tRes;
        }

        public override int FillListFromStore(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            int tNumOfItems = -1;
            Attachment tAtt;
            int tDBID = -1;
            // A name starting with "@_@" carries the store ID directly. For example, "@_@12" gives
            // 12. An unparsable remainder leaves -1, which is then reported as "store attachment
            // not found". Other names are looked up among the survey's attachments.
            if (inStoreName != null && inStoreName.StartsWith("@_@"))
            {
                try
                {
                    inStoreName = inStoreName.Remove(0, 3);
                    tDBID = int.Parse(inStoreName);
                }
                catch
                {
                }
            }
            else
            {
                // Other names are looked up among the survey's attachments, and the attachment's
                // ExtRefKey serves as the store ID.
                tAtt = mSurvey.Attachments.GetAttachment(inStoreName);
                if (tAtt != null)
                {
                    tDBID = tAtt.ExtRefKey;
                }
            }
            if (tDBID != -1)
            {
                // The store file for that ID is read from its Locations table, the same table name
                // the location store uses.
                string tLocationFilename = AttachmentMgr.Manager.GetAttachment(eSurveyAttachmentType.SubjectStore, tDBID, mSurvey);
                try
                {
                    if (tLocationFilename != null)
                    {
                        // The text and value expressions default to the store's __STG_NAME and
                        // __STG_ID columns.
                        string tName = AltString(inTextExp, "__STG_NAME");
                        string tValue = AltString(inValExp, "__STG_ID");
                        tNumOfItems = FillList(tLocationFilename, "Store List", ioList,
                            "<DB_PASSWORD>",
                            "Locations",
                            tName, tValue, inWhere, inOrder, inGroup, inDefaultGroupBy);
                    }
                    else
                    {
                        SetLastError("Could not find store: {0}", inStoreName);
                        Logger.AddTrace("Could not find store: {0}", inStoreName);
                    }
                }
                catch (System.Exception e)
                {
                    SetLastError("Could not read DB Store List: inStoreName = {0}  inWhere = {1} inOrder = {2} Exception: {3}", 
                            inStoreName,
                            inWhere,
                            inOrder,
                            e.ToString());
                    Logger.AddTrace("Could not read DB Store List: inStoreName = {0} inWhere = {1} inOrder = {2} Exception: {3}",
                        inStoreName,
                        inWhere,
                        inOrder,
                        e.ToString());
                }
            }
            else
            {
                SetLastError("Could not find store attachment: {0}", inStoreName);
                Logger.AddTrace("Could not find store attachment: {0}", inStoreName);
            }
            return tNumOfItems;
            
        }

        public override DataTable GetDBAttachment(string inAttahmentName, string inDBPass, string inTable,
                string inColumns, string inWhere, string inOrder, string inGroup)
        {
            DataTable tRes = null;
            try
            {
                // Empty names or tables return null without setting an error. A null name is not
                // caught by this check.
                if (inAttahmentName != string.Empty && inTable != string.Empty)
                {
                    string tFullPath = GetAttachmentFileName(inAttahmentName);
                    if (tFullPath != null)
                    {
                        string tError;
                        // All four SQL parts go through mFixer here before the query. inDBPass is
                        // passed on unchanged.
                        tRes = GetDBByPath(tFullPath, inDBPass, inTable, mFixer.Fix(inColumns), mFixer.Fix(inWhere), mFixer.Fix(inOrder), mFixer.Fix(inGroup), out tError);
                        if (tRes == null)
                        {
                            SetLastError(tError);
                        }
                    }
                    else
                    {
                        SetLastError("Could not find attachment: inAttahmentName: {0} ", inAttahmentName);
                        Logger.AddTrace("Could not find attachment: inAttahmentName: {0} ", inAttahmentName);
                    }
                }
            }
            catch (System.Exception e)
            {
                SetLastError("Could not read DB: inAttahmentName: {0} inTable = {1} inColumns = {2} inWhere = {3} inOrder = {4} Exception: {5}",
                        inAttahmentName,
                        inTable,
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString());
                Logger.AddTrace("Could not read DB: inAttahmentName: {0} inTable = {1} inColumns = {2} inWhere = {3} inOrder = {4} Exception: {5}",
                        inAttahmentName,
                        inTable,
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString());
            }
            return tRes;
        }

        /// <summary>
        /// Works like GetDBAttachment but puts the rows into ioList through FillList, which returns
        /// -1 on its own failures and records its own error.
        /// </summary>
        public override int FillListFromDBAttachment(IListSource ioList, string inAttahmentName, string inDBPass, string inTable, string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            int tNumOfItems = -1;
            try
            {
                string tFullPath = GetAttachmentFileName(inAttahmentName);
                if (tFullPath != null)
                {
                    tNumOfItems = FillList(tFullPath, "DBAttachment", ioList, inDBPass, inTable, inTextExp, inValueExp, inWhere, inOrder, inGroup, inDefaultGroupBy);
                }
                else
                {
                    SetLastError("Could not find attachment: inAttahmentName: {0} ", inAttahmentName);
                    Logger.AddTrace("Could not find attachment: inAttahmentName: {0} ", inAttahmentName);
                }
            }
            catch (System.Exception e)
            {
                SetLastError("Could not read DB List: inAttahmentName: {0} inTable = {1} inWhere = {2} inOrder = {3} Exception: {4}", 
                    inAttahmentName,
                    inTable,
                    inWhere,
                    inOrder,
                    e.ToString());
                Logger.AddTrace("Could not read DB List: inAttahmentName: {0} inTable = {1} inWhere = {2} inOrder = {3} Exception: {4}",
                    inAttahmentName,
                    inTable,
                    inWhere,
                    inOrder,
                    e.ToString());
            }
            return tNumOfItems;
        }

        /// <summary>
        /// Queries the survey's location store with the caller's parts run through mFixer. It
        /// returns null on failure, with the error recorded through SetLastError.
        /// </summary>
        public override DataTable GetDBLocation(string inColumns, string inWhere, string inOrder, string inGroup)
        {
            // Resolved outside the try, so an exception from AttachmentMgr here reaches the
            // caller.
            string tLocationFilename = AttachmentMgr.Manager.GetAttachment(eSurveyAttachmentType.LocationStore, mSurvey.LocationStoreID, mSurvey);
            DataTable tRes = null;
            try
            {
                if (tLocationFilename != null)
                {
                    string tError;
                    tRes = GetDBByPath(tLocationFilename, "<DB_PASSWORD>", "Locations",
                            mFixer.Fix(inColumns), mFixer.Fix(inWhere), mFixer.Fix(inOrder), mFixer.Fix(inGroup), out tError);
                    if (tRes == null)
                    {
                        SetLastError(tError);
                    }
                }
                else
                {
                    SetLastError("Could not find location");
                    Logger.AddTrace("Could not find location");
                }
            }
            catch (System.Exception e)
            {
                SetLastError("Could not read DB Location: inColumns = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString());
                Logger.AddTrace("Could not read DB Location: inColumns = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString());
            }
            return tRes;
        }

        /// <summary>
        /// Location-store counterpart of FillListFromDBAttachment. Text and value default to
        /// __STG_NAME and __STG_ID.
        /// </summary>
        public override int FillListFromLocation(IListSource ioList,string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            string tLocationFilename = AttachmentMgr.Manager.GetAttachment(eSurveyAttachmentType.LocationStore, mSurvey.LocationStoreID, mSurvey);
            int tNumOfItems = -1;
            try
            {
                if (tLocationFilename != null)
                {
                    string tName = AltString(inTextExp, "__STG_NAME");
                    string tValue = AltString(inValueExp, "__STG_ID");
                    tNumOfItems = FillList(tLocationFilename, "Location List", ioList,
                        "<DB_PASSWORD>",
                        "Locations",
                        tName, tValue, inWhere, inOrder, inGroup, inDefaultGroupBy);
                }
                else
                {
                    SetLastError("Could not find location");
                    Logger.AddTrace("Could not find location");
                }
            }
            catch (System.Exception e)
            {
                SetLastError("Could not read DB Location List: inWhere = {0} inOrder = {1} Exception: {2}", 
                    inWhere,
                    inOrder,
                    e.ToString());
                Logger.AddTrace("Could not read DB Location List: inWhere = {0} inOrder = {1} Exception: {2}", 
                    inWhere,
                    inOrder,
                    e.ToString());
            }
            return tNumOfItems;
        }

        public override DataTable GetDBStore(string inStoreName, string inColumns, string inWhere, string inOrder, string inGroup)
        {
            DataTable tRes = null;
            Attachment tAtt = mSurvey.Attachments.GetAttachment(inStoreName);
            if (tAtt != null)
            {
                string tLocationFilename = AttachmentMgr.Manager.GetAttachment(eSurveyAttachmentType.SubjectStore, tAtt.ExtRefKey, mSurvey);
                try
                {
                    if (tLocationFilename != null)
                    {
                        string tError;
                        tRes = GetDBByPath(tLocationFilename, "<DB_PASSWORD>", "Locations",
                            mFixer.Fix(inColumns), mFixer.Fix(inWhere), mFixer.Fix(inOrder), mFixer.Fix(inGroup), out tError);
                        if (tRes == null)
                        {
                            SetLastError(tError);
                        }
                    }
                    else
                    {
                        SetLastError("Could not find store: {0}", inStoreName);
                        Logger.AddTrace("Could not find store: {0}", inStoreName);
                    }
                }
                catch (System.Exception e)
                {
                    SetLastError("Could not read DB Store: inStoreName = {4} inColumns = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString(),
                        inStoreName);
                    Logger.AddTrace("Could not read DB Store: inStoreName = {4} inColumns = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString(),
                        inStoreName);
                }
            }
            else
            {
                SetLastError("Could not find store attachment: {0}", inStoreName);
                Logger.AddTrace("Could not find store attachment: {0}", inStoreName);
            }
            return tRes;
        }

        /// <summary>
        /// Reads the current subject's store, chosen by SubSubjStoreID, so CurrentSubject must be
        /// set. For example, "15" reads store 15, while "MissingStore" or "-1" are reported as
        /// having no store.
        /// </summary>
        public override DataTable GetDBSubjectStore(string inColumns, string inWhere, string inOrder, string inGroup)
        {
            int tDBID = -1;
            DataTable tRes = null;
            try
            {
                // A non-numeric or missing subject store ID leaves -1, which is reported as "no
                // subject store".
                tDBID = int.Parse(CurrentSubject.SubSubjStoreID);
            }
            catch { }
            if (tDBID != -1)
            {
                string tLocationFilename = AttachmentMgr.Manager.GetAttachment(eSurveyAttachmentType.SubjectStore, tDBID, mSurvey);
                try
                {
                    if (tLocationFilename != null)
                    {
                        string tError; 
                        tRes = GetDBByPath(tLocationFilename, "<DB_PASSWORD>", "Locations",
                            mFixer.Fix(inColumns), mFixer.Fix(inWhere), mFixer.Fix(inOrder), mFixer.Fix(inGroup), out tError);
                        if (tRes == null)
                        {
                            SetLastError(tError);
                        }
                    }
                    else
                    {
                        SetLastError("Could not find subject store: {0}", tDBID);
                        Logger.AddTrace("Could not find subject store: {0}", tDBID);
                    }
                }
                catch (System.Exception e)
                {
                    SetLastError("Could not read DB subject Store: storeID = {4} inColumns = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString(),
                        tDBID);
                    Logger.AddTrace("Could not read DB subject Store: storeID = {4} inColumns = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        inColumns,
                        inWhere,
                        inOrder,
                        e.ToString(),
                        tDBID);
                }
            }
            else
            {
                SetLastError("Subject Does not have a subject store");
                Logger.AddTrace("Subject Does not have a subject store");
            }

            return tRes;
        }

        /// <summary>
        /// Chooses the store the same way as GetDBSubjectStore, but fills ioList instead of
        /// returning a table.
        /// </summary>
        public override int FillListFromSubjectStore(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            int tDBID = -1;
            int tNumOfItems = -1;
            try
            {
                tDBID = int.Parse(CurrentSubject.SubSubjStoreID);
            }
            catch { }
            if (tDBID != -1)
            {
                string tLocationFilename = AttachmentMgr.Manager.GetAttachment(eSurveyAttachmentType.SubjectStore, tDBID, mSurvey);

                try
                {
                    if (tLocationFilename != null)
                    {
                        string tName = AltString(inTextExp, "__STG_NAME");
                        string tValue = AltString(inValExp, "__STG_ID");

                        tNumOfItems = FillList(tLocationFilename, "SubjectStore List", ioList,
                            "<DB_PASSWORD>",
                            "Locations",
                            tName, tValue, inWhere, inOrder, inGroup, inDefaultGroupBy);
                    }
                    else
                    {
                        SetLastError("Could not find subject store: {0}", tDBID);
                        Logger.AddTrace("Could not find subject store: {0}", tDBID);
                    }
                }
                catch (System.Exception e)
                {
                    SetLastError("Could not read DB subject Store List: storeID = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        tDBID,
                        inWhere,
                        inOrder,
                        e.ToString());
                    Logger.AddTrace("Could not read DB subject Store List: storeID = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        tDBID,
                        inWhere,
                        inOrder,
                        e.ToString() );
                }
            }
            else
            {
                SetLastError("Subject Does not have a subject store");
                Logger.AddTrace("Subject Does not have a subject store");
            }
            return tNumOfItems;
        }

        public override int FillListFromStore(IListSource ioList, int inStoreID, string inSubStore, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup)
        {
            int tStoreID = -1;
            int tNumOfItems = -1;
            try
            {
                // The store is resolved from the inSubStore text. Default grouping is always off
                // here.
                tStoreID = int.Parse(inSubStore);
            }
            catch { }
            // For example, inSubStore "7" reads store 7. An empty or non-numeric value is reported
            // as "store not found".
            if (tStoreID != -1)
            {
                string tLocationFilename = AttachmentMgr.Manager.GetAttachment(eSurveyAttachmentType.SubjectStore, tStoreID, mSurvey);

                try
                {
                    if (tLocationFilename != null)
                    {
                        string tName = AltString(inTextExp, "__STG_NAME");
                        string tValue = AltString(inValExp, "__STG_ID");
                        tNumOfItems = FillList(tLocationFilename, "SubjectStore List", ioList,
                            "<DB_PASSWORD>",
                            "Locations",
                            tName, tValue, inWhere, inOrder, inGroup, false);
                    }
                    else
                    {
                        SetLastError("Could not find store: {0}", tStoreID);
                        Logger.AddTrace("Could not find store: {0}", tStoreID);
                    }
                }
                catch (System.Exception e)
                {
                    SetLastError("Could not read DB store List: storeID = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        tStoreID,
                        inWhere,
                        inOrder,
                        e.ToString());
                    Logger.AddTrace("Could not read DB store List: storeID = {0} inWhere = {1} inOrder = {2} Exception: {3}", 
                        tStoreID,
                        inWhere,
                        inOrder,
                        e.ToString() );
                }
            }
            else
            {
                SetLastError("store not found");
                Logger.AddTrace("store not found");
            }
            return tNumOfItems;
        }

        public override ITask Task
        {
            get
            {
                // Scripts see null when no task is attached, so they must check before using it.
                if (CurrTask == null)
                {
                    return null;
                }
                else
                {
                    return mULTask;
                }
            }
        }


        /// <summary>
        /// Runs each question's pre-navigation step for the current page. It returns -1 when the
        /// page has no questions or every question throws.
        /// </summary>
        internal int BeforeUpdatePageIndex(IdxChangeEventArgs e)
        {
            int tIdx = -1;
            // Every question on the page runs its pre-navigation step, even if an earlier one
            // throws. The returned index is the one from the last question that did not throw.
            foreach(ExecuteQuestion tPQ in CurrPage.Questions)
            {
                try
                {
                    tIdx = tPQ.BeforeNavigating(e);

                    // AnswerChanged runs only if BeforeNavigating did not throw for that question.
                    tPQ.AnswerChanged();
                }
                catch (Exception ex)
                {
                    Logger.AddExceptionTraceHard("QuestionForm::navigator_IndexChanged", ex);
                }
            }
            return tIdx;
        }

        /// <summary>
        /// Navigation requested by the engine is carried out by the form.
        /// </summary>
        protected override void DoNavigate(IdxChangeEventArgs inNavParams)
        {
            mQuestionForm.DoExternalNavigate(inNavParams);
        }

        #region Timers

        /// <summary>
        /// Script timers keyed case-insensitively (keys are upper-cased). Each timer's Tag keeps
        /// the key as first given, and that value is what OnTimer receives. Timer ticks arrive on
        /// the UI thread.
        /// </summary>
        private class TimersImpl : ITimers
        {
            /// <summary>
            /// Owning engine, whose UserLogic receives the timer callbacks.
            /// </summary>
            private ObneVan mSurvey;
            /// <summary>
            /// Saved timer settings from the engine's info. Only SetTimer with reactivate adds
            /// entries, and RemoveTimer clears them.
            /// </summary>
            private TimersInfo mInfo;

            /// <summary>
            /// Keys are upper-cased. Each timer's Tag holds the key as first given.
            /// </summary>
            private Dictionary<string, Timer> mTimers;
            public TimersImpl(ObneVan inSurvey, TimersInfo inInfo)
            {
                mSurvey = inSurvey;
                mInfo = inInfo;

                mTimers = new Dictionary<string, Timer>();

                Timer tTimer;
                foreach (TimersInfo.TimerInfo tInfo in mInfo.GetAllTimers())
                {
                    // Recreates the timers saved with reactivate, including their saved enabled
                    // state.
                    tTimer = GetTimer(tInfo.Key);
                    // Interval is set before Enabled, so a timer saved as enabled starts with its
                    // saved period.
                    tTimer.Interval = tInfo.Interval;
                    tTimer.Enabled = tInfo.Enabled;
                }
            }

            public int Count
            {
                get { return mTimers.Count; }
            }

            /// <summary>
            /// Returns the upper-cased dictionary keys, not the spellings kept in the Tags. For
            /// example, a timer set as "Clock" is listed as "CLOCK".
            /// </summary>
            public string[] Keys
            {
                get
                {
                    string[] tKeys = new string[Count];
                    mTimers.Keys.CopyTo(tKeys, 0);
                    return tKeys;
                }
            }

            /// <summary>
            /// Without reactivate the timer is not saved, so it is not rebuilt after a reset.
            /// </summary>
            public void SetTimer(string inKey, int inTimeoutMS)
            {
                SetTimer(inKey, inTimeoutMS, false);
            }

            public void SetTimer(string inKey, int inTimeoutMS, bool inReactivate)
            {
                Timer tTimer = GetTimer(inKey);
                if (tTimer != null)
                {
                    // Intervals below 500 ms are raised to 500. For example, 100 becomes 500.
                    tTimer.Interval = Math.Max(inTimeoutMS, 500); //Set it to no smaller then 0.5seconds
                    tTimer.Enabled = true;

                    // Only reactivated timers are saved to the info, so only they are rebuilt
                    // after a reset.
                    if (inReactivate)
                    {
                        TimersInfo.TimerInfo tInfo = new TimersInfo.TimerInfo();
                        tInfo.Key = inKey;
                        tInfo.Enabled = true;
                        // The saved interval is the one after the 500 ms floor, so a saved 100 ms
                        // request comes back as 500.
                        tInfo.Interval = tTimer.Interval;
                        mInfo.SetTimer(inKey, tInfo);
                    }
                }
            }

            public void PauseTimer(string inKey)
            {
                EnableTimer(inKey, false);
            }

            public void ResumeTimer(string inKey)
            {
                EnableTimer(inKey, true);
            }

            public void ResetTimer(string inKey)
            {
                Timer tTimer = GetTimer(inKey);
                if (tTimer != null)
                {
                    // Toggling Enabled restarts the countdown. A paused timer stays paused.
                    if (tTimer.Enabled)
                    {
                        tTimer.Enabled = false;
                        tTimer.Enabled = true;
                    }
                }
            }

            public bool IsTimerActive(string inKey)
            {
                bool tIsActive = false;
                // GetTimer creates a missing key, so querying an unknown key adds a disabled timer
                // and returns false.
                Timer tTimer = GetTimer(inKey);
                if (tTimer != null)
                {
                    tIsActive = tTimer.Enabled;
                }
                return tIsActive;
            }


            /// <summary>
            /// GetTimer creates a missing entry, so removing an unknown key creates a timer and
            /// then disposes it.
            /// </summary>
            public void RemoveTimer(string inKey)
            {
                Timer tTimer = GetTimer(inKey);
                if (tTimer != null)
                {
                    tTimer.Tick -= new EventHandler(UserTimer_Tick);
                    tTimer.Enabled = false;
                    tTimer.Dispose();
                    // Removing by the upper-cased key matches how GetTimer stored it.
                    mTimers.Remove(inKey.ToUpper());
                }
                // Saved info is cleared even when there was no live timer.
                mInfo.SetTimer(inKey, null);
            }

            /// <summary>
            /// For an unknown key a new timer is created first. Resuming it then starts a timer
            /// with the default System.Windows.Forms.Timer interval of 100 ms.
            /// </summary>
            private void EnableTimer(string inKey, bool inEnable)
            {
                Timer tTimer = GetTimer(inKey);
                if (tTimer != null)
                {
                    tTimer.Enabled = inEnable;
                    // Saved state changes only for timers that already have saved info.
                    TimersInfo.TimerInfo tInfo = mInfo.GetTimer(inKey);
                    if (tInfo != null)
                    {
                        tInfo.Enabled = inEnable;
                        mInfo.SetTimer(inKey, tInfo);
                    }
                }
            }

            private Timer GetTimer(string inKey)
            {
                Timer tTimer = null;
                // ToUpper uses the current culture, and "clock" and "Clock" reach the same timer.
                if (!mTimers.TryGetValue(inKey.ToUpper(), out tTimer))
                {
                    tTimer = new Timer();
                    // Later calls with different casing do not change this Tag.
                    tTimer.Tag = inKey;
                    // Every timer created here is hooked to UserTimer_Tick, and RemoveTimer and
                    // KillTimers unhook it before disposing.
                    tTimer.Tick += new EventHandler(UserTimer_Tick);
                    mTimers.Add(inKey.ToUpper(), tTimer);
                }
                return tTimer;
            }

            private void UserTimer_Tick(object sender, EventArgs e)
            {
                // The key comes from the timer's Tag, so one handler serves all timers.
                Timer tTimer = sender as Timer;
                if (tTimer != null)
                {
                    string tKEy = tTimer.Tag as string;
                    if (tKEy != null)
                    {
                        try
                        {
                            // Script exceptions are swallowed so one failing handler cannot stop
                            // later ticks.
                            mSurvey.UserLogic.OnTimer(tKEy);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            /// <summary>
            /// Stops and disposes every live timer but leaves mInfo alone, so InnerReset can
            /// rebuild the reactivated ones. An exception ends the loop without a report.
            /// </summary>
            public void KillTimers()
            {
                try
                {
                    foreach (Timer tTimer in mTimers.Values)
                    {
                        tTimer.Tick -= new EventHandler(UserTimer_Tick);
                        tTimer.Enabled = false;
                        tTimer.Dispose();
                    }
                    mTimers.Clear();
                }
                catch
                {
                }
            }
        }
        #endregion

        #region FileMonitors

        /// <summary>
        /// Script file monitors, keyed case-insensitively like the timers. The Tag keeps the
        /// original key for the script callback. The events are raised on thread-pool threads; the
        /// handlers pass them to the question form's (UI) thread, where the script runs, as timer
        /// ticks do.
        /// </summary>
        private class FileMonitorsImpl : IFileMonitors
        {
            /// <summary>
            /// Owning engine. Its form is used to move events onto the UI thread, and its UserLogic
            /// receives them.
            /// </summary>
            private ObneVan mSurvey;
            /// <summary>
            /// Saved monitor settings. Only SetMonitor with reactivate adds entries, and
            /// RemoveMonitor clears them.
            /// </summary>
            private FileMonitorsInfo mInfo;

            /// <summary>
            /// Keys are upper-cased, as with timers. MyMonitor provides the FileSystemWatcher-style
            /// members used here, plus a Tag.
            /// </summary>
            private Dictionary<string, MyMonitor> mMonitors;
            public FileMonitorsImpl(ObneVan inSurvey, FileMonitorsInfo inInfo)
            {
                mSurvey = inSurvey;
                mInfo = inInfo;

                mMonitors = new Dictionary<string, MyMonitor>();

                MyMonitor tMonitor;
                foreach (FileMonitorsInfo.FileMonitorInfo tInfo in mInfo.GetAllMonitors())
                {
                    tMonitor = GetMonitor(tInfo.Key);
                    tMonitor.Path = tInfo.Path;
                    tMonitor.Filter = tInfo.Filter;
                    tMonitor.EnableRaisingEvents = tInfo.Enabled;
                }
            }

            public int Count
            {
                get { return mMonitors.Count; }
            }

            public string[] Keys
            {
                get
                {
                    string[] tKeys = new string[Count];
                    mMonitors.Keys.CopyTo(tKeys, 0);
                    return tKeys;
                }
            }

            /// <summary>
            /// Without reactivate the monitor is not saved, so it is not rebuilt after a reset.
            /// </summary>
            public void SetMonitor(string inKey, string inPath, string inFilter)
            {
                SetMonitor(inKey, inPath, inFilter, false);
            }

            public void SetMonitor(string inKey, string inPath, string inFilter, bool inReactivate)
            {
                MyMonitor tMonitor = GetMonitor(inKey);
                if (tMonitor != null)
                {
                    tMonitor.Path = inPath;
                    // An empty filter watches every file.
                    tMonitor.Filter = (string.IsNullOrEmpty(inFilter)) ? "*.*" : inFilter;
                    tMonitor.EnableRaisingEvents = true; 

                    if (inReactivate)
                    {
                        FileMonitorsInfo.FileMonitorInfo tInfo = new FileMonitorsInfo.FileMonitorInfo();
                        tInfo.Key = inKey;
                        tInfo.Path = inPath;
                        // The saved filter is the one actually applied, so an empty filter is
                        // saved as *.*.
                        tInfo.Filter = tMonitor.Filter;
                        tInfo.Enabled = true;
                        mInfo.SetMonitor(inKey, tInfo);
                    }
                }
            }

            public void PauseMonitor(string inKey)
            {
                EnableMonitor(inKey, false);
            }

            public void ResumeMonitor(string inKey)
            {
                EnableMonitor(inKey, true);
            }

            public bool IsMonitorActive(string inKey)
            {
                bool tIsActive = false;
                // As with timers, checking an unknown key creates an inactive monitor.
                MyMonitor tMonitor = GetMonitor(inKey);
                if (tMonitor != null)
                {
                    tIsActive = tMonitor.EnableRaisingEvents;
                }
                return tIsActive;
            }

            /// <summary>
            /// As with timers, an unknown key is created and then disposed, and the saved info is
            /// cleared either way.
            /// </summary>
            public void RemoveMonitor(string inKey)
            {
                MyMonitor tMonitor = GetMonitor(inKey);
                if (tMonitor != null)
                {
                    tMonitor.Changed -= new FileSystemEventHandler(OnMonitor);
                    tMonitor.Created -= new FileSystemEventHandler(OnMonitor);
                    tMonitor.Deleted -= new FileSystemEventHandler(OnMonitor);
                    tMonitor.Renamed -= new RenamedEventHandler(OnMonitorRenamed);
                    tMonitor.EnableRaisingEvents = false;
                    tMonitor.Dispose();
                    // Removing by the upper-cased key matches how GetMonitor stored it.
                    mMonitors.Remove(inKey.ToUpper());
                }
                mInfo.SetMonitor(inKey, null);
            }

            /// <summary>
            /// Saved state changes only for monitors that already have saved info, as with timers.
            /// </summary>
            private void EnableMonitor(string inKey, bool inEnable)
            {
                MyMonitor tMonitor = GetMonitor(inKey);
                if (tMonitor != null)
                {
                    tMonitor.EnableRaisingEvents = inEnable;
                    FileMonitorsInfo.FileMonitorInfo tInfo = mInfo.GetMonitor(inKey);
                    if (tInfo != null)
                    {
                        tInfo.Enabled = inEnable;
                        mInfo.SetMonitor(inKey, tInfo);
                    }
                }
            }

            private MyMonitor GetMonitor(string inKey)
            {
                MyMonitor tMonitor = null;
                // ToUpper makes lookups ignore case, using the current culture.
                if (!mMonitors.TryGetValue(inKey.ToUpper(), out tMonitor))
                {
                    tMonitor = new MyMonitor();
                    tMonitor.Tag = inKey;
                    tMonitor.Changed += new FileSystemEventHandler(OnMonitor);
                    tMonitor.Created += new FileSystemEventHandler(OnMonitor);
                    tMonitor.Deleted += new FileSystemEventHandler(OnMonitor);
                    // Changed, Created and Deleted share OnMonitor. Renamed has its own handler
                    // because its arguments carry the old path and name.
                    tMonitor.Renamed += new RenamedEventHandler(OnMonitorRenamed);
                    mMonitors.Add(inKey.ToUpper(), tMonitor);
                }
                return tMonitor;
            }

            private void OnMonitorRenamed(object sender, RenamedEventArgs e)
            {
                MyMonitor tMonitor = sender as MyMonitor;
                if (tMonitor != null)
                {
                    string tKEy = tMonitor.Tag as string;
                    if (tKEy != null)
                    {
                        try
                        {
                            // Off the form's thread, the handler re-posts itself with the same
                            // arguments through BeginInvoke and returns. The repeated call on the
                            // UI thread then takes the else branch. Without a form, the script
                            // runs on the thread that raised the event.
                            if (mSurvey.mQuestionForm != null && mSurvey.mQuestionForm.InvokeRequired)
                            {
                                mSurvey.mQuestionForm.BeginInvoke(new RenamedEventHandler(OnMonitorRenamed), sender, e);
                            }
                            else
                            {
                                // A rename passes both the new and the old path and name. Other
                                // changes pass null for the old ones.
                                mSurvey.UserLogic.OnFileMonitor(tKEy, e.FullPath, e.Name, e.OldFullPath, e.OldName, (FileChangeTypes)e.ChangeType);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            private void OnMonitor(object sender, FileSystemEventArgs e)
            {
                MyMonitor tMonitor = sender as MyMonitor;
                if (tMonitor != null)
                {
                    string tKEy = tMonitor.Tag as string;
                    if (tKEy != null)
                    {
                        try
                        {
                            // Same re-posting rule as for renames, so scripts see all file events
                            // on the form's thread when a form is assigned.
                            if (mSurvey.mQuestionForm != null && mSurvey.mQuestionForm.InvokeRequired)
                            {
                                mSurvey.mQuestionForm.BeginInvoke(new FileSystemEventHandler(OnMonitor), sender, e);
                            }
                            else
                            {
                                // The WatcherChangeTypes value is cast numerically to
                                // FileChangeTypes for the script.
                                mSurvey.UserLogic.OnFileMonitor(tKEy, e.FullPath, e.Name, null, null, (FileChangeTypes)e.ChangeType);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            /// <summary>
            /// Unhooks, stops and disposes every monitor but leaves mInfo alone, so reactivated
            /// monitors can be rebuilt. An exception ends the loop without a report.
            /// </summary>
            public void KillMonitors()
            {
                try
                {
                    foreach (MyMonitor tMonitor in mMonitors.Values)
                    {
                        tMonitor.Changed -= new FileSystemEventHandler(OnMonitor);
                        tMonitor.Created -= new FileSystemEventHandler(OnMonitor);
                        tMonitor.Deleted -= new FileSystemEventHandler(OnMonitor);
                        tMonitor.Renamed -= new RenamedEventHandler(OnMonitorRenamed);
                        tMonitor.EnableRaisingEvents = false;
                        tMonitor.Dispose();
                    }
                    mMonitors.Clear();
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Raised by OnQuestionSmallEditClick with the question, comment text and right-to-left
        /// flag. Nothing happens when no handler is attached.
        /// </summary>
        public event QuestionSmallEditClickDelegate QuestionSmallEditClick;
        public delegate void QuestionSmallEditClickDelegate(PocketQuestion Question, string Comment, bool RTL);
        public void OnQuestionSmallEditClick(PocketQuestion inQuestion, string inComment, bool inRTL)
        {
            if (QuestionSmallEditClick != null)
            {
                QuestionSmallEditClick(inQuestion, inComment, inRTL);
            }
        }


        #region interfaces
        /// <summary>
        /// Forwards banner properties to the question form. Without a form, the getters return
        /// defaults (beige background, black text, empty text) and the setters do nothing. Visible
        /// has no such guard. Font settings are ignored.
        /// </summary>
        private class PPCTopBanner : ITopBanner
        {
            /// <summary>
            /// Read at every access, so the banner follows whichever form the engine holds at that
            /// moment.
            /// </summary>
            private ObneVan mParent;
            public PPCTopBanner(ObneVan inParent)
            {
                mParent = inParent;
            }
            /// <summary>
            /// The form banner has no font settings. FontSize, FontStyle and FontName return 0,
            /// Regular and null, and their setters do nothing.
            /// </summary>
            public int FontSize
            {
                get
                {
                    return 0;
                }
                set
                {
                }
            }

            /// <summary>
            /// The ARGB form of the same form property that BackColor uses, converted with ToArgb
            /// and FromArgb. For example, opaque white is -1 as ARGB.
            /// </summary>
            public int ARGBBackColor
            {
                get
                {
                    if (mParent.mQuestionForm == null)
                    {
                        Color tColor = Color.Beige;
                        return tColor.ToArgb();
                    }
                    else
                    {
                        return mParent.mQuestionForm.TopBannerBackColor.ToArgb();
                    }
                }
                set
                {
                    if (mParent.mQuestionForm != null)
                    {
                        mParent.mQuestionForm.TopBannerBackColor = Color.FromArgb(value);
                    }
                }
            }

            public Color BackColor
            {
                get
                {
                    if (mParent.mQuestionForm == null)
                    {
                        return Color.Beige;
                    }
                    else
                    {
                        return mParent.mQuestionForm.TopBannerBackColor;
                    }
                }
                set
                {
                    if (mParent.mQuestionForm != null)
                    {
                        mParent.mQuestionForm.TopBannerBackColor = value;
                    }
                }
            }

            public FontStyle FontStyle
            {
                get
                {
                    return FontStyle.Regular;
                }
                set
                {
                }
            }
            public bool Visible
            {
                get
                {
                    return mParent.mQuestionForm.TopBannerVisible;
                }
                set
                {
                    mParent.mQuestionForm.TopBannerVisible = value;
                }
            }
            public string FontName
            {
                get
                {
                    return null;
                }
                set
                {
                }
            }
            /// <summary>
            /// The ARGB form of the text color that Color exposes. Without a form it reads as
            /// black.
            /// </summary>
            public int ARGBColor
            {
                get
                {
                    if (mParent.mQuestionForm == null)
                    {
                        Color tColor = Color.Black;
                        return tColor.ToArgb();
                    }
                    else
                    {
                        return mParent.mQuestionForm.TopBannerColor.ToArgb();
                    }
                }
                set
                {
                    if (mParent.mQuestionForm != null)
                    {
                        mParent.mQuestionForm.TopBannerColor = Color.FromArgb(value);
                    }
                }
            }

            public Color Color
            {
                get
                {
                    if (mParent.mQuestionForm == null)
                    {
                        return Color.Black;
                    }
                    else
                    {
                        return mParent.mQuestionForm.TopBannerColor;
                    }
                }
                set
                {
                    if (mParent.mQuestionForm != null)
                    {
                        mParent.mQuestionForm.TopBannerColor = value;
                    }
                }
            }

            public void SetTextFormat(string inFormat, params DVar[] inVars)
            {
                string tText = null;
                try
                {
                    // A bad format string or arguments leave the banner text unchanged.
                    tText = string.Format(inFormat, inVars);
                    Text = tText;
                }
                catch
                {
                }
            }

            /// <summary>
            /// Without a form, reads give string.Empty and writes are dropped. SetTextFormat writes
            /// through this setter.
            /// </summary>
            public string Text
            {
                get
                {
                    if (mParent.mQuestionForm == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return mParent.mQuestionForm.TopBannerText;
                    }
                }
                set
                {
                    if (mParent.mQuestionForm != null)
                    {
                        mParent.mQuestionForm.TopBannerText = value;
                    }
                }
            }
        }
        #endregion

        #region pocket partners
        /// <summary>
        /// Refresh does nothing, and the info always reports itself invalid, with the text "Not
        /// valid".
        /// </summary>
        private class GPSInfoImpl : IGPSInfo
        {
            public void Refresh()
            {
            }
            
            public string AsString
            {
                get
                {
                    return "Not valid";
                }
            }

            public bool IsValid
            {
                get
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Every reading is zero, empty or DateTime.MinValue, and IsValid is false, so scripts that
        /// check IsValid skip these values.
        /// </summary>
        private class CoordinatesImpl : ICoordinates
        {
            public DateTime LastUpdate
            {
                get { return DateTime.MinValue; }
            }
            public string GetFullInfo()
            {
                return string.Empty;
            }

            public float Speed
            {
                get { return 0; }
            }
            public int SatelliteCount
            {
                get { return 0; }
            }
            public int SatellitesInViewCount
            {
                get { return 0; }
            }
            public float EllipsoidAltitude
            {
                get { return 0; }
            }
            public float SeaLevelAltitude
            {
                get { return 0; }
            }
            public float Heading
            {
                get { return 0; }
            }
            public double Latitude
            {
                get { return 0; }
            }
            public double Longitude
            {
                get { return 0; }
            }
            public string LatitudeAsString
            {
                get { return string.Empty; }
            }
            public string LongitudeAsString
            {
                get { return string.Empty; }
            }
            public string AsString
            {
                get { return string.Empty; }
            }
            public bool IsValid
            {
                get { return false; }
            }

            public void Refresh()
            {
            }

        }
        #endregion

        #region Task
        /// <summary>
        /// Exposes the current task to scripts. Every member returns an empty or -1 value when no
        /// task is set. An ID of -1 in the task means no task or location.
        /// </summary>
        private class PPCTask : ITask
        {
            /// <summary>
            /// CurrTask is read on each access, so the values follow task changes without this
            /// object being rebuilt.
            /// </summary>
            private ObneVan mParent;
            public PPCTask(ObneVan inParent)
            {
                mParent = inParent;
            }
            /// <summary>
            /// Both flags treat -1 in the task as absent. A task whose TaskID is -1 makes HasTask
            /// false even though the task object exists.
            /// </summary>
            public bool HasLocationID
            {
                get { return (mParent.CurrTask != null && mParent.CurrTask.LocationID != -1); }
            }
            public bool HasTask
            {
                get { return (mParent.CurrTask != null && mParent.CurrTask.TaskID != -1); }
            }
            /// <summary>
            /// Built from the task ID, the survey name and the location text. For example, task 5
            /// in survey S at location L gives "ID: 5 Survey: S Location:L".
            /// </summary>
            public string Title
            {
                get { return ((mParent.CurrTask == null) ? string.Empty : string.Format("ID: {0} Survey: {1} Location:{2}", mParent.CurrTask.TaskID, mParent.Survey.mName, mParent.CurrTask.LocationText)); }
            }
            public string Name
            {
                get { return ((mParent.CurrTask == null) ? string.Empty : mParent.CurrTask.Name); }
            }
            public int ID
            {
                get { return ((mParent.CurrTask == null) ? -1 : mParent.CurrTask.TaskID); }
            }
            public int LocationID
            {
                get { return ((mParent.CurrTask == null) ? -1 : mParent.CurrTask.LocationID); }
            }
            /// <summary>
            /// Wrapped as a DVar, so scripts get an empty string rather than null when there is no
            /// task.
            /// </summary>
            public DVar LocationName
            {
                get { return DVar.Create((mParent.CurrTask == null) ? string.Empty : mParent.CurrTask.LocationText); }
            }
            public DVar LocationUnique
            {
                get { return DVar.Create((mParent.CurrTask == null) ? string.Empty : mParent.CurrTask.LocationUnique); }
            }
            /// <summary>
            /// With no task, an empty DVar is returned instead of a date.
            /// </summary>
            public DVar DueDate
            {
                get { return ((mParent.CurrTask == null) ? DVar.Create() : DVar.Create(mParent.CurrTask.DueDate)); }
            }

            /// <summary>
            /// Goes through a DVar and is cast back to string, so the DVar string conversion
            /// decides the value, including the no-task case.
            /// </summary>
            public string FreeScenarioName
            {
                get { return (string)((mParent.CurrTask == null) ? DVar.Create() : DVar.Create(mParent.CurrTask.FreeScenarioName)); }
            }

            /// <summary>
            /// -1 when there is no task. Otherwise the task's own external reference ID is passed
            /// through.
            /// </summary>
            public int ExtRefID
            {
                get { return ((mParent.CurrTask == null) ? -1 : mParent.CurrTask.ExtRefID); }
            }
        }
        #endregion
        
    }
}
