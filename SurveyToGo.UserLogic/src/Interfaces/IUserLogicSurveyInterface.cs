/*
 * Declares the contract through which user logic reads and changes a running survey: answers per
 * question and optional iteration, the visibility and display text of answers, topics, questions
 * and chapters, subject record fields and dates, attachments and database-backed list filling,
 * navigation, language, GPS, serial ports, child surveys and quotas. IVariables adds a named store
 * of DVar values, and the enums below type the page, date, platform, info, prompt and quota
 * arguments these members take. Only signatures are declared here; all behavior comes from
 * whatever class implements them.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using SurveyToGo.UserLogic.Impl;

namespace SurveyToGo.UserLogic.Interfaces
{
    [HideMe]
    public interface IUserLogicSurveyInterface
    {
        void ReportError(string inError);
        IULValues GetULValues();

        bool IsEmulator { get; }
        bool IsReviewer { get; }
        
        // functions used to access information within the context of the user logic
        string GetSubjectAnswerAdditionalData(int inQuesIdx, int? inIterationID);
        /// <summary>
        /// Answer members take a question index plus a nullable iteration ID; IDs for a position
        /// come from GetIterationIdByIdx, and GetCurrentIterationID and SetCurrentIterationID read
        /// and move the current one.
        /// </summary>
        void SetSubjectAnswerData(int inQuesIdx, string inData, string inAdditionalText, int? inIterationID);

        /// <summary>
        /// The plural setters apply one inVisible flag to every index in the array; the singular
        /// forms and the Any... queries work on one question at a time.
        /// </summary>
        void SetAnsersVisible(int inQuesIdx, int[] inAnsIdx, bool inVisible);

        /// <summary>
        /// Mark an answer as visible or not visible.
        /// </summary>
        /// <param name="inQuesIdx">Question index</param>
        /// <param name="inAnsIdx">Answer index</param>
        /// <param name="inVisible">Mark as visible or not visible?</param>
        void SetAnserVisible(int inQuesIdx, int inAnsIdx, bool inVisible);
        bool IsAnswerVisible(int inQuesIdx, int inTopicIdx);
        bool AnyAnswerVisible(int inQuesIdx);

        void SetTopicsVisible(int inQuesIdx, int[] inTopicIdx, bool inVisible);
        void SetTopicVisible(int inQuesIdx, int inTopicIdx, bool inVisible);
        bool IsTopicVisible(int inQuesIdx, int inTopicIdx);
        bool AnyTopicVisible(int inQuesIdx);

        string GetPageText(ePageType inPage);
        void SetPageText(ePageType inPage, string inText);
        eULQuestionType GetQuestionType(int inQuesIdx);
        /// <summary>
        /// GetResponseType returns an eQResponseType whose Multi... members line up by name with
        /// the four typed accessor families below.
        /// </summary>
        eQResponseType GetResponseType(int inQuesIdx);
        bool SubjectAnswerContainsChoiceID(int inQuesIdx, int inChoice, int? inIterID);
        bool SubjectAnswerContainsChoiceNumeric(int inQuesIdx, int inChoice, int? inIterID);
        bool SubjectAnswerContainsChoiceDecimal(int inQuesIdx, decimal inChoice, int? inIterID);
        bool SubjectAnswerContainsChoiceString(int inQuesIdx, string inChoice, int? inIterID);
        /// <summary>
        /// Each typed family pairs an array getter with an array setter and a
        /// SubjectAnswerContainsChoice... test for a single value; only the ID setter also takes
        /// additional data.
        /// </summary>
        int[] SubjectAnswerChoicesIDs(int inQuesIdx, int? inIterationID);
        void SetSubjectAnswerChoicesIDs(int inQuesId, int[] inChoices, string inAdditionalData, int? inIterationID);
        int[] SubjectAnswerChoicesNumeric(int inQuesIdx, int? inIterationID);
        void SetSubjectAnswerChoicesNumeric(int inQuesIdx, int[] inChoices, int? inIterationID);
        decimal[] SubjectAnswerChoicesDecimal(int inQuesIdx, int? inIterationID);
        void SetSubjectAnswerChoicesDecimal(int inQuesIdx, decimal[] inChoices, int? inIterationID);
        string[] SubjectAnswerChoicesString(int inQuesIdx, int? inIterationID);
        void SetSubjectAnswerChoicesString(int inQuesIdx, string[] inChoices, int? inIterationID);
        void ClearWasAnswered(int inQuesIdx, int? inIterationID);
        void ClearAnswer(int inQuesIdx, int? inIterationID);
        int PrevQuestionIdx(int inQuesIdx);
        DataRow GetSubjectRow();
        DataRow GetBaseSubjectRow();
        DataRow GetSubjectRow(int inStoreID, string inSubStoreID, string inUserUnique);
        DataRow GetLocationRow();
        DataRow GetLocationRowByID(int inLocationID);
        /// <summary>
        /// Success is reported through outIsOK next to the returned index, so check it before using
        /// the index; the ByCode variant matches on answer code instead of answer text.
        /// </summary>
        int GetAnswerIdx(int inQuesIdx, string inAnswerText, out bool outIsOK);
        int GetAnswerIdxByCode(int inQuesIdx, string inAnswerCode, out bool outIsOK);
        string GetAnswerCode(int inQuesIdx, int inAnsIdx);
        bool IsOtherSpec(int inQuesIdx, int inAnsIdx);
        string GetAnswerText(int inQuesIdx, int inAnsIdx);
        string GetAnswerDisplayText(int inQuesIdx, int inAnsIdx);
        /// <summary>
        /// Answers, topics and questions each expose a fixed text and a display text, and only the
        /// display text has a setter.
        /// </summary>
        void SetAnswerDisplayText(int inQuesIdx, int inAnsIdx, string inText);
        string GetTopicText(int inQuesIdx, int inTopicIdx);
        string GetTopicDisplayText(int inQuesIdx, int inTopicIdx);
        void SetTopicDisplayText(int inQuesIdx, int inTopicIdx, string inText);
        string GetQuestionText(int inQuesIdx);
        string GetQuestionDisplayText(int inQuesIdx);
        void SetQuestionDisplayText(int inQuesIdx, string inText);
        /// <summary>
        /// The format variant takes DVar arguments as params, so values can be listed directly
        /// after the question index.
        /// </summary>
        void SetQuestionDisplayTextFormat(int inQuesIdx, params DVar[] inParams);
        ePlatform GetPlatform();
        int GetServerAnswerCount(int inQuestionIdx, object inValue, eComparisonOps inComparision);
        int[] GetCurrPageQuestions();
        NameValueCollection GetExternParams();
        DVar GetQuestionUDF(int inQuestionIdx, string inUDFName);
        DVar GetInstanceUDF(string inUDFName);
        string[] GetList(string inListID);
        /// <summary>
        /// GetInfo selects one value named by eInfoType and returns it as a DVar.
        /// </summary>
        DVar GetInfo(eInfoType inType);
        object StoreFunc(int inStoreID, int inFuncCode, object[] inParams);

        eSurveyStatus SurveyStatus { get; }
        string GetSubjectData();
        void SetSubjectData(string inData);
        string GetSubjectExtRefNum();
        void SetSubjectExtRefNum(string inExtRefNum);
        DateTime GetDate(eDateType inDateType);
        void SetDate(eDateType inDateType, DateTime inValue);
        double GetQAScore();
        void SetQAScore(double inQAScore);
        string GetSurveorComment();
        void SetSurveyorComment(string inComment);
        string GetFreeScenarioName();
        void SetFreeScenarioName(string inScenarioName);
        void AppendSurveyorComment(string inAddition);
        bool ShowAddUserAttachment { get; set; }
        void SetSubjectLocationID(int inLocationID, int inLocationStoreID);
        ITopBanner TopBanner { get; }
        ITask Task { get; }
        IVariables Vars { get; }
        ITimers Timers { get; }
        IFileMonitors FileMonitors { get; }

        IChapterInfo GetQuestionChapter(int inQuestionIdx);
        /// <summary>
        /// Chapters are looked up by index in GetChapter and by ID in GetChapterUsingID; pass the
        /// kind of number each one names.
        /// </summary>
        IChapterInfo GetChapter(int inChapterIdx);
        IChapterInfo GetChapterUsingID(int inChapterID);
        IChapterInfo GetRootChapter();
        IChapterInfo[] GetAllChapters();
        void UpdateTOC();
        bool GetChapterVisiblity(int inChapterIdx);
        void SetChapterVisiblity(int inChapterIdx, bool inVisible);

        string GetAttachmentFileName(string inAttachmentName);
        IExtensionDll GetExtension(string inAttachmentName);
        /// <summary>
        /// The attach members return a bool and describe a failure through outError; inCopy and
        /// inLinkToQuestion are chosen per call.
        /// </summary>
        bool AttachFileToSubject(string inFileName, bool inCopy, string inDescription, string inName, bool inLinkToQuestion, out string outError);
        bool AttachLinkToSubject(string inURL, string inDescription, string inName, bool inLinkToQuestion, int inQuestionID, string inExt, out string outError);
        bool AttachWithPrompt(bool inCopy, string inPrompt, string inDesc, string inName, bool inLinkToQuestion, out string outError);
        int GetUserAttachCount();
        int FillListFromUL(IListSource ioList, string inName, int inQuestionIdx);
        
        /// <summary>
        /// Database-backed members take the query pieces as separate strings for columns, where,
        /// order and group; the FillList... forms also take text and value expressions for the list
        /// items and write into ioList.
        /// </summary>
        DataTable GetDBAttachment(string inAttahmentName, string inDBPass, string inTable, string inColumns, string inWhere, string inOrder, string inGroup);
        int FillListFromDBAttachment(IListSource ioList, string inAttahmentName, string inDBPass, string inTable, string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy);
        DataTable GetDBLocation(string inColumns, string inWhere, string inOrder, string inGroup);
        int FillListFromLocation(IListSource ioList, string inTextExp, string inValueExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy);

        DataTable GetDBStore(string inStoreName, string inColumns, string inWhere, string inOrder, string inGroup);
        int FillListFromStore(IListSource ioList, string inStoreName, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy);
        
        DataTable GetDBSubjectStore(string inColumns, string inWhere, string inOrder, string inGroup);
        int FillListFromSubjectStore(IListSource ioList, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup, bool inDefaultGroupBy);
        
        /// <summary>
        /// This FillListFromStore overload selects the store by ID and sub-store name instead of
        /// store name and has no inDefaultGroupBy argument.
        /// </summary>
        int FillListFromStore(IListSource ioList, int inStoreID, string inSubStore, string inTextExp, string inValExp, string inWhere, string inOrder, string inGroup);


        void ResetQuestion(int inQuestionIdx);
        void ResetSubject();
        void SaveSubject();
        void StopSubject();
        void CancelSubject();
        void StopSubjectWithMessage();
        IUserAccessiable GetParent();

        /// <summary>
        /// inJustVisible limits the count to visible answers or topics, which ties it to the
        /// visibility setters above.
        /// </summary>
        int GetAnswerCount(int inQuestionIdx, bool inJustVisible);
        int GetTopicCount(int inQuestionIdx, bool inJustVisible);
        void GetRange(int inQuestionIdx, out int outMin, out int outMax);
        ISerial GetSerial(string inPort);
        ISerial TryGetSerial(string inPort);
        /// <summary>
        /// GetSupportFlags returns an eULSupportFlags bit set; test one feature with a bitwise AND,
        /// e.g. (flags &amp; eULSupportFlags.GPS) != 0, before relying on the GPS, serial, camera
        /// or process members below.
        /// </summary>
        eULSupportFlags GetSupportFlags();

        string GetUserFile(bool inOpen, string inPrompt);
        string CreateFile(string inDir);

        string[] GetAttachments();
        string[] GetAttachmentNames();
        bool RemoveAttachment(string inPath);
        string GetAttachmentByName(string inName);
        bool BrowseTo(string inURL);

        bool RunProcess(string inProcName, string inParams);
        bool RunFile(string inProcName, string inParams);

        /// <summary>
        /// Both overloads give longitude before latitude; the second takes each as degrees, minutes
        /// and seconds instead of a single double.
        /// </summary>
        ISimpleCoordinates CreateCoordinates(double inLongitude, double inLatitude);
        ISimpleCoordinates CreateCoordinates(int inLongDegrees, int inLongMinutes, double inLongSeconds, int inLatDegrees, int inLatMinutes, double inLatSeconds);
        ISimpleCoordinates GetSubjectGPSCoordinates();
        void SetSubjectGPSCoordinates(ISimpleCoordinates inCoordinates);
        ICoordinates GetGPSCoordinates();
        IGPSInfo GetGPSInfo();
        bool OpenGPS();
        bool GPSOpen { get; }
        bool CloseGPS();
        void ShowCamera();
        void Sleep(int inMilliSeconds);
        void Prompt(string inPrompt);

        eAskResult Ask(string inPrompt, eAskButtons inButtons);

        Guid CreateGUID();
        void DoCustomAction(string inActionName);

        int FillListFromChildSurveys(IListSource ioList, string inChildName, bool inIncludeComplete, bool inIncludeIncomplete);
        int FillListFromChildSurveysNames(IListSource ioList);
        void StartChildSurvey(string inChildName);
        void DeleteChildSurvey(string inChildName, int inSubjectID);
        void EditChildSurvey(string inChildName, int inSubjectID);
        int GetChildSurveyCount(string inChildName);
        int[] GetChildSurveys(string inChildName, bool inComplete, bool inIncomplete);

        bool IsQuestionIncludedInScores(int inQuestionIdx);
        void SetQuestionIncludedInScores(int inQuestionIdx, bool inIncluded);

        string GetLastError();

        void SortAnswers(int inQuestionIdx);
        void SortTopics(int inQuestionIdx);

        int[] RandomizeArray(int[] inArray);
        /// <summary>
        /// RandomizeAnswers and RandomizeTopics take the order as an explicit int array, such as
        /// one built by RandomizeArray or CreateRandomPositionArray.
        /// </summary>
        void RandomizeAnswers(int inQuestionIdx, int[] inOrder);
        void RandomizeTopics(int inQuestionIdx, int[] inOrder);
        int[] CreateRandomPositionArray(int inSize, int inStartValue);

        DateTime FixTime(DateTime dateTime);

        void SetCurrentIterationID(int inIteration);
        int GetCurrentIterationID();
        string GetCurrentIterationName();
        int GetCurrentIterationIdxUser();

        string GetSubjectAnswerData(int inQuesIdx, int? inIteration);

        bool WasAnswered(int inQuesIdx, int? inIterationID, bool inTakeNullIntoAccount);
        int GetIterationIdByIdx(int inQuesIdx, int inIdx);

        bool IsGoingBack();

        bool IsDefaultLanguage();
        string GetCurrentLanguageID();
        string GetCurrentLanguageNetCode();
        string GetCurrentLanguageName();
        int FillListFromAvailableLanguages(IListSource ioList);
        /// <summary>
        /// Languages can be chosen by ID or by net code; both setters and
        /// TryToSetLangByCurrentSetting report the outcome as a bool.
        /// </summary>
        bool SetLanguageByID(string inLangID);
        bool SetLanguageByNetCode(string inLangCode);
        bool TryToSetLangByCurrentSetting();
        string GetCurrentUINetCode();
        string GetCurrentNetCode();

        // hack for the TR functions
        int GetFirstQuestionShowing();

        /// <summary>
        /// The Goto members take indices, not IDs, like GetChapter and the question members above.
        /// </summary>
        void GotoQuestion(int inQuestionIndex);

        void GotoChapter(int inChapterIdx);

        void GotoNext();

        void GotoPrev();
        object GetEEQ(int inQuestionIndex);
        IUIMgr GetUIMgr();
        IConnectionMgr GetConnectionMgr();
        /// <summary>
        /// One overload takes a survey Guid and returns an IExternalQuotaMgr; the parameterless one
        /// returns an IQuotaMgr.
        /// </summary>
        IExternalQuotaMgr GetQuotaMgr(Guid inSurveyID);

        IQuotaMgr GetQuotaMgr();
    }
    
    /// <summary>
    /// Named variable store: the indexer reads and writes DVar values by name, and Clear and
    /// IsDefined take the same name.
    /// </summary>
    public interface IVariables
    {
        int Count { get; }
        string[] Names { get; }
        DVar this[string inVariableName] { get; set; }
        void Clear(string inVariableName);
        bool IsDefined(string inVariableName);
    }
    

    /// <summary>
    /// Selects which page text GetPageText and SetPageText read or write.
    /// </summary>
    public enum ePageType { Cancel, Error, Filter, Finish, NonActive, AlreadyConducted }

    /// <summary>
    /// Selects which subject date GetDate and SetDate read or write.
    /// </summary>
    [HideMe]
    public enum eDateType { Start, End, Visit, Timestamp, Submit, Upload, VisitStart, VisitEnd }

    /// <summary>
    /// Flags to MARK/UNMARK the PLATFORM.
    /// To mark both PC and PDA, use (ePlatform.PC | ePlatform.PDA) or just ePlatform.AllWindows.
    /// </summary>
    [Flags]
    public enum ePlatform 
    { 
        None    = 0x0000,
        Web     = 0x0001, 
        PC      = 0x0002, 
        PDA     = 0x0004, 
        MobileWeb = 0x0008,
        SmartPhone = 0x0010,
        Android   = 0x0020,
        /// <summary>
        /// 0x1F is Web | PC | PDA | MobileWeb | SmartPhone (1+2+4+8+16 = 31), so it leaves out only
        /// Android.
        /// </summary>
        AllWindows = 0x001F,
        /// <summary>
        /// 0x22 is PC | Android (2+32 = 34).
        /// </summary>
        AllJSEnabled = 0x0022,
        /// <summary>
        /// 0x3F sets all six single-platform bits (1+2+4+8+16+32 = 63).
        /// </summary>
        All = 0x003F
    }

    /// <summary>
    /// Passed to GetInfo to choose which value it returns.
    /// </summary>
    public enum eInfoType { SurveyName, SurveyorName, Ticket, SID, SurveyIndex, DeviceIndex,
        DisplaySurveyIndex, DisplayDeviceIndex, 
        SurveyID, SurveyDescription, SurveyClientData, SurveyorExtRefID }

    public enum eAskResult { None, OK, Yes, No, Cancel }
    public enum eAskButtons { OKCancel, YesNoCancel, YesNo }

    public enum eQuotaExceedType { None, ExceedTarget, ExceedExceed }
    public enum eQuotaExceedActionType { None, Cancel, Filter }
    public enum eQuotaFilledResult { Default, Filter, Cancel, Nothing }


    /// <summary>
    /// Pairs an item index with a Values string.
    /// </summary>
    public struct ItemVisibleRef
    {
        public int ItemIdx;
        public string Values;
    }


}
