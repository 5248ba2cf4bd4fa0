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
        private System.EventHandler a;
        private ChapterEventHandler b;
        private QuestionEventHandler c;
        private ErrorMsgEventHandler d;
        private System.EventHandler f;
        private SurveyErrorEventHandler g;
        private ChapterEventHandler h;
        private ChapterEventHandler i;
        private ChapterEventHandler j;
        private ChapterEventHandler k;
        private QuestionEventHandler l;
        private QuestionEventHandler m;
        private QuestionEventHandler n;
        private QuestionEventHandler o;
        private QuestionEventHandler q;
        private QuestionEventHandler r;
        private QuestionEventHandler s;
        private System.EventHandler t;
        private System.EventHandler u;
        private System.EventHandler v;
        private System.EventHandler w;
        private System.EventHandler z;
        private CancelEventHandler aa;
        private AutoBackupEventHandler ab;
        private System.EventHandler ac;
        private System.EventHandler ad;
        private System.EventHandler ae;
        private System.EventHandler af;
        private System.EventHandler ag;
        private System.EventHandler ah;
        private System.EventHandler ai;
        private System.EventHandler aj;
        private System.EventHandler ak;
        private System.EventHandler al;
        private System.EventHandler am;
        private QuestionEventHandler an;
        public const string kBackUpExtention = ".srv";
        protected const string kSureToRemove = "You can lose old data if you delete answers.\r\nIf you wish to update answers you can use the Multi-Upd button located above the answer list.\r\nAre you sure you want to continue";
        /// <summary>
        /// This is true until the first edit and is set back to true only by OnSurveySaved.
        /// </summary>
        bool mSurveySaved = true;
        private string mBackUpFileName = string.Empty;
        private ChapterAttachedData mChapterAttachedData = new ChapterAttachedData();
        private SurveyToGo.Logic.Instance mInstance;
        private ISurveyStoreInstance mInstanceStore;
        private bool mContentChanged;
        private bool mStructureChanged;
        /// <summary>
        /// -1 means no current question. This is the value set when null is passed to
        /// SetCurrQuestion.
        /// </summary>
        private int mCurrQuestionIdx = -1;
        private UserLogicCreator mLogicCreator = new UserLogicCreator();
        private string mSurveyInitCode = string.Empty;
        private string mSurveyBlockCode = string.Empty;
        private bool mSurveyIsNew;
        private bool mDefAlignQuesToRight;
        private QuesAttachedData mQuesAttachedData;
        private ISurveyStoreSurvey mSurveyStore;
        private SurveyConstant[] mSurveyConstants;
        private BucketData[] mBucketData;
        private AttachmentImageInfoList mSurveyAttachedImages;
        private ListSourceData[] mListSourceData;
        private CustomActionData[] mCustomActionData;
        private eSelectedItemType mSelectedItemType = eSelectedItemType.Survey;
        private Chapter mCurrChapter;
        private eTargetType mDropTargetType = eTargetType.Survey;
        private Question mDropTargetQuestion;
        private Chapter mDropTargetChapter;
        private bool mLockDropTarget = false;
        private SurveyToGo.Logic.Survey mSurvey;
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
        private ObjectString<int>[] mScaleItems;
        protected System.Windows.Forms.Timer timerAutoBackup = new System.Windows.Forms.Timer();
        protected ISurveyClipboardHolder mSurveyClipBoardHolder;
        protected System.Windows.Forms.Timer timerInvalidQuestion = new System.Windows.Forms.Timer();
        protected System.Windows.Forms.Timer timerInvalidChapter = new System.Windows.Forms.Timer();
        private Dictionary<int, string> mInvariantBucketMessage = new Dictionary<int, string>();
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
                this.a = ((System.EventHandler)System.Delegate.Combine(this.a, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.a = ((System.EventHandler)System.Delegate.Remove(this.a, value));
            }
        }
        public event ChapterEventHandler InvalidChapter {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.b = ((ChapterEventHandler)System.Delegate.Combine(this.b, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.b = ((ChapterEventHandler)System.Delegate.Remove(this.b, value));
            }
        }
        public event QuestionEventHandler InvalidQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.c = ((QuestionEventHandler)System.Delegate.Combine(this.c, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.c = ((QuestionEventHandler)System.Delegate.Remove(this.c, value));
            }
        }
        public event ErrorMsgEventHandler InvalidQuestions {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.d = ((ErrorMsgEventHandler)System.Delegate.Combine(this.d, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.d = ((ErrorMsgEventHandler)System.Delegate.Remove(this.d, value));
            }
        }
        public event System.EventHandler ULFlavorChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.f = ((System.EventHandler)System.Delegate.Combine(this.f, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.f = ((System.EventHandler)System.Delegate.Remove(this.f, value));
            }
        }
        public event SurveyErrorEventHandler InvalidSurvey {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.g = ((SurveyErrorEventHandler)System.Delegate.Combine(this.g, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.g = ((SurveyErrorEventHandler)System.Delegate.Remove(this.g, value));
            }
        }
        public event ChapterEventHandler ChapterAdded {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.h = ((ChapterEventHandler)System.Delegate.Combine(this.h, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.h = ((ChapterEventHandler)System.Delegate.Remove(this.h, value));
            }
        }
        public event ChapterEventHandler ChapterRemoved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.i = ((ChapterEventHandler)System.Delegate.Combine(this.i, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.i = ((ChapterEventHandler)System.Delegate.Remove(this.i, value));
            }
        }
        public event ChapterEventHandler ChapterMoved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.j = ((ChapterEventHandler)System.Delegate.Combine(this.j, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.j = ((ChapterEventHandler)System.Delegate.Remove(this.j, value));
            }
        }
        public event ChapterEventHandler ChapterDataChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.k = ((ChapterEventHandler)System.Delegate.Combine(this.k, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.k = ((ChapterEventHandler)System.Delegate.Remove(this.k, value));
            }
        }
        public event QuestionEventHandler QuestionMoved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.l = ((QuestionEventHandler)System.Delegate.Combine(this.l, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.l = ((QuestionEventHandler)System.Delegate.Remove(this.l, value));
            }
        }
        public event QuestionEventHandler QuestionAdded {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.m = ((QuestionEventHandler)System.Delegate.Combine(this.m, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.m = ((QuestionEventHandler)System.Delegate.Remove(this.m, value));
            }
        }
        public event QuestionEventHandler QuestionRemoved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.n = ((QuestionEventHandler)System.Delegate.Combine(this.n, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.n = ((QuestionEventHandler)System.Delegate.Remove(this.n, value));
            }
        }
        public event QuestionEventHandler QuestionDataChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.o = ((QuestionEventHandler)System.Delegate.Combine(this.o, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.o = ((QuestionEventHandler)System.Delegate.Remove(this.o, value));
            }
        }
        public event QuestionEventHandler QuestionTypeChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.q = ((QuestionEventHandler)System.Delegate.Combine(this.q, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.q = ((QuestionEventHandler)System.Delegate.Remove(this.q, value));
            }
        }
        public event QuestionEventHandler QuestionStructChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.r = ((QuestionEventHandler)System.Delegate.Combine(this.r, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.r = ((QuestionEventHandler)System.Delegate.Remove(this.r, value));
            }
        }
        public event QuestionEventHandler QuestionExclutionChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.s = ((QuestionEventHandler)System.Delegate.Combine(this.s, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.s = ((QuestionEventHandler)System.Delegate.Remove(this.s, value));
            }
        }
        public event System.EventHandler SurveyLoaded {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.t = ((System.EventHandler)System.Delegate.Combine(this.t, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.t = ((System.EventHandler)System.Delegate.Remove(this.t, value));
            }
        }
        public event System.EventHandler ScalesChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.u = ((System.EventHandler)System.Delegate.Combine(this.u, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.u = ((System.EventHandler)System.Delegate.Remove(this.u, value));
            }
        }
        public event System.EventHandler SurveyRenamed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.v = ((System.EventHandler)System.Delegate.Combine(this.v, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.v = ((System.EventHandler)System.Delegate.Remove(this.v, value));
            }
        }
        public event System.EventHandler SurveyChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.w = ((System.EventHandler)System.Delegate.Combine(this.w, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.w = ((System.EventHandler)System.Delegate.Remove(this.w, value));
            }
        }
        public event System.EventHandler SurveySaved {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.z = ((System.EventHandler)System.Delegate.Combine(this.z, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.z = ((System.EventHandler)System.Delegate.Remove(this.z, value));
            }
        }
        public event CancelEventHandler SavingSurvey {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.aa = ((CancelEventHandler)System.Delegate.Combine(this.aa, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.aa = ((CancelEventHandler)System.Delegate.Remove(this.aa, value));
            }
        }
        public event AutoBackupEventHandler AutoBackup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ab = ((AutoBackupEventHandler)System.Delegate.Combine(this.ab, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ab = ((AutoBackupEventHandler)System.Delegate.Remove(this.ab, value));
            }
        }
        public event System.EventHandler ActiveChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ac = ((System.EventHandler)System.Delegate.Combine(this.ac, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ac = ((System.EventHandler)System.Delegate.Remove(this.ac, value));
            }
        }
        public event System.EventHandler ActiveOnChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ad = ((System.EventHandler)System.Delegate.Combine(this.ad, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ad = ((System.EventHandler)System.Delegate.Remove(this.ad, value));
            }
        }
        public event System.EventHandler SealedChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ae = ((System.EventHandler)System.Delegate.Combine(this.ae, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ae = ((System.EventHandler)System.Delegate.Remove(this.ae, value));
            }
        }
        public event System.EventHandler StructureChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.af = ((System.EventHandler)System.Delegate.Combine(this.af, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.af = ((System.EventHandler)System.Delegate.Remove(this.af, value));
            }
        }
        public event System.EventHandler ResultsChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ag = ((System.EventHandler)System.Delegate.Combine(this.ag, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ag = ((System.EventHandler)System.Delegate.Remove(this.ag, value));
            }
        }
        public event System.EventHandler UserLogicChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ah = ((System.EventHandler)System.Delegate.Combine(this.ah, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ah = ((System.EventHandler)System.Delegate.Remove(this.ah, value));
            }
        }
        public event System.EventHandler DoSaveSurvey {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ai = ((System.EventHandler)System.Delegate.Combine(this.ai, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ai = ((System.EventHandler)System.Delegate.Remove(this.ai, value));
            }
        }
        public event System.EventHandler BeforeSurveyLanguageChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.aj = ((System.EventHandler)System.Delegate.Combine(this.aj, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.aj = ((System.EventHandler)System.Delegate.Remove(this.aj, value));
            }
        }
        public event System.EventHandler SurveyLanguageChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.ak = ((System.EventHandler)System.Delegate.Combine(this.ak, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.ak = ((System.EventHandler)System.Delegate.Remove(this.ak, value));
            }
        }
        public event System.EventHandler SurveyUpdateLanguages {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.al = ((System.EventHandler)System.Delegate.Combine(this.al, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.al = ((System.EventHandler)System.Delegate.Remove(this.al, value));
            }
        }
        public event System.EventHandler SurveyStructureChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.am = ((System.EventHandler)System.Delegate.Combine(this.am, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.am = ((System.EventHandler)System.Delegate.Remove(this.am, value));
            }
        }
        public event QuestionEventHandler StartEmulatorFromQuestion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.an = ((QuestionEventHandler)System.Delegate.Combine(this.an, value));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.an = ((QuestionEventHandler)System.Delegate.Remove(this.an, value));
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
            if (this.u != null)
                this.u(this, System.EventArgs.Empty);
        }
        protected void OnSurveyStructureChanged() {
            if (am != null)
                am(this, System.EventArgs.Empty);
        }
        /// <summary>
        /// The attached data is refreshed before any handler runs, so handlers read data for the
        /// new selection. A current question takes precedence over a current chapter. With neither,
        /// nothing is refreshed. The refresh runs even while events are suppressed.
        /// </summary>
        protected void OnSelectedItemChanged() {
            if (CurrQuestion != null) {
                UpdateQuesAttachedData();
            } else if (CurrChapter != null) {
                UpdateChapterAttachedData();
            }
            // Exceptions thrown by handlers are caught and discarded here, unlike the other
            // notifiers, so a handler failure never propagates to the code that changed the
            // selection.
            if (mSendEvents && this.a != null) {
                try {
                    this.a(this, System.EventArgs.Empty);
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
            if (mSendEvents && inInvalidChapter != null && this.b != null) {
                this.b(inInvalidChapter);
            }
        }
        /// <summary>
        /// A null question is passed through to handlers as is.
        /// </summary>
        protected void OnInvalidQuestion(Question inInvalidQuestion) {
            if (mSendEvents && this.c != null) {
                this.c(inInvalidQuestion);
            }
        }
        protected void OnInvalidQuestions(string inInvalidMsg) {
            if (mSendEvents && this.d != null) {
                this.d(inInvalidMsg);
            }
        }
        protected void OnInvalidSurvey(eSurveyErrorSource inErrorSource, string[] inErrors) {
            if (mSendEvents && this.g != null) {
                this.g(inErrorSource, inErrors);
            }
        }
        protected void OnChapterAdded(Chapter inChapter) {
            if (mSendEvents && this.h != null) {
                this.h(inChapter);
            }
            OnStructureChanged();
        }
        protected void OnChapterRemoved(Chapter inChapter) {
            if (mSendEvents && this.i != null) {
                this.i(inChapter);
            }
            OnStructureChanged();
        }
        protected void OnChapterDataChanged(Chapter inChangedChapter) {
            if (mSendEvents && this.k != null) {
                this.k(inChangedChapter);
            }
            OnSurveyChanged();
        }
        protected void OnQuestionMoved(Question inMovedQuestion) {
            if (mSendEvents && this.l != null) {
                this.l(inMovedQuestion);
            }
            OnSurveyChanged();
        }
        protected void OnQuestionAdded(Question inAddedQuestion) {
            if (mSendEvents && this.m != null) {
                this.m(inAddedQuestion);
            }
            OnStructureChanged();
        }
        /// <summary>
        /// A removed question can be the current one, so the selection notification follows the
        /// structure change. Handlers therefore see the survey already marked dirty.
        /// </summary>
        protected void OnQuestionRemoved(Question inRemovedQuestion) {
            if (mSendEvents && this.n != null) {
                this.n(inRemovedQuestion);
            }
            OnStructureChanged();
            OnSelectedItemChanged();
        }
        protected void OnQuestionDataChanged(Question inChangedQuestion) {
            if (mSendEvents && this.o != null) {
                this.o(inChangedQuestion);
            }
            OnSurveyChanged();
        }
        protected void OnQuestionTypeChanged(Question inChangedQuestion) {
            if (mSendEvents && this.q != null) {
                this.q(inChangedQuestion);
            }
            OnStructureChanged();
        }
        protected void OnQuestionStructChanged(Question inChangedQuestion) {
            if (mSendEvents && this.r != null) {
                this.r(inChangedQuestion);
            }
            OnStructureChanged();
        }
        protected void OnQuestionExclutionChanged(Question inChangedQuestion) {
            if (mSendEvents && this.s != null) {
                this.s(inChangedQuestion);
            }
            OnStructureChanged();
        }
        /// <summary>
        /// Options are applied before handlers run, and even when events are suppressed, so the
        /// backup interval and the question defaults match the current options for every loaded
        /// survey.
        /// </summary>
        protected void OnSurveyLoaded() {
            InitOptions();
            if (mSendEvents && this.t != null) {
                this.t(this, System.EventArgs.Empty);
            }
        }
        protected void OnSurveyRenamed() {
            if (mSendEvents && this.v != null) {
                this.v(this, System.EventArgs.Empty);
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
            if (mSendEvents && this.w != null) {
                this.w(this, System.EventArgs.Empty);
            }
            this.timerAutoBackup.Enabled = true;
        }
        protected void OnBeforeSurveyLanguageChanged() {
            if (mSendEvents && this.aj != null) {
                this.aj(this, System.EventArgs.Empty);
            }
        }
        protected void OnSurveyLanguageChanged() {
            if (mSendEvents && this.ak != null) {
                this.ak(this, System.EventArgs.Empty);
            }
        }
        protected void OnSurveyUpdateLanguages() {
            if (mSendEvents && this.al != null) {
                this.al(this, System.EventArgs.Empty);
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
            if (mSendEvents && this.z != null) {
                this.z(this, System.EventArgs.Empty);
            }
            RemoveBackup();
        }
        /// <summary>
        /// Handlers may set Cancel on e to stop the save. When events are suppressed, e is returned
        /// exactly as the caller passed it.
        /// </summary>
        protected void OnSavingSurvey(CancelEventArgs e) {
            if (mSendEvents && this.aa != null) {
                this.aa(this, e);
            }
        }
        protected void OnAutoBackup(bool inSucceeded) {
            if (mSendEvents && this.ab != null) {
                this.ab(inSucceeded);
            }
        }
        protected void OnActiveChanged() {
            if (mSendEvents && this.ac != null) {
                this.ac(this, EventArgs.Empty);
            }
        }

        protected void OnActiveOnChanged() {
            if (mSendEvents && this.ad != null) {
                this.ad(this, EventArgs.Empty);
            }
        }
        protected void OnSealedChanged() {
            if (mSendEvents && this.ae != null) {
                this.ae(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The structure flag is set before OnSurveyChanged runs, so a structural edit always
        /// leaves both dirty flags set. Content-only edits call OnSurveyChanged directly and leave
        /// StructureIsDirty unchanged.
        /// </summary>
        protected void OnStructureChanged() {
            mStructureChanged = true;
            if (mSendEvents && this.af != null) {
                this.af(this, EventArgs.Empty);
            }
            OnSurveyChanged();
        }
        protected void OnResultsChanged() {
            if (mSendEvents && this.ag != null) {
                this.ag(this, EventArgs.Empty);
            }
        }
        #endregion
        #region Methods
        public SurveyEngine() : this(null) {
        }
        /// <summary>
        /// The clipboard paste handler is attached only when a holder is given. The parameterless
        /// constructor passes null, so that engine never reacts to pastes.
        /// </summary>
        public SurveyEngine(ISurveyClipboardHolder inSurveyClipboardHolder) {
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
            this.timerAutoBackup.Tick += timerAutoBackup_Tick;
            // The logic creator is created before Updated is subscribed, so mLogicCreator_Updated
            // does not see anything raised during Create.
            mLogicCreator.Create();
            mLogicCreator.Updated += mLogicCreator_Updated;
        }

        public void InitOptions() {
            this.mDefAlignQuesToRight = OptionsMgr.DefAlignQuesRight;
            // The option is taken as minutes and turned into milliseconds, so 5 gives 300000. A
            // Windows Forms timer rejects an interval of 0 or less, and values above 35791 minutes
            // overflow int. Until this runs, the timer keeps its default interval.
            this.timerAutoBackup.Interval = 60000 * (int)OptionsMgr.AutoBackupInterval;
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
            foreach (SurveyScale loSS in mSurvey.SurveyScales) {
                loScaleList.Add(new ObjectString<int>(loSS.ScaleID, loSS.Name));
            }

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
                return mStructureChanged;
            }
        }
        public bool ContentIsDirty {
            get {
                return mContentChanged;
            }
        }
        /// <summary>
        /// Both the getter and the setter go straight to Survey, which must already be loaded.
        /// </summary>
        public SurveyToGo.Logic.eSurveyMode SurveyMode {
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
            get {
                return mCurrQuestionIdx;
            }
        }
        protected void SetCurrQuestion(Question inQuetion) {
            SetCurrQuestion(inQuetion, true);
        }
        /// <summary>
        /// The question's own mIdx becomes the current index, and null maps to -1. The inRaiseEvent
        /// flag is passed through unchanged.
        /// </summary>
        protected void SetCurrQuestion(Question inQuetion, bool inRaiseEvent) {
            SetCurrQuestionIdx(inQuetion == null ? -1 : inQuetion.mIdx, inRaiseEvent);
        }
        protected void SetCurrQuestionIdx(int inNewIdx) {
            SetCurrQuestionIdx(inNewIdx, true);
        }
        #endregion
    }
}
