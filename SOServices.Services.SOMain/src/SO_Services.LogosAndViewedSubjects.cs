/*
 * Client-side SOAP proxy calls for a remote service covering client and organization logos, report
 * URLs and records of which subjects were viewed, each reached in three ways: a blocking call, a
 * Begin/End pair, and an event-based Async call. Every style hands the operation name and a
 * positional argument array to the SoapHttpClientProtocol base, which looks up the synchronous
 * method of that name to get its SOAP action, its wrapped literal XML layout and its headers. The
 * response comes back as an object array: the return value at index 0, then each out parameter in
 * declared order. Because of the SoapHeader attributes, whatever the UserLoginInfoHeaderValue
 * member holds is sent with each request, and the AuthInfoHeaderValue member is filled from the
 * response.
 */
namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;

    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapDocumentMethod("http://tempuri.org/SetClientLogo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetClientLogo(SOClientWire inClient, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inImageData, bool inResizeLogo, out string outErrors) {
            // Blocks until the response arrives, or throws if the call fails. The array must list
            // the arguments in the same order as the method's parameters, because the serializer
            // maps them by position, not by name. The image bytes go on the wire as base64 text.
            object[] results = this.Invoke("SetClientLogo", new object[] {
                        inClient,
                        inImageData,
                        inResizeLogo});
            // The result array has the return value at index 0 and outErrors at index 1. A boolean
            // result and an error string are separate values, so a caller should check both.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetClientLogo(SOClientWire inClient, byte[] inImageData, bool inResizeLogo, System.AsyncCallback callback, object asyncState) {
            // Starts the same request and returns at once. The caller must later pass the returned
            // IAsyncResult to EndSetClientLogo to get the outcome. Headers and the SOAP action
            // still come from the attributes on SetClientLogo, because the base class looks them
            // up by the operation name.
            return this.BeginInvoke("SetClientLogo", new object[] {
                        inClient,
                        inImageData,
                        inResizeLogo}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetClientLogo(System.IAsyncResult asyncResult, out string outErrors) {
            // Waits for the call started by BeginSetClientLogo to finish and rethrows any failure
            // from it. The array uses the same layout as the synchronous call, so the index reads
            // below match those in SetClientLogo.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetClientLogoAsync(SOClientWire inClient, byte[] inImageData, bool inResizeLogo) {
            // Passes a null userState, so the completion event for this call carries no token that
            // would tell it apart from other SetClientLogo calls still running.
            this.SetClientLogoAsync(inClient, inImageData, inResizeLogo, null);
        }
        
        /// <remarks/>
        public void SetClientLogoAsync(SOClientWire inClient, byte[] inImageData, bool inResizeLogo, object userState) {
            // The completion delegate is created once, on the first async call, and reused after
            // that. Every later call posts its result through this same field into
            // OnSetClientLogoOperationCompleted.
            if ((this.SetClientLogoOperationCompleted == null)) {
                this.SetClientLogoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetClientLogoOperationCompleted);
            }
            // Returns without waiting. When the call finishes, the base class posts the delegate
            // through the SynchronizationContext that was current when the call started. In a UI
            // application, that puts the completion on the UI thread.
            this.InvokeAsync("SetClientLogo", new object[] {
                        inClient,
                        inImageData,
                        inResizeLogo}, this.SetClientLogoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the untyped completion posted by InvokeAsync and turns it into the typed
        /// SetClientLogoCompleted event.
        /// </summary>
        private void OnSetClientLogoOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any Error, so a failure of a
            // fire-and-forget call goes unseen.
            if ((this.SetClientLogoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw Results array together with Error, Cancelled and UserState. The
                // event args read the same index layout as EndSetClientLogo: the boolean at 0 and
                // the errors at 1.
                this.SetClientLogoCompleted(this, new SetClientLogoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetOrgLogo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetOrgLogo([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] outImageData, out string outErrors) {
            // Sends no arguments, so an empty array is passed. Which organization's logo comes
            // back depends only on what the service reads from the login header.
            object[] results = this.Invoke("GetOrgLogo", new object[0]);
            // The image bytes come back at index 1, already decoded from base64. The errors string
            // follows at index 2 because this call has two out parameters after the return value.
            outImageData = ((byte[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetOrgLogo(System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetOrgLogo. Its end half, EndGetOrgLogo, must be called with
            // the returned handle to get the image.
            return this.BeginInvoke("GetOrgLogo", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetOrgLogo(System.IAsyncResult asyncResult, out byte[] outImageData, out string outErrors) {
            // Same three-slot layout as the synchronous GetOrgLogo: the result flag, then the
            // image bytes, then the errors. Any failure of the call is rethrown here rather than
            // in BeginGetOrgLogo.
            object[] results = this.EndInvoke(asyncResult);
            outImageData = ((byte[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrgLogoAsync() {
            // Convenience overload with a null userState, like the other parameterless Async
            // starters in this class.
            this.GetOrgLogoAsync(null);
        }
        
        /// <remarks/>
        public void GetOrgLogoAsync(object userState) {
            // Creates the GetOrgLogo completion delegate only once and shares it across all
            // concurrent GetOrgLogoAsync calls.
            if ((this.GetOrgLogoOperationCompleted == null)) {
                this.GetOrgLogoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrgLogoOperationCompleted);
            }
            // Sends the empty argument array, so what the call returns depends on the login
            // header, as in the synchronous version.
            this.InvokeAsync("GetOrgLogo", new object[0], this.GetOrgLogoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the GetOrgLogo completion to its typed event. The image bytes stay inside
        /// Results for the event args to read.
        /// </summary>
        private void OnGetOrgLogoOperationCompleted(object arg) {
            // Without a handler attached to GetOrgLogoCompleted, the downloaded image and any
            // error are discarded.
            if ((this.GetOrgLogoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrgLogoCompleted(this, new GetOrgLogoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetExternalVisitReportURL", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetExternalVisitReportURL(out string outErrors) {
            // Unlike most calls here, the return value is the string itself, not a success flag.
            // The caller judges success from the returned URL and outErrors.
            object[] results = this.Invoke("GetExternalVisitReportURL", new object[0]);
            // Index 1 holds outErrors. Index 0 is the URL string returned below.
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetExternalVisitReportURL(System.AsyncCallback callback, object asyncState) {
            // Starts GetExternalVisitReportURL without blocking. The URL is obtained later from
            // EndGetExternalVisitReportURL.
            return this.BeginInvoke("GetExternalVisitReportURL", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetExternalVisitReportURL(System.IAsyncResult asyncResult, out string outErrors) {
            // Rethrows any failure of the started call, then unpacks the same two-slot layout: the
            // URL at 0 and the errors at 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetExternalVisitReportURLAsync() {
            this.GetExternalVisitReportURLAsync(null);
        }
        
        /// <remarks/>
        public void GetExternalVisitReportURLAsync(object userState) {
            // Creates the completion delegate for this operation lazily, in the same way as the
            // other Async starters.
            if ((this.GetExternalVisitReportURLOperationCompleted == null)) {
                this.GetExternalVisitReportURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExternalVisitReportURLOperationCompleted);
            }
            // Takes no arguments. Completion reaches OnGetExternalVisitReportURLOperationCompleted
            // through the captured synchronization context.
            this.InvokeAsync("GetExternalVisitReportURL", new object[0], this.GetExternalVisitReportURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the posted completion into the typed GetExternalVisitReportURLCompleted event. It
        /// does nothing when no handler is attached.
        /// </summary>
        private void OnGetExternalVisitReportURLOperationCompleted(object arg) {
            if ((this.GetExternalVisitReportURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExternalVisitReportURLCompleted(this, new GetExternalVisitReportURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapDocumentMethod("http://tempuri.org/GetOrgWebReportURL", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetOrgWebReportURL(out string outErrors) {
            // Same pattern as GetExternalVisitReportURL: the string result comes back at index 0
            // and the errors at index 1.
            object[] results = this.Invoke("GetOrgWebReportURL", new object[0]);
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetOrgWebReportURL(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetOrgWebReportURL", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetOrgWebReportURL(System.IAsyncResult asyncResult, out string outErrors) {
            // Unpacks the finished GetOrgWebReportURL call with the same index layout as the
            // blocking version.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrgWebReportURLAsync() {
            this.GetOrgWebReportURLAsync(null);
        }
        
        /// <remarks/>
        public void GetOrgWebReportURLAsync(object userState) {
            // The delegate field is specific to this operation, so its completions never reach the
            // handlers of the other report-URL call.
            if ((this.GetOrgWebReportURLOperationCompleted == null)) {
                this.GetOrgWebReportURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrgWebReportURLOperationCompleted);
            }
            this.InvokeAsync("GetOrgWebReportURL", new object[0], this.GetOrgWebReportURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetOrgWebReportURLCompleted with the raw results. The URL remains at index 0 of
        /// Results.
        /// </summary>
        private void OnGetOrgWebReportURLOperationCompleted(object arg) {
            if ((this.GetOrgWebReportURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrgWebReportURLCompleted(this, new GetOrgWebReportURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/SetOrgLogo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetOrgLogo([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inImageData, bool inResizeLogo, out string outErrors) {
            // Like SetClientLogo but without a client argument, so the array holds only the image
            // and the resize flag, in that order. The logo's target is left to what the service
            // derives from the login header.
            object[] results = this.Invoke("SetOrgLogo", new object[] {
                        inImageData,
                        inResizeLogo});
            // Only two slots come back: the success flag at 0 and the errors at 1.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetOrgLogo(byte[] inImageData, bool inResizeLogo, System.AsyncCallback callback, object asyncState) {
            // The argument order here must match SetOrgLogo's parameter order, image bytes first,
            // for the serializer to map the values correctly.
            return this.BeginInvoke("SetOrgLogo", new object[] {
                        inImageData,
                        inResizeLogo}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetOrgLogo(System.IAsyncResult asyncResult, out string outErrors) {
            // Finishes a BeginSetOrgLogo call and rethrows any failure it raised.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetOrgLogoAsync(byte[] inImageData, bool inResizeLogo) {
            this.SetOrgLogoAsync(inImageData, inResizeLogo, null);
        }
        
        /// <remarks/>
        public void SetOrgLogoAsync(byte[] inImageData, bool inResizeLogo, object userState) {
            // Creates the shared SetOrgLogo completion delegate once per proxy instance.
            if ((this.SetOrgLogoOperationCompleted == null)) {
                this.SetOrgLogoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetOrgLogoOperationCompleted);
            }
            this.InvokeAsync("SetOrgLogo", new object[] {
                        inImageData,
                        inResizeLogo}, this.SetOrgLogoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards SetOrgLogo completions. If SetOrgLogoCompleted has no subscriber, the result
        /// and any error are lost.
        /// </summary>
        private void OnSetOrgLogoOperationCompleted(object arg) {
            if ((this.SetOrgLogoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetOrgLogoCompleted(this, new SetOrgLogoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/InsSubjectViewed", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsSubjectViewed(int[] inSubjectIDs, int inUserRole, bool inIsInternal, int inAction, System.Guid inProjectID, int inFlags, string inComment, out string outErrors) {
            // Sends seven values in parameter order. inSubjectIDs travels as an XML array, and
            // inProjectID as a GUID string. Reordering this list without also reordering the
            // parameters would send values in the wrong slots, since matching is positional.
            object[] results = this.Invoke("InsSubjectViewed", new object[] {
                        inSubjectIDs,
                        inUserRole,
                        inIsInternal,
                        inAction,
                        inProjectID,
                        inFlags,
                        inComment});
            // Only the success flag and the errors come back. No per-subject outcome is returned,
            // even though several subject IDs can be sent.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsSubjectViewed(int[] inSubjectIDs, int inUserRole, bool inIsInternal, int inAction, System.Guid inProjectID, int inFlags, string inComment, System.AsyncCallback callback, object asyncState) {
            // The same seven arguments in the same order as InsSubjectViewed. The Begin, Async and
            // blocking arrays must be kept in step when any parameter changes.
            return this.BeginInvoke("InsSubjectViewed", new object[] {
                        inSubjectIDs,
                        inUserRole,
                        inIsInternal,
                        inAction,
                        inProjectID,
                        inFlags,
                        inComment}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsSubjectViewed(System.IAsyncResult asyncResult, out string outErrors) {
            // Completes a BeginInsSubjectViewed call. The layout is the flag at 0 and the errors
            // at 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsSubjectViewedAsync(int[] inSubjectIDs, int inUserRole, bool inIsInternal, int inAction, System.Guid inProjectID, int inFlags, string inComment) {
            // Forwards all seven arguments unchanged and adds a null userState.
            this.InsSubjectViewedAsync(inSubjectIDs, inUserRole, inIsInternal, inAction, inProjectID, inFlags, inComment, null);
        }
        
        /// <remarks/>
        public void InsSubjectViewedAsync(int[] inSubjectIDs, int inUserRole, bool inIsInternal, int inAction, System.Guid inProjectID, int inFlags, string inComment, object userState) {
            // Creates the InsSubjectViewed completion delegate on first use. Later calls reuse it.
            if ((this.InsSubjectViewedOperationCompleted == null)) {
                this.InsSubjectViewedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsSubjectViewedOperationCompleted);
            }
            // Same positional argument list as the blocking call, sent without waiting. The
            // outcome arrives through InsSubjectViewedCompleted.
            this.InvokeAsync("InsSubjectViewed", new object[] {
                        inSubjectIDs,
                        inUserRole,
                        inIsInternal,
                        inAction,
                        inProjectID,
                        inFlags,
                        inComment}, this.InsSubjectViewedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in InsSubjectViewedCompletedEventArgs. It does nothing when no
        /// handler is attached.
        /// </summary>
        private void OnInsSubjectViewedOperationCompleted(object arg) {
            if ((this.InsSubjectViewedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsSubjectViewedCompleted(this, new InsSubjectViewedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/InsCommentToSubjectsViewed", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsCommentToSubjectsViewed(int[] inSubjectIDs, int inUserRole, bool inIsInternal, System.Guid inProjectID, int inFlags, string inComment, out string outErrors) {
            // Takes the same arguments as InsSubjectViewed except inAction, so inProjectID moves
            // up to index 3. An argument array copied from InsSubjectViewed would not fit this
            // operation.
            object[] results = this.Invoke("InsCommentToSubjectsViewed", new object[] {
                        inSubjectIDs,
                        inUserRole,
                        inIsInternal,
                        inProjectID,
                        inFlags,
                        inComment});
            // Returns the usual pair: the success flag at index 0 and the errors at index 1.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsCommentToSubjectsViewed(int[] inSubjectIDs, int inUserRole, bool inIsInternal, System.Guid inProjectID, int inFlags, string inComment, System.AsyncCallback callback, object asyncState) {
            // The six-argument order must match InsCommentToSubjectsViewed exactly, with no
            // inAction slot.
            return this.BeginInvoke("InsCommentToSubjectsViewed", new object[] {
                        inSubjectIDs,
                        inUserRole,
                        inIsInternal,
                        inProjectID,
                        inFlags,
                        inComment}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsCommentToSubjectsViewed(System.IAsyncResult asyncResult, out string outErrors) {
            // Completes the asynchronous comment insert and rethrows any failure of the call.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsCommentToSubjectsViewedAsync(int[] inSubjectIDs, int inUserRole, bool inIsInternal, System.Guid inProjectID, int inFlags, string inComment) {
            this.InsCommentToSubjectsViewedAsync(inSubjectIDs, inUserRole, inIsInternal, inProjectID, inFlags, inComment, null);
        }
        
        /// <remarks/>
        public void InsCommentToSubjectsViewedAsync(int[] inSubjectIDs, int inUserRole, bool inIsInternal, System.Guid inProjectID, int inFlags, string inComment, object userState) {
            // Creates the completion delegate for this operation lazily, separate from the one
            // used by InsSubjectViewed.
            if ((this.InsCommentToSubjectsViewedOperationCompleted == null)) {
                this.InsCommentToSubjectsViewedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsCommentToSubjectsViewedOperationCompleted);
            }
            // Starts the six-argument request. The result is delivered to
            // OnInsCommentToSubjectsViewedOperationCompleted.
            this.InvokeAsync("InsCommentToSubjectsViewed", new object[] {
                        inSubjectIDs,
                        inUserRole,
                        inIsInternal,
                        inProjectID,
                        inFlags,
                        inComment}, this.InsCommentToSubjectsViewedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsCommentToSubjectsViewedCompleted with the raw results when a handler exists.
        /// </summary>
        private void OnInsCommentToSubjectsViewedOperationCompleted(object arg) {
            if ((this.InsCommentToSubjectsViewedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsCommentToSubjectsViewedCompleted(this, new InsCommentToSubjectsViewedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapDocumentMethod("http://tempuri.org/GetViewedSubjectsIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetViewedSubjectsIDs(int[] inSubjectIDs, System.Guid inProjectID, int inAction, int inProfileViewMode, int inExtraVal, out int[] outFilteredIDs, out string outErrors) {
            // Sends a list of candidate subject IDs plus four filter values and gets back a subset
            // in outFilteredIDs. The filtering is done entirely by the service.
            object[] results = this.Invoke("GetViewedSubjectsIDs", new object[] {
                        inSubjectIDs,
                        inProjectID,
                        inAction,
                        inProfileViewMode,
                        inExtraVal});
            // For example, if results is { true, new[] { 3, 9 }, "" }, then outFilteredIDs becomes
            // { 3, 9 }, outErrors becomes an empty string, and the method returns true.
            outFilteredIDs = ((int[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetViewedSubjectsIDs(int[] inSubjectIDs, System.Guid inProjectID, int inAction, int inProfileViewMode, int inExtraVal, System.AsyncCallback callback, object asyncState) {
            // The five inputs are packed in the same order as in GetViewedSubjectsIDs, with no
            // slots for the out parameters.
            return this.BeginInvoke("GetViewedSubjectsIDs", new object[] {
                        inSubjectIDs,
                        inProjectID,
                        inAction,
                        inProfileViewMode,
                        inExtraVal}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetViewedSubjectsIDs(System.IAsyncResult asyncResult, out int[] outFilteredIDs, out string outErrors) {
            // Uses the same three-slot layout as the blocking call: the flag, the filtered IDs
            // array, then the errors.
            object[] results = this.EndInvoke(asyncResult);
            outFilteredIDs = ((int[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetViewedSubjectsIDsAsync(int[] inSubjectIDs, System.Guid inProjectID, int inAction, int inProfileViewMode, int inExtraVal) {
            // Adds a null userState. All five filter arguments pass through unchanged.
            this.GetViewedSubjectsIDsAsync(inSubjectIDs, inProjectID, inAction, inProfileViewMode, inExtraVal, null);
        }
        
        /// <remarks/>
        public void GetViewedSubjectsIDsAsync(int[] inSubjectIDs, System.Guid inProjectID, int inAction, int inProfileViewMode, int inExtraVal, object userState) {
            // Creates the GetViewedSubjectsIDs completion delegate once per proxy instance.
            if ((this.GetViewedSubjectsIDsOperationCompleted == null)) {
                this.GetViewedSubjectsIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetViewedSubjectsIDsOperationCompleted);
            }
            // The filtered IDs come back through GetViewedSubjectsIDsCompleted, not through a
            // return value.
            this.InvokeAsync("GetViewedSubjectsIDs", new object[] {
                        inSubjectIDs,
                        inProjectID,
                        inAction,
                        inProfileViewMode,
                        inExtraVal}, this.GetViewedSubjectsIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the completion to the typed event. Its Results array still holds the filtered IDs
        /// at index 1.
        /// </summary>
        private void OnGetViewedSubjectsIDsOperationCompleted(object arg) {
            if ((this.GetViewedSubjectsIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetViewedSubjectsIDsCompleted(this, new GetViewedSubjectsIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapDocumentMethod("http://tempuri.org/DelViewedSubjectAll", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelViewedSubjectAll(int inSubjectID, System.Guid inProjectID, out string outErrors) {
            // Sends a single subject ID, not an array, together with the project, so each call
            // covers one subject.
            object[] results = this.Invoke("DelViewedSubjectAll", new object[] {
                        inSubjectID,
                        inProjectID});
            // Only a success flag and the errors come back. How many records were removed is not
            // reported.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDelViewedSubjectAll(int inSubjectID, System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DelViewedSubjectAll", new object[] {
                        inSubjectID,
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDelViewedSubjectAll(System.IAsyncResult asyncResult, out string outErrors) {
            // Completes a BeginDelViewedSubjectAll call with the same flag-and-errors layout.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DelViewedSubjectAllAsync(int inSubjectID, System.Guid inProjectID) {
            this.DelViewedSubjectAllAsync(inSubjectID, inProjectID, null);
        }
        
        /// <remarks/>
        public void DelViewedSubjectAllAsync(int inSubjectID, System.Guid inProjectID, object userState) {
            // Creates the DelViewedSubjectAll completion delegate on the first async call.
            if ((this.DelViewedSubjectAllOperationCompleted == null)) {
                this.DelViewedSubjectAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelViewedSubjectAllOperationCompleted);
            }
            this.InvokeAsync("DelViewedSubjectAll", new object[] {
                        inSubjectID,
                        inProjectID}, this.DelViewedSubjectAllOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DelViewedSubjectAllCompleted. A result with no handler attached is dropped.
        /// </summary>
        private void OnDelViewedSubjectAllOperationCompleted(object arg) {
            if ((this.DelViewedSubjectAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DelViewedSubjectAllCompleted(this, new DelViewedSubjectAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapDocumentMethod("http://tempuri.org/DelViewedSubjectByAction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelViewedSubjectByAction(int inSubjectID, System.Guid inProjectID, int inAction, out string outErrors) {
            // Like DelViewedSubjectAll, with inAction appended as a third argument.
            object[] results = this.Invoke("DelViewedSubjectByAction", new object[] {
                        inSubjectID,
                        inProjectID,
                        inAction});
            // Same two-slot result as the other delete call: the flag at 0 and the errors at 1.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDelViewedSubjectByAction(int inSubjectID, System.Guid inProjectID, int inAction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DelViewedSubjectByAction", new object[] {
                        inSubjectID,
                        inProjectID,
                        inAction}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDelViewedSubjectByAction(System.IAsyncResult asyncResult, out string outErrors) {
            // Unpacks the finished BeginDelViewedSubjectByAction call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DelViewedSubjectByActionAsync(int inSubjectID, System.Guid inProjectID, int inAction) {
            this.DelViewedSubjectByActionAsync(inSubjectID, inProjectID, inAction, null);
        }
        
        /// <remarks/>
        public void DelViewedSubjectByActionAsync(int inSubjectID, System.Guid inProjectID, int inAction, object userState) {
            // Creates this operation's completion delegate once, separate from
            // DelViewedSubjectAll's.
            if ((this.DelViewedSubjectByActionOperationCompleted == null)) {
                this.DelViewedSubjectByActionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelViewedSubjectByActionOperationCompleted);
            }
            this.InvokeAsync("DelViewedSubjectByAction", new object[] {
                        inSubjectID,
                        inProjectID,
                        inAction}, this.DelViewedSubjectByActionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion to DelViewedSubjectByActionCompleted when a handler is attached.
        /// </summary>
        private void OnDelViewedSubjectByActionOperationCompleted(object arg) {
            if ((this.DelViewedSubjectByActionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DelViewedSubjectByActionCompleted(this, new DelViewedSubjectByActionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [SoapHeader("AuthInfoHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("UserLoginInfoHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/SelSubjectViewedDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SelSubjectViewedDetails(int inSubjectID, System.Guid inProjectID, out SubjectViewedDetailsWire[] outSubjectViewedDetails, out string outErrors) {
            // Asks for the viewed-record details of one subject in one project. The records come
            // back as an array of SubjectViewedDetailsWire.
            object[] results = this.Invoke("SelSubjectViewedDetails", new object[] {
                        inSubjectID,
                        inProjectID});
            // The details array sits at index 1 and the errors at index 2, after the success flag
            // at index 0.
            outSubjectViewedDetails = ((SubjectViewedDetailsWire[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelSubjectViewedDetails(int inSubjectID, System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelSubjectViewedDetails", new object[] {
                        inSubjectID,
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSelSubjectViewedDetails(System.IAsyncResult asyncResult, out SubjectViewedDetailsWire[] outSubjectViewedDetails, out string outErrors) {
            // Same three-slot unpacking as SelSubjectViewedDetails, done after waiting for the
            // started call to finish.
            object[] results = this.EndInvoke(asyncResult);
            outSubjectViewedDetails = ((SubjectViewedDetailsWire[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SelSubjectViewedDetailsAsync(int inSubjectID, System.Guid inProjectID) {
            this.SelSubjectViewedDetailsAsync(inSubjectID, inProjectID, null);
        }
        
        /// <remarks/>
        public void SelSubjectViewedDetailsAsync(int inSubjectID, System.Guid inProjectID, object userState) {
            // Creates the SelSubjectViewedDetails completion delegate on first use and reuses it
            // for later calls.
            if ((this.SelSubjectViewedDetailsOperationCompleted == null)) {
                this.SelSubjectViewedDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelSubjectViewedDetailsOperationCompleted);
            }
            // Sends the subject and project without waiting. The details array is delivered
            // through the completion delegate, not returned here.
            this.InvokeAsync("SelSubjectViewedDetails", new object[] {
                        inSubjectID,
                        inProjectID}, this.SelSubjectViewedDetailsOperationCompleted, userState);
        }
    }
}
