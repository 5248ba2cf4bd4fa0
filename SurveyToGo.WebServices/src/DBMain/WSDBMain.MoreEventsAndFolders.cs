/*
 * Client proxy calls for a SOAP web service that covers folders and folder items, surveys, brands,
 * rounds, subject history, messages, organization properties, user profiles and installer
 * packages. Most operations are exposed four ways. A blocking method calls the base class's Invoke
 * and unpacks the returned object array. A Begin/End pair wraps BeginInvoke and EndInvoke. Two
 * Async overloads call InvokeAsync with a lazily created SendOrPostCallback, which turns the
 * completion into a typed event. Every call sends the UserLoginInfoHeaderValue member as a request
 * header and writes the response's AuthInfoHeaderValue header back into that member, so all calls
 * on one proxy instance share that header state.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event AddItemCompletedEventHandler AddItemCompleted;
        
        /// <remarks/>
        public event AppendResultAttachmentCompletedEventHandler AppendResultAttachmentCompleted;
        
        /// <remarks/>
        public event CreateFolderCompletedEventHandler CreateFolderCompleted;
        
        /// <remarks/>
        public event DelSurveyRoundCompletedEventHandler DelSurveyRoundCompleted;
        
        /// <remarks/>
        public event DeleteFolderCompletedEventHandler DeleteFolderCompleted;
        
        /// <remarks/>
        public event DeleteInstanceCompletedEventHandler DeleteInstanceCompleted;
        
        /// <remarks/>
        public event DeleteItemFromFolderCompletedEventHandler DeleteItemFromFolderCompleted;
        
        /// <remarks/>
        public event DeleteSubjectsCompletedEventHandler DeleteSubjectsCompleted;
        
        /// <remarks/>
        public event FindItemsCompletedEventHandler FindItemsCompleted;
        
        /// <remarks/>
        public event FindSurveysCompletedEventHandler FindSurveysCompleted;
        
        /// <remarks/>
        public event GetAllSurveyRoundsCompletedEventHandler GetAllSurveyRoundsCompleted;
        
        /// <remarks/>
        public event GetAllSurveysFolderCompletedEventHandler GetAllSurveysFolderCompleted;
        
        /// <remarks/>
        public event GetAnySurveyorQuotaProgressCompletedEventHandler GetAnySurveyorQuotaProgressCompleted;
        
        /// <remarks/>
        public event GetExecutesSummaryCompletedEventHandler GetExecutesSummaryCompleted;
        
        /// <remarks/>
        public event GetFolderContentsCompletedEventHandler GetFolderContentsCompleted;
        
        /// <remarks/>
        public event GetGlobalQuotaProgressCompletedEventHandler GetGlobalQuotaProgressCompleted;
        
        /// <remarks/>
        public event GetInfoUrlCompletedEventHandler GetInfoUrlCompleted;
        
        /// <remarks/>
        public event GetInstanceAndClientPropsCompletedEventHandler GetInstanceAndClientPropsCompleted;
        
        /// <remarks/>
        public event GetInstanceCompletedEventHandler GetInstanceCompleted;
        
        /// <remarks/>
        public event GetInstanceFullCompletedEventHandler GetInstanceFullCompleted;
        
        /// <remarks/>
        public event GetInstanceHeadersCompletedEventHandler GetInstanceHeadersCompleted;
        
        /// <remarks/>
        public event GetInstancesCountCompletedEventHandler GetInstancesCountCompleted;
        
        /// <remarks/>
        public event GetLocationInfoCompletedEventHandler GetLocationInfoCompleted;
        
        /// <remarks/>
        public event GetLocationsInfoCompletedEventHandler GetLocationsInfoCompleted;
        
        /// <remarks/>
        public event GetLocationsNameAndIDsCompletedEventHandler GetLocationsNameAndIDsCompleted;
        
        /// <remarks/>
        public event GetQAResponsibleUsersCompletedEventHandler GetQAResponsibleUsersCompleted;
        
        /// <remarks/>
        public event GetQuotaProgressCompletedEventHandler GetQuotaProgressCompleted;
        
        /// <remarks/>
        public event GetRoundByIDCompletedEventHandler GetRoundByIDCompleted;
        
        /// <remarks/>
        public event GetRoundsByExtRefNumCompletedEventHandler GetRoundsByExtRefNumCompleted;
        
        /// <remarks/>
        public event GetStoreDataCompletedEventHandler GetStoreDataCompleted;
        
        /// <remarks/>
        public event GetSubjectAnswersCountCompletedEventHandler GetSubjectAnswersCountCompleted;
        
        /// <remarks/>
        public event GetSubjectBucketReportCompletedEventHandler GetSubjectBucketReportCompleted;
        
        /// <remarks/>
        public event GetSubjectBucketSummaryCompletedEventHandler GetSubjectBucketSummaryCompleted;
        
        /// <remarks/>
        public event GetSubjectIDsForBucketsCompletedEventHandler GetSubjectIDsForBucketsCompleted;
        
        /// <remarks/>
        public event GetSubjectMailDataCompletedEventHandler GetSubjectMailDataCompleted;
        
        /// <remarks/>
        public event GetSubjectScoreDetailsCompletedEventHandler GetSubjectScoreDetailsCompleted;
        
        /// <remarks/>
        public event GetSurveyIdByInstanceIDCompletedEventHandler GetSurveyIdByInstanceIDCompleted;
        
        /// <remarks/>
        public event GetSurveyInfoRowCompletedEventHandler GetSurveyInfoRowCompleted;
        
        /// <remarks/>
        public event GetSurveyInstancesCompletedEventHandler GetSurveyInstancesCompleted;
        
        /// <remarks/>
        public event GetSurveyOpenRoundCompletedEventHandler GetSurveyOpenRoundCompleted;
        
        /// <remarks/>
        public event GetSurveyOpenRoundWithNonDefaultCompletedEventHandler GetSurveyOpenRoundWithNonDefaultCompleted;
        
        /// <remarks/>
        public event GetSurveyUserLogicCompletedEventHandler GetSurveyUserLogicCompleted;
        
        /// <remarks/>
        public event GetSurveyXmlByIdParamsCompletedEventHandler GetSurveyXmlByIdParamsCompleted;
        
        /// <remarks/>
        public event GetSurveyorByIDCompletedEventHandler GetSurveyorByIDCompleted;
        
        /// <remarks/>
        public event GetSurveyorByUserIDCompletedEventHandler GetSurveyorByUserIDCompleted;
        
        /// <remarks/>
        public event GetSurveyorsSyncCompletedEventHandler GetSurveyorsSyncCompleted;
        
        /// <remarks/>
        public event GetSurveysRoundCompletedEventHandler GetSurveysRoundCompleted;
        
        /// <remarks/>
        public event GetTaskLocationInfoCompletedEventHandler GetTaskLocationInfoCompleted;
        
        /// <remarks/>
        public event GetURLAndMapHelperCompletedEventHandler GetURLAndMapHelperCompleted;
        
        /// <remarks/>
        public event InsQAResponsibleCompletedEventHandler InsQAResponsibleCompleted;
        
        /// <remarks/>
        public event InsQAResponsibleUsersCompletedEventHandler InsQAResponsibleUsersCompleted;
        
        /// <remarks/>
        public event InsRoundCompletedEventHandler InsRoundCompleted;
        
        /// <remarks/>
        public event InsSurveyRoundByRoundsCompletedEventHandler InsSurveyRoundByRoundsCompleted;
        
        /// <remarks/>
        public event InsSurveyRoundBySurveysCompletedEventHandler InsSurveyRoundBySurveysCompleted;
        
        /// <remarks/>
        public event InsSurveyorCompletedEventHandler InsSurveyorCompleted;
        
        /// <remarks/>
        public event LoginCompletedEventHandler LoginCompleted;
        
        /// <remarks/>
        public event MoveFolderCompletedEventHandler MoveFolderCompleted;
        
        /// <remarks/>
        public event MoveItemCompletedEventHandler MoveItemCompleted;
        
        /// <remarks/>
        public event OpenRoundCompletedEventHandler OpenRoundCompleted;
        
        /// <remarks/>
        public event PumpDBCompletedEventHandler PumpDBCompleted;
        
        /// <remarks/>
        public event QuickBucketTargetUpdateCompletedEventHandler QuickBucketTargetUpdateCompleted;
        
        /// <remarks/>
        public event RemoveBucketsByIdCompletedEventHandler RemoveBucketsByIdCompleted;
        
        /// <remarks/>
        public event RemoveRoundCompletedEventHandler RemoveRoundCompleted;
        
        /// <remarks/>
        public event ReportStateCompletedEventHandler ReportStateCompleted;
        
        /// <remarks/>
        public event ResetSurveyorBucketsCompletedEventHandler ResetSurveyorBucketsCompleted;
        
        /// <remarks/>
        public event RestoreResultsCompletedEventHandler RestoreResultsCompleted;
        
        /// <remarks/>
        public event SetClientInstancePropsCompletedEventHandler SetClientInstancePropsCompleted;
        
        /// <remarks/>
        public event SetFolderDescCompletedEventHandler SetFolderDescCompleted;
        
        /// <remarks/>
        public event SetFolderNameCompletedEventHandler SetFolderNameCompleted;
        
        /// <remarks/>
        public event SetInstanceAttribsCompletedEventHandler SetInstanceAttribsCompleted;
        
        /// <remarks/>
        public event SetInstanceCompletedEventHandler SetInstanceCompleted;
        
        /// <remarks/>
        public event SetSubjectInfoCompletedEventHandler SetSubjectInfoCompleted;
        
        /// <remarks/>
        public event SetSubjectInfoOrgWideCompletedEventHandler SetSubjectInfoOrgWideCompleted;
        
        /// <remarks/>
        public event SetSubjectsRoundIDCompletedEventHandler SetSubjectsRoundIDCompleted;
        
        /// <remarks/>
        public event SetSurveyModeCompletedEventHandler SetSurveyModeCompleted;
        
        /// <remarks/>
        public event ShouldReportStateCompletedEventHandler ShouldReportStateCompleted;
        
        /// <remarks/>
        public event UpdateOrgFeaturesCompletedEventHandler UpdateOrgFeaturesCompleted;
        
        /// <remarks/>
        public event UpdateRoundCompletedEventHandler UpdateRoundCompleted;
        
        /// <remarks/>
        public event UpdateSubjectsCompletedEventHandler UpdateSubjectsCompleted;
        
        /// <remarks/>
        public event UpdateSurveyNonDefaultRoundCompletedEventHandler UpdateSurveyNonDefaultRoundCompleted;
        
        /// <remarks/>
        public event DelQAResponsibleUsersCompletedEventHandler DelQAResponsibleUsersCompleted;
        
        /// <remarks/>
        public event InsMapLocationCompletedEventHandler InsMapLocationCompleted;
        
        /// <remarks/>
        public event GetUserPropsCompletedEventHandler GetUserPropsCompleted;
        
        /// <remarks/>
        public event SetUserPropsCompletedEventHandler SetUserPropsCompleted;
        
        /// <remarks/>
        public event DelUserPropsCompletedEventHandler DelUserPropsCompleted;
        
        /// <remarks/>
        public event GetLogEntriesCompletedEventHandler GetLogEntriesCompleted;
        
        /// <remarks/>
        public event ClearLogCompletedEventHandler ClearLogCompleted;
        
        /// <remarks/>
        public event TestErrorNotifyCompletedEventHandler TestErrorNotifyCompleted;
        
        /// <remarks/>
        public event TestMailNotifyCompletedEventHandler TestMailNotifyCompleted;
        
        /// <remarks/>
        public event TestDBConnectionCompletedEventHandler TestDBConnectionCompleted;
        
        /// <remarks/>
        public event TestTransferUnitCompletedEventHandler TestTransferUnitCompleted;
        
        /// <remarks/>
        public event TestAssemblyCacheCompletedEventHandler TestAssemblyCacheCompleted;
        
        /// <remarks/>
        public event TestLogsCompletedEventHandler TestLogsCompleted;
        
        /// <remarks/>
        public event GetCALUsageCompletedEventHandler GetCALUsageCompleted;
        
        /// <remarks/>
        public event GetCALUsageFilterCompletedEventHandler GetCALUsageFilterCompleted;
        
        /// <remarks/>
        public event RemoveExcludedCompletedEventHandler RemoveExcludedCompleted;
        
        /// <remarks/>
        public event ClearExcludedCompletedEventHandler ClearExcludedCompleted;
        
        /// <remarks/>
        public event AddExcludedCompletedEventHandler AddExcludedCompleted;
        
        /// <remarks/>
        public event GetClientCALsCompletedEventHandler GetClientCALsCompleted;
        
        /// <remarks/>
        public event UpdateSubjectAnswersCompletedEventHandler UpdateSubjectAnswersCompleted;
        
        /// <remarks/>
        public event FindResultsCompletedEventHandler FindResultsCompleted;
        
        /// <remarks/>
        public event FindResultsXMLCompletedEventHandler FindResultsXMLCompleted;
        
        /// <remarks/>
        public event GetSubjectCompletedEventHandler GetSubjectCompleted;
        
        /// <remarks/>
        public event GetResultsCountCompletedEventHandler GetResultsCountCompleted;
        
        /// <remarks/>
        public event DeleteResultsCompletedEventHandler DeleteResultsCompleted;
        
        /// <remarks/>
        public event DeleteResults1CompletedEventHandler DeleteResults1Completed;
        
        /// <remarks/>
        public event GetSurveyAttachmentDataHeaderCompletedEventHandler GetSurveyAttachmentDataHeaderCompleted;
        
        /// <remarks/>
        public event GetSurveyAttachmentCompletedEventHandler GetSurveyAttachmentCompleted;
        
        /// <remarks/>
        public event GetSurveyAttachmentWithVersionCompletedEventHandler GetSurveyAttachmentWithVersionCompleted;
        
        /// <remarks/>
        public event GetSurveyAttachmentByIDCompletedEventHandler GetSurveyAttachmentByIDCompleted;
        
        /// <remarks/>
        public event DeleteSurveyAttachmentByIDCompletedEventHandler DeleteSurveyAttachmentByIDCompleted;
        
        /// <remarks/>
        public event SetSurveyAttachmentCompletedEventHandler SetSurveyAttachmentCompleted;
        
        /// <remarks/>
        public event CreateSurveyAttachmentCompletedEventHandler CreateSurveyAttachmentCompleted;
        
        /// <remarks/>
        public event AppendSurveyAttachmentCompletedEventHandler AppendSurveyAttachmentCompleted;
        
        /// <remarks/>
        public event SubjectStartedSurveyCompletedEventHandler SubjectStartedSurveyCompleted;
        
        /// <remarks/>
        public event GetEffectiveProfileCompletedEventHandler GetEffectiveProfileCompleted;
        
        /// <remarks/>
        public event GetItemByIdCompletedEventHandler GetItemByIdCompleted;
        
        /// <remarks/>
        public event AddSurveyCompletedEventHandler AddSurveyCompleted;
        
        /// <remarks/>
        public event SetSurveyDataFromXmlCompletedEventHandler SetSurveyDataFromXmlCompleted;
        
        /// <remarks/>
        public event SaveSurveyAsCompletedEventHandler SaveSurveyAsCompleted;
        
        /// <remarks/>
        public event DeleteSurveyCompletedEventHandler DeleteSurveyCompleted;
        
        /// <remarks/>
        public event DeleteSurvey1CompletedEventHandler DeleteSurvey1Completed;
        
        /// <remarks/>
        public event RestoreSurveyCompletedEventHandler RestoreSurveyCompleted;
        
        /// <remarks/>
        public event GetSubjectStatusForVerificationCompletedEventHandler GetSubjectStatusForVerificationCompleted;
        
        /// <remarks/>
        public event GetSubjectDataCompletedEventHandler GetSubjectDataCompleted;
        
        /// <remarks/>
        public event GetSubjectDataCountCompletedEventHandler GetSubjectDataCountCompleted;
        
        /// <remarks/>
        public event GetSubjectDataIDsCompletedEventHandler GetSubjectDataIDsCompleted;
        
        /// <remarks/>
        public event AddResultsAttachmentsCompletedEventHandler AddResultsAttachmentsCompleted;
        
        /// <remarks/>
        public event AddResultsDataPDACompletedEventHandler AddResultsDataPDACompleted;
        
        /// <remarks/>
        public event AddResultsDataCompletedEventHandler AddResultsDataCompleted;
        
        /// <remarks/>
        public event GetResultAttachmentPartCompletedEventHandler GetResultAttachmentPartCompleted;
        
        /// <remarks/>
        public event GetAllResultAttachmentsCompletedEventHandler GetAllResultAttachmentsCompleted;
        
        /// <remarks/>
        public event ArchiveAttachmentsCompletedEventHandler ArchiveAttachmentsCompleted;
        
        /// <remarks/>
        public event LinkfyAttachmentsCompletedEventHandler LinkfyAttachmentsCompleted;
        
        /// <remarks/>
        public event GetResultAttachmentsCompletedEventHandler GetResultAttachmentsCompleted;
        
        /// <remarks/>
        public event DeleteResultAttachmentsCompletedEventHandler DeleteResultAttachmentsCompleted;
        
        /// <remarks/>
        public event UpdateResultAttachmentsCompletedEventHandler UpdateResultAttachmentsCompleted;
        
        /// <remarks/>
        public event GetResultDataCompletedEventHandler GetResultDataCompleted;
        
        /// <remarks/>
        public event GetFormattedResultsCompletedEventHandler GetFormattedResultsCompleted;
        
        /// <remarks/>
        public event GetBatchFormattedResultsCompletedEventHandler GetBatchFormattedResultsCompleted;
        
        /// <remarks/>
        public event GetBatchFormattedFileCompletedEventHandler GetBatchFormattedFileCompleted;
        
        /// <remarks/>
        public event GetFormattedResultsFileCompletedEventHandler GetFormattedResultsFileCompleted;
        
        /// <remarks/>
        public event GetXmlResultsForExportCompletedEventHandler GetXmlResultsForExportCompleted;
        
        /// <remarks/>
        public event GetBulkResultsCompletedEventHandler GetBulkResultsCompleted;
        
        /// <remarks/>
        public event GetBulkResultsParamsCompletedEventHandler GetBulkResultsParamsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddItem", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool AddItem(FolderItemWire inItem) {
            // Invoke finds the SOAP settings by the name string and maps the array by position
            // onto AddItem's parameters, so the array order must follow the signature. It blocks
            // until the response arrives. A SOAP fault from the service is thrown as a
            // SoapException and a transport failure as a WebException, so on either failure no
            // bool is returned.
            object[] results = this.Invoke("AddItem", new object[] {
                        inItem});
            // Invoke's result array holds the return value at index 0, followed by any out
            // parameters in declaration order. Here the array has just one element. If that
            // element were null, unboxing it to bool would throw instead of giving false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddItem(FolderItemWire inItem, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke sends the same request without blocking and returns the IAsyncResult
            // that EndAddItem needs. The callback runs when the call finishes, and asyncState is
            // exposed to it as the result's AsyncState.
            return this.BeginInvoke("AddItem", new object[] {
                        inItem}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAddItem(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any fault or transport
            // error here, not from BeginAddItem. It must receive the IAsyncResult that
            // BeginAddItem on this same proxy returned.
            object[] results = this.EndInvoke(asyncResult);
            // The unpacking is the same as in the blocking call: index 0 carries the bool.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AddItemAsync(FolderItemWire inItem) {
            // This overload passes a null userState, so the completion carries no caller token.
            // Callers that start several AddItem calls at once should use the other overload with
            // a distinct userState so they can tell the completions apart.
            this.AddItemAsync(inItem, null);
        }
        
        /// <remarks/>
        public void AddItemAsync(FolderItemWire inItem, object userState) {
            // The first asynchronous AddItem call builds the SendOrPostCallback and stores it in a
            // field. Later calls reuse that single delegate instead of creating one each time.
            if ((this.AddItemOperationCompleted == null)) {
                this.AddItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddItemOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and later posts the
            // callback through it. Under a UI context, AddItemCompleted therefore fires on that UI
            // thread. userState is handed back unchanged on the event arguments.
            this.InvokeAsync("AddItem", new object[] {
                        inItem}, this.AddItemOperationCompleted, userState);
        }
        
        private void OnAddItemOperationCompleted(object arg) {
            // If nothing is subscribed to AddItemCompleted, the completion ends here. Both the
            // bool result and any error from the call are then lost without notice.
            if ((this.AddItemCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs as the callback argument. Its
                // Results array has the same layout as the array from Invoke.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed arguments.
                // Cancelled is true when the request was stopped through the base class's
                // CancelAsync with the same userState, and Error holds the exception when the call
                // failed.
                this.AddItemCompleted(this, new AddItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteItemFromFolder", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool DeleteItemFromFolder(FolderItemWire inItem) {
            // The request has the same shape as AddItem's: one FolderItemWire sent as the only
            // array element, with a bool expected back at index 0. Only the operation name string
            // routes it to a different SOAP action.
            object[] results = this.Invoke("DeleteItemFromFolder", new object[] {
                        inItem});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteItemFromFolder(FolderItemWire inItem, System.AsyncCallback callback, object asyncState) {
            // The name string here must match the blocking method's name exactly. BeginInvoke
            // takes the SOAP action and header settings from that method, not from this one.
            return this.BeginInvoke("DeleteItemFromFolder", new object[] {
                        inItem}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteItemFromFolder(System.IAsyncResult asyncResult) {
            // If the request is still in flight, this blocks the caller until it ends. After that,
            // index 0 is unboxed to bool exactly as in the blocking form.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteItemFromFolderAsync(FolderItemWire inItem) {
            // Forwards to the userState overload with null. The FolderItemWire reference is passed
            // through unchanged.
            this.DeleteItemFromFolderAsync(inItem, null);
        }
        
        /// <remarks/>
        public void DeleteItemFromFolderAsync(FolderItemWire inItem, object userState) {
            // Each operation has its own callback field, so this check does not depend on any
            // other operation's async call. The first DeleteItemFromFolderAsync call on the
            // instance creates the delegate.
            if ((this.DeleteItemFromFolderOperationCompleted == null)) {
                this.DeleteItemFromFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteItemFromFolderOperationCompleted);
            }
            // The item travels as the single request element, in the same position as in the
            // blocking call.
            this.InvokeAsync("DeleteItemFromFolder", new object[] {
                        inItem}, this.DeleteItemFromFolderOperationCompleted, userState);
        }
        
        private void OnDeleteItemFromFolderOperationCompleted(object arg) {
            // Completions with no subscriber are dropped, failures included. A caller that depends
            // on the event must subscribe before the request completes.
            if ((this.DeleteItemFromFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is passed on, so the typed arguments see the bool at
                // index 0 just as EndDeleteItemFromFolder would.
                this.DeleteItemFromFolderCompleted(this, new DeleteItemFromFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/MoveItem", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool MoveItem(System.Guid inItemID, int inDestFolderID) {
            // Two values go in, in signature order. For example, an item Guid g and destination
            // folder 12 become the array {g, 12}. Moving either element breaks the positional
            // mapping to MoveItem's parameters.
            object[] results = this.Invoke("MoveItem", new object[] {
                        inItemID,
                        inDestFolderID});
            // Like the other folder-item calls, MoveItem returns only the bool at index 0 and has
            // no out values.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveItem(System.Guid inItemID, int inDestFolderID, System.AsyncCallback callback, object asyncState) {
            // The non-blocking request must list the Guid and the folder ID in the same order as
            // the blocking call, since both paths serialize against the same method description.
            return this.BeginInvoke("MoveItem", new object[] {
                        inItemID,
                        inDestFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndMoveItem(System.IAsyncResult asyncResult) {
            // Blocks until the move request finishes if it is still running, then unboxes index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void MoveItemAsync(System.Guid inItemID, int inDestFolderID) {
            // The overload without userState passes null. Two simultaneous moves started this way
            // cannot be told apart in MoveItemCompleted.
            this.MoveItemAsync(inItemID, inDestFolderID, null);
        }
        
        /// <remarks/>
        public void MoveItemAsync(System.Guid inItemID, int inDestFolderID, object userState) {
            // The delegate is created lazily on the first MoveItemAsync call and reused
            // afterwards.
            if ((this.MoveItemOperationCompleted == null)) {
                this.MoveItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveItemOperationCompleted);
            }
            // The Guid comes first and the int second, the same order as in the blocking call.
            this.InvokeAsync("MoveItem", new object[] {
                        inItemID,
                        inDestFolderID}, this.MoveItemOperationCompleted, userState);
        }
        
        private void OnMoveItemOperationCompleted(object arg) {
            // Without a subscriber the move's outcome is dropped. With one, the handler runs on
            // the context captured by MoveItemAsync.
            if ((this.MoveItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A cancelled or failed move arrives here with Cancelled or Error set instead of a
                // usable result.
                this.MoveItemCompleted(this, new MoveItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/FindItems", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet FindItems(FolderItemsFilterWire inFilter) {
            // The filter object is the only request element. The reply is deserialized into a
            // System.Data.DataSet by the SOAP layer.
            object[] results = this.Invoke("FindItems", new object[] {
                        inFilter});
            // Unlike the bool-returning calls, casting to DataSet does not throw on a null
            // element. An empty response element gives the caller null, so callers must check for
            // null before reading tables.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindItems(FolderItemsFilterWire inFilter, System.AsyncCallback callback, object asyncState) {
            // Starts the same filtered search without blocking. The DataSet is only obtained in
            // EndFindItems.
            return this.BeginInvoke("FindItems", new object[] {
                        inFilter}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndFindItems(System.IAsyncResult asyncResult) {
            // Waits for the search to finish and surfaces any fault or transport error here.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is cast to DataSet, which may be null as in the blocking call.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void FindItemsAsync(FolderItemsFilterWire inFilter) {
            // Passes null as userState. The filter reference is forwarded unchanged.
            this.FindItemsAsync(inFilter, null);
        }
        
        /// <remarks/>
        public void FindItemsAsync(FolderItemsFilterWire inFilter, object userState) {
            // The FindItems callback delegate is created once per proxy instance and kept for
            // later searches.
            if ((this.FindItemsOperationCompleted == null)) {
                this.FindItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindItemsOperationCompleted);
            }
            // The filter is sent as the single request element. The completion is posted back
            // through the captured synchronization context.
            this.InvokeAsync("FindItems", new object[] {
                        inFilter}, this.FindItemsOperationCompleted, userState);
        }
        
        private void OnFindItemsOperationCompleted(object arg) {
            // No subscriber means the DataSet returned by the search is discarded.
            if ((this.FindItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments receive the raw Results array. The DataSet sits at index 0
                // there, too.
                this.FindItemsCompleted(this, new FindItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetFolderContents", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetFolderContents(int inFolderID) {
            // A single int folder ID is sent. For example, folder 7 becomes the array {7}, and a
            // DataSet comes back at index 0.
            object[] results = this.Invoke("GetFolderContents", new object[] {
                        inFolderID});
            // A reference cast, so a missing element yields null rather than an exception.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderContents(int inFolderID, System.AsyncCallback callback, object asyncState) {
            // The folder ID is sent as in the blocking call, but the caller gets an IAsyncResult
            // instead of the DataSet.
            return this.BeginInvoke("GetFolderContents", new object[] {
                        inFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetFolderContents(System.IAsyncResult asyncResult) {
            // Completes the Begin call and rethrows any failure of the request.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderContentsAsync(int inFolderID) {
            // Forwards with a null userState.
            this.GetFolderContentsAsync(inFolderID, null);
        }
        
        /// <remarks/>
        public void GetFolderContentsAsync(int inFolderID, object userState) {
            // Lazy creation of the per-operation delegate, reused by every later
            // GetFolderContentsAsync call on this instance.
            if ((this.GetFolderContentsOperationCompleted == null)) {
                this.GetFolderContentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderContentsOperationCompleted);
            }
            // One-element request array holding the folder ID.
            this.InvokeAsync("GetFolderContents", new object[] {
                        inFolderID}, this.GetFolderContentsOperationCompleted, userState);
        }
        
        private void OnGetFolderContentsOperationCompleted(object arg) {
            // The folder contents are lost if no handler is attached when the call completes.
            if ((this.GetFolderContentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion in the operation's typed arguments, carrying the DataSet at
                // index 0 of Results.
                this.GetFolderContentsCompleted(this, new GetFolderContentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetAllSurveysFolder", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool GetAllSurveysFolder(int inFolderID, out System.Guid[] outSurveyIDs) {
            // Only inFolderID goes into the request array. Out parameters are never part of the
            // input array; their values come back in the result array instead.
            object[] results = this.Invoke("GetAllSurveysFolder", new object[] {
                        inFolderID});
            // Out values follow the return value, so the Guid array is at index 1. For example, a
            // reply of true with two survey IDs gives a results array of length 2 whose second
            // element is a Guid[] of length 2. outSurveyIDs is assigned before the bool is read,
            // so if index 0 were null and the unboxing threw, the caller's variable would not have
            // been set.
            outSurveyIDs = ((System.Guid[])(results[1]));
            // The bool return value sits at index 0, ahead of the Guid array.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllSurveysFolder(int inFolderID, System.AsyncCallback callback, object asyncState) {
            // The Begin form has no out parameter. The Guid array can only be collected through
            // EndGetAllSurveysFolder.
            return this.BeginInvoke("GetAllSurveysFolder", new object[] {
                        inFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetAllSurveysFolder(System.IAsyncResult asyncResult, out System.Guid[] outSurveyIDs) {
            // Waits for completion and raises any error before either value is unpacked.
            object[] results = this.EndInvoke(asyncResult);
            // Same layout as the blocking call: the Guid array at index 1 and the bool at index 0.
            outSurveyIDs = ((System.Guid[])(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllSurveysFolderAsync(int inFolderID) {
            // Forwards with a null userState. The out array will only reach the caller through
            // GetAllSurveysFolderCompleted.
            this.GetAllSurveysFolderAsync(inFolderID, null);
        }
        
        /// <remarks/>
        public void GetAllSurveysFolderAsync(int inFolderID, object userState) {
            // Creates the completion delegate on the first asynchronous call for this operation
            // only.
            if ((this.GetAllSurveysFolderOperationCompleted == null)) {
                this.GetAllSurveysFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSurveysFolderOperationCompleted);
            }
            // Only the folder ID is sent. The out parameter has no slot in the request.
            this.InvokeAsync("GetAllSurveysFolder", new object[] {
                        inFolderID}, this.GetAllSurveysFolderOperationCompleted, userState);
        }
        
        private void OnGetAllSurveysFolderOperationCompleted(object arg) {
            // If no handler is attached, both the bool and the Guid array are discarded.
            if ((this.GetAllSurveysFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The full Results array is handed over, so the typed arguments can reach the bool
                // at index 0 and the Guid array at index 1.
                this.GetAllSurveysFolderCompleted(this, new GetAllSurveysFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetFolderDesc", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool SetFolderDesc(int inFolderID, string inDescription) {
            // The folder ID comes first and the description second. Because the types differ, the
            // array order must still follow the signature for the positional mapping to hold.
            object[] results = this.Invoke("SetFolderDesc", new object[] {
                        inFolderID,
                        inDescription});
            // Only the bool status comes back. There is no out value here.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetFolderDesc(int inFolderID, string inDescription, System.AsyncCallback callback, object asyncState) {
            // The same two values are sent in the same order through the non-blocking path.
            return this.BeginInvoke("SetFolderDesc", new object[] {
                        inFolderID,
                        inDescription}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetFolderDesc(System.IAsyncResult asyncResult) {
            // Blocks until the description update finishes, rethrowing any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetFolderDescAsync(int inFolderID, string inDescription) {
            // Forwards both arguments with a null userState.
            this.SetFolderDescAsync(inFolderID, inDescription, null);
        }
        
        /// <remarks/>
        public void SetFolderDescAsync(int inFolderID, string inDescription, object userState) {
            // The SetFolderDesc delegate is built once and reused.
            if ((this.SetFolderDescOperationCompleted == null)) {
                this.SetFolderDescOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFolderDescOperationCompleted);
            }
            // ID then description, matching the blocking request.
            this.InvokeAsync("SetFolderDesc", new object[] {
                        inFolderID,
                        inDescription}, this.SetFolderDescOperationCompleted, userState);
        }
        
        private void OnSetFolderDescOperationCompleted(object arg) {
            // An unobserved completion drops the update's outcome, including any error.
            if ((this.SetFolderDescCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is set and Results should not be read when the update failed.
                this.SetFolderDescCompleted(this, new SetFolderDescCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/MoveFolder", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool MoveFolder(int inFolderID, int inDestFolderID) {
            // Both values are ints, so swapping them in this array would still compile and
            // serialize, but it would ask the service to move the destination into the folder.
            // Keep the order folder ID, then destination ID; for example, moving 5 under 9 sends
            // {5, 9}.
            object[] results = this.Invoke("MoveFolder", new object[] {
                        inFolderID,
                        inDestFolderID});
            // The bool at index 0 is the only value returned.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveFolder(int inFolderID, int inDestFolderID, System.AsyncCallback callback, object asyncState) {
            // The two ints keep the same order here; a swap would again go unnoticed by the
            // compiler.
            return this.BeginInvoke("MoveFolder", new object[] {
                        inFolderID,
                        inDestFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndMoveFolder(System.IAsyncResult asyncResult) {
            // Waits for the move and rethrows any failure before unboxing.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void MoveFolderAsync(int inFolderID, int inDestFolderID) {
            // Forwards both IDs and a null userState.
            this.MoveFolderAsync(inFolderID, inDestFolderID, null);
        }
        
        /// <remarks/>
        public void MoveFolderAsync(int inFolderID, int inDestFolderID, object userState) {
            // The first MoveFolderAsync call creates the callback. Later calls reuse it.
            if ((this.MoveFolderOperationCompleted == null)) {
                this.MoveFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveFolderOperationCompleted);
            }
            // Folder ID first, destination second, as in every MoveFolder path.
            this.InvokeAsync("MoveFolder", new object[] {
                        inFolderID,
                        inDestFolderID}, this.MoveFolderOperationCompleted, userState);
        }
        
        private void OnMoveFolderOperationCompleted(object arg) {
            // With no subscriber the move result and any error are dropped.
            if ((this.MoveFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion data into the operation's typed arguments.
                this.MoveFolderCompleted(this, new MoveFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteFolder", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool DeleteFolder(int inFolderID) {
            // Sends one int folder ID and expects a bool at index 0. The SOAP action is chosen by
            // the name string, not by this method's name.
            object[] results = this.Invoke("DeleteFolder", new object[] {
                        inFolderID});
            // Unboxing to bool throws on a null element instead of reporting false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFolder(int inFolderID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the same request.
            return this.BeginInvoke("DeleteFolder", new object[] {
                        inFolderID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteFolder(System.IAsyncResult asyncResult) {
            // Any fault from the delete surfaces here, not in BeginDeleteFolder.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteFolderAsync(int inFolderID) {
            // Forwards with null userState.
            this.DeleteFolderAsync(inFolderID, null);
        }
        
        /// <remarks/>
        public void DeleteFolderAsync(int inFolderID, object userState) {
            // Lazily creates the DeleteFolder callback delegate.
            if ((this.DeleteFolderOperationCompleted == null)) {
                this.DeleteFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFolderOperationCompleted);
            }
            // Single-element request holding the folder ID.
            this.InvokeAsync("DeleteFolder", new object[] {
                        inFolderID}, this.DeleteFolderOperationCompleted, userState);
        }
        
        private void OnDeleteFolderOperationCompleted(object arg) {
            // The outcome of the delete is lost if no handler is attached.
            if ((this.DeleteFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw completion data to the typed arguments.
                this.DeleteFolderCompleted(this, new DeleteFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyInfoRow", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetSurveyInfoRow(System.Guid inSurveyID) {
            // Sends the survey Guid as the only element. A DataSet is expected at index 0.
            object[] results = this.Invoke("GetSurveyInfoRow", new object[] {
                        inSurveyID});
            // A reference cast, so a null element gives null, not an exception.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyInfoRow(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            // Starts the lookup without blocking. The DataSet is read by EndGetSurveyInfoRow.
            return this.BeginInvoke("GetSurveyInfoRow", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSurveyInfoRow(System.IAsyncResult asyncResult) {
            // Waits for the lookup and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyInfoRowAsync(System.Guid inSurveyID) {
            // Forwards the Guid with a null userState.
            this.GetSurveyInfoRowAsync(inSurveyID, null);
        }
        
        /// <remarks/>
        public void GetSurveyInfoRowAsync(System.Guid inSurveyID, object userState) {
            // Builds the completion delegate on first use.
            if ((this.GetSurveyInfoRowOperationCompleted == null)) {
                this.GetSurveyInfoRowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyInfoRowOperationCompleted);
            }
            // The Guid is the single request element.
            this.InvokeAsync("GetSurveyInfoRow", new object[] {
                        inSurveyID}, this.GetSurveyInfoRowOperationCompleted, userState);
        }
        
        private void OnGetSurveyInfoRowOperationCompleted(object arg) {
            // With no subscriber, the returned DataSet is discarded.
            if ((this.GetSurveyInfoRowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries the DataSet at index 0 into the typed arguments.
                this.GetSurveyInfoRowCompleted(this, new GetSurveyInfoRowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyXmlByIdParams", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public string GetSurveyXmlByIdParams(System.Guid inSurveyID, bool inWithUserLogic) {
            // The Guid and the bool go in signature order. For example, a survey g with the flag
            // set sends {g, true}. The reply is a string at index 0.
            object[] results = this.Invoke("GetSurveyXmlByIdParams", new object[] {
                        inSurveyID,
                        inWithUserLogic});
            // A string cast, so a missing element yields null. Callers must handle a null string
            // rather than expecting an empty one.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyXmlByIdParams(System.Guid inSurveyID, bool inWithUserLogic, System.AsyncCallback callback, object asyncState) {
            // Same two values, same order, through the non-blocking path.
            return this.BeginInvoke("GetSurveyXmlByIdParams", new object[] {
                        inSurveyID,
                        inWithUserLogic}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetSurveyXmlByIdParams(System.IAsyncResult asyncResult) {
            // Waits for the response and rethrows any fault before the string is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyXmlByIdParamsAsync(System.Guid inSurveyID, bool inWithUserLogic) {
            // Forwards both arguments with a null userState.
            this.GetSurveyXmlByIdParamsAsync(inSurveyID, inWithUserLogic, null);
        }
        
        /// <remarks/>
        public void GetSurveyXmlByIdParamsAsync(System.Guid inSurveyID, bool inWithUserLogic, object userState) {
            // The delegate for this operation is created once.
            if ((this.GetSurveyXmlByIdParamsOperationCompleted == null)) {
                this.GetSurveyXmlByIdParamsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyXmlByIdParamsOperationCompleted);
            }
            // Guid first, flag second, matching the blocking request.
            this.InvokeAsync("GetSurveyXmlByIdParams", new object[] {
                        inSurveyID,
                        inWithUserLogic}, this.GetSurveyXmlByIdParamsOperationCompleted, userState);
        }
        
        private void OnGetSurveyXmlByIdParamsOperationCompleted(object arg) {
            // An unobserved completion discards the returned string.
            if ((this.GetSurveyXmlByIdParamsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments receive the whole Results array, with the string at index 0.
                this.GetSurveyXmlByIdParamsCompleted(this, new GetSurveyXmlByIdParamsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyUserLogic", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public byte[] GetSurveyUserLogic(System.Guid inSurveyID, out string outSource) {
            // Only the survey Guid is sent. The out string is not part of the request array.
            object[] results = this.Invoke("GetSurveyUserLogic", new object[] {
                        inSurveyID});
            // The out string is at index 1, after the byte array at index 0. It is assigned before
            // the return value is read.
            outSource = ((string)(results[1]));
            // Index 0 holds the byte array. A reference cast, so it may be null without an
            // exception.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyUserLogic(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes no out parameter. outSource is only available from
            // EndGetSurveyUserLogic.
            return this.BeginInvoke("GetSurveyUserLogic", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetSurveyUserLogic(System.IAsyncResult asyncResult, out string outSource) {
            // Waits for the call and rethrows any failure before either value is unpacked.
            object[] results = this.EndInvoke(asyncResult);
            // Same layout as the blocking call: the string at index 1.
            outSource = ((string)(results[1]));
            // The byte array at index 0.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyUserLogicAsync(System.Guid inSurveyID) {
            // Forwards with a null userState. Both values will only reach the caller through
            // GetSurveyUserLogicCompleted.
            this.GetSurveyUserLogicAsync(inSurveyID, null);
        }
        
        /// <remarks/>
        public void GetSurveyUserLogicAsync(System.Guid inSurveyID, object userState) {
            // Creates the callback delegate on the first asynchronous call.
            if ((this.GetSurveyUserLogicOperationCompleted == null)) {
                this.GetSurveyUserLogicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyUserLogicOperationCompleted);
            }
            // Only the Guid is sent. The out string has no slot in the request.
            this.InvokeAsync("GetSurveyUserLogic", new object[] {
                        inSurveyID}, this.GetSurveyUserLogicOperationCompleted, userState);
        }
        
        private void OnGetSurveyUserLogicOperationCompleted(object arg) {
            // Without a subscriber, both the byte array and the string are dropped.
            if ((this.GetSurveyUserLogicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed over whole, so both index 0 and index 1 stay reachable from
                // the typed arguments.
                this.GetSurveyUserLogicCompleted(this, new GetSurveyUserLogicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetBrands", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetBrands(int inBrandID) {
            // Sends one int brand ID. A DataSet is expected at index 0.
            object[] results = this.Invoke("GetBrands", new object[] {
                        inBrandID});
            // A reference cast, so a null element gives null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBrands(int inBrandID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the brand lookup.
            return this.BeginInvoke("GetBrands", new object[] {
                        inBrandID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetBrands(System.IAsyncResult asyncResult) {
            // Waits for the lookup and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetBrandsAsync(int inBrandID) {
            // Forwards with null userState.
            this.GetBrandsAsync(inBrandID, null);
        }
        
        /// <remarks/>
        public void GetBrandsAsync(int inBrandID, object userState) {
            // The GetBrands callback is built on first use and kept.
            if ((this.GetBrandsOperationCompleted == null)) {
                this.GetBrandsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBrandsOperationCompleted);
            }
            // Single-element request holding the brand ID.
            this.InvokeAsync("GetBrands", new object[] {
                        inBrandID}, this.GetBrandsOperationCompleted, userState);
        }
        
        private void OnGetBrandsOperationCompleted(object arg) {
            // GetBrandsCompleted must have a subscriber, or the DataSet is lost.
            if ((this.GetBrandsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion data into GetBrandsCompletedEventArgs.
                this.GetBrandsCompleted(this, new GetBrandsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetBrand", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public int SetBrand(System.Data.DataSet inBrand) {
            // A whole DataSet is sent as the single request element, and an int comes back.
            object[] results = this.Invoke("SetBrand", new object[] {
                        inBrand});
            // Unboxing to int throws if index 0 is null, unlike the reference-typed returns in
            // this class.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetBrand(System.Data.DataSet inBrand, System.AsyncCallback callback, object asyncState) {
            // The same DataSet reference is queued for sending. Changing it before the request is
            // serialized could change what is sent.
            return this.BeginInvoke("SetBrand", new object[] {
                        inBrand}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSetBrand(System.IAsyncResult asyncResult) {
            // Waits for the call, then unboxes the int at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SetBrandAsync(System.Data.DataSet inBrand) {
            // Forwards the DataSet with a null userState.
            this.SetBrandAsync(inBrand, null);
        }
        
        /// <remarks/>
        public void SetBrandAsync(System.Data.DataSet inBrand, object userState) {
            // Lazily creates the SetBrand callback delegate.
            if ((this.SetBrandOperationCompleted == null)) {
                this.SetBrandOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetBrandOperationCompleted);
            }
            // One-element request holding the DataSet.
            this.InvokeAsync("SetBrand", new object[] {
                        inBrand}, this.SetBrandOperationCompleted, userState);
        }
        
        private void OnSetBrandOperationCompleted(object arg) {
            // The int result is dropped if no handler is attached.
            if ((this.SetBrandCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The int stays at index 0 of the Results array passed to the typed arguments.
                this.SetBrandCompleted(this, new SetBrandCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteBrand", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool DeleteBrand(int inBrandID) {
            // Sends one int brand ID and expects a bool at index 0.
            object[] results = this.Invoke("DeleteBrand", new object[] {
                        inBrandID});
            // A null element would make this unboxing throw.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteBrand(int inBrandID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the delete.
            return this.BeginInvoke("DeleteBrand", new object[] {
                        inBrandID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteBrand(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the delete before unboxing.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteBrandAsync(int inBrandID) {
            // Forwards with null userState.
            this.DeleteBrandAsync(inBrandID, null);
        }
        
        /// <remarks/>
        public void DeleteBrandAsync(int inBrandID, object userState) {
            // Creates the callback once for this operation.
            if ((this.DeleteBrandOperationCompleted == null)) {
                this.DeleteBrandOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteBrandOperationCompleted);
            }
            // Single-element request with the brand ID.
            this.InvokeAsync("DeleteBrand", new object[] {
                        inBrandID}, this.DeleteBrandOperationCompleted, userState);
        }
        
        private void OnDeleteBrandOperationCompleted(object arg) {
            // Without a subscriber the delete's outcome is lost.
            if ((this.DeleteBrandCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies Results, Error, Cancelled and UserState into the typed arguments.
                this.DeleteBrandCompleted(this, new DeleteBrandCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetExcecuteInfo", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public ExecuteInfo GetExcecuteInfo(string inTicket, string inUserUnique) {
            // Two strings are sent in signature order, inTicket then inUserUnique. Because both
            // are strings, swapping them would compile and serialize without complaint, so keep
            // the order exact.
            object[] results = this.Invoke("GetExcecuteInfo", new object[] {
                        inTicket,
                        inUserUnique});
            // The ExecuteInfo object is taken from index 0. A reference cast, so it may be null.
            return ((ExecuteInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetExcecuteInfo(string inTicket, string inUserUnique, System.AsyncCallback callback, object asyncState) {
            // The same two strings, in the same order, through the non-blocking path.
            return this.BeginInvoke("GetExcecuteInfo", new object[] {
                        inTicket,
                        inUserUnique}, callback, asyncState);
        }
        
        /// <remarks/>
        public ExecuteInfo EndGetExcecuteInfo(System.IAsyncResult asyncResult) {
            // Waits for the response and rethrows any fault before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ExecuteInfo)(results[0]));
        }
        
        /// <remarks/>
        public void GetExcecuteInfoAsync(string inTicket, string inUserUnique) {
            // Forwards both strings with a null userState.
            this.GetExcecuteInfoAsync(inTicket, inUserUnique, null);
        }
        
        /// <remarks/>
        public void GetExcecuteInfoAsync(string inTicket, string inUserUnique, object userState) {
            // The GetExcecuteInfo delegate is created on first use.
            if ((this.GetExcecuteInfoOperationCompleted == null)) {
                this.GetExcecuteInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExcecuteInfoOperationCompleted);
            }
            // Ticket first, then the user value, matching the blocking call.
            this.InvokeAsync("GetExcecuteInfo", new object[] {
                        inTicket,
                        inUserUnique}, this.GetExcecuteInfoOperationCompleted, userState);
        }
        
        private void OnGetExcecuteInfoOperationCompleted(object arg) {
            // If no handler is attached, the ExecuteInfo result is discarded.
            if ((this.GetExcecuteInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments get Results with the ExecuteInfo at index 0.
                this.GetExcecuteInfoCompleted(this, new GetExcecuteInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetRounds", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public RoundWire[] GetRounds(out string outErrors) {
            // The operation takes no input values, so an empty array is sent. The login header is
            // still attached to the request.
            object[] results = this.Invoke("GetRounds", new object[0]);
            // outErrors is read from index 1, after the RoundWire array at index 0.
            outErrors = ((string)(results[1]));
            // The RoundWire array at index 0 may be null, since it is a reference cast.
            return ((RoundWire[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRounds(System.AsyncCallback callback, object asyncState) {
            // Empty parameter array again. The out string is only available through EndGetRounds.
            return this.BeginInvoke("GetRounds", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public RoundWire[] EndGetRounds(System.IAsyncResult asyncResult, out string outErrors) {
            // Waits for the call and rethrows any failure before unpacking.
            object[] results = this.EndInvoke(asyncResult);
            // Same layout as the blocking call: the string at index 1.
            outErrors = ((string)(results[1]));
            // The RoundWire array at index 0.
            return ((RoundWire[])(results[0]));
        }
        
        /// <remarks/>
        public void GetRoundsAsync() {
            // Forwards with a null userState. Both the array and the error string arrive only
            // through GetRoundsCompleted.
            this.GetRoundsAsync(null);
        }
        
        /// <remarks/>
        public void GetRoundsAsync(object userState) {
            // Builds the callback delegate on the first asynchronous call.
            if ((this.GetRoundsOperationCompleted == null)) {
                this.GetRoundsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRoundsOperationCompleted);
            }
            // An empty request array, the same as the blocking call.
            this.InvokeAsync("GetRounds", new object[0], this.GetRoundsOperationCompleted, userState);
        }
        
        private void OnGetRoundsOperationCompleted(object arg) {
            // Without a subscriber, the rounds and the error text are both dropped.
            if ((this.GetRoundsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed whole, with the RoundWire array at index 0 and the error
                // string at index 1.
                this.GetRoundsCompleted(this, new GetRoundsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetRoundsByExtRefNum", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public RoundWire[] GetRoundsByExtRefNum(string inExtRefNum, out string outErrors) {
            // Only the reference-number string is sent. outErrors comes back rather than being
            // sent.
            object[] results = this.Invoke("GetRoundsByExtRefNum", new object[] {
                        inExtRefNum});
            // The error string is at index 1, following the same layout as GetRounds.
            outErrors = ((string)(results[1]));
            // The RoundWire array at index 0, possibly null.
            return ((RoundWire[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRoundsByExtRefNum(string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. The out string is retrieved in the End call.
            return this.BeginInvoke("GetRoundsByExtRefNum", new object[] {
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public RoundWire[] EndGetRoundsByExtRefNum(System.IAsyncResult asyncResult, out string outErrors) {
            // Rethrows any failure before unpacking.
            object[] results = this.EndInvoke(asyncResult);
            // String at index 1.
            outErrors = ((string)(results[1]));
            // RoundWire array at index 0.
            return ((RoundWire[])(results[0]));
        }
        
        /// <remarks/>
        public void GetRoundsByExtRefNumAsync(string inExtRefNum) {
            // Forwards with null userState.
            this.GetRoundsByExtRefNumAsync(inExtRefNum, null);
        }
        
        /// <remarks/>
        public void GetRoundsByExtRefNumAsync(string inExtRefNum, object userState) {
            // Lazily creates this operation's delegate.
            if ((this.GetRoundsByExtRefNumOperationCompleted == null)) {
                this.GetRoundsByExtRefNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRoundsByExtRefNumOperationCompleted);
            }
            // The single string is the only request element.
            this.InvokeAsync("GetRoundsByExtRefNum", new object[] {
                        inExtRefNum}, this.GetRoundsByExtRefNumOperationCompleted, userState);
        }
        
        private void OnGetRoundsByExtRefNumOperationCompleted(object arg) {
            // Both values are lost if nothing is subscribed.
            if ((this.GetRoundsByExtRefNumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments receive both result slots through Results.
                this.GetRoundsByExtRefNumCompleted(this, new GetRoundsByExtRefNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetRoundByID", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public RoundWire GetRoundByID(int inRoundID, out string outErrors) {
            // Sends one int round ID. Unlike the two round lists above, the reply at index 0 is a
            // single RoundWire, not an array.
            object[] results = this.Invoke("GetRoundByID", new object[] {
                        inRoundID});
            // The error string at index 1 again.
            outErrors = ((string)(results[1]));
            // A single RoundWire, which may be null because this is a reference cast.
            return ((RoundWire)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRoundByID(int inRoundID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the single-round lookup.
            return this.BeginInvoke("GetRoundByID", new object[] {
                        inRoundID}, callback, asyncState);
        }
        
        /// <remarks/>
        public RoundWire EndGetRoundByID(System.IAsyncResult asyncResult, out string outErrors) {
            // Waits for completion and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // String at index 1.
            outErrors = ((string)(results[1]));
            // RoundWire at index 0.
            return ((RoundWire)(results[0]));
        }
        
        /// <remarks/>
        public void GetRoundByIDAsync(int inRoundID) {
            // Forwards with null userState.
            this.GetRoundByIDAsync(inRoundID, null);
        }
        
        /// <remarks/>
        public void GetRoundByIDAsync(int inRoundID, object userState) {
            // Delegate created on first use.
            if ((this.GetRoundByIDOperationCompleted == null)) {
                this.GetRoundByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRoundByIDOperationCompleted);
            }
            // The round ID as the single request element.
            this.InvokeAsync("GetRoundByID", new object[] {
                        inRoundID}, this.GetRoundByIDOperationCompleted, userState);
        }
        
        private void OnGetRoundByIDOperationCompleted(object arg) {
            // An unobserved completion drops the round and its error text.
            if ((this.GetRoundByIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion data into the typed arguments.
                this.GetRoundByIDCompleted(this, new GetRoundByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectsHistory", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetSubjectsHistory(int inSubjectID, out string outErrors) {
            // One int subject ID in. A DataSet comes back at index 0 and an error string at index
            // 1.
            object[] results = this.Invoke("GetSubjectsHistory", new object[] {
                        inSubjectID});
            // The out string is read before the DataSet is cast.
            outErrors = ((string)(results[1]));
            // A DataSet reference cast, so it may be null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSubjectsHistory(int inSubjectID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. outErrors comes from EndGetSubjectsHistory.
            return this.BeginInvoke("GetSubjectsHistory", new object[] {
                        inSubjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSubjectsHistory(System.IAsyncResult asyncResult, out string outErrors) {
            // Waits for the call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // String at index 1.
            outErrors = ((string)(results[1]));
            // DataSet at index 0.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSubjectsHistoryAsync(int inSubjectID) {
            // Forwards with null userState.
            this.GetSubjectsHistoryAsync(inSubjectID, null);
        }
        
        /// <remarks/>
        public void GetSubjectsHistoryAsync(int inSubjectID, object userState) {
            // The callback for this operation is built once.
            if ((this.GetSubjectsHistoryOperationCompleted == null)) {
                this.GetSubjectsHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectsHistoryOperationCompleted);
            }
            // The subject ID as the only request element.
            this.InvokeAsync("GetSubjectsHistory", new object[] {
                        inSubjectID}, this.GetSubjectsHistoryOperationCompleted, userState);
        }
        
        private void OnGetSubjectsHistoryOperationCompleted(object arg) {
            // Without a subscriber the history DataSet is discarded.
            if ((this.GetSubjectsHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results keeps both slots for the typed arguments.
                this.GetSubjectsHistoryCompleted(this, new GetSubjectsHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/InsSubjectCustomActionHistory", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool InsSubjectCustomActionHistory(int inSubjectID, string inReason, int inStatus, string inActionDesc, out string outErrors) {
            // Four values alternate int, string, int, string and must stay in signature order. For
            // example, subject 42, reason "r", status 3 and description "d" become {42, "r", 3,
            // "d"}. Swapping the two strings or the two ints would still compile and serialize.
            object[] results = this.Invoke("InsSubjectCustomActionHistory", new object[] {
                        inSubjectID,
                        inReason,
                        inStatus,
                        inActionDesc});
            // The error string is at index 1.
            outErrors = ((string)(results[1]));
            // The bool at index 0. A null element would make the unboxing throw.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsSubjectCustomActionHistory(int inSubjectID, string inReason, int inStatus, string inActionDesc, System.AsyncCallback callback, object asyncState) {
            // The same four values, in the same order, through the non-blocking path.
            return this.BeginInvoke("InsSubjectCustomActionHistory", new object[] {
                        inSubjectID,
                        inReason,
                        inStatus,
                        inActionDesc}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsSubjectCustomActionHistory(System.IAsyncResult asyncResult, out string outErrors) {
            // Waits for the insert and rethrows any failure before unpacking.
            object[] results = this.EndInvoke(asyncResult);
            // String at index 1.
            outErrors = ((string)(results[1]));
            // Bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsSubjectCustomActionHistoryAsync(int inSubjectID, string inReason, int inStatus, string inActionDesc) {
            // Forwards all four values with a null userState.
            this.InsSubjectCustomActionHistoryAsync(inSubjectID, inReason, inStatus, inActionDesc, null);
        }
        
        /// <remarks/>
        public void InsSubjectCustomActionHistoryAsync(int inSubjectID, string inReason, int inStatus, string inActionDesc, object userState) {
            // Lazily creates the delegate for this operation.
            if ((this.InsSubjectCustomActionHistoryOperationCompleted == null)) {
                this.InsSubjectCustomActionHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsSubjectCustomActionHistoryOperationCompleted);
            }
            // Same four-element order as the blocking call.
            this.InvokeAsync("InsSubjectCustomActionHistory", new object[] {
                        inSubjectID,
                        inReason,
                        inStatus,
                        inActionDesc}, this.InsSubjectCustomActionHistoryOperationCompleted, userState);
        }
        
        private void OnInsSubjectCustomActionHistoryOperationCompleted(object arg) {
            // The insert's outcome is lost if nothing is subscribed.
            if ((this.InsSubjectCustomActionHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments get both the bool and the error string through Results.
                this.InsSubjectCustomActionHistoryCompleted(this, new InsSubjectCustomActionHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SendMessage", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool SendMessage(MessageWire inMessage, string inOrgID, out string outErrors) {
            // The MessageWire comes first, then the organization ID string. The error text returns
            // through the out parameter, not the request.
            object[] results = this.Invoke("SendMessage", new object[] {
                        inMessage,
                        inOrgID});
            // Error string at index 1.
            outErrors = ((string)(results[1]));
            // Bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendMessage(MessageWire inMessage, string inOrgID, System.AsyncCallback callback, object asyncState) {
            // Same two values, same order, without blocking.
            return this.BeginInvoke("SendMessage", new object[] {
                        inMessage,
                        inOrgID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSendMessage(System.IAsyncResult asyncResult, out string outErrors) {
            // Rethrows any failure of the send before unpacking.
            object[] results = this.EndInvoke(asyncResult);
            // String at index 1.
            outErrors = ((string)(results[1]));
            // Bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SendMessageAsync(MessageWire inMessage, string inOrgID) {
            // Forwards both values with a null userState.
            this.SendMessageAsync(inMessage, inOrgID, null);
        }
        
        /// <remarks/>
        public void SendMessageAsync(MessageWire inMessage, string inOrgID, object userState) {
            // Delegate created on the first asynchronous send.
            if ((this.SendMessageOperationCompleted == null)) {
                this.SendMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendMessageOperationCompleted);
            }
            // Message first, organization ID second.
            this.InvokeAsync("SendMessage", new object[] {
                        inMessage,
                        inOrgID}, this.SendMessageOperationCompleted, userState);
        }
        
        private void OnSendMessageOperationCompleted(object arg) {
            // No subscriber means the send result and error text are dropped.
            if ((this.SendMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion into SendMessageCompletedEventArgs.
                this.SendMessageCompleted(this, new SendMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetOrgProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public OrgPropsWire GetOrgProps(string inOrgID) {
            // Sends the organization ID string. The reply at index 0 is an OrgPropsWire.
            object[] results = this.Invoke("GetOrgProps", new object[] {
                        inOrgID});
            // A reference cast, so a missing element gives null.
            return ((OrgPropsWire)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetOrgProps(string inOrgID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the lookup.
            return this.BeginInvoke("GetOrgProps", new object[] {
                        inOrgID}, callback, asyncState);
        }
        
        /// <remarks/>
        public OrgPropsWire EndGetOrgProps(System.IAsyncResult asyncResult) {
            // Waits for the response and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((OrgPropsWire)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrgPropsAsync(string inOrgID) {
            // Forwards with null userState.
            this.GetOrgPropsAsync(inOrgID, null);
        }
        
        /// <remarks/>
        public void GetOrgPropsAsync(string inOrgID, object userState) {
            // Builds this operation's callback once.
            if ((this.GetOrgPropsOperationCompleted == null)) {
                this.GetOrgPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrgPropsOperationCompleted);
            }
            // The org ID string is the only request element.
            this.InvokeAsync("GetOrgProps", new object[] {
                        inOrgID}, this.GetOrgPropsOperationCompleted, userState);
        }
        
        private void OnGetOrgPropsOperationCompleted(object arg) {
            // The returned properties are lost if nothing is subscribed.
            if ((this.GetOrgPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // OrgPropsWire sits at index 0 of the Results passed on.
                this.GetOrgPropsCompleted(this, new GetOrgPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateOrgProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateOrgProps(OrgPropsWire inOrgProps) {
            // Sends a whole OrgPropsWire and expects a bool at index 0. It takes the same type
            // that GetOrgProps returns.
            object[] results = this.Invoke("UpdateOrgProps", new object[] {
                        inOrgProps});
            // The bool unboxing throws on a null element.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateOrgProps(OrgPropsWire inOrgProps, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. The object reference is queued for sending.
            return this.BeginInvoke("UpdateOrgProps", new object[] {
                        inOrgProps}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateOrgProps(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the update before unboxing.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateOrgPropsAsync(OrgPropsWire inOrgProps) {
            // Forwards with null userState.
            this.UpdateOrgPropsAsync(inOrgProps, null);
        }
        
        /// <remarks/>
        public void UpdateOrgPropsAsync(OrgPropsWire inOrgProps, object userState) {
            // Lazily creates the callback delegate.
            if ((this.UpdateOrgPropsOperationCompleted == null)) {
                this.UpdateOrgPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOrgPropsOperationCompleted);
            }
            // The single request element holds the properties object.
            this.InvokeAsync("UpdateOrgProps", new object[] {
                        inOrgProps}, this.UpdateOrgPropsOperationCompleted, userState);
        }
        
        private void OnUpdateOrgPropsOperationCompleted(object arg) {
            // The update's outcome is dropped without a subscriber.
            if ((this.UpdateOrgPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion data into the typed arguments.
                this.UpdateOrgPropsCompleted(this, new UpdateOrgPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DestroyOrg", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool DestroyOrg(string inOrgName) {
            // Sends one organization name string. Only a bool comes back, with no error text.
            object[] results = this.Invoke("DestroyOrg", new object[] {
                        inOrgName});
            // The bool at index 0. A null element would make the unboxing throw.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyOrg(string inOrgName, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the same request.
            return this.BeginInvoke("DestroyOrg", new object[] {
                        inOrgName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDestroyOrg(System.IAsyncResult asyncResult) {
            // Waits for the call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DestroyOrgAsync(string inOrgName) {
            // Forwards with null userState.
            this.DestroyOrgAsync(inOrgName, null);
        }
        
        /// <remarks/>
        public void DestroyOrgAsync(string inOrgName, object userState) {
            // The DestroyOrg callback is created on first use.
            if ((this.DestroyOrgOperationCompleted == null)) {
                this.DestroyOrgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyOrgOperationCompleted);
            }
            // The name string is the single request element.
            this.InvokeAsync("DestroyOrg", new object[] {
                        inOrgName}, this.DestroyOrgOperationCompleted, userState);
        }
        
        private void OnDestroyOrgOperationCompleted(object arg) {
            // Without a subscriber the result and any error are lost.
            if ((this.DestroyOrgCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion into DestroyOrgCompletedEventArgs.
                this.DestroyOrgCompleted(this, new DestroyOrgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SaveUserProfile", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool SaveUserProfile(ProfileItemWire[] inDeleted, ProfileItemWire[] inAdded, ProfileItemWire[] inUpdated, out string outError) {
            // The three arrays share one element type and go in the order deleted, added, updated.
            // Swapping any two would compile and serialize, so keep the order. An out string named
            // outError (singular) comes back at index 1.
            object[] results = this.Invoke("SaveUserProfile", new object[] {
                        inDeleted,
                        inAdded,
                        inUpdated});
            // Error string at index 1.
            outError = ((string)(results[1]));
            // Bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveUserProfile(ProfileItemWire[] inDeleted, ProfileItemWire[] inAdded, ProfileItemWire[] inUpdated, System.AsyncCallback callback, object asyncState) {
            // Same three arrays, same order, without blocking.
            return this.BeginInvoke("SaveUserProfile", new object[] {
                        inDeleted,
                        inAdded,
                        inUpdated}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSaveUserProfile(System.IAsyncResult asyncResult, out string outError) {
            // Rethrows any failure before unpacking.
            object[] results = this.EndInvoke(asyncResult);
            // String at index 1.
            outError = ((string)(results[1]));
            // Bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SaveUserProfileAsync(ProfileItemWire[] inDeleted, ProfileItemWire[] inAdded, ProfileItemWire[] inUpdated) {
            // Forwards the three arrays with a null userState.
            this.SaveUserProfileAsync(inDeleted, inAdded, inUpdated, null);
        }
        
        /// <remarks/>
        public void SaveUserProfileAsync(ProfileItemWire[] inDeleted, ProfileItemWire[] inAdded, ProfileItemWire[] inUpdated, object userState) {
            // Delegate built on the first asynchronous save.
            if ((this.SaveUserProfileOperationCompleted == null)) {
                this.SaveUserProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveUserProfileOperationCompleted);
            }
            // Deleted, added, updated, exactly as in the blocking call.
            this.InvokeAsync("SaveUserProfile", new object[] {
                        inDeleted,
                        inAdded,
                        inUpdated}, this.SaveUserProfileOperationCompleted, userState);
        }
        
        private void OnSaveUserProfileOperationCompleted(object arg) {
            // Both the bool and the error text are lost if nothing is subscribed.
            if ((this.SaveUserProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed whole into the typed arguments.
                this.SaveUserProfileCompleted(this, new SaveUserProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DelUserProfilesByPropertyGroup", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool DelUserProfilesByPropertyGroup(string inScopeID, int inScopeType, string inProfileID, int inProfileType, int inPropertyGroup, out string outError) {
            // Five values in signature order: scope ID, scope type, profile ID, profile type,
            // property group. Note that GetProfileByScopeAsync below lists type before ID, so
            // arguments cannot be copied between the two calls position for position.
            object[] results = this.Invoke("DelUserProfilesByPropertyGroup", new object[] {
                        inScopeID,
                        inScopeType,
                        inProfileID,
                        inProfileType,
                        inPropertyGroup});
            // Error string at index 1.
            outError = ((string)(results[1]));
            // Bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDelUserProfilesByPropertyGroup(string inScopeID, int inScopeType, string inProfileID, int inProfileType, int inPropertyGroup, System.AsyncCallback callback, object asyncState) {
            // The same five values in the same order, without blocking.
            return this.BeginInvoke("DelUserProfilesByPropertyGroup", new object[] {
                        inScopeID,
                        inScopeType,
                        inProfileID,
                        inProfileType,
                        inPropertyGroup}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDelUserProfilesByPropertyGroup(System.IAsyncResult asyncResult, out string outError) {
            // Waits for the delete and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // String at index 1.
            outError = ((string)(results[1]));
            // Bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DelUserProfilesByPropertyGroupAsync(string inScopeID, int inScopeType, string inProfileID, int inProfileType, int inPropertyGroup) {
            // Forwards all five values with a null userState.
            this.DelUserProfilesByPropertyGroupAsync(inScopeID, inScopeType, inProfileID, inProfileType, inPropertyGroup, null);
        }
        
        /// <remarks/>
        public void DelUserProfilesByPropertyGroupAsync(string inScopeID, int inScopeType, string inProfileID, int inProfileType, int inPropertyGroup, object userState) {
            // Lazily creates the callback delegate.
            if ((this.DelUserProfilesByPropertyGroupOperationCompleted == null)) {
                this.DelUserProfilesByPropertyGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelUserProfilesByPropertyGroupOperationCompleted);
            }
            // Same ID-before-type order as the blocking call.
            this.InvokeAsync("DelUserProfilesByPropertyGroup", new object[] {
                        inScopeID,
                        inScopeType,
                        inProfileID,
                        inProfileType,
                        inPropertyGroup}, this.DelUserProfilesByPropertyGroupOperationCompleted, userState);
        }
        
        private void OnDelUserProfilesByPropertyGroupOperationCompleted(object arg) {
            // With no subscriber the outcome and error text are dropped.
            if ((this.DelUserProfilesByPropertyGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion into the typed arguments.
                this.DelUserProfilesByPropertyGroupCompleted(this, new DelUserProfilesByPropertyGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/IsNewerMSI", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool IsNewerMSI(string inVersion) {
            // Sends one version string and expects a bool at index 0. The comparison happens on
            // the service, not here.
            object[] results = this.Invoke("IsNewerMSI", new object[] {
                        inVersion});
            // Unboxing to bool throws if the element is null.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsNewerMSI(string inVersion, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the version check.
            return this.BeginInvoke("IsNewerMSI", new object[] {
                        inVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndIsNewerMSI(System.IAsyncResult asyncResult) {
            // Rethrows any failure before unboxing.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsNewerMSIAsync(string inVersion) {
            // Forwards with null userState.
            this.IsNewerMSIAsync(inVersion, null);
        }
        
        /// <remarks/>
        public void IsNewerMSIAsync(string inVersion, object userState) {
            // Delegate created on first use.
            if ((this.IsNewerMSIOperationCompleted == null)) {
                this.IsNewerMSIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsNewerMSIOperationCompleted);
            }
            // The version string is the single request element.
            this.InvokeAsync("IsNewerMSI", new object[] {
                        inVersion}, this.IsNewerMSIOperationCompleted, userState);
        }
        
        private void OnIsNewerMSIOperationCompleted(object arg) {
            // An unobserved completion drops the answer.
            if ((this.IsNewerMSICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion into IsNewerMSICompletedEventArgs.
                this.IsNewerMSICompleted(this, new IsNewerMSICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetNewstMsi", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public byte[] GetNewstMsi() {
            // No input values are sent. The whole reply comes back as one byte array at index 0,
            // so the full content is held in memory at once.
            object[] results = this.Invoke("GetNewstMsi", new object[0]);
            // A reference cast, so a missing element gives null rather than an empty array.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNewstMsi(System.AsyncCallback callback, object asyncState) {
            // Empty request array, without blocking.
            return this.BeginInvoke("GetNewstMsi", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetNewstMsi(System.IAsyncResult asyncResult) {
            // Waits for the whole download and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // The byte array at index 0.
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetNewstMsiAsync() {
            // Forwards with null userState.
            this.GetNewstMsiAsync(null);
        }
        
        /// <remarks/>
        public void GetNewstMsiAsync(object userState) {
            // Builds the delegate on the first asynchronous call.
            if ((this.GetNewstMsiOperationCompleted == null)) {
                this.GetNewstMsiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewstMsiOperationCompleted);
            }
            // Same empty request array as the blocking call.
            this.InvokeAsync("GetNewstMsi", new object[0], this.GetNewstMsiOperationCompleted, userState);
        }
        
        private void OnGetNewstMsiOperationCompleted(object arg) {
            // Without a subscriber the downloaded bytes are discarded.
            if ((this.GetNewstMsiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The byte array travels at index 0 of Results.
                this.GetNewstMsiCompleted(this, new GetNewstMsiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public void GetExecutesSummaryAsync(decimal inInstanceID, object userState) {
            // The instance ID is a decimal, not an int. The name string must match a
            // SOAP-attributed method of this class, because InvokeAsync reads the SOAP action and
            // headers from it.
            if ((this.GetExecutesSummaryOperationCompleted == null)) {
                this.GetExecutesSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExecutesSummaryOperationCompleted);
            }
            // The decimal is the single request element.
            this.InvokeAsync("GetExecutesSummary", new object[] {
                        inInstanceID}, this.GetExecutesSummaryOperationCompleted, userState);
        }
        
        private void OnGetExecutesSummaryOperationCompleted(object arg) {
            // No subscriber means the summary result is dropped.
            if ((this.GetExecutesSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion into GetExecutesSummaryCompletedEventArgs.
                this.GetExecutesSummaryCompleted(this, new GetExecutesSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public void GetProfileByScopeAsync(int inScopeType, string inScopeID, int inProfileType, string inProfileID, int inPropertyGroup, object userState) {
            // This is the only asynchronous entry point here for GetProfileByScope, and it always
            // takes an explicit userState. Its order puts each type before its ID, the reverse of
            // DelUserProfilesByPropertyGroup.
            if ((this.GetProfileByScopeOperationCompleted == null)) {
                this.GetProfileByScopeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfileByScopeOperationCompleted);
            }
            // Scope type, scope ID, profile type, profile ID, property group. Because the two ints
            // and the two strings each share a type, a swap within either pair would still compile
            // and serialize.
            this.InvokeAsync("GetProfileByScope", new object[] {
                        inScopeType,
                        inScopeID,
                        inProfileType,
                        inProfileID,
                        inPropertyGroup}, this.GetProfileByScopeOperationCompleted, userState);
        }
        
        private void OnGetProfileByScopeOperationCompleted(object arg) {
            // The profile result is lost if nothing is subscribed.
            if ((this.GetProfileByScopeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion into GetProfileByScopeCompletedEventArgs.
                this.GetProfileByScopeCompleted(this, new GetProfileByScopeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This is the completion callback for SetFolderName. It is used only when a
        /// SendOrPostCallback wrapping it is handed to InvokeAsync.
        /// </summary>
        private void OnSetFolderNameOperationCompleted(object arg) {
            // Without a subscriber, the rename outcome and any error are dropped.
            if ((this.SetFolderNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState on unchanged to the typed
                // arguments.
                this.SetFolderNameCompleted(this, new SetFolderNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
    }
}
