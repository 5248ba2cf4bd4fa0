#define EMULATOR

using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Diagnostics;
using System.Data;
using System.Reflection;

using SurveyToGo.Logic;
using SurveyToGo.UserLogic.Interfaces;
using SurveyToGo.UserLogic;
using SurveyToGo.UserLogic.Impl;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ExecuteEngines
{
	/// <summary>
	/// This is an interface for engines that will display the survey with GUI   
	/// </summary>
	public abstract class ExecuteEngine : IUserLogicSurveyInterface
	{
        /// <summary>
        /// Signature of handlers that receive emulator log text; every DoEmulatorMessage overload
        /// ends by invoking handlers of this type with the fully formatted line.
        /// </summary>
        public delegate void EmulatorDoMessageDelegate(string Message);

        /// <summary>
        /// Receives each emulator log line. With no subscriber the DoEmulatorMessage overloads
        /// build nothing and the text is dropped.
        /// </summary>
        public event EmulatorDoMessageDelegate EmulatorDoMessage;
        /// <summary>
        /// Sends an error string through the same emulator log channel as all other diagnostics, so
        /// it reaches EmulatorDoMessage subscribers and nothing else.
        /// </summary>
        public void ReportError(string inString)
        {
            DoEmulatorMessage(inString);
        }
        #region Display

        /// <summary>
        /// Kinds of event that Display hands to an IExecuteEngineDisplay target, together with a
        /// free-form parameter array.
        /// </summary>
        public enum eDisplayEvent
        {
            ChapterStart,
            ChapterEnd,
        }
        /// <summary>
        /// Receiver for execution display events. Display calls it inside a try block and discards
        /// any exception the target throws, so a faulty target cannot stop navigation.
        /// </summary>
        public interface IExecuteEngineDisplay
        {
            void Display(eDisplayEvent inEvent, object[] inParams);
        }

        /// <summary>
        /// Callback for EnumQuestions; returning false stops the enumeration at that question.
        /// </summary>
        public delegate bool QuestionIteratorHandler(ExecuteQuestion inQuestion);

        /// <summary>
        /// Target set through DisplayTarget; Display does nothing while it is null.
        /// </summary>
        IExecuteEngineDisplay mDisplayTarget = null;
        /// <summary>
        /// Second gate for Display: events are forwarded only while this flag is true and a target
        /// is set.
        /// </summary>
        bool mDisplayExecutionData = false;

        /// <summary>
        /// Plain accessor for the display target; setting null turns event forwarding off.
        /// </summary>
        public IExecuteEngineDisplay DisplayTarget
        {
            get
            {
                return mDisplayTarget;
            }
            set
            {
                mDisplayTarget = value;
            }
        }
        /// <summary>
        /// Forwards one event with its parameters to the display target when both the flag and the
        /// target allow it. Exceptions from the target are swallowed, so callers never see display
        /// failures.
        /// </summary>
        public void Display(eDisplayEvent inEvent, params Object[] inParams)
        {
            if (mDisplayExecutionData && mDisplayTarget != null)
            {
                try
                {
                    mDisplayTarget.Display(inEvent, inParams);
                }
                catch
                {
                }
            }
        }
        #endregion
        // constants for a question that is depented on another one in the preceeding page
        #region consts
        protected const string cBasicPipingPrefix = "<#ANSWER(";
        /// <summary>
        /// Closing half of an answer piping token; cBasicPipingPrefix opens it, and the reference
        /// to the answer sits between the two.
        /// </summary>
        protected const string cBasicPipingSuffix = ")#>";
        #endregion
        #region Members
        // chapter data
        protected ExecuteChapter mRootChapter = null;
        /// <summary>
        /// Chapter of the last question whose entrance was checked or which was started.
        /// StartChapter, CanEnterChapter and EndChapter compare against it to detect when execution
        /// crosses a chapter boundary; CheckPageEntranceRule changes it only temporarily and
        /// restores it.
        /// </summary>
        protected ExecuteChapter mLastCheckedChapter = null;
        /// <summary>
        /// Shared state created in BuildQuestionsArray and handed to every ExecuteChapter: chapter
        /// intro and closer maps, jump targets, the chapter-ID lookup, random group info, the
        /// current iteration chapter and the navigation stack.
        /// </summary>
        ExecuteEngineData mEngineData = null;
        /// <summary>
        /// Value of mEngineData.mChapterIntroIdx after the chapter tree was built; that counter
        /// starts at the question count.
        /// </summary>
        int mLastChapterIntroIdx;
        /// <summary>
        /// Per-subject execution data read from the subject's SerBag by LoadSerBag and written back
        /// by SaveSerBag; it carries the navigation stack, the script variables returned by Vars
        /// and cached scale orders.
        /// </summary>
        protected ExecuteData mInfo = null;
        /// <summary>
        /// The same object as mInfo seen through IExecuteData; GetRandomForScale reads and stores
        /// cached scale orders through it.
        /// </summary>
        IExecuteData mPublicInfo = null;

        /// <summary>
        /// gets a string that will be displayed as bottom hint in the UL Execution form
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        protected internal abstract string GetEEString(eExecuteEngineStrings inString);

        /// <summary>
        /// Called from the base constructor, so an override runs before the derived class's
        /// constructor body and cannot rely on state set there.
        /// </summary>
        protected abstract bool ShouldUseHTML();
        /// <summary>
        /// Platform hook that turns a navigation request into a UI move; GotoQuestion, GotoChapter,
        /// GotoNext and GotoPrev all end here.
        /// </summary>
        protected abstract void DoNavigate(IdxChangeEventArgs inNavParams);

        // interfaces
        IUIMgr mUIMgr = null;
        /// <summary>
        /// Created on first call to GetULValues.
        /// </summary>
        IULValues mULValue = null;
        /// <summary>
        /// Created on first call to GetConnectionMgr through the overridable CreateConnectionMgr.
        /// </summary>
        IConnectionMgr mConnectionMgr = null;

        /// <summary>
        /// Iteration currently running inside an iteration chapter, -1 when none. Cleared with each
        /// subject, set when an iteration starts, and restored from NavigationEvent entries when
        /// going back.
        /// </summary>
        int mCurrentIterationID = -1;

        // parent
        protected ExecuteEngine mParentEngine = null;

        // subject variables
        eSurveyStatus mCurrSubjectStatus = eSurveyStatus.New;
        /// <summary>
        /// ID given to the Subject that Reset creates when a new subject starts.
        /// </summary>
        protected int mNextSubjectID = -1;
        /// <summary>
        /// Copied into Subject.ClientSTGVersion by each navigation outside edit mode.
        /// </summary>
        protected string mClientVersion = String.Empty;
        /// <summary>
        /// Subject being executed; almost every answer, date and quota member reads it, so it has
        /// to be set by Reset, Init or CurrentSubject before navigation.
        /// </summary>
        protected Subject mCurrSubject = null;

        // survey and execution data
        protected Survey mSurvey = null;
        /// <summary>
        /// Execution order of ExecuteQuestion objects, including chapter intro entries. While
        /// RandomizeSurvey runs, slots of random-group questions briefly hold boxed group numbers
        /// instead.
        /// </summary>
        protected ArrayList mQuestions = new ArrayList();
        /// <summary>
        /// The list object that BuildQuestionsArray filled, so RandomizeSurvey's in-place changes
        /// show through it too. InitByCurrSubject can replace mQuestions with a new list, and
        /// InitQuestionsArray switches back to this one before preparing a new subject.
        /// </summary>
        protected ArrayList mQuestionsOrig = null;
        /// <summary>
        /// Questions whose answers CollectSelectedAnswers summarizes; the chapters add to it
        /// through the reference in mEngineData.mSelectedQuestions.
        /// </summary>
        protected ArrayList mSelectedQuestions = new ArrayList();
        /// <summary>
        /// Cleared on every full question rebuild; exposed through ListOfNamedScores.
        /// </summary>
        ArrayList mListOfNamedScores = new ArrayList();
        /// <summary>
        /// Surveyor passed to Init; CalcSubjectBuckets stamps its user ID on each bucket record.
        /// </summary>
        protected Surveyor mSurveyor = null;			// the surveyor who surveys
        /// <summary>
        /// When false, RandomizeSurvey leaves answer and question order untouched.
        /// </summary>
        protected bool mAllowRandom = true;				// should we allow survey randomization
        /// <summary>
        /// When false, jump rules, entrance rules and dependency-based page breaks are all ignored.
        /// </summary>
        protected bool mUseRules = true;				// should we use rules    
        /// <summary>
        /// Stored as comma-separated IDs such as "5,9,2", produced by ClearAllSubjectAnswers and
        /// saved on the subject so InitByCurrSubject can rebuild the same order.
        /// </summary>
        protected string mQuestionIDsByOrder = String.Empty;	// this is the order of the questions when the survey was just read

        /// <summary>
        /// Maps a chapter ID to the index of its intro entry. Chapter jumps from rules or from
        /// JumpToChapter navigation become that index, and GetPageIdx then finds its page.
        /// </summary>
        protected Dictionary<int, int> mChapterIntros = new Dictionary<int, int>();
        /// <summary>
        /// Maps a chapter ID to its closing question; ChapterWasFilled reports that question's
        /// WasFilled.
        /// </summary>
        protected Dictionary<int, ExecuteQuestion> mChapterClosers = new Dictionary<int, ExecuteQuestion>();

        /// <summary>
        /// Lets InitQuestionsArray reshuffle for the next subject. UpdatePageIndex sets it on every
        /// navigation, GetRandomForScale sets it when there is no execution data, and
        /// RandomizeSurvey clears it.
        /// </summary>
        protected bool mNeedsReRandom = true;

        // this is the user logic object
        IUserLogic mUserLogic = null;
        /// <summary>
        /// User logic seen through IUserAccessiable; GetParent hands a child engine's caller this
        /// object from the parent engine.
        /// </summary>
        protected IUserAccessiable mUAUserLogic = null;

        // this is the number of questions that actually are shown on the display devices        
        protected int mDisplayQuesCount = 0;

        // edit mode, include or exclude excluded questions
        protected bool mIncludeExcluded = false;
        /// <summary>
        /// Set by Reset; while true, UpdatePageIndex leaves the subject's submit time and version
        /// stamps alone.
        /// </summary>
        protected bool mEditMode = false;
        /// <summary>
        /// Raised by the NumOfQuesInPage setter when the value changes; it forces
        /// InitQuestionsArray and InitPagesArray into a full rebuild, and BuildPagesArray clears
        /// it.
        /// </summary>
        protected bool mNumOfQuesInPageChanegd = false;
        /// <summary>
        /// Cached result of ShouldUseHTML taken in the constructor.
        /// </summary>
        protected bool mUseHTML = false;

        // the pages
        protected List<ExecutePage> mPages = new List<ExecutePage>();

        // the current index in mQuestions that we are at
        int mCurrArrayIndex;

        // the current index in mPages that we are at
        int mCurrPageArrayIndex = -1;

        // number of questions in a page
        protected int mNumQuesInPage = 1;

        // paging mode
        protected ePagingMode mPagingMode;

        // quotas check
        bool mCheckQuotas = false;

        // randomization
        protected bool mHasRandomTopAns = false;
        /// <summary>
        /// Set by RandomizeSurvey when any question belongs to a random group; it makes
        /// InitQuestionsArray reshuffle and InitPagesArray rebuild pages, because order may differ
        /// between subjects.
        /// </summary>
        protected bool mHasRandomQuestions = false;	// if there is a random group it it
        /// <summary>
        /// Result of AddQuestionsToArray; when true, InitQuestionsArray rebuilds the flat list from
        /// the chapter tree before reshuffling.
        /// </summary>
        protected bool mHasRandomChapters = false;
        /// <summary>
        /// Shared generator created on first use of Rand.
        /// </summary>
        protected Random mRand;

        // should questions in the page have buttons that are linked
        // to other questions inside the survey
        protected bool[] mJumpToBuckets;

        // the last error set by the user logic API
        string mULLastError = null;

        // emulator flags
        public bool mEmuShouldSubmit = false;
        /// <summary>
        /// When true, ShouldSubmit asks DoShouldSubmit even if the survey does not prompt on
        /// submit.
        /// </summary>
        public bool mEmuShouldCancel = false;
        /// <summary>
        /// Same as mEmuShouldSubmit for the cancel prompt in ShouldCancel.
        /// </summary>
        public bool mEmuShouldFilter = false;
        /// <summary>
        /// Returned by IsEmulator.
        /// </summary>
        protected bool mEmu = false;

        /// <summary>
        /// Caches ShouldUseHTML immediately; see the note on that method about running before the
        /// derived constructor.
        /// </summary>
        public ExecuteEngine()
        {
            mUseHTML = ShouldUseHTML();
        }

        /// <summary>
        /// Asks the user logic for its list sources; any exception, including a missing user logic,
        /// yields null.
        /// </summary>
        public ListSourceHeader[] ListSourceHeaders
        {
            get
            {
                ListSourceHeader[] retVal = null;
                try
                {
                    retVal = mUserLogic.GetListSources();
                }
                catch (Exception e)
                {
                    e.ToString();
                }
                return retVal;
            }
        }

        /// <summary>
        /// Asks the user logic for its custom actions; any exception yields null.
        /// </summary>
        public CustomActionHeader[] CustomActionHeaders
        {
            get
            {
                CustomActionHeader[] retVal = null;
                try
                {
                    retVal = mUserLogic.GetCustomActions();
                }
                catch (Exception e)
                {
                    e.ToString();
                }
                return retVal;
            }
        }

        /// <summary>
        /// Reports how the subject ended to the user logic (OnCancel, OnSave, OnSubmit or
        /// OnFilter), logs it and calls InnerFinish. A submitted subject whose FilteredOut holds a
        /// question ID rather than -1 is reported as filtered. An exception from the user logic
        /// skips both the log line and InnerFinish.
        /// </summary>
        public void SubjectEnded(eEndReason inReason)
        {
            try
            {
                string reason = String.Empty;
                switch (inReason)
                {
                    case eEndReason.Canceled:
                        mUserLogic.OnCancel();
                        reason = "Canceled";
                        break;
                    case eEndReason.Saved:
                        mUserLogic.OnSave();
                        reason = "Saved";
                        break;
                    case eEndReason.Submit:
                        if (mCurrSubject.FilteredOut != -1)
                        {
                            mUserLogic.OnFilter();
                            reason = "Filtered";
                        }
                        else
                        {
                            mUserLogic.OnSubmit();
                            reason = "Submitted";
                        }
                        break;
                }
                DoEmulatorMessage("***** Subject " + reason + "*****");
                InnerFinish();
            }
            catch { }
        }

        /// <summary>
        /// Hook run after SubjectEnded has notified the user logic.
        /// </summary>
        protected virtual void InnerFinish() { }

        /// <summary>
        /// Asks the user logic whether a custom action can run now; any exception counts as not
        /// available.
        /// </summary>
        public bool IsActionAvailable(int inActionID)
        {
            bool retVal = false;
            try
            {
                retVal = mUserLogic.CheckCustomAction(inActionID);
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Runs a custom action by ID; exceptions from the user logic are swallowed.
        /// </summary>
        public void DoAction(int inActionID)
        {
            try
            {
                mUserLogic.DoCustomAction(inActionID);
            }
            catch { }
        }

        /// <summary>
        /// Built on first use from the current survey; ClearMembers drops it in Init so a new
        /// survey gets a new model.
        /// </summary>
        protected ScoreModel ScoreModel
        {
            get
            {
                if (mScoreModel == null)
                {
                    mScoreModel = new ScoreModel();
                    mScoreModel.Init(mSurvey);
                }
                return mScoreModel;
            }
        }

        /// <summary>
        /// A parent makes this engine a child: IsChild turns true and GetParent returns the
        /// parent's user logic.
        /// </summary>
        public void SetParentEngine(ExecuteEngine inEngine)
        {
            mParentEngine = inEngine;
        }

        /// <summary>
        /// True once SetParentEngine received a non-null engine.
        /// </summary>
        public bool IsChild
        {
            get
            {
                return mParentEngine != null;
            }
        }

        /// <summary>
        /// Gets an initializes the random generator
        /// </summary>
        public Random Rand
        {
            // Creates the generator the first time it is read. Members that use mRand directly get
            // the same object only after this getter has run once.
            get
            {
                if (mRand == null)
                {
                    mRand = new Random();
                }
                return mRand;
            }
        }

        /// <summary>
        /// Free movement on pages
        /// </summary>
        protected bool mFreelyJumpToPage = false;

        /// <summary>
        /// Set true by GoToPrevPage and false by GoToNextPage, so during scripts run by those moves
        /// it tells which direction is in progress.
        /// </summary>
        protected bool mIsGoingBack = false;
        /// <summary>
        /// Exposes the current navigation direction to scripts.
        /// </summary>
        public bool IsGoingBack()
        {
            return mIsGoingBack;
        }

        /// <summary>
        /// Backing field for ScoreModel; null until first use or after ClearMembers.
        /// </summary>
        ScoreModel mScoreModel = null;
        /// <summary>
        /// Returns the live list, which is cleared whenever the question array is fully rebuilt.
        /// </summary>
        public ArrayList ListOfNamedScores
        {
            get
            {
                return mListOfNamedScores;
            }
        }

        /// <summary>
        /// Gives subclasses access to the user-logic object that InitUserLogic created.
        /// </summary>
        protected IUserLogic UserLogic
        {
            set
            {
                mUserLogic = value;
            }
            get
            {
                return mUserLogic;
            }
        }
        #region Buckets
        // buckets and quotas
        protected Bucket[] mBuckets = null;
        /// <summary>
        /// Sets the bucket array for checking buckets remaining after preloading
        /// the quotas
        /// </summary>
        public Bucket[] Buckets
        {
            // BuildBucketQuestions reads this array on each full question rebuild to size
            // mBucketResults, and CalcBuckets pairs both arrays by position, so the two stay in
            // step only if this is set before that rebuild.
            set
            {
                mBuckets = value;
            }
            get { return mBuckets; }
        }
        /// <summary>
        /// Calculates bucket data for a given subject
        /// </summary>
        /// <param name="subjectId">The subject for whom we're building buckets.</param>
        /// <returns></returns>
        public BucketSubject[] CalcSubjectBuckets(int subjectId)
        {
            // create a list of buckets
            List<BucketSubject> subjectBuckets = new List<BucketSubject>();

            // Collects one record for every bucket where the user logic counts a hit for the
            // current answers (CalcBucket above 0), stamped with bucket, instance, subject, survey
            // and surveyor IDs. Any exception ends the scan quietly and returns the records
            // gathered so far, or an empty array when there are no buckets.
            try
            {
                if (mBuckets != null)
                {
                    BucketSubject curr;
                    foreach (Bucket b in mBuckets)
                    {
                        // check the quota to ensure there is a hit
                        if (mUserLogic.CalcBucket(b.BucketID) > 0)
                        {
                            curr = new BucketSubject();
                            curr.BucketID = b.BucketID;
                            curr.InstanceID = b.InstanceID;
                            curr.SubjectID = subjectId;
                            curr.SurveyID = this.Survey.ID;
                            curr.UserID = this.Surveyor.mUserID;
                            subjectBuckets.Add(curr);
                        }
                    }
                }
            }
            catch { }

            // return the array
            return subjectBuckets.ToArray();
        }

        /// <summary>
        /// The survey passed to Init.
        /// </summary>
        public Survey Survey
        {
            get
            {
                return mSurvey;
            }
        }

        /// <summary>
        /// Value cached from ShouldUseHTML at construction.
        /// </summary>
        public bool UseHTML
        {
            get
            {
                return mUseHTML;
            }
        }

        /// <summary>
        /// When true, CanExitPage lets JumpToPageIdx navigation leave a page even if its answers do
        /// not validate.
        /// </summary>
        public bool FreelyJumpToPage
        {
            get
            {
                return mFreelyJumpToPage;
            }
            set
            {
                mFreelyJumpToPage = value;
            }
        }

        /// <summary>
        /// The surveyor passed to Init.
        /// </summary>
        public Surveyor Surveyor
        {
            get
            {
                return mSurveyor;
            }
        }

        /// <summary>
        /// Copied into mEngineData.mIncludeExcluded when the question array is rebuilt, so a change
        /// takes effect on the next full rebuild.
        /// </summary>
        public bool IncludeExcluded
        {
            get
            {
                return mIncludeExcluded;
            }
            set
            {
                mIncludeExcluded = value;
            }
        }

        /// <summary>
        /// Checked by RandomizeSurvey together with the survey's own randomization flag.
        /// </summary>
        public bool AllowRandom
        {
            get
            {
                return mAllowRandom;
            }
            set
            {
                mAllowRandom = value;
            }
        }

        /// <summary>
        /// Question at mCurrArrayIndex, or null when the index is -1 or out of range.
        /// </summary>
        public ExecuteQuestion CurrQuestion
        {
            get
            {
                try
                {
                    return (mCurrArrayIndex >= 0 && mCurrArrayIndex < mQuestions.Count) ? (ExecuteQuestion)mQuestions[mCurrArrayIndex] : null;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// First entry of the execution order, or null for an empty list.
        /// </summary>
        public ExecuteQuestion FirstQuesInSurvey
        {
            get
            {
                try
                {
                    return (mQuestions.Count > 0) ? (ExecuteQuestion)mQuestions[0] : null;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Right-to-left flag of the survey.
        /// </summary>
        public bool RTL
        {
            get
            {
                return mSurvey.IsRTL;
            }
        }

        /// <summary>
        /// Size of the execution list, including chapter intro entries.
        /// </summary>
        public int QuestionsCount
        {
            get
            {
                return mQuestions.Count;
            }
        }

        /// <summary>
        /// Count computed by SetQuestionIndices, including the extra pages of matrix questions.
        /// </summary>
        public int DisplayQuesCount
        {
            get
            {
                return mDisplayQuesCount;
            }
        }

        /// <summary>
        /// Moves the page cursor to the page that holds the question with this question index.
        /// GetPageIdx returns -1 for -1 and the last page index when no page holds the question.
        /// </summary>
        public void SetCurrPage(int inQuesIdx)
        {
            mCurrPageArrayIndex = GetPageIdx(inQuesIdx);
        }

        /// <summary>
        /// Installs a subject and positions the engine; the result is -5 when no navigation ran,
        /// otherwise what UpdatePageIndex or the quota check produced. A fresh or modified subject
        /// is navigated from before the first page; a subject resumed inside the survey rechecks
        /// entrance rules and reruns StartSurvey and the start scripts of its page. outFilledOne
        /// tells whether any quota currently counts this subject.
        /// </summary>
        public int SetCurrentSubject(Subject inSubject, bool inModify, bool inSkipQuotas, out bool outFilledOne)
        {
            int retVal = -5;
            outFilledOne = false;
            CurrentSubject = inSubject;
            if (mCurrArrayIndex <= 0 || inModify)
            {
                mCurrPageArrayIndex = -1;
                retVal = UpdatePageIndex(IdxChangeEventArgs.CreateEmptyArgs());
            }
            else
            {
                CheckPageEntranceRule();
                RunRestart();
                RunStartScripts();
            }

            // Quotas are checked only when nothing else ended navigation: -5 (no navigation) or 0
            // (plain move).
            if (retVal == -5 || retVal == 0)
            {
                int origRetVal = retVal;
                // A null question checks every bucket; a Filter or Cancel decision arrives in
                // retVal.
                HandleBucketQuestion(null, ref retVal, null, null);
                // With bucket results, outFilledOne becomes true at the first bucket with a hit;
                // without buckets it is true.
                if (mBucketResults != null && mBucketResults.Length > 0)
                {
                    for (int i = 0; !outFilledOne && i < mBucketResults.Length; i++)
                    {
                        outFilledOne = mBucketResults[i] > 0;
                    }
                }
                else
                {
                    outFilledOne = true;
                }
                // The caller can ask for the quota status only, discarding any Filter or Cancel
                // the check produced.
                if (inSkipQuotas)
                {
                    retVal = origRetVal;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Runs the user logic's StartSurvey when a subject is reset; exceptions are swallowed.
        /// </summary>
        private void RunStart()
        {
            try
            {
                if (mUserLogic != null)
                {
                    mUserLogic.StartSurvey();
                }
            }
            catch { }
        }

        /// <summary>
        /// Reruns StartSurvey when SetCurrentSubject resumes a subject at an existing position;
        /// exceptions are swallowed.
        /// </summary>
        private void RunRestart()
        {
            try
            {
                if (mUserLogic != null)
                {
                    mUserLogic.StartSurvey();
                }
            }
            catch { }
        }

        /// <summary>
        /// The subject being executed.
        /// </summary>
        public Subject CurrentSubject
        {
            get
            {
                return mCurrSubject;
            }
            // Null is ignored. Otherwise all cursors and the last checked chapter are cleared, and
            // a subject that already has answers gets its order, answers and position restored
            // through InitByCurrSubject.
            set
            {
                if (value != null)
                {
                    mCurrSubject = value;
                    mCurrArrayIndex = -1;
                    mCurrentIterationID = -1;
                    mCurrPageArrayIndex = -1;
                    mLastCheckedChapter = null;
                    // A subject with no answers starts from the current question list and position
                    // -1.
                    if (mCurrSubject.SubjectAnswers.Count > 0)
                    {
                        InitByCurrSubject();
                    }
                }
            }
        }

        /// <summary>
        /// Set by Reset from its inEditMode argument.
        /// </summary>
        public bool EditMode
        {
            get
            {
                return mEditMode;
            }
        }

        /// <summary>
        /// Turning rules off makes GetJumpInfo return Next, CheckPageEntranceRule only test
        /// QuestionWillNeverBeShown, and BuildPagesArray ignore jump and dependency page breaks.
        /// </summary>
        public bool UseRules
        {
            get
            {
                return mUseRules;
            }
            set
            {
                mUseRules = value;
            }
        }

        /// <summary>
        /// A chapter without a registered closer counts as filled; otherwise the closer's WasFilled
        /// decides.
        /// </summary>
        public bool ChapterWasFilled(int inChapterID)
        {
            bool retVal = true;
            ExecuteQuestion closer;
            if (mChapterClosers.TryGetValue(inChapterID, out closer) && closer != null)
            {
                retVal = closer.WasFilled;
            }
            return retVal;
        }

        /// <summary>
        /// Question index to the buckets whose user-logic dependencies include that question; built
        /// by BuildBucketQuestions and used by HandleBucketQuestion to check only the buckets a
        /// question affects.
        /// </summary>
        protected Dictionary<int, List<Bucket>> mBucketQuestions = null;
        /// <summary>
        /// Latest CalcBucket result per bucket, in the same order as mBuckets; zeroed by
        /// ResetBuckets.
        /// </summary>
        protected int[] mBucketResults = null;


        #region Exceeding buckets
        /// <summary>
        /// Uses the bucket's own name, falling back to the survey's bucket name table by ID; null
        /// only for a null bucket.
        /// </summary>
        public string GetBucketName(Bucket inBucket)
        {
            string outName = null;
            if (inBucket != null)
            {
                outName = inBucket.Name;
                if (String.IsNullOrEmpty(outName))
                {
                    outName = this.GetBucketNameByID(inBucket.BucketID);
                }
            }
            return outName;
        }

        /// <summary>
        /// Gets the name of a bucket by its ID.
        /// </summary>
        /// <param name="inID"></param>
        /// <returns>If it's found, the bucket's name. Otherwise, an empty string.</returns>
        public string GetBucketNameByID(int inID)
        {
            // Empty when the survey has no name for this ID.
            string name = String.Empty;
            BucketName bn = mSurvey.BucketNames.GetBucketNameByID(inID);
            if (bn != null)
            {
                name = bn.Name;
            }
            return name;
        }
        /// <summary>
        /// Runs the quota check for one bucket question, or for every bucket when inQuestion is
        /// null. Each exceeding bucket from CalcBuckets goes first to the user logic's
        /// OnQuotaFilled; Filter or Cancel sets ioJumpInfo and stops. A Default result or an
        /// exception falls back to the bucket's configured handling, which acts only on a full
        /// quota. Returns true once a stop was decided; later buckets are then skipped.
        /// </summary>
        protected bool HandleBucketQuestion(ExecuteQuestion inQuestion, ref int ioJumpInfo, IdxChangeEventArgs ioEventArgs, StringBuilder inSbLog)
        {
            bool outStopNavigation = false;
            // if the question is null or a bucket question
            if (inQuestion == null || inQuestion.IsBucketQuestion)
            {
                // calc current buckets
                Bucket[] buckets = CalcBuckets(inQuestion == null ? null : mBucketQuestions[inQuestion.mIdx], inSbLog);
                if (buckets != null)
                {
                    foreach (Bucket bucket in buckets)
                    {
                        if (outStopNavigation)
                            break;

                        bool defaultMessageHandling = true;

                        // determine what to do here if we exceeded buckets
                        try
                        {
                            // The question position is passed 1-based, -1 for the survey-wide
                            // check.
                            eQuotaFilledResult result = mUserLogic.OnQuotaFilled(GetBucketName(bucket), bucket.BucketID, (eQuotaExceedActionType)bucket.ExceedAction, (eQuotaExceedType)bucket.Exceed, inQuestion == null ? -1 : (inQuestion.mIdx + 1));
                            // Any non-Default result replaces the configured handling; results
                            // other than Filter and Cancel just let navigation continue.
                            if (result != eQuotaFilledResult.Default)
                            {
                                // there is an OnQuotaFilled event; so we don't want to use the label as
                                // the custom message anymore. the custom message is the return from the event.
                                defaultMessageHandling = false;

                                switch (result)
                                {
                                    case eQuotaFilledResult.Filter:
                                        if (ioEventArgs != null)
                                        {
                                            ioEventArgs.DoNotShowAnyMessage = true;
                                        }
                                        // The caller treats FilterOut like a filter jump rule:
                                        // GoToNextPage records the filtering question and exits
                                        // the survey.
                                        ioJumpInfo = Question.kJumpInfo_FilterOut;
                                        outStopNavigation = true;
                                        break;
                                    case eQuotaFilledResult.Cancel:
                                        if (ioEventArgs != null)
                                        {
                                            ioEventArgs.DoNotShowAnyMessage = true;
                                        }
                                        ioJumpInfo = Question.kJumpInfo_Cancel;
                                        outStopNavigation = true;
                                        break;
                                }
                            } // if the result is not go on with survey
                        }
                        catch { }
                        // Reached when OnQuotaFilled returned Default or threw.
                        if (defaultMessageHandling)
                        {
                            switch (bucket.Exceed)
                            {
                                // Only a full quota (past target plus allowed excess) is acted on;
                                // a bucket marked only ExceedTarget gets no message and no jump
                                // here.
                                case Bucket.ExceedType.ExceedExceed:
                                    {
                                        if (inQuestion != null)
                                        {
                                            // There's no OnQuotaFilled method, so we're going to do things
                                            // the old fashioned way.
                                            string label = null;
                                            try
                                            {
                                                label = mSurvey.GetTranslatedBucketMessage(bucket.BucketID, null);
                                            }
                                            catch { }

                                            // check to see if the label is empty.
                                            bool isCustomMessage = false;
                                            // An empty or whitespace translated message falls back
                                            // to the engine's quota-exceeded text with the bucket
                                            // name put into {0}; a format failure keeps the
                                            // unformatted text.
                                            if (String.IsNullOrEmpty(label) || label.Trim() == String.Empty)
                                            {
                                                // The engine string is not marked custom, so
                                                // NonDefaultMessage stays false.
                                                label = GetEEString(eExecuteEngineStrings.EEQuotaExceeded);
                                                try
                                                {
                                                    label = String.Format(label, GetBucketName(bucket));
                                                }
                                                catch { }
                                            }
                                            else
                                            {
                                                isCustomMessage = true;
                                            }

                                            // With event args the message travels back with the
                                            // navigation result; without them it becomes the
                                            // question's own error text.
                                            if (ioEventArgs != null)
                                            {
                                                ioEventArgs.Message = label;
                                                ioEventArgs.NonDefaultMessage = isCustomMessage;
                                            }
                                            else
                                            {
                                                inQuestion.UpdateErrorMsg(label);
                                            }
                                        }

                                        // do the midway action
                                        switch (bucket.ExceedAction)
                                        {
                                            // Cancel and Filter stop navigation; any other exceed
                                            // action only shows the message.
                                            case Bucket.ExceedActionType.Cancel:
                                                // go backwards
                                                ioJumpInfo = Question.kJumpInfo_Cancel;
                                                outStopNavigation = true;
                                                break;
                                            case Bucket.ExceedActionType.Filter:
                                                // filter
                                                ioJumpInfo = Question.kJumpInfo_FilterOut;
                                                outStopNavigation = true;
                                                break;
                                        }
                                        break;
                                    }
                            } // switch
                        }
                    }
                }
            }

            // return position
            return outStopNavigation;
        }

        /// <summary>
        /// Recalculates bucket hits and returns those over target, or null when none. A null list
        /// means every bucket. For each bucket the user logic's hit for this subject goes into
        /// mBucketResults; a positive hit is added to CountCurr plus GetBucketCount. Example:
        /// CountCurr 8, local 1, hit 1, target 10, exceed 0 gives 10, not over; with local 2 the 11
        /// passes both limits, so Exceed becomes ExceedExceed and the scan stops there.
        /// </summary>
        protected Bucket[] CalcBuckets(List<Bucket> inBuckets, StringBuilder inSbLog)
        {
            List<Bucket> exceedingBuckets = new List<Bucket>();
            bool anyExceeding = false;
            bool anyFull = false;


            if (mBuckets != null)
            {
                Bucket currBucket = null;
                int bucketsLen = mBuckets.Length;
                int prevResult = 0;
                for (int i = 0; !anyFull && i < bucketsLen; i++)
                {
                    // anyExceeding is per bucket; anyFull ends the scan after the first full
                    // bucket, so later buckets keep their earlier results.
                    anyExceeding = false;
                    currBucket = mBuckets[i];

                    // either we want to check all the buckets in the execution or if we
                    // are chechinig ceded buckets, check only those that are checked
                    if (inBuckets == null || inBuckets.Contains(currBucket))
                    {
                        // calc the bucket
                        prevResult = mBucketResults[i];
                        // The result is stored even when zero, so a bucket this subject no longer
                        // hits is cleared.
                        if ((mBucketResults[i] = mUserLogic.CalcBucket(currBucket.BucketID)) > 0)
                        {
                            // Logs only a change of hit count, so repeated checks do not repeat
                            // the line.
                            if (inSbLog != null && prevResult != mBucketResults[i])
                            {
                                inSbLog.AppendLine("\tQuota was filled: Bucket Name[" + GetBucketName(currBucket) + "]");
                            }

                            // Check dat count
                            int totalCount = currBucket.CountCurr + GetBucketCount(currBucket.BucketID, mCurrSubject.ID);
                            // Past target only: marked ExceedTarget; the next test can upgrade it
                            // to ExceedExceed.
                            if ((totalCount + mBucketResults[i]) > currBucket.CountTarget)
                            {
                                currBucket.Exceed = Bucket.ExceedType.ExceedTarget;
                                anyExceeding = true;
                            }

                            // check to see if quota is full
                            if ((totalCount + mBucketResults[i]) > (currBucket.CountTarget + currBucket.CountExceed))
                            {
                                // Past target plus allowed excess: the quota is full and the scan
                                // ends after this bucket.
                                currBucket.Exceed = Bucket.ExceedType.ExceedExceed;
                                anyFull = anyExceeding = true;
                            }

                            // Check to see if we've exceeded the target (this check needs to come after
                            // the exceed check because of an outward assumption that the exceed check 
                            // comes first).
                            if (anyExceeding)
                            {
                                exceedingBuckets.Add(currBucket);
                            }
                        }
                    }
                }
            }

            // Callers test for null rather than an empty array.
            if (exceedingBuckets.Count == 0)
                return null;

            return exceedingBuckets.ToArray();

        }
        /// <summary>
        /// Subclass hook for the locally stored count of a bucket; every caller passes the current
        /// subject's ID as the one to ignore and adds the result to CountCurr.
        /// </summary>
        protected abstract int GetBucketCount(int bucketId, int inIgnoreSubjectID);

        /// <summary>
        /// True when some bucket depends on this question; false whenever there are no buckets.
        /// </summary>
        protected internal bool IsQuestionInBuckets(ExecuteQuestion inQuestion)
        {
            bool retVal = false;
            if (mBuckets != null)
            {
                retVal = mBucketQuestions.ContainsKey(inQuestion.mIdx);
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// Zeroes every stored bucket result; does nothing before BuildBucketQuestions allocated
        /// the array.
        /// </summary>
        protected void ResetBuckets()
        {
            if (mBucketResults != null)
            {
                for (int i = 0; i < mBucketResults.Length; i++)
                {
                    mBucketResults[i] = 0;
                }
            }
        }
        /// <summary>
        /// Allocates one result slot per bucket and maps each question index to the buckets that
        /// depend on it, as reported by the user logic. A question used by several buckets lists
        /// all of them, in bucket order.
        /// </summary>
        private void BuildBucketQuestions()
        {
            if (mBuckets != null)
            {
                // A new array is needed because the bucket count can differ from the previous
                // survey.
                mBucketResults = new int[mBuckets.Length];
                ResetBuckets();

                // build the data structure
                mBucketQuestions = new Dictionary<int, List<Bucket>>();

                IDependencies deps = null;
                foreach (Bucket bucket in mBuckets)
                {
                    deps = mUserLogic.GetBucketDependencies(bucket.BucketID);
                    if (deps != null)
                    {
                        foreach (int i in deps.QuestionIndices)
                        {
                            if (!mBucketQuestions.ContainsKey(i))
                            {
                                mBucketQuestions.Add(i, new List<Bucket>());
                            }
                            mBucketQuestions[i].Add(bucket);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes a pipe-separated summary of the selected questions' answers into the subject's
        /// SelectedAnswers. Text-like types use the text answer, date/time uses its default
        /// ToString, single choice uses the chosen answer's FinalText found by ID and scale; other
        /// types, empty single choices and lookup failures give "[No Answer]". Example: "Yes", "[No
        /// Answer]" becomes "Yes|[No Answer]".
        /// </summary>
        protected void CollectSelectedAnswers()
        {
            StringBuilder selected = new StringBuilder();
            string text;
            int idx;
            Answer selectedAnswer;
            foreach (ExecuteQuestion q in mSelectedQuestions)
            {
                text = "[No Answer]";
                switch (q.LogicQuestion.QuestionType)
                {
                    // plain text
                    case eQuestionType.eqtYesNo:
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtFreeText:
                    case eQuestionType.eqtScale:
                    case eQuestionType.eqtExpression:
                        {
                            text = q.CurrSubjectAnswer.TextAnswer;
                            break;
                        }

                    case eQuestionType.eqtDateTime:
                        {
                            DateTime val = q.CurrSubjectAnswer.DateTimeAnswer;
                            text = val.ToString();
                            break;
                        }

                    case eQuestionType.eqtAmerican:
                        {
                            // if there is a non empty num
                            if (q.CurrSubjectAnswer.IsNullAnswer == false)
                            {
                                try
                                {
                                    idx = q.CurrSubjectAnswer.IDAnswer;
                                    q.LogicQuestion.Answers.FindByID(idx, q.CurrSubjectAnswer.ScaleID, out selectedAnswer);
                                    text = selectedAnswer.FinalText;
                                }
                                catch (Exception e)
                                {
                                    e.ToString();
                                }
                            }
                            break;
                        }
                }

                // Only argument {1}, the answer text, appears in the output; each entry gets a
                // trailing pipe.
                selected.AppendFormat("{1}|", q.LogicQuestion.GetTextShort(20), text);
            }
            // Drops the final pipe; no selected questions give an empty string.
            if (selected.Length > 0)
            {
                mCurrSubject.SelectedAnswers = selected.ToString(0, selected.Length - 1);
            }
            else
            {
                mCurrSubject.SelectedAnswers = String.Empty;
            }
        }

        /// <summary>
        /// Translated texts of the selected questions in their list order.
        /// </summary>
        public string[] GetSelectedQuestionsTexts()
        {
            string[] textArr = new string[mSelectedQuestions.Count];

            int i = 0;
            foreach (ExecuteQuestion q in mSelectedQuestions)
            {
                textArr[i] = q.LogicQuestion.TranslatedText;
                i++;
            }

            return textArr;
        }
        #endregion
        #endregion

        #region chapters
        /// <summary>
        /// Visits questions in execution order, skipping null slots, until the handler returns
        /// false.
        /// </summary>
        internal void EnumQuestions(QuestionIteratorHandler inHandler)
        {
            foreach (ExecuteQuestion que in mQuestions)
            {
                if (que != null && !inHandler(que))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Linear search by question index (mIdx), which is independent of the position in the
        /// current, possibly shuffled, order; null when absent.
        /// </summary>
        public ExecuteQuestion GetQuestionByIdx(int inIdx)
        {
            ExecuteQuestion retVal = null;
            foreach (ExecuteQuestion que in mQuestions)
            {
                if (que.mIdx == inIdx)
                {
                    retVal = que;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Linear search by the logic question's ID; null when absent.
        /// </summary>
        public ExecuteQuestion GetQuestionByID(int inQuesID)
        {
            ExecuteQuestion retVal = null;
            foreach (ExecuteQuestion que in mQuestions)
            {
                if (que.LogicQuestion.ID == inQuesID)
                {
                    retVal = que;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Position in mQuestions of the question with this index. With no match the loop runs out
        /// and the result is Count-1; an empty list gives -1.
        /// </summary>
        public int GetArrayIndex(int inQuesIdx)
        {
            int outIdx = -1;
            foreach (ExecuteQuestion que in mQuestions)
            {
                outIdx++;
                if (que.mIdx == inQuesIdx)
                {
                    break;
                }
            }
            return outIdx;
        }
        #endregion

        // validation
        protected bool ValidateQuestion(ExecuteQuestion inQues, IdxChangeEventArgs e)
        {
            // Asks the user logic to validate the question. On failure with a message index above
            // 0 the reason becomes the survey's translated validation text for that index;
            // otherwise the user logic's own reason is used. The reason is always copied to
            // e.Reason but shown on the question only when invalid. Without user logic every
            // question is valid.
            bool isValided = true;
            e.Reason = String.Empty;
            if (mUserLogic != null)
            {
                string reason = String.Empty;
                int messageIdx;
                isValided = mUserLogic.ValidateQuestion(inQues.mIdx, out messageIdx, out reason);
                if (!isValided && messageIdx > 0)
                {
                    reason = mSurvey.GetTranslatedValidationText(inQues.LogicQuestion.ID, reason, messageIdx);
                    e.Reason = reason;
                }
                else
                {
                    e.Reason = reason;
                }
            }
            inQues.UpdateErrorMsg(isValided ? null : e.Reason);
            return isValided;
        }

        #region Jump rules
        // jump rules
        protected int GetJumpInfo(Question inQues, StringBuilder inSbLog, int inCurrPage)
        {
            // Result encoding: a question index to jump to, a chapter intro index for chapter
            // jumps, or a Question.kJumpInfo_* code. Without rules or user logic the result stays
            // Next.
            int outArrIdx = Question.kJumpInfo_Next;
            int jumpDest = -1;

            if (mUseRules && mUserLogic != null)
            {
                eJumpQuestionResult res = mUserLogic.JumpQuestion(inQues.mIdx, out jumpDest);
                switch (res)
                {
                    case eJumpQuestionResult.ejqrIndex:
                        // A destination that is not in this execution is ignored and the result
                        // stays Next.
                        if (jumpDest != -1)
                        {
                            ExecuteQuestion jumpQues = GetQuestionByIdx(jumpDest);
                            if (jumpQues != null)
                            {
                                outArrIdx = jumpDest;
                                inSbLog.Append(String.Format("Page[{0}]: Jumping to Q[{1}]SID[{2}] RULE: Q[{3}]SID[{4}] JUMP RULE", inCurrPage + 1, jumpQues.mIdx + 1, jumpQues.ID, inQues.mIdx + 1, inQues.ID));
                            }
                        }
                        break;
                    case eJumpQuestionResult.ejqrChapter:
                        // A chapter without an intro entry is ignored and the result stays Next.
                        if (mChapterIntros.ContainsKey(jumpDest))
                        {
                            outArrIdx = mChapterIntros[jumpDest];
                            inSbLog.Append(String.Format("Page[{0}]: Jumping to Chapter[{1}] RULE: Q[{2}]SID[{3}] JUMP RULE", inCurrPage + 1, jumpDest, inQues.mIdx + 1, inQues.ID));
                        }
                        break;
                    // Remaining user-logic results map to jump codes by negating and subtracting
                    // one, so result value 2 becomes -3.
                    default:
                        // traslate it
                        outArrIdx = ((int)res) * -1 - 1;
                        break;
                }
            }
            return outArrIdx;
        }

        /// <summary>
        /// Question indices and chapter IDs a question's rules can jump to; both arrays are empty
        /// when there is no user logic or no options.
        /// </summary>
        protected internal void GetJumpToArray(ExecuteQuestion inQuestion, out int[] outQuestionJumpArray, out int[] outChapterJumpArray)
        {
            int[] questionJumpArray = new int[0];
            int[] chapterJumpArray = new int[0];
            if (mUserLogic != null)
            {
                IDestinationOptions jumpOpts = mUserLogic.GetJumpOptions(inQuestion.mIdx);

                if (jumpOpts != null)
                {
                    questionJumpArray = jumpOpts.QuestionIndices;
                    chapterJumpArray = jumpOpts.ChapterIDs;
                }
            }
            outQuestionJumpArray = questionJumpArray;
            outChapterJumpArray = chapterJumpArray;
        }
        #endregion

        #region chapter execution logic
        /// <summary>
        /// Lets the chapter compare itself with the last checked chapter to decide what starting
        /// involves, including when going back.
        /// </summary>
        protected void StartChapter(ExecuteChapter inChapter, bool inGoingBack)
        {
            inChapter.StartChapter(mLastCheckedChapter, inGoingBack);
        }

        /// <summary>
        /// Ends the last checked chapter only when execution moves to another chapter or, with
        /// null, out of all chapters. The chapter can set ioNextIterationId to request another
        /// iteration; callers then roll back and start that iteration.
        /// </summary>
        protected void EndChapter(ExecuteChapter inChapter, int inFirstNavigateVal, bool inGoingBack, ref int ioNextIterationId)
        {
            if (mLastCheckedChapter != null)
            {
                if (inChapter == null || mLastCheckedChapter.ID != inChapter.ID)
                {
                    mLastCheckedChapter.EndChapter(inChapter, inFirstNavigateVal, inGoingBack, ref ioNextIterationId);
                }
            }
        }
        #endregion
        #region question execution logic
        /// <summary>
        /// Runs the question's start logic through the user logic.
        /// </summary>
        protected void StartQuestion(ExecuteQuestion inQues)
        {
            inQues.StartQuestion(mUserLogic);
        }

        /// <summary>
        /// Runs the question's end logic through the user logic; GoToNextPage calls it for each
        /// question of a page being left.
        /// </summary>
        protected void EndQuestion(ExecuteQuestion inQues)
        {
            inQues.EndQuestion(mUserLogic);
        }

        // calculation logic
        protected void CalcExpression(ExecuteQuestion inQues, StringBuilder inSbLog)
        {
            // if question is not hidden and has a calc expression
            if (inQues.RulesVisible && inQues.LogicQuestion.CalculateExpression)
            {
                // Computes a visible calculated question's value through the user logic. With
                // CalcOnlyOneTime a stored non-empty text answer is reused instead of
                // recalculating. The value is always written back, marked non-null and visited;
                // without user logic that value is an empty string. Success or failure is logged
                // when a log builder is given.
                string result = String.Empty;

                // if we alray calculated this question in this subject and CalcOnlyOneTime
                // is checked, just re-use what we got.
                bool success = true;
                string excpetion = String.Empty;
                if (mUserLogic != null)
                {
                    // WasCalced runs only when CalcOnlyOneTime is set, because of the
                    // short-circuit.
                    if (inQues.LogicQuestion.CalcOnlyOneTime == false || !WasCalced(inQues, out result))
                    {
                        result = mUserLogic.CalcQuestionExpression(inQues.mIdx, out success, out excpetion).ToString();
                    }
                }
                // The value is stored as text whatever type the expression produced, via ToString.
                inQues.CurrSubjectAnswer.TextAnswer = result;
                inQues.SetAnswerNull(false);
                inQues.CurrSubjectAnswer.Visited = true;

                if (inSbLog != null)
                {
                    if (success)
                        inSbLog.Append(String.Format("\tExpression: Q[{0}]SID[{1}]: [{2}] = [{3}]\r\n", inQues.mIdx + 1, inQues.ID, inQues.LogicQuestion.mText, result));
                    else
                        inSbLog.Append(String.Format("\tExpression: Q[{0}]SID[{1}]: [{2}] FAILED: [{3}]\r\n", inQues.mIdx + 1, inQues.ID, inQues.LogicQuestion.mText, excpetion));
                }
            }
        }

        /// <summary>
        /// True when the question already has a non-empty text answer, which is returned; any
        /// exception counts as not calculated.
        /// </summary>
        private bool WasCalced(ExecuteQuestion inQues, out string outResult)
        {
            bool retVal = false;
            outResult = String.Empty;
            try
            {
                if (!inQues.CurrSubjectAnswer.IsEmpty())
                {
                    outResult = inQues.CurrSubjectAnswer.TextAnswer;
                    retVal = ((outResult != null) && (outResult != String.Empty));
                }
            }
            catch
            {
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// True when the user logic lists any question, chapter or other destination for this
        /// question. BuildPagesArray ends a page after such a question.
        /// </summary>
        internal protected bool QuestionHasJumpRules(ExecuteQuestion inQuestion)
        {
            bool retVal = false;
            if (mUserLogic != null)
            {
                IDestinationOptions jumpOpts = mUserLogic.GetJumpOptions(inQuestion.mIdx);

                if (jumpOpts != null)
                {
                    retVal = (jumpOpts.QuestionIndices.Length > 0) || (jumpOpts.ChapterIDs.Length > 0) || (jumpOpts.OtherOptions.Length > 0);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Hook run by Reset before StartSurvey.
        /// </summary>
        protected virtual void InnerReset() { }

        /// <summary>
        /// Computes scores into the current subject through the lazily built ScoreModel; exceptions
        /// are swallowed.
        /// </summary>
        public void CalcScore(Subject ioSubject)
        {
            try
            {
                ScoreModel.CalcSubjectScores(mCurrSubject);
            }
            catch { }
        }

        // reset
        public void Reset(bool inResetSubject, Assigning inAssigning, Task inTask)
        {
            // Same as the full overload with edit mode off.
            this.Reset(inResetSubject, inAssigning, inTask, false);
        }
        /// <summary>
        /// Prepares a subject launch. It first derives SurveyStatus: New for a new subject,
        /// EditCompleted for a completed one, EditNotCompleted otherwise. Cursors are cleared for a
        /// new subject, a completed one, or a returned subject opened the first time. A new subject
        /// is created with fresh questions and an empty navigation stack; otherwise the bag is
        /// loaded if needed. Quotas are queued for recheck on the next forward move, then
        /// InnerReset and StartSurvey run.
        /// </summary>
        public void Reset(bool inResetSubject, Assigning inAssigning, Task inTask, bool inEditMode)
        {
            // zero the survey status
            if (!inResetSubject && mCurrSubject != null)
            {
                // An in-progress or canceled subject reopens as not completed even if its
                // Completed flag is set.
                if (mCurrSubject.Status == eSubjectStatus.ObservationInProgress)
                {
                    mCurrSubjectStatus = eSurveyStatus.EditNotCompleted;
                }
                else if (mCurrSubject.Status == eSubjectStatus.Canceled)
                {
                    mCurrSubjectStatus = eSurveyStatus.EditNotCompleted;
                }
                else if (mCurrSubject.Completed == true)
                {
                    mCurrSubjectStatus = eSurveyStatus.EditCompleted;
                }
                else
                {
                    mCurrSubjectStatus = eSurveyStatus.EditNotCompleted;
                }
            }
            else
            {
                mCurrSubjectStatus = eSurveyStatus.New;
            }
            #region Modify, reset element
            // reset!
            if (inResetSubject || (mCurrSubject != null && mCurrSubject.Completed) ||
                (mCurrSubject != null && mCurrSubject.IsReturned && mCurrSubject.FirstTimeOpenedAfterReturned))
            {
                // Clearing these flags happens only on this first launch after return, so the next
                // launch resumes normally.
                if (mCurrSubject != null && mCurrSubject.FirstTimeOpenedAfterReturned)
                {
                    // we clear this flag ONLY now, because we got a survey launch related to this subject,
                    // and from this point on the subject is no longer the web subject.
                    mCurrSubject.FirstTimeOpenedAfterReturned = false;
                    mCurrSubject.SavedForSurveyor = false;
                }
                // Starting over: no current question, iteration or page, and no chapter to end.
                mCurrArrayIndex = -1;
                mCurrentIterationID = -1;
                mCurrPageArrayIndex = -1;
                mLastCheckedChapter = null;
            }

            // Read through EditMode by UpdatePageIndex.
            mEditMode = inEditMode;

            // we force checkuotas when survey launched, so we'll want to check quotas
            // for already answered questions
            mCheckQuotas = true;
            // Only here is a new Subject created; otherwise the existing subject keeps its
            // answers.
            if (inResetSubject)
            {
                // make a new subject
                mCurrSubject = new Subject(mNextSubjectID, mSurvey.ID);

                // assign task and surveyors
                mCurrSubject.GetInfoFromAssigning(inAssigning);
                mCurrSubject.GetInfoFromTask(inTask);

                // init other info
                InitNewSubjectValues(mCurrSubject);

                // prepare for start of a new subject!
                InitQuestionsArray(false);

                // set this
                mCurrSubject.QuestionIDsByOrder = mQuestionIDsByOrder;

                SurveyLanguage currLang = mSurvey.SurveyLanguages.GetByID(mSurvey.CurrentLanguageID);
                DoEmulatorMessage(String.Format("***** Subject started {0} *****", (currLang != null ? "Language: " + currLang.Name : String.Empty)));

                // The new subject starts with an empty navigation stack, replacing the one
                // LoadSerBag attached in InitNewSubjectValues.
                mEngineData.NavigationData = new NavigationData();

            }
            else if (mInfo == null)
            {
                // An existing subject without loaded execution data reads it now from its SerBag.
                LoadSerBag();
            }
            // GetBaseSubjectRow rebuilds the cached row from the subject on next use.
            mBaseSubjectRow = null;
            InnerReset();
            this.RunStart();
            #endregion
        }

        /// <summary>
        /// Forwards a message to EmulatorDoMessage subscribers unchanged.
        /// </summary>
        [Conditional("PCEMU")]
        [Conditional("EMULATOR")]
        public void DoEmulatorMessage(string inMessage)
        {
            if (EmulatorDoMessage != null)
            {
                EmulatorDoMessage(inMessage);
            }
        }
        [Conditional("PCEMU")]
        [Conditional("EMULATOR")]
        public void DoEmulatorMessage(ExecuteQuestion inQuestion, string inMessage)
        {
            // Prefixes the message with the question's 1-based index and ID; a null question
            // leaves it unchanged.
            if (EmulatorDoMessage != null)
            {
                if (inQuestion != null)
                    inMessage = String.Format("Q[{1}]SID[{2}]: {0}", inMessage, inQuestion.mIdx + 1, inQuestion.ID);
                EmulatorDoMessage(inMessage);
            }
        }
        [Conditional("PCEMU")]
        [Conditional("EMULATOR")]
        public void DoEmulatorMessage(ExecuteChapter inChapter, string inMessage)
        {
            // Prefixes with the chapter's 1-based index and ID, in the same shape as the question
            // version.
            if (EmulatorDoMessage != null)
            {
                if (inChapter != null)
                    inMessage = String.Format("C[{1}]SID[{2}]: {0}", inMessage, inChapter.LogicChapter.Idx + 1, inChapter.ID);
                EmulatorDoMessage(inMessage);
            }
        }
        [Conditional("PCEMU")]
        [Conditional("EMULATOR")]
        public void DoEmulatorMessage(SurveyToGo.Logic.Chapter inChapter, string inMessage)
        {
            if (EmulatorDoMessage != null)
            {
                if (inChapter != null)
                    inMessage = String.Format("C[{1}]SID[{2}]: {0}", inMessage, inChapter.Idx + 1, inChapter.ID);
                EmulatorDoMessage(inMessage);
            }
        }

        /// <summary>
        /// Fills launch values on a new subject: loads empty execution data, copies the survey's
        /// location store and records the local UTC offset, then lets subclasses add their own
        /// values.
        /// </summary>
        protected void InitNewSubjectValues(Subject ioSubject)
        {
            LoadSerBag();

            ioSubject.LocationStoreID = mSurvey.LocationStoreID;
            // Offset in whole minutes at this moment, for example 120 for a zone two hours ahead
            // of UTC.
            ioSubject.OrigUTCMins = (short)TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes;

            DoInitNewSubjectValues(ioSubject);
        }

        /// <summary>
        /// Hook for subclasses to set more values on a new subject.
        /// </summary>
        protected virtual void DoInitNewSubjectValues(Subject ioSubject)
        {
        }
        /// <summary>
        /// Loads from a DataSet and starts on page index 0.
        /// </summary>
        protected bool Init(DataSet inSurveyDS, Surveyor inSurveyor, string inClientVersion)
        {
            return Init(inSurveyDS, inSurveyor, 0, inClientVersion);
        }
        /// <summary>
        /// Loads the DataSet into a Surveys collection and initializes from its first survey
        /// without user-logic files or a persistent subject; an empty DataSet returns false.
        /// </summary>
        protected bool Init(DataSet inSurveyDS, Surveyor inSurveyor, int inPageIdx, string inClientVersion)
        {
            Surveys surveys = new Surveys();
            surveys.LoadFromDataSet(inSurveyDS, true);
            return ((surveys.Count > 0) && Init(surveys[0], inSurveyor, null, null, null, inPageIdx, inClientVersion));
        }
        /// <summary>
        /// Resets cached managers, stores the survey, surveyor and version, creates the user logic
        /// and builds questions and pages. A persistent subject is then installed through
        /// CurrentSubject, which restores its answers and position, and the current question takes
        /// the requested page index. Any exception outside that subject step is logged through
        /// LogErrorHard and returns false.
        /// </summary>
        public bool Init(Survey inSurvey, Surveyor inSurveyor, string inUserLogicFilePath, string inTempUserLogicFilePath, Subject inPersistentSubject, int inPageIdx, string inClientVersion)
        {
            bool retVal = true;

            try
            {
                // A new survey needs a new quota manager and score model.
                ClearMembers();

                mSurvey = inSurvey;
                mClientVersion = inClientVersion;
                mSurveyor = inSurveyor;
                // An unsaved survey (empty id) gets a fresh guid assigned.
                if (mSurvey.ID == Guid.Empty)
                {
                    mSurvey.ID = GetNewGuid();
                }

                // init the userlogic module
                InitUserLogic(inUserLogicFilePath, inTempUserLogicFilePath);

                // prepare for start of a new subject!
                InitQuestionsArray(true);

                // Starts with an empty navigation stack before any subject is installed.
                mEngineData.NavigationData = new NavigationData();

                if (inPersistentSubject != null)
                {
                    try
                    {
                        CurrentSubject = inPersistentSubject;
                    }
                    catch (Exception e) { e.ToString(); }
                }

                // CurrQuestion is set only when the persistent subject restored a position.
                if (CurrQuestion != null)
                {
                    CurrQuestion.PageIdx = inPageIdx;
                }
            }
            catch (Exception e)
            {
                // LogErrorHard is a no-op hook here, so failures surface only through the false
                // result unless a subclass logs.
                LogErrorHard("ExecuteEngine::Init Exception: " + e.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Drops objects that were built for the previous survey and are created again on demand.
        /// </summary>
        private void ClearMembers()
        {
            mQuotaMgr = null;
            mScoreModel = null;
        }

        /// <summary>
        /// Hook for reporting serious errors; the base version ignores them.
        /// </summary>
        protected virtual void LogErrorHard(string inErrorFmt, params object[] inParams)
        {
        }

        /// <summary>
        /// Creates the user logic along one of two paths. Without scripting, the survey's assembly
        /// (length above 1) is loaded, ULClassName instantiated, cast to IUserLogic, initialized
        /// with this engine and also cast to IUserAccessiable. With scripting, a subclass builds it
        /// from ULSource. Any failure is logged and leaves mUserLogic null; many members check for
        /// null and then skip rules.
        /// </summary>
        protected void InitUserLogic(string inUserLogicFilePath, string inTempUserLogicFilePath)
        {
            mUserLogic = null;
            if (!UseJavaScript)
            {
                Assembly userLogicAssembly = null;
                try
                {
                    // create the user logic object
                    if (mSurvey.ULAssembly != null && mSurvey.ULAssembly.Length > 1)
                    {
                        // The two path arguments are passed along; the base loader reads only the
                        // survey's ULAssembly.
                        userLogicAssembly = LoadUserLogicAssembly(inUserLogicFilePath, inTempUserLogicFilePath);
                        if (userLogicAssembly != null)
                        {
                            // A class name not found in the assembly gives null and the survey
                            // runs without user logic.
                            object instance = userLogicAssembly.CreateInstance(mSurvey.ULClassName);
                            if (instance != null)
                            {
                                mUserLogic = (IUserLogic)instance;
                                mUserLogic.Init(this);
                                DoEmulatorMessage("Using CS scripting");
                                try
                                {
                                    // A failed cast is caught and leaves the accessible view
                                    // unchanged.
                                    mUAUserLogic = (IUserAccessiable)instance;
                                }
                                catch { }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    LogErrorHard("ExecuteEngine::InitUserLogic Exception: " + e.ToString());
                    mUserLogic = null;
                }
            }
            else if (mUserLogic == null && !String.IsNullOrEmpty(mSurvey.ULSource))
            {
                // Script-based user logic supplies its accessible view through GetUA instead of a
                // cast.
                try
                {
                    mUserLogic = CreateUserLogicFromJavaScript(mSurvey.ULSource);
                    if (mUserLogic != null)
                    {
                        mUserLogic.Init(this);
                        DoEmulatorMessage("Using JavaScript scripting");
                        mUAUserLogic = mUserLogic.GetUA();
                    }
                }
                catch (Exception e)
                {
                    LogErrorHard("ExecuteEngine::InitUserLogic (from xml) Exception: " + e.ToString());
                    mUserLogic = null;
                }
            }
        }

        /// <summary>
        /// Subclasses return true to build user logic from the survey's script source instead of an
        /// assembly.
        /// </summary>
        protected virtual bool UseJavaScript
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Base version returns null, so a script survey runs without user logic unless a subclass
        /// builds one.
        /// </summary>
        protected virtual IUserLogic CreateUserLogicFromJavaScript(string p)
        {
            return null;
        }

        /// <summary>
        /// Accessible view of the user logic, or null when there is none.
        /// </summary>
        public IUserAccessiable UserAccesiableUserLogic
        {
            get
            {
                return mUAUserLogic;
            }
        }
        #region Init methods
        /// <summary>
        /// Builds the question array and the "questionIDsByOrder" array. there are two conditions
        /// where this needs to be done:
        /// 1. when we start a new subject
        /// 2. when we are at the beginning of a subject (and we make some changes to the subject, such as change suuurveyor or dates)
        /// </summary>
        protected bool[] BuildQuestionsArray()
        {
            // chapter intros/closers
            mChapterIntros = new Dictionary<int, int>();
            // New dictionaries are needed because mEngineData below holds references to these same
            // objects, which the chapters fill while the tree is built.
            mChapterClosers = new Dictionary<int, ExecuteQuestion>();

            // Named scores are registered again while the tree is built.
            mListOfNamedScores.Clear();

            // clear existing stuff
            mQuestions.Clear();
            mSelectedQuestions.Clear();
            mDisplayQuesCount = 0;

            // first save the first order of the questions as question ids
            int questionsCount = mSurvey.Questions.Count;

            // All chapter-building state goes into a new ExecuteEngineData that every
            // ExecuteChapter created below shares by reference.
            mEngineData = new ExecuteEngineData();
            mEngineData.mChapterQuestionRandomGroupInfo = new Dictionary<int, ExecuteEngineData.ChapterQuestionRandomGroupInfo>();
            mEngineData.mChapterIntros = mChapterIntros;
            mEngineData.mChapterClosers = mChapterClosers;
            mEngineData.mJumpToQuestions = new Dictionary<int, bool>();
            mEngineData.mSelectedQuestions = mSelectedQuestions;
            mEngineData.mJumpToChapterIds = new Dictionary<int, bool>();
            mEngineData.mIncludeExcluded = mIncludeExcluded;
            // The counter for chapter intro indices starts at the question count; the flag array
            // returned below is sized questions plus sub-chapters so these indices fit after the
            // question slots.
            mEngineData.mChapterIntroIdx = questionsCount;
            mEngineData.mChapterIDsToExecuteChapters = new Dictionary<int, ExecuteChapter>();
            mEngineData.mInternalRandomGroup = -1;

            // build the chapter tree
            mRootChapter = new ExecuteChapter(mSurvey.RootChapter, null, this, mEngineData, mUserLogic, false);
            this.ReCreateQuestionsFromChapters();

            mLastChapterIntroIdx = mEngineData.mChapterIntroIdx;
            // Flags use the question index for question targets and the intro index for chapter
            // targets; keys of -1 stand for no target and are skipped.
            bool[] retVal = new bool[mSurvey.Questions.Count + mSurvey.RootChapter.GetAllSubChapters().Count];
            foreach (int i in mEngineData.mJumpToQuestions.Keys)
            {
                if (i != -1)
                {
                    retVal[i] = true;
                }
            }
            foreach (int i in mEngineData.mJumpToChapterIds.Keys)
            {
                if (i != -1)
                {
                    if (mChapterIntros.ContainsKey(i))
                    {
                        retVal[mChapterIntros[i]] = true;
                    }
                }
            }
            // Remembers the built list before the shuffle; RandomizeSurvey works on the same list
            // object.
            mQuestionsOrig = mQuestions;
            // Shuffling comes before numbering so display numbers follow the shuffled order.
            RandomizeSurvey();
            SetQuestionIndices();

            return retVal;
        }

        /// <summary>
        /// Flattens the chapter tree into the execution list; the return value tells whether any
        /// chapter order is random.
        /// </summary>
        private void ReCreateQuestionsFromChapters()
        {
            this.mQuestions.Clear();
            mHasRandomChapters = mRootChapter.AddQuestionsToArray(mQuestions);
        }

        /// <summary>
        /// Numbers questions that can be shown as 1, 2, 3 in list order, skipping empty display
        /// entries and questions that will never be shown.
        /// </summary>
        private void SetQuestionIndices()
        {
            mDisplayQuesCount = 0;
            foreach (ExecuteQuestion exQ in mQuestions)
            {
                if (exQ.QuestionType != eQuestionType.eqtNoQuestion && exQ.QuestionWillNeverBeShown == false)
                {
                    mDisplayQuesCount++;
                    exQ.DisplayIdx = mDisplayQuesCount;
                }
                if (exQ.LogicQuestion.QuestionType == eQuestionType.eqtMatrix)
                {
                    // A matrix adds Topics.Count / NumTopicsInPage (integer division) to the
                    // count, so 12 topics at 4 per page add 3 and the next question's number jumps
                    // by 3.
                    this.mDisplayQuesCount += (exQ.LogicQuestion.Topics.Count / exQ.LogicQuestion.NumTopicsInPage);
                }
            }
        }

        /// <summary>
        /// Factory the chapters use for their questions; subclasses can supply their own question
        /// type through DoCreateExecuteQuestion.
        /// </summary>
        internal ExecuteQuestion CreateExecuteQuestion(Question inQuestion, bool inDontShowChapter)
        {
            ExecuteQuestion ret = DoCreateExecuteQuestion(inQuestion);
            if (ret != null)
            {
                ret.SetDoNotShowChapter(inDontShowChapter);
            }
            return ret;
        }
        /// <summary>
        /// Default factory creating a plain ExecuteQuestion bound to this engine.
        /// </summary>
        protected virtual ExecuteQuestion DoCreateExecuteQuestion(Question inQuestion)
        {
            return new ExecuteQuestion(inQuestion, this);
        }

        /// <summary>
        /// Iteration chapter in effect for the current page, or null outside iterations.
        /// </summary>
        public Chapter GetCurrIterationChapter()
        {
            return mEngineData.mCurrIterationChapter;
        }
        /// <summary>
        /// Stores the iteration chapter that the given chapter's GetIterationChapter returns; null
        /// clears it.
        /// </summary>
        public void SetCurrIterationChapter(Chapter inChapter)
        {
            if (inChapter != null)
            {
                mEngineData.mCurrIterationChapter = inChapter.GetIterationChapter();
            }
            else
            {
                mEngineData.mCurrIterationChapter = null;
            }
        }

        /// <summary>
        /// Dictionary lookup by chapter ID; null when unknown.
        /// </summary>
        public ExecuteChapter GetChapterByID(int inID)
        {
            ExecuteChapter retVal = null;
            mEngineData.mChapterIDsToExecuteChapters.TryGetValue(inID, out retVal);
            return retVal;
        }

        /// <summary>
        /// Linear search by the chapter's 0-based index; null when no chapter has it.
        /// </summary>
        public ExecuteChapter GetChapterByIdx(int inIdx)
        {
            ExecuteChapter retVal = null;
            foreach (ExecuteChapter chapter in mEngineData.mChapterIDsToExecuteChapters.Values)
            {
                if (chapter.LogicChapter.Idx == inIdx)
                {
                    retVal = chapter;
                    break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Prepares the question list for a new subject. A full init, an empty list or a changed
        /// page size rebuild buckets and the whole tree; otherwise a survey with any randomness is
        /// only reshuffled when mNeedsReRandom is set. Then every answer is cleared, the ID order
        /// string recomputed, pages built as needed, bucket results zeroed and all chapters reset.
        /// </summary>
        private void InitQuestionsArray(bool inFullInit)
        {
            bool questionsCountChanged = false;
            if (mQuestionsOrig != null)
            {
                // InitByCurrSubject may have replaced mQuestions with a list of a different size;
                // that difference forces a page rebuild.
                questionsCountChanged = (mQuestionsOrig.Count != mQuestions.Count);
                mQuestions = mQuestionsOrig;
            }
            mCurrArrayIndex = -1;
            mCurrentIterationID = -1;

            // The rebuild also recalculates the jump target flags used to break pages.
            if (inFullInit || mQuestions.Count == 0 || mNumOfQuesInPageChanegd)
            {
                BuildBucketQuestions();
                mJumpToBuckets = BuildQuestionsArray();
            }
            else if (mHasRandomTopAns || mHasRandomQuestions || mHasRandomChapters)
            {
                // Skipped when no navigation happened since the last shuffle.
                if (mNeedsReRandom)
                {
                    if (mHasRandomChapters)
                    {
                        ReCreateQuestionsFromChapters();
                    }
                    RandomizeSurvey();
                    SetQuestionIndices();
                }
            }

            // ClearAllSubjectAnswers returns the IDs in the current order, stored as this
            // subject's order.
            mQuestionIDsByOrder = String.Empty;
            string questionIDsByOrder = ClearAllSubjectAnswers();
            mQuestionIDsByOrder = questionIDsByOrder;

            // Uses the flags from the last full rebuild.
            InitPagesArray(questionsCountChanged || inFullInit, mJumpToBuckets);
            ResetBuckets();
            ResetChaptersRecursive(RootChapter);
        }

        /// <summary>
        /// Resets a chapter and then all its descendants, depth first.
        /// </summary>
        private void ResetChaptersRecursive(ExecuteChapter chapter)
        {
            chapter.Reset();
            if (chapter.Children != null)
            {
                foreach (ExecuteChapter child in chapter.Children)
                {
                    ResetChaptersRecursive(child);
                }
            }
        }
        #endregion

        #region random stuff
        /// <summary>
        /// Shuffles answers or topics of questions marked for it and shuffles questions inside
        /// random groups. Group members keep the group's original slots and only trade places among
        /// them. Example: slots 2, 3 and 5 hold group 7 as [A,B,C]; after shuffling to [C,A,B],
        /// slot 2 gets C, slot 3 A and slot 5 B. Questions outside groups never move.
        /// </summary>
        private void RandomizeSurvey()
        {
            // Cleared first so only a later navigation or scale request asks for another shuffle.
            mNeedsReRandom = false;

            // lists for multi-question randomization
            List<int> randQuestionPositions = new List<int>();
            Dictionary<int, List<ExecuteQuestion>> randGroupedQuestions = new Dictionary<int, List<ExecuteQuestion>>();

            // Both the engine switch and the survey's own flag must allow randomization.
            if (mAllowRandom && mSurvey.Randomed)
            {
                ExecuteQuestion curr = null;
                for (int i = 0; i < mQuestions.Count; i++)
                {
                    curr = (ExecuteQuestion)mQuestions[i];

                    // test for randomizing the answers
                    if (curr.LogicQuestion.RandomAnswers)
                    {
                        // Remembered so InitQuestionsArray reshuffles for later subjects.
                        mHasRandomTopAns = true;
                        if (curr.LogicQuestion.IsTopicsQuestion)
                        {
                            curr.RandomizeTopics(Rand, null);
                        }
                        else
                        {
                            curr.RandomizeAnswers(Rand, null);
                        }
                    }

                    // test for randomizing questions
                    if (curr.LogicQuestion.Randomed && curr.LogicQuestion.RandomGroup != -1)
                    {
                        // Questions with RandomGroup -1 never move even when marked random.
                        mHasRandomQuestions = true;
                        List<ExecuteQuestion> gi;
                        if (!randGroupedQuestions.TryGetValue(curr.LogicQuestion.RandomGroup, out gi)
                            || gi == null)
                        {
                            gi = new List<ExecuteQuestion>();
                            randGroupedQuestions[curr.LogicQuestion.RandomGroup] = gi;
                        }
                        gi.Add(curr);
                        randQuestionPositions.Add(i);
                        // The slot temporarily holds the boxed group number; the refill loop below
                        // casts it back.
                        mQuestions[i] = curr.LogicQuestion.RandomGroup;
                    }
                }

                // if we have any questions to random
                if (randQuestionPositions.Count > 0)
                {
                    // random each of the groups
                    int rand;

                    foreach (KeyValuePair<int, List<ExecuteQuestion>> kvp in randGroupedQuestions)
                    {
                        // A group whose chapter info asks for cyclic order is rotated instead of
                        // freely shuffled.
                        if (mEngineData != null &&
                            mEngineData.mChapterQuestionRandomGroupInfo.ContainsKey(kvp.Key) &&
                            mEngineData.mChapterQuestionRandomGroupInfo[kvp.Key].RandomizeCyclic)
                        {
                            // The key returned by the cyclic rotation is stored on the group's
                            // chapter through SetQuestionCyclicKey.
                            ListRandomizer<ExecuteQuestion>.CyclicRandomize(kvp.Value, Rand, out rand);
                            if (mEngineData.mChapterQuestionRandomGroupInfo[kvp.Key].Chapter != null)
                            {
                                mEngineData.mChapterQuestionRandomGroupInfo[kvp.Key].Chapter.SetQuestionCyclicKey(rand);
                            }
                        }
                        else
                        {
                            ListRandomizer<ExecuteQuestion>.Randomize(kvp.Value, Rand);
                        }
                    }

                    int groupNumber;
                    List<ExecuteQuestion> currGroup;
                    // Slots are visited in list order, so each group's shuffled list is consumed
                    // from the front.
                    foreach (int i in randQuestionPositions)
                    {
                        groupNumber = (int)mQuestions[i];
                        currGroup = randGroupedQuestions[groupNumber];
                        // Each group has exactly as many members as slots recorded for it, so the
                        // list is never empty here.
                        mQuestions[i] = currGroup[0];
                        currGroup.RemoveAt(0);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the subject's stored comma-separated question order, dropping duplicates; a parse
        /// error keeps what was read so far. If the result does not match the question count but
        /// the subject has exactly one answer per question, the order is rebuilt from the answers'
        /// question IDs instead.
        /// </summary>
        private int[] GetQuestionIDsByOrder()
        {
            List<int> questionIDs = new List<int>();

            // try to get this info
            if (mCurrSubject.QuestionIDsByOrder != String.Empty)
            {
                try
                {
                    int curr;
                    // first see whats going on
                    foreach (string s in mCurrSubject.QuestionIDsByOrder.Split(','))
                    {
                        curr = Int32.Parse(s);
                        if (questionIDs.Contains(curr) == false)
                        {
                            questionIDs.Add(curr);
                        }
                    }
                }
                catch (Exception e2)
                {
                    e2.ToString();
                }
            }
            // The fallback applies only when answers and questions match one-to-one; otherwise a
            // short or empty list is returned as is.
            if (questionIDs.Count != mQuestions.Count && mCurrSubject.SubjectAnswers.Count == mQuestions.Count)
            {
                // If any of these are 0, then the subject's questionIDsByOrder property was never
                // saved. In that case, we'll build one out of the answers. 
                questionIDs.Clear();
                for (int i = 0; i < mQuestions.Count; i++)
                {
                    int currentID = mCurrSubject.SubjectAnswers[i].QuestionID;
                    if (!questionIDs.Contains(currentID))
                    {
                        questionIDs.Add(currentID);
                    }
                }
            }

            return questionIDs.ToArray();
        }


        /// <summary>
        /// Restores a stored subject: question order from GetQuestionIDsByOrder, each question's
        /// answer, jump flags for page building, the current position and the top navigation event
        /// from the SerBag. If a stored ID no longer exists or the counts differ, the survey counts
        /// as changed: the current order stays, the position is cleared and the navigation stack
        /// emptied. It ends by checking entrance rules and running start scripts for the resulting
        /// page.
        /// </summary>
        protected void InitByCurrSubject()
        {
            int[] orderedIDs = GetQuestionIDsByOrder();
            mCurrSubject.FilteredOut = -1;

            mCurrentIterationID = -1;

            // Loads the execution data and navigation stack before the position is restored from
            // it.
            LoadSerBag();

            // question count
            bool survChanged = false;
            // All answers are cleared first; each question then receives its stored answer or a
            // fresh one below.
            ClearAllSubjectAnswers();
            if (orderedIDs.Length >= 0)
            {
                int currArrIdx = mCurrArrayIndex;
                ArrayList newQuestionsArr = new ArrayList(mQuestions.Count);
                // Questions occupy the first slots and chapter entries follow, offset by the
                // question count.
                bool[] newIsJump = new bool[mSurvey.Questions.Count + mSurvey.RootChapter.GetAllSubChapters().Count];
                int[] QuesJumpTo, chapterJumpTo;
                int currSubAnsArrIdx = 0;
                SubjectAnswer currSubAns = null;
                foreach (int qId in orderedIDs)
                {
                    ExecuteQuestion currQ = GetQuestionByID(qId);
                    if (currQ == null)
                    {
                        survChanged = true;
                    }

                    // order of bool: questions are first, then chapters after
                    // assuming mCurrSubject.SubjectAnswers is sorted by questions idxs!!!
                    if (mCurrSubject.SubjectAnswers.Count > currSubAnsArrIdx && qId == mCurrSubject.SubjectAnswers[currSubAnsArrIdx].QuestionID && mCurrSubject.SubjectAnswers[currSubAnsArrIdx].IterationIdx == -1)
                    {
                        // A matching answer at the cursor that belongs to no iteration is taken
                        // and the cursor moves on; iteration answers never match here.
                        currSubAns = mCurrSubject.SubjectAnswers[currSubAnsArrIdx];
                        currSubAnsArrIdx++;
                    }
                    else if (currQ != null)
                    {
                        // if we didnt have a subject answer, get teh default, this means a q that "lost" its persistent answer
                        currSubAns = mCurrSubject.SubjectAnswers.GetAnswerByQuestionID(currQ.ID);
                        if (currSubAns == null)
                        {
                            // No stored answer at all: a new empty one tied to this subject; empty
                            // display questions are marked visited because they need no input.
                            currSubAns = new SubjectAnswer(currQ.LogicQuestion);
                            currSubAns.mSubjectID = mCurrSubject.ID;
                            if (currQ.QuestionType == eQuestionType.eqtNoQuestion)
                            {
                                currSubAns.Visited = true;
                            }
                        }
                    }

                    if (currQ != null)
                    {
                        newQuestionsArr.Add(currQ);
                        // Jump rules are recomputed from the user logic because the flags for page
                        // building are rebuilt here.
                        currQ.HasJumpRules = QuestionHasJumpRules(currQ);
                        GetJumpToArray(currQ, out QuesJumpTo, out chapterJumpTo);
                        foreach (int idx in QuesJumpTo)
                        {
                            if (idx < newIsJump.Length && idx >= 0)
                            {
                                newIsJump[idx] = true;
                            }
                        }
                        foreach (int idx in chapterJumpTo)
                        {
                            // Chapter targets are placed after all question slots; values outside
                            // the array are ignored.
                            int idxToAdd = idx + mSurvey.Questions.Count;
                            if (idxToAdd < newIsJump.Length && idxToAdd >= 0)
                            {
                                newIsJump[idxToAdd] = true;
                            }
                        }
                        // A question counts as already displayed when its stored answer was
                        // visited.
                        currQ.WasEverDisplayed = currSubAns.Visited;
                        currQ.SetSubjectAnswer(currSubAns);
                        currQ.RulesVisible = true;
                        currQ.HideErrorMsg();
                    }
                    // An answer that records a previous question marks this slot as a visited
                    // position; LastVisitedQuesIdx below can override it.
                    if (currSubAns != null && currSubAns.PrevQuesIdx != -1)
                    {
                        mCurrArrayIndex = currArrIdx;
                    }
                    currArrIdx++;
                }

                // A different count also means the survey changed since the subject was saved.
                survChanged |= (newQuestionsArr.Count != mQuestions.Count);
                if (survChanged == false)
                {
                    this.mQuestions = newQuestionsArr;
                }

                // The last visited question gives both the current position and the chapter to
                // compare against on the next move.
                if (mCurrSubject.LastVisitedQuesIdx != -1 && !survChanged)
                {
                    mCurrArrayIndex = GetArrayIndex(mCurrSubject.LastVisitedQuesIdx);
                    ExecuteQuestion lastSeen = (ExecuteQuestion)mQuestions[mCurrArrayIndex];
                    mLastCheckedChapter = lastSeen.Chapter;
                }
                else
                {
                    mCurrentIterationID = -1;
                    mCurrArrayIndex = -1;
                    mCurrPageArrayIndex = -1;	// this will put it back when check entranece happens
                    mLastCheckedChapter = null;
                }
                // Pages are fully rebuilt with flags that match the restored order.
                this.InitPagesArray(true, newIsJump);
                if (mEngineData.NavigationData != null)
                {
                    if (survChanged)
                    {
                        mEngineData.NavigationData.ClearAll();
                    }
                    // The event SaveSerBag pushed holds the page and iteration where the subject
                    // was left; popping it restores both.
                    NavigationEvent ev = mEngineData.NavigationData.PopNavigationEvent();
                    if (ev != null)
                    {
                        SetCurrentIterationID(ev.IterationID);
                        mCurrPageArrayIndex = ev.PageIndex;
                        if (mPages != null && mPages.Count > ev.PageIndex && ev.PageIndex >= 0 && mPages[ev.PageIndex].Questions.Count > 0)
                        {
                            // The iteration chapter is taken from the last question of that page.
                            SetCurrIterationChapter(mPages[ev.PageIndex].Questions[mPages[ev.PageIndex].Questions.Count - 1].LogicChapter);
                        }
                    }
                    else
                    {
                        mCurrentIterationID = -1;
                        mCurrArrayIndex = -1;
                        mCurrPageArrayIndex = -1;	// this will put it back when check entranece happens
                        mLastCheckedChapter = null;
                    }
                }
                CheckPageEntranceRule();
                RunStartScripts();
            }
            // Stores the ID order computed by ClearAllSubjectAnswers back on the subject.
            mCurrSubject.QuestionIDsByOrder = mQuestionIDsByOrder;
        }

        /// <summary>
        /// Reads execution data from the subject's SerBag, or starts empty when there is no bag or
        /// it cannot be read, then attaches its navigation stack and public view. mEngineData must
        /// already exist, which holds once the question array was built.
        /// </summary>
        private void LoadSerBag()
        {
            // load the ser bag info
            if (mCurrSubject != null && mCurrSubject.SerBag != null)
            {
                try
                {
                    mInfo = ExecuteData.Deserialize(mCurrSubject.SerBag);
                }
                catch
                {
                    mInfo = new ExecuteData();
                }
            }
            else
            {
                mInfo = new ExecuteData();
            }

            mEngineData.NavigationData = mInfo.NavigationData;
            mPublicInfo = mInfo;
        }

        /// <summary>
        /// Serializes execution data into the subject. The current page and iteration are pushed on
        /// the navigation stack just for serialization, so the bag records where the subject
        /// stopped, then popped so live navigation is unchanged; InitByCurrSubject pops that event
        /// on reload. Exceptions are swallowed.
        /// </summary>
        private void SaveSerBag()
        {
            try
            {
                if (mInfo != null)
                {
                    bool fixNavReport = false;
                    if (mEngineData.NavigationData != null)
                    {
                        // This event is the one InitByCurrSubject pops to restore the position.
                        mEngineData.NavigationData.PushNavigationEvent(new NavigationEvent(this.mCurrPageArrayIndex, this.mCurrentIterationID));
                        mInfo.NavigationData = mEngineData.NavigationData;
                        fixNavReport = true;
                    }

                    mCurrSubject.SerBag = mInfo.Serialize();
                    if (fixNavReport)
                    {
                        mEngineData.NavigationData.PopNavigationEvent();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Prepares and clears every question, gives each a fresh answer and marks none as
        /// displayed, while collecting IDs in list order; IDs 5, 9 and 2 give "5,9,2".
        /// </summary>
        private string ClearAllSubjectAnswers()
        {
            StringBuilder sb = new StringBuilder(2 * mQuestions.Count);
            foreach (ExecuteQuestion exQToClear in mQuestions)
            {
                exQToClear.PrepQuestion();
                exQToClear.ClearQuestion();
                exQToClear.ResetSubjectAnswer(true);
                exQToClear.WasEverDisplayed = false;
                sb.Append(exQToClear.ID.ToString() + ",");
            }
            if (sb.Length > 0)
            {
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Copies engine state into the subject: the execution data first, then InitAll and one set
        /// of cloned answers per question in current list order with its position. Scores are
        /// calculated only when completed; a user-initiated write is flagged on the subject.
        /// </summary>
        public void WriteToSubject(bool inCompleted, bool inUserInitiated)
        {
            SaveSerBag();

            mCurrSubject.InitAll();

            SubjectAnswers subjectAnswers = mCurrSubject.SubjectAnswers;

            int currQIdx = 0;
            int currSubject = mCurrSubject.ID;
            foreach (ExecuteQuestion curr in mQuestions)
            {
                curr.WriteClonedSubjecAnswers(!inCompleted, currQIdx, currSubject, subjectAnswers);
                currQIdx++;
            }

            if (inCompleted)
            {
                CalcScore(mCurrSubject);
            }
            mCurrSubject.Completed = inCompleted;

            if (inUserInitiated)
            {
                mCurrSubject.NODBSavedByUser = true;
            }
        }
        #endregion

        /// <summary>
        /// Returns one random answer order per scale, so every question using the scale sees the
        /// same order within a subject. A cached order is reused; otherwise a grouped order is
        /// built when headers or random groups exist, else a plain shuffle, and cached with its
        /// grouped flag. Scale -1 gives null; without execution data it gives null and asks for a
        /// reshuffle. Any exception gives what was computed so far.
        /// </summary>
        internal int[] GetRandomForScale(int inScaleID, out bool outGroupRandom)
        {
            int[] retVal = null;
            outGroupRandom = false;
            try
            {
                if (inScaleID != -1)
                {
                    if (mPublicInfo != null)
                    {
                        try
                        {
                            retVal = mPublicInfo.GetScaleRandom(inScaleID, out outGroupRandom);
                        }
                        catch { }
                        if (retVal == null)
                        {
                            SurveyScale scale = mSurvey.SurveyScales.GetScaleByID(inScaleID);
                            if (scale != null)
                            {
                                retVal = CreateRandomPositionArray(mRand, scale.Answers.GetIAnswerArray());
                                if (retVal == null)
                                {
                                    // The grouped builder returns null when nothing needs
                                    // grouping, so a plain permutation of 0..Count-1 is used and
                                    // outGroupRandom stays false.
                                    retVal = CreateRandomPositionArray(mRand, scale.Answers.Count);
                                }
                                else
                                {
                                    outGroupRandom = true;
                                }

                                mPublicInfo.SetScaleRandom(inScaleID, retVal, outGroupRandom);
                            }
                        }
                    }
                    else
                    {
                        mNeedsReRandom = true;
                    }
                }
            }
            catch { }

            return retVal;
        }
        /// <summary>
        /// Runs start logic for every question on the current page; an exception stops the loop
        /// quietly.
        /// </summary>
        void RunStartScripts()
        {
            try
            {
                foreach (ExecuteQuestion q in CurrPage.Questions)
                {
                    StartQuestion(q);
                }
            }
            catch { }
        }

        #region Languages and user logic loading
        /// <summary>
        /// Switches the survey language and makes every question rebuild its texts in it.
        /// </summary>
        public void SetCurrentLanguage(int inCurrLangID)
        {
            mSurvey.SetCurrentLanguageByID(inCurrLangID);
            foreach (ExecuteQuestion q in mQuestions)
            {
                q.ResetDisplayTexts();
            }
        }

        /// <summary>
        /// A survey with no current language counts as being in the default language.
        /// </summary>
        public bool IsDefaultLanguage()
        {
            return mSurvey.CurrentLanguage == null || mSurvey.CurrentLanguage.IsDefault;
        }

        public string GetCurrentLanguageID()
        {
            if (mSurvey.CurrentLanguage != null)
            {
                return mSurvey.CurrentLanguage.LangID.ToString();
            }
            return String.Empty;
        }

        public string GetCurrentLanguageNetCode()
        {
            if (mSurvey.CurrentLanguage != null)
            {
                return mSurvey.CurrentLanguage.LangNetCode;
            }
            return String.Empty;
        }

        public string GetCurrentLanguageName()
        {
            if (mSurvey.CurrentLanguage != null)
            {
                return mSurvey.CurrentLanguage.Name;
            }
            return String.Empty;
        }

        /// <summary>
        /// A fresh GUID on each call; Init uses it for an unsaved survey.
        /// </summary>
        public Guid GetNewGuid()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// Loads the user-logic assembly from the survey's ULAssembly value.
        /// </summary>
        protected Assembly LoadUserLogicAssembly(string inUserLogicFilePath, string inTempUserLogicFilePath)
        {
            return Assembly.Load(mSurvey.ULAssembly);
        }
        #endregion

        #region pages
        /// <summary>
        /// Questions per page used by BuildPagesArray.
        /// </summary>
        protected virtual int NumOfQuesInPage
        {
            get
            {
                return mNumQuesInPage;
            }
            // Only a real change raises the rebuild flag, so assigning the same value does not
            // force a page rebuild.
            set
            {
                if (mNumQuesInPage != value)
                {
                    mNumQuesInPage = value;
                    mNumOfQuesInPageChanegd = true;
                }
            }
        }

        /// <summary>
        /// Sets the page size from the paging mode: every question, one, or the survey setting but
        /// at least 1, capped at the question count. Pages are rebuilt on full init, when there are
        /// none, after a size change, or whenever questions or chapters are random. The page cursor
        /// is then moved to the page of the current question, or -1.
        /// </summary>
        protected void InitPagesArray(bool inFullInit, bool[] inJumpToBackets)
        {
            switch (mPagingMode)
            {
                case ePagingMode.ForceToOnePage:
                    NumOfQuesInPage = QuestionsCount;
                    break;
                case ePagingMode.ForceToOneQuesInPage:
                    NumOfQuesInPage = 1;
                    break;
                default:
                    NumOfQuesInPage = Math.Max(GetNumberOfQuestionsInPage(), 1);
                    break;
            }
            if (NumOfQuesInPage > QuestionsCount)
            {
                // Written to the field, which leaves the rebuild flag as the setter left it.
                mNumQuesInPage = QuestionsCount;
            }

            // Random surveys always rebuild because question order can differ per subject.
            if (inFullInit || mPages.Count == 0 || mNumOfQuesInPageChanegd || mHasRandomQuestions || mHasRandomChapters)
            {
                BuildPagesArray(inJumpToBackets);
            }
            // Keeps the cursor on the same question after a rebuild.
            mCurrPageArrayIndex = (CurrQuestion == null) ? -1 : GetPageIdx(CurrQuestion.mIdx);
        }

        /// <summary>
        /// Splits the execution list into pages. A new page starts when the question starts one,
        /// when the page already has enough visible questions, at jump targets, when an entrance
        /// rule depends on the page, at every iteration chapter boundary and after each jump-rule
        /// question. Example: page size 2 and visible A, B, C with no other breaks: A and B fill
        /// page 1 and C opens page 2. A final page with nothing visible is merged back into its
        /// predecessor.
        /// </summary>
        protected void BuildPagesArray(bool[] inJumpToBackets)
        {
            mPages.Clear();
            ExecutePage currPage = new ExecutePage();
            bool endsWithJump;
            bool newPage = true;
            int visibleCount = 0;
            int pageTakingCount = 0;
            mPages.Add(currPage);
            bool forceNewPage = false;
            Chapter lastIterationChapter = null;
            Chapter iterationChapter;
            foreach (ExecuteQuestion q in mQuestions)
            {
                // Compared by reference with the previous question's iteration chapter.
                iterationChapter = q.Chapter.LogicChapter.GetIterationChapter();
                endsWithJump = false;
                // A jump-rule question on the previous step forces this one onto a new page, so
                // pages end right after any rule that can jump.
                newPage = forceNewPage;
                if (q.StartsANewPage && mPagingMode != ePagingMode.ForceToOnePage)
                {
                    // The one-page paging mode ignores the question's own page-break setting.
                    newPage = true;
                }
                else if (visibleCount - (q.QuestionWillNeverBeShown ? 1 : 0) >= NumOfQuesInPage)
                {
                    // A never-shown question is compared as if the page had one less, so with size
                    // 2 and a full page it still joins that page.
                    newPage = true;
                }
                else if (mUseRules && inJumpToBackets != null && inJumpToBackets.Length > q.mIdx && inJumpToBackets[q.mIdx])
                {
                    // A question some rule can jump to starts its page, so a jump lands at the top
                    // of a page.
                    newPage = true;
                }
                else if (mUseRules && IsQuesDependsOnCurrPage(q, currPage.Questions))
                {
                    // A question whose entrance rule depends on a question already on this page
                    // goes to the next page, so the rule sees that answer.
                    newPage = true;
                }

                // iteration chapters always start on their own page
                if (!Object.ReferenceEquals(iterationChapter, lastIterationChapter))
                {
                    // Entering or leaving an iteration chapter always opens a page, even if the
                    // current one holds nothing yet.
                    newPage = true;
                    forceNewPage = true;
                    // Marks the page being closed as the end of an iteration chapter; the merge
                    // step below will not absorb pages past such a boundary.
                    currPage.EndsIterationChapter = (lastIterationChapter != null);
                    lastIterationChapter = iterationChapter;
                }

                if (mUseRules && q.HasJumpRules)
                {
                    endsWithJump = true;
                    // The page being filled ends with a jump rule; the question itself still joins
                    // it below.
                    currPage.EndsWithJumpRule = true;
                }

                if (newPage || forceNewPage)
                {
                    // A requested break opens a page only when the current one holds a page-taking
                    // question, so entries that take no room stay with the following question.
                    if (pageTakingCount > 0 || forceNewPage)
                    {
                        currPage = new ExecutePage();
                        pageTakingCount = visibleCount = 0;
                        mPages.Add(currPage);
                    }
                }
                currPage.Questions.Add(q);
                visibleCount += q.QuestionWillNeverBeShown ? 0 : 1;
                // Counts only questions that take up room on a page.
                pageTakingCount += q.QuestionShouldNotTakeUpPage ? 0 : 1;
                // A jump-rule question makes the next question start a fresh page.
                forceNewPage = endsWithJump;
            }

            // merge a last page with no visible questions into the previous page
            if (visibleCount == 0 && mPages.Count > 1)
            {
                // Not merged when the previous page ends an iteration chapter or a jump rule,
                // since those boundaries have to stay.
                int prevPageIdx = mPages.Count - 2;
                if (!mPages[prevPageIdx].EndsIterationChapter && !mPages[prevPageIdx].EndsWithJumpRule)
                {
                    mPages[prevPageIdx].Questions.AddRange(currPage.Questions);
                    mPages.RemoveAt(mPages.Count - 1);
                }
            }
            // Pages now match the current page size.
            mNumOfQuesInPageChanegd = false;
        }

        /// <summary>
        /// True when the user logic lists any question on the given page among this question's
        /// entrance dependencies; always false without user logic.
        /// </summary>
        protected bool IsQuesDependsOnCurrPage(ExecuteQuestion inQues, List<ExecuteQuestion> inPage)
        {
            if (mUserLogic != null)
            {
                int[] depIndices = new int[0];
                IDependencies deps = mUserLogic.GetQuestionDependencies(inQues.mIdx, eQuestionDependencyType.eqdtEntrance);
                if (deps != null)
                {
                    depIndices = deps.QuestionIndices;
                }
                foreach (ExecuteQuestion q in inPage)
                {
                    foreach (int depIdx in depIndices)
                    {
                        if (depIdx == q.mIdx)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Question that attachments and comments refer to: the first effectively visible non-intro
        /// question of the current page, else its first non-intro question, else null. Exceptions
        /// give the value found so far.
        /// </summary>
        public ExecuteQuestion GetAttachmentQuestion()
        {
            ExecuteQuestion retVal = null;
            try
            {
                if (CurrPage != null)
                {
                    foreach (ExecuteQuestion q in CurrPage.Questions)
                    {
                        if (q != null && !q.IsChapterInto)
                        {
                            if (retVal == null)
                            {
                                retVal = q;
                            }
                            if (q.EffectiveVisible)
                            {
                                retVal = q;
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
            return retVal;
        }

        public List<ExecutePage> Pages
        {
            get
            {
                return mPages;
            }
        }

        /// <summary>
        /// Never null: an out-of-range cursor returns a new empty page, so callers loop over no
        /// questions. That empty page is new on every call, so changes to it are not kept.
        /// </summary>
        public ExecutePage CurrPage
        {
            get
            {
                ExecutePage retVal = null;
                if (mPages != null && mPages.Count > mCurrPageArrayIndex && mCurrPageArrayIndex >= 0)
                {
                    retVal = mPages[mCurrPageArrayIndex];
                }
                else
                {
                    retVal = new ExecutePage();
                }
                return retVal;
            }
        }

        public ExecuteChapter RootChapter
        {
            get
            {
                return mRootChapter;
            }
        }

        public int PagesCount
        {
            get
            {
                return mPages.Count;
            }
        }

        public List<ExecutePage> ExecutionPages
        {
            get
            {
                return mPages;
            }
        }

        /// <summary>
        /// Setting the mode also updates the page size right away, which raises the rebuild flag
        /// when the size changes.
        /// </summary>
        public ePagingMode PagingMode
        {
            get
            {
                return mPagingMode;
            }
            set
            {
                mPagingMode = value;
                switch (mPagingMode)
                {
                    case ePagingMode.ForceToOnePage:
                        NumOfQuesInPage = QuestionsCount;
                        break;
                    case ePagingMode.ForceToOneQuesInPage:
                        NumOfQuesInPage = 1;
                        break;
                    default:
                        NumOfQuesInPage = Math.Max(GetNumberOfQuestionsInPage(), 1);
                        break;
                }
            }
        }

        /// <summary>
        /// Resets the answers of every question on the current page.
        /// </summary>
        public void ClearCurrPage()
        {
            foreach (ExecuteQuestion q in CurrPage.Questions)
            {
                q.ResetSubjectAnswer(false);
            }
        }

        /// <summary>
        /// Direct access to the page cursor with no range check; CurrPage copes with out-of-range
        /// values.
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                return mCurrPageArrayIndex;
            }
            set
            {
                mCurrPageArrayIndex = value;
            }
        }

        public int UpdatePageIndex(IdxChangeEventArgs e)
        {
            return UpdatePageIndex(e, true);
        }

        /// <summary>
        /// Central navigation entry. Returns 0 for a plain move, a Question.kJumpInfo_* code for
        /// submit, cancel or filter, -6 after End and -9 when an iteration looped back. Home and
        /// Back move backwards, End fast-forwards, Next and the jump directions go through
        /// GoToNextPage. When the page changed, forward moves mark questions visited, Home rechecks
        /// entrance rules, and LastVisitedQuesIdx is updated.
        /// </summary>
        public int UpdatePageIndex(IdxChangeEventArgs e, bool pushNavEvent)
        {
            // Any navigation lets the next subject's preparation reshuffle.
            mNeedsReRandom = true;
            if (e == null)
            {
                e = IdxChangeEventArgs.CreateEmptyArgs();
            }
            int retVal = 0;
            int origPageIdx = mCurrPageArrayIndex;
            List<ExecuteQuestion> origPageQuestions = CurrPage.Questions;
            e.Reason = String.Empty;

            // Outside edit mode every navigation stamps submit time, survey version and client
            // version.
            if (!EditMode)
            {
                mCurrSubject.SubmitTime = DateTime.Now;
                mCurrSubject.SurveyVersion = mSurvey.Version;
                mCurrSubject.ClientSTGVersion = mClientVersion;
            }

            int rollBackIdx = mCurrPageArrayIndex;
            switch (e.NavDir)
            {
                case eNavDir.Home:
                    {
                        if (!String.IsNullOrEmpty(e.LogDescription))
                        {
                            DoEmulatorMessage(String.Format("Page[{0}]: {1}", mCurrPageArrayIndex + 1, e.LogDescription));
                        }
                        // go back until we reach the first page
                        while (mCurrPageArrayIndex != 0)
                        {
                            // Remembered so a step that falls off the first page can be undone.
                            rollBackIdx = mCurrPageArrayIndex;
                            // An empty stack means there is nowhere further back to go.
                            if (mEngineData.NavigationData.IsEmpty)
                            {
                                break;
                            }
                            retVal = GoToPrevPage(true, retVal);
                            // Backing past the first page returns -1; the cursor is restored and
                            // Home ends there.
                            if (mCurrPageArrayIndex == -1)
                            {
                                mCurrPageArrayIndex = rollBackIdx;
                                break;
                            }
                        }
                        break;
                    }
                case eNavDir.End:
                    {
                        if (!String.IsNullOrEmpty(e.LogDescription))
                        {
                            DoEmulatorMessage(String.Format("Page[{0}]: {1}", mCurrPageArrayIndex + 1, e.LogDescription));
                            e.LogDescription = String.Empty;
                        }
                        // Fast-forwards through pages already shown until a page with a visible
                        // question not yet displayed, so the interviewer lands on the first unseen
                        // page.
                        bool keepGoing = true;
                        bool anyDisplayed = false;
                        while (keepGoing)
                        {
                            int iterationID = GetCurrentIterationID();
                            Chapter iterationChapter = GetCurrIterationChapter();
                            anyDisplayed = false;
                            // Every visible question must have been displayed before for End to
                            // move past this page.
                            foreach (ExecuteQuestion q in CurrPage.Questions)
                            {
                                if (q.RulesVisible)
                                {
                                    if (q.WasEverDisplayed)
                                    {
                                        anyDisplayed = true;
                                    }
                                    else
                                    {
                                        keepGoing = false;
                                    }
                                }
                            }
                            // A page with nothing displayed yet steps back one page instead.
                            if (!anyDisplayed)
                            {
                                retVal = GoToPrevPage(true, retVal);
                            }
                            else if (keepGoing)
                            {
                                // Moves forward as a fast-forward, which skips cancel, filter and
                                // submit prompts; the rollback index receives the page it left.
                                retVal = GoToNextPage(ref rollBackIdx, e, true, pushNavEvent);
                                if (e.Cancel)
                                {
                                    keepGoing = false;
                                    mCurrPageArrayIndex = origPageIdx;
                                }
                                else if (retVal < 0 && retVal != -9)
                                {
                                    // A negative result other than -9 (submit, cancel or filter)
                                    // is not applied during End: page, iteration and iteration
                                    // chapter are restored and the loop stops.
                                    mCurrPageArrayIndex = rollBackIdx;
                                    SetCurrentIterationID(iterationID);
                                    SetCurrIterationChapter(iterationChapter);
                                    keepGoing = false;
                                }
                                else if (retVal != -9)
                                {
                                    // Stops once a forward step no longer moves the cursor.
                                    keepGoing = (rollBackIdx != mCurrPageArrayIndex);
                                }
                            }
                        }
                        // End reports -6 whatever the individual steps returned.
                        retVal = -6;
                        break;
                    }
                case eNavDir.Back:
                    {
                        if (!String.IsNullOrEmpty(e.LogDescription))
                        {
                            DoEmulatorMessage(String.Format("Page[{0}]: {1}", mCurrPageArrayIndex + 1, e.LogDescription));
                        }
                        // One step back, with reload allowed when falling off the first page.
                        retVal = GoToPrevPage();
                        break;
                    }
                case eNavDir.Next:
                case eNavDir.JumpToQuesIdx:
                case eNavDir.JumpToPageIdx:
                case eNavDir.JumpToChapter:
                    {
                        if (e.NavDir == eNavDir.Next && !String.IsNullOrEmpty(e.LogDescription))
                        {
                            DoEmulatorMessage(String.Format("Page[{0}]: {1}", mCurrPageArrayIndex + 1, e.LogDescription));
                            e.LogDescription = String.Empty;
                        }
                        // Jump directions are turned into Next inside GoToNextPage.
                        retVal = GoToNextPage(e, pushNavEvent);
                        if (e.Cancel)
                        {
                            mCurrPageArrayIndex = origPageIdx;
                            // The event pushed before moving is popped again, and the iteration it
                            // recorded is restored.
                            if (pushNavEvent)
                            {
                                NavigationEvent ev = mEngineData.NavigationData.PopNavigationEvent();
                                if (ev != null)
                                {
                                    SetCurrentIterationID(ev.IterationID);
                                    if (mPages != null && mPages.Count > ev.PageIndex && ev.PageIndex >= 0 && mPages[ev.PageIndex].Questions.Count > 0)
                                    {
                                        SetCurrIterationChapter(mPages[ev.PageIndex].Questions[mPages[ev.PageIndex].Questions.Count - 1].LogicChapter);
                                    }
                                }
                            }
                        }
                        else if (mCurrPageArrayIndex == origPageIdx && retVal != -9)
                        {
                            // Staying on the page without an iteration loop shows each visible
                            // question's error and reports the first non-empty reason.
                            string reason;
                            UpdateErrorMessages(out reason);
                            if (reason != String.Empty)
                            {
                                e.Reason = reason;
                            }
                        }
                        break;
                    }
            }

            // Nothing below runs when navigation started before the first page.
            if (CurrPage != null && origPageIdx != -1)
            {
                if (mCurrPageArrayIndex != origPageIdx || retVal == -9)
                {
                    // Leaving the survey puts the cursor at PagesCount, which skips these updates.
                    if (mCurrPageArrayIndex < PagesCount)
                    {
                        // Moving forward marks the visible questions of both the reached page and
                        // the page left as displayed.
                        if (e.NavDir == eNavDir.Next || e.NavDir == eNavDir.End)
                        {
                            foreach (ExecuteQuestion q in CurrPage.Questions)
                            {
                                if (q.RulesVisible)
                                {
                                    q.CurrSubjectAnswer.Visited = true;
                                    q.WasEverDisplayed = true;
                                }
                            }
                            foreach (ExecuteQuestion q in origPageQuestions)
                            {
                                if (q.RulesVisible)
                                {
                                    q.WasEverDisplayed = true;
                                }
                            }
                        }
                        else if (e.NavDir != eNavDir.Back)
                        {
                            // Jump directions arrive here as Next, so this branch serves Home: the
                            // reached page's entrance rules are checked again.
                            try
                            {
                                CheckPageEntranceRule();
                            }
                            catch { }
                        }

                        // LastVisitedQuesIdx records the last question of the reached page for
                        // InitByCurrSubject.
                        if (mCurrSubject != null && LastQuesInCurrPage != null)
                        {
                            mCurrSubject.LastVisitedQuesIdx = LastQuesInCurrPage.mIdx;
                        }
                        else if (LastQuesInCurrPage == null)
                        {
                            // A reached page without questions sends the cursor back to the
                            // starting page.
                            mCurrPageArrayIndex = origPageIdx;
                        }
                    }
                }
            }
            return retVal;
        }
        #endregion

        #region logical navigation functions

        // pushing and popping the navigation
        protected int GoToPrevPage()
        {
            return GoToPrevPage(false, 0);
        }
        /// <summary>
        /// Pops navigation events until reaching a page whose entrance rules still show a question.
        /// Each page left has its visited flags and errors cleared, and its visible answers
        /// cleared. When the event's iteration differs, the current iteration's end script runs,
        /// the iteration switches, its start script runs, and the result is -9. Page -1 means
        /// backing past the first page; outside a rewind, PDA or Web platforms then reload the
        /// subject through InitByCurrSubject.
        /// </summary>
        protected int GoToPrevPage(bool inRewind, int inRetVal)
        {
            int retVal = inRetVal;

            // Scripts run during this move see IsGoingBack as true.
            mIsGoingBack = true;

            int gotoQuestIdx = -1;

            // An empty stack leaves the cursor where it is.
            while (mEngineData.NavigationData.PeekNavigationEvent() != null)
            {
                // enter the current page and clear any answers
                foreach (ExecuteQuestion q in CurrPage.Questions)
                {
                    // Leaving a page backwards undoes its visited state so it counts as unseen
                    // again.
                    q.CurrSubjectAnswer.Visited = false;
                    q.HideErrorMsg();
                    if (q.RulesVisible == true)
                    {
                        q.ClearQuestionAnswerDueToBack();
                    }
                }


                // set the current page index
                NavigationEvent ev = mEngineData.NavigationData.PopNavigationEvent();
                if (ev != null)
                {
                    gotoQuestIdx = ev.PageIndex;
                }

                // An event recorded from before the first page ends the walk with the cursor at
                // -1.
                if (gotoQuestIdx == -1)
                {
                    mCurrPageArrayIndex = gotoQuestIdx;
                    break;
                }

                mCurrPageArrayIndex = gotoQuestIdx;

                // A page whose entrance rules now hide everything is skipped by popping the next
                // event.
                if (CheckPageEntranceRule())
                {
                    // The iteration recorded when the page was entered differs from the current
                    // one, so execution crosses into another iteration.
                    if (ev != null && mCurrentIterationID != ev.IterationID)
                    {
                        retVal = -9;

                        // Have to do the script before the status flip because the flip depends on the IterationID
                        string excpetion;
                        if (mCurrentIterationID != -1)
                        {
                            // The end script runs while the old iteration is still current, as the
                            // existing note says.
                            mUserLogic.IterationEndScript(CurrPage.Questions[0].Chapter.ID, out excpetion);
                            if (!String.IsNullOrEmpty(excpetion))
                            {
                                DoEmulatorMessage(CurrPage.Questions[0].Chapter, "Error in End Iteration Script: " + excpetion);
                            }
                        }
                        SetCurrIterationChapter(CurrPage.Questions[0].Chapter.LogicChapter);
                        SetCurrentIterationID(ev.IterationID);
                        mUserLogic.IterationStartScript(CurrPage.Questions[0].Chapter.ID, out excpetion);
                        if (!String.IsNullOrEmpty(excpetion))
                        {
                            DoEmulatorMessage(CurrPage.Questions[0].Chapter, "Error in Start Iteration Script: " + excpetion);
                        }
                    }
                    // Chapters are ended and restarted in backward mode for every visible
                    // question, then each question's start logic runs.
                    foreach (ExecuteQuestion q in CurrPage.Questions)
                    {
                        try
                        {
                            if (q.RulesVisible == true)
                            {
                                int nextIterationId = -1;
                                // Ends the last checked chapter when this question is in another
                                // one; the iteration request is ignored going back.
                                this.EndChapter(q.Chapter, Question.kJumpInfo_None, true, ref nextIterationId);
                                this.StartChapter(q.Chapter, true);
                                mLastCheckedChapter = q.Chapter;
                            }
                        }
                        catch { }
                        // Start logic runs for every question, visible or not.
                        StartQuestion(q);
                    }
                    DoEmulatorMessage(String.Format("Page[{0}]: Shown", mCurrPageArrayIndex + 1));
                    break;
                }
            }
            // Rewinds (Home and End) never reload the subject.
            if (gotoQuestIdx == -1 && !inRewind)
            {
                if (this.GetPlatform() == ePlatform.PDA || this.GetPlatform() == ePlatform.Web)
                {
                    InitByCurrSubject();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Without a configured prompt and without the emulator flag the cancel goes ahead;
        /// otherwise DoShouldCancel decides.
        /// </summary>
        private bool ShouldCancel()
        {
            if (!mSurvey.PromptOnCancel && !mEmuShouldCancel)
                return true;
            return DoShouldCancel();
        }

        private bool ShouldSubmit()
        {
            if (!mSurvey.PromptOnSubmit && !mEmuShouldSubmit)
                return true;
            return DoShouldSubmit();
        }

        private bool ShouldFilter()
        {
            if (!mSurvey.PromptOnFilter && !mEmuShouldFilter)
                return true;
            return DoShouldFilter();
        }
        /// <summary>
        /// Subclasses ask the interviewer; the base versions agree.
        /// </summary>
        protected virtual bool DoShouldCancel()
        {
            return true;
        }

        protected virtual bool DoShouldSubmit()
        {
            return true;
        }

        protected virtual bool DoShouldFilter()
        {
            return true;
        }

        /// <summary>
        /// Forward move without fast-forward; the rollback index is discarded.
        /// </summary>
        protected int GoToNextPage(IdxChangeEventArgs e, bool pushNavEvent)
        {
            int rollBackIdx = 0;
            return GoToNextPage(ref rollBackIdx, e, false, pushNavEvent);
        }

        /// <summary>
        /// Leaves the current page if its answers validate (iteration jumps skip validation) and
        /// finds the next page to show. Expressions, end logic and quotas of the page left run
        /// first; then jump rules or the requested jump pick a target, and pages whose entrance
        /// rules hide everything are skipped. Leaving the last page submits; cancel and filter exit
        /// after optional prompts. An iteration chapter can loop back, giving -9. Forced quota
        /// checks and the submit quota check come last.
        /// </summary>
        protected int GoToNextPage(ref int ioRollBackIdx, IdxChangeEventArgs e, bool inFastFwd, bool pushNavEvent)
        {
            mIsGoingBack = false;
            int retVal = 0;

            // Some actions depend on whether a page is NEITHER skipped NOR jumped into. So we need to
            // cache the jump info from the method that calcs buckets to make that distiction. -1 is a
            // reset. 
            int cacheJumpInfo = Question.kJumpInfo_Next;

            // The rollback index starts at the current page and follows each page examined.
            ioRollBackIdx = mCurrPageArrayIndex;
            int currPageIdx = mCurrPageArrayIndex;
            int? lastJumpToID = null;

            // check sequential sections
            if (e.IterJump || CanExitPage(e))
            {
                // Pushed before moving so Back can return here; UpdatePageIndex pops it again if
                // the move is cancelled.
                if (pushNavEvent)
                {
                    mEngineData.NavigationData.PushNavigationEvent(new NavigationEvent(currPageIdx, this.GetCurrentIterationID()));
                }

                // var init
                bool continueLooking = false;
                bool allQuestionsSkipped = false;
                bool exitSurvey = false;
                int mCurrPageArrIdxDelta = 0;
                // pagesToSkip plus the growing delta gives the next sequential page: first
                // current+1, then current+2 when that page's rules hide everything, and so on.
                int pagesToSkip = mCurrPageArrayIndex + 1;
                bool performJump = false;

                // Loops until a page to show is found, the survey exits, or a prompt cancels the
                // move.
                while (continueLooking == false && e.Cancel == false)
                {
                    cacheJumpInfo = Question.kJumpInfo_Next;
                    performJump = false;

                    StringBuilder summaryStringBuilder = new StringBuilder();
                    // Pages with no questions skip the page-leaving work.
                    if (CurrPage.Questions.Count > 0)
                    {
                        summaryStringBuilder.Append(String.Format("Page[{0}] Summary:\r\n", mCurrPageArrayIndex + 1));
                        // Iteration jumps skip expressions, end logic and quota checks for the
                        // page being left.
                        if (e.IterJump == false)
                        {
                            // expressions
                            foreach (ExecuteQuestion que in CurrPage.Questions)
                            {
                                // Calculated questions get their values before end logic and quota
                                // checks look at the answers.
                                CalcExpression(que, summaryStringBuilder);
                                EndQuestion(que);

                                this.DoEMUQuestionWasAnswered(que, summaryStringBuilder);

                                // check to see if we hit a bucket
                                if (HandleBucketQuestion(que, ref cacheJumpInfo, e, summaryStringBuilder))
                                {
                                    // A quota stop takes precedence over jump rules for this page.
                                    performJump = true;
                                    break; // dont do buckets for the other qusetions, we are gonna leave this page
                                }
                            }

                            DoEmulatorMessage(summaryStringBuilder.ToString());
                        }
                    }

                    // If there is not a bucket jump, look for
                    // chapter, question, etc. jumps.
                    if (!performJump)
                    {
                        // see if any question has a jump
                        StringBuilder sbLog = new StringBuilder();
                        // Only the last question of a page has jump rules that count, which
                        // BuildPagesArray ensures by ending a page after each jump-rule question.
                        if (LastQuesInCurrPage != null && LastQuesInCurrPage.RulesVisible &&
                            (e.NavDir == eNavDir.Next || e.NavDir == eNavDir.End))
                        {
                            cacheJumpInfo = this.GetJumpInfo(LastQuesInCurrPage.LogicQuestion, sbLog, mCurrPageArrayIndex);
                            if (sbLog.Length > 0)
                            {
                                DoEmulatorMessage(sbLog.ToString());
                            }
                        }

                        // Requested jumps become Next so later steps and UpdatePageIndex treat the
                        // move as forward.
                        if (e.NavDir == eNavDir.JumpToChapter)
                        {
                            e.NavDir = eNavDir.Next;
                            if (mChapterIntros.ContainsKey(e.ChapterToJumpTo.ID))
                            {
                                cacheJumpInfo = mChapterIntros[e.ChapterToJumpTo.ID];
                            }
                        }
                        else if (e.NavDir == eNavDir.JumpToPageIdx)
                        {
                            e.NavDir = eNavDir.Next;
                            // A requested page index beyond the page count is ignored and jump
                            // rules decide instead.
                            if (e.NewIndex <= mPages.Count)
                            {
                                cacheJumpInfo = Question.kJumpInfo_Page;
                            }
                        }
                        else if (e.NavDir == eNavDir.JumpToQuesIdx)
                        {
                            e.NavDir = eNavDir.Next;
                            cacheJumpInfo = e.QuestionToJumpTo.mIdx;
                        }
                    }

                    // When every question of the examined page was hidden, the rollback index
                    // already points at the page before it.
                    if (!allQuestionsSkipped) // we updated ioRollBackIdx before
                    {
                        ioRollBackIdx = mCurrPageArrayIndex;
                    }

                    bool checkNewPage = false;
                    // test the jump inforamtion...let the user to be jumped
                    switch (cacheJumpInfo)
                    {
                        // Both codes continue sequentially to the next page not yet examined.
                        case Question.kJumpInfo_None: // continue sequentially
                        case Question.kJumpInfo_Next: // sequnetial continue, but we need to seet skip, for not  goingr out of the page end
                            {
                                // The delta grows only on sequential steps; a jump resets it.
                                mCurrPageArrayIndex = pagesToSkip + mCurrPageArrIdxDelta;
                                mCurrPageArrIdxDelta++;
                                if (mCurrPageArrayIndex < PagesCount)
                                {
                                    continueLooking = CheckPageEntranceRule();
                                    allQuestionsSkipped = !continueLooking;
                                }
                                else
                                {
                                    // exit the survey
                                    if (mCurrPageArrayIndex != -1)
                                    {
                                        // Walking past the last page submits the survey.
                                        cacheJumpInfo = retVal = Question.kJumpInfo_Submit;
                                        exitSurvey = true;
                                    }
                                    else
                                    {
                                        cacheJumpInfo = retVal = Question.kJumpInfo_Cancel;
                                        exitSurvey = true;
                                    }
                                }
                                break;
                            }
                        // A rule asked to end the survey with a submit.
                        case Question.kJumpInfo_Submit:
                            {
                                // submit
                                cacheJumpInfo = retVal = Question.kJumpInfo_Submit;
                                exitSurvey = true;
                                break;
                            }
                        case Question.kJumpInfo_Cancel: // exit - cancel
                            // Fast-forward skips the confirmation prompt.
                            if (inFastFwd || ShouldCancel())
                            {
                                cacheJumpInfo = retVal = Question.kJumpInfo_Cancel;
                                exitSurvey = true;
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                            break;

                        case Question.kJumpInfo_FilterOut: // filter
                            // A declined filter still marks exit, and e.Cancel makes
                            // UpdatePageIndex restore the page.
                            if (inFastFwd || ShouldFilter())
                            {
                                cacheJumpInfo = retVal = Question.kJumpInfo_FilterOut;
                                mCurrSubject.FilteredOut = this.LastQuesInCurrPage.LogicQuestion.ID;
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                            // Exit is requested in both cases, so the loop ends either way.
                            exitSurvey = true;
                            break;

                        case Question.kJumpInfo_Page: // jump to page idx
                            {
                                // The target page index comes straight from the navigation
                                // request.
                                mCurrPageArrayIndex = e.NewIndex;
                                if (String.IsNullOrEmpty(e.LogDescription))
                                {
                                    e.LogDescription = "Jumping to page " + (e.NewIndex + 1);
                                }
                                checkNewPage = true;
                                break;
                            }
                        default:
                            {
                                // Any other value is a question or chapter intro index; the page
                                // that holds that entry becomes current.
                                mCurrPageArrayIndex = GetPageIdx(cacheJumpInfo);
                                checkNewPage = true;
                                break;
                            }
                    }

                    if (checkNewPage)
                    {
                        // A page index past the end or -1 ends the survey as cancelled.
                        if (mCurrPageArrayIndex > mPages.Count || mCurrPageArrayIndex == -1)
                        {
                            cacheJumpInfo = retVal = Question.kJumpInfo_Cancel;
                            exitSurvey = true;
                        }
                        else
                        {
                            // After a jump, sequential skipping continues from the jump target if
                            // its page hides everything.
                            continueLooking = CheckPageEntranceRule();
                            allQuestionsSkipped = !continueLooking;
                            pagesToSkip = mCurrPageArrayIndex + 1;
                            mCurrPageArrIdxDelta = 0;
                        }
                    }

                    if (!String.IsNullOrEmpty(e.LogDescription))
                    {
                        DoEmulatorMessage(e.LogDescription);
                    }
                    // Keeps the first decision of this call so EndChapter sees the jump that
                    // started the move.
                    if (lastJumpToID == null || !lastJumpToID.HasValue)
                    {
                        lastJumpToID = cacheJumpInfo;
                    }
                    if (exitSurvey)
                    {
                        // The cursor goes past the last page because the survey is being left.
                        mCurrPageArrayIndex = PagesCount; // we are outside the page end
                        int nextIterationId = -1;
                        // Ending all chapters lets an iteration chapter request another iteration;
                        // if so the move is undone, the next iteration starts and navigation
                        // reruns from its chapter with result -9.
                        this.EndChapter(null, lastJumpToID.Value, false, ref nextIterationId);
                        if (nextIterationId != -1)
                        {
                            mCurrPageArrayIndex = currPageIdx;  // roll back current page
                            retVal = -9;
                            SetCurrentIterationID(nextIterationId);
                            string excpetion;
                            mUserLogic.IterationStartScript(mEngineData.mCurrIterationChapter.ID, out excpetion);
                            if (!String.IsNullOrEmpty(excpetion))
                            {
                                DoEmulatorMessage(mEngineData.mCurrIterationChapter, "Error in Start Iteration Script: " + excpetion);
                            }
                            // Runs with pushNavEvent false, since this call already pushed an
                            // event for the page left.
                            this.UpdatePageIndex(IdxChangeEventArgs.CreateChapterEventArgs(mEngineData.mCurrIterationChapter, true), false);
                            break;
                        }
                        continueLooking = exitSurvey;
                    }
                }
            }
            // Only a page inside the survey gets its chapters and questions started.
            if (mCurrPageArrayIndex < PagesCount)
            {
                // only if we didnt stay in the same page or cancel action from page end events
                if (mCurrPageArrayIndex != currPageIdx || e.IterJump)
                {
                    // An iteration loop already started its page through the nested
                    // UpdatePageIndex.
                    if (retVal != -9)
                    {
                        foreach (ExecuteQuestion q in CurrPage.Questions)
                        {
                            if (q.RulesVisible == true)
                            {
                                int nextIterationId = -1;
                                // Passes the first jump decision, or the final one when none was
                                // kept.
                                this.EndChapter(q.Chapter, (lastJumpToID.HasValue && lastJumpToID.HasValue) ? lastJumpToID.Value : cacheJumpInfo, false, ref nextIterationId);
                                if (nextIterationId != -1)
                                {
                                    mCurrPageArrayIndex = currPageIdx;  // roll back current page
                                    retVal = -9;
                                    SetCurrentIterationID(nextIterationId);
                                    string excpetion;
                                    mUserLogic.IterationStartScript(mEngineData.mCurrIterationChapter.ID, out excpetion);
                                    if (!String.IsNullOrEmpty(excpetion))
                                    {
                                        DoEmulatorMessage(mEngineData.mCurrIterationChapter, "Error in Start Iteration Script: " + excpetion);
                                    }
                                    this.UpdatePageIndex(IdxChangeEventArgs.CreateChapterEventArgs(mEngineData.mCurrIterationChapter, true), false);
                                    break;
                                }

                                this.StartChapter(q.Chapter, false);
                                mLastCheckedChapter = q.Chapter;
                            }
                            this.StartQuestion(q);
                        }

                        DoEmulatorMessage(String.Format("Page[{0}]: Shown", mCurrPageArrayIndex + 1));
                    }
                }
            }

            // The first forward move after Reset checks all quotas once, because answers loaded
            // with the subject can already hit one.
            if (mCheckQuotas)
            {
                mCheckQuotas = false;
                int handleBucket = 0;
                StringBuilder sbLog = new StringBuilder();
                sbLog.AppendLine("On CHECKQUOTAS Summary:");
                this.HandleBucketQuestion(null, ref handleBucket, e, sbLog);

                if (handleBucket != 0)
                {
                    try
                    {
                        // A quota filter is charged to the last question of the reached page.
                        if (handleBucket == Question.kJumpInfo_FilterOut)
                        {
                            mCurrSubject.FilteredOut = this.LastQuesInCurrPage.LogicQuestion.ID;
                        }
                    }
                    catch { }
                    retVal = handleBucket;
                }
                DoEmulatorMessage(sbLog.ToString());
            }

            // Before submitting, all quotas are checked again; a Filter or Cancel result replaces
            // the submit.
            if (retVal == Question.kJumpInfo_Submit) // End survey
            {
                int handleBucket = 0;
                StringBuilder sbLog = new StringBuilder();
                sbLog.AppendLine("On Submit Summary:");
                this.HandleBucketQuestion(null, ref handleBucket, e, sbLog);

                if (handleBucket != 0)
                {
                    retVal = handleBucket;
                }
                DoEmulatorMessage(sbLog.ToString());
            }

            // A submit still needs confirmation unless this is a fast-forward.
            if (retVal == Question.kJumpInfo_Submit)
            {
                if (inFastFwd || this.ShouldSubmit())
                {
                    retVal = Question.kJumpInfo_Submit;
                }
                else
                {
                    e.Cancel = true;
                    // A declined submit keeps the interviewer on the page and reports a plain
                    // move.
                    retVal = 0;
                }
            }

            return retVal;
        }

        [Conditional("PCEMU")]
        [Conditional("EMULATOR")]
        private void DoEMUQuestionWasAnswered(ExecuteQuestion inQuestion, StringBuilder inSbLog)
        {
            // Builds a readable summary of one question's answers for the emulator log. Answered
            // questions list their answers, grouped under topic headers when topics are involved;
            // binary answers show a placeholder. Visible unanswered questions are logged as not
            // answered, chapter intros and empty display questions have their own lines. Any
            // exception drops this question's block.
            StringBuilder sbData = new StringBuilder();
            try
            {
                int qDispIdx = inQuestion.mIdx + 1;
                int lastTopicIdx = -1;
                // Trivial questions and answers without data are logged by the shorter branch
                // below, if at all.
                bool doLogLine = !inQuestion.IsTrivial && inQuestion.CurrSubjectAnswer != null && inQuestion.CurrSubjectAnswer.HasData;
                if (doLogLine)
                {
                    ShortSubjectAnswer[] shortAnswers = inQuestion.LogicQuestion.GetShortSubjectAnswers(true, eTextType.Default, inQuestion.CurrSubjectAnswer, false, true, true);
                    sbData.AppendFormat("\tQ[{0}]SID[{1}]: {2}", qDispIdx, inQuestion.ID, GetTrimmedTextForLog(inQuestion.LogicQuestion.mText));
                    sbData.AppendLine();
                    if (inQuestion.HasToptics == false)
                    {
                        sbData.AppendLine("\tAnswer(s):");
                    }
                    foreach (ShortSubjectAnswer shortAnswer in shortAnswers)
                    {
                        // A topic header line is written each time the topic index changes, so
                        // answers of one topic stay grouped.
                        if (shortAnswer.TopicIdx != -1)
                        {
                            if (lastTopicIdx != shortAnswer.TopicIdx)
                            {
                                lastTopicIdx = shortAnswer.TopicIdx;
                                sbData.AppendFormat("\tT[{0}]TID[{1}]: {2}", shortAnswer.TopicIdx, shortAnswer.TopicID, GetTrimmedTextForLog(shortAnswer.TopicText));
                                sbData.AppendLine();
                                sbData.AppendLine("\tAnswer(s):");
                            }
                            sbData.AppendFormat("\t\tA[{0}] AID[{1}]: {2}", shortAnswer.AnswerIdx, shortAnswer.AnswerID, GetTrimmedTextForLog(shortAnswer.AnswerText));
                            sbData.AppendLine();
                        }
                        else
                        {
                            // Binary answers are not printed.
                            if (inQuestion.IsBinaryData)
                            {
                                sbData.AppendLine("\t\t[binary data]");
                            }
                            else
                            {
                                sbData.AppendFormat("\t\tA[{0}] AID[{1}]: {2}", shortAnswer.AnswerIdx, shortAnswer.AnswerID, GetTrimmedTextForLog(shortAnswer.AnswerText));
                                sbData.AppendLine();
                            }
                        }
                    }
                }
                else if (inQuestion.ShowInTree && inQuestion.TreeRulesVisible &&
                    !inQuestion.IsQuestionWithNoAnswersTopics && inQuestion.QuestionType != eQuestionType.eqtExpression)
                {
                    if (inQuestion.IsChapterInto)
                    {
                        sbData.AppendFormat("\tChapter Intro CID[{0}]: {1}", inQuestion.Chapter.ID, GetTrimmedTextForLog(inQuestion.LogicQuestion.mText));
                        sbData.AppendLine();
                    }
                    else
                    {
                        sbData.AppendFormat("\tQ[{0}]SID[{1}]: {2}", qDispIdx, inQuestion.ID, GetTrimmedTextForLog(inQuestion.LogicQuestion.mText));
                        if (inQuestion.QuestionType == eQuestionType.eqtNoQuestion)
                        {
                            sbData.AppendLine("\tEmpty Question");
                        }
                        else
                        {
                            sbData.AppendLine("\tAnswer(s): Not Answered");
                        }
                    }
                }
            }
            catch
            {
                // A failure drops the partial text so no half-written block reaches the log.
                sbData.Length = 0;
            }

            inSbLog.Append(sbData.ToString());
        }
        /// <summary>
        /// Texts over 23 characters become their first 20 plus "...", so a 30-character text
        /// becomes 23 characters; 23 or fewer are kept whole.
        /// </summary>
        private string GetTrimmedTextForLog(string inText)
        {
            string retVal = null;
            if (inText.Length > 23)
            {
                retVal = String.Format("{0}...", inText.Substring(0, 20));
            }
            else
            {
                retVal = inText;
            }
            return retVal;
        }
        /// <summary>
        /// Marks correctly answered visible questions on the current page as visited and sets their
        /// null state from whether they were answered.
        /// </summary>
        public void EvaluateCurrentPageQuestionState()
        {
            foreach (ExecuteQuestion curr in CurrPage.Questions)
            {
                if (curr.RulesVisible && curr.WasAnsweredCorrectly)
                {
                    curr.SetAnswerNull(!curr.WasAnswered);
                    curr.CurrSubjectAnswer.Visited = true;
                }
            }
        }
        /// <summary>
        /// WasAnsweredCorrectly -> CanExitPage - where CanExitPage
        /// checks if all the questions that we are leaving are answered
        /// correctly, we don't need to check if they were answered at all
        /// cause if they were not answered we wouldnt be here!
        /// </summary>
        /// <returns></returns>
        protected bool CanExitPage(IdxChangeEventArgs e)
        {
            // Rules, checked for each visible question on the page: an answer present but
            // incorrect blocks, and validation runs only when that check passed; a correct state
            // records the null flag and marks the question visited. An incorrect state blocks only
            // when the question was visited or the survey is not in one-page mode. The first two
            // checks stop at the first failure, while later questions are still marked visited.
            e.CantExitPage = false;
            e.Reason = String.Empty;
            foreach (ExecuteQuestion q in CurrPage.Questions)
            {
                // if the question is visible within rules
                if (q.RulesVisible == true)
                {
                    // if the question was not answered correctly and all of these conditions do not apply...
                    // - there is no validate method for this survey and it has never been wasvisited or this question is for paging
                    if ((q.WasAnswered && !q.WasAnsweredCorrectlyIgnoreNull) || !ValidateQuestion(q, e))
                    {
                        // The reason ValidateQuestion wrote stays in e.Reason.
                        e.CantExitPage = true;
                        break;
                    }

                    // if the question passed the correct answer test, but there was no answer submited,
                    // we'll just check the visited state now
                    if (q.WasAnsweredCorrectly)
                    {
                        // Unanswered but acceptable questions are stored as null answers.
                        q.SetAnswerNull(!q.WasAnswered);
                        q.CurrSubjectAnswer.Visited = true;
                    }
                    else if (q.CurrSubjectAnswer.Visited == true || this.mPagingMode != ePagingMode.ForceToOnePage)
                    {
						// otherwise, the question wasnt answered properly and no assumptions can be made
						// about wehter the question has been validated using hte validate handler or not
						// so we'll return false
						e.CantExitPage = true;
					}
				}
			}

			// are we allowed to ignore validation when chapter jumping?
			if (e.NavDir == eNavDir.JumpToChapter && e.CantExitPage && mSurvey.ChpaterJumpsAreWild)
			{
				// Chapter jumps pass when the survey allows wild chapter jumps.
				e.CantExitPage = false;
			}
				// or when jumping to any page?
			else if (e.NavDir == eNavDir.JumpToPageIdx && mFreelyJumpToPage)
			{
				e.CantExitPage = false;
			}

			return !e.CantExitPage;
		}

		/// <summary>
		/// Refreshes the error display of each visible question on the current page and returns the
		/// first non-empty reason.
		/// </summary>
		public void UpdateErrorMessages(out string outReason)
		{
			outReason = String.Empty;
			string reason;
			foreach (ExecuteQuestion q in CurrPage.Questions)
			{
				if (q.RulesVisible == true)
				{
                    q.UpdateErrorMsgBase(out reason);
					if (outReason == String.Empty)
						outReason = reason;
				}
			}
		}
        #endregion

        /// <summary>
        /// Page index holding the question with this question index. -1 gives -1; no match gives
        /// the last page's index.
        /// </summary>
        public int GetPageIdx(int inQuesIdx)
        {
            int pageCnt = -1;
            if (inQuesIdx != -1)
            {
                foreach (ExecutePage page in mPages)
                {
                    pageCnt++;
                    foreach (ExecuteQuestion q in page.Questions)
                    {
                        if (q.mIdx == inQuesIdx)
                        {
                            return pageCnt;
                        }
                    }
                }
            }
            return pageCnt;
        }

        /// <summary>
        /// Evaluates entrance rules for every question on the current page, stores RulesVisible,
        /// and returns true when at least one question is effectively visible. A question is hidden
        /// when its rule says skip or its chapter cannot be entered from the chapter seen before
        /// it. Iteration state and the last checked chapter are restored afterwards because the
        /// rules may change them. Without rules a page counts when any question can ever be shown.
        /// </summary>
        public bool CheckPageEntranceRule()
        {
            bool retVal = true;

            if (mUseRules && mUserLogic != null)
            {
                int prevIterationId = GetCurrentIterationID();
                Chapter prevIterationChapter = GetCurrIterationChapter();

                retVal = false;
                ExecuteChapter origLastCheckedChapter = mLastCheckedChapter;
                foreach (ExecuteQuestion q in CurrPage.Questions)
                {
                    // question rule visible state
                    string exception;
                    // Both the question's own rule and its chapter's entrance decide; the chapter
                    // test uses the previous question's chapter on this page.
                    q.RulesVisible = !(mUserLogic.EnterQuestion(q.mIdx, out exception) == eEnterQuestionResult.eeqrSkip ||
                        (!q.Chapter.CanEnterChapter(mLastCheckedChapter) /*ignore question if it's chapter's rule fails*/));
                    if (String.IsNullOrEmpty(exception) == false)
                    {
                        DoEmulatorMessage(q, "Error in Question Entrance Rule: " + exception);
                    }
                    // The next question's chapter test uses this question's chapter.
                    mLastCheckedChapter = q.Chapter;

                    if (q.EffectiveVisible)
                    {
                        retVal = true;
                    }
                    else
                    {
                        DoQuestionWasSkipped(q);
                    }
                }
                // Evaluation must not change the real navigation state.
                mLastCheckedChapter = origLastCheckedChapter;
                SetCurrentIterationID(prevIterationId);
                SetCurrIterationChapter(prevIterationChapter);
            }
            else
            {
                // Without rules, only questions that will never be shown are ignored.
                foreach (ExecuteQuestion q in this.CurrPage.Questions)
                {
                    if (q.QuestionWillNeverBeShown == false)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }
        [Conditional("PCEMU")]
        [Conditional("EMULATOR")]
        private void DoQuestionWasSkipped(ExecuteQuestion inQuestion)
        {
            // Logs a skipped question unless it is a chapter header or hidden from the tree.
            if (!inQuestion.LogicQuestion.IsChapterHeader && !inQuestion.TreeRulesVisible && inQuestion.ShowInTree)
            {
                DoEmulatorMessage(String.Format("Page[{0}]: NOT showing Q[{1}]SID[{2}] RULE: Entrance Rule", mCurrPageArrayIndex + 1, inQuestion.mIdx + 1, inQuestion.ID));
            }
        }

        /// <summary>
        /// First question of the current page, null for an empty page.
        /// </summary>
        public ExecuteQuestion FirstQuesInCurrPage
        {
            get
            {
                if (CurrPage != null && CurrPage.Questions.Count > 0)
                {
                    return CurrPage.Questions[0];
                }
                return null;
            }
        }
        /// <summary>
        /// Last question of the current page; its jump rules decide where the page leads.
        /// </summary>
        public ExecuteQuestion LastQuesInCurrPage
        {
            get
            {
                if (CurrPage != null && CurrPage.Questions.Count > 0)
                {
                    return CurrPage.Questions[CurrPage.Questions.Count - 1];
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the array shifted by the offset when the result is a permutation of 0..n-1, or
        /// null otherwise. Example: [3,1,2] with offset -1 becomes [2,0,1]; [1,1,2] gives null
        /// because of the duplicate, and [4,1,2] gives null because 3 is out of range. A non-zero
        /// offset works on a copy; offset 0 returns the caller's array.
        /// </summary>
        public int[] ValidatePositionArray(int[] inArray, int inOffset)
        {
            int[] retVal = null;
            if (inArray != null)
            {
                if (inOffset != 0)
                {
                    inArray = (int[])inArray.Clone();
                }

                bool isValid = true;
                int inLimit = inArray.Length;
                int newVal;
                int[] foundVals = new int[inLimit];
                for (int i = 0; isValid && i < inArray.Length; i++)
                {
                    newVal = inArray[i] + inOffset;
                    bool isOk = newVal >= 0 && newVal < inLimit;
                    isValid = isOk;
                    if (isOk)
                    {
                        if (isValid = (foundVals[newVal] == 0))
                        {
                            foundVals[newVal] = 1;
                            inArray[i] = newVal;
                        }
                    }
                }
                if (isValid)
                {
                    retVal = inArray;
                }
            }
            return retVal;
        }

        /// <summary>
        /// One answer, or one header with its following answers as sub-items, while grouped answer
        /// orders are built.
        /// </summary>
        private class GroupOfIAnswer
        {
            public int RandomGroup;
            public bool DoNotRandom;
            public bool DoNotRandomSubItems;
            public IAnswer Answer;
            public List<GroupOfIAnswer> SubItems;
        }
        /// <summary>
        /// Builds an order for answers with headers and random groups. Answers after a header
        /// become its sub-items; top-level items are shuffled by RandomizeListOfGroup, then each
        /// header's sub-items unless it forbids that. The result lists original answer indices,
        /// each header followed by its items. It returns null when there is neither a header nor a
        /// random group, and on any exception.
        /// </summary>
        internal int[] CreateRandomPositionArray(Random inRand, IAnswer[] inAnswers)
        {
            int[] retVal = null;
            try
            {
                List<GroupOfIAnswer> listGroupsAnswers = new List<GroupOfIAnswer>();
                GroupOfIAnswer lastHeader = null;
                bool needsRandom = false;
                GroupOfIAnswer newGroupAnswer;

                foreach (IAnswer currAns in inAnswers)
                {
                    newGroupAnswer = new GroupOfIAnswer();
                    newGroupAnswer.DoNotRandom = currAns.DoNotRandom;
                    newGroupAnswer.RandomGroup = currAns.RandomGroup;
                    newGroupAnswer.Answer = currAns;

                    // Answers before the first header stay top-level; every later answer belongs
                    // to the most recent header.
                    if (currAns.IsHeader)
                    {
                        needsRandom = true;
                        newGroupAnswer.DoNotRandomSubItems = currAns.DoNotRandomSubItems;
                        newGroupAnswer.SubItems = new List<GroupOfIAnswer>();
                        listGroupsAnswers.Add(newGroupAnswer);
                        lastHeader = newGroupAnswer;
                    }
                    else if (lastHeader == null)
                    {
                        listGroupsAnswers.Add(newGroupAnswer);
                    }
                    else
                    {
                        lastHeader.SubItems.Add(newGroupAnswer);
                    }

                    // A random group on any item, top-level or sub-item, requires the grouped
                    // path.
                    if (newGroupAnswer.RandomGroup != -1)
                    {
                        needsRandom = true;
                    }
                }

                // Without headers or groups the caller uses a plain permutation instead.
                if (needsRandom)
                {
                    RandomizeListOfGroup(listGroupsAnswers);

                    // now convert it back to a list of original indices
                    List<int> tempArray = new List<int>();
                    foreach (GroupOfIAnswer go in listGroupsAnswers)
                    {
                        tempArray.Add(go.Answer.Index);
                        if (go.SubItems != null && go.SubItems.Count > 0)
                        {
                            if (!go.DoNotRandomSubItems)
                            {
                                RandomizeListOfGroup(go.SubItems);
                            }
                            foreach (GroupOfIAnswer iAns in go.SubItems)
                            {
                                tempArray.Add(iAns.Answer.Index);
                            }
                        }
                    }

                    retVal = tempArray.ToArray();
                }
            }
            catch { }
            return retVal;
        }
        /// <summary>
        /// Shuffles a list in place. Items in a random group trade places only with that group;
        /// ungrouped items not marked DoNotRandom share key -1 and shuffle among their own
        /// positions; DoNotRandom items without a group stay put. Example: [A(g1), B, C(fixed),
        /// D(g1), E]: A and D shuffle over positions 0 and 3, B and E over 1 and 4, and C stays at
        /// 2.
        /// </summary>
        private void RandomizeListOfGroup(List<GroupOfIAnswer> ioList)
        {
            List<int> positionsToSwap = new List<int>();
            ArrayList intGroupsArray = new ArrayList();
            Dictionary<int, List<GroupOfIAnswer>> randGroupedAnswers = new Dictionary<int, List<GroupOfIAnswer>>();

            // is there any groups that need to regroup?
            bool needsGrouping;
            int i = 0;
            foreach (GroupOfIAnswer currAns in ioList)
            {
                // Key -1 gathers all freely movable items into one shared pool.
                int dictKey = -1;
                needsGrouping = false;
                if (currAns.RandomGroup != -1)
                {
                    needsGrouping = true;
                    dictKey = currAns.RandomGroup;
                }
                else if (!currAns.DoNotRandom)
                {
                    dictKey = -1;
                    needsGrouping = true;
                }

                // if there is a group for this "answer"
                if (needsGrouping)
                {
                    List<GroupOfIAnswer> gi;
                    if (!randGroupedAnswers.TryGetValue(dictKey, out gi) || gi == null)
                    {
                        gi = new List<GroupOfIAnswer>();
                        randGroupedAnswers[dictKey] = gi;
                    }
                    gi.Add(currAns);
                    positionsToSwap.Add(i);
                    intGroupsArray.Add(dictKey);
                }
                else
                {
                    intGroupsArray.Add(currAns);
                }
                i++;
            }

            // if we have any questions to random
            if (positionsToSwap.Count > 0)
            {
                // random each of the groups
                foreach (List<GroupOfIAnswer> li in randGroupedAnswers.Values)
                {
                    // Each group is shuffled once; the refill below consumes it from the front.
                    ListRandomizer<GroupOfIAnswer>.Randomize(li, Rand);
                }

                int groupNumber;
                List<GroupOfIAnswer> currGroup;
                // The placeholder key at each recorded position is swapped for the next member of
                // its group.
                foreach (int j in positionsToSwap)
                {
                    groupNumber = (int)intGroupsArray[j];
                    currGroup = randGroupedAnswers[groupNumber];
                    intGroupsArray[j] = currGroup[0];
                    currGroup.RemoveAt(0);
                }
            }
            // The list is refilled so callers holding it see the new order.
            ioList.Clear();
            ioList.AddRange((GroupOfIAnswer[])intGroupsArray.ToArray(typeof(GroupOfIAnswer)));
        }
        /// <summary>
        /// Permutation of 0..n-1.
        /// </summary>
        internal int[] CreateRandomPositionArray(Random inRand, int inNumOfPositions)
        {
            return CreateRandomPositionArray(inRand, inNumOfPositions, 0);
        }
        /// <summary>
        /// Fills start, start+1, ... and shuffles them; a null generator falls back to mRand.
        /// </summary>
        internal int[] CreateRandomPositionArray(Random inRand, int inNumOfPositions, int inStartValue)
        {
            int[] retVal = new int[inNumOfPositions];

            // create a readable list of Answers
            for (int i = 0; i < inNumOfPositions; i++)
            {
                retVal[i] = i + inStartValue;
            }

            // random it
            BaseArrayRandomizer<int>.Randomize(retVal, inRand == null ? mRand : inRand);

            // return the randomized array
            return retVal;
        }

        /// <summary>
        /// Reorders items by a position array fitted to their length, with optional fixed
        /// positions; retVal[i] is the item at position array entry i. When fitting fails, the
        /// original array is returned.
        /// </summary>
        internal T[] FillArrayByPositionArray<T>(int[] inPositionArray, int[] inNonMovable, T[] inArray)
        {
            T[] retVal = inArray;
            if (inArray != null)
            {
                int[] fixedPositionsArray = FixPositionArray(inPositionArray, inNonMovable, inArray.Length);
                if (fixedPositionsArray != null)
                {
                    retVal = new T[inArray.Length];
                    for (int i = 0; i < inArray.Length; i++)
                    {
                        retVal[i] = inArray[fixedPositionsArray[i]];
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Fits a position array to inFixedSize and applies fixed positions. A longer array keeps
        /// only values below the size, in order; a shorter one gets a shuffled tail of the missing
        /// higher values. Each inNonMovable entry other than -1 pins that value at its index, and
        /// displaced values fill slots that held a pinned value. Example: size 4, order [2,0,3,1],
        /// pins [-1,-1,0,-1] give [2,3,0,1]. A pin array of another length gives null.
        /// </summary>
        internal int[] FixPositionArray(int[] inPositionArray, int[] inNonMovable, int inFixedSize)
        {
            int[] retVal = null;
            if (inNonMovable == null || inNonMovable.Length == inFixedSize)
            {
                // No order given: a random permutation is used.
                retVal = (inPositionArray == null) ? CreateRandomPositionArray(null, inFixedSize) : inPositionArray;

                // Keeps values below the size; a permutation of a larger range leaves exactly
                // inFixedSize of them.
                if (retVal.Length > inFixedSize)
                {
                    int[] trimmedArr = new int[inFixedSize];
                    int i = 0;
                    foreach (int j in retVal)
                    {
                        if (j < inFixedSize)
                        {
                            trimmedArr[i++] = j;
                        }
                    }
                    retVal = trimmedArr;
                }
                else if (retVal.Length < inFixedSize)
                {
                    // The tail values continue from the current length, so [1,0] for size 4
                    // becomes [1,0] followed by a shuffle of 2 and 3.
                    int diff = inFixedSize - retVal.Length;
                    int[] tmp = CreateRandomPositionArray(null, diff, retVal.Length);
                    int[] newRetVar = new int[inFixedSize];

                    Array.Copy(retVal, newRetVar, retVal.Length);
                    Array.Copy(tmp, 0, newRetVar, retVal.Length, tmp.Length);

                    retVal = newRetVar;

                }

                // Works on a clone so the caller's position array keeps its values.
                if (inNonMovable != null)
                {
                    // clone the array
                    retVal = (int[])retVal.Clone();
                    // get the indices that are not in the proper position
                    List<int> allMissingValues = new List<int>();
                    List<int> indicesWithIllegalValues = new List<int>();
                    for (int i = 0; i < inFixedSize; i++)
                    {
                        // A pinned slot takes its value; the value it held is displaced unless it
                        // is itself pinned somewhere.
                        if (inNonMovable[i] != -1)
                        {
                            int tmp = retVal[i];
                            retVal[i] = inNonMovable[i];
                            if (Array.IndexOf(inNonMovable, tmp) == -1)
                            {
                                allMissingValues.Add(tmp);
                            }
                        }
                        else
                        {
                            if (Array.IndexOf(inNonMovable, retVal[i]) != -1)
                            {
                                indicesWithIllegalValues.Add(i);
                            }
                        }
                    }
                    // Displaced values go in order into unpinned slots that held a pinned value.
                    for (int i = 0; i < allMissingValues.Count; i++)
                    {
                        retVal[indicesWithIllegalValues[i]] = allMissingValues[i];
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Joins items with ", ": [1,2,3] gives "1, 2, 3"; null or empty gives "".
        /// </summary>
        public static string GetArrAsString<T>(T[] inArr)
        {
            StringBuilder sb = new StringBuilder();
            bool first = true;
            if (inArr != null)
            {
                foreach (T o in inArr)
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = false;
                    }
                    sb.Append(o);
                }
            }
            return sb.ToString();
        }

        #region ScriptAPI
        /// <summary>
        /// Additional text of the question's answer for the given iteration; null when the question
        /// is unknown.
        /// </summary>
        public string GetSubjectAnswerAdditionalData(int inQuesIdx, int? inIteration)
        {
            string retVal = null;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                retVal = sa.AdditionalText;
            }
            return retVal;
        }

        /// <summary>
        /// Parses script text into the form the question type stores. Single choice takes one
        /// answer index and stores its ID; multi-selects split choice indices and translate them to
        /// IDs; rating, counters and stopper store numbers as given; multi-text and multi-numeric
        /// split into strings or decimals; other types keep the text. Additional text is kept only
        /// for single choice and multi-select. The answer is then marked non-null.
        /// </summary>
        public void SetSubjectAnswerData(int inQuesIdx, string inData, string inAdditionalText, int? inIteration)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                bool answersWithAdditionalText = false;
                switch (q.QuestionType)
                {
                    // The script passes the answer's index, which is stored as its ID.
                    case eQuestionType.eqtAmerican:
                        int idx = int.Parse(inData);
                        sa.IDAnswer = q.LogicQuestion.TranslateAnswerIndexToAnswerID(idx);
                        answersWithAdditionalText = true;
                        break;
                    // Multi-select choices arrive as indices and are stored as IDs.
                    case eQuestionType.eqtMultiSelect:
                        {
                            answersWithAdditionalText = true;
                            int dummy;
                            int[] preChoices1 = SubjectAnswer.SplitChoices(inData, out dummy);
                            preChoices1 = q.LogicQuestion.TranslateAnswerIndicesToAnswerIDs(preChoices1);
                            sa.ChoicesIDs = preChoices1;
                            break;
                        }
                    case eQuestionType.eqtMassiveMultiSelect:
                    case eQuestionType.eqtMultiTopics:
                        {
                            int dummy;
                            int[] preChoices1 = SubjectAnswer.SplitChoices(inData, out dummy);
                            preChoices1 = q.LogicQuestion.TranslateAnswerIndicesToAnswerIDs(preChoices1);
                            sa.ChoicesIDs = preChoices1;
                            break;
                        }
                    // These types keep the split numbers without translation.
                    case eQuestionType.eqtRating:
                    case eQuestionType.eqtCounters:
                    case eQuestionType.eqtStopper:
                        {
                            int dummy;
                            int[] preChoices = SubjectAnswer.SplitChoices(inData, out dummy);
                            sa.ChoicesIDs = preChoices;
                        }
                        break;
                    case eQuestionType.eqtMultiText:
                        {
                            int dummy;
                            string[] preChoices = SubjectAnswer.SplitStrChoices(inData, out dummy);
                            sa.StringChoices = preChoices;
                        }
                        break;
                    case eQuestionType.eqtMultiNumeric:
                        {
                            int dummy;
                            decimal[] preChoices = SubjectAnswer.SplitDecChoices(inData, out dummy);
                            sa.ChoicesDec = preChoices;
                        }
                        break;
                    default:
                        sa.TextAnswer = inData;
                        break;
                }
                // A null additional text leaves any stored text in place.
                if (answersWithAdditionalText && inAdditionalText != null)
                {
                    sa.AdditionalText = inAdditionalText;
                }
                q.SetAnswerNull(false, sa);
            }
        }

        /// <summary>
        /// True when the answer contains the choice, given as an answer index and translated to an
        /// ID. Single choice compares its stored ID when not empty; multi-selects test the choice
        /// list; numeric and free-text types, and unknown questions, give false.
        /// </summary>
        public bool SubjectAnswerContainsChoiceID(int inQuesIdx, int inChoice, int? inIteration)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtFreeText:
                        break;
                    // The index is translated to the answer's ID before comparison.
                    case eQuestionType.eqtAmerican:
                        inChoice = q.LogicQuestion.TranslateAnswerIndexToAnswerID(inChoice);
                        if (!sa.IsEmpty())
                        {
                            retVal = sa.IDAnswer == inChoice;
                        }
                        break;
                    case eQuestionType.eqtMultiSelect:
                    case eQuestionType.eqtMassiveMultiSelect:
                    case eQuestionType.eqtMultiTopics:
                        inChoice = q.LogicQuestion.TranslateAnswerIndexToAnswerID(inChoice);
                        retVal = sa.ExistChoiceID(inChoice);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Numeric choice test for scale, rating and counters answers; false for other types.
        /// </summary>
        public bool SubjectAnswerContainsChoiceNumeric(int inQuesIdx, int inChoice, int? inIteration)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtScale:
                    case eQuestionType.eqtRating:
                    case eQuestionType.eqtCounters:
                        retVal = sa.ExistChoiceNum(inChoice);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Numeric compares the decimal answer; multi-numeric tests its list.
        /// </summary>
        public bool SubjectAnswerContainsChoiceDecimal(int inQuesIdx, decimal inChoice, int? inIteration)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtNumeric:
                        retVal = sa.DecAnswer == inChoice;
                        break;
                    case eQuestionType.eqtMultiNumeric:
                        retVal = sa.ExistChoiceDec(inChoice);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Free text compares exactly, case included; multi-text tests its list.
        /// </summary>
        public bool SubjectAnswerContainsChoiceString(int inQuesIdx, string inChoice, int? inIteration)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtFreeText:
                        retVal = sa.TextAnswer == inChoice;
                        break;
                    case eQuestionType.eqtMultiText:
                        retVal = sa.ExistChoiceString(inChoice);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Shows or hides one answer of a question; unknown questions are ignored.
        /// </summary>
        public void SetAnserVisible(int inQuesIdx, int inAnsIdx, bool inVisible)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                q.SetVisibleAnswer(inAnsIdx, inVisible);
            }
        }

        /// <summary>
        /// Index -1 asks whether all answers are visible.
        /// </summary>
        public bool IsAnswerVisible(int inQuesIdx, int inAnsIdx)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                if (inAnsIdx == -1)
                {
                    retVal = q.AllAnswersVisible();
                }
                else
                {
                    retVal = q.IsAnswerVisible(inAnsIdx);
                }
            }
            return retVal;
        }

        /// <summary>
        /// True when at least one answer of the question is visible.
        /// </summary>
        public bool AnyAnswerVisible(int inQuesIdx)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                retVal = q.AnyAnswerVisible();
            }
            return retVal;
        }

        /// <summary>
        /// Shows or hides one topic of a question.
        /// </summary>
        public void SetTopicVisible(int inQuesIdx, int inTopicIdx, bool inVisible)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                q.SetVisibleTopic(inTopicIdx, inVisible);
            }
        }

        /// <summary>
        /// Index -1 asks whether all topics are visible.
        /// </summary>
        public bool IsTopicVisible(int inQuesIdx, int inAnsIdx)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                if (inAnsIdx == -1)
                {
                    retVal = q.AllTopicsVisible();
                }
                else
                {
                    retVal = q.IsTopicVisible(inAnsIdx);
                }
            }
            return retVal;
        }

        public bool AnyTopicVisible(int inQuesIdx)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                retVal = q.AnyTopicVisible();
            }
            return retVal;
        }

        /// <summary>
        /// Value type scripts get for an answer: int for single choice and scale, decimal or int
        /// for numeric depending on fractions, string otherwise; null for unknown questions.
        /// </summary>
        public Type GetTypeOfAnswer(int inQuesIdx)
        {
            Type retVal = null;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                switch (q.LogicQuestion.QuestionType)
                {
                    case eQuestionType.eqtAmerican:
                        retVal = typeof(int);
                        break;
                    case eQuestionType.eqtNumeric:
                        retVal = q.LogicQuestion.mAllowFloat ? typeof(decimal) : typeof(int);
                        break;
                    case eQuestionType.eqtScale:
                        retVal = typeof(int);
                        break;
                    default:
                        retVal = typeof(string);
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Visible or total answer count; -1 for an unknown question.
        /// </summary>
        public int GetAnswerCount(int inQuesIdx, bool inJustVisible)
        {
            int retVal = -1;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                if (inJustVisible)
                {
                    retVal = q.VisibleAnswerCount;
                }
                else
                {
                    retVal = q.Answers.Count;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Numeric range of the question, truncated to int; both stay 0 for an unknown question.
        /// </summary>
        public void GetRange(int inQuesIdx, out int outMin, out int outMax)
        {
            outMin = outMax = 0;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                outMin = (int)q.LogicQuestion.RangeMin;
                outMax = (int)q.LogicQuestion.RangeMax;
            }
        }

        /// <summary>
        /// Visible or total topic count, 0 for a question without topics and -1 for an unknown
        /// question.
        /// </summary>
        public int GetTopicCount(int inQuesIdx, bool inJustVisible)
        {
            int retVal = -1;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                if (q.LogicQuestion.IsTopicsQuestion)
                {
                    if (inJustVisible)
                    {
                        retVal = q.VisibleTopicCount;
                    }
                    else
                    {
                        retVal = q.Topics.Count;
                    }
                }
                else
                {
                    retVal = 0;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Converts by numeric value, so both enums must share values; unknown questions give
        /// NoQuestion.
        /// </summary>
        public eULQuestionType GetQuestionType(int inQuesIdx)
        {
            eULQuestionType retVal = eULQuestionType.eqtNoQuestion;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                retVal = (eULQuestionType)q.LogicQuestion.QuestionType;
            }
            return retVal;
        }

        /// <summary>
        /// Maps each question type to the shape of its answer data; types not listed, such as an
        /// unknown question, count as Single.
        /// </summary>
        public eQResponseType GetResponseType(int inQuesIdx)
        {
            eQResponseType retVal = eQResponseType.Single;
            switch (GetQuestionType(inQuesIdx))
            {
                case eULQuestionType.eqtYesNo:
                case eULQuestionType.eqtAmerican:
                case eULQuestionType.eqtNumeric:
                case eULQuestionType.eqtFreeText:
                case eULQuestionType.eqtScale:
                case eULQuestionType.eqtNoQuestion:
                case eULQuestionType.eqtDateTime:
                case eULQuestionType.eqtExpression:
                case eULQuestionType.eqtMultimedia:
                    retVal = eQResponseType.Single;
                    break;
                case eULQuestionType.eqtMultiSelect:
                case eULQuestionType.eqtMassiveMultiSelect:
                case eULQuestionType.eqtMultiTopics:
                    retVal = eQResponseType.MultiIDs;
                    break;
                case eULQuestionType.eqtRating:
                case eULQuestionType.eqtCounters:
                case eULQuestionType.eqtStopper:
                case eULQuestionType.eqtMatrix:
                    retVal = eQResponseType.MultiNums;
                    break;
                case eULQuestionType.eqtMultiText:
                    retVal = eQResponseType.MultiTexts;
                    break;
                case eULQuestionType.eqtMultiNumeric:
                    retVal = eQResponseType.MultiDecimals;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// Chosen answers as answer indices: one for single choice, none when it is empty, a list
        /// for multi-selects; null for other types and unknown questions.
        /// </summary>
        public int[] SubjectAnswerChoicesIDs(int inQuesIdx, int? inIteration)
        {
            int[] retVal = null;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtAmerican:
                        if (!(sa.IsEmpty()))
                        {
                            retVal = new int[] { q.LogicQuestion.TranslateAnswerIDToAnswerIndex(sa.IDAnswer) };
                        }
                        else
                        {
                            retVal = new int[] {};
                        }
                        break;
                    case eQuestionType.eqtMultiSelect:
                    case eQuestionType.eqtMassiveMultiSelect:
                    case eQuestionType.eqtMultiTopics:
                        retVal = q.LogicQuestion.TranslateAnswerIDsToAnswerIndices(sa.ChoicesIDs);
                        break;
                    default:
                        retVal = null;
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Stores choices given as answer indices. Arrays longer than the topic count are cut to
        /// it, so 5 choices for 3 topics keep the first 3. Single choice stores the ID only when
        /// exactly one choice is given, else -1. Additional data applies to single choice and
        /// multi-select. Unsupported types throw.
        /// </summary>
        public void SetSubjectAnswerChoicesIDs(int inQuesIdx, int[] inChoices, string inAdditionalData, int? inIteration)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                // Questions without topics keep the array at full length.
                if (inChoices != null && q.Topics.Count != 0 && q.Topics.Count < inChoices.Length)
                {
                    // trim the array!
                    int[] trimmedArray = new int[q.Topics.Count];
                    Array.Copy(inChoices, 0, trimmedArray, 0, q.Topics.Count);

                    inChoices = trimmedArray;
                }
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                bool dothis = false;
                bool doSingle = false;
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtAmerican:
                        dothis = true;
                        doSingle = true;
                        inChoices = q.LogicQuestion.TranslateAnswerIndicesToAnswerIDs(inChoices);
                        break;
                    case eQuestionType.eqtMultiSelect:
                        dothis = true;
                        inChoices = q.LogicQuestion.TranslateAnswerIndicesToAnswerIDs(inChoices);
                        break;
                    case eQuestionType.eqtMassiveMultiSelect:
                    case eQuestionType.eqtMultiTopics:
                        inChoices = q.LogicQuestion.TranslateAnswerIndicesToAnswerIDs(inChoices);
                        break;
                    default:
                        throw new Exception("SetSubjectAnswerChoicesIDs does not work for " + q.QuestionType);
                }
                if (doSingle)
                {
                    // Zero or several choices clear a single-choice answer to -1.
                    sa.IDAnswer = (inChoices != null && inChoices.Length == 1) ? inChoices[0] : -1;
                }
                else
                {
                    sa.ChoicesIDs = inChoices;
                }
                // Additional text is stored only for single choice and multi-select; null leaves
                // it unchanged.
                if (dothis)
                {
                    if (inAdditionalData != null)
                        sa.AdditionalText = inAdditionalData;
                }
                q.SetAnswerNull(false, sa);
            }
        }

        /// <summary>
        /// Numeric choice list of the answer for numeric, scale, rating, counters and stopper; null
        /// otherwise.
        /// </summary>
        public int[] SubjectAnswerChoicesNumeric(int inQuesIdx, int? inIteration)
        {
            int[] retVal = null;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtScale:
                    case eQuestionType.eqtRating:
                    case eQuestionType.eqtCounters:
                    case eQuestionType.eqtStopper:
                        retVal = sa.ChoicesNums;
                        break;
                    default:
                        retVal = null;
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Stores numeric choices after the same topic-count trim; unsupported types throw.
        /// </summary>
        public void SetSubjectAnswerChoicesNumeric(int inQuesIdx, int[] inChoices, int? inIteration)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                if (inChoices != null && q.Topics.Count != 0 && q.Topics.Count < inChoices.Length)
                {
                    // trim the array!
                    int[] trimmedArray = new int[q.Topics.Count];
                    Array.Copy(inChoices, 0, trimmedArray, 0, q.Topics.Count);

                    inChoices = trimmedArray;
                }

                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);

                bool doSet = false;
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtScale:
                    case eQuestionType.eqtRating:
                    case eQuestionType.eqtCounters:
                    case eQuestionType.eqtStopper:
                        doSet = true;
                        break;
                }
                if (doSet)
                {
                    sa.ChoicesNums = inChoices;
                    q.SetAnswerNull(false, sa);
                    return;
                }

                throw new Exception("SetSubjectAnswerChoicesNumeric does not work for " + q.QuestionType);
            }
        }

        /// <summary>
        /// String choices for free text and multi-text; null otherwise.
        /// </summary>
        public string[] SubjectAnswerChoicesString(int inQuesIdx, int? inIteration)
        {
            string[] retVal = null;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtFreeText:
                    case eQuestionType.eqtMultiText:
                        retVal = sa.StringChoices;
                        break;
                    default:
                        retVal = null;
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Stores string choices after the topic-count trim; only free text and multi-text accept
        /// them, others throw.
        /// </summary>
        public void SetSubjectAnswerChoicesString(int inQuesIdx, string[] inChoices, int? inIteration)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                if (inChoices != null && q.Topics.Count != 0 && q.Topics.Count < inChoices.Length)
                {
                    // trim the array!
                    string[] trimmedArray = new string[q.Topics.Count];
                    Array.Copy(inChoices, 0, trimmedArray, 0, q.Topics.Count);

                    inChoices = trimmedArray;
                }

                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                bool doSet = false;
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtFreeText:
                    case eQuestionType.eqtMultiText:
                        doSet = true;
                        break;
                }
                if (doSet)
                {
                    sa.StringChoices = inChoices;
                    q.SetAnswerNull(false, sa);
                    return;
                }

                throw new Exception("SetSubjectAnswerChoicesString does not work for " + q.QuestionType);
            }
        }

        /// <summary>
        /// Decimal choices for numeric and multi-numeric; null otherwise.
        /// </summary>
        public decimal[] SubjectAnswerChoicesDecimal(int inQuesIdx, int? inIteration)
        {
            decimal[] retVal = null;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtMultiNumeric:
                        retVal = sa.ChoicesDec;
                        break;
                    default:
                        retVal = null;
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Stores decimal choices after the topic-count trim; only numeric and multi-numeric accept
        /// them, others throw.
        /// </summary>
        public void SetSubjectAnswerChoicesDecimal(int inQuesIdx, decimal[] inChoices, int? inIteration)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                if (inChoices != null && q.Topics.Count != 0 && q.Topics.Count < inChoices.Length)
                {
                    // trim the array!
                    decimal[] trimmedArray = new decimal[q.Topics.Count];
                    Array.Copy(inChoices, 0, trimmedArray, 0, q.Topics.Count);

                    inChoices = trimmedArray;
                }

                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                bool doSet = false;
                switch (q.QuestionType)
                {
                    case eQuestionType.eqtNumeric:
                    case eQuestionType.eqtMultiNumeric:
                        doSet = true;
                        break;
                }
                if (doSet)
                {
                    sa.ChoicesDec = inChoices;
                    q.SetAnswerNull(false, sa);
                    return;
                }

                throw new Exception("SetSubjectAnswerChoicesDecimal does not work for " + q.QuestionType);
            }
        }

        /// <summary>
        /// Marks the answer as null (not answered) without touching its stored values.
        /// </summary>
        public void ClearWasAnswered(int inQuesIdx, int? inIteration)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                q.SetAnswerNull(true, sa);
            }
        }

        /// <summary>
        /// Clears the stored value of the answer for the given iteration.
        /// </summary>
        public void ClearAnswer(int inQuesIdx, int? inIteration)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                SubjectAnswer sa = q.GetSubjectAnswer(inIteration);
                q.ClearValue(sa);
            }
        }

        /// <summary>
        /// Question index that preceded this question during execution, -1 when unknown.
        /// </summary>
        public int PrevQuestionIdx(int inQuesIdx)
        {
            int retVal = -1;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                retVal = q.PrevQuesIdx;
            }
            return retVal;
        }
        #endregion

        #region subject execution

        /// <summary>
        /// Hooks for platform subclasses; the base versions do nothing.
        /// </summary>
        public virtual void ResetSubject() { }

        public virtual void SaveSubject() { }

        public virtual void StopSubject() { }

        public virtual void CancelSubject() { }

        public virtual void StopSubjectWithMessage() { }

        #endregion

        #region user logic

        // used to indicate that the page was just redered, the UI doesnt bother
        // calling this method if its unecessary
        public void SendRenderCurrPage()
        {
            // Fails quietly when there is no user logic.
            try
            {
                mUserLogic.OnPageRendered();
            }
            catch { }
        }

        // used to send OnLoadForm user logic event
        public void SendLoadForm()
        {
            try
            {
                // Errors from OnLoadForm are logged to the emulator, not thrown.
                if (mUserLogic != null) mUserLogic.OnLoadForm();
            }
            catch (Exception e)
            {
                DoEmulatorMessage("Erorr In OnLoad(): " + e.ToString());
            }
        }

        /// <summary>
        /// 1-based indices of the current page's questions; an empty page gives an empty array.
        /// </summary>
        public int[] GetCurrPageQuestions()
        {
            int[] retVal = null;

            if (CurrPage != null && CurrPage.Questions != null)
            {
                // create the list
                List<int> retValList = new List<int>();

                foreach (ExecuteQuestion ques in CurrPage.Questions)
                {
                    retValList.Add(ques.mIdx + 1);
                }
                retVal = retValList.ToArray();
            }
            else
            {
                retVal = new int[] { };
            }

            return retVal;
        }

        /// <summary>
        /// Resets one question's state; unknown indices are ignored.
        /// </summary>
        public void ResetQuestion(int inQuesIdx)
        {
            ExecuteQuestion eq = GetQuestionByIdx(inQuesIdx);
            if (eq != null)
            {
                eq.ResetQuestion();
            }
        }

        /// <summary>
        /// User logic of the parent engine, or null for a top-level engine.
        /// </summary>
        public IUserAccessiable GetParent()
        {
            if (mParentEngine == null)
            {
                return null;
            }
            return mParentEngine.UserAccesiableUserLogic;
        }

        #region Subject Row Support
        #region mBaseSubjectRow
        /// <summary>
        /// Cached row built by GetBaseSubjectRow; Reset clears it.
        /// </summary>
        private DataRow mBaseSubjectRow = null;
        /// <summary>
        /// Returns a new subject row representing the current
        /// state of the subject.
        /// </summary>
        /// <returns></returns>
        public virtual DataRow GetSubjectRow()
        {
            // Base version has no subject row.
            return null;
        }

        /// <summary>
        /// Resturns a complet subject row
        /// </summary>
        public DataRow GetBaseSubjectRow()
        {
            // Built once from a clone of the current subject saved into a throwaway DataSet; the
            // table is removed from that set after its first row is taken.
            if (mBaseSubjectRow == null)
            {
                DataSet ds = new DataSet();
                Subject s = mCurrSubject.Clone();
                Subjects subs = new Subjects();
                subs.Add(s);

                subs.SaveToDataSet(ref ds);
                mBaseSubjectRow = ds.Tables[0].Rows[0];
                ds.Tables.Remove(ds.Tables[0].TableName);
            }
            return mBaseSubjectRow;
        }
        #endregion
        #region mBaseSubjectRow
        /// <summary>
        /// returns a new GUID for each call
        /// </summary>
        /// <returns></returns>
        public Guid CreateGUID()
        {
            // Another fresh GUID for scripts.
            return Guid.NewGuid();
        }
        #endregion
        #region mBaseSubjectRow
        /// <summary>
        /// Base version has no subject row for the given store.
        /// </summary>
        public virtual DataRow GetSubjectRow(int inStoreID, string inSubStoreID, string inUserUnique)
        {
            return null;
        }
        #endregion
        #endregion

        #region script API implementation

        /// <summary>
        /// 
        /// </summary>
        /// <param name="inIdx"></param>
        /// <returns></returns>
        public int GetAnswerIdx(int inQuesIdx, string inAnswerText, out bool outIsOK)
        {
            // Answer index whose text matches; -1 with outIsOK false when the question or text is
            // not found.
            int outAnswerIdx = -1;
            outIsOK = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            Answer curAnswer;
            if (q != null && q.LogicQuestion.Answers.FindByText(inAnswerText, out curAnswer) != -1)
            {
                outAnswerIdx = curAnswer.Index;
                outIsOK = true;
            }
            return outAnswerIdx;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inAnswerCode"></param>
        /// <param name="outIsOK"></param>
        /// <returns></returns>
        public int GetAnswerIdxByCode(int inQuesIdx, string inAnswerCode, out bool outIsOK)
        {
            // Answer index whose coding matches the given code; -1 with outIsOK false when not
            // found.
            int outAnswerIdx = -1;
            outIsOK = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                // A code that is not a decimal number leaves isOk false and the result -1.
                decimal ansCode = 0;
                bool isOk = false;
                try
                {
                    ansCode = Decimal.Parse(inAnswerCode);
                    isOk = true;
                }
                catch { }
                Answer curAnswer;
                if (isOk && q.LogicQuestion.Answers.FindByCoding(ansCode, out curAnswer) != -1)
                {
                    outAnswerIdx = curAnswer.Index;
                    outIsOK = true;
                }
            }
            return outAnswerIdx;
        }

        /// <summary>
        /// For some weird reason there's not simple CoddingCoding property on the Answer
        /// object, so we've got to do this:
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inAnsIdx"></param>
        /// <returns></returns>
        public string GetAnswerCode(int inQuesIdx, int inAnsIdx)
        {
            // Yes/no questions map index 0 to the Yes coding and 1 to the No coding; other
            // questions look the answer up by index. Null when nothing matches.
            string outCode = null;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                if (q.QuestionType == eQuestionType.eqtYesNo)
                {
                    if (inAnsIdx == 0)
                    {
                        outCode = q.LogicQuestion.YesCoding;
                    }
                    else if (inAnsIdx == 1)
                    {
                        outCode = q.LogicQuestion.NoCoding;
                    }
                }
                else
                {
                    Answer curAnswer;
                    if (q.LogicQuestion.Answers.FindByIndex(inAnsIdx, out curAnswer) != -1)
                    {
                        outCode = curAnswer.Coding.ToString();
                    }
                }
            }
            return outCode;
        }

        #region page translation
        /// <summary>
        /// Base version has no page texts.
        /// </summary>
        public virtual string GetPageText(ePageType inPage)
        {
            return String.Empty;
        }
        public virtual void SetPageText(ePageType inPage, string inText)
        {
        }
        #endregion

        /// <summary>
        /// True when the answer at this index is an other-specify answer; out-of-range indices give
        /// false.
        /// </summary>
        public bool IsOtherSpec(int inQuesIdx, int inAnsIdx)
        {
            bool retVal = false;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            Answer curA;
            if (q != null && inAnsIdx < q.LogicQuestion.Answers.Count && q.Answers.FindByIndex(inAnsIdx, out curA) != -1)
            {
                retVal = curA.IsOtherSpecify;
            }
            return retVal;
        }

        /// <summary>
        /// Since we a dealing with programatic text we need
        /// to cater for translations
        /// </summary>
        /// <param name="inQuesIdx"></param>
        /// <param name="inAnsIdx"></param>
        /// <returns></returns>
        public string GetAnswerText(int inQuesIdx, int inAnsIdx)
        {
            // Original answer text, or empty for an unknown question or an index past the answer
            // count.
            string retval = String.Empty;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null && inAnsIdx < q.LogicQuestion.Answers.Count)
            {
                retval = q.GetOriginalAnswerText(inAnsIdx);
            }
            return retval;
        }
        /// <summary>
        /// Text currently displayed for the answer, which scripts may have changed.
        /// </summary>
        public string GetAnswerDisplayText(int inQuesIdx, int inAnsIdx)
        {
            string retVal = String.Empty;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null && inAnsIdx < q.LogicQuestion.Answers.Count)
            {
                retVal = q.GetAnswerText(inAnsIdx);
            }
            return retVal;
        }
        /// <summary>
        /// Replaces the displayed text of one answer.
        /// </summary>
        public void SetAnswerDisplayText(int inQuesIdx, int inAnsIdx, string inText)
        {
            string retVal = String.Empty;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                q.SetAnswerText(inAnsIdx, inText);
            }
        }

        /// <summary>
        /// Original topic text, or empty when out of range.
        /// </summary>
        public string GetTopicText(int inQuesIdx, int inAnsIdx)
        {
            string retVal = String.Empty;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null && inAnsIdx < q.LogicQuestion.Topics.Count)
            {
                retVal = q.GetOriginalTopicText(inAnsIdx);
            }
            return retVal;
        }
        /// <summary>
        /// Displayed topic text, which scripts may have changed.
        /// </summary>
        public string GetTopicDisplayText(int inQuesIdx, int inAnsIdx)
        {
            string retVal = String.Empty;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null && inAnsIdx < q.LogicQuestion.Topics.Count)
            {
                retVal = q.GetTopicText(inAnsIdx);
            }
            return retVal;
        }
        public void SetTopicDisplayText(int inQuesIdx, int inAnsIdx, string inText)
        {
            string retVal = String.Empty;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                q.SetTopicText(inAnsIdx, inText);
            }
        }

        /// <summary>
        /// Question text before script changes.
        /// </summary>
        public string GetQuestionText(int inQuesIdx)
        {
            string retVal = String.Empty;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                retVal = q.OriginalText;
            }
            return retVal;
        }

        /// <summary>
        /// Text currently displayed for the question.
        /// </summary>
        public string GetQuestionDisplayText(int inQuesIdx)
        {
            string retVal = String.Empty;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                retVal = q.DisplayText;
            }
            return retVal;
        }

        /// <summary>
        /// Overrides the displayed question text with a script-provided one.
        /// </summary>
        public void SetQuestionDisplayText(int inQuesIdx, string inText)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                q.ProgrammaticText = inText;
            }
        }

        /// <summary>
        /// Fills the question's displayed text with the given values.
        /// </summary>
        public void SetQuestionDisplayTextFormat(int inQuesIdx, params DVar[] inParams)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                q.SetDisplayTextFormat(inParams);
            }
        }
        #endregion

        /// <summary>
        /// Base value combines the Web, PC and PDA flags; GoToPrevPage compares the result for
        /// equality with PDA or Web.
        /// </summary>
        virtual public ePlatform GetPlatform() { return ePlatform.Web | ePlatform.PC | ePlatform.PDA | ePlatform.PDA | ePlatform.PC | ePlatform.Web; }

        #region UL Variables
        /// <summary>
        /// Script variables stored in the execution data, so they are saved and restored with the
        /// subject.
        /// </summary>
        public IVariables Vars
        {
            get
            {
                return mInfo.Variables;
            }
        }
        #endregion

        #region UL funcs
        /// <summary>
        /// Base versions of these script functions return "not available" values: -1, null, empty
        /// values or empty lists; platform subclasses supply real data.
        /// </summary>
        virtual public int GetServerAnswerCount(int inQuestionIdx, Object inValue, SurveyToGo.UserLogic.Impl.eComparisonOps inComparision)
        {
            return -1;
        }
        virtual public NameValueCollection GetExternParams()
        {
            return null;
        }
        virtual public DVar GetQuestionUDF(int inQuestionIdx, string inUDFName)
        {
            return DVar.Create();
        }
        virtual public DVar GetInstanceUDF(string inUDFName)
        {
            return DVar.Create();
        }
        virtual public string[] GetList(string inListID)
        {
            return new string[] { };
        }
        /// <summary>
        /// Survey, surveyor and subject facts for scripts, wrapped in DVar; unlisted kinds return
        /// an empty DVar.
        /// </summary>
        virtual public DVar GetInfo(eInfoType inType)
        {
            DVar retVal = DVar.Create();
            switch (inType)
            {
                case eInfoType.SurveyName:
                    retVal = DVar.Create(mSurvey.mName);
                    break;
                case eInfoType.SurveyorName:
                    retVal = DVar.Create(mSurveyor.mName);
                    break;
                case eInfoType.SID:
                    retVal = DVar.Create(mCurrSubject.SID);
                    break;
                case eInfoType.SurveyIndex:
                    retVal = DVar.Create(mCurrSubject.SurveyDeviceIndex);
                    break;
                case eInfoType.DeviceIndex:
                    retVal = DVar.Create(mCurrSubject.DeviceIndex);
                    break;
                case eInfoType.DisplaySurveyIndex:
                    retVal = DVar.Create(mCurrSubject.GetSurveyDisplayDeviceIndex());
                    break;
                case eInfoType.DisplayDeviceIndex:
                    retVal = DVar.Create(mCurrSubject.GetDisplayDeviceIndex());
                    break;
                case eInfoType.SurveyID:
                    retVal = DVar.Create(mSurvey.ID.ToString());
                    break;
                case eInfoType.SurveyDescription:
                    retVal = DVar.Create(mSurvey.mDescription);
                    break;
                case eInfoType.SurveyClientData:
                    retVal = DVar.Create(mSurvey.ClientData);
                    break;
                case eInfoType.SurveyorExtRefID:
                    // The string from GetSurveyorExtRefID is converted to DVar.
                    retVal = (DVar)GetSurveyorExtRefID();
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Base version has no external reference.
        /// </summary>
        protected virtual string GetSurveyorExtRefID()
        {
            return string.Empty;
        }

        /// <summary>
        /// Base version has no store functions.
        /// </summary>
        virtual public object StoreFunc(int inStoreID, int inFuncCode, object[] inParams)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Status chosen by Reset from the subject's state.
        /// </summary>
        public eSurveyStatus SurveyStatus
        {
            get
            {
                return mCurrSubjectStatus;
            }
        }

        #region Question 
        /// <summary>
        /// Free-form data stored on the current subject.
        /// </summary>
        public string GetSubjectData()
        {
            return CurrentSubject.SubjectData;
        }

        public void SetSubjectData(string inData)
        {
            CurrentSubject.SubjectData = inData;
        }

        public string GetSubjectExtRefNum()
        {
            return CurrentSubject.ExtRefNum;
        }

        public void SetSubjectExtRefNum(string inExtRefNum)
        {
            CurrentSubject.ExtRefNum = inExtRefNum;
        }

        /// <summary>
        /// Subject dates by kind; Visit is the start date without time, and unknown kinds give
        /// DateTime.MinValue.
        /// </summary>
        public DateTime GetDate(eDateType inDateType)
        {
            DateTime retVal = DateTime.MinValue;
            switch (inDateType)
            {
                case eDateType.End:
                    retVal = CurrentSubject.VisitEnd;
                    break;
                case eDateType.Start:
                    retVal = CurrentSubject.VisitStart;
                    break;
                case eDateType.Visit:
                    retVal = CurrentSubject.VisitStart.Date;
                    break;
                case eDateType.Timestamp:
                    retVal = CurrentSubject.mTimeStamp;
                    break;
                case eDateType.Submit:
                    retVal = CurrentSubject.SubmitTime;
                    break;
                case eDateType.Upload:
                    retVal = CurrentSubject.UploadTime;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// For End and Start, an unset stored value or a MinValue input replaces the value;
        /// otherwise only the time of day is taken from the input and the stored date kept, so a
        /// stored day D at 09:00 set with 14:30 becomes D at 14:30. Visit moves both dates keeping
        /// their times; VisitStart and VisitEnd move one date.
        /// </summary>
        public void SetDate(eDateType inDateType, DateTime inValue)
        {
            switch (inDateType)
            {
                case eDateType.End:
                    if (CurrentSubject.VisitEnd == DateTime.MinValue || inValue == DateTime.MinValue)
                    {
                        CurrentSubject.VisitEnd = inValue;
                    }
                    else
                    {
                        CurrentSubject.VisitEnd = CurrentSubject.VisitEnd.Date + (inValue - inValue.Date);
                    }
                    break;
                case eDateType.Start:
                    if (CurrentSubject.VisitStart == DateTime.MinValue || inValue == DateTime.MinValue)
                    {
                        CurrentSubject.VisitStart = inValue;
                    }
                    else
                    {
                        CurrentSubject.VisitStart = CurrentSubject.VisitStart.Date + (inValue - inValue.Date);
                    }
                    break;
                case eDateType.Visit:
                    // Both visit times keep their time of day on the new date.
                    CurrentSubject.VisitStart = inValue.Date + (CurrentSubject.VisitStart - CurrentSubject.VisitStart.Date);
                    CurrentSubject.VisitEnd = inValue.Date + (CurrentSubject.VisitEnd - CurrentSubject.VisitEnd.Date);
                    break;
                case eDateType.VisitStart:
                    CurrentSubject.VisitStart = inValue.Date + (CurrentSubject.VisitStart - CurrentSubject.VisitStart.Date);
                    break;
                case eDateType.VisitEnd:
                    CurrentSubject.VisitEnd = inValue.Date + (CurrentSubject.VisitEnd - CurrentSubject.VisitEnd.Date);
                    break;
            }
        }
        /// <summary>
        /// Quality score stored on the subject.
        /// </summary>
        public double GetQAScore()
        {
            return CurrentSubject.QAScore;
        }
        public void SetQAScore(double inQAScore)
        {
            CurrentSubject.QAScore = inQAScore;
        }

        public string GetSurveorComment()
        {
            return CurrentSubject.SurveyorComment;
        }

        public void SetSurveyorComment(string inComment)
        {
            CurrentSubject.SurveyorComment = inComment;
        }

        public string GetFreeScenarioName()
        {
            return CurrentSubject.FreeScenarioName;
        }

        public void SetFreeScenarioName(string inScenario)
        {
            CurrentSubject.FreeScenarioName = inScenario;
        }

        /// <summary>
        /// Appends "time: [n] text" to the comment, where n is the current question's display
        /// number when one exists; appended entries have no separator between them.
        /// </summary>
        public void AppendSurveyorComment(string inAddition)
        {
            CurrentSubject.SurveyorComment += DateTime.Now.ToLongTimeString() + ": ";
            if (GetCurrentSurveyQuestionDisplayIdx() > 0)
            {
                CurrentSubject.SurveyorComment += String.Format("[{0}] ", GetCurrentSurveyQuestionDisplayIdx());
            }
            CurrentSubject.SurveyorComment += inAddition;
        }

        /// <summary>
        /// Iteration currently running, -1 outside iterations.
        /// </summary>
        public int GetCurrentSurveyIterationID()
        {
            return mCurrentIterationID;
        }
        /// <summary>
        /// ID of the question attachments refer to on the current page, -1 for a chapter intro or
        /// none.
        /// </summary>
        public int GetCurrentSurveyQuestionID()
        {
            int retVal = -1;
            try
            {
                ExecuteQuestion eq = GetAttachmentQuestion();
                if (eq != null && eq.IsChapterInto == false)
                {
                    retVal = eq.LogicQuestion.ID;
                }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// 1-based index of that same question, -1 for a chapter intro or none.
        /// </summary>
        public int GetCurrentSurveyQuestionDisplayIdx()
        {
            int retVal = -1;
            try
            {
                ExecuteQuestion eq = GetAttachmentQuestion();
                if (eq != null && eq.IsChapterInto == false)
                {
                    retVal = eq.LogicQuestion.mIdx + 1;
                }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Base version has no location data.
        /// </summary>
        public virtual DataRow GetLocationRowByID(int inLocationID)
        {
            return null;
        }

        public virtual DataRow GetLocationRow()
        {
            return null;
        }

        /// <summary>
        /// A store ID of 0 or less falls back to the survey's location store.
        /// </summary>
        public void SetSubjectLocationID(int inLocationID, int inLocationStoreID)
        {
            if (inLocationStoreID <= 0)
            {
                CurrentSubject.LocationStoreID = Survey.LocationStoreID;
            }
            else
            {
                CurrentSubject.LocationStoreID = inLocationStoreID;
            }
            CurrentSubject.LocationID = inLocationID;
        }

        /// <summary>
        /// Base version supplies an inactive UI manager.
        /// </summary>
        protected virtual IUIMgr CreateUIMgr()
        {
            return new DummyUIMgr();
        }
        protected virtual IConnectionMgr CreateConnectionMgr()
        {
            return new DummyConnectionMgr();
        }

        /// <summary>
        /// Created once and reused.
        /// </summary>
        public IConnectionMgr GetConnectionMgr()
        {
            if (mConnectionMgr == null)
            {
                mConnectionMgr = CreateConnectionMgr();
            }
            return mConnectionMgr;
        }
        /// <summary>
        /// Created once and reused.
        /// </summary>
        public IULValues GetULValues()
        {
            if (mULValue == null)
            {
                mULValue = new ULValuesImpl(this);
            }
            return mULValue;
        }

        public IUIMgr GetUIMgr()
        {
            if (mUIMgr == null)
            {
                mUIMgr = CreateUIMgr();
            }
            return mUIMgr;
        }

        /// <summary>
        /// Base version has no top banner.
        /// </summary>
        public virtual ITopBanner TopBanner
        {
            get
            {
                return null;
            }
        }

        public virtual int GetUserAttachCount()
        {
            return 0;
        }

        /// <summary>
        /// Fills a list from the user-logic list source whose name matches the trimmed name
        /// case-insensitively. Returns the number of items added, -1 when the name is blank, not
        /// found or the source returns null.
        /// </summary>
        public int FillListFromUL(IListSource ioList, string inName, int inQuesIdx)
        {
            int cnt = -1;
            if (inName != null && inName.Trim() != String.Empty)
            {

                ListSourceHeader hdr = null;
                inName = inName.Trim();
                foreach (ListSourceHeader currHdr in this.ListSourceHeaders)
                {
                    if (String.Compare(currHdr.Name, inName, true) == 0)
                    {
                        hdr = currHdr;
                        break;
                    }
                }

                if (hdr != null)
                {
                    STGListItem[] items = mUserLogic.GetListSource(hdr.ID, inQuesIdx);
                    if (items != null)
                    {
                        cnt = items.Length;
                        foreach (STGListItem it in items)
                        {
                            ioList.Add(it.Text, it.Value);
                        }
                    }
                }
            }

            return cnt;
        }
        #region Attachments
        /// <summary>
        /// Attachment, location and store queries are unavailable in the base class: tables are
        /// null and fill methods return -1.
        /// </summary>
        virtual public DataTable GetDBAttachment(string inAttahmentName, string inDBPass, string inTable, string inColumns, string inWhere, string inOrder, string inGroup)
        {
            return null;
        }
        virtual public int FillListFromDBAttachment(IListSource ioList, string inAttahmentName, string inDBPass, string inTable, string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            return -1;
        }
        #endregion
        #region Location
        virtual public DataTable GetDBLocation(string inColumns, string inWhere, string inOrder, string inGroup)
        {
            return null;
        }
        virtual public int FillListFromLocation(IListSource ioList, string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            return -1;
        }
        #endregion
        #region Stores
        virtual public DataTable GetDBStore(string inStoreName, string inColumns, string inWhere, string inOrder, string inGroup)
        {
            return null;
        }
        virtual public int FillListFromStore(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            return -1;
        }
        #endregion
        #region SubjectStore
        virtual public DataTable GetDBSubjectStore(string inColumns, string inWhere, string inOrder, string inGroup)
        {
            return null;
        }
        virtual public int FillListFromSubjectStore(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy)
        {
            return -1;
        }
        #endregion
        virtual public int FillListFromStore(IListSource ioList, int inStoreID, string inSubStore, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup)
        {
            return -1;
        }

        /// <summary>
        /// Formats the message; a format failure keeps the raw text.
        /// </summary>
        protected void SetLastError(string inErrorFmt, params object[] inParams)
        {
            string err = inErrorFmt;
            try
            {
                err = String.Format(err, inParams);
            }
            catch { }
            SetLastError(err);
        }

        /// <summary>
        /// Logs the error to the emulator and keeps it for GetLastError; GetDataList reads it to
        /// decide whether to prompt.
        /// </summary>
        protected void SetLastError(string inError)
        {
            try
            {
                DoEmulatorMessage(inError);
            }
            catch { }
            mULLastError = inError;
        }

        /// <summary>
        /// Last error set through SetLastError.
        /// </summary>
        public string GetLastError()
        {
            return mULLastError;
        }

        /// <summary>
        /// Base version has no task.
        /// </summary>
        public virtual ITask Task
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Wraps the question's chapter for scripts; null for an unknown question.
        /// </summary>
        public IChapterInfo GetQuestionChapter(int inQuestionIdx)
        {
            IChapterInfo retVal = null;
            ExecuteQuestion curEQ = GetQuestionByIdx(inQuestionIdx);
            if (curEQ != null)
            {
                retVal = new ULChapterWrap(curEQ.Chapter);
            }
            return retVal;
        }
        public IChapterInfo GetChapter(int inChapterIdx)
        {
            IChapterInfo retVal = null;
            ExecuteChapter curChapter = GetChapterByIdx(inChapterIdx);
            if (curChapter != null)
            {
                retVal = new ULChapterWrap(curChapter);
            }
            return retVal;
        }
        public IChapterInfo GetChapterUsingID(int inChapterID)
        {
            IChapterInfo retVal = null;
            ExecuteChapter curChapter = GetChapterByID(inChapterID);
            if (curChapter != null)
            {
                retVal = new ULChapterWrap(curChapter);
            }
            return retVal;
        }

        public IChapterInfo GetRootChapter()
        {
            return new ULChapterWrap(mRootChapter);
        }

        /// <summary>
        /// Script view of an ExecuteChapter, converting 0-based internal indices to the 1-based
        /// numbers scripts use.
        /// </summary>
        private class ULChapterWrap : IChapterInfo, IComparable<ULChapterWrap>
        {
            ExecuteChapter mChapter;
            ULChapterWrap mParent;

            public ULChapterWrap(ExecuteChapter inChapter)
            {
                mChapter = inChapter;
            }
            #region IChapterInfo Members

            /// <summary>
            /// Random question position as 1-based, -1 when there is none.
            /// </summary>
            public int QuestionTick
            {
                get
                {
                    int retVal = -1;
                    if (mChapter.RandomQuestionsTick != -1)
                    {
                        retVal = 1 + mChapter.RandomQuestionsTick;
                    }
                    return retVal;
                }
            }

            public int SubChapterTick
            {
                get
                {
                    int retVal = -1;
                    if (mChapter.RandomChapterTick != -1)
                    {
                        retVal = 1 + mChapter.RandomChapterTick;
                    }
                    return retVal;
                }
            }

            /// <summary>
            /// 1-based indices of the chapter's questions, leaving out its intro entry.
            /// </summary>
            public int[] Questions
            {
                get
                {
                    List<Int32> retVal = new List<Int32>();
                    if (mChapter != null)
                    {
                        foreach (ExecuteQuestion currQuest in mChapter.Questions)
                        {
                            if (currQuest != null && !currQuest.IsChapterInto)
                            {
                                retVal.Add(currQuest.mIdx + 1);
                            }
                        }
                    }
                    return retVal.ToArray();
                }
            }

            /// <summary>
            /// Root flag of the underlying chapter.
            /// </summary>
            public bool IsRoot
            {
                get { return mChapter.LogicChapter.IsRoot; }
            }

            public string Name
            {
                get
                {
                    return mChapter.LogicChapter.TranslateName;
                }
            }

            public int Idx
            {
                get
                {
                    return mChapter.LogicChapter.Idx + 1;
                }
            }

            public int ID
            {
                get
                {
                    return mChapter.ID;
                }
            }

            /// <summary>
            /// Wrapped parent created once and kept; the root returns null.
            /// </summary>
            public IChapterInfo Parent
            {
                get
                {
                    IChapterInfo ret = mParent;
                    if (ret == null && !IsRoot)
                    {
                        ret = mParent = new ULChapterWrap(mChapter.Parent);
                    }
                    return ret;
                }
            }

            /// <summary>
            /// New wrappers for each direct child on every call.
            /// </summary>
            public IChapterInfo[] Children
            {
                get
                {
                    List<IChapterInfo> children = new List<IChapterInfo>();
                    foreach (ExecuteChapter ch in mChapter.Children)
                    {
                        children.Add(new ULChapterWrap(ch));
                    }
                    return children.ToArray();
                }
            }

            /// <summary>
            /// Reads as visible only when the chapter is visible and can ever be shown; writing
            /// sets only the visible flag.
            /// </summary>
            public bool Visible
            {
                get
                {
                    return mChapter.Visible && !mChapter.WillNeverBeShown;
                }
                set
                {
                    mChapter.Visible = value;
                }
            }

            public bool WillNeverBeShown
            {
                get
                {
                    return mChapter.WillNeverBeShown;
                }
            }

            /// <summary>
            /// Completion as reported by the chapter, passing false.
            /// </summary>
            public bool Completed
            {
                get
                {
                    return mChapter.GetIsCompleted(false);
                }
            }

            public bool HasIterations
            {
                get
                {
                    return mChapter.LogicChapter.HasIteration;
                }
            }

            /// <summary>
            /// Names of every iteration, using 1-based iteration numbers.
            /// </summary>
            public string[] GetIterationsNames()
            {
                int[] idxs = GetIterations();
                string[] retVal = new string[idxs.Length];
                for (int i = 0; i < idxs.Length; i++)
                {
                    retVal[i] = GetIterationName(idxs[i]);
                }
                return retVal;
            }

            /// <summary>
            /// Numbers 1..n, one per direct iteration of the iteration chapter, so three iterations
            /// give [1,2,3]; no iteration chapter gives an empty array.
            /// </summary>
            public int[] GetIterations()
            {
                int[] retVal = null;
                Chapter it = mChapter.LogicChapter.GetIterationChapter();
                if (it != null)
                {
                    retVal = it.GetDirectIterationIDs();
                }
                if (retVal != null)
                {
                    int x = 1;
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        retVal[i] = x++;
                    }
                }
                else
                {
                    retVal = new int[] { };
                }
                return retVal;
            }

            /// <summary>
            /// Converts the 1-based number to 0-based before looking up the iteration and its name.
            /// </summary>
            public string GetIterationName(int inIterationIdx)
            {
                inIterationIdx--;
                return mChapter.LogicChapter.GetIterationName(mChapter.LogicChapter.GetIterationByIndex(inIterationIdx), String.Empty);
            }

            #endregion

            #region IComparable<ULChapterWrap> Members

            /// <summary>
            /// Orders by chapter index; GetAllChapters sorts with it.
            /// </summary>
            public int CompareTo(ULChapterWrap other)
            {
                return this.Idx - other.Idx;
            }

            #endregion
        }

        /// <summary>
        /// Every chapter wrapped for scripts, sorted by index.
        /// </summary>
        public IChapterInfo[] GetAllChapters()
        {
            List<ULChapterWrap> v = new List<ULChapterWrap>();
            foreach (ExecuteChapter ex in mEngineData.mChapterIDsToExecuteChapters.Values)
            {
                v.Add(new ULChapterWrap(ex));
            }

            v.Sort();

            return v.ToArray();
        }

        /// <summary>
        /// Hook for refreshing a table of contents; the base version does nothing.
        /// </summary>
        public virtual void UpdateTOC()
        {
        }
        /// <summary>
        /// Visible flag of the chapter with this index; false when unknown.
        /// </summary>
        public bool GetChapterVisiblity(int inChapterIdx)
        {
            bool retVal = false;
            ExecuteChapter curChapter = GetChapterByIdx(inChapterIdx);
            if (curChapter != null)
            {
                retVal = curChapter.Visible;
            }
            return retVal;
        }

        public void SetChapterVisiblity(int inChapterIdx, bool inVisible)
        {
            ExecuteChapter curChapter = GetChapterByIdx(inChapterIdx);
            if (curChapter != null)
            {
                curChapter.Visible = inVisible;
            }
        }

        /// <summary>
        /// File name of a named attachment through the subclass hook; empty when the name is not
        /// found.
        /// </summary>
        public string GetAttachmentFileName(string inAttachmentName)
        {
            string retVal = String.Empty;
            int attachIdx = Survey.Attachments.FindAttachment(inAttachmentName);
            if (attachIdx != -1)
            {
                retVal = InnerGetAttachmentFileName(Survey.Attachments[attachIdx].AttachID);
            }
            return retVal;
        }

        /// <summary>
        /// Extension object for a named attachment through the subclass hook; null when not found.
        /// </summary>
        public IExtensionDll GetExtension(string inAttachmentName)
        {
            IExtensionDll retVal = null;
            int attachIdx = Survey.Attachments.FindAttachment(inAttachmentName);
            if (attachIdx != -1)
            {
                retVal = InnerGetExtensionDll(Survey.Attachments[attachIdx].AttachID);
            }
            return retVal;
        }

        /// <summary>
        /// Base versions have no attachment files or extensions.
        /// </summary>
        virtual public IExtensionDll InnerGetExtensionDll(Guid inAttachmentID)
        {
            return null;
        }
        virtual public string InnerGetAttachmentFileName(Guid inAttachmentID)
        {
            return String.Empty;
        }

        /// <summary>
        /// Base version does not attach files.
        /// </summary>
        virtual public bool AttachFileToSubject(string inFilePath, bool inCopy, string inDescription, string inName, bool inLinkToQuestion, out string outError)
        {
            outError = String.Empty;
            return false;
        }
        /// <summary>
        /// Asks the user for a file and attaches it; a cancelled or blank choice returns false
        /// without error.
        /// </summary>
        public bool AttachWithPrompt(bool inCopy, string inPrompt, string inDesc, string inName, bool inLinkToQuestion, out string outError)
        {
            bool retVal = false;
            outError = String.Empty;
            string path = GetUserFile(true, inPrompt);
            if (path != null && path.Trim() != String.Empty)
            {
                retVal = AttachFileToSubject(path, inCopy, inDesc, inName, inLinkToQuestion, out outError);
            }
            return retVal;
        }
        /// <summary>
        /// Base version does not attach links.
        /// </summary>
        virtual public bool AttachLinkToSubject(string inURL, string inDescription, string inName, bool inLinkToQuestion, int inQuestionID, string inExt, out string outError)
        {
            outError = String.Empty;
            return false;
        }

        /// <summary>
        /// Base versions offer no serial ports.
        /// </summary>
        virtual public ISerial GetSerial(string inPort)
        {
            return null;
        }
        virtual public ISerial TryGetSerial(string inPort)
        {
            return null;
        }
        /// <summary>
        /// Base version reports no optional features.
        /// </summary>
        virtual public eULSupportFlags GetSupportFlags() { return eULSupportFlags.None; }
        virtual public string GetUserFile(bool inOpen, string inPrompt) { return null; }
        /// <summary>
        /// True when the survey accepts multimedia and does not hide the collect option.
        /// </summary>
        public bool BaseShowCollectMM
        {
            get
            {
                return mSurvey.AcceptMultimedia && !mSurvey.DoNotShowCollectMultiMedia;
            }
        }
        /// <summary>
        /// Visible only when the survey accepts multimedia and the platform has the option enabled.
        /// </summary>
        bool IUserLogicSurveyInterface.ShowAddUserAttachment
        {
            get
            {
                return mSurvey.AcceptMultimedia && this.GetIsShowAttachOptionEnabled();
            }
            // Ignored when the survey does not accept multimedia.
            set
            {
                // we don't want this to take effect if we aren't already taking ULSurvey responses.
                if (mSurvey.AcceptMultimedia)
                {
                    SetIsShowAttachOptionEnabled(value);
                }
            }
        }

        /// <summary>
        /// Base version reports the option as disabled and ignores changes.
        /// </summary>
        virtual public bool GetIsShowAttachOptionEnabled()
        {
            return false;
        }

        virtual public void SetIsShowAttachOptionEnabled(bool inEnable)
        {
        }

        /// <summary>
        /// Base versions do not manage attachment files.
        /// </summary>
        virtual public String CreateFile(string inDir)
        {
            return null;
        }

        virtual public String[] GetAttachments()
        {
            return null;
        }

        virtual public string[] GetAttachmentNames()
        {
            return null;
        }

        virtual public String GetAttachmentByName(string inName)
        {
            return null;
        }
        virtual public bool RemoveAttachment(string inPath)
        {
            return false;
        }

        /// <summary>
        /// Base versions do not start processes or files.
        /// </summary>
        virtual public bool RunProcess(string inProcName, string inParams) { return false; }
        virtual public bool RunFile(string inProcName, string inParams) { return false; }

        #region gps and scales
        /// <summary>
        /// Builds coordinates from decimal degrees, longitude first.
        /// </summary>
        public ISimpleCoordinates CreateCoordinates(double inLongitude, double inLatitude)
        {
            return new SimpleCoordinatesImpl(new DegreesMinutesSeconds(inLongitude), new DegreesMinutesSeconds(inLatitude));
        }

        public ISimpleCoordinates CreateCoordinates(int inLongDegrees, int inLongMinutes, double inLongSeconds, int inLatDegrees, int inLatMinutes, double inLatSeconds)
        {
            return new SimpleCoordinatesImpl(new DegreesMinutesSeconds(inLongDegrees, inLongMinutes, inLongSeconds), new DegreesMinutesSeconds(inLatDegrees, inLatMinutes, inLatSeconds));
        }

        // can return null
        public ISimpleCoordinates GetSubjectGPSCoordinates()
        {
            // Subject position when it has one, otherwise an empty coordinates object.
            ISimpleCoordinates retVal = null;
            if (mCurrSubject != null && mCurrSubject.HasPosition)
            {
                retVal = new SimpleCoordinatesImpl(new DegreesMinutesSeconds(mCurrSubject.Longitude), new DegreesMinutesSeconds(mCurrSubject.Latitude));
            }
            else
            {
                retVal = new SimpleCoordinatesImpl();
            }
            return retVal;
        }

        /// <summary>
        /// Only valid coordinates are stored, and only when a subject exists.
        /// </summary>
        public void SetSubjectGPSCoordinates(ISimpleCoordinates inCoordinates)
        {
            if (inCoordinates.IsValid && mCurrSubject != null)
            {
                mCurrSubject.Longitude = inCoordinates.Longitude;
                mCurrSubject.Latitude = inCoordinates.Latitude;
            }
        }

        /// <summary>
        /// Base versions have no GPS device.
        /// </summary>
        public virtual ICoordinates GetGPSCoordinates()
        {
            return null;
        }

        public virtual IGPSInfo GetGPSInfo()
        {
            return null;
        }

        public virtual bool GPSOpen
        {
            get
            {
                return false;
            }
        }

        public virtual bool OpenGPS()
        {
            return false;
        }

        public virtual bool CloseGPS()
        {
            return false;
        }
        #endregion
        #region Hardware
        public virtual void ShowCamera()
        {
        }
        #endregion
        #region misc
        /// <summary>
        /// Base versions of sleep, prompt and ask do nothing; Ask answers Yes.
        /// </summary>
        public virtual void Sleep(int inMilliSeconds)
        {
        }

        public virtual void Prompt(string inPrompt)
        {
        }

        /// <summary>
        /// Returns Yes without asking.
        /// </summary>
        public virtual eAskResult Ask(string inPrompt, eAskButtons inButtons)
        {
            return eAskResult.Yes;
        }

        #region custom actions
        /// <summary>
        /// Runs the custom action whose name matches the trimmed name case-insensitively; unknown
        /// names do nothing.
        /// </summary>
        public void DoCustomAction(string inActionName)
        {
            if (inActionName != null && inActionName.Trim() != String.Empty)
            {
                CustomActionHeader hdr = null;
                inActionName = inActionName.Trim();
                foreach (CustomActionHeader currHdr in this.CustomActionHeaders)
                {
                    if (String.Compare(currHdr.Name, inActionName, true) == 0)
                    {
                        hdr = currHdr;
                        break;
                    }
                }

                if (hdr != null)
                {
                    DoAction(hdr.ID);
                }
            }
        }
        #endregion
        #endregion

        #region child surveys
        /// <summary>
        /// We will return no children if the requested child survey was 
        /// not found.
        /// </summary>
        /// <param name="ioList"></param>
        /// <param name="inChildName"></param>
        /// <returns></returns>
        public int FillListFromChildSurveys(IListSource ioList, string inChildName, bool inIncludeComplete, bool inIncludeIncomplete)
        {
            // Looks the child survey up by its button text; -1 when not found.
            int retVal = -1;
            // try to find the child
            ChildSurvey childSurvey = GetChildSurveyByName(inChildName);

            if (childSurvey != null)
            {
                retVal = DoFillListFromChildSurveys(ioList, childSurvey.ChildSurveyID, inIncludeComplete, inIncludeIncomplete);
            }
            return retVal;
        }

        /// <summary>
        /// Base versions have no child survey storage.
        /// </summary>
        virtual protected int DoFillListFromChildSurveys(IListSource ioList, Guid inChildID, bool inIncludeComplete, bool inIncludeIncomplete)
        {
            return -1;
        }

        /// <summary>
        /// Base version lists no child survey names.
        /// </summary>
        virtual public int FillListFromChildSurveysNames(IListSource ioList) { return -1; }

        /// <summary>
        /// Starts the named child survey through the subclass hook; unknown names do nothing.
        /// </summary>
        public void StartChildSurvey(string inChildName)
        {
            // try to find the child
            ChildSurvey childSurvey = GetChildSurveyByName(inChildName);

            if (childSurvey != null)
            {
                DoStartChildSurvey(childSurvey.ChildSurveyID);
            }
        }

        /// <summary>
        /// If ioSubject ID is -1, you can't delete - that means that the subject is new and
        /// hasn't been saved.
        /// </summary>
        /// <param name="inChildName"></param>
        /// <param name="inSubjectID"></param>
        public void DeleteChildSurvey(string inChildName, int inSubjectID)
        {
            // Deletes through the subclass hook; unknown names do nothing.
            ChildSurvey childSurvey = GetChildSurveyByName(inChildName);

            if (childSurvey != null)
            {
                DoDeleteChildSurvey(childSurvey.ChildSurveyID, inSubjectID);
            }
        }

        /// <summary>
        /// Edits through the subclass hook; unknown names do nothing.
        /// </summary>
        public void EditChildSurvey(string inChildName, int inSubjectID)
        {
            ChildSurvey childSurvey = GetChildSurveyByName(inChildName);

            if (childSurvey != null)
            {
                DoEditChildSurvey(childSurvey.ChildSurveyID, inSubjectID);
            }
        }

        /// <summary>
        /// Matches the trimmed name against each child survey's button text, case-insensitively;
        /// null when blank or not found.
        /// </summary>
        private ChildSurvey GetChildSurveyByName(string inChildName)
        {
            ChildSurvey retVal = null;

            if (inChildName != null && inChildName.Trim() != String.Empty)
            {
                inChildName = inChildName.Trim();
                foreach (ChildSurvey curSurvey in Survey.ChildSurveys)
                {
                    // double check the child survey name to make sure it's not being used
                    // by another survey.
                    if (String.Compare(curSurvey.ButtonText, inChildName, true) == 0)
                    {
                        retVal = curSurvey;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Subject IDs of the named child survey; an unknown name gives an empty array.
        /// </summary>
        public int[] GetChildSurveys(string inChildName, bool inComplete, bool inIncomplete)
        {
            int[] retVal = null;

            // find by name
            ChildSurvey childSurvey = GetChildSurveyByName(inChildName);

            if (childSurvey != null)
            {
                retVal = DoGetChildSurveys(childSurvey.ChildSurveyID, inComplete, inIncomplete);
            }
            else
            {
                retVal = new int[] { };
            }

            return retVal;
        }

        /// <summary>
        /// A blank name passes Guid.Empty to the subclass hook; an unknown name gives 0.
        /// </summary>
        public int GetChildSurveyCount(string inChildName)
        {
            int retVal = 0;

            if (inChildName != null && inChildName.Trim() != String.Empty)
            {
                // find by name
                ChildSurvey childSurvey = GetChildSurveyByName(inChildName);

                if (childSurvey != null)
                {
                    retVal = DoGetChildSurveyCount(childSurvey.ChildSurveyID);
                }
            }
            else
            {
                retVal = DoGetChildSurveyCount(Guid.Empty);
            }

            return retVal;
        }

        /// <summary>
        /// Base versions return no children.
        /// </summary>
        virtual protected int[] DoGetChildSurveys(Guid inSurveyID, bool inComplete, bool inIncomplete) { return new int[] { }; }
        virtual protected int DoGetChildSurveyCount(Guid inSurveyID) { return 0; }

        /// <summary>
        /// Base versions do nothing.
        /// </summary>
        virtual protected void DoStartChildSurvey(Guid inSurveyID)
        {
        }

        virtual protected void DoEditChildSurvey(Guid inSurveyID, int inSubjectID)
        {
        }

        virtual protected void DoDeleteChildSurvey(Guid inSurveyID, int inSubjectID)
        {
        }
        #endregion

        /// <summary>
        /// Survey's own page size, 1 before a survey is loaded.
        /// </summary>
        protected virtual int GetNumberOfQuestionsInPage()
        {
            if (mSurvey != null)
            {
                return mSurvey.NumOfQuestionsInPage;
            }
            return 1;
        }

        #region many objects


        /// <summary>
        /// Gets a data list
        /// </summary>
        /// <param name="inQuestion"></param>
        /// <returns></returns>
        public SimpleDataList GetDataList(Question inQuestion)
        {
            // Gets list items from the user logic, location list, subject store or store list
            // according to the question's source flags, or from GetDataListUser for a plain
            // source. Errors are swallowed. Items become the returned list; without items a fixed
            // two-item list is returned.
            SimpleDataList retVal = null;
            SetLastError(String.Empty);
            SurveyToGo.UserLogic.Interfaces.STGListItem[] items = null;
            try
            {
                if (inQuestion.ListSourceUL)
                {
                    items = mUserLogic.GetListSource(inQuestion.ListSourceID, inQuestion != null ? inQuestion.mIdx : -1);
                }
                else if (inQuestion.ListSourceLocation)
                {
                    items = mUserLogic.GetLocationList();
                }
                else if (inQuestion.ListSourceSubjectStore)
                {
                    items = mUserLogic.GetSubjectStoreList();
                }
                else if (inQuestion.ListSourceStore)
                {
                    items = mUserLogic.GetStoreList(inQuestion.ListSourceID);
                }
                else
                {
                    retVal = GetDataListUser(inQuestion.ListSource, inQuestion.ListDisplay, inQuestion.ListValue);
                }
            }
            catch { }

            // Marks an error when the source returned no items or nothing at all.
            bool showError = false;
            if (retVal == null)
            {
                // create a "dummy datalist"
                if (items != null)
                {
                    showError = (items.Length == 0);
                    retVal = new SimpleDataList(items);
                }
                else
                {
                    showError = true;
                    retVal = new SimpleDataList();
                    retVal.Items = new SimpleDataListItem[] { 
                        new SimpleDataListItem() {Display="Disp1", Value="Val1"},
                        new SimpleDataListItem() {Display="Disp2", Value="Val2"},
                        };
                }
            }
            // The recorded error is shown only when the list came back empty or missing.
            if (!String.IsNullOrEmpty(mULLastError))
            {
                if (showError)
                {
                    this.Prompt(mULLastError);
                }
            }
            return retVal;
        }

        protected virtual SimpleDataList GetDataListUser(string inListSource, string inListDisplay, string inListValue)
        {
            SimpleDataList retVal = new SimpleDataList();
            retVal.Items = new SimpleDataListItem[] { 
                        new SimpleDataListItem() {Display="Disp1", Value="Val1"},
                        new SimpleDataListItem() {Display="Disp2", Value="Val2"},
                        };
            return retVal;
        }
        #endregion

        /// <summary>
        /// True unless the question's answer is excluded from scores; unknown questions count as
        /// included.
        /// </summary>
        public bool IsQuestionIncludedInScores(int inQuestionIdx)
        {
            bool retVal = true;
            ExecuteQuestion q = GetQuestionByIdx(inQuestionIdx);
            if (q != null)
            {
                retVal = !q.CurrSubjectAnswer.DoNotUseForScore;
            }
            return retVal;
        }
        /// <summary>
        /// Sets the exclusion flag on the current answer; unknown questions are ignored.
        /// </summary>
        public void SetQuestionIncludedInScores(int inQuestionIdx, bool inInclude)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuestionIdx);
            if (q != null)
            {
                q.CurrSubjectAnswer.DoNotUseForScore = !inInclude;
            }
        }
        #region Survey condition
        /// <summary>
        /// True when a subclass runs in emulator mode.
        /// </summary>
        public bool IsEmulator
        {
            get
            {
                return mEmu;
            }
        }

        /// <summary>
        /// Base engine never runs as a reviewer.
        /// </summary>
        public bool IsReviewer
        {
            get
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Base version does not open URLs.
        /// </summary>
        public virtual bool BrowseTo(string inURL)
        {
            return false;
        }

        #region createarray and randomization
        /// <summary>
        /// Shuffled copy; the input array is left unchanged.
        /// </summary>
        public int[] RandomizeArray(int[] inArray)
        {
            int[] outNewArr = new int[inArray.Length];
            Array.Copy(inArray, outNewArr, inArray.Length);
            BaseArrayRandomizer<int>.Randomize(outNewArr, mRand);
            return outNewArr;
        }

        /// <summary>
        /// Sorts a question's answers; unknown questions are ignored.
        /// </summary>
        public void SortAnswers(int inQuestionIdx)
        {
            ExecuteQuestion eq = GetQuestionByIdx(inQuestionIdx);
            if (eq != null)
            {
                eq.SortAnswers();
            }
        }

        /// <summary>
        /// Question object for the given index, or null.
        /// </summary>
        public object GetEEQ(int inQuestionIdx)
        {
            return GetQuestionByIdx(inQuestionIdx);
        }

        /// <summary>
        /// A script order is 1-based and converted to 0-based by ValidatePositionArray, so [2,3,1]
        /// becomes [1,2,0]. An invalid order leaves the answers unchanged; a null order shuffles
        /// them randomly.
        /// </summary>
        public void RandomizeAnswers(int inQuestionIdx, int[] inOrder)
        {
            int[] fixedInder = null;
            bool doRand = true;
            if (inOrder != null)
            {
                fixedInder = ValidatePositionArray(inOrder, -1);
                doRand = (fixedInder != null);
            }

            if (doRand)
            {
                ExecuteQuestion eq = GetQuestionByIdx(inQuestionIdx);
                if (eq != null)
                {
                    eq.RandomizeAnswers(mRand, fixedInder);
                }
            }
        }

        public void SortTopics(int inQuestionIdx)
        {
            ExecuteQuestion eq = GetQuestionByIdx(inQuestionIdx);
            if (eq != null)
            {
                eq.SortTopics();
            }
        }
        /// <summary>
        /// Same rules as RandomizeAnswers, applied to topics.
        /// </summary>
        public void RandomizeTopics(int inQuestionIdx, int[] inOrder)
        {
            int[] fixedInder = null;
            bool doRand = true;
            if (inOrder != null)
            {
                fixedInder = ValidatePositionArray(inOrder, -1);
                doRand = (fixedInder != null);
            }

            if (doRand)
            {
                ExecuteQuestion eq = GetQuestionByIdx(inQuestionIdx);
                if (eq != null)
                {
                    eq.RandomizeTopics(mRand, fixedInder);
                }
            }
        }
        /// <summary>
        /// Script access to a shuffled range starting at inStartValue.
        /// </summary>
        public int[] CreateRandomPositionArray(int inSize, int inStartValue)
        {
            return CreateRandomPositionArray(mRand, inSize, inStartValue);
        }
        #endregion

        /// <summary>
        /// Clears the DateTime kind without changing the clock value.
        /// </summary>
        public DateTime FixTime(DateTime dateTime)
        {
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Unspecified);
        }

        /// <summary>
        /// Applies the same visibility to each listed answer index.
        /// </summary>
        public void SetAnsersVisible(int inQuesIdx, int[] inAnsIdx, bool inVisible)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                foreach (int curAnswerIdx in inAnsIdx)
                {
                    q.SetVisibleAnswer(curAnswerIdx, inVisible);
                }
            }
        }

        public void SetTopicsVisible(int inQuesIdx, int[] inTopicIdx, bool inVisible)
        {
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                foreach (int curTopicIdx in inTopicIdx)
                {
                    q.SetVisibleTopic(curTopicIdx, inVisible);
                }
            }
        }

        #region Iterations read and write functions
        /// <summary>
        /// All stored answers of a question across iterations.
        /// </summary>
        internal IEnumerable<SubjectAnswer> GetCurrentSubjectAnswersForIterations(int inQuestionID)
        {
            return CurrentSubject.SubjectAnswers.GetAnswersByQuestionID(inQuestionID, true);// return overall iteration count
        }
        /// <summary>
        /// New answer record for one iteration of a question.
        /// </summary>
        internal SubjectAnswer CreateIterationAnswer(int inQuestionID, int inIterationIdx)
        {
            return new SubjectAnswer(inQuestionID) { IterationIdx = inIterationIdx };
        }

        /// <summary>
        /// Sets the iteration without running any script; callers run iteration scripts themselves.
        /// </summary>
        public void SetCurrentIterationID(int inIterationID)
        {
            mCurrentIterationID = inIterationID;
        }
        /// <summary>
        /// Current iteration only when the question lies in the iteration chapter now running;
        /// otherwise -1.
        /// </summary>
        public int GetCurrentIterationID(ExecuteQuestion inQuestion)
        {
            int retVal = -1;
            Chapter it = this.GetCurrIterationChapter();
            if (it != null)
            {
                Chapter qIt = inQuestion.Chapter.LogicChapter.GetIterationChapter();
                if (qIt != null && qIt == it)
                {
                    retVal = this.GetCurrentIterationID();
                }
            }
            return retVal;
        }
        /// <summary>
        /// Default value a subclass can override.
        /// </summary>
        internal protected virtual int GetAutoAPanelSize()
        {
            return 170;
        }
        /// <summary>
        /// Same as GetCurrentSurveyIterationID.
        /// </summary>
        public int GetCurrentIterationID()
        {
            return this.GetCurrentSurveyIterationID();
        }
        /// <summary>
        /// Name of the running iteration, empty outside iterations.
        /// </summary>
        public string GetCurrentIterationName()
        {
            string retVal = String.Empty;
            if (mCurrentIterationID != -1)
            {
                Chapter it = this.GetCurrIterationChapter();
                if (it != null)
                {
                    retVal = it.GetIterationName(mCurrentIterationID, String.Empty);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Position of the running iteration as given by the chapter, -1 outside iterations.
        /// </summary>
        public int GetCurrentIterationIdxUser()
        {
            int retVal = -1;
            if (mCurrentIterationID != -1)
            {
                Chapter it = this.GetCurrIterationChapter();
                if (it != null)
                {
                    retVal = it.GetIterationIndex(mCurrentIterationID, true);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Stored text of the answer, turned into answer indices for choice types: one index for
        /// single choice, a ", "-joined list for multi-selects. An empty text is returned
        /// unchanged.
        /// </summary>
        string IUserLogicSurveyInterface.GetSubjectAnswerData(int inQuesIdx, int? inIteration)
        {
            string retVal = null;
            ExecuteQuestion eq = GetQuestionByIdx(inQuesIdx);
            if (eq != null)
            {
                SubjectAnswer sa = eq.GetSubjectAnswer(inIteration);
                if (sa != null)
                {
                    retVal = sa.TextAnswer;
                    if (retVal != null && retVal != String.Empty)
                    {
                        switch (eq.QuestionType)
                        {
                            case eQuestionType.eqtAmerican:
                                retVal = eq.LogicQuestion.TranslateAnswerIDToAnswerIndex(sa.IDAnswer).ToString();
                                break;
                            case eQuestionType.eqtMultiSelect:
                            case eQuestionType.eqtMassiveMultiSelect:
                            case eQuestionType.eqtMultiTopics:
                                int[] preChoices1 = eq.LogicQuestion.TranslateAnswerIDsToAnswerIndices(sa.ChoicesIDs);
                                retVal = GetArrAsString<int>(preChoices1);
                                break;
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Whether the answer for the given iteration counts as answered, optionally treating a
        /// null answer as unanswered.
        /// </summary>
        public bool WasAnswered(int inQuesIdx, int? inIteration, bool inTakeNullIntoAccount)
        {
            bool retVal = false;
            ExecuteQuestion eq = GetQuestionByIdx(inQuesIdx);
            if (eq != null)
            {
                SubjectAnswer sa = eq.GetSubjectAnswer(inIteration);
                retVal = eq.GetWasAnswered(sa, inTakeNullIntoAccount);
            }
            return retVal;
        }
        #endregion

        #region Iterations UL support
        /// <summary>
        /// Iteration ID at a position within the question's iteration chapter, -1 when none.
        /// </summary>
        public int GetIterationIdByIdx(int inQuesIdx, int inIdx)
        {
            int retVal = -1;
            ExecuteQuestion q = GetQuestionByIdx(inQuesIdx);
            if (q != null)
            {
                Chapter id = q.LogicChapter.GetIterationChapter();
                if (id != null)
                {
                    retVal = id.GetIterationByIndex(inIdx);
                }
            }
            return retVal;
        }
        #endregion

        #region Languages
        /// <summary>
        /// Adds each active language as name and ID text; returns the list count, or -1 for a null
        /// list.
        /// </summary>
        public int FillListFromAvailableLanguages(IListSource ioList)
        {
            if (ioList != null)
            {
                foreach (SurveyLanguage sl in this.Survey.SurveyLanguages)
                {
                    if (sl.IsActive)
                    {
                        ioList.Add(sl.Name, sl.LangID.ToString());
                    }
                }
            }
            return ioList != null ? ioList.Count : -1;
        }

        /// <summary>
        /// Switches by language ID given as text; a non-numeric ID returns false.
        /// </summary>
        public bool SetLanguageByID(string inLangID)
        {
            bool retVal = false;
            try
            {
                int langID = Int32.Parse(inLangID);
                SetCurrentLanguage(langID);
                retVal = true;
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Tries an exact network code, then a partial match.
        /// </summary>
        public bool SetLanguageByNetCode(string inNetCode)
        {
            bool retVal = false;
            try
            {
                SurveyLanguage sl = this.Survey.SurveyLanguages.GetByNetCode(inNetCode);
                if (sl == null)
                {
                    sl = this.Survey.SurveyLanguages.GetByPartialNetCode(inNetCode);
                }
                if (sl != null)
                {
                    SetCurrentLanguage(sl.LangID);
                    retVal = true;
                }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// UI culture name of the running thread; subclasses can override.
        /// </summary>
        public virtual string GetCurrentUINetCode()
        {
            return CultureInfo.CurrentUICulture.Name;
        }

        public virtual string GetCurrentNetCode()
        {
            return CultureInfo.CurrentCulture.Name;
        }

        /// <summary>
        /// Tries the UI culture first, then the formatting culture.
        /// </summary>
        public bool TryToSetLangByCurrentSetting()
        {
            bool retVal = false;
            try
            {
                string tmpCode = this.GetCurrentUINetCode();
                if (!this.SetLanguageByNetCode(tmpCode))
                {
                    tmpCode = GetCurrentNetCode();
                    retVal = SetLanguageByNetCode(tmpCode);
                }
                else
                {
                    retVal = true;
                }
            }
            catch { }

            return retVal;
        }
        #endregion

        /// <summary>
        /// Navigates through the platform to the page of the given question; unknown indices do
        /// nothing.
        /// </summary>
        public void GotoQuestion(int inQuestionIndex)
        {
            ExecuteQuestion que = GetQuestionByIdx(inQuestionIndex);
            if (que != null)
            {
                DoNavigate(IdxChangeEventArgs.CreateQuestionEventArgs(que.LogicQuestion));
            }
        }

        /// <summary>
        /// Navigates through the platform to a chapter by index.
        /// </summary>
        public void GotoChapter(int inChapterIdx)
        {
            ExecuteChapter que = GetChapterByIdx(inChapterIdx);
            if (que != null)
            {
                DoNavigate(IdxChangeEventArgs.CreateChapterEventArgs(que.LogicChapter));
            }
        }
        /// <summary>
        /// Requests the next move through the platform, passing the current page as a 1-based
        /// number.
        /// </summary>
        public void GotoNext()
        {
            DoNavigate(IdxChangeEventArgs.CreateNextEventArgs(this.CurrentPageIndex + 1));
        }
        public void GotoPrev()
        {
            DoNavigate(IdxChangeEventArgs.CreatePrevEventArgs(this.CurrentPageIndex + 1));
        }

        /// <summary>
        /// Question index of the first question on the current page, -1 when empty.
        /// </summary>
        public int GetFirstQuestionShowing()
        {
            int retVal = -1;
            ExecuteQuestion eq = this.FirstQuesInCurrPage;
            if (eq != null)
            {
                return eq.mIdx;
            }
            return retVal;
        }

        /// <summary>
        /// Base versions have no timers or file monitors.
        /// </summary>
        public virtual ITimers Timers
        {
            get
            {
                return null;
            }
        }
        public virtual IFileMonitors FileMonitors
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Copies an array with each value shifted by the offset; null stays null.
        /// </summary>
        static private int[] OffsetCopyArray(int[] inArray, int inOffset)
        {
            int[] outResult = inArray != null ? new int[inArray.Length] : null;
            if (outResult != null)
            {
                for (int i = 0; i < outResult.Length; i++)
                {
                    outResult[i] = inArray[i] + inOffset;
                }
            }
            return outResult;
        }

        /// <summary>
        /// Joins ints with ", " for log messages.
        /// </summary>
        static private string GetIntArrAsString(int[] inInts)
        {
            StringBuilder sb = new StringBuilder();
            bool first = true;
            if (inInts != null)
            {
                foreach (int i in inInts)
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = false;
                    }
                    sb.Append(i);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Offers the user logic the iteration order as 1-based numbers and accepts the reply only
        /// if it is an exact permutation; returns it 0-based, or null when rejected or not given.
        /// Example: iterations [0,1,2] are offered as [1,2,3]; a reply of [3,1,2] returns [2,0,1],
        /// while [3,3,1] is rejected and logged.
        /// </summary>
        internal int[] GetUserIterationOrder(int[] inIterationsToRun, ExecuteChapter inChapter)
        {
            int[] retVal = null;
            try
            {
                if (inIterationsToRun != null)
                {
                    int[] origArr = OffsetCopyArray(inIterationsToRun, 1);
                    int[] iterationOrder = mUserLogic.OnCreateIterationOrder(inChapter.LogicChapter.Idx + 1, origArr);
                    if (iterationOrder != null)
                    {
                        this.DoEmulatorMessage(inChapter, String.Format("Orginal Iteration Order: [{0}] User Iteration order: [{1}]", GetIntArrAsString(origArr), GetIntArrAsString(iterationOrder)));

                        List<int> origIterationList = new List<int>(origArr);
                        bool isOK = true;
                        foreach (int i in iterationOrder)
                        {
                            if (origIterationList.Contains(i))
                            {
                                origIterationList.Remove(i);
                            }
                            else
                            {
                                isOK = false;
                                break;
                            }
                        }

                        if (isOK && origIterationList.Count == 0)
                        {
                            retVal = OffsetCopyArray(iterationOrder, -1);
                        }
                        else
                        {
                            DoEmulatorMessage(inChapter, String.Format("User Iteration order is NOT ACCEPTED: [{0}]", GetIntArrAsString(iterationOrder)));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.DoEmulatorMessage("Error in GetUserIterationOrder: " + e.ToString());
            }
            return retVal;
        }
        #region quota support
        /// <summary>
        /// Bucket ID and display name of every non-null bucket.
        /// </summary>
        internal QuotaInfoImpl[] GetQutoaInfos()
        {
            List<QuotaInfoImpl> retVal = new List<QuotaInfoImpl>();

            if (mBuckets != null)
            {
                string bn;
                foreach (Bucket b in mBuckets)
                {
                    if (b != null)
                    {
                        bn = this.GetBucketName(b);
                        retVal.Add(new QuotaInfoImpl(b.BucketID, bn));
                    }
                }
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// First bucket whose display name matches case-insensitively, with its position in
        /// mBuckets; null and -1 when not found.
        /// </summary>
        private Bucket FindQuotaByName(string inName, out int outIdx)
        {
            Bucket retVal = null;
            outIdx = -1;
            if (mBuckets != null)
            {
                int i = 0;
                foreach (Bucket b in mBuckets)
                {
                    if (b != null && String.Compare(GetBucketName(b), inName, true) == 0)
                    {
                        retVal = b;
                        outIdx = i;
                        break;
                    }
                    i++;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Reload the quotas. This can come in irregardless of survey complete status.
        /// </summary>
        /// <returns></returns>
        public bool ReloadQuotas()
        {
            // Delegates to the subclass; the base version returns false.
            bool retVal = false;

            // reload survey quotas.
            retVal = ReloadSurveyQuotas();

            return retVal;
        }
        /// <summary>
        /// Base version reloads nothing.
        /// </summary>
        virtual protected bool ReloadSurveyQuotas()
        {
            return false;
        }
        virtual public IExternalQuotaMgr GetQuotaMgr(Guid inSurveyID)
        {
            return null;
        }

        /// <summary>
        /// Created by GetQuotaMgr; ClearMembers drops it for each new survey.
        /// </summary>
        QuotaMgrImpl mQuotaMgr = null;
        public IQuotaMgr GetQuotaMgr()
        {
            if (mQuotaMgr == null)
            {
                mQuotaMgr = new QuotaMgrImpl(this);
            }

            return mQuotaMgr;
        }

        /// <summary>
        /// Target count of the named quota, -1 when not found.
        /// </summary>
        public int GetQuotaTotal(string inQuotaName)
        {
            int retVal = -1;
            int quotaIdx;
            Bucket bucket = FindQuotaByName(inQuotaName, out quotaIdx);
            if (bucket != null)
            {
                retVal = bucket.CountTarget;
            }
            return retVal;
        }

        /// <summary>
        /// Stored count plus the local count excluding this subject; -1 when the quota is not
        /// found.
        /// </summary>
        public int GetQuotaCurrent(string inQuotaName)
        {
            int retVal = -1;
            int quotaIdx;
            Bucket bucket = FindQuotaByName(inQuotaName, out quotaIdx);
            if (bucket != null)
            {
                retVal = bucket.CountCurr + this.GetBucketCount(bucket.BucketID, mCurrSubject.ID);
            }
            return retVal;
        }

        /// <summary>
        /// Translated message of the named quota; empty when not found.
        /// </summary>
        public string GetQuotaMessage(string inQuotaName)
        {
            string retVal = String.Empty;
            int quotaIdx;
            Bucket bucket = FindQuotaByName(inQuotaName, out quotaIdx);
            if (bucket != null)
            {
                retVal = mSurvey.GetTranslatedBucketMessage(bucket.BucketID, null);
            }
            return retVal;
        }

        /// <summary>
        /// True when target ≤ stored + local + this subject's hit, so target 10, stored 8, local 1
        /// and hit 1 counts as filled.
        /// </summary>
        public bool HasFilledQuota(string inQuotaName)
        {
            bool retVal = false;
            int quotaIdx;
            Bucket bucket = FindQuotaByName(inQuotaName, out quotaIdx);
            if (bucket != null && mBucketResults != null && quotaIdx >= 0 && quotaIdx < mBucketResults.Length)
            {
                retVal = ((bucket.CountTarget) <= (bucket.CountCurr + this.GetBucketCount(bucket.BucketID, mCurrSubject.ID) + mBucketResults[quotaIdx]));
            }
            return retVal;
        }
        /// <summary>
        /// Latest per-bucket hits, in bucket order.
        /// </summary>
        public int[] BucketResults
        {
            get
            {
                return mBucketResults;
            }
        }
        /// <summary>
        /// True when the current answers count toward the named quota.
        /// </summary>
        public bool HasCurrentSetQuota(string inQuotaName)
        {
            bool retVal = false;
            int quotaIdx;
            Bucket bucket = FindQuotaByName(inQuotaName, out quotaIdx);
            if (bucket != null && mBucketResults != null && quotaIdx >= 0 && quotaIdx < mBucketResults.Length)
            {
                retVal = (mBucketResults[quotaIdx] != 0);
            }
            return retVal;
        }
        #endregion
        #region attachments
        /// <summary>
        /// Starts attachments hidden from reports when the survey asks for that.
        /// </summary>
        public int GetDefaultAttachmentFlags()
        {
            eResultAttachmentFlags retVal = eResultAttachmentFlags.None;
            if (mSurvey != null && mSurvey.ResultAttachmentStartAsDoNotReport)
            {
                retVal |= eResultAttachmentFlags.HideFromReports;
            }
            return (int)retVal;
        }
        #endregion
        #endregion
        #endregion
    }
}
