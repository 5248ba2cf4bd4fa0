/*
 * Holds the editing state of one survey: the loaded survey, its instance and stores, the current
 * selection, the drop target, cached lookups and two dirty flags. Edit notifiers funnel into
 * OnStructureChanged or OnSurveyChanged, which set the dirty flags and start the auto-backup
 * timer. OnSurveySaved clears the flags and calls RemoveBackup. Every event keeps its handlers in
 * a private delegate field behind synchronized add and remove accessors, and mSendEvents gates
 * handler calls without stopping the state updates. The constructor wires the clipboard, the
 * timers and the logic creator, and OnSurveyLoaded applies the global options each time a survey
 * loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Lorbenix.GenericLib;
using SurveyToGo.Logic;
using SurveyToGo.SurveyModel;
using SurveyToGo.Storing;
using SurveyToGo.UserLogic.Creator;

namespace SurveyToGo.SurveyModel {
    public sealed partial class SurveyEngine {
        /// <summary>
        /// Each event below stores its handlers in one of these delegate fields. A field stays null
        /// until a handler subscribes and becomes null again when the last one is removed, so every
        /// On method checks for null before invoking.
        /// </summary>
        private System.EventHandler mSelectedItemChangedHandler;
        private ChapterEventHandler mInvalidChapterHandler;
        private QuestionEventHandler mInvalidQuestionHandler;
        private ErrorMsgEventHandler mInvalidQuestionsHandler;
        private System.EventHandler mULFlavorChangedHandler;
        private SurveyErrorEventHandler mInvalidSurveyHandler;
        private ChapterEventHandler mChapterAddedHandler;
        private ChapterEventHandler mChapterRemovedHandler;
        private ChapterEventHandler mChapterMovedHandler;
        private ChapterEventHandler mChapterDataChangedHandler;
        private QuestionEventHandler mQuestionMovedHandler;
        private QuestionEventHandler mQuestionAddedHandler;
        private QuestionEventHandler mQuestionRemovedHandler;
        private QuestionEventHandler mQuestionDataChangedHandler;
        private QuestionEventHandler mQuestionTypeChangedHandler;
        private QuestionEventHandler mQuestionStructChangedHandler;
        private QuestionEventHandler mQuestionExclutionChangedHandler;
        private System.EventHandler mSurveyLoadedHandler;
        private System.EventHandler mScalesChangedHandler;
        private System.EventHandler mSurveyRenamedHandler;
        private System.EventHandler mSurveyChangedHandler;
        private System.EventHandler mSurveySavedHandler;
        /// <summary>
        /// This is a CancelEventHandler rather than a plain EventHandler, so OnSavingSurvey can
        /// pass a CancelEventArgs that subscribers may mark as cancelled.
        /// </summary>
        private CancelEventHandler mSavingSurveyHandler;
        /// <summary>
        /// AutoBackupEventHandler handlers receive only the success flag that OnAutoBackup is
        /// given, with no sender and no event args.
        /// </summary>
        private AutoBackupEventHandler mAutoBackupHandler;
        private System.EventHandler mActiveChangedHandler;
        private System.EventHandler mActiveOnChangedHandler;
        private System.EventHandler mSealedChangedHandler;
        private System.EventHandler mStructureChangedHandler;
        private System.EventHandler mResultsChangedHandler;
        private System.EventHandler mUserLogicChangedHandler;
        private System.EventHandler mDoSaveSurveyHandler;
        private System.EventHandler mBeforeSurveyLanguageChangedHandler;
        private System.EventHandler mSurveyLanguageChangedHandler;
        private System.EventHandler mSurveyUpdateLanguagesHandler;
        private System.EventHandler mSurveyStructureChangedHandler;
        private QuestionEventHandler mStartEmulatorFromQuestionHandler;
        public const string kBackUpExtention = ".srv";
        protected const string kSureToRemove = "You can lose old data if you delete answers.\r\nIf you wish to update answers you can use the Multi-Upd button located above the answer list.\r\nAre you sure you want to continue";
        /// <summary>
        /// This is true until the first edit and is set back to true only by OnSurveySaved.
        /// </summary>
        bool mSurveySaved = true;
        /// <summary>
        /// This starts as an empty string rather than null, so string operations on it need no null
        /// check before a name is assigned.
        /// </summary>
        private string mBackUpFileName = string.Empty;
        /// <summary>
        /// This is created together with the engine, so it is never null. When a chapter is
        /// selected and no question is current, OnSelectedItemChanged calls
        /// UpdateChapterAttachedData.
        /// </summary>
        private ChapterAttachedData mChapterAttachedData = new ChapterAttachedData();
        /// <summary>
        /// These are exposed read-only through Instance and InstanceStore, so no public setter can
        /// replace them.
        /// </summary>
        private SurveyToGo.Logic.Instance mInstance;
        private ISurveyStoreInstance mInstanceStore;
        /// <summary>
        /// This is set by OnSurveyChanged, which every edit notifier reaches, and it is cleared
        /// only by OnSurveySaved. ContentIsDirty and SurveyIsDirty read it.
        /// </summary>
        private bool mContentChanged;
        /// <summary>
        /// This is set only by OnStructureChanged and cleared by OnSurveySaved. A content-only edit
        /// leaves it as it was, so it can stay false while mContentChanged is true.
        /// </summary>
        private bool mStructureChanged;
        /// <summary>
        /// -1 means no current question. This is the value set when null is passed to
        /// SetCurrQuestion.
        /// </summary>
        private int mCurrQuestionIdx = -1;
        /// <summary>
        /// The field initializer builds the creator, and the constructor then calls Create and
        /// subscribes to Updated in that order. UserLogic returns this same object, so it is never
        /// null.
        /// </summary>
        private UserLogicCreator mLogicCreator = new UserLogicCreator();
        private string mSurveyInitCode = string.Empty;
        private string mSurveyBlockCode = string.Empty;
        /// <summary>
        /// This defaults to false. OnSurveySaved resets it to false, and CanRename returns its
        /// negation, so a survey counted as new cannot be renamed until it has been saved.
        /// </summary>
        private bool mSurveyIsNew;
        /// <summary>
        /// InitOptions copies this from OptionsMgr.DefAlignQuesRight. It therefore reflects the
        /// option as it stood at the last survey load, not later changes to it.
        /// </summary>
        private bool mDefAlignQuesToRight;
        /// <summary>
        /// This is assigned in the constructor rather than by an initializer, because the
        /// QuesAttachedData constructor takes this engine, and a field initializer cannot refer to
        /// this.
        /// </summary>
        private QuesAttachedData mQuesAttachedData;
        private ISurveyStoreSurvey mSurveyStore;
        private SurveyConstant[] mSurveyConstants;
        private BucketData[] mBucketData;
        private AttachmentImageInfoList mSurveyAttachedImages;
        private ListSourceData[] mListSourceData;
        private CustomActionData[] mCustomActionData;
        /// <summary>
        /// This starts at Survey, which matches the other initial values: no current question
        /// (index -1) and a null current chapter.
        /// </summary>
        private eSelectedItemType mSelectedItemType = eSelectedItemType.Survey;
        private Chapter mCurrChapter;
        /// <summary>
        /// The drop target starts on the survey itself, with no target question or chapter and with
        /// the lock off.
        /// </summary>
        private eTargetType mDropTargetType = eTargetType.Survey;
        private Question mDropTargetQuestion;
        private Chapter mDropTargetChapter;
        private bool mLockDropTarget = false;
        /// <summary>
        /// This stays null until a survey is set. SurveyIsDeployed, SurveyMode and LoadScaleItems
        /// all dereference it, so they require a loaded survey.
        /// </summary>
        private SurveyToGo.Logic.Survey mSurvey;
        /// <summary>
        /// The ClientPropsWeb and ClientPropsPC getters fill these two caches lazily. Both caches
        /// stay null until their property is read for the first time.
        /// </summary>
        private ClientPropsWeb mClientPropsWeb;
        private ClientPropsPC mClientPropsPC;
        /// <summary>
        /// When false, the On methods still update the dirty flags and the timers but call no
        /// handlers.
        /// </summary>
        private bool mSendEvents = true;
        private bool mAttachChanged;
        private bool mSendEventsBeforeAttach;
        private int mCurrRowsIdx;
        /// <summary>
        /// This is a cache for ScaleItems. Null means it must be rebuilt from the survey's scales,
        /// and OnScalesChanged sets it to null.
        /// </summary>
        private ObjectString<int>[] mScaleItems;
        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that runs the message loop, so
        /// timerAutoBackup_Tick runs alongside UI code and not in parallel with it. The timer
        /// starts disabled, InitOptions sets its interval, and OnSurveyChanged enables it.
        /// </summary>
        protected System.Windows.Forms.Timer timerAutoBackup = new System.Windows.Forms.Timer();
        /// <summary>
        /// The constructor assigns this only when it also subscribes to ItemPasted, so the field is
        /// non-null exactly when the paste handler is attached.
        /// </summary>
        protected ISurveyClipboardHolder mSurveyClipBoardHolder;
        /// <summary>
        /// Both validation timers are Windows Forms timers and start disabled. The constructor sets
        /// their 50 ms interval and attaches their Tick handlers.
        /// </summary>
        protected System.Windows.Forms.Timer timerInvalidQuestion = new System.Windows.Forms.Timer();
        protected System.Windows.Forms.Timer timerInvalidChapter = new System.Windows.Forms.Timer();
        private Dictionary<int, string> mInvariantBucketMessage = new Dictionary<int, string>();
        /// <summary>
        /// Each of the kExcelKey constants is a two-character string, and no two are equal. None
        /// can therefore be a prefix of another, so an exact two-character match identifies one
        /// key.
        /// </summary>
        private const string kExcelKeyLangID = "--";
        private const string kExcelKeyComment = "##";
        private const string kExcelKeyScale = "SS";
        private const string kExcelKeyQutoa = "QO";
        private const string kExcelKeyAnswer = "AA";
        private const string kExcelKeyChapterText = "CH";
        private const string kExcelKeyChapterName = "CN";
        private const string kExcelKeyQuestion = "QQ";
        private const string kExcelKeyInstruction = "QI";
        private const string kExcelKeyTopic = "TT";
        private const string kExcelKeySurveyTexts = "ST";
        private const string kExcelKeyHighLow = "HL";
        private const string kExcelKeyValidationRules = "VR";
        private const string kExcelPreSpecialChar = "'";
        /// <summary>
        /// The column indexes are zero-based and run consecutively from 0 to 9. A row must
        /// therefore have at least 10 cells before kTranslatedHTML (9) can be read.
        /// </summary>
        private const int kCodeColIdx = 0;
        private const int kIndexColIdx = 1;
        private const int kDescColIdx = 2;
        private const int kOrigColIdx = 3;
        private const int kTransColIdx = 4;
        private const int kVariableNameColdIdx = 5;
        private const int kShortIDColIdx = 6;
        private const int kCodingColIdx = 7;
        private const int kOrigignalHTML = 8;
        private const int kTranslatedHTML = 9;
        private const int kMaxChars = 20;
        #region InsertActions
        /// <summary>
        /// These two-dimensional eInsertMode tables are static and readonly. Every engine shares
        /// them, and they can only be assigned in a static initializer or a static constructor.
        /// </summary>
        private static readonly eInsertMode[,] mQuestionActionToInsertTable;
        private static readonly eInsertMode[,] mChapterActionToInsertTable;
        private static readonly eInsertMode[,] mChapterWithQuestionsActionToInsertTable;
        #endregion
        #region Props
        /// <summary>
        /// The object is created once per engine, for the InstanceID at the time of the first
        /// access. Exists is checked on every access, so settings that are missing are initialised
        /// the first time they are needed.
        /// </summary>
        public ClientPropsWeb ClientPropsWeb {
            get {
                if (mClientPropsWeb == null) {
                    mClientPropsWeb = new ClientPropsWeb(InstanceID);
                }
                if (mClientPropsWeb.Exists == false) {
                    mClientPropsWeb.Init();
                }
                return mClientPropsWeb;
            }
        }
        /// <summary>
        /// This works the same way as ClientPropsWeb: created once for the InstanceID at first
        /// access, and initialised whenever Exists is false.
        /// </summary>
        public ClientPropsPC ClientPropsPC {
            get {
                if (mClientPropsPC == null) {
                    mClientPropsPC = new ClientPropsPC(InstanceID);
                }
                if (mClientPropsPC.Exists == false) {
                    mClientPropsPC.Init();
                }
                return mClientPropsPC;
            }
        }
        #endregion
        #region Events
        public event System.EventHandler SelectedItemChanged {
            // Synchronized add and remove lock on this engine instance, so subscriptions from
            // several threads do not lose each other. The On methods read the delegate field
            // without that lock. The same pattern repeats for every event below.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate.Combine appends, so handlers run in the order they subscribed. A
                // handler added twice runs twice per notification.
                this.mSelectedItemChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mSelectedItemChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Delegate.Remove takes off the last matching occurrence, and it leaves the list
                // unchanged when the handler is not present. Removing the only handler returns
                // null, and the invokers' null checks rely on that.
                this.mSelectedItemChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mSelectedItemChangedHandler, value));
            }
        }
        public event ChapterEventHandler InvalidChapter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mInvalidChapterHandler = ((ChapterEventHandler)System.Delegate.Combine(this.mInvalidChapterHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mInvalidChapterHandler = ((ChapterEventHandler)System.Delegate.Remove(this.mInvalidChapterHandler, value));
            }
        }
        public event QuestionEventHandler InvalidQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mInvalidQuestionHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mInvalidQuestionHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mInvalidQuestionHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mInvalidQuestionHandler, value));
            }
        }
        public event ErrorMsgEventHandler InvalidQuestions {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mInvalidQuestionsHandler = ((ErrorMsgEventHandler)System.Delegate.Combine(this.mInvalidQuestionsHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mInvalidQuestionsHandler = ((ErrorMsgEventHandler)System.Delegate.Remove(this.mInvalidQuestionsHandler, value));
            }
        }
        public event System.EventHandler ULFlavorChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mULFlavorChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mULFlavorChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mULFlavorChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mULFlavorChangedHandler, value));
            }
        }
        public event SurveyErrorEventHandler InvalidSurvey {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mInvalidSurveyHandler = ((SurveyErrorEventHandler)System.Delegate.Combine(this.mInvalidSurveyHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mInvalidSurveyHandler = ((SurveyErrorEventHandler)System.Delegate.Remove(this.mInvalidSurveyHandler, value));
            }
        }
        public event ChapterEventHandler ChapterAdded {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mChapterAddedHandler = ((ChapterEventHandler)System.Delegate.Combine(this.mChapterAddedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mChapterAddedHandler = ((ChapterEventHandler)System.Delegate.Remove(this.mChapterAddedHandler, value));
            }
        }
        public event ChapterEventHandler ChapterRemoved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mChapterRemovedHandler = ((ChapterEventHandler)System.Delegate.Combine(this.mChapterRemovedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mChapterRemovedHandler = ((ChapterEventHandler)System.Delegate.Remove(this.mChapterRemovedHandler, value));
            }
        }
        public event ChapterEventHandler ChapterMoved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mChapterMovedHandler = ((ChapterEventHandler)System.Delegate.Combine(this.mChapterMovedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mChapterMovedHandler = ((ChapterEventHandler)System.Delegate.Remove(this.mChapterMovedHandler, value));
            }
        }
        public event ChapterEventHandler ChapterDataChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mChapterDataChangedHandler = ((ChapterEventHandler)System.Delegate.Combine(this.mChapterDataChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mChapterDataChangedHandler = ((ChapterEventHandler)System.Delegate.Remove(this.mChapterDataChangedHandler, value));
            }
        }
        public event QuestionEventHandler QuestionMoved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mQuestionMovedHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mQuestionMovedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mQuestionMovedHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mQuestionMovedHandler, value));
            }
        }
        public event QuestionEventHandler QuestionAdded {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mQuestionAddedHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mQuestionAddedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mQuestionAddedHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mQuestionAddedHandler, value));
            }
        }
        public event QuestionEventHandler QuestionRemoved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mQuestionRemovedHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mQuestionRemovedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mQuestionRemovedHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mQuestionRemovedHandler, value));
            }
        }
        public event QuestionEventHandler QuestionDataChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mQuestionDataChangedHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mQuestionDataChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mQuestionDataChangedHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mQuestionDataChangedHandler, value));
            }
        }
        public event QuestionEventHandler QuestionTypeChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mQuestionTypeChangedHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mQuestionTypeChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mQuestionTypeChangedHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mQuestionTypeChangedHandler, value));
            }
        }
        public event QuestionEventHandler QuestionStructChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mQuestionStructChangedHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mQuestionStructChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mQuestionStructChangedHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mQuestionStructChangedHandler, value));
            }
        }
        public event QuestionEventHandler QuestionExclutionChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mQuestionExclutionChangedHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mQuestionExclutionChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mQuestionExclutionChangedHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mQuestionExclutionChangedHandler, value));
            }
        }
        public event System.EventHandler SurveyLoaded {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSurveyLoadedHandler = ((System.EventHandler)System.Delegate.Combine(this.mSurveyLoadedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSurveyLoadedHandler = ((System.EventHandler)System.Delegate.Remove(this.mSurveyLoadedHandler, value));
            }
        }
        public event System.EventHandler ScalesChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mScalesChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mScalesChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mScalesChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mScalesChangedHandler, value));
            }
        }
        public event System.EventHandler SurveyRenamed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSurveyRenamedHandler = ((System.EventHandler)System.Delegate.Combine(this.mSurveyRenamedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSurveyRenamedHandler = ((System.EventHandler)System.Delegate.Remove(this.mSurveyRenamedHandler, value));
            }
        }
        public event System.EventHandler SurveyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSurveyChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mSurveyChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSurveyChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mSurveyChangedHandler, value));
            }
        }
        public event System.EventHandler SurveySaved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSurveySavedHandler = ((System.EventHandler)System.Delegate.Combine(this.mSurveySavedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSurveySavedHandler = ((System.EventHandler)System.Delegate.Remove(this.mSurveySavedHandler, value));
            }
        }
        /// <summary>
        /// OnSavingSurvey passes the caller's CancelEventArgs to this event's handlers.
        /// </summary>
        public event CancelEventHandler SavingSurvey {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSavingSurveyHandler = ((CancelEventHandler)System.Delegate.Combine(this.mSavingSurveyHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSavingSurveyHandler = ((CancelEventHandler)System.Delegate.Remove(this.mSavingSurveyHandler, value));
            }
        }
        /// <summary>
        /// OnAutoBackup raises this event, passing on the bool it is given.
        /// </summary>
        public event AutoBackupEventHandler AutoBackup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mAutoBackupHandler = ((AutoBackupEventHandler)System.Delegate.Combine(this.mAutoBackupHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mAutoBackupHandler = ((AutoBackupEventHandler)System.Delegate.Remove(this.mAutoBackupHandler, value));
            }
        }
        public event System.EventHandler ActiveChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mActiveChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mActiveChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mActiveChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mActiveChangedHandler, value));
            }
        }
        public event System.EventHandler ActiveOnChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mActiveOnChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mActiveOnChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mActiveOnChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mActiveOnChangedHandler, value));
            }
        }
        public event System.EventHandler SealedChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSealedChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mSealedChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSealedChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mSealedChangedHandler, value));
            }
        }
        public event System.EventHandler StructureChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mStructureChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mStructureChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mStructureChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mStructureChangedHandler, value));
            }
        }
        public event System.EventHandler ResultsChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mResultsChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mResultsChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mResultsChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mResultsChangedHandler, value));
            }
        }
        public event System.EventHandler UserLogicChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mUserLogicChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mUserLogicChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mUserLogicChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mUserLogicChangedHandler, value));
            }
        }
        public event System.EventHandler DoSaveSurvey {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mDoSaveSurveyHandler = ((System.EventHandler)System.Delegate.Combine(this.mDoSaveSurveyHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mDoSaveSurveyHandler = ((System.EventHandler)System.Delegate.Remove(this.mDoSaveSurveyHandler, value));
            }
        }
        public event System.EventHandler BeforeSurveyLanguageChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mBeforeSurveyLanguageChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mBeforeSurveyLanguageChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mBeforeSurveyLanguageChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mBeforeSurveyLanguageChangedHandler, value));
            }
        }
        public event System.EventHandler SurveyLanguageChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSurveyLanguageChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mSurveyLanguageChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSurveyLanguageChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mSurveyLanguageChangedHandler, value));
            }
        }
        public event System.EventHandler SurveyUpdateLanguages {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSurveyUpdateLanguagesHandler = ((System.EventHandler)System.Delegate.Combine(this.mSurveyUpdateLanguagesHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSurveyUpdateLanguagesHandler = ((System.EventHandler)System.Delegate.Remove(this.mSurveyUpdateLanguagesHandler, value));
            }
        }
        public event System.EventHandler SurveyStructureChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mSurveyStructureChangedHandler = ((System.EventHandler)System.Delegate.Combine(this.mSurveyStructureChangedHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mSurveyStructureChangedHandler = ((System.EventHandler)System.Delegate.Remove(this.mSurveyStructureChangedHandler, value));
            }
        }
        public event QuestionEventHandler StartEmulatorFromQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.mStartEmulatorFromQuestionHandler = ((QuestionEventHandler)System.Delegate.Combine(this.mStartEmulatorFromQuestionHandler, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.mStartEmulatorFromQuestionHandler = ((QuestionEventHandler)System.Delegate.Remove(this.mStartEmulatorFromQuestionHandler, value));
            }
        }
        #endregion
        #region Event invokers
        /// <summary>
        /// The cached scale list is dropped before handlers run, so a handler reading ScaleItems
        /// gets a list rebuilt from the current scales.
        /// </summary>
        protected void OnScalesChanged() {
            this.mScaleItems = null;
            // This check does not consult mSendEvents, so ScalesChanged handlers run even while
            // events are suppressed, and the cache is cleared in either case.
            if (this.mScalesChangedHandler != null)
                this.mScalesChangedHandler(this, System.EventArgs.Empty);
        }
        protected void OnSurveyStructureChanged() {
            // Like OnScalesChanged, this ignores mSendEvents and touches no dirty flag or timer,
            // so raising it does not by itself mark the survey changed.
            if (mSurveyStructureChangedHandler != null)
                mSurveyStructureChangedHandler(this, System.EventArgs.Empty);
        }
        /// <summary>
        /// The attached data is refreshed before any handler runs, so handlers read data for the
        /// new selection. A current question takes precedence over a current chapter. With neither,
        /// nothing is refreshed. The refresh runs even while events are suppressed.
        /// </summary>
        protected void OnSelectedItemChanged() {
            // CurrQuestion is tested first. When both a question and a chapter are current, only
            // the question's attached data is refreshed.
            if (CurrQuestion != null) {
                UpdateQuesAttachedData();
            } else if (CurrChapter != null) {
                UpdateChapterAttachedData();
            }
            // Exceptions thrown by handlers are caught and discarded here, unlike the other
            // notifiers, so a handler failure never propagates to the code that changed the
            // selection.
            if (mSendEvents && this.mSelectedItemChangedHandler != null) {
                try {
                    this.mSelectedItemChangedHandler(this, System.EventArgs.Empty);
                }
                catch {
                }
            }
        }

        /// <summary>
        /// Unlike the other notifiers, this one skips a null chapter, so handlers never receive
        /// null here.
        /// </summary>
        protected void OnInvalidChapter(Chapter inInvalidChapter) {
            if (mSendEvents && inInvalidChapter != null && this.mInvalidChapterHandler != null) {
                this.mInvalidChapterHandler(inInvalidChapter);
            }
        }
        /// <summary>
        /// A null question is passed through to handlers as is.
        /// </summary>
        protected void OnInvalidQuestion(Question inInvalidQuestion) {
            if (mSendEvents && this.mInvalidQuestionHandler != null) {
                this.mInvalidQuestionHandler(inInvalidQuestion);
            }
        }
        /// <summary>
        /// The message is passed on exactly as given, null included, and no dirty flag is touched.
        /// </summary>
        protected void OnInvalidQuestions(string inInvalidMsg) {
            if (mSendEvents && this.mInvalidQuestionsHandler != null) {
                this.mInvalidQuestionsHandler(inInvalidMsg);
            }
        }
        /// <summary>
        /// The error source and the array of messages go to handlers unchanged. Validation failures
        /// reported here do not mark the survey dirty.
        /// </summary>
        protected void OnInvalidSurvey(eSurveyErrorSource inErrorSource, string[] inErrors) {
            if (mSendEvents && this.mInvalidSurveyHandler != null) {
                this.mInvalidSurveyHandler(inErrorSource, inErrors);
            }
        }
        /// <summary>
        /// The specific notification fires first and the structure change second. ChapterAdded
        /// handlers therefore still see StructureIsDirty and ContentIsDirty as they were before the
        /// addition.
        /// </summary>
        protected void OnChapterAdded(Chapter inChapter) {
            if (mSendEvents && this.mChapterAddedHandler != null) {
                this.mChapterAddedHandler(inChapter);
            }
            OnStructureChanged();
        }
        /// <summary>
        /// Removing a chapter counts as a structural edit, the same as adding one, and sets both
        /// dirty flags after the ChapterRemoved handlers have run.
        /// </summary>
        protected void OnChapterRemoved(Chapter inChapter) {
            if (mSendEvents && this.mChapterRemovedHandler != null) {
                this.mChapterRemovedHandler(inChapter);
            }
            OnStructureChanged();
        }
        /// <summary>
        /// A chapter data change counts as content only. It calls OnSurveyChanged, which leaves
        /// StructureIsDirty untouched.
        /// </summary>
        protected void OnChapterDataChanged(Chapter inChangedChapter) {
            if (mSendEvents && this.mChapterDataChangedHandler != null) {
                this.mChapterDataChangedHandler(inChangedChapter);
            }
            OnSurveyChanged();
        }
        /// <summary>
        /// A question move is reported as a content change rather than a structural one. It calls
        /// OnSurveyChanged, so after a move ContentIsDirty is true but StructureIsDirty keeps its
        /// prior value.
        /// </summary>
        protected void OnQuestionMoved(Question inMovedQuestion) {
            if (mSendEvents && this.mQuestionMovedHandler != null) {
                this.mQuestionMovedHandler(inMovedQuestion);
            }
            OnSurveyChanged();
        }
        /// <summary>
        /// Adding a question is structural. OnStructureChanged sets the structure flag and then,
        /// through OnSurveyChanged, the content flag, and it enables the backup timer.
        /// </summary>
        protected void OnQuestionAdded(Question inAddedQuestion) {
            if (mSendEvents && this.mQuestionAddedHandler != null) {
                this.mQuestionAddedHandler(inAddedQuestion);
            }
            OnStructureChanged();
        }
        /// <summary>
        /// A removed question can be the current one, so the selection notification follows the
        /// structure change. Handlers therefore see the survey already marked dirty.
        /// </summary>
        protected void OnQuestionRemoved(Question inRemovedQuestion) {
            if (mSendEvents && this.mQuestionRemovedHandler != null) {
                this.mQuestionRemovedHandler(inRemovedQuestion);
            }
            OnStructureChanged();
            // The attached data is refreshed for whatever CurrQuestion now returns. If no question
            // is current but a chapter is, the chapter data is refreshed instead.
            OnSelectedItemChanged();
        }
        protected void OnQuestionDataChanged(Question inChangedQuestion) {
            if (mSendEvents && this.mQuestionDataChangedHandler != null) {
                this.mQuestionDataChangedHandler(inChangedQuestion);
            }
            OnSurveyChanged();
        }
        /// <summary>
        /// Changes to a question's type, its structure and its exclusions are all treated as
        /// structural edits. Each one reaches OnStructureChanged after its own handlers.
        /// </summary>
        protected void OnQuestionTypeChanged(Question inChangedQuestion) {
            if (mSendEvents && this.mQuestionTypeChangedHandler != null) {
                this.mQuestionTypeChangedHandler(inChangedQuestion);
            }
            OnStructureChanged();
        }
        protected void OnQuestionStructChanged(Question inChangedQuestion) {
            if (mSendEvents && this.mQuestionStructChangedHandler != null) {
                this.mQuestionStructChangedHandler(inChangedQuestion);
            }
            OnStructureChanged();
        }
        protected void OnQuestionExclutionChanged(Question inChangedQuestion) {
            if (mSendEvents && this.mQuestionExclutionChangedHandler != null) {
                this.mQuestionExclutionChangedHandler(inChangedQuestion);
            }
            OnStructureChanged();
        }
        /// <summary>
        /// Options are applied before handlers run, and even when events are suppressed, so the
        /// backup interval and the question defaults match the current options for every loaded
        /// survey.
        /// </summary>
        protected void OnSurveyLoaded() {
            // InitOptions also assigns the static Question defaults. Because those belong to the
            // type, loading a survey in one engine changes them for every engine in the process.
            InitOptions();
            if (mSendEvents && this.mSurveyLoadedHandler != null) {
                this.mSurveyLoadedHandler(this, System.EventArgs.Empty);
            }
        }
        /// <summary>
        /// A rename counts as a content change. SurveyRenamed handlers run before the survey is
        /// marked unsaved and dirty.
        /// </summary>
        protected void OnSurveyRenamed() {
            if (mSendEvents && this.mSurveyRenamedHandler != null) {
                this.mSurveyRenamedHandler(this, System.EventArgs.Empty);
            }
            OnSurveyChanged();
        }
        /// <summary>
        /// Every edit notifier ends here. It clears the saved state and marks the content dirty
        /// even while events are suppressed. The backup timer is enabled even then. Setting Enabled
        /// again on a running timer leaves it running, so the countdown starts at the first unsaved
        /// edit and is not pushed back by later ones.
        /// </summary>
        protected void OnSurveyChanged() {
            mSurveySaved = false;
            mContentChanged = true;
            if (mSendEvents && this.mSurveyChangedHandler != null) {
                this.mSurveyChangedHandler(this, System.EventArgs.Empty);
            }
            this.timerAutoBackup.Enabled = true;
        }
        /// <summary>
        /// The three language notifiers touch no flag and no timer. Raising any of them does not by
        /// itself mark the survey dirty.
        /// </summary>
        protected void OnBeforeSurveyLanguageChanged() {
            if (mSendEvents && this.mBeforeSurveyLanguageChangedHandler != null) {
                this.mBeforeSurveyLanguageChangedHandler(this, System.EventArgs.Empty);
            }
        }
        protected void OnSurveyLanguageChanged() {
            if (mSendEvents && this.mSurveyLanguageChangedHandler != null) {
                this.mSurveyLanguageChangedHandler(this, System.EventArgs.Empty);
            }
        }
        protected void OnSurveyUpdateLanguages() {
            if (mSendEvents && this.mSurveyUpdateLanguagesHandler != null) {
                this.mSurveyUpdateLanguagesHandler(this, System.EventArgs.Empty);
            }
        }
        /// <summary>
        /// The flags are reset before handlers run, so a SurveySaved handler already sees a clean,
        /// non-new survey. The backup is removed only after the handlers return.
        /// </summary>
        protected void OnSurveySaved() {
            mSurveySaved = true;
            mSurveyIsNew = false;
            mContentChanged = false;
            mStructureChanged = false;
            if (mSendEvents && this.mSurveySavedHandler != null) {
                this.mSurveySavedHandler(this, System.EventArgs.Empty);
            }
            // RemoveBackup runs whether or not events are sent. If a SurveySaved handler throws,
            // the flags are already reset but RemoveBackup is not reached.
            RemoveBackup();
        }
        /// <summary>
        /// Handlers may set Cancel on e to stop the save. When events are suppressed, e is returned
        /// exactly as the caller passed it.
        /// </summary>
        protected void OnSavingSurvey(CancelEventArgs e) {
            if (mSendEvents && this.mSavingSurveyHandler != null) {
                // Every subscriber receives the same CancelEventArgs object, so a later handler
                // sees Cancel as earlier ones left it and may set it back. The caller reads
                // e.Cancel after this returns.
                this.mSavingSurveyHandler(this, e);
            }
        }
        protected void OnAutoBackup(bool inSucceeded) {
            // The success flag is passed straight to handlers. The method changes no state, so
            // reporting a backup neither clears the dirty flags nor stops the timer.
            if (mSendEvents && this.mAutoBackupHandler != null) {
                this.mAutoBackupHandler(inSucceeded);
            }
        }
        /// <summary>
        /// The Active, ActiveOn and Sealed notifiers only call their handlers. None of them marks
        /// the survey changed or dirty.
        /// </summary>
        protected void OnActiveChanged() {
            if (mSendEvents && this.mActiveChangedHandler != null) {
                this.mActiveChangedHandler(this, EventArgs.Empty);
            }
        }

        protected void OnActiveOnChanged() {
            if (mSendEvents && this.mActiveOnChangedHandler != null) {
                this.mActiveOnChangedHandler(this, EventArgs.Empty);
            }
        }
        protected void OnSealedChanged() {
            if (mSendEvents && this.mSealedChangedHandler != null) {
                this.mSealedChangedHandler(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The structure flag is set before OnSurveyChanged runs, so a structural edit always
        /// leaves both dirty flags set. Content-only edits call OnSurveyChanged directly and leave
        /// StructureIsDirty unchanged.
        /// </summary>
        protected void OnStructureChanged() {
            mStructureChanged = true;
            if (mSendEvents && this.mStructureChangedHandler != null) {
                this.mStructureChangedHandler(this, EventArgs.Empty);
            }
            OnSurveyChanged();
        }
        /// <summary>
        /// Results notifications leave the dirty flags and the backup timer alone, so they never
        /// make the survey count as needing a save.
        /// </summary>
        protected void OnResultsChanged() {
            if (mSendEvents && this.mResultsChangedHandler != null) {
                this.mResultsChangedHandler(this, EventArgs.Empty);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// This chains to the holder constructor with null, so every constructor path goes through
        /// the same timer and logic-creator setup.
        /// </summary>
        public SurveyEngine() : this(null) {
        }
        /// <summary>
        /// The clipboard paste handler is attached only when a holder is given. The parameterless
        /// constructor passes null, so that engine never reacts to pastes.
        /// </summary>
        public SurveyEngine(ISurveyClipboardHolder inSurveyClipboardHolder) {
            // This is created first, before the timers and the logic creator are set up.
            mQuesAttachedData = new QuesAttachedData(this);
            if (inSurveyClipboardHolder != null) {
                mSurveyClipBoardHolder = inSurveyClipboardHolder;
                SurveyClipBoard.ItemPasted += SurveyClipBoard_ItemPasted;
            }
            // Both validation timers tick every 50 ms while enabled.
            this.timerInvalidQuestion.Interval = 50;
            this.timerInvalidQuestion.Tick += timerInvalidQuestion_Tick;
            this.timerInvalidChapter.Interval = 50;
            this.timerInvalidChapter.Tick += timerInvalidChapter_Tick;
            // The backup Tick handler is attached here, but the timer stays disabled until
            // OnSurveyChanged enables it. It keeps the Windows Forms default interval of 100 ms
            // until InitOptions sets the configured one.
            this.timerAutoBackup.Tick += timerAutoBackup_Tick;
            // The logic creator is created before Updated is subscribed, so mLogicCreator_Updated
            // does not see anything raised during Create.
            mLogicCreator.Create();
            mLogicCreator.Updated += mLogicCreator_Updated;
        }

        public void InitOptions() {
            // The options are read at the moment of the call. An option changed later has no
            // effect until InitOptions runs again, as it does on every OnSurveyLoaded.
            this.mDefAlignQuesToRight = OptionsMgr.DefAlignQuesRight;
            // The option is taken as minutes and turned into milliseconds, so 5 gives 300000. A
            // Windows Forms timer rejects an interval of 0 or less, and values above 35791 minutes
            // overflow int. Until this runs, the timer keeps its default interval.
            this.timerAutoBackup.Interval = 60000 * (int)OptionsMgr.AutoBackupInterval;
            // These assignments go to static members of Question, so they change the defaults for
            // every Question and every engine, not only this one.
            Question.AutoVarNameOffset = OptionsMgr.AutoVarNameOffset;
            Question.DefaultYesCoding = OptionsMgr.DefYesCoding;
            Question.DefaultNoCoding = OptionsMgr.DefNoCoding;
            Question.DefaultMissingValue = OptionsMgr.DefMissingValue;
            Question.DefaultMSExport = OptionsMgr.DefMSExport;
        }

        /// <summary>
        /// The list is built lazily and cached until OnScalesChanged clears it. A survey with no
        /// scales gives an empty, non-null array, which stays cached.
        /// </summary>
        public ObjectString<int>[] ScaleItems {
            get {
                if (mScaleItems == null) {
                    // LoadScaleItems reads mSurvey, so the first read of ScaleItems before a
                    // survey is loaded will dereference null.
                    LoadScaleItems();
                }

                return mScaleItems;
            }
        }

        /// <summary>
        /// This needs a loaded survey, since mSurvey must not be null. Items keep the order of
        /// SurveyScales and pair each ScaleID with its Name.
        /// </summary>
        private void LoadScaleItems() {
            List<ObjectString<int>> loScaleList = new List<ObjectString<int>>();
            // Scales are added one by one in enumeration order with no duplicate check. Two scales
            // with the same ScaleID therefore give two separate items.
            foreach (SurveyScale loSS in mSurvey.SurveyScales) {
                loScaleList.Add(new ObjectString<int>(loSS.ScaleID, loSS.Name));
            }

            // The cache is assigned only after the loop ends. If the loop throws, mScaleItems
            // stays null and the next read of ScaleItems tries again.
            mScaleItems = loScaleList.ToArray();
        }
        #endregion
        #region Props
        public eSelectedItemType SelectedItemType {
            get {
                return mSelectedItemType;
            }
        }
        public bool SurveyIsNew {
            get { return mSurveyIsNew; }
        }
        /// <summary>
        /// This reads the loaded survey, so it requires Survey to be set.
        /// </summary>
        public bool SurveyIsDeployed {
            get { return mSurvey.Deployed; }
        }
        public bool StructureIsDirty {
            get {
                // Only OnStructureChanged sets this flag, and only OnSurveySaved clears it.
                return mStructureChanged;
            }
        }
        public bool ContentIsDirty {
            get {
                // OnStructureChanged always ends in OnSurveyChanged, so a structural notifier
                // never sets the structure flag without also setting this one.
                return mContentChanged;
            }
        }
        /// <summary>
        /// Both the getter and the setter go straight to Survey, which must already be loaded.
        /// </summary>
        public SurveyToGo.Logic.eSurveyMode SurveyMode {
            // The engine caches nothing here. Each get or set goes straight to the current Survey
            // object.
            get { return Survey.SurveyMode; }
            set { Survey.SurveyMode = value; }
        }

        /// <summary>
        /// The survey counts as dirty when either the content flag or the structure flag is set.
        /// Both are cleared only by OnSurveySaved.
        /// </summary>
        public bool SurveyIsDirty {
            get {
                return mContentChanged || mStructureChanged;
            }
        }
        /// <summary>
        /// Renaming is allowed only once the survey is no longer new, which OnSurveySaved
        /// guarantees.
        /// </summary>
        public bool CanRename {
            get { return !SurveyIsNew; }
        }
        public ISurveyStoreSurvey SurveyStore {
            get {
                // This returns the stored reference unchanged, whatever it currently holds.
                return mSurveyStore;
            }
        }
        public ISurveyStoreInstance InstanceStore {
            get {
                return mInstanceStore;
            }
        }
        public SurveyToGo.Logic.Survey Survey {
            get {
                // This returns mSurvey directly, so it is null until a survey is set. Callers of
                // SurveyIsDeployed and SurveyMode depend on it being non-null.
                return mSurvey;
            }
        }
        public SurveyToGo.Logic.Instance Instance {
            get { return mInstance; }
        }
        public UserLogicCreator UserLogic {
            get { return mLogicCreator; }
        }
        public int CurrQuestionIdx {
            // This returns the stored index without checking it against the survey. A value of -1
            // means no question is current.
            get {
                return mCurrQuestionIdx;
            }
        }
        protected void SetCurrQuestion(Question inQuetion) {
            // This overload always asks for the selection event, by passing true for inRaiseEvent.
            SetCurrQuestion(inQuetion, true);
        }
        /// <summary>
        /// The question's own mIdx becomes the current index, and null maps to -1. The inRaiseEvent
        /// flag is passed through unchanged.
        /// </summary>
        protected void SetCurrQuestion(Question inQuetion, bool inRaiseEvent) {
            // The index comes from the question's mIdx field, not from a search of the survey, so
            // it is only as accurate as that field.
            SetCurrQuestionIdx(inQuetion == null ? -1 : inQuetion.mIdx, inRaiseEvent);
        }
        protected void SetCurrQuestionIdx(int inNewIdx) {
            // This overload passes true for inRaiseEvent, so changing the index this way asks for
            // the selection notification.
            SetCurrQuestionIdx(inNewIdx, true);
        }
        #endregion
    }
}
