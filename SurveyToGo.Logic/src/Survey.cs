/*
 * Holds one survey: its summary row, its option bits, its nested collections and its translated
 * texts. The summary row is 45 columns that GetColumnData and SetColumnData map to fields by
 * position, so copying, XML and index rows all go through column names. Nested collections load
 * lazily: LoadNestedCollections keeps a data set, each collection property loads its part on first
 * read, and LoadAll drains the rest before the ID or the deleted state changes. The translation
 * methods key SurveyText entries by language, item, parent, item type and sub type, with -1 as the
 * default language.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace SurveyToGo.Logic
{
    /// <summary>
    /// One survey: its summary row (table "Surveys"), option bit flags, user logic and the nested
    /// collections (chapters, questions, scales, scores, texts ...). Nested collections load
    /// lazily from the data set handed to LoadNestedCollections, the same way Chapter and Question
    /// delay-load their children; a survey made with new Survey() starts with empty collections.
    /// </summary>
    public class Survey : SurveyObject
    {
        #region Columns
        /// <summary>
        /// Column types by position; sNames and the cases of GetColumnData/SetColumnData follow
        /// the same order. The names shared with SurveyInfoRow are the same column names.
        /// </summary>
        private static Type[] sTypes = {
            typeof(Guid), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(string),
            typeof(DateTime), typeof(DateTime), typeof(DateTime), typeof(bool), typeof(bool), typeof(int),
            typeof(bool), typeof(int), typeof(bool), typeof(string), typeof(bool), typeof(bool),
            typeof(int), typeof(int), typeof(string), typeof(int), typeof(int), typeof(int),
            typeof(string), typeof(uint), typeof(int), typeof(string), typeof(string), typeof(int),
            typeof(byte), typeof(int), typeof(uint), typeof(int), typeof(int), typeof(int),
            typeof(byte), typeof(int), typeof(int), typeof(int), typeof(int), typeof(string),
            typeof(string), typeof(byte[]), typeof(byte[]) };

        /// <summary>
        /// This array must keep the same length as sTypes, 45 entries, because GetNumOfCols counts
        /// sTypes while GetColumnName indexes this array; a name added to one array and not the
        /// other breaks lookup by index.
        /// </summary>
        private static string[] sNames = {
            "SurveyID", "OrgId", "SurveyName", "Description", "Sealed", "Creator",
            "TimeCreated", "TimeModified", "TimeSealed", "Randomed", "HalfRandomed", "NextQuestionID",
            "ReadOnly", "Deleted", "RestrictSPSS", "ExtraText1", "ExtraBool1", "ExtraBool2",
            "ExtraInt1", "ExtraInt2", "STGVersion", "NumOfQuestionsInPage", "Version", "NextChapterID",
            "DefaultChapterDesc", "Flags", "NextAnswerID", "ClientData", "Comment", "ExternalSystem",
            "Mode", "LocationStoreID", "SurveyFlags2", "StartWithLangID", "ReportFlags", "SurveyFlags3",
            "ClientTypes", "NumOfQuestionsPC", "NumOfQuestionsPDA", "DefTextPanelHeight", "DefAnswerPanelHeight", "ULClassName",
            "ULSource", "ULAssembly", "ULAssemblyData" };
        #endregion

        #region Fields
        /// <summary>
        /// This is process-wide: once SetClientLoad sets it, nothing here clears it, so it holds
        /// for every survey loaded afterwards.
        /// </summary>
        private static bool sClientLoad;

        protected Guid mID = Guid.Empty;
        /// <summary>
        /// The organization ID is kept as a string, so the empty Guid is stored in its text form.
        /// </summary>
        public string mOrganizationID = Guid.Empty.ToString();
        public string mName = "New Survey";
        public string mDescription = "[no description]";
        protected bool mSealed;
        public string mCreatorName = string.Empty;
        /// <summary>
        /// The creation, modification and sealing times all start as the construction time; loading
        /// a row replaces each one that the row holds as a DateTime.
        /// </summary>
        protected DateTime mTimeCreated = DateTime.Now;
        protected DateTime mTimeModified = DateTime.Now;
        protected DateTime mTimeSealed = DateTime.Now;
        protected bool mRandomed = true;
        protected bool mHalfRandomed;
        /// <summary>
        /// -1 means no counter is stored yet, so GetNextQuesID derives the first value from the
        /// existing questions.
        /// </summary>
        protected int mNextQuestionID = -1;
        protected bool mReadOnly;
        /// <summary>
        /// This is an int rather than a bool because column 13 is stored as int; the Deleted
        /// property reads any nonzero value as true.
        /// </summary>
        internal int mDeleted;
        protected bool mRestrictSPSS;
        protected string mExtraText1 = string.Empty;
        protected bool mExtraBool1;
        protected bool mExtraBool2;
        protected int mExtraInt1 = -1;
        protected int mExtraInt2;
        protected string mSTGVersion = "[not defined yet]";
        protected int mNumOfQuestionsInPage = -1;
        protected int mVersion = -1;
        protected int mNextChapterID = -1;
        protected string mDefaultChapterDesc = string.Empty;
        /// <summary>
        /// These are the bit sets behind the eSurveyFlags properties (mFlags, column 25) and the
        /// eSurveyFlags2 properties (mSurveyFlags2, column 32).
        /// </summary>
        protected uint mFlags;
        protected int mNextAnswerID = -1;
        protected string mClientData = string.Empty;
        protected string mComment = string.Empty;
        protected int mExternalSystem = -1;
        /// <summary>
        /// Stored as a byte in column 30, as mClientTypes is in column 36.
        /// </summary>
        protected eSurveyMode mSurveyMode = eSurveyMode.Draft;
        protected int mLocationStoreID = -1;
        // Same default as a new SurveyInfoRow: only LiveQuotas (bit 16) set.
        protected uint mSurveyFlags2 = 65536u;
        /// <summary>
        /// -1 starts the survey in the default language; RemoveLanguage resets this field to -1
        /// when its language is removed.
        /// </summary>
        protected int mStartWithLangID = -1;
        protected int mReportFlags;
        protected int mSurveyFlags3;
        protected eClientTypes mClientTypes = eClientTypes.AllWindows;
        protected int mNumOfQuestionsPC = -1;
        protected int mNumOfQuestionsPDA = -1;
        // The default panel heights hold a custom height (0 or more, with the custom flag set in
        // mFlags) or an ePanelHeight mode as a negative number, like Chapter.TextPanelHeight.
        protected int mDefTextPanelHeight = (int)ePanelHeight.Auto;
        protected int mDefAnswerPanelHeight = (int)ePanelHeight.Auto;
        protected string mULClassName = string.Empty;
        protected string mULSource = string.Empty;
        protected byte[] mULAssembly;
        protected byte[] mULAssemblyData;

        /// <summary>
        /// These fields are runtime state, not columns. The current language (-1 for the default),
        /// design mode and the scale and score counters do not survive a save and load; Clone
        /// copies the first two by hand.
        /// </summary>
        private int mCurrentLanguageID = -1;
        private bool mDesignMode;
        private int mNextScaleID = -1;
        private int mNextScoreID = -1;

        /// <summary>
        /// Holds the data set for the pending lazy loads, and the two flags are passed unchanged to
        /// every collection that loads from it. LoadAll sets it back to null.
        /// </summary>
        private DataSet mDataSet;
        private bool mFullLoad;
        private bool mIgnoreInactives;

        /// <summary>
        /// Null means a collection is not created yet: the matching property then loads it from
        /// mDataSet, or creates it empty when there is no data set.
        /// </summary>
        private Chapter mRootChapter;
        private Questions mQuestions;
        private Attachments mAttachments;
        private BucketNames mBucketNames;
        private Scores mScores;
        private ReportGroups mReportGroups;
        private ChildSurveys mChildSurveys;
        private SurveyScales mSurveyScales;
        private SurveyLanguages mSurveyLanguages;
        private SurveyTexts mSurveyTexts;
        #endregion

        /// <summary>
        /// Every field keeps its initializer, so a new survey is a draft named "New Survey" with no
        /// collections created.
        /// </summary>
        public Survey()
        {
        }

        #region Static
        /// <summary>
        /// True on the field client once SetClientLoad was called; answers and topics then keep
        /// their loaded names and codes when their index changes.
        /// </summary>
        public static bool ClientLoad
        {
            get { return sClientLoad; }
        }

        public static void SetClientLoad()
        {
            sClientLoad = true;
        }

        /// <summary>
        /// A survey holding the summary values of an index row and empty collections.
        /// </summary>
        public static Survey NewFromInfoRow(SurveyInfoRow inRow)
        {
            // Columns are matched by name: i indexes the row's column list and lIdx the survey's,
            // and names that the survey lacks are skipped.
            Survey lSurvey = new Survey();
            string[] lNames = SurveyInfoRow.GetObjectColumnNames();
            for (int i = 0; i < lNames.Length; i++)
            {
                int lIdx = lSurvey.GetColumnIndex(lNames[i]);
                if (lIdx != -1)
                {
                    lSurvey.SetColumnData(lIdx, inRow.GetColumnData(i));
                }
            }
            return lSurvey;
        }
        #endregion

        #region Summary properties
        /// <summary>
        /// Changing the ID loads whatever is still pending (rows are selected by the old ID) and
        /// stamps the new ID on every nested object.
        /// </summary>
        public Guid ID
        {
            get { return mID; }
            set
            {
                // Setting the same ID again does nothing, not even the load.
                if (mID != value)
                {
                    LoadAll();
                    mID = value;
                    // Only collections that already exist are stamped. When no data set was
                    // pending, a collection not yet created is made empty later and has nothing to
                    // stamp.
                    if (mRootChapter != null) mRootChapter.SurveyID = value;
                    if (mQuestions != null) foreach (Question lQues in mQuestions) lQues.SurveyID = value;
                    if (mSurveyScales != null) foreach (SurveyScale lScale in mSurveyScales) lScale.SurveyID = value;
                    if (mScores != null) foreach (Score lScore in mScores) lScore.SurveyID = value;
                    if (mAttachments != null) foreach (Attachment lAtc in mAttachments) lAtc.SurveyID = value;
                    if (mBucketNames != null) foreach (BucketName lBucket in mBucketNames) lBucket.SurveyID = value;
                    if (mReportGroups != null) foreach (ReportGroup lGroup in mReportGroups) lGroup.SurveyID = value;
                    if (mChildSurveys != null) foreach (ChildSurvey lChild in mChildSurveys) lChild.SurveyID = value;
                    if (mSurveyLanguages != null) foreach (SurveyLanguage lLang in mSurveyLanguages) lLang.SurveyID = value;
                    if (mSurveyTexts != null) foreach (SurveyText lText in mSurveyTexts) lText.SurveyID = value;
                }
            }
        }

        /// <summary>
        /// Stored as 0 or 1. Chapters, questions, answers, topics and scales are selected by the
        /// deleted state, so a change is stamped on all of them (after loading what is pending).
        /// </summary>
        public bool Deleted
        {
            get { return Convert.ToBoolean(mDeleted); }
            set
            {
                // Comparing through the property means 2 and 1 count as the same state, so setting
                // true on a stored 2 restamps nothing.
                if (Deleted != value)
                {
                    LoadAll();
                    mDeleted = value ? 1 : 0;
                    if (mRootChapter != null)
                    {
                        foreach (Chapter lChapter in mRootChapter.GetAllSubChapters()) lChapter.Deleted = value;
                    }
                    if (mQuestions != null)
                    {
                        foreach (Question lQues in mQuestions)
                        {
                            // The answer and topic lists are fetched before the question's own
                            // flag changes, and each member then gets the same value as the
                            // question.
                            Answers lAnswers = lQues.GetRealAnswers();
                            Topics lTopics = lQues.GetRealTopics();
                            lQues.Deleted = value;
                            foreach (Answer lAns in lAnswers) lAns.Deleted = value;
                            foreach (Topic lTopic in lTopics) lTopic.Deleted = value;
                        }
                    }
                    if (mSurveyScales != null)
                    {
                        foreach (SurveyScale lScale in mSurveyScales)
                        {
                            // Scale answers are also taken before the scale's flag changes.
                            Answers lAnswers = lScale.Answers;
                            lScale.Deleted = value;
                            foreach (Answer lAns in lAnswers) lAns.Deleted = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Still stored in column 4 and carried with the row, although marked obsolete.
        /// </summary>
        [Obsolete]
        public bool Sealed { get { return mSealed; } set { mSealed = value; } }
        /// <summary>
        /// These properties are plain field wrappers, and each field is saved through its column in
        /// GetColumnData.
        /// </summary>
        public DateTime TimeCreated { get { return mTimeCreated; } set { mTimeCreated = value; } }
        public DateTime TimeModified { get { return mTimeModified; } set { mTimeModified = value; } }
        public DateTime TimeSealed { get { return mTimeSealed; } set { mTimeSealed = value; } }
        public bool Randomed { get { return mRandomed; } set { mRandomed = value; } }
        public bool HalfRandomed { get { return mHalfRandomed; } set { mHalfRandomed = value; } }
        /// <summary>
        /// The three counters are read-only here. Only the GetNext methods and column loads change
        /// the question and chapter counters, and NextAnswerID is changed only by SetColumnData.
        /// </summary>
        public int NextQuestionID { get { return mNextQuestionID; } }
        public int NextChapterID { get { return mNextChapterID; } }
        public int NextAnswerID { get { return mNextAnswerID; } }
        public bool ReadOnly { get { return mReadOnly; } set { mReadOnly = value; } }
        public bool RestrictSPSS { get { return mRestrictSPSS; } set { mRestrictSPSS = value; } }
        public string ExtraText1 { get { return mExtraText1; } set { mExtraText1 = value; } }
        public bool ExtraBool1 { get { return mExtraBool1; } set { mExtraBool1 = value; } }
        public bool ExtraBool2 { get { return mExtraBool2; } set { mExtraBool2 = value; } }
        public int ExtraInt1 { get { return mExtraInt1; } set { mExtraInt1 = value; } }
        public int ExtraInt2 { get { return mExtraInt2; } set { mExtraInt2 = value; } }
        public string STGVersion { get { return mSTGVersion; } set { mSTGVersion = value; } }
        public int NumOfQuestionsInPage { get { return mNumOfQuestionsInPage; } set { mNumOfQuestionsInPage = value; } }
        public int NumOfQuestionsPC { get { return mNumOfQuestionsPC; } set { mNumOfQuestionsPC = value; } }
        public int NumOfQuestionsPDA { get { return mNumOfQuestionsPDA; } set { mNumOfQuestionsPDA = value; } }
        public int Version { get { return mVersion; } set { mVersion = value; } }
        public string DefaultChapterDesc { get { return mDefaultChapterDesc; } set { mDefaultChapterDesc = value; } }
        /// <summary>
        /// Flags and SurveyFlags2 expose whole bit sets, so setting one of them replaces every flag
        /// property of its group at once.
        /// </summary>
        public uint Flags { get { return mFlags; } set { mFlags = value; } }
        public uint SurveyFlags2 { get { return mSurveyFlags2; } set { mSurveyFlags2 = value; } }
        public string ClientData { get { return mClientData; } set { mClientData = value; } }
        public string Comment { get { return mComment; } set { mComment = value; } }
        public int ExternalSystem { get { return mExternalSystem; } set { mExternalSystem = value; } }
        public eSurveyMode SurveyMode { get { return mSurveyMode; } set { mSurveyMode = value; } }
        public int LocationStoreID { get { return mLocationStoreID; } set { mLocationStoreID = value; } }
        public int StartWithLangID { get { return mStartWithLangID; } set { mStartWithLangID = value; } }
        public eClientTypes ClientTypes { get { return mClientTypes; } set { mClientTypes = value; } }

        /// <summary>
        /// Deployed means running in test or in production (the designer labels both "[Deployed]").
        /// </summary>
        public bool Deployed
        {
            get { return mSurveyMode == eSurveyMode.Test || mSurveyMode == eSurveyMode.Production; }
        }

        /// <summary>
        /// Set by the designer; chapters do not cache computed lookups while it is on.
        /// </summary>
        public bool DesignMode { get { return mDesignMode; } set { mDesignMode = value; } }
        #endregion

        #region User logic
        /// <summary>
        /// The user-logic source, class name and compiled assembly bytes travel as columns 41 to
        /// 44, like any other summary value.
        /// </summary>
        public byte[] ULAssembly { get { return mULAssembly; } set { mULAssembly = value; } }
        public byte[] ULAssemblyData { get { return mULAssemblyData; } set { mULAssemblyData = value; } }
        public string ULSource { get { return mULSource; } set { mULSource = value; } }
        public string ULClassName { get { return mULClassName; } set { mULClassName = value; } }

        /// <summary>
        /// Returns the same field as the ULClassName getter.
        /// </summary>
        public string GetULClassName()
        {
            return mULClassName;
        }
        #endregion

        #region Flags (eSurveyFlags in Flags, eSurveyFlags2 in SurveyFlags2)
        /// <summary>
        /// Each flag property reads or updates one bit of the matching field through these helpers;
        /// a changed bit is saved with its column, 25 or 32.
        /// </summary>
        private bool GetFlag(eSurveyFlags inFlag) { return Utils.IsFlagSet(mFlags, (uint)inFlag); }
        private void SetFlag(eSurveyFlags inFlag, bool inValue) { Utils.UpdateFlags(ref mFlags, (uint)inFlag, inValue); }
        private bool GetFlag2(eSurveyFlags2 inFlag) { return Utils.IsFlagSet(mSurveyFlags2, (uint)inFlag); }
        private void SetFlag2(eSurveyFlags2 inFlag, bool inValue) { Utils.UpdateFlags(ref mSurveyFlags2, (uint)inFlag, inValue); }

        public bool ShowHeaderPanel { get { return GetFlag(eSurveyFlags.ShowHeaderPanel); } set { SetFlag(eSurveyFlags.ShowHeaderPanel, value); } }
        public bool HideBack { get { return GetFlag(eSurveyFlags.HideBack); } set { SetFlag(eSurveyFlags.HideBack, value); } }
        public bool AcceptMultimedia { get { return GetFlag(eSurveyFlags.AcceptMultimedia); } set { SetFlag(eSurveyFlags.AcceptMultimedia, value); } }
        public bool DontAllowEarlyCompletion { get { return GetFlag(eSurveyFlags.DontAllowEarlyCompletion); } set { SetFlag(eSurveyFlags.DontAllowEarlyCompletion, value); } }
        public bool Review { get { return GetFlag(eSurveyFlags.Review); } set { SetFlag(eSurveyFlags.Review, value); } }
        public bool AddShortcut { get { return GetFlag(eSurveyFlags.AddShortcut); } set { SetFlag(eSurveyFlags.AddShortcut, value); } }
        public bool HideEnd { get { return GetFlag(eSurveyFlags.HideEnd); } set { SetFlag(eSurveyFlags.HideEnd, value); } }
        public bool ChpaterJumpsAreWild { get { return GetFlag(eSurveyFlags.ChpaterJumpsAreWild); } set { SetFlag(eSurveyFlags.ChpaterJumpsAreWild, value); } }
        public bool UseDescriptionInTitle { get { return GetFlag(eSurveyFlags.UseDescriptionInTitle); } set { SetFlag(eSurveyFlags.UseDescriptionInTitle, value); } }
        public bool ShowChapterLocation { get { return GetFlag(eSurveyFlags.ShowChapterLocation); } set { SetFlag(eSurveyFlags.ShowChapterLocation, value); } }
        public bool RunInLoop { get { return GetFlag(eSurveyFlags.RunInLoop); } set { SetFlag(eSurveyFlags.RunInLoop, value); } }
        public bool NotVisibleInList { get { return GetFlag(eSurveyFlags.NotVisibleInList); } set { SetFlag(eSurveyFlags.NotVisibleInList, value); } }
        public bool ShowQuestionIndices { get { return GetFlag(eSurveyFlags.ShowQuestionIndices); } set { SetFlag(eSurveyFlags.ShowQuestionIndices, value); } }
        public bool UseShortIDAsIdx { get { return GetFlag(eSurveyFlags.UseShortIDAsIdx); } set { SetFlag(eSurveyFlags.UseShortIDAsIdx, value); } }
        public bool DontAllowEdit { get { return GetFlag(eSurveyFlags.DontAllowEdit); } set { SetFlag(eSurveyFlags.DontAllowEdit, value); } }
        public bool ShowSerialIndicator { get { return GetFlag(eSurveyFlags.ShowSerialIndicator); } set { SetFlag(eSurveyFlags.ShowSerialIndicator, value); } }
        public bool NoAutomaticReportIndexGen { get { return GetFlag(eSurveyFlags.NoAutomaticReportIndexGen); } set { SetFlag(eSurveyFlags.NoAutomaticReportIndexGen, value); } }
        public bool PromptOnCancel { get { return GetFlag(eSurveyFlags.PromptOnCancel); } set { SetFlag(eSurveyFlags.PromptOnCancel, value); } }
        public bool PromptOnFilter { get { return GetFlag(eSurveyFlags.PromptOnFilter); } set { SetFlag(eSurveyFlags.PromptOnFilter, value); } }
        public bool PromptOnSubmit { get { return GetFlag(eSurveyFlags.PromptOnSubmit); } set { SetFlag(eSurveyFlags.PromptOnSubmit, value); } }
        public bool DoNotAllowSurveyorSave { get { return GetFlag(eSurveyFlags.DoNotAllowSurveyorSave); } set { SetFlag(eSurveyFlags.DoNotAllowSurveyorSave, value); } }
        public bool DoNotClearInvisible { get { return GetFlag(eSurveyFlags.DoNotClearInvisible); } set { SetFlag(eSurveyFlags.DoNotClearInvisible, value); } }
        public bool HideYellowNote { get { return GetFlag(eSurveyFlags.HideYellowNote); } set { SetFlag(eSurveyFlags.HideYellowNote, value); } }
        public bool HideSaveButton { get { return GetFlag(eSurveyFlags.HideSaveButton); } set { SetFlag(eSurveyFlags.HideSaveButton, value); } }
        /// <summary>
        /// The property name says DoNotAllow while the bit is eSurveyFlags.DontAllowCancel; both
        /// names refer to the same bit.
        /// </summary>
        public bool DoNotAllowCancel { get { return GetFlag(eSurveyFlags.DontAllowCancel); } set { SetFlag(eSurveyFlags.DontAllowCancel, value); } }
        public bool HideFast { get { return GetFlag(eSurveyFlags.HideFast); } set { SetFlag(eSurveyFlags.HideFast, value); } }
        /// <summary>
        /// These two bits are the custom-height switches that the panel-height mode properties
        /// below read and set.
        /// </summary>
        public bool INTERNALDefaultUseCustomQPanelHeight { get { return GetFlag(eSurveyFlags.DefaultUseCustomQPanelHeight); } set { SetFlag(eSurveyFlags.DefaultUseCustomQPanelHeight, value); } }
        public bool INTERNALDefaultUseCustomAPanelHeight { get { return GetFlag(eSurveyFlags.DefaultUseCustomAPanelHeight); } set { SetFlag(eSurveyFlags.DefaultUseCustomAPanelHeight, value); } }

        public bool DoNotPrintQuestionNumbers { get { return GetFlag2(eSurveyFlags2.DoNotPrintQuestionNumbers); } set { SetFlag2(eSurveyFlags2.DoNotPrintQuestionNumbers, value); } }
        public bool PrintRules { get { return GetFlag2(eSurveyFlags2.PrintRules); } set { SetFlag2(eSurveyFlags2.PrintRules, value); } }
        public bool DoNotShowCollectMultiMedia { get { return GetFlag2(eSurveyFlags2.DoNotShowCollectMultiMedia); } set { SetFlag2(eSurveyFlags2.DoNotShowCollectMultiMedia, value); } }
        public bool DoNotShowNumOfQuestions { get { return GetFlag2(eSurveyFlags2.DoNotShowNumOfQuestions); } set { SetFlag2(eSurveyFlags2.DoNotShowNumOfQuestions, value); } }
        public bool IsSurveyRTL { get { return GetFlag2(eSurveyFlags2.IsSurveyRTL); } set { SetFlag2(eSurveyFlags2.IsSurveyRTL, value); } }
        public bool MainScoreIsFromSubScores { get { return GetFlag2(eSurveyFlags2.MainScoreIsFromSubScores); } set { SetFlag2(eSurveyFlags2.MainScoreIsFromSubScores, value); } }
        public bool SubScoresAreFlat { get { return GetFlag2(eSurveyFlags2.SubScoresAreFlat); } set { SetFlag2(eSurveyFlags2.SubScoresAreFlat, value); } }
        public bool AllowFastSwitch { get { return GetFlag2(eSurveyFlags2.AllowFastSwitch); } set { SetFlag2(eSurveyFlags2.AllowFastSwitch, value); } }
        public bool DisallowDeleteSubjects { get { return GetFlag2(eSurveyFlags2.DisallowDeleteSubjects); } set { SetFlag2(eSurveyFlags2.DisallowDeleteSubjects, value); } }
        public bool HideQuestionInstructions { get { return GetFlag2(eSurveyFlags2.HideQuestionInstructions); } set { SetFlag2(eSurveyFlags2.HideQuestionInstructions, value); } }
        public bool ShowHTMLEditor { get { return GetFlag2(eSurveyFlags2.ShowHTMLEditor); } set { SetFlag2(eSurveyFlags2.ShowHTMLEditor, value); } }
        public bool HideQuestionInstructionsPrint { get { return GetFlag2(eSurveyFlags2.HideQuestionInstructionsPrint); } set { SetFlag2(eSurveyFlags2.HideQuestionInstructionsPrint, value); } }
        public bool HideChildSurveyMenu { get { return GetFlag2(eSurveyFlags2.HideChildSurveyMenu); } set { SetFlag2(eSurveyFlags2.HideChildSurveyMenu, value); } }
        public bool ResultAttachmentStartAsDoNotReport { get { return GetFlag2(eSurveyFlags2.ResultAttachmentStartAsDoNotReport); } set { SetFlag2(eSurveyFlags2.ResultAttachmentStartAsDoNotReport, value); } }
        public bool GlobalQuotas { get { return GetFlag2(eSurveyFlags2.GlobalQuotas); } set { SetFlag2(eSurveyFlags2.GlobalQuotas, value); } }
        public bool LiveQuotas { get { return GetFlag2(eSurveyFlags2.LiveQuotas); } set { SetFlag2(eSurveyFlags2.LiveQuotas, value); } }
        public bool DoNotModifyFiltered { get { return GetFlag2(eSurveyFlags2.DoNotModifyFiltered); } set { SetFlag2(eSurveyFlags2.DoNotModifyFiltered, value); } }
        public bool DoNotPromptAnyMsgOnCancel { get { return GetFlag2(eSurveyFlags2.DoNotPromptAnyMsgOnCancel); } set { SetFlag2(eSurveyFlags2.DoNotPromptAnyMsgOnCancel, value); } }
        public bool DoNotPromptAnyMsgOnFilter { get { return GetFlag2(eSurveyFlags2.DoNotPromptAnyMsgOnFilter); } set { SetFlag2(eSurveyFlags2.DoNotPromptAnyMsgOnFilter, value); } }
        #endregion

        #region Panel heights
        /// <summary>
        /// These are raw fields: writing a height here does not touch the custom bits, so a height
        /// of 0 or more reads as Custom only if the matching bit is also set.
        /// </summary>
        public int DefTextPanelHeight { get { return mDefTextPanelHeight; } set { mDefTextPanelHeight = value; } }
        public int DefAnswerPanelHeight { get { return mDefAnswerPanelHeight; } set { mDefAnswerPanelHeight = value; } }

        public ePanelHeight INTERNALDefaultQuestionPanelHeightMode
        {
            get { return GetPanelMode(INTERNALDefaultUseCustomQPanelHeight, mDefTextPanelHeight); }
            set
            {
                // Sets the custom bit only for Custom and writes the mode's number into the height
                // field, replacing any pixel height stored there.
                INTERNALDefaultUseCustomQPanelHeight = (value == ePanelHeight.Custom);
                mDefTextPanelHeight = (int)value;
            }
        }

        public ePanelHeight INTERNALDefaultAnswerPanelHeightMode
        {
            get { return GetPanelMode(INTERNALDefaultUseCustomAPanelHeight, mDefAnswerPanelHeight); }
            set
            {
                // Same handling as the question panel, using the answer panel's bit and height.
                INTERNALDefaultUseCustomAPanelHeight = (value == ePanelHeight.Custom);
                mDefAnswerPanelHeight = (int)value;
            }
        }

        /// <summary>
        /// The survey is the top of the inheritance, so Inherit (or anything unknown) reads as
        /// Auto.
        /// </summary>
        private static ePanelHeight GetPanelMode(bool inCustom, int inHeight)
        {
            ePanelHeight lMode = ePanelHeight.Auto;
            // Worked cases: with the custom bit on, height 120 gives Custom. With the bit off, 120
            // gives Auto, because 120 is not a negative mode number. With the bit off, a mode
            // number strictly between Last and Inherit gives that mode.
            if (inCustom && inHeight >= 0)
            {
                lMode = ePanelHeight.Custom;
            }
            else if (inHeight < (int)ePanelHeight.Inherit && inHeight > (int)ePanelHeight.Last)
            {
                // The cast keeps the negative number as the enum value itself.
                lMode = (ePanelHeight)inHeight;
            }
            return lMode;
        }
        #endregion

        #region Nested collections
        public Chapter RootChapter
        {
            get
            {
                if (mRootChapter == null)
                {
                    // RootChapter here is the root collection type, not this property. It loads
                    // every chapter row, and only its root is kept.
                    RootChapter lRoots = new RootChapter(this);
                    LoadCollection(lRoots);
                    mRootChapter = lRoots.GetRoot();
                    if (lRoots.Count == 0)
                    {
                        // A new root is first in the survey-wide chapter order.
                        mRootChapter.Idx = 0;
                    }
                }
                return mRootChapter;
            }
        }

        public Questions Questions
        {
            get
            {
                // Each collection property follows the same pattern: create the collection on
                // first read, fill it from the pending data set, and return the cached instance on
                // later reads.
                if (mQuestions == null)
                {
                    mQuestions = new Questions(this);
                    LoadCollection(mQuestions);
                }
                return mQuestions;
            }
        }

        public Attachments Attachments
        {
            get
            {
                if (mAttachments == null)
                {
                    mAttachments = new Attachments(this);
                    LoadCollection(mAttachments);
                }
                return mAttachments;
            }
        }

        public BucketNames BucketNames
        {
            get
            {
                if (mBucketNames == null)
                {
                    mBucketNames = new BucketNames(this);
                    LoadCollection(mBucketNames);
                }
                return mBucketNames;
            }
        }

        public Scores Scores
        {
            get
            {
                if (mScores == null)
                {
                    mScores = new Scores(this);
                    LoadCollection(mScores);
                }
                return mScores;
            }
        }

        /// <summary>
        /// The scores, or null when none were created and the pending data set has no score table
        /// (the survey was loaded without scores).
        /// </summary>
        public Scores ScoresIfLoaded
        {
            get
            {
                // A survey loaded from a data set with no score table returns null here, while
                // Scores would create an empty collection. A survey with no data set also returns
                // null until Scores has been read once.
                if (mScores == null && mDataSet != null && mDataSet.Tables.Contains(Scores.sTableName))
                {
                    return Scores;
                }
                return mScores;
            }
        }

        public Score RootScore
        {
            // Reading RootScore or HasScores creates and loads the score collection if needed.
            get { return Scores.GetRootScore(); }
        }

        public bool HasScores
        {
            get { return Scores.Count > 0; }
        }

        public ReportGroups ReportGroups
        {
            get
            {
                if (mReportGroups == null)
                {
                    mReportGroups = new ReportGroups(this);
                    LoadCollection(mReportGroups);
                }
                return mReportGroups;
            }
        }

        public ChildSurveys ChildSurveys
        {
            get
            {
                if (mChildSurveys == null)
                {
                    mChildSurveys = new ChildSurveys(this);
                    LoadCollection(mChildSurveys);
                }
                return mChildSurveys;
            }
        }

        public SurveyScales SurveyScales
        {
            get
            {
                if (mSurveyScales == null)
                {
                    mSurveyScales = new SurveyScales(this);
                    LoadCollection(mSurveyScales);
                }
                return mSurveyScales;
            }
        }

        public SurveyLanguages SurveyLanguages
        {
            get
            {
                if (mSurveyLanguages == null)
                {
                    mSurveyLanguages = new SurveyLanguages(this);
                    LoadCollection(mSurveyLanguages);
                }
                return mSurveyLanguages;
            }
        }

        public SurveyTexts SurveyTexts
        {
            get
            {
                if (mSurveyTexts == null)
                {
                    mSurveyTexts = new SurveyTexts(this);
                    LoadCollection(mSurveyTexts);
                }
                return mSurveyTexts;
            }
        }

        // The Init methods start a collection empty, ignoring anything pending for it.
        public void InitQuestions() { mQuestions = new Questions(this); }
        /// <summary>
        /// mDataSet is left as it is, so collections not reset here still load from it on their
        /// first read.
        /// </summary>
        public void InitBucketNames() { mBucketNames = new BucketNames(this); }
        public void InitAttachments() { mAttachments = new Attachments(this); }
        public void InitScores() { mScores = new Scores(this); }
        public void InitReportGroups() { mReportGroups = new ReportGroups(this); }
        public void InitChildSurveys() { mChildSurveys = new ChildSurveys(this); }
        public void InitSurveyScales() { mSurveyScales = new SurveyScales(this); }

        private void LoadCollection(SurveyObjectCollection ioCollection)
        {
            // Without a data set the collection stays empty; a failed load throws with the
            // collection's type name.
            if (mDataSet != null && !ioCollection.LoadFromDataSet(mDataSet, mFullLoad, mIgnoreInactives))
            {
                throw new Exception("Delay Load failed on " + ioCollection.GetType().Name);
            }
        }

        /// <summary>
        /// Loads every collection still pending in the kept data set and releases the data set.
        /// </summary>
        private void LoadAll()
        {
            if (mDataSet != null)
            {
                // Each read goes through the lazy getter, so a collection that already exists is
                // not loaded twice; the values read are not needed.
                object lTouch;
                lTouch = Questions;
                lTouch = RootChapter;
                lTouch = SurveyScales;
                lTouch = Scores;
                lTouch = Attachments;
                lTouch = BucketNames;
                lTouch = ReportGroups;
                lTouch = ChildSurveys;
                lTouch = SurveyLanguages;
                lTouch = SurveyTexts;
                // Once the data set is released, LoadCollection does nothing, so a collection
                // reset by an Init method stays empty.
                mDataSet = null;
            }
        }

        public override bool LoadNestedCollections(DataSet inSet, bool inFullLoad, bool inIgnoreInactives)
        {
            // All collections are dropped first, so each property reloads from the new data set
            // instead of returning objects from an earlier one.
            mRootChapter = null;
            mQuestions = null;
            mAttachments = null;
            mBucketNames = null;
            mScores = null;
            mReportGroups = null;
            mChildSurveys = null;
            mSurveyScales = null;
            mSurveyLanguages = null;
            mSurveyTexts = null;

            // The data set is referenced, not copied, so changes made to it before a collection's
            // first read show up in what that collection loads.
            mDataSet = inSet;
            mFullLoad = inFullLoad;
            mIgnoreInactives = inIgnoreInactives;
            if (inFullLoad)
            {
                // With inFullLoad set, every collection loads now and the data set is released at
                // once.
                LoadAll();
            }
            // Always reports success; a load failure surfaces later as the exception from
            // LoadCollection, or here when inFullLoad is set.
            return true;
        }

        public override bool SaveNestedCollections(ref DataSet ioSet)
        {
            // Reading each property first loads anything still pending, so the saved set holds
            // every collection, not only the ones already used.
            bool lRet = RootChapter.SaveRoot(ref ioSet);
            // The save call stands before "&& lRet", so every collection is still saved after an
            // earlier one failed; the result is true only if all of them succeeded.
            lRet = Questions.SaveToDataSet(ref ioSet) && lRet;
            lRet = SurveyScales.SaveToDataSet(ref ioSet) && lRet;
            lRet = Scores.SaveToDataSet(ref ioSet) && lRet;
            lRet = Attachments.SaveToDataSet(ref ioSet) && lRet;
            lRet = BucketNames.SaveToDataSet(ref ioSet) && lRet;
            lRet = ReportGroups.SaveToDataSet(ref ioSet) && lRet;
            lRet = ChildSurveys.SaveToDataSet(ref ioSet) && lRet;
            lRet = SurveyLanguages.SaveToDataSet(ref ioSet) && lRet;
            lRet = SurveyTexts.SaveToDataSet(ref ioSet) && lRet;
            return lRet;
        }
        #endregion

        #region Chapters and questions
        public Chapter GetChapterByID(int inChapterID)
        {
            Chapter lRet = null;
            // A linear scan over every chapter; the result is null when no chapter has the ID.
            foreach (Chapter lChapter in RootChapter.GetAllSubChapters())
            {
                if (lChapter.ID == inChapterID)
                {
                    lRet = lChapter;
                    break;
                }
            }
            return lRet;
        }

        /// <summary>
        /// Chapters carry one running Idx over the whole survey in tree order, the root being 0.
        /// </summary>
        public void UpdateChapterIndices()
        {
            int lIdx = 0;
            foreach (Chapter lChapter in RootChapter.GetAllSubChapters())
            {
                // A root with two sub-chapters in tree order gets indices 0, 1 and 2.
                lChapter.Idx = lIdx++;
            }
        }

        /// <summary>
        /// Every question in questionnaire order, once per iteration of its chapter.
        /// </summary>
        public IEnumerable<QuestionInfo> GetAllQuestions()
        {
            return RootChapter.GetAllQuestions(-1);
        }

        /// <summary>
        /// Gives every question that has no ID yet (-1) a new one.
        /// </summary>
        public void GenerateQuestionIDs()
        {
            foreach (Question lQues in Questions)
            {
                // IDs are given in collection order, and each call to GetNextQuesID scans all
                // questions again.
                if (lQues.ID == -1)
                {
                    lQues.ID = GetNextQuesID();
                }
            }
        }

        /// <summary>
        /// True when no question other than the one with ID inQuesID (-1: none excluded) uses the
        /// name for itself, its other-specify text, its answers or its topics.
        /// </summary>
        public bool IsUniqueVarName(string inVarName, int inQuesID)
        {
            bool lUnique = true;
            foreach (Question lQues in Questions)
            {
                // The scan stops at the first question that already uses the name.
                if (lQues.ID != inQuesID && !lQues.IsUniqueVarName(inVarName))
                {
                    lUnique = false;
                    break;
                }
            }
            return lUnique;
        }

        public bool IsSameStructure(Survey inSurvey)
        {
            // A null survey never has the same structure; otherwise only the question collections
            // are compared.
            return inSurvey != null && Questions.IsSameStructure(inSurvey.Questions);
        }

        /// <summary>
        /// Field checks of the question plus the survey-wide uniqueness of its variable names.
        /// Messages are added to InvalidError once each.
        /// </summary>
        public bool ValidateQuestion(Question inQuestion)
        {
            // The field checks run first, and the uniqueness checks can only turn a valid result
            // into an invalid one.
            bool lValid = inQuestion.ValidateFields();
            // The label is 1-based: a question with mIdx 0 is reported as "Question 1".
            string lID = string.Format("- Question {0}: ", inQuestion.mIdx + 1);
            // An empty variable name skips the uniqueness check entirely; the other-specify name
            // is checked against the same survey-wide names.
            if (!string.IsNullOrEmpty(inQuestion.VariableName) && !IsUniqueVarName(inQuestion.VariableName, inQuestion.ID))
            {
                lValid = false;
                if (-1 == inQuestion.InvalidError.IndexOf("Variable Name is not unique"))
                    inQuestion.InvalidError += lID + "Variable Name is not unique in the survey [" + inQuestion.VariableName + "].\n";
            }
            if (!string.IsNullOrEmpty(inQuestion.OtherSpecVarName) && !IsUniqueVarName(inQuestion.OtherSpecVarName, inQuestion.ID))
            {
                lValid = false;
                if (-1 == inQuestion.InvalidError.IndexOf("Variable Name for 'Other (Specify)' is not unique"))
                    inQuestion.InvalidError += lID + "Variable Name for 'Other (Specify)' is not unique in the survey [" + inQuestion.OtherSpecVarName + "].\n";
            }
            return lValid;
        }

        /// <summary>
        /// An iterating chapter needs its source: an existing scale, or at least one iteration.
        /// </summary>
        public bool ValidateChapter(Chapter inChapter)
        {
            bool lValid = true;
            // Chapters are labelled by name, not by position, in their messages.
            string lID = string.Format("- Chapter {0}: ", inChapter.Name);
            if (inChapter.HasIteration)
            {
                // A scale source is checked only for the scale's existence. MaxIteration matters
                // only for the other source, where a value of 0 fails.
                if (inChapter.IterationSourceIsScale)
                {
                    if (SurveyScales.GetScaleByID(inChapter.ListSourceId) == null)
                    {
                        lValid = false;
                        if (-1 == inChapter.InvalidError.IndexOf("Iteration scale does not exist"))
                            inChapter.InvalidError += lID + "Iteration scale does not exist.\n";
                    }
                }
                else if (inChapter.MaxIteration < 1)
                {
                    lValid = false;
                    if (-1 == inChapter.InvalidError.IndexOf("Number of iterations must be at least 1"))
                        inChapter.InvalidError += lID + "Number of iterations must be at least 1.\n";
                }
            }
            return lValid;
        }
        #endregion

        #region IDs
        /// <summary>
        /// Question IDs are never reused: the stored counter only grows, and it always stays above
        /// every existing ID. IDs start at 1.
        /// </summary>
        public int GetNextQuesID()
        {
            // Questions with IDs 3 and 7 and a counter of -1 give max(-1, 8) = 8, so 8 is returned
            // and the counter becomes 9. The next call returns 9 even when no question was added.
            int lMax = 0;
            foreach (Question lQues in Questions)
            {
                lMax = Math.Max(lMax, lQues.ID);
            }
            mNextQuestionID = Math.Max(mNextQuestionID, lMax + 1);
            return mNextQuestionID++;
        }

        /// <summary>
        /// Same rule as question IDs; the root chapter is 0, so new chapters start at 1.
        /// </summary>
        public int GetNextChapterID()
        {
            int lMax = 0;
            // Chapters 0, 2 and 5 with a stored counter of 9 give max(9, 6) = 9, so 9 is returned
            // even though 6 is unused.
            foreach (Chapter lChapter in RootChapter.GetAllSubChapters())
            {
                lMax = Math.Max(lMax, lChapter.ID);
            }
            mNextChapterID = Math.Max(mNextChapterID, lMax + 1);
            return mNextChapterID++;
        }

        /// <summary>
        /// Above every scale of the survey and every ID handed out before (a scale may be added
        /// only after it got its ID).
        /// </summary>
        public int GetNextScaleID()
        {
            int lMax = 0;
            foreach (SurveyScale lScale in SurveyScales)
            {
                lMax = Math.Max(lMax, lScale.ScaleID);
            }
            // mNextScaleID is not a stored column, so after a load the counter restarts at -1 and
            // only the existing scales bound the next ID.
            mNextScaleID = Math.Max(mNextScaleID, lMax + 1);
            return mNextScaleID++;
        }

        public int GetNextScoreID()
        {
            int lMax = 0;
            foreach (Score lScore in Scores)
            {
                lMax = Math.Max(lMax, lScore.ScoreID);
            }
            // Scores follow the same rule, and their counter is also runtime-only.
            mNextScoreID = Math.Max(mNextScoreID, lMax + 1);
            return mNextScoreID++;
        }

        /// <summary>
        /// The default language is -1; added languages get 1 and up.
        /// </summary>
        public int GetNexLangID()
        {
            int lMax = 0;
            foreach (SurveyLanguage lLang in SurveyLanguages)
            {
                lMax = Math.Max(lMax, lLang.LangID);
            }
            // No counter is kept: the result is always one above the highest existing ID, so after
            // language 3, the highest, is removed, 3 is handed out again.
            return lMax + 1;
        }
        #endregion

        #region Scores
        /// <summary>
        /// Drops score parts that point at questions or scores that no longer exist.
        /// </summary>
        public void FixScores()
        {
            foreach (Score lScore in Scores)
            {
                lScore.FixScores();
            }
        }

        /// <summary>
        /// One row per score: its column name in compressed results and its definition.
        /// </summary>
        public DataTable CreateScoreDefTable()
        {
            // The table is built fresh on each call and is not part of the survey's data set.
            DataTable lTable = new DataTable("ScoresDef");
            lTable.Columns.Add("ColumnName", typeof(string));
            lTable.Columns.Add("ScoreID", typeof(int));
            lTable.Columns.Add("Name", typeof(string));
            lTable.Columns.Add("ReportName", typeof(string));
            lTable.Columns.Add("IsRoot", typeof(bool));
            lTable.Columns.Add("IsQA", typeof(bool));
            lTable.Columns.Add("IsSubScore", typeof(bool));
            lTable.Columns.Add("CatagoryID", typeof(int));
            foreach (Score lScore in Scores)
            {
                // The values are positional and must follow the column order added above.
                lTable.Rows.Add(lScore.GetCompressedColumnName(), lScore.ScoreID, lScore.Name, lScore.ReportName,
                    lScore.IsRoot, lScore.IsQA, lScore.IsSubScore, lScore.mCatagoryID);
            }
            return lTable;
        }

        /// <summary>
        /// Results fetched per service request: about 2000 answers per request, between 2 and 50
        /// results.
        /// </summary>
        public int GetNumOfResultsPerRequest()
        {
            // Worked values: 100 questions give 2000 / 100 = 20. Ten questions give 200, capped at
            // 50. 5000 questions give 0, raised to 2. With no questions the divisor becomes 1,
            // giving 50.
            return Math.Max(2, Math.Min(50, 2000 / Math.Max(1, Questions.Count)));
        }
        #endregion

        #region Languages
        public int CurrentLanguageID
        {
            get { return mCurrentLanguageID; }
            // Unlike SetCurrentLanguageByID, this setter accepts any value without checking that
            // the language exists.
            set { mCurrentLanguageID = value; }
        }

        /// <summary>
        /// The current language, or null when the survey has no entry for it.
        /// </summary>
        public SurveyLanguage CurrentLanguage
        {
            get { return SurveyLanguages.GetByID(mCurrentLanguageID); }
        }

        /// <summary>
        /// An unknown language selects the default one (-1).
        /// </summary>
        public void SetCurrentLanguageByID(int inLangID)
        {
            // Asking for language 5 when only languages 1 and 2 exist selects -1.
            mCurrentLanguageID = (SurveyLanguages.GetByID(inLangID) != null) ? inLangID : -1;
        }

        /// <summary>
        /// Right to left for the current language; the survey setting when there is none.
        /// </summary>
        public bool IsRTL
        {
            get
            {
                SurveyLanguage lLang = CurrentLanguage;
                return (lLang != null) ? lLang.IsRTL : IsSurveyRTL;
            }
        }

        /// <summary>
        /// Removes the language and its texts; a survey running in it falls back to the default.
        /// </summary>
        public void RemoveLanguage(int inLangID)
        {
            // For the default language (-1) only the language entry is removed, and its texts
            // stay.
            SurveyLanguages.RemoveByID(inLangID);
            if (inLangID != -1)
            {
                SurveyTexts.RemoveByLangID(inLangID);
                // Every removal in this class turns off SurveyTexts.UseCache after changing the
                // set; adding a text does not.
                SurveyTexts.UseCache = false;
            }
            // The start language also falls back to -1 if it pointed at the removed language.
            if (mCurrentLanguageID == inLangID) mCurrentLanguageID = -1;
            if (mStartWithLangID == inLangID) mStartWithLangID = -1;
        }
        #endregion

        #region Texts and translations
        private SurveyText FindText(int inLangID, int inItemID, int inParentID, eSurveyTextItemType inType, int inSubType)
        {
            // Every text lookup in this class goes through this five-part key: language, item,
            // parent, item type and sub type.
            return SurveyTexts.GetText(inLangID, inItemID, inParentID, inType, inSubType);
        }

        /// <summary>
        /// Stores a text for one language; an empty text removes the stored one.
        /// </summary>
        private void StoreText(int inLangID, int inItemID, int inParentID, eSurveyTextItemType inType, int inSubType, string inText)
        {
            SurveyText lText = FindText(inLangID, inItemID, inParentID, inType, inSubType);
            // A null text counts as empty, so it also removes the entry.
            if (string.IsNullOrEmpty(inText))
            {
                if (lText != null)
                {
                    SurveyTexts.Remove(lText);
                    SurveyTexts.UseCache = false;
                }
            }
            else
            {
                if (lText == null)
                {
                    // AddNew creates the entry in the collection, and the entry gets its five key
                    // values before the text is set.
                    lText = SurveyTexts.AddNew();
                    lText.LangID = inLangID;
                    lText.ItemID = inItemID;
                    lText.ParentItemID = inParentID;
                    lText.ItemType = inType;
                    lText.SubType = inSubType;
                }
                lText.Text = inText;
            }
        }

        /// <summary>
        /// The translation in the current language, or the native text when there is none (or the
        /// default language is current).
        /// </summary>
        private string GetTranslation(int inItemID, int inParentID, eSurveyTextItemType inType, string inNative, eSurveyTextSubType inSubType)
        {
            string lRet = inNative;
            // IsTextStored decides, per language and item type, whether translations live in
            // SurveyTexts; when it returns false, the native text is returned without a lookup.
            if (SurveyTexts.IsTextStored(mCurrentLanguageID, inType))
            {
                SurveyText lText = FindText(mCurrentLanguageID, inItemID, inParentID, inType, (int)inSubType);
                if (lText != null)
                {
                    lRet = lText.Text;
                }
            }
            return lRet;
        }

        /// <summary>
        /// Stores the translation for the current language; in the default language item texts
        /// are not stored (the item keeps its own text).
        /// </summary>
        private void SetTranslation(int inItemID, int inParentID, eSurveyTextItemType inType, string inText, eSurveyTextSubType inSubType)
        {
            // When the current language does not store this item type, nothing is written; the
            // SetTranslatedText overloads handle that case themselves by writing to the item.
            if (SurveyTexts.IsTextStored(mCurrentLanguageID, inType))
            {
                StoreText(mCurrentLanguageID, inItemID, inParentID, inType, (int)inSubType, inText);
            }
        }

        private static eSurveyTextItemType GetAnswerTextType(Answer inAnswer)
        {
            // Scale answers and question answers are stored under different item types, so the
            // same answer ID under each type is a separate key.
            return inAnswer.IsScale ? eSurveyTextItemType.Scale : eSurveyTextItemType.Answers;
        }

        public string GetTranslatedText(Question inQuestion, string inNative, eSurveyTextSubType inSubType)
        {
            // Questions and chapters use -1 as the parent, while answers and topics use their
            // question ID.
            return GetTranslation(inQuestion.ID, -1, eSurveyTextItemType.Question, inNative, inSubType);
        }

        public string GetTranslatedText(Chapter inChapter, string inNative, eSurveyTextSubType inSubType)
        {
            return GetTranslation(inChapter.ID, -1, eSurveyTextItemType.Chapter, inNative, inSubType);
        }

        public string GetTranslatedText(Answer inAnswer, string inNative, eSurveyTextSubType inSubType)
        {
            return GetTranslation(inAnswer.ID, inAnswer.QuestionID, GetAnswerTextType(inAnswer), inNative, inSubType);
        }

        public string GetTranslatedText(Topic inTopic, string inNative, eSurveyTextSubType inSubType)
        {
            return GetTranslation(inTopic.ID, inTopic.QuestionID, eSurveyTextItemType.Topic, inNative, inSubType);
        }

        public void SetTranslatedText(Question inQuestion, string inText, eSurveyTextSubType inSubType)
        {
            // When IsTextStored is false, the text belongs to the question itself and is written
            // straight into the matching question field.
            if (!SurveyTexts.IsTextStored(mCurrentLanguageID, eSurveyTextItemType.Question))
            {
                // Sub types that are not listed leave the question unchanged.
                switch (inSubType)
                {
                    case eSurveyTextSubType.PlainText: inQuestion.mText = inText; break;
                    case eSurveyTextSubType.HTML: inQuestion.TextHTML = inText; break;
                    case eSurveyTextSubType.Rtf: inQuestion.RTFText = inText; break;
                    case eSurveyTextSubType.Description: inQuestion.Instructions = inText; break;
                    case eSurveyTextSubType.LowerText: inQuestion.mLowerText = inText; break;
                    case eSurveyTextSubType.UpperText: inQuestion.mUpperText = inText; break;
                    case eSurveyTextSubType.IrrelevantColumn: inQuestion.IrrelevantColText = inText; break;
                    case eSurveyTextSubType.TotalText: inQuestion.TotalGlobalMax = inText; break;
                    case eSurveyTextSubType.RemainText: inQuestion.RemainGlobalMaxText = inText; break;
                }
                return;
            }
            SetTranslation(inQuestion.ID, -1, eSurveyTextItemType.Question, inText, inSubType);
        }

        /// <summary>
        /// In the default language the chapter keeps the text itself (name, text, HTML, RTF), as
        /// questions, answers and topics keep theirs.
        /// </summary>
        public void SetTranslatedText(Chapter inChapter, string inText, eSurveyTextSubType inSubType)
        {
            if (!SurveyTexts.IsTextStored(mCurrentLanguageID, eSurveyTextItemType.Chapter))
            {
                switch (inSubType)
                {
                    case eSurveyTextSubType.Name: inChapter.Name = inText; break;
                    case eSurveyTextSubType.PlainText: inChapter.Text = inText; break;
                    case eSurveyTextSubType.HTML: inChapter.TextHTML = inText; break;
                    case eSurveyTextSubType.Rtf: inChapter.RTFText = inText; break;
                }
                return;
            }
            SetTranslation(inChapter.ID, -1, eSurveyTextItemType.Chapter, inText, inSubType);
        }

        public void SetTranslatedText(Answer inAnswer, string inText, eSurveyTextSubType inSubType)
        {
            if (!SurveyTexts.IsTextStored(mCurrentLanguageID, GetAnswerTextType(inAnswer)))
            {
                // Answers and topics keep only plain and HTML text in this path, and other sub
                // types are ignored.
                if (inSubType == eSurveyTextSubType.PlainText) inAnswer.Text = inText;
                else if (inSubType == eSurveyTextSubType.HTML) inAnswer.HTMLText = inText;
                return;
            }
            SetTranslation(inAnswer.ID, inAnswer.QuestionID, GetAnswerTextType(inAnswer), inText, inSubType);
        }

        public void SetTranslatedText(Topic inTopic, string inText, eSurveyTextSubType inSubType)
        {
            if (!SurveyTexts.IsTextStored(mCurrentLanguageID, eSurveyTextItemType.Topic))
            {
                if (inSubType == eSurveyTextSubType.PlainText) inTopic.Text = inText;
                else if (inSubType == eSurveyTextSubType.HTML) inTopic.HTMLText = inText;
                return;
            }
            SetTranslation(inTopic.ID, inTopic.QuestionID, eSurveyTextItemType.Topic, inText, inSubType);
        }

        /// <summary>
        /// Validation messages are keyed by the rule ID under their question.
        /// </summary>
        public string GetTranslatedValidationText(int inQuestionID, string inNative, int inRuleID)
        {
            return GetTranslation(inRuleID, inQuestionID, eSurveyTextItemType.ValidationText, inNative, eSurveyTextSubType.PlainText);
        }

        public void SetTranslatedValidationText(int inQuestionID, string inNative, int inRuleID, string inText)
        {
            // When the current language does not store validation texts, this call stores nothing,
            // and no item field is written in its place.
            SetTranslation(inRuleID, inQuestionID, eSurveyTextItemType.ValidationText, inText, eSurveyTextSubType.PlainText);
        }

        /// <summary>
        /// Bucket messages are stored for the default language too; the current language falls
        /// back to the default message, then to inNative.
        /// </summary>
        public string GetTranslatedBucketMessage(int inBucketID, string inNative)
        {
            SurveyText lText = FindText(mCurrentLanguageID, inBucketID, -1, eSurveyTextItemType.BucketMessage, (int)eSurveyTextSubType.PlainText);
            // With language 2 current, no message of its own and a default-language message
            // present, the default one is returned; with -1 current, only one lookup runs.
            if (lText == null && mCurrentLanguageID != -1)
            {
                lText = FindText(-1, inBucketID, -1, eSurveyTextItemType.BucketMessage, (int)eSurveyTextSubType.PlainText);
            }
            return (lText != null) ? lText.Text : inNative;
        }

        /// <summary>
        /// Stores the message for the current language; an empty message clears it.
        /// </summary>
        public void SetTranslatedBucketMessage(int inBucketID, string inNative, string inText)
        {
            // Unlike SetTranslation, there is no IsTextStored check: bucket messages are stored
            // for any current language, the default included.
            StoreText(mCurrentLanguageID, inBucketID, -1, eSurveyTextItemType.BucketMessage, (int)eSurveyTextSubType.PlainText, inText);
        }

        /// <summary>
        /// Survey UI texts: the current language, else the default-language text, else empty.
        /// </summary>
        public string GetSurveyUIText(eUIPartsSubType inPart)
        {
            // UI texts use -1 for both item and parent, and the UI part serves as the sub type.
            SurveyText lText = FindText(mCurrentLanguageID, -1, -1, eSurveyTextItemType.Survey, (int)inPart);
            if (lText == null && mCurrentLanguageID != -1)
            {
                lText = FindText(-1, -1, -1, eSurveyTextItemType.Survey, (int)inPart);
            }
            // A UI part with no text in either language reads as an empty string, not null.
            return (lText != null) ? lText.Text : string.Empty;
        }

        public void SetSurveyUIText(eUIPartsSubType inPart, string inText)
        {
            // An empty value removes the entry for the current language only, after which the
            // getter falls back to the default-language text.
            StoreText(mCurrentLanguageID, -1, -1, eSurveyTextItemType.Survey, (int)inPart, inText);
        }

        /// <summary>
        /// A UI text as stored for the default language.
        /// </summary>
        private string GetDefaultUIText(eUIPartsSubType inPart)
        {
            SurveyText lText = FindText(-1, -1, -1, eSurveyTextItemType.Survey, (int)inPart);
            return (lText != null) ? lText.Text : string.Empty;
        }

        // Default-language texts
        public string QuestionCounterResetText { get { return GetDefaultUIText(eUIPartsSubType.QuestionCounterResetText); } }
        /// <summary>
        /// Like the property above, this reads only the default-language entry; the T-suffixed
        /// properties below read and write the current language, with fallback.
        /// </summary>
        public string QuestionNumericResetText { get { return GetDefaultUIText(eUIPartsSubType.QuestionNumericResetText); } }
        public string QuestionStopperResetText { get { return GetDefaultUIText(eUIPartsSubType.QuestionStopperResetText); } }
        public string QuestionFormSurveyCanceled { get { return GetDefaultUIText(eUIPartsSubType.QuestionFormSurveyCanceled); } }
        public string QuestionFormSurveyFiltered { get { return GetDefaultUIText(eUIPartsSubType.QuestionFormSurveyFiltered); } }
        public string QuestionFormCanotExit { get { return GetDefaultUIText(eUIPartsSubType.QuestionFormCanotExit); } }
        public string QuestionFormSureToCancelNoSave { get { return GetDefaultUIText(eUIPartsSubType.QuestionFormSureToCancelNoSave); } }
        public string QuestionFormSureToCancel { get { return GetDefaultUIText(eUIPartsSubType.QuestionFormSureToCancel); } }
        public string QuestionFormSaved { get { return GetDefaultUIText(eUIPartsSubType.QuestionFormSaved); } }
        public string PromptOnSubmitText { get { return GetDefaultUIText(eUIPartsSubType.PromptOnSubmitText); } }
        public string PromptOnCancelText { get { return GetDefaultUIText(eUIPartsSubType.PromptOnCancelText); } }
        public string PromptOnFilterText { get { return GetDefaultUIText(eUIPartsSubType.PromptOnFilterText); } }

        // Texts in the current language
        public string QuestionCounterResetTextT { get { return GetSurveyUIText(eUIPartsSubType.QuestionCounterResetText); } set { SetSurveyUIText(eUIPartsSubType.QuestionCounterResetText, value); } }
        public string QuestionNumericResetTextT { get { return GetSurveyUIText(eUIPartsSubType.QuestionNumericResetText); } set { SetSurveyUIText(eUIPartsSubType.QuestionNumericResetText, value); } }
        public string QuestionStopperResetTextT { get { return GetSurveyUIText(eUIPartsSubType.QuestionStopperResetText); } set { SetSurveyUIText(eUIPartsSubType.QuestionStopperResetText, value); } }
        public string QuestionFormSurveyCanceledT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormSurveyCanceled); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormSurveyCanceled, value); } }
        public string QuestionFormSurveyFilteredT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormSurveyFiltered); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormSurveyFiltered, value); } }
        public string QuestionFormCanotExitT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormCanotExit); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormCanotExit, value); } }
        public string QuestionFormSureToCancelNoSaveT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormSureToCancelNoSave); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormSureToCancelNoSave, value); } }
        public string QuestionFormSureToCancelT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormSureToCancel); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormSureToCancel, value); } }
        public string QuestionFormSavedT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormSaved); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormSaved, value); } }
        public string PromptOnSubmitTextT { get { return GetSurveyUIText(eUIPartsSubType.PromptOnSubmitText); } set { SetSurveyUIText(eUIPartsSubType.PromptOnSubmitText, value); } }
        public string PromptOnCancelTextT { get { return GetSurveyUIText(eUIPartsSubType.PromptOnCancelText); } set { SetSurveyUIText(eUIPartsSubType.PromptOnCancelText, value); } }
        public string PromptOnFilterTextT { get { return GetSurveyUIText(eUIPartsSubType.PromptOnFilterText); } set { SetSurveyUIText(eUIPartsSubType.PromptOnFilterText, value); } }
        /// <summary>
        /// The child-survey and fast-switch texts exist only in current-language form, with no
        /// default-language getter.
        /// </summary>
        public string QuestionFormAddChildSurveyT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormAddChild); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormAddChild, value); } }
        public string QuestionFormEditChildSurveyT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormEditChild); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormEditChild, value); } }
        public string QuestionFormDoFastSwitchT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormFastSwitch); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormFastSwitch, value); } }
        public string QuestionFormFastSwitchAddNewT { get { return GetSurveyUIText(eUIPartsSubType.QuestionFormFastSwitchAddNew); } set { SetSurveyUIText(eUIPartsSubType.QuestionFormFastSwitchAddNew, value); } }

        /// <summary>
        /// Copies every text of one item (all languages and sub types) to another key, replacing
        /// what the target already has. Returns whether anything was copied.
        /// </summary>
        private bool CopyTexts(int inItemID, int inParentID, eSurveyTextItemType inType, int inNewItemID, int inNewParentID, eSurveyTextItemType inNewType)
        {
            // Copying an item onto itself is refused and reported as nothing copied.
            if (inItemID == inNewItemID && inParentID == inNewParentID && inType == inNewType)
            {
                return false;
            }
            SurveyText[] lTexts = SurveyTexts.GetAllTexts(inItemID, inParentID, inType);
            foreach (SurveyText lText in lTexts)
            {
                // StoreText replaces or adds an entry per language and sub type. Target texts that
                // the source lacks are kept, and an empty source text removes the target's.
                StoreText(lText.LangID, inNewItemID, inNewParentID, inNewType, lText.SubType, lText.Text);
            }
            // The result reports whether the source had texts, not whether the target changed.
            return lTexts.Length > 0;
        }

        public bool CloneAllTranslation(Question inQuestion, int inNewQuestionID)
        {
            // Question and chapter keys have parent -1 on both sides, so only the item ID changes.
            return CopyTexts(inQuestion.ID, -1, eSurveyTextItemType.Question, inNewQuestionID, -1, eSurveyTextItemType.Question);
        }

        public bool CloneAllTranslation(Chapter inChapter, int inNewChapterID)
        {
            return CopyTexts(inChapter.ID, -1, eSurveyTextItemType.Chapter, inNewChapterID, -1, eSurveyTextItemType.Chapter);
        }

        public bool CloneAllTranslation(Answer inAnswer, int inNewAnswerID, int inNewQuestionID, eSurveyTextItemType inNewType)
        {
            // The source type follows whether the answer is a scale answer, while the new type is
            // the caller's choice.
            return CopyTexts(inAnswer.ID, inAnswer.QuestionID, GetAnswerTextType(inAnswer), inNewAnswerID, inNewQuestionID, inNewType);
        }

        public bool CloneAllTranslation(Topic inTopic, int inNewTopicID, int inNewQuestionID, eSurveyTextItemType inNewType)
        {
            return CopyTexts(inTopic.ID, inTopic.QuestionID, eSurveyTextItemType.Topic, inNewTopicID, inNewQuestionID, inNewType);
        }

        /// <summary>
        /// A question made from a topic takes over the topic's translations.
        /// </summary>
        public void CloneTextTranslationsFromTopicToQuestion(Topic inTopic, Question inQuestion)
        {
            // The key changes shape: the topic's (topic ID, question ID, Topic) entries become
            // (question ID, -1, Question).
            CopyTexts(inTopic.ID, inTopic.QuestionID, eSurveyTextItemType.Topic, inQuestion.ID, -1, eSurveyTextItemType.Question);
        }

        /// <summary>
        /// Removes all texts of one item. Returns whether any were removed.
        /// </summary>
        public bool RemoveTranslationText(int inItemID, int inParentID, eSurveyTextItemType inType)
        {
            return RemoveTexts(SurveyTexts.GetAllTexts(inItemID, inParentID, inType));
        }

        /// <summary>
        /// Removes the texts of all items under one parent (e.g. the answers of a question).
        /// </summary>
        public bool RemoveTranslationText(int inParentID, eSurveyTextItemType inType)
        {
            return RemoveTexts(SurveyTexts.GetAllTexts(inParentID, inType));
        }

        private bool RemoveTexts(SurveyText[] inTexts)
        {
            foreach (SurveyText lText in inTexts)
            {
                SurveyTexts.Remove(lText);
            }
            // UseCache is turned off even when the array is empty.
            SurveyTexts.UseCache = false;
            return inTexts.Length > 0;
        }
        #endregion

        #region Copy, XML and index rows
        /// <summary>
        /// A deep copy made through a data set, as SurveyObjectCollection.Clone does.
        /// </summary>
        public Survey Clone()
        {
            // Saving and loading go through a Surveys collection that holds this survey as its
            // only item.
            Surveys lFrom = new Surveys();
            lFrom.Add(this);
            DataSet lSet = new DataSet();
            lFrom.SaveToDataSet(ref lSet);
            Surveys lTo = new Surveys();
            // A full load, so the copy owns every collection and holds no pending data set.
            lTo.LoadFromDataSet(lSet, true);
            Survey lCopy = lTo[0];
            // These two fields are not columns, so the round trip through the data set does not
            // carry them; the scale and score counters are not copied and start over.
            lCopy.mCurrentLanguageID = mCurrentLanguageID;
            lCopy.mDesignMode = mDesignMode;
            return lCopy;
        }

        /// <summary>
        /// The survey as the XML of its data set with the schema inline (no XML declaration), the
        /// same form the file stores and the import provider read back with DataSet.ReadXml.
        /// </summary>
        public string ToXmlString()
        {
            Surveys lSurveys = new Surveys();
            lSurveys.Add(this);
            // The data set name, "SurveyToGo", becomes the root element of the written XML.
            DataSet lSet = new DataSet("SurveyToGo");
            lSurveys.SaveToDataSet(ref lSet);

            StringWriter lText = new StringWriter();
            XmlWriterSettings lSettings = new XmlWriterSettings();
            lSettings.OmitXmlDeclaration = true;
            // The writer is disposed before ToString, so its buffered output is flushed into the
            // StringWriter.
            using (XmlWriter lWriter = XmlWriter.Create(lText, lSettings))
            {
                lSet.WriteXml(lWriter, XmlWriteMode.WriteSchema);
            }
            return lText.ToString();
        }

        /// <summary>
        /// Loads this survey from ToXmlString's form: the summary from the first "Surveys" row
        /// (columns matched by name), the collections from the rest; with inFullLoad everything
        /// is loaded at once, otherwise on first use.
        /// </summary>
        public void LoadFromXml(string inXml, bool inFullLoad)
        {
            DataSet lSet = new DataSet();
            XmlReaderSettings lSettings = new XmlReaderSettings();
            // DTDs are refused and no resolver is set, so reading fetches nothing outside the
            // string.
            lSettings.DtdProcessing = DtdProcessing.Prohibit;
            lSettings.XmlResolver = null;
            using (XmlReader lReader = XmlReader.Create(new StringReader(inXml), lSettings))
            {
                // XmlReadMode.Auto uses the inline schema, so columns come back with their types;
                // without a schema every value would be a string, which SetColumnData skips as the
                // wrong type.
                lSet.ReadXml(lReader, XmlReadMode.Auto);
            }

            DataTable lTable = lSet.Tables["Surveys"];
            // A missing or empty table throws before any field changes.
            if (lTable == null || lTable.Rows.Count == 0)
            {
                throw new Exception("The XML holds no survey");
            }
            BeforeDeSerialize();
            foreach (DataColumn lCol in lTable.Columns)
            {
                // Only the first row is used; columns with no matching name are ignored, and
                // fields whose column is absent keep their current values.
                int lIdx = GetColumnIndex(lCol.ColumnName);
                if (lIdx != -1)
                {
                    SetColumnData(lIdx, lTable.Rows[0][lCol]);
                }
            }
            AfterDeSerialize();
            // inIgnoreInactives is always false on this path.
            LoadNestedCollections(lSet, inFullLoad, false);
        }

        /// <summary>
        /// An index row with this survey's values for every column the two share by name.
        /// </summary>
        public SurveyInfoRow NewSurveyInfoRow()
        {
            SurveyInfoRow lRow = new SurveyInfoRow();
            string[] lNames = SurveyInfoRow.GetObjectColumnNames();
            for (int i = 0; i < lNames.Length; i++)
            {
                // The reverse of NewFromInfoRow: i indexes the row's columns and lIdx this
                // survey's.
                int lIdx = GetColumnIndex(lNames[i]);
                if (lIdx != -1)
                {
                    lRow.SetColumnData(i, GetColumnData(lIdx));
                }
            }
            return lRow;
        }

        public override string ToString()
        {
            return mName;
        }
        #endregion

        #region SurveyObject methods
        internal override object GetColumnData(int inIdx)
        {
            // The index order follows sTypes and sNames, and an unknown index returns null.
            object lRet = null;
            switch (inIdx)
            {
                case 0: lRet = mID; break;
                case 1: lRet = mOrganizationID; break;
                case 2: lRet = mName; break;
                case 3: lRet = mDescription; break;
                case 4: lRet = mSealed; break;
                case 5: lRet = mCreatorName; break;
                case 6: lRet = mTimeCreated; break;
                case 7: lRet = mTimeModified; break;
                case 8: lRet = mTimeSealed; break;
                case 9: lRet = mRandomed; break;
                case 10: lRet = mHalfRandomed; break;
                case 11: lRet = mNextQuestionID; break;
                case 12: lRet = mReadOnly; break;
                // The deleted state is written as the raw int, so values other than 0 and 1
                // survive a save.
                case 13: lRet = mDeleted; break;
                case 14: lRet = mRestrictSPSS; break;
                case 15: lRet = mExtraText1; break;
                case 16: lRet = mExtraBool1; break;
                case 17: lRet = mExtraBool2; break;
                case 18: lRet = mExtraInt1; break;
                case 19: lRet = mExtraInt2; break;
                case 20: lRet = mSTGVersion; break;
                case 21: lRet = mNumOfQuestionsInPage; break;
                case 22: lRet = mVersion; break;
                case 23: lRet = mNextChapterID; break;
                case 24: lRet = mDefaultChapterDesc; break;
                case 25: lRet = mFlags; break;
                case 26: lRet = mNextAnswerID; break;
                case 27: lRet = mClientData; break;
                case 28: lRet = mComment; break;
                case 29: lRet = mExternalSystem; break;
                // Mode and client types are narrowed to byte to match their column types at 30 and
                // 36.
                case 30: lRet = (byte)mSurveyMode; break;
                case 31: lRet = mLocationStoreID; break;
                case 32: lRet = mSurveyFlags2; break;
                case 33: lRet = mStartWithLangID; break;
                case 34: lRet = mReportFlags; break;
                case 35: lRet = mSurveyFlags3; break;
                case 36: lRet = (byte)mClientTypes; break;
                case 37: lRet = mNumOfQuestionsPC; break;
                case 38: lRet = mNumOfQuestionsPDA; break;
                case 39: lRet = mDefTextPanelHeight; break;
                case 40: lRet = mDefAnswerPanelHeight; break;
                case 41: lRet = mULClassName; break;
                case 42: lRet = mULSource; break;
                case 43: lRet = mULAssembly; break;
                case 44: lRet = mULAssemblyData; break;
            }
            return lRet;
        }

        /// <summary>
        /// A value of the wrong type (DBNull included) leaves the field unchanged; only an unknown
        /// index returns false. The ID is set on the field, so loading does not restamp children.
        /// </summary>
        internal override bool SetColumnData(int inIdx, object inData)
        {
            bool lRet = true;
            switch (inIdx)
            {
                case 0: if (inData is Guid) mID = (Guid)inData; break;
                case 1: if (inData is string) mOrganizationID = (string)inData; break;
                case 2: if (inData is string) mName = (string)inData; break;
                case 3: if (inData is string) mDescription = (string)inData; break;
                case 4: if (inData is bool) mSealed = (bool)inData; break;
                case 5: if (inData is string) mCreatorName = (string)inData; break;
                case 6: if (inData is DateTime) mTimeCreated = (DateTime)inData; break;
                case 7: if (inData is DateTime) mTimeModified = (DateTime)inData; break;
                case 8: if (inData is DateTime) mTimeSealed = (DateTime)inData; break;
                case 9: if (inData is bool) mRandomed = (bool)inData; break;
                case 10: if (inData is bool) mHalfRandomed = (bool)inData; break;
                case 11: if (inData is int) mNextQuestionID = (int)inData; break;
                case 12: if (inData is bool) mReadOnly = (bool)inData; break;
                case 13: if (inData is int) mDeleted = (int)inData; break;
                case 14: if (inData is bool) mRestrictSPSS = (bool)inData; break;
                case 15: if (inData is string) mExtraText1 = (string)inData; break;
                case 16: if (inData is bool) mExtraBool1 = (bool)inData; break;
                case 17: if (inData is bool) mExtraBool2 = (bool)inData; break;
                case 18: if (inData is int) mExtraInt1 = (int)inData; break;
                case 19: if (inData is int) mExtraInt2 = (int)inData; break;
                case 20: if (inData is string) mSTGVersion = (string)inData; break;
                case 21: if (inData is int) mNumOfQuestionsInPage = (int)inData; break;
                case 22: if (inData is int) mVersion = (int)inData; break;
                case 23: if (inData is int) mNextChapterID = (int)inData; break;
                case 24: if (inData is string) mDefaultChapterDesc = (string)inData; break;
                // Both int and uint are accepted: the value is widened to long and cut back to 32
                // bits, so int -1 becomes uint 4294967295 with every bit kept.
                case 25: if (inData is int || inData is uint) mFlags = unchecked((uint)Convert.ToInt64(inData)); break;
                case 26: if (inData is int) mNextAnswerID = (int)inData; break;
                case 27: if (inData is string) mClientData = (string)inData; break;
                case 28: if (inData is string) mComment = (string)inData; break;
                case 29: if (inData is int) mExternalSystem = (int)inData; break;
                // Convert.ToByte takes a raw byte and a boxed enum alike before the cast back to
                // eSurveyMode.
                case 30: if (inData is byte || inData is eSurveyMode) mSurveyMode = (eSurveyMode)Convert.ToByte(inData); break;
                case 31: if (inData is int) mLocationStoreID = (int)inData; break;
                // Same int-or-uint handling as the first flags column.
                case 32: if (inData is int || inData is uint) mSurveyFlags2 = unchecked((uint)Convert.ToInt64(inData)); break;
                case 33: if (inData is int) mStartWithLangID = (int)inData; break;
                case 34: if (inData is int) mReportFlags = (int)inData; break;
                case 35: if (inData is int) mSurveyFlags3 = (int)inData; break;
                case 36: if (inData is byte || inData is eClientTypes) mClientTypes = (eClientTypes)Convert.ToByte(inData); break;
                case 37: if (inData is int) mNumOfQuestionsPC = (int)inData; break;
                case 38: if (inData is int) mNumOfQuestionsPDA = (int)inData; break;
                case 39: if (inData is int) mDefTextPanelHeight = (int)inData; break;
                case 40: if (inData is int) mDefAnswerPanelHeight = (int)inData; break;
                case 41: if (inData is string) mULClassName = (string)inData; break;
                case 42: if (inData is string) mULSource = (string)inData; break;
                case 43: if (inData is byte[]) mULAssembly = (byte[])inData; break;
                case 44: if (inData is byte[]) mULAssemblyData = (byte[])inData; break;
                // An index of 45 or -1 returns false and changes nothing.
                default: lRet = false; break;
            }
            return lRet;
        }

        internal override int GetNumOfCols()
        {
            return sTypes.Length;
        }

        internal override string GetColumnName(int inIdx)
        {
            // There is no range check: an index outside 0 to 44 throws IndexOutOfRangeException.
            return sNames[inIdx];
        }

        internal override Type GetColumnType(int inIdx)
        {
            return sTypes[inIdx];
        }
        #endregion
    }
}
