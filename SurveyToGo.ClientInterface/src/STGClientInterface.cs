/*
 * Declares the client-side object model as interfaces and enums only. IFolder leads to surveys,
 * subfolders and external items, and IInstance links back to its ISurvey and on to results,
 * questions, statistics, notification mails and surveyor, group and subject assignment. IResult
 * holds IResultAnswer and IResultAttachment objects, and access-control entries hang off
 * IACObject, which IExternalItem extends. Several members pair change tracking (Saved, IsDirty)
 * with an explicit write call (Save, Update with a reason and an out error). The list factories
 * create the typed empty lists that the assign, unassign and notify methods take as arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using SurveyToGo.ServerClientEnums;

namespace SurveyToGo.ClientInterface
{
    /// <summary>
    /// ewpfEmpty is the first member, so default(eWebPositionFormat) is ewpfEmpty;
    /// IWebInstance.PositionFormat returns this type.
    /// </summary>
    public enum eWebPositionFormat { ewpfEmpty, ewpfSmall, ewpfFull };

    public enum eUserGroup { User, Group, Both, Undefined };
    /// <summary>
    /// Bit flags: Organization 1, Surveyor 2 and Customer 4 are single bits, AllOrg 3 is
    /// Organization|Surveyor and All 7 sets all three. No member is 0, so default(eUserGroupType)
    /// matches no named value.
    /// </summary>
    [Flags()]
    public enum eUserGroupType { Organization = 1, Surveyor = 2, AllOrg = 3, Customer = 4, All  = 7 };

    /// <summary>
    /// The underlying values run from Day 0 to Year 4 and rise with the length of the span.
    /// </summary>
    public enum eTimePeriod { Day, Week, Month, Quarter, Year };

    /// <summary>
    /// Not a flags enum, so a value holds one status at a time; New is 0 and so is the default.
    /// </summary>
    public enum eTaskStatus { New, InProgress, Assigned, CancelRequest, Completed, Canceled, ReturnToSurveyor, Ready, Processing, Finished, Error, CancelApplication, Skipped };
    public enum eTaskType { Assigned, UserInitiated, Alternative };

    /// <summary>
    /// True is declared first and is therefore value 0, so default(eTriState) is True, not None.
    /// </summary>
    public enum eTriState { True, False, None };

    /// <summary>
    /// The explicit numbers keep each type's value fixed even if members are reordered. None is
    /// 255, the largest byte value, set apart from the 0 to 6 range of real types.
    /// </summary>
    public enum eUDFValueType { Integer = 0, ShortString = 1, List = 2, Boolean = 3, DateTime = 4, String = 5, Decimal = 6, None = 255 };
}

namespace SurveyToGo.ClientInterface.Base
{
    public interface IRefreshable
    {
        void Refresh();
    }

    /// <summary>
    /// ToXml and LoadFromXML form a pair, so a filter's criteria can be written to a string and
    /// read back into a filter of the same kind.
    /// </summary>
    public interface IFilter
    {
        void Clear();
        string ToXml();
        void LoadFromXML(string inXML);
    }

    /// <summary>
    /// Each member names one filter kind; eftExternalItemFilter corresponds to the
    /// IExternalItemFilter interface declared below.
    /// </summary>
    public enum eFilterType { eftSurvey, eftResults, eftLog, eftExternalItemFilter, eftTaskBatchFilter, eftTaskFilter, eftSurveyorSync };

    /// <summary>
    /// Save reports its outcome as a bool, and Saved exposes the saved state as a separate
    /// read-only property.
    /// </summary>
    public interface ISTGSavable
    {
        bool Saved { get; }
        bool Save();
    }
}

namespace SurveyToGo.ClientInterface.FileSystem
{
    /// <summary>
    /// A node in a folder tree: Parent points up and GetFolders lists children, while ID is an int,
    /// unlike the Guid IDs of external items.
    /// </summary>
    public interface IFolder
    {
        string Name { get;}
        string FullPath { get; }
        IFolder Parent { get; }
        int ID { get; }

        Surveys.ISurveys GetSurveys(Surveys.ISurveyFilter inFilter);
        Surveys.ISurveys GetSurveys();

        void MoveTo(IFolder inFolder);
        void Delete();

        IFolder CreateFolder(string inFolderName);
        IExternalItems GetExternalItems();
        IExternalItems GetExternalItems(IExternalItemFilter inFilter);
        
        /// <summary>
        /// The caller supplies the Guid, and that same Guid is the key for the IExternalItems Guid
        /// indexer.
        /// </summary>
        IExternalItem CreateNewExternalItem(Guid inID, eExternalSystem inSystem, int inExternalType);
        Surveys.ISurvey CreateSurvey(string inSurveyName);

        IFolders GetFolders();

        /// <summary>
        /// Returns its result only through the out Guid array, not through a return value.
        /// </summary>
        void GetAllSurveysFolder(out Guid[] outSurveyIDs);
    }

    /// <summary>
    /// this[int] and GetByFolderID both take an int. The indexer's parameter is idx, while
    /// GetByFolderID takes a value comparable to IFolder.ID, so the two calls are not
    /// interchangeable.
    /// </summary>
    public interface IFolders : Base.ISTGEnumBase
    {
        IFolder this[int idx] { get; }
        IFolder this[string name] { get; }

        IFolder GetByFolderID(int inFolderID);
    }

    public interface IExternalItems : Base.ISTGEnumBase
    {
        /// <summary>
        /// Items can be looked up by their Guid ID or by int position; the parameter type picks the
        /// overload.
        /// </summary>
        IExternalItem this[Guid id] { get;}
        IExternalItem this[int idx] { get; }
    }

    /// <summary>
    /// Redeclares ID with the same Guid type as IACObject.ID, so through an IExternalItem reference
    /// this declaration hides the inherited one.
    /// </summary>
    public interface IExternalItem : Security.IACObject
    {
        eExternalSystem ExternalSystem { get; }
        int ExternalType { get; }
        void MoveTo(IFolder inFolder);
        IFolder ParentFolder { get; }
        Guid ID { get; }
        void Delete();
        bool TakeOverAccess();
        bool Deleted { get; }
    }

    /// <summary>
    /// Adds the external system and an array of external type numbers to the IFilter contract,
    /// giving ToXml and LoadFromXML more criteria to carry.
    /// </summary>
    public interface IExternalItemFilter : Base.IFilter
    {
        int[] ExternalTypes { get; set; }
        eExternalSystem ExternalSystem { get; set; }
    }

}

namespace SurveyToGo.ClientInterface.Instances
{
    /// <summary>
    /// GetByID takes an int while IInstance.ID is a decimal, so an instance ID has to be converted
    /// before it can be passed here.
    /// </summary>
    public interface IInstances : Base.ISTGEnumBase
    {
        IInstance this[int idx] { get; }
        IInstance this[string name] { get; }
        IInstance GetByID(int inID);
        IInstance CreateNewInstance();
        bool Contains(Instances.IInstance inInstance);
    }

    /// <summary>
    /// Combines ISTGSavable's Saved/Save pair with the UDF container contract, so edits to Name or
    /// to UDF values go through the same Save call.
    /// </summary>
    public interface IInstance : Base.ISTGSavable, Surveys.IUDFContainer
    {
        decimal ID { get; }
        /// <summary>
        /// Activate takes a single flag, while ActivateOn takes a platform set plus a flag;
        /// ActiveOn returns the same eDeploymentPlatforms type that ActivateOn accepts.
        /// </summary>
        void Activate(bool inActivate);
        eDeploymentPlatforms ActiveOn { get; }
        void ActivateOn(eDeploymentPlatforms inPlatforms, bool inActivate);
        bool Active { get; }
        Surveys.ISurvey Survey { get; }
        IInstanceProps Properties { get; }
        IInstanceQuestions GetInstanceQuestions();
        Results.IResults GetResults();
        Results.IResult GetResult(int inSubjectID);
        string Name { get; set;}
        DateTime DateCreated { get; }
        IBasePlatformInstance GetPlatformInstance(eDeploymentPlatforms inPlatform);
        IInstanceStatistics GetStatistics();
        IInstanceAssignment GetInstanceAssignments();
        INotificationMails GetNotificationMails();
        /// <summary>
        /// Redeclares object.Equals on the interface; any implementing class already satisfies it
        /// through its inherited or overriding Equals.
        /// </summary>
        bool Equals(object inObject);
        DataTable GetDefaultQuotaProgress();
        DataTable GetAllQuotaProgress();
        DataTable GetQuotaProgressWithQaResp();

        /// <summary>
        /// Quota progress comes back as a DataTable; this overload takes a user ID string, and the
        /// next one takes a flag that matches the WithQaResp variant above.
        /// </summary>
        DataTable GetQuotaProgress(string inUserID);
        DataTable GetAnySurveyorQuotaProgress(bool inWithQaResp);

        Surveys.IBucketAndSubject[] GetBucketsSubjects(Surveys.IBucketsSurveyWire inWire, string inUserID, bool inWithQAResp);

        /// <summary>
        /// The three overloads take the same argument shapes as INotificationMail.Notify: flags
        /// only, one subject, or a subject list with flags.
        /// </summary>
        bool NotifyBySMS(eNotificationType inFlags);
        bool NotifyBySMS(Subjects.ISubject inSubject);
        bool NotifyBySMS(Subjects.ISubjectList inSubjectList, eNotificationType inFlags);
    }

    /// <summary>
    /// The low bits combine into presets: All 6 is Partial|NotStarted and Default 5 is
    /// OnlyNotNotified|NotStarted. Email 0x10 through ToAllSubjects 0x200 are separate bits, so
    /// Default|Email is 0x15, or 21.
    /// </summary>
    [Flags()]
    public enum eNotificationType { All = 6, OnlyNotNotified = 1, Partial = 2, NotStarted = 4, Default = 5, Email = 0x10, Subject = 0x20, Survey = 0x40, ViewSurveyResult = 0x80, ViewQuotaResult = 0x100, ToAllSubjects = 0x200 };

    /// <summary>
    /// GetPlatformInstance returns this base type; a caller casts to a derived interface such as
    /// IWebInstance to reach platform-specific members.
    /// </summary>
    public interface IBasePlatformInstance
    {
        IInstance Instance { get; }
    }

    /// <summary>
    /// Declares its own Refresh instead of extending IRefreshable, so it is accepted as
    /// IRefreshable only if the implementing class also implements that interface.
    /// </summary>
    public interface IInstanceStatistics
    {
        void Refresh();
        IInstance Instance { get; }
        int Assigned { get; }
        int CompletedTotal { get; }
        int CompletedAnonymous { get; }
        int CompletedAssigned { get; }
        int InProgressTotal { get; }
        int InProgressAnonymous { get; }
        int InProgressAssigned { get; }
        int FilteredTotal { get; }
        int FilteredAnonymous { get; }
        int FilteredAssigned { get; }
        int NotStartedTotal { get; }
        int NotStartedAssigned { get; }
        int MailOpen { get; } 
    }

    /// <summary>
    /// The int indexer's parameter is named id, and IBrand.ID is also an int.
    /// </summary>
    public interface IBrands: Base.ISTGEnumBase
    {
        IBrand this[int id] { get; }
        IBrand this[string name] { get; }
    }

    public interface IBrand
    {
        string Name { get; }
        string Left { get; }
        string Top { get; }
        string Right { get; }
        string Bottom { get; }
        int ID { get; }
    }

    public interface IWebInstance : IBasePlatformInstance
    {
        IBrand Brand { get; }
        string NonActivePage { get; }
        string ErrorPage { get; }
        string FinishPage { get; }
        string CancelPage { get; }
        string FilterPage { get; }
        string AlreadyConductedPage { get; }
        bool ShowCancel { get; }
        bool ShowHomeEnd { get; }
        string URL { get; }
        eWebPositionFormat PositionFormat { get; }
        /// <summary>
        /// A link can be built from a subject or from a ticket string.
        /// </summary>
        string CreateLink(Subjects.ISubject inSubject);
        string CreateLink(string inTicket);
    }

    /// <summary>
    /// Questions can be reached by position or by code name, and GetIdxByID and GetIdxByCodeName
    /// return int indexes.
    /// </summary>
    public interface IInstanceQuestions : Base.ISTGEnumBase
    {
        IInstanceQuestion this[int idx] { get; }
        IInstanceQuestion this[string codeName] { get; }
        int GetIdxByID(int inID);
        int GetIdxByCodeName(string inCodeName);
    }

    /// <summary>
    /// Extends the survey-level question with instance data: the result answers collected for it,
    /// either all of them or those matching an int question ID and an int value filter.
    /// </summary>
    public interface IInstanceQuestion : Surveys.IQuestion, Surveys.IUDFContainer
    {
        IInstance Instance { get; }
        Results.IResultAnswer[] GetResultAnswersByFilter(int inFilterQID, int inFilterValue);
        Results.IResultAnswer[] ResultAnswers { get; }
    }

    public interface INotificationMail
    {
        IInstance Instance { get; }
        eNotificationMailType Type { get; }
        IBrand Brand { get; }
        string From { get; }
        string CC { get; }
        string BCC { get; }
        string ReportTo { get; }
        string Subject { get; }
        string Message { get; }
        string LinkText { get; }
        bool RTL { get; }
        bool HTML { get; }
        string Name { get; }
        decimal ID { get; }
        bool Notify(eNotificationType inFlags);
        bool Notify(Subjects.ISubject inSubject);
        bool Notify(Subjects.ISubjectList inSubjectList, eNotificationType inFlags);
    }

    /// <summary>
    /// Unspecified is the first member and so the default; GetByType on INotificationMails takes
    /// this type.
    /// </summary>
    public enum eNotificationMailType { Unspecified, Regular, Reminder, StartedReminder, Last, RETRIEVE, THANKYOU };

    public interface INotificationMails : Base.ISTGEnumBase
    {
        /// <summary>
        /// The indexer key is a decimal, matching the decimal type of INotificationMail.ID.
        /// </summary>
        INotificationMail this[decimal id] { get; }
        INotificationMail GetDefualt();
        INotificationMail GetByType(eNotificationMailType inType);
    }

    public interface IIAssignable
    {
        IAssignments Assignments { get;}
    }

    public interface IInstanceAssignment
    {
        IInstance Instance { get; }

        /// <summary>
        /// The overloads grow step by step: history flag and end date, then subject type, then a
        /// store subject or a store with a user unique string, plus a user, and finally a flag for
        /// anonymous subjects.
        /// </summary>
        DataTable GetExecuteData();
        DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd);
        DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, eExecuteSubjectType inType, Subjects.IStoreSubject inSubject, Security.IUser inUser);
        DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, eExecuteSubjectType inType, Subjects.ISubjectStore inStore, string inUserUnique, Security.IUser inUser);
        DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, eExecuteSubjectType inType, Subjects.ISubjectStore inStore, string inUserUnique, Security.IUser inUser, bool inInludeAnonymous);
        DataTable GetAssignmentData(Subjects.ISubjectStore inStore, string inUserUnique, Security.IUser inUser);
        
        /// <summary>
        /// Takes a flag for saving to history; the overloads narrow the reset to a set of ticket
        /// strings, and then also to a subject type, store and user.
        /// </summary>
        bool ResetSubjectAssignments(bool inSaveToHistory);
        bool ResetSubjectAssignments(string[] inTickets, bool inSaveToHistory);
        bool ResetSubjectAssignments(string[] inTickets, bool inSaveToHistory, eExecuteSubjectType inType, Subjects.ISubjectStore inStore, Security.IUser inUser);
        
        bool UnAssignAllSurveyors();

        Security.IUsers AssignedSurveyors { get; }
        Security.IUsers AssignedProdSurveyors { get; }
        Security.IUsers AssignedTestSurveyors { get; }
        IAssignedItem[] AssignedSurveyorItems { get; }
        bool AssignSurveyorSubject(Security.IUser inUser, Subjects.IStoreSubject inSubject, eAssignmentMode inMode);
        bool AssignSurveyorSubject(Security.IUser inUser, Subjects.ISubjectStore inStore, string inSubjectUnique, string inSubjectName, eAssignmentMode inMode);

        /// <summary>
        /// Same as the overloads above, with an added int quota.
        /// </summary>
        bool AssignSurveyorSubject(Security.IUser inUser, Subjects.IStoreSubject inSubject, eAssignmentMode inMode, int inQuota);
        bool AssignSurveyorSubject(Security.IUser inUser, Subjects.ISubjectStore inStore, string inSubjectUnique, string inSubjectName, eAssignmentMode inMode, int inQuota);

        bool UnAssignSurveyorSubject(Security.IUser inUser, Subjects.IStoreSubject inSubject, eAssignmentMode inMode);
        bool UnAssignSurveyorSubject(Security.IUser inUser, Subjects.ISubjectStore inStore, string inSubjectUnique, eAssignmentMode inMode);

        Security.IGroups AssignedSurveyorGroups { get; }
        Security.IGroups AssignedProdSurveyorGroups { get; }
        Security.IGroups AssignedTestProdSurveyorGroups { get; }
        
        Subjects.IEMailSubjects AssginedEmailSubjects { get; }
        Subjects.IAnonymousSubjects AssginedAnonymousSubjects { get; }
        Subjects.IStoreSubjects AssignedStoreSubjects { get; }
        Subjects.ISubjectInstances SubjectAssignments { get; }
        void AssignSurveyorsAndGroups(Security.IUserList inUserList, Security.IGroupList inGroupList, eAssignmentMode inMode);
        /// <summary>
        /// Both mode arguments are nullable, so a caller can pass null for either, while
        /// AssignSurveyorsAndGroups requires a concrete mode.
        /// </summary>
        void UnAssignSurveyorsAndGroups(Security.IUserList inUserList, Security.IGroupList inGroupList, eAssignmentMode? inMode, eAssignmentMode? inNewMode);
                
        /// <summary>
        /// Each subject kind (email, anonymous, store and general) has a matching assign and
        /// unassign pair that takes its own typed list, built with the matching list factory.
        /// </summary>
        void AssignEmailSubjects(Subjects.IEMailSubjectList inSubjectList);
        void UnAssignEmaiSubjects(Subjects.IEMailSubjectList inSubjectList);
        
        void AssignAnonymosSubjects(Subjects.IAnonymousSubjectList inSubjectList);
        void UnAssignAnonymosSubjects(Subjects.IAnonymousSubjectList inSubjectList);

        void AssignStoreSubjects(Subjects.IStoreSubjectList inSubjectList);
        void UnAssignStoreSubjects(Subjects.IStoreSubjectList inSubjectList);

        void AssignSubjects(Subjects.ISubjectList inSubjectList);
        void UnAssignSubjects(Subjects.ISubjectList inSubjectList);

        void Refresh();
    }
    
    /// <summary>
    /// Has both User and Group properties plus an IsUser flag, the same shape IAccessEntry uses.
    /// Mode is a plain int here, unlike the eAssignmentMode parameters of the assign methods.
    /// </summary>
    public interface IAssignedItem
    {
        Security.IUser User { get;}
        Security.IGroup Group { get;}
        int Mode { get; }
        bool IsUser { get;}
    }

    public interface IAssignedItemInfo
    {
        string UserID { get;}
        bool IsUser { get;}
        decimal InstaceID { get;}
        Guid SurveyID { get;}
        string SurveyName { get;}
        int Mode { get;}
        string GroupName { get;}
    }

    /// <summary>
    /// Combines the enumerable base with IList and redeclares the int indexer, while adding a
    /// string-keyed indexer, so properties can be read and written by position or by key.
    /// </summary>
    public interface IInstanceProps : Base.ISTGEnumBase, System.Collections.IList
    {
        object this[int idx] { get;set;}
        object this[string key] { get; set;}
    }

    /// <summary>
    /// Assigned instances can be fetched for all, production or test assignments; GetExecuteData
    /// here takes no user argument, unlike the IInstanceAssignment overloads.
    /// </summary>
    public interface IAssignments
    {
        IInstances GetAssginedInstances();
        IInstances GetProdAssginedInstances();
        IInstances GetTestAssginedInstances();

        DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, Subjects.IStoreSubject inSubject);
        DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, Subjects.ISubjectStore inStore, string inUserUnique);
        DataTable GetExecuteData(bool inIncludeHistory, DateTime inHistoryEnd, Subjects.ISubjectStore inStore, string inUserUnique, bool inIncludeAnonymous);
        void UnassignAll();

        IAssignedItemInfo[] GetEffectiveAssginedItems();
    }
}

namespace SurveyToGo.ClientInterface.Misc
{
    /// <summary>
    /// Each factory extends IListFactory and returns an empty list of one element type, which the
    /// caller fills and passes to the assign and unassign methods.
    /// </summary>
    public interface IUserListFactory : IListFactory
    {
        Security.IUserList CreateEmptyList();
    }

    public interface IGroupListFactory : IListFactory
    {
        Security.IGroupList CreateEmptyList();
    }

    public interface IEMailSubjectListFactory : IListFactory
    {
        Subjects.IEMailSubjectList CreateEmptyList();
    }

    public interface IAnonymousSubjectListFactory : IListFactory
    {
        Subjects.IAnonymousSubjectList CreateEmptyList();
    }

    public interface IStoreSubjectListFactory : IListFactory
    {
        Subjects.IStoreSubjectList CreateEmptyList();
    }

    public interface ISubjectListFactory : IListFactory
    {
        Subjects.ISubjectList CreateEmptyList();
    }

    public interface ITaskListFactory : IListFactory
    {
        Tasks.ITaskList CreateEmptyList();
    }

    /// <summary>
    /// A parameter object can be created empty or rebuilt from an XML string.
    /// </summary>
    public interface IResultTableParamsFactory : IFactory
    {
        Surveys.IResultTableParams CreateNew();
        Surveys.IResultTableParams CreateFromXML(string inXML);
    }

    /// <summary>
    /// Declares one member per list factory interface above, in the same order, from UserList to
    /// TaskList.
    /// </summary>
    public enum eListFactoryType { UserList, GroupList, EMailSubjectList, AnonymousSubjectList, StoreSubjectsList, SubjectsList, TaskList };
    public enum eFactoryType { ResultTableParams };
}

namespace SurveyToGo.ClientInterface.Results
{
    public interface IResults : Base.ISTGEnumBase
    {
        IResult this[int idx] { get; }
        IResult CreateNewResult(Subjects.ISubject subject);
        IResult CreateNewResult();
        void Recalc();
        /// <summary>
        /// Returns success as a bool and any error text through outError; the reason string goes
        /// with the change, and the second overload adds a flag for recalculating the score when
        /// answers are dirty.
        /// </summary>
        bool Update(string inReason, out string outError);
        bool Update(string inReason, bool inRecalcScoreIfAnswersDirty, out string outError);
        IResult GetByID(int inSubjectID);
    }

    public interface IResult
    {
        System.Data.DataTable GetScoresRawData();
        System.Data.DataTable GetScoresAsMatrix();
        System.Data.DataTable GetBucketSubjectsRawData();

        /// <summary>
        /// A settable int array, while GetBucketSubjectsRawData returns the related data as a
        /// DataTable.
        /// </summary>
        int[] BucketSubjects { get;set;}

        /// <summary>
        /// GetViewAsInnerHtml has an extra footer-line flag, and WrapInnerHtml takes a title and
        /// inner HTML, so inner output can be wrapped later.
        /// </summary>
        string GetViewAsHtml(bool inRTLLayout, bool inUseHebrew);
        string GetViewAsInnerHtml(bool inRTLLayout, bool inUseHebrew, bool inAddFooterLine);

        string GetViewAsHtml(bool inRTLLayout, bool inUseHebrew, bool inIgnoreEmpty);
        string GetViewAsInnerHtml(bool inRTLLayout, bool inUseHebrew, bool inAddFooterLine, bool inIgnoreEmpty);

        string WrapInnerHtml(string inTitle, string inInnerHtml);

        bool IsDirty { get;}
        bool ReadOnly { get; }
        int ID { get; }
        string SubjectName { get; }
        bool Filtered { get; }
        Subjects.ISubject Subject { get; }
        string UserUnique { get; }
        string SubjectData { get; set; }
        string SubjStoreID { get; }
        string SubSubjStoreID { get; }
        string ExtRefNum { get; set; }
        Instances.IInstance Instance { get; }
        Surveys.ISurvey Survey { get; }
        IResultAnswers Answers { get; }
        IResultAnswer AddAnswer(Surveys.IQuestion inQuestion);
        IResultAnswer AddAnswer(Surveys.IQuestion inQuestion, int inIterationID);
        DateTime Created { get;}
        DateTime Submitted { get; }
        DateTime Uploaded { get; }
        string SurveyorName { get; }
        string[] SelectedAnswersText { get; }
        string SurveyorComment { get; }

        /// <summary>
        /// The setter takes a value only, while SetReviewerComment, SetSubjectStatus and
        /// SetSubjectData below each take a reason string as well.
        /// </summary>
        string ReviewerComment { get; set;}
        DateTime ReviewTime { get; }
        eSubjectStatus Status { get; set;}

        int RoundID { get; set; }
        DateTime VisitStart { get; set; }
        DateTime VisitEnd { get; set; }
        int LocationID { get; set; }
        
        bool Test { get; set; }
        short OrigUTCMins { get; }
        string FreeScenarioName { get; set; }
        IResultAttachments ResultAttachments { get; }

        /// <summary>
        /// Returns success as a bool and reports the file size limit through a separate out flag;
        /// the overloads take raw bytes with a name, or a file path.
        /// </summary>
        bool AddAttachment(eResultAttachmentType inType, Byte[] inData, string inName, string inDescription, int inQuestionID, bool inDoNotReport, out bool outFileSizeLimit);
        bool AddAttachment(eResultAttachmentType inType, string inFilePath, string inDescription, int inQuestionID, bool inDoNotReport, out bool outFileSizeLimit);
        bool AddLinkAttachment(eResultAttachmentType inType, string inURL, string inName, string inDescription, int inQuestionID, bool inDoNotReport);
        void SetSubjectData(string inReason, string inData);
        void SetSubjectStatus(string inReason, eSubjectStatus inStatus);
        void SetReviewerComment(string inReason, string inComment);
        void Recalc();
        /// <summary>
        /// eQuestionChanges is a flags enum, so changes combine: Clear|DoNotScore is 3.
        /// </summary>
        void MakeQuestionChanges(QuestionIterationInfo[] inQuestions, eQuestionChanges inChanges);

        bool Update(string inReason, out string outError);
        bool Update(string inReason, bool inRecalcScoreIfAnswersDirty, out string outError);

        IResultAnswer[] GetSelectedAnswers();
        double Latitude { get; }
        double Longitude { get; }
        bool RecalcQAScore();
        bool Resolve();
        bool RecalcQuotas();
        double QAScore { get; set; }
        Guid SurveyorID { get; set; }
        string SurveyorUserID { get; set; }
        bool QAManualCalc { get; set; }

        string InternalComment { get; set;}
        int ParentSubjectID { get; }
        string DisplayDeviceIndex { get; }
        string SurveyDisplayDeviceIndex { get; }
        int TaskID { get; }
    }

    public interface IResultAnswers: Base.ISTGEnumBase
    {
        IResultAnswer this[int idx] { get; }
        IResultAnswer GetByQuestionID(int inQuestionID);
        IResultAnswer GetByQuestionIDAndIterationId(int inQuestionId, int inIterationId);
    }

    /// <summary>
    /// Each response kind has a single and a Multi array property, covering string, bool, answer,
    /// int, decimal, DateTime and TimeSpan values.
    /// </summary>
    public interface IResultAnswer
    { 
        Surveys.IQuestion Question{ get;}
        bool HasAnswerData { get; }
        bool Answered { get; set; }
        bool DoNotScore { get; set; }
        bool DoNotReportOtherSpec { get; set; }
        bool DoNotReportComments { get; set; }

        string StringResponse { get;set;}
        string[] MultiStringResponse { get;set;}
        bool BoolResponse { get;set;}
        bool[] MultiBoolResponse { get;set;}
        string OrigCollectedData { get; }
        Surveys.IAnswer Response { get;set;}
        Surveys.IAnswer[] MultiAnswer { get;set;}
        Surveys.IAnswer[] MultiResponse { get; set; }
        int NumericResponse { get;set;}
        int[] MultiNumericResponse { get;set;}
        decimal DecimalResponse { get;set;}
        decimal[] MultiDecimalResponse { get;set;}
        DateTime DateTimeResponse { get;set;}
        DateTime[] MultiDateTimeResponse { get;set;}
        TimeSpan TimeSpanResponse { get;set;}
        TimeSpan[] MultiTimeSpanResponse { get; set; }

        string GetTopicComment(Surveys.ITopic inTopic);
        void SetTopicComment(Surveys.ITopic inTopics, string inValue);
        string GetAnswerAsText();
        string GetAnswerAsReviewText();
        string GetAnswerAsReportText();
        /// <summary>
        /// Returns the score as a double and the bonus types and values through two out arrays; the
        /// overload limits the score to one topic by index.
        /// </summary>
        double GetScoreValue(out eAnswerScoreBonus[] outBonusType, out double[] outBonusValue);
        double GetScoreValue(int inTopicIdx, out eAnswerScoreBonus[] outBonusType, out double[] outBonusValue);
        string OtherSpecify { get; set; }
        string AnswerComment { get; set; }
        void InitChoices(int inNumOfChoices);
        bool IsDirty { get;}
        int IterationId { get; }
        void ClearResponse();
    }

    public interface IResultAttachments : Base.ISTGEnumBase
    {
        IResultAttachment this[int idx] { get; }
    }

    /// <summary>
    /// The progress handler receives the attachment, a current position and a total size;
    /// ThreadGetData and one WriteToFile overload take it.
    /// </summary>
    public delegate void ResultAttachDataDownloadCompleteHandler(Results.IResultAttachment inResult, byte[] inData);
    public delegate void ResultAttachDataDownloadProgressHandler(Results.IResultAttachment inResult, int inCurrPos, int inTotalSize);

    /// <summary>
    /// None is the first member and so default(eResultAttachmentType) is None.
    /// </summary>
    public enum eResultAttachmentType { None, Picture, WAV, AVI, Text, Signiture}

    public interface IResultAttachment
    {
        Surveys.ISurvey Survey { get;}
        bool IsDirty { get; }
        bool IsLink { get; }

        eResultAttachmentFlags Flags { get; }
        bool IsArchived { get; }
        bool IsDataAvailable { get; }
        
        byte[] GetData();
        /// <summary>
        /// Takes completion and progress callbacks instead of returning the data; the completion
        /// handler receives the bytes.
        /// </summary>
        void ThreadGetData(ResultAttachDataDownloadCompleteHandler inCompleteHandler, ResultAttachDataDownloadProgressHandler inProgressHandler);

        byte[] Data { get;}
        int SubjectID { get;}
        string ResultSubjectData { get; }
        int Index { get; }

        Guid SurveyID { get;}
        int IterationID { get;}
        eResultAttachmentType Type { get; }
        DateTime ResultTimeStamp { get;}
        string Name { get;set;}
        int QuestionID { get;set;}
        int AttachID { get;}

        bool Delete();
        bool Deleted { get; }
        string Link { get; }
        string Description { get;set;}
        int Size { get;}
        string MimeType { get;}

        bool TooBig { get;}
        bool HideFromReports { get; set;}

        bool SetData(Byte[] inData);
        /// <summary>
        /// The out values let a caller read in chunks: advance inOffset by outBytesRead and stop
        /// once outIsEnd is true.
        /// </summary>
        Byte[] GetPart(int inOffset, int inSize, out int outBytesRead, out bool outIsEnd);

        bool WriteToFile(string inFileName);
        bool WriteToFile(string inFileName, ResultAttachDataDownloadProgressHandler inHandler);

        bool Update();
    }

    /// <summary>
    /// Bit flags: Clear 1, DoNotScore 2 and SetNULL 4 can be combined, and None 0 selects no
    /// change.
    /// </summary>
    [Flags()]
    public enum eQuestionChanges { None = 0, Clear = 1 , DoNotScore = 2, SetNULL = 4};

}

namespace SurveyToGo.ClientInterface.Security
{
    /// <summary>
    /// Access can be granted per group or per user. CreateEntryList returns an IAccessEntryList
    /// that SetList accepts, so a caller can build a full list and apply it in one call.
    /// </summary>
    public interface IACObject
    {
        Guid ID { get; }
        void AddEntry(Security.IGroup inGroup, eSTGAccessType inType);
        void AddEntry(Security.IUser inUser, eSTGAccessType inType);
        bool CopyAccessFrom(Security.IACObject inObject);
        eSTGAccessType GetEffectiveUserAccess(Security.IUser inUser);
        eSTGAccessType GetGroupAccess(Security.IGroup inGroup);
        Security.IAccessList GetAccessList();
        Security.IAccessEntryList CreateEntryList();
        bool SetList(Security.IAccessEntryList inList);
    }

    /// <summary>
    /// An entry can be reached by position, by group or by user.
    /// </summary>
    public interface IAccessList : Base.ISTGEnumBase
    {
        IAccessEntry this[int inIdx] { get; }
        IAccessEntry this[Security.IGroup inGroup] { get; }
        IAccessEntry this[Security.IUser inUser] { get; }

        IUserList UserList { get; }
        IGroupList GroupList { get; }
        IACObject Object { get; }
    }

    /// <summary>
    /// IsUser says whether the entry carries a User or a Group, and DeleteEntry has a matching
    /// Deleted flag.
    /// </summary>
    public interface IAccessEntry
    {
        bool IsUser { get; }
        IGroup Group { get; }
        IUser User { get; }
        eSTGAccessType AccessType { get; }
        bool Deleted { get; }
        void DeleteEntry();
    }

    /// <summary>
    /// Add has three forms (an existing entry, or an access type with a group or a user), and Add
    /// and Remove report success as a bool.
    /// </summary>
    public interface IAccessEntryList
    {
        void Clear();
        int Count { get; }
        IAccessEntry[] ToArray();
        bool Add(IAccessEntry inEntry);
        bool Add(eSTGAccessType inType, Security.IGroup inGroup);
        bool Add(eSTGAccessType inType, Security.IUser inUser);
        bool Remove(IAccessEntry inUser);
    }
}
