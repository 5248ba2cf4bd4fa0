/*
 * Holds the client-side state of a SOAP proxy for the WSDBMain web service. It keeps a long run of
 * SendOrPostCallback fields and completed-event handler fields named after service operations,
 * plus a flag for credential bookkeeping and two SOAP header values. The constructor points Url at
 * a default address and uses IsLocalFileSystemWebService to decide whether default credentials
 * start on. The Url and UseDefaultCredentials properties hide the base ones with new so that
 * useDefaultCredentialsSetExplicitly stays in step. Setting UseDefaultCredentials marks that flag,
 * and moving Url from a local to a non-local address turns default credentials off only while the
 * flag is unmarked. The two header properties store and return their backing fields.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// A SendOrPostCallback is a delegate that takes one object state argument and returns
        /// nothing, which is the shape SynchronizationContext.Post and
        /// AsyncOperation.PostOperationCompleted accept. Like the other fields in this block, it
        /// holds null until something assigns it. Invoking it while it is null throws
        /// NullReferenceException, so it has to be assigned before it is invoked.
        /// </summary>
        private System.Threading.SendOrPostCallback GetRoundsByExtRefNumOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRoundByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsRoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateRoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyOpenRoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyOpenRoundWithNonDefaultOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllSurveyRoundsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSurveyNonDefaultRoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback OpenRoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveRoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsSurveyRoundBySurveysOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsSurveyRoundByRoundsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DelSurveyRoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveysRoundOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSubjectsRoundIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubjectScoreDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetURLAndMapHelperOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyorsSyncOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsSurveyorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyorByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyorByUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQAResponsibleUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsQAResponsibleOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsQAResponsibleUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback DelQAResponsibleUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsMapLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DelUserPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLogEntriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestErrorNotifyOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestMailNotifyOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestDBConnectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestTransferUnitOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestAssemblyCacheOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestLogsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCALUsageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCALUsageFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveExcludedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearExcludedOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddExcludedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClientCALsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSubjectAnswersOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindResultsXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultsCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteResultsOperationCompleted;
        
        /// <summary>
        /// DeleteResults1 has a field separate from DeleteResults, so a callback stored for one of
        /// these two operations is not reached through the other's field.
        /// </summary>
        private System.Threading.SendOrPostCallback DeleteResults1OperationCompleted;
        
        private System.Threading.SendOrPostCallback RestoreResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubjectAnswersCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetInstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetInstanceAttribsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetClientInstancePropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyInstancesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstanceHeadersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstanceFullOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstanceAndClientPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstancesCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteInstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyIdByInstanceIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback QuickBucketTargetUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGlobalQuotaProgressOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubjectBucketReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQuotaProgressOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubjectIDsForBucketsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAnySurveyorQuotaProgressOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubjectBucketSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetSurveyorBucketsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveBucketsByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExecutesSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTicketMailOpenedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExcecuteInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetExecuteInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBrandsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteBrandOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetBrandOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsNewerMSIOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNewstMsiOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNewstExeOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsNewerPPCVerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPPCcabOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback AADBGTestOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestCheckHostnameOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPerfTraceOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestConnectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestSignOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestOperationCompleted;
        
        private System.Threading.SendOrPostCallback RelevantTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestAllMailOperationCompleted;

        private System.Threading.SendOrPostCallback GetSurveyorPackageBlocksOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBlockOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyorPackageByVerBlocksOperationCompleted;

        private System.Threading.SendOrPostCallback GetUDFDescriptorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUDFDescriptorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveDescriptorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUDFValuesForSurveyOperationCompleted;
        
        private System.Threading.SendOrPostCallback CopySurveyAssignmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUDFValuesForSurveyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUDFValuesForInstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyAttachmentHeadersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyAttachmentIDByExtRefNumOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSurveyAttachmentHeadersOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteAttachementOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyAttachmentDataHeaderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyAttachmentWithVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyAttachmentByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSurveyAttachmentByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSurveyAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateSurveyAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendSurveyAttachmentOperationCompleted;

        private System.Threading.SendOrPostCallback SubjectStartedSurveyOperationCompleted;

        private System.Threading.SendOrPostCallback GetEffectiveProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfileByScopeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DelUserProfilesByPropertyGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveUserProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubjectsHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsSubjectCustomActionHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRoundsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterFullOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemindPasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyOrgOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrgPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOrgPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManagedOrgsTestOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManagedOrgsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManagedOrgsWithNamesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChildOrgPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrgWithPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrgWithPropsMailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocationPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyorPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddLocationPropOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSurveyorPropOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateLocationPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSurveyorPropsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFeaturesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrgFeaturesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateOrgFeaturesOperationCompleted;

        private System.Threading.SendOrPostCallback GetStoreDataOperationCompleted;
        private System.Threading.SendOrPostCallback GetLocationsInfoOperationCompleted;
        private System.Threading.SendOrPostCallback GetLocationInfoOperationCompleted;
        private System.Threading.SendOrPostCallback GetSubjectMailDataOperationCompleted;
        private System.Threading.SendOrPostCallback GetTaskLocationInfoOperationCompleted;
        private System.Threading.SendOrPostCallback GetLocationsNameAndIDsOperationCompleted;

        
        private System.Threading.SendOrPostCallback PumpDBOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetFolderNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetFolderDescOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFolderContentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllSurveysFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteItemFromFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindItemsOperationCompleted;

        private System.Threading.SendOrPostCallback GetSurveyInfoRowOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyUserLogicOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyXmlByIdParamsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSurveyOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSurveyDataFromXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveSurveyAsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSurveyOperationCompleted;
        
        /// <summary>
        /// DeleteSurvey1 and DeleteSurvey likewise hold separate callbacks, so assigning one leaves
        /// the other as it was.
        /// </summary>
        private System.Threading.SendOrPostCallback DeleteSurvey1OperationCompleted;
        
        private System.Threading.SendOrPostCallback RestoreSurveyOperationCompleted;

        private System.Threading.SendOrPostCallback GetSubjectStatusForVerificationOperationCompleted;
        private System.Threading.SendOrPostCallback GetSubjectDataOperationCompleted;
        private System.Threading.SendOrPostCallback GetSubjectDataCountOperationCompleted;
        private System.Threading.SendOrPostCallback GetSubjectDataIDsOperationCompleted;
        private System.Threading.SendOrPostCallback FindSurveysOperationCompleted;
        private System.Threading.SendOrPostCallback SetSurveyModeOperationCompleted;
        private System.Threading.SendOrPostCallback GetInfoUrlOperationCompleted;
        private System.Threading.SendOrPostCallback ShouldReportStateOperationCompleted;
        private System.Threading.SendOrPostCallback ReportStateOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateSubjectsOperationCompleted;
        private System.Threading.SendOrPostCallback SetSubjectInfoOrgWideOperationCompleted;
        private System.Threading.SendOrPostCallback SetSubjectInfoOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendResultAttachmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddResultsAttachmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddResultsDataPDAOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddResultsDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultAttachmentPartOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllResultAttachmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ArchiveAttachmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback LinkfyAttachmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultAttachmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteResultAttachmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateResultAttachmentsOperationCompleted;

        private System.Threading.SendOrPostCallback GetResultDataOperationCompleted;

        private System.Threading.SendOrPostCallback GetFormattedResultsOperationCompleted;
        private System.Threading.SendOrPostCallback GetBatchFormattedResultsOperationCompleted;
        private System.Threading.SendOrPostCallback GetBatchFormattedFileOperationCompleted;
        private System.Threading.SendOrPostCallback GetFormattedResultsFileOperationCompleted;

        private System.Threading.SendOrPostCallback GetXmlResultsForExportOperationCompleted;

        private System.Threading.SendOrPostCallback GetBulkResultsOperationCompleted;
        private System.Threading.SendOrPostCallback GetBulkResultsParamsOperationCompleted;
        
        /// <summary>
        /// Records whether the use of default credentials has been settled. It is true once the
        /// UseDefaultCredentials setter has run, or once the constructor starts with an address
        /// that IsLocalFileSystemWebService does not accept. While it is false, the Url setter may
        /// switch default credentials off; once it is true, Url changes leave them alone. As a bool
        /// field it starts false, and that matters because the constructor's Url assignment runs
        /// before either constructor branch sets it.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;

        /// <summary>
        /// Each of these fields is typed with its own completed-event delegate and starts null.
        /// Assigning with = replaces what was stored, and += builds an invocation list. -= removes
        /// the last matching entry and leaves null once nothing remains. Invoking a field while it
        /// is null throws NullReferenceException.
        /// </summary>
        private GetRoundsByExtRefNumCompletedEventHandler getRoundsByExtRefNumCompletedHandler;
        private GetRoundByIDCompletedEventHandler getRoundByIDCompletedHandler;
        private InsRoundCompletedEventHandler insRoundCompletedHandler;
        private UpdateRoundCompletedEventHandler updateRoundCompletedHandler;
        private GetSurveyOpenRoundCompletedEventHandler getSurveyOpenRoundCompletedHandler;
        private GetSurveyOpenRoundWithNonDefaultCompletedEventHandler getSurveyOpenRoundWithNonDefaultCompletedHandler;
        private GetAllSurveyRoundsCompletedEventHandler getAllSurveyRoundsCompletedHandler;
        private UpdateSurveyNonDefaultRoundCompletedEventHandler updateSurveyNonDefaultRoundCompletedHandler;
        private OpenRoundCompletedEventHandler openRoundCompletedHandler;
        private RemoveRoundCompletedEventHandler removeRoundCompletedHandler;
        private InsSurveyRoundBySurveysCompletedEventHandler insSurveyRoundBySurveysCompletedHandler;
        private InsSurveyRoundByRoundsCompletedEventHandler insSurveyRoundByRoundsCompletedHandler;
        private DelSurveyRoundCompletedEventHandler delSurveyRoundCompletedHandler;
        private GetSurveysRoundCompletedEventHandler getSurveysRoundCompletedHandler;
        private SetSubjectsRoundIDCompletedEventHandler setSubjectsRoundIDCompletedHandler;
        private GetSubjectScoreDetailsCompletedEventHandler getSubjectScoreDetailsCompletedHandler;
        private GetURLAndMapHelperCompletedEventHandler getURLAndMapHelperCompletedHandler;
        private GetSurveyorsSyncCompletedEventHandler getSurveyorsSyncCompletedHandler;
        private InsSurveyorCompletedEventHandler insSurveyorCompletedHandler;
        private GetSurveyorByIDCompletedEventHandler getSurveyorByIDCompletedHandler;
        private GetSurveyorByUserIDCompletedEventHandler getSurveyorByUserIDCompletedHandler;
        private GetQAResponsibleUsersCompletedEventHandler getQAResponsibleUsersCompletedHandler;
        private InsQAResponsibleCompletedEventHandler insQAResponsibleCompletedHandler;
        private InsQAResponsibleUsersCompletedEventHandler insQAResponsibleUsersCompletedHandler;
        private DelQAResponsibleUsersCompletedEventHandler delQAResponsibleUsersCompletedHandler;
        private InsMapLocationCompletedEventHandler insMapLocationCompletedHandler;
        private GetUserPropsCompletedEventHandler getUserPropsCompletedHandler;
        private SetUserPropsCompletedEventHandler setUserPropsCompletedHandler;
        private DelUserPropsCompletedEventHandler delUserPropsCompletedHandler;
        private GetLogEntriesCompletedEventHandler getLogEntriesCompletedHandler;
        private ClearLogCompletedEventHandler clearLogCompletedHandler;
        private TestErrorNotifyCompletedEventHandler testErrorNotifyCompletedHandler;
        private TestMailNotifyCompletedEventHandler testMailNotifyCompletedHandler;
        private TestDBConnectionCompletedEventHandler testDBConnectionCompletedHandler;
        private TestTransferUnitCompletedEventHandler testTransferUnitCompletedHandler;
        private TestAssemblyCacheCompletedEventHandler testAssemblyCacheCompletedHandler;
        private TestLogsCompletedEventHandler testLogsCompletedHandler;
        private GetCALUsageCompletedEventHandler getCALUsageCompletedHandler;
        private GetCALUsageFilterCompletedEventHandler getCALUsageFilterCompletedHandler;
        private RemoveExcludedCompletedEventHandler removeExcludedCompletedHandler;
        private ClearExcludedCompletedEventHandler clearExcludedCompletedHandler;
        private AddExcludedCompletedEventHandler addExcludedCompletedHandler;
        private GetClientCALsCompletedEventHandler getClientCALsCompletedHandler;
        private UpdateSubjectAnswersCompletedEventHandler updateSubjectAnswersCompletedHandler;
        private FindResultsCompletedEventHandler findResultsCompletedHandler;
        private FindResultsXMLCompletedEventHandler findResultsXMLCompletedHandler;
        private GetSubjectCompletedEventHandler getSubjectCompletedHandler;
        private GetResultsCountCompletedEventHandler getResultsCountCompletedHandler;
        /// <summary>
        /// DeleteResultsCompletedEventHandler and DeleteResults1CompletedEventHandler are distinct
        /// delegate types, and C# does not convert between distinct delegate types even when their
        /// signatures match. A handler built for one of them therefore cannot be stored directly in
        /// the other's field.
        /// </summary>
        private DeleteResultsCompletedEventHandler deleteResultsCompletedHandler;
        private DeleteResults1CompletedEventHandler deleteResults1CompletedHandler;
        private RestoreResultsCompletedEventHandler restoreResultsCompletedHandler;
        private GetSubjectAnswersCountCompletedEventHandler getSubjectAnswersCountCompletedHandler;
        private SetInstanceCompletedEventHandler setInstanceCompletedHandler;
        private GetInstanceCompletedEventHandler getInstanceCompletedHandler;
        private SetInstanceAttribsCompletedEventHandler setInstanceAttribsCompletedHandler;
        private SetClientInstancePropsCompletedEventHandler setClientInstancePropsCompletedHandler;
        private GetSurveyInstancesCompletedEventHandler getSurveyInstancesCompletedHandler;
        private GetInstanceHeadersCompletedEventHandler getInstanceHeadersCompletedHandler;
        private GetInstanceFullCompletedEventHandler getInstanceFullCompletedHandler;
        private GetInstanceAndClientPropsCompletedEventHandler getInstanceAndClientPropsCompletedHandler;
        private GetInstancesCountCompletedEventHandler getInstancesCountCompletedHandler;
        private DeleteInstanceCompletedEventHandler deleteInstanceCompletedHandler;
        private GetSurveyIdByInstanceIDCompletedEventHandler getSurveyIdByInstanceIDCompletedHandler;
        private QuickBucketTargetUpdateCompletedEventHandler quickBucketTargetUpdateCompletedHandler;
        private GetGlobalQuotaProgressCompletedEventHandler getGlobalQuotaProgressCompletedHandler;
        private GetSubjectBucketReportCompletedEventHandler getSubjectBucketReportCompletedHandler;
        private GetQuotaProgressCompletedEventHandler getQuotaProgressCompletedHandler;
        private GetSubjectIDsForBucketsCompletedEventHandler getSubjectIDsForBucketsCompletedHandler;
        private GetAnySurveyorQuotaProgressCompletedEventHandler getAnySurveyorQuotaProgressCompletedHandler;
        private GetSubjectBucketSummaryCompletedEventHandler getSubjectBucketSummaryCompletedHandler;
        private ResetSurveyorBucketsCompletedEventHandler resetSurveyorBucketsCompletedHandler;
        private RemoveBucketsByIdCompletedEventHandler removeBucketsByIdCompletedHandler;
        private GetExecutesSummaryCompletedEventHandler getExecutesSummaryCompletedHandler;
        private SetTicketMailOpenedCompletedEventHandler setTicketMailOpenedCompletedHandler;
        private GetExcecuteInfoCompletedEventHandler getExcecuteInfoCompletedHandler;
        private SetExecuteInfoCompletedEventHandler setExecuteInfoCompletedHandler;
        private GetBrandsCompletedEventHandler getBrandsCompletedHandler;
        private DeleteBrandCompletedEventHandler deleteBrandCompletedHandler;
        private SetBrandCompletedEventHandler setBrandCompletedHandler;
        private GetVersionCompletedEventHandler getVersionCompletedHandler;
        private IsNewerMSICompletedEventHandler isNewerMSICompletedHandler;
        private GetNewstMsiCompletedEventHandler getNewstMsiCompletedHandler;
        private GetNewstExeCompletedEventHandler getNewstExeCompletedHandler;
        private IsNewerPPCVerCompletedEventHandler isNewerPPCVerCompletedHandler;
        private GetPPCcabCompletedEventHandler getPPCcabCompletedHandler;
        private SendMessageCompletedEventHandler sendMessageCompletedHandler;
        private AADBGTestCompletedEventHandler aadbgTestCompletedHandler;
        private TestCheckHostnameCompletedEventHandler testCheckHostnameCompletedHandler;
        private SetPerfTraceCompletedEventHandler setPerfTraceCompletedHandler;
        private TestConnectionCompletedEventHandler testConnectionCompletedHandler;
        private TestLoginCompletedEventHandler testLoginCompletedHandler;
        private TestSignCompletedEventHandler testSignCompletedHandler;
        private TestCompletedEventHandler testCompletedHandler;
        private RelevantTypesCompletedEventHandler relevantTypesCompletedHandler;
        private TestAllMailCompletedEventHandler testAllMailCompletedHandler;
        private GetSurveyorPackageBlocksCompletedEventHandler getSurveyorPackageBlocksCompletedHandler;
        private GetBlockCompletedEventHandler getBlockCompletedHandler;
        private GetSurveyorPackageByVerBlocksCompletedEventHandler getSurveyorPackageByVerBlocksCompletedHandler;
        private GetUDFDescriptorsCompletedEventHandler getUDFDescriptorsCompletedHandler;
        private SetUDFDescriptorsCompletedEventHandler setUDFDescriptorsCompletedHandler;
        private RemoveDescriptorsCompletedEventHandler removeDescriptorsCompletedHandler;
        private SetValuesCompletedEventHandler setValuesCompletedHandler;
        private DeleteUDFValuesForSurveyCompletedEventHandler deleteUDFValuesForSurveyCompletedHandler;
        private CopySurveyAssignmentsCompletedEventHandler copySurveyAssignmentsCompletedHandler;
        private GetUDFValuesForSurveyCompletedEventHandler getUDFValuesForSurveyCompletedHandler;
        private GetUDFValuesForInstanceCompletedEventHandler getUDFValuesForInstanceCompletedHandler;
        private GetSurveyAttachmentHeadersCompletedEventHandler getSurveyAttachmentHeadersCompletedHandler;
        private GetSurveyAttachmentIDByExtRefNumCompletedEventHandler getSurveyAttachmentIDByExtRefNumCompletedHandler;
        private UpdateSurveyAttachmentHeadersCompletedEventHandler updateSurveyAttachmentHeadersCompletedHandler;
        private DeleteAttachementCompletedEventHandler deleteAttachementCompletedHandler;
        private GetSurveyAttachmentDataHeaderCompletedEventHandler getSurveyAttachmentDataHeaderCompletedHandler;
        private GetSurveyAttachmentCompletedEventHandler getSurveyAttachmentCompletedHandler;
        private GetSurveyAttachmentWithVersionCompletedEventHandler getSurveyAttachmentWithVersionCompletedHandler;
        private GetSurveyAttachmentByIDCompletedEventHandler getSurveyAttachmentByIDCompletedHandler;
        private DeleteSurveyAttachmentByIDCompletedEventHandler deleteSurveyAttachmentByIDCompletedHandler;
        private SetSurveyAttachmentCompletedEventHandler setSurveyAttachmentCompletedHandler;
        private CreateSurveyAttachmentCompletedEventHandler createSurveyAttachmentCompletedHandler;
        private AppendSurveyAttachmentCompletedEventHandler appendSurveyAttachmentCompletedHandler;
        private SubjectStartedSurveyCompletedEventHandler subjectStartedSurveyCompletedHandler;
        private GetEffectiveProfileCompletedEventHandler getEffectiveProfileCompletedHandler;
        private GetProfileByScopeCompletedEventHandler getProfileByScopeCompletedHandler;
        private DelUserProfilesByPropertyGroupCompletedEventHandler delUserProfilesByPropertyGroupCompletedHandler;
        private SaveUserProfileCompletedEventHandler saveUserProfileCompletedHandler;
        private GetSubjectsHistoryCompletedEventHandler getSubjectsHistoryCompletedHandler;
        private InsSubjectCustomActionHistoryCompletedEventHandler insSubjectCustomActionHistoryCompletedHandler;
        private GetRoundsCompletedEventHandler getRoundsCompletedHandler;
        private RegisterCompletedEventHandler registerCompletedHandler;
        private RegisterFullCompletedEventHandler registerFullCompletedHandler;
        private RemindPasswordCompletedEventHandler remindPasswordCompletedHandler;
        private DestroyOrgCompletedEventHandler destroyOrgCompletedHandler;
        private GetOrgPropsCompletedEventHandler getOrgPropsCompletedHandler;
        private UpdateOrgPropsCompletedEventHandler updateOrgPropsCompletedHandler;
        private GetManagedOrgsTestCompletedEventHandler getManagedOrgsTestCompletedHandler;
        private GetManagedOrgsCompletedEventHandler getManagedOrgsCompletedHandler;
        private GetManagedOrgsWithNamesCompletedEventHandler getManagedOrgsWithNamesCompletedHandler;
        private GetChildOrgPropsCompletedEventHandler getChildOrgPropsCompletedHandler;
        private AddOrgWithPropsCompletedEventHandler addOrgWithPropsCompletedHandler;
        private AddOrgWithPropsMailCompletedEventHandler addOrgWithPropsMailCompletedHandler;
        private GetLocationPropsCompletedEventHandler getLocationPropsCompletedHandler;
        private GetSurveyorPropsCompletedEventHandler getSurveyorPropsCompletedHandler;
        private AddLocationPropCompletedEventHandler addLocationPropCompletedHandler;
        private AddSurveyorPropCompletedEventHandler addSurveyorPropCompletedHandler;
        private UpdateLocationPropsCompletedEventHandler updateLocationPropsCompletedHandler;
        private UpdateSurveyorPropsCompletedEventHandler updateSurveyorPropsCompletedHandler;
        private GetFeaturesCompletedEventHandler getFeaturesCompletedHandler;
        private GetOrgFeaturesCompletedEventHandler getOrgFeaturesCompletedHandler;
        private UpdateOrgFeaturesCompletedEventHandler updateOrgFeaturesCompletedHandler;
        private GetStoreDataCompletedEventHandler getStoreDataCompletedHandler;
        private GetLocationsInfoCompletedEventHandler getLocationsInfoCompletedHandler;
        private GetLocationInfoCompletedEventHandler getLocationInfoCompletedHandler;
        private GetSubjectMailDataCompletedEventHandler getSubjectMailDataCompletedHandler;
        private GetTaskLocationInfoCompletedEventHandler getTaskLocationInfoCompletedHandler;
        private GetLocationsNameAndIDsCompletedEventHandler getLocationsNameAndIDsCompletedHandler;
        private PumpDBCompletedEventHandler pumpDBCompletedHandler;
        private LoginCompletedEventHandler loginCompletedHandler;
        private CreateFolderCompletedEventHandler createFolderCompletedHandler;
        private SetFolderNameCompletedEventHandler setFolderNameCompletedHandler;
        private SetFolderDescCompletedEventHandler setFolderDescCompletedHandler;
        private GetFolderContentsCompletedEventHandler getFolderContentsCompletedHandler;
        private DeleteFolderCompletedEventHandler deleteFolderCompletedHandler;
        private GetAllSurveysFolderCompletedEventHandler getAllSurveysFolderCompletedHandler;
        private MoveFolderCompletedEventHandler moveFolderCompletedHandler;
        private MoveItemCompletedEventHandler moveItemCompletedHandler;
        private DeleteItemFromFolderCompletedEventHandler deleteItemFromFolderCompletedHandler;
        private AddItemCompletedEventHandler addItemCompletedHandler;
        private FindItemsCompletedEventHandler findItemsCompletedHandler;
        private GetSurveyInfoRowCompletedEventHandler getSurveyInfoRowCompletedHandler;
        private GetSurveyUserLogicCompletedEventHandler getSurveyUserLogicCompletedHandler;
        private GetSurveyXmlByIdParamsCompletedEventHandler getSurveyXmlByIdParamsCompletedHandler;
        private GetItemByIdCompletedEventHandler getItemByIdCompletedHandler;
        private AddSurveyCompletedEventHandler addSurveyCompletedHandler;
        private SetSurveyDataFromXmlCompletedEventHandler setSurveyDataFromXmlCompletedHandler;
        private SaveSurveyAsCompletedEventHandler saveSurveyAsCompletedHandler;
        private DeleteSurveyCompletedEventHandler deleteSurveyCompletedHandler;
        /// <summary>
        /// The DeleteSurvey and DeleteSurvey1 handler fields use distinct delegate types too, so
        /// the same no-conversion rule keeps their handlers apart.
        /// </summary>
        private DeleteSurvey1CompletedEventHandler deleteSurvey1CompletedHandler;
        private RestoreSurveyCompletedEventHandler restoreSurveyCompletedHandler;
        private GetSubjectStatusForVerificationCompletedEventHandler getSubjectStatusForVerificationCompletedHandler;
        private GetSubjectDataCompletedEventHandler getSubjectDataCompletedHandler;
        private GetSubjectDataCountCompletedEventHandler getSubjectDataCountCompletedHandler;
        private GetSubjectDataIDsCompletedEventHandler getSubjectDataIDsCompletedHandler;
        private FindSurveysCompletedEventHandler findSurveysCompletedHandler;
        private SetSurveyModeCompletedEventHandler setSurveyModeCompletedHandler;
        private GetInfoUrlCompletedEventHandler getInfoUrlCompletedHandler;
        private ShouldReportStateCompletedEventHandler shouldReportStateCompletedHandler;
        private ReportStateCompletedEventHandler reportStateCompletedHandler;
        private UpdateSubjectsCompletedEventHandler updateSubjectsCompletedHandler;
        private SetSubjectInfoOrgWideCompletedEventHandler setSubjectInfoOrgWideCompletedHandler;
        private SetSubjectInfoCompletedEventHandler setSubjectInfoCompletedHandler;
        private DeleteSubjectsCompletedEventHandler deleteSubjectsCompletedHandler;
        private AppendResultAttachmentCompletedEventHandler appendResultAttachmentCompletedHandler;
        private AddResultsAttachmentsCompletedEventHandler addResultsAttachmentsCompletedHandler;
        private AddResultsDataPDACompletedEventHandler addResultsDataPDACompletedHandler;
        private AddResultsDataCompletedEventHandler addResultsDataCompletedHandler;
        private GetResultAttachmentPartCompletedEventHandler getResultAttachmentPartCompletedHandler;
        private GetAllResultAttachmentsCompletedEventHandler getAllResultAttachmentsCompletedHandler;
        private ArchiveAttachmentsCompletedEventHandler archiveAttachmentsCompletedHandler;
        private LinkfyAttachmentsCompletedEventHandler linkfyAttachmentsCompletedHandler;
        private GetResultAttachmentsCompletedEventHandler getResultAttachmentsCompletedHandler;
        private DeleteResultAttachmentsCompletedEventHandler deleteResultAttachmentsCompletedHandler;
        private UpdateResultAttachmentsCompletedEventHandler updateResultAttachmentsCompletedHandler;
        private GetResultDataCompletedEventHandler getResultDataCompletedHandler;
        private GetFormattedResultsCompletedEventHandler getFormattedResultsCompletedHandler;
        private GetBatchFormattedResultsCompletedEventHandler getBatchFormattedResultsCompletedHandler;
        private GetBatchFormattedFileCompletedEventHandler getBatchFormattedFileCompletedHandler;
        private GetFormattedResultsFileCompletedEventHandler getFormattedResultsFileCompletedHandler;
        private GetXmlResultsForExportCompletedEventHandler getXmlResultsForExportCompletedHandler;
        private GetBulkResultsCompletedEventHandler getBulkResultsCompletedHandler;
        private GetBulkResultsParamsCompletedEventHandler getBulkResultsParamsCompletedHandler;

        /// <summary>
        /// Backing store for UserLoginInfoHeaderValue. It stays null until that property's setter
        /// runs, and it changes only through that setter.
        /// </summary>
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        /// <summary>
        /// Backing store for AuthInfoHeaderValue, with the same rule: null until that property is
        /// assigned.
        /// </summary>
        private AuthInfoHeader authInfoHeaderValueField;

        /// <summary>
        /// Order matters in this constructor. The Url assignment runs while
        /// useDefaultCredentialsSetExplicitly still holds its default false, and only afterwards
        /// does the branch below decide the flag's starting value.
        /// </summary>
        public WSDBMain() {
            // Assigning this.Url goes through the hiding Url setter in this class, so that
            // setter's credential test runs here as well, reading whatever base.Url held before.
            this.Url = "http://localhost/STG_WS_DB/WSDBMain.asmx";
            // If IsLocalFileSystemWebService returns true for the starting address, default
            // credentials start on and the flag ends false, so a later move to a non-local Url can
            // turn them off. Otherwise the flag ends true, and later Url changes leave default
            // credentials untouched.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // this.UseDefaultCredentials calls the hiding setter, and that setter also sets
                // useDefaultCredentialsSetExplicitly to true as a side effect.
                this.UseDefaultCredentials = true;
                // This line must come after the one above, because it overwrites the true that
                // setter just wrote. With the two lines swapped the flag would end true, and the
                // Url setter would then never clear default credentials for this instance.
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For a non-local starting address, this marks the choice as made. No later Url
                // assignment through this class changes UseDefaultCredentials, which keeps the
                // value it has on the base class.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <summary>
        /// Hides the base Url with new instead of overriding it. The credential rule below
        /// therefore runs only when the caller's reference is typed as WSDBMain or a derived type.
        /// Assigning Url through a SoapHttpClientProtocol reference sets base.Url directly and
        /// skips the rule. The getter returns the base value unchanged.
        /// </summary>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // All three tests must hold before default credentials are cleared: the current
                // address, read from base.Url before it is replaced, is local according to
                // IsLocalFileSystemWebService; the flag is false; and the new address is not
                // local. Example: a proxy built with a local address has UseDefaultCredentials
                // true and the flag false. Setting a non-local Url turns credentials off. Setting
                // a local Url afterwards does not turn them back on, because this setter never
                // sets them true.
                if ((IsLocalFileSystemWebService(base.Url) && (useDefaultCredentialsSetExplicitly == false) 
                            && (IsLocalFileSystemWebService(value) == false))) {
                    // This writes base.UseDefaultCredentials, not the hiding property, so the flag
                    // stays false. Going through this.UseDefaultCredentials would mark the flag as
                    // if the caller had chosen the value.
                    base.UseDefaultCredentials = false;
                }
                // The new address is stored only after the test above, because the test needs the
                // old address still in base.Url.
                base.Url = value;
            }
        }

        /// <summary>
        /// Hides the base property with new. As with Url, only assignments through a WSDBMain-typed
        /// reference reach this setter, and only those update the flag.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                // Any assignment here marks the flag, whether the value is true or false. From
                // then on the Url setter no longer changes default credentials, so a value set
                // here survives later Url changes made through this class.
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <summary>
        /// A plain get and set over userLoginInfoHeaderValueField, with no checks. Null is accepted
        /// and returned as it was stored.
        /// </summary>
        public UserLoginInfoHeader UserLoginInfoHeaderValue {
            get {
                return this.userLoginInfoHeaderValueField;
            }
            set {
                this.userLoginInfoHeaderValueField = value;
            }
        }

        /// <summary>
        /// Same pattern over authInfoHeaderValueField. The two header values are held in separate
        /// fields, so setting one leaves the other unchanged.
        /// </summary>
        public AuthInfoHeader AuthInfoHeaderValue {
            get {
                return this.authInfoHeaderValueField;
            }
            set {
                this.authInfoHeaderValueField = value;
            }
        }
    }
}
