/*
 * Client-side SOAP calls for survey quota and bucket operations, plus lookups of a survey's id,
 * progress datasets and execution summaries by instance id. Each operation comes in three calling
 * styles: a blocking call through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and
 * an Async overload whose result arrives through a Completed event raised by a private
 * On...Completed callback. Every style packs the in-arguments into an object array that the base
 * class turns into a wrapped document/literal message, and each message carries the
 * UserLoginInfoHeaderValue header. The reply is unpacked into an object array in which index 0 is
 * the return value and any out values follow in declaration order. The AuthInfoHeaderValue member
 * is filled from the reply header, and every Begin call must be paired with its own End call using
 * the IAsyncResult that Begin returned.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback for the delete-instance asynchronous call. It receives the base
        /// class's InvokeCompletedEventArgs boxed as object, and its only job is to repackage that
        /// data as the operation-specific event args and raise DeleteInstanceCompleted.
        /// </summary>
        private void OnDeleteInstanceOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped, because nothing
            // else observes the result of an asynchronous call.
            if ((this.DeleteInstanceCompleted != null)) {
                // The cast holds because InvokeAsync hands its completion callback an
                // InvokeCompletedEventArgs; Results is the same object array that the blocking
                // call would have unpacked.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are passed through unchanged. A handler should
                // therefore check Error and Cancelled before reading results, and can use
                // UserState to match this event to the request that caused it.
                this.DeleteInstanceCompleted(this, new DeleteInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyIdByInstanceID", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public System.Guid GetSurveyIdByInstanceID(decimal inInstanceID) {
            // Blocks the calling thread until the reply arrives. The first argument to Invoke must
            // match this method's name exactly, because the base class finds the operation's
            // metadata by that name. With the wrapped style, each value becomes a child element
            // named after its parameter, so renaming inInstanceID changes the message the service
            // receives. A SOAP fault is thrown from here as an exception rather than returned.
            object[] results = this.Invoke("GetSurveyIdByInstanceID", new object[] {
                        inInstanceID});
            // Index 0 holds the return value; the unboxing cast requires it to be a Guid.
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyIdByInstanceID(decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns at once. The returned
            // IAsyncResult must later be passed to EndGetSurveyIdByInstanceID, and callback, when
            // not null, runs once the reply is ready.
            return this.BeginInvoke("GetSurveyIdByInstanceID", new object[] {
                        inInstanceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndGetSurveyIdByInstanceID(System.IAsyncResult asyncResult) {
            // Blocks if the call has not yet finished. A fault raised during the request surfaces
            // here, not in the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyIdByInstanceIDAsync(decimal inInstanceID) {
            // Passes a null user state, so the Completed event carries no token for telling
            // overlapping calls apart.
            this.GetSurveyIdByInstanceIDAsync(inInstanceID, null);
        }
        
        /// <remarks/>
        public void GetSurveyIdByInstanceIDAsync(decimal inInstanceID, object userState) {
            // The SendOrPostCallback is created on first use and then reused, so later calls of
            // this operation share one delegate.
            if ((this.GetSurveyIdByInstanceIDOperationCompleted == null)) {
                this.GetSurveyIdByInstanceIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyIdByInstanceIDOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and posts the completion
            // callback back to it, so a call started on a UI thread raises its Completed event on
            // that thread. A non-null userState must differ from that of every call still
            // outstanding on this client, and it is the key CancelAsync uses to cancel this one
            // call.
            this.InvokeAsync("GetSurveyIdByInstanceID", new object[] {
                        inInstanceID}, this.GetSurveyIdByInstanceIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context once GetSurveyIdByInstanceID finishes, fails or is
        /// cancelled.
        /// </summary>
        private void OnGetSurveyIdByInstanceIDOperationCompleted(object arg) {
            // If nothing has subscribed, the Guid result and any error are discarded.
            if ((this.GetSurveyIdByInstanceIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args wrap the raw results array, in which index 0 is the Guid;
                // Error and Cancelled tell whether that array holds a usable value.
                this.GetSurveyIdByInstanceIDCompleted(this, new GetSurveyIdByInstanceIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/QuickBucketTargetUpdate", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool QuickBucketTargetUpdate(QuickBucketUpdateWired[] inQuickBuckets, System.Guid inSurveyID) {
            // The array lists the in-arguments in the same order as the method signature, because
            // the base class matches values to parameters by position; swapping inQuickBuckets and
            // inSurveyID would misplace them in the message. This operation carries the
            // CompressExtension attribute set to true, which GetSurveyIdByInstanceID,
            // ResetSurveyorBuckets and GetExecutesSummary do not.
            object[] results = this.Invoke("QuickBucketTargetUpdate", new object[] {
                        inQuickBuckets,
                        inSurveyID});
            // The boolean is returned as the service sent it, and a false value raises no
            // exception, so callers must check it to learn whether the update took effect.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQuickBucketTargetUpdate(QuickBucketUpdateWired[] inQuickBuckets, System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            // The Begin method names the same operation string as the blocking call, so both share
            // one set of serialization metadata and one message shape.
            return this.BeginInvoke("QuickBucketTargetUpdate", new object[] {
                        inQuickBuckets,
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndQuickBucketTargetUpdate(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any exception from the call, so a fault surfaces here rather than
            // in BeginQuickBucketTargetUpdate.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void QuickBucketTargetUpdateAsync(QuickBucketUpdateWired[] inQuickBuckets, System.Guid inSurveyID) {
            // Delegates with a null user state; callers running several updates at once should use
            // the overload that takes userState.
            this.QuickBucketTargetUpdateAsync(inQuickBuckets, inSurveyID, null);
        }
        
        /// <remarks/>
        public void QuickBucketTargetUpdateAsync(QuickBucketUpdateWired[] inQuickBuckets, System.Guid inSurveyID, object userState) {
            // The completion delegate is created lazily once and then reused across calls.
            if ((this.QuickBucketTargetUpdateOperationCompleted == null)) {
                this.QuickBucketTargetUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuickBucketTargetUpdateOperationCompleted);
            }
            // The bucket array and survey id go out in the same order as in the blocking call; the
            // result reaches callers only through QuickBucketTargetUpdateCompleted.
            this.InvokeAsync("QuickBucketTargetUpdate", new object[] {
                        inQuickBuckets,
                        inSurveyID}, this.QuickBucketTargetUpdateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the raw completion data for QuickBucketTargetUpdate into typed event args.
        /// </summary>
        private void OnQuickBucketTargetUpdateOperationCompleted(object arg) {
            // If nothing has subscribed, the boolean result and any error are discarded.
            if ((this.QuickBucketTargetUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array passes through unchanged, so index 0 holds the boolean success
                // flag whenever Error is null and Cancelled is false.
                this.QuickBucketTargetUpdateCompleted(this, new QuickBucketTargetUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetGlobalQuotaProgress", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetGlobalQuotaProgress(System.Guid inSurveyID) {
            // Sends only the survey Guid and returns a DataSet whose tables and columns are
            // defined by the reply, not by this client.
            object[] results = this.Invoke("GetGlobalQuotaProgress", new object[] {
                        inSurveyID});
            // The cast to DataSet requires index 0 to deserialize as a DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetGlobalQuotaProgress(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            // The Begin call takes the same single Guid; pair it with EndGetGlobalQuotaProgress to
            // obtain the DataSet.
            return this.BeginInvoke("GetGlobalQuotaProgress", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetGlobalQuotaProgress(System.IAsyncResult asyncResult) {
            // Blocks until the reply is complete and rethrows any fault from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetGlobalQuotaProgressAsync(System.Guid inSurveyID) {
            // Uses a null user state, so overlapping calls cannot be told apart in the Completed
            // event.
            this.GetGlobalQuotaProgressAsync(inSurveyID, null);
        }
        
        /// <remarks/>
        public void GetGlobalQuotaProgressAsync(System.Guid inSurveyID, object userState) {
            // The callback delegate is built once and kept for all later global-progress calls.
            if ((this.GetGlobalQuotaProgressOperationCompleted == null)) {
                this.GetGlobalQuotaProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGlobalQuotaProgressOperationCompleted);
            }
            // The DataSet result is delivered through GetGlobalQuotaProgressCompleted, on the
            // synchronization context captured at this call.
            this.InvokeAsync("GetGlobalQuotaProgress", new object[] {
                        inSurveyID}, this.GetGlobalQuotaProgressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback that raises GetGlobalQuotaProgressCompleted with typed event args.
        /// </summary>
        private void OnGetGlobalQuotaProgressOperationCompleted(object arg) {
            // If nothing has subscribed, the DataSet result is dropped.
            if ((this.GetGlobalQuotaProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array, whose index 0 is the DataSet, is wrapped together with
                // the error, cancel flag and user state.
                this.GetGlobalQuotaProgressCompleted(this, new GetGlobalQuotaProgressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectBucketReport", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSubjectBucketReport(System.Guid inSurveyID, int inSubjectID, out string outErrors) {
            // Only inSurveyID and inSubjectID are sent; outErrors is not part of the request, and
            // its value comes back in the reply.
            object[] results = this.Invoke("GetSubjectBucketReport", new object[] {
                        inSurveyID,
                        inSubjectID});
            // Out values follow the return value in the results array in declaration order, which
            // puts outErrors at index 1. Assigning it before the return ensures the out parameter
            // is set whenever the method returns normally.
            outErrors = ((string)(results[1]));
            // The report DataSet is the return value at index 0.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSubjectBucketReport(System.Guid inSurveyID, int inSubjectID, System.AsyncCallback callback, object asyncState) {
            // The Begin method takes no out parameter; the errors string is available only from
            // EndGetSubjectBucketReport.
            return this.BeginInvoke("GetSubjectBucketReport", new object[] {
                        inSurveyID,
                        inSubjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSubjectBucketReport(System.IAsyncResult asyncResult, out string outErrors) {
            // Any fault from the request is rethrown here, in which case outErrors is not
            // assigned.
            object[] results = this.EndInvoke(asyncResult);
            // As in the blocking call, index 1 carries the errors string returned by the service.
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSubjectBucketReportAsync(System.Guid inSurveyID, int inSubjectID) {
            // Calls the full overload with a null user state.
            this.GetSubjectBucketReportAsync(inSurveyID, inSubjectID, null);
        }
        
        /// <remarks/>
        public void GetSubjectBucketReportAsync(System.Guid inSurveyID, int inSubjectID, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.GetSubjectBucketReportOperationCompleted == null)) {
                this.GetSubjectBucketReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectBucketReportOperationCompleted);
            }
            // Only the two in-arguments are queued; the event args built later expose both the
            // DataSet and the errors string from the results array.
            this.InvokeAsync("GetSubjectBucketReport", new object[] {
                        inSurveyID,
                        inSubjectID}, this.GetSubjectBucketReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSubjectBucketReportCompleted once the subject report call ends.
        /// </summary>
        private void OnGetSubjectBucketReportOperationCompleted(object arg) {
            // Without a subscriber, both the report and the errors string are discarded.
            if ((this.GetSubjectBucketReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole results array is passed on, so the event args can read index 0 for the
                // DataSet and index 1 for the errors string.
                this.GetSubjectBucketReportCompleted(this, new GetSubjectBucketReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetQuotaProgress", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetQuotaProgress(decimal inInstanceID, bool inDefault, string inUserID, bool inWithQAResp) {
            // Sends four values in signature order: instance id, the inDefault flag, the user id
            // string and the inWithQAResp flag. Their positions must match the parameter list for
            // the values to land in the right elements.
            object[] results = this.Invoke("GetQuotaProgress", new object[] {
                        inInstanceID,
                        inDefault,
                        inUserID,
                        inWithQAResp});
            // Returns the progress DataSet from index 0; this operation has no out values.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetQuotaProgress(decimal inInstanceID, bool inDefault, string inUserID, bool inWithQAResp, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of GetQuotaProgress; the four values are sent in the same order as
            // in the blocking call.
            return this.BeginInvoke("GetQuotaProgress", new object[] {
                        inInstanceID,
                        inDefault,
                        inUserID,
                        inWithQAResp}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetQuotaProgress(System.IAsyncResult asyncResult) {
            // Completes the call started by BeginGetQuotaProgress and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetQuotaProgressAsync(decimal inInstanceID, bool inDefault, string inUserID, bool inWithQAResp) {
            // Forwards all four arguments with a null user state.
            this.GetQuotaProgressAsync(inInstanceID, inDefault, inUserID, inWithQAResp, null);
        }
        
        /// <remarks/>
        public void GetQuotaProgressAsync(decimal inInstanceID, bool inDefault, string inUserID, bool inWithQAResp, object userState) {
            // The completion delegate is created once and shared by every GetQuotaProgressAsync
            // call.
            if ((this.GetQuotaProgressOperationCompleted == null)) {
                this.GetQuotaProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQuotaProgressOperationCompleted);
            }
            // The argument order matches the blocking call; the DataSet arrives through
            // GetQuotaProgressCompleted.
            this.InvokeAsync("GetQuotaProgress", new object[] {
                        inInstanceID,
                        inDefault,
                        inUserID,
                        inWithQAResp}, this.GetQuotaProgressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for GetQuotaProgressAsync.
        /// </summary>
        private void OnGetQuotaProgressOperationCompleted(object arg) {
            // With no subscriber, the DataSet and any error are ignored.
            if ((this.GetQuotaProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the results array, whose index 0 is the DataSet, in typed event args.
                this.GetQuotaProgressCompleted(this, new GetQuotaProgressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectIDsForBuckets", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SurveyToGo.WebServices.Services.DBMain.BucketsAndSubjects[] GetSubjectIDsForBuckets(SurveyToGo.WebServices.Services.DBMain.BucketsSurveyWire inWire, string inUserID, bool inWithQAResp, out string outErrors) {
            // inWire is a structured object sent as nested XML built from its serializable
            // members; it is followed by the user id and the QA flag.
            object[] results = this.Invoke("GetSubjectIDsForBuckets", new object[] {
                        inWire,
                        inUserID,
                        inWithQAResp});
            // The service's error text arrives at index 1, after the return value.
            outErrors = ((string)(results[1]));
            // The return value is an array of BucketsAndSubjects deserialized from index 0.
            return ((SurveyToGo.WebServices.Services.DBMain.BucketsAndSubjects[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSubjectIDsForBuckets(SurveyToGo.WebServices.Services.DBMain.BucketsSurveyWire inWire, string inUserID, bool inWithQAResp, System.AsyncCallback callback, object asyncState) {
            // The Begin form omits outErrors; the errors string is read through
            // EndGetSubjectIDsForBuckets.
            return this.BeginInvoke("GetSubjectIDsForBuckets", new object[] {
                        inWire,
                        inUserID,
                        inWithQAResp}, callback, asyncState);
        }
        
        /// <remarks/>
        public SurveyToGo.WebServices.Services.DBMain.BucketsAndSubjects[] EndGetSubjectIDsForBuckets(System.IAsyncResult asyncResult, out string outErrors) {
            // Blocks until the reply is in, rethrowing any fault before either value is read.
            object[] results = this.EndInvoke(asyncResult);
            // Sets the errors string from index 1 before the array is returned.
            outErrors = ((string)(results[1]));
            return ((SurveyToGo.WebServices.Services.DBMain.BucketsAndSubjects[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSubjectIDsForBucketsAsync(SurveyToGo.WebServices.Services.DBMain.BucketsSurveyWire inWire, string inUserID, bool inWithQAResp) {
            // Uses a null user state for the bucket-to-subject lookup.
            this.GetSubjectIDsForBucketsAsync(inWire, inUserID, inWithQAResp, null);
        }
        
        /// <remarks/>
        public void GetSubjectIDsForBucketsAsync(SurveyToGo.WebServices.Services.DBMain.BucketsSurveyWire inWire, string inUserID, bool inWithQAResp, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.GetSubjectIDsForBucketsOperationCompleted == null)) {
                this.GetSubjectIDsForBucketsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectIDsForBucketsOperationCompleted);
            }
            // Queues the wire object, user id and flag; the results come back through
            // GetSubjectIDsForBucketsCompleted.
            this.InvokeAsync("GetSubjectIDsForBuckets", new object[] {
                        inWire,
                        inUserID,
                        inWithQAResp}, this.GetSubjectIDsForBucketsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback that raises GetSubjectIDsForBucketsCompleted.
        /// </summary>
        private void OnGetSubjectIDsForBucketsOperationCompleted(object arg) {
            // Without a subscriber, the subject array and the errors string are discarded.
            if ((this.GetSubjectIDsForBucketsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args receive the full results array, which holds the
                // BucketsAndSubjects array at index 0 and the errors string at index 1.
                this.GetSubjectIDsForBucketsCompleted(this, new GetSubjectIDsForBucketsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetAnySurveyorQuotaProgress", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAnySurveyorQuotaProgress(decimal inInstanceID, bool inWithQAResp) {
            // Unlike GetQuotaProgress, this operation sends no user id or inDefault flag, only the
            // instance id and the QA flag.
            object[] results = this.Invoke("GetAnySurveyorQuotaProgress", new object[] {
                        inInstanceID,
                        inWithQAResp});
            // The DataSet return value comes from index 0.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAnySurveyorQuotaProgress(decimal inInstanceID, bool inWithQAResp, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking; finish it with EndGetAnySurveyorQuotaProgress.
            return this.BeginInvoke("GetAnySurveyorQuotaProgress", new object[] {
                        inInstanceID,
                        inWithQAResp}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetAnySurveyorQuotaProgress(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the request before the DataSet is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetAnySurveyorQuotaProgressAsync(decimal inInstanceID, bool inWithQAResp) {
            // Forwards the call with a null user state.
            this.GetAnySurveyorQuotaProgressAsync(inInstanceID, inWithQAResp, null);
        }
        
        /// <remarks/>
        public void GetAnySurveyorQuotaProgressAsync(decimal inInstanceID, bool inWithQAResp, object userState) {
            // The callback delegate is built on first use and then reused.
            if ((this.GetAnySurveyorQuotaProgressOperationCompleted == null)) {
                this.GetAnySurveyorQuotaProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAnySurveyorQuotaProgressOperationCompleted);
            }
            // The result is delivered through GetAnySurveyorQuotaProgressCompleted.
            this.InvokeAsync("GetAnySurveyorQuotaProgress", new object[] {
                        inInstanceID,
                        inWithQAResp}, this.GetAnySurveyorQuotaProgressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for GetAnySurveyorQuotaProgressAsync.
        /// </summary>
        private void OnGetAnySurveyorQuotaProgressOperationCompleted(object arg) {
            // If nothing has subscribed, the DataSet is discarded.
            if ((this.GetAnySurveyorQuotaProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results array and the completion status into typed event args.
                this.GetAnySurveyorQuotaProgressCompleted(this, new GetAnySurveyorQuotaProgressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectBucketSummary", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] GetSubjectBucketSummary(System.Guid inSurveyID, int inSubjectID, out string outErrors) {
            // Returns an int array together with an errors string, and sends only the survey id
            // and subject id.
            object[] results = this.Invoke("GetSubjectBucketSummary", new object[] {
                        inSurveyID,
                        inSubjectID});
            // The errors string sits at index 1, after the return value.
            outErrors = ((string)(results[1]));
            // The int array is the return value at index 0; its meaning and length are set by the
            // service.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSubjectBucketSummary(System.Guid inSurveyID, int inSubjectID, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes the two ids; the errors string is obtained from
            // EndGetSubjectBucketSummary.
            return this.BeginInvoke("GetSubjectBucketSummary", new object[] {
                        inSurveyID,
                        inSubjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndGetSubjectBucketSummary(System.IAsyncResult asyncResult, out string outErrors) {
            // Blocks until the summary call ends and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the errors string from the same index as the blocking call.
            outErrors = ((string)(results[1]));
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSubjectBucketSummaryAsync(System.Guid inSurveyID, int inSubjectID) {
            // Forwards the call with a null user state.
            this.GetSubjectBucketSummaryAsync(inSurveyID, inSubjectID, null);
        }
        
        /// <remarks/>
        public void GetSubjectBucketSummaryAsync(System.Guid inSurveyID, int inSubjectID, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.GetSubjectBucketSummaryOperationCompleted == null)) {
                this.GetSubjectBucketSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectBucketSummaryOperationCompleted);
            }
            // The summary arrives through GetSubjectBucketSummaryCompleted, whose args expose both
            // the int array and the errors string.
            this.InvokeAsync("GetSubjectBucketSummary", new object[] {
                        inSurveyID,
                        inSubjectID}, this.GetSubjectBucketSummaryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSubjectBucketSummaryCompleted for the asynchronous summary call.
        /// </summary>
        private void OnGetSubjectBucketSummaryOperationCompleted(object arg) {
            // Without a subscriber, the summary result is dropped.
            if ((this.GetSubjectBucketSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the results array, holding the int array at index 0 and the errors string
                // at index 1.
                this.GetSubjectBucketSummaryCompleted(this, new GetSubjectBucketSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/ResetSurveyorBuckets", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ResetSurveyorBuckets(decimal inInstanceID, bool inDefault, string inUserID) {
            // Sends the instance id, the inDefault flag and the user id in signature order. This
            // operation has no CompressExtension attribute, unlike most of the bucket calls here.
            object[] results = this.Invoke("ResetSurveyorBuckets", new object[] {
                        inInstanceID,
                        inDefault,
                        inUserID});
            // Returns the service's boolean as is; a false value raises no exception.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetSurveyorBuckets(decimal inInstanceID, bool inDefault, string inUserID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of ResetSurveyorBuckets; pair it with EndResetSurveyorBuckets.
            return this.BeginInvoke("ResetSurveyorBuckets", new object[] {
                        inInstanceID,
                        inDefault,
                        inUserID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndResetSurveyorBuckets(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the reset request.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ResetSurveyorBucketsAsync(decimal inInstanceID, bool inDefault, string inUserID) {
            // Calls the full overload with a null user state.
            this.ResetSurveyorBucketsAsync(inInstanceID, inDefault, inUserID, null);
        }
        
        /// <remarks/>
        public void ResetSurveyorBucketsAsync(decimal inInstanceID, bool inDefault, string inUserID, object userState) {
            // The completion delegate is created once and then reused.
            if ((this.ResetSurveyorBucketsOperationCompleted == null)) {
                this.ResetSurveyorBucketsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetSurveyorBucketsOperationCompleted);
            }
            // Queues the three arguments; the outcome arrives only through
            // ResetSurveyorBucketsCompleted.
            this.InvokeAsync("ResetSurveyorBuckets", new object[] {
                        inInstanceID,
                        inDefault,
                        inUserID}, this.ResetSurveyorBucketsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for ResetSurveyorBucketsAsync.
        /// </summary>
        private void OnResetSurveyorBucketsOperationCompleted(object arg) {
            // If nothing has subscribed, the success flag and any error are discarded.
            if ((this.ResetSurveyorBucketsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the results array, whose index 0 is the boolean, in typed event args.
                this.ResetSurveyorBucketsCompleted(this, new ResetSurveyorBucketsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/RemoveBucketsById", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RemoveBucketsById(System.Guid inSurveyID, int[] inBucketID) {
            // Sends the survey id followed by the array of bucket ids to remove; the ids go out as
            // one array element.
            object[] results = this.Invoke("RemoveBucketsById", new object[] {
                        inSurveyID,
                        inBucketID});
            // The boolean result is returned as sent; callers must check it, since false raises no
            // exception.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveBucketsById(System.Guid inSurveyID, int[] inBucketID, System.AsyncCallback callback, object asyncState) {
            // Starts the removal without blocking; finish it with EndRemoveBucketsById.
            return this.BeginInvoke("RemoveBucketsById", new object[] {
                        inSurveyID,
                        inBucketID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRemoveBucketsById(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the removal request.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveBucketsByIdAsync(System.Guid inSurveyID, int[] inBucketID) {
            // Forwards the call with a null user state.
            this.RemoveBucketsByIdAsync(inSurveyID, inBucketID, null);
        }
        
        /// <remarks/>
        public void RemoveBucketsByIdAsync(System.Guid inSurveyID, int[] inBucketID, object userState) {
            // The completion delegate is created once and reused for later removals.
            if ((this.RemoveBucketsByIdOperationCompleted == null)) {
                this.RemoveBucketsByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveBucketsByIdOperationCompleted);
            }
            // The survey id and bucket ids are sent in the same order as in the blocking call.
            this.InvokeAsync("RemoveBucketsById", new object[] {
                        inSurveyID,
                        inBucketID}, this.RemoveBucketsByIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveBucketsByIdCompleted when the asynchronous removal ends.
        /// </summary>
        private void OnRemoveBucketsByIdOperationCompleted(object arg) {
            // Without a subscriber, the result and any error are ignored.
            if ((this.RemoveBucketsByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results array, with the boolean at index 0, into typed event args.
                this.RemoveBucketsByIdCompleted(this, new RemoveBucketsByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetExecutesSummary", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ExecutesSummary GetExecutesSummary(decimal inInstanceID) {
            // Sends only the instance id. Like GetSurveyIdByInstanceID, this operation has no
            // CompressExtension attribute.
            object[] results = this.Invoke("GetExecutesSummary", new object[] {
                        inInstanceID});
            // The ExecutesSummary object is deserialized from index 0.
            return ((ExecutesSummary)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetExecutesSummary(decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; pair it with EndGetExecutesSummary to read the summary.
            return this.BeginInvoke("GetExecutesSummary", new object[] {
                        inInstanceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public ExecutesSummary EndGetExecutesSummary(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives and rethrows any fault from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ExecutesSummary)(results[0]));
        }
        
        /// <remarks/>
        public void GetExecutesSummaryAsync(decimal inInstanceID) {
            // Forwards to the overload that takes a user state, passing null, so the Completed
            // event carries no caller token.
            this.GetExecutesSummaryAsync(inInstanceID, null);
        }
    }
}
