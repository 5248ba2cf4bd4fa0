/*
 * Client proxy calls over SOAP for report storage (upload, download, remove, property updates,
 * link and path lookups) and for DataSet-returning data queries. Each operation has three call
 * styles: a blocking method, a Begin/End pair built on IAsyncResult, and an Async overload that
 * raises a Completed event. Every style sends the same operation name and argument array, and
 * reads back a results array whose slot 0 is the return value and whose later slots are the out
 * values in declaration order. Each operation sends the UserLoginInfoHeaderValue header and reads
 * AuthInfoHeaderValue back from the response, while per-instance callback fields are created
 * lazily and reused.
 */
#pragma warning disable 1591

namespace SOServices.Services.SOMain {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    /// <remarks/>
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadReport", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadReport(bool inOverride, ReportWire inReport, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inFileData, out ReportWire outReport, out string outErrorMessage) {
            // The argument array must match the wire operation's parameters in count and order,
            // because Invoke serializes it positionally into the wrapped request element;
            // inFileData goes out as base64 text because of its base64Binary element type, and
            // this method carries the compression extension attribute.
            object[] results = this.Invoke("UploadReport", new object[] {
                        inOverride,
                        inReport,
                        inFileData});
            // Slot 1 holds outReport and slot 2 holds outErrorMessage because Invoke returns the
            // bool return value first, then the out parameters in the order they are declared.
            outReport = ((ReportWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            // Both out parameters are assigned before this return because C# requires every out
            // value to be set; the bool itself is read last even though it sits at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadReport(bool inOverride, ReportWire inReport, byte[] inFileData, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke starts the same request without blocking; the returned IAsyncResult must
            // later be passed to EndUploadReport, or the results and any exception are never
            // collected.
            return this.BeginInvoke("UploadReport", new object[] {
                        inOverride,
                        inReport,
                        inFileData}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUploadReport(System.IAsyncResult asyncResult, out ReportWire outReport, out string outErrorMessage) {
            // EndInvoke waits if the call has not finished, and a failure during the call, such as
            // a SOAP fault, is rethrown here rather than in BeginUploadReport.
            object[] results = this.EndInvoke(asyncResult);
            // The slot layout matches the blocking UploadReport: index 0 is the bool, 1 the
            // returned report, 2 the error message.
            outReport = ((ReportWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UploadReportAsync(bool inOverride, ReportWire inReport, byte[] inFileData) {
            // The userState passed here is null, so handlers of UploadReportCompleted receive null
            // in UserState and cannot tell overlapping uploads apart by it.
            this.UploadReportAsync(inOverride, inReport, inFileData, null);
        }
        
        /// <remarks/>
        public void UploadReportAsync(bool inOverride, ReportWire inReport, byte[] inFileData, object userState) {
            // The callback delegate is built once per proxy instance and reused for every later
            // UploadReportAsync call, so repeated calls do not allocate a new delegate.
            if ((this.UploadReportOperationCompleted == null)) {
                this.UploadReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadReportOperationCompleted);
            }
            // InvokeAsync posts the completion through the callback above onto the synchronization
            // context current when this call was made, which is what lets a UI thread handle the
            // event directly.
            this.InvokeAsync("UploadReport", new object[] {
                        inOverride,
                        inReport,
                        inFileData}, this.UploadReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an UploadReportAsync call ends, with arg being the InvokeCompletedEventArgs;
        /// the raw results array is forwarded so the typed event args can read the same slots the
        /// blocking method reads.
        /// </summary>
        private void OnUploadReportOperationCompleted(object arg) {
            // With no subscriber the completion is dropped, including any error, so an Async call
            // without a handler gives no sign of failure.
            if ((this.UploadReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are passed through unchanged; when either is set, the
                // Results array may not hold valid values.
                this.UploadReportCompleted(this, new UploadReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DownloadReport", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DownloadReport(ReportWire inReport, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] outFileData, out string outErrorMessage) {
            // Only the report descriptor is sent; the file content comes back in slot 1 as
            // base64-decoded bytes and the error text in slot 2, with this method also carrying
            // the compression extension attribute.
            object[] results = this.Invoke("DownloadReport", new object[] {
                        inReport});
            // A null file-data entry in the response arrives as a null array, since a
            // reference-type cast of null stays null.
            outFileData = ((byte[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDownloadReport(ReportWire inReport, System.AsyncCallback callback, object asyncState) {
            // Same argument array as DownloadReport; results are only obtainable through
            // EndDownloadReport with the returned IAsyncResult.
            return this.BeginInvoke("DownloadReport", new object[] {
                        inReport}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDownloadReport(System.IAsyncResult asyncResult, out byte[] outFileData, out string outErrorMessage) {
            // Exceptions raised by the underlying request surface here, after which slots 0 to 2
            // follow the blocking method's layout.
            object[] results = this.EndInvoke(asyncResult);
            outFileData = ((byte[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DownloadReportAsync(ReportWire inReport) {
            // Passes a null userState, so concurrent downloads started this way share the same
            // UserState value in their completion events.
            this.DownloadReportAsync(inReport, null);
        }
        
        /// <remarks/>
        public void DownloadReportAsync(ReportWire inReport, object userState) {
            // Created on first use and then shared by all DownloadReportAsync calls on this
            // instance.
            if ((this.DownloadReportOperationCompleted == null)) {
                this.DownloadReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadReportOperationCompleted);
            }
            // The same operation name and single-argument array as the blocking call, so the
            // server sees identical requests from all three styles.
            this.InvokeAsync("DownloadReport", new object[] {
                        inReport}, this.DownloadReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the generic completion arguments into the DownloadReport-specific event args
        /// before raising DownloadReportCompleted on the posted context.
        /// </summary>
        private void OnDownloadReportOperationCompleted(object arg) {
            if ((this.DownloadReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadReportCompleted(this, new DownloadReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RemoveReport", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RemoveReport(System.Guid inReportID, out string outErrorMessage) {
            // Only the Guid is sent, and the response has two slots, the bool at 0 and the error
            // text at 1; this method, unlike upload and download, has no compression extension
            // attribute.
            object[] results = this.Invoke("RemoveReport", new object[] {
                        inReportID});
            // Because there is no returned object, slot 1 is the error message here rather than
            // slot 2 as in the upload and download methods.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveReport(System.Guid inReportID, System.AsyncCallback callback, object asyncState) {
            // Begins the removal request; pair every call with EndRemoveReport to observe success
            // or failure.
            return this.BeginInvoke("RemoveReport", new object[] {
                        inReportID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRemoveReport(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Blocks until the removal finishes if it has not already, and rethrows any transport
            // or SOAP error.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveReportAsync(System.Guid inReportID) {
            // Delegates to the overload with a null userState.
            this.RemoveReportAsync(inReportID, null);
        }
        
        /// <remarks/>
        public void RemoveReportAsync(System.Guid inReportID, object userState) {
            // The delegate is created once per instance, so the check only allocates on the first
            // RemoveReportAsync call.
            if ((this.RemoveReportOperationCompleted == null)) {
                this.RemoveReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveReportOperationCompleted);
            }
            // The Guid is boxed into the argument array, and the request uses the same operation
            // name as RemoveReport.
            this.InvokeAsync("RemoveReport", new object[] {
                        inReportID}, this.RemoveReportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveReportCompleted only when handlers exist; the event args receive the
        /// two-slot results array.
        /// </summary>
        private void OnRemoveReportOperationCompleted(object arg) {
            if ((this.RemoveReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveReportCompleted(this, new RemoveReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateReportProperties", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateReportProperties(ReportWire inReport, out string outErrorMessage) {
            // The whole report descriptor is sent and only a bool and error string come back, so
            // any server-side changes to the report are not returned to the caller.
            object[] results = this.Invoke("UpdateReportProperties", new object[] {
                        inReport});
            // Slot 1 is the error message, matching RemoveReport's two-slot layout.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateReportProperties(ReportWire inReport, System.AsyncCallback callback, object asyncState) {
            // Starts the property update without blocking; complete it with
            // EndUpdateReportProperties.
            return this.BeginInvoke("UpdateReportProperties", new object[] {
                        inReport}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateReportProperties(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Waits for completion if needed and rethrows errors from the request before reading
            // the two result slots.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateReportPropertiesAsync(ReportWire inReport) {
            // Forwards with a null userState to the overload below.
            this.UpdateReportPropertiesAsync(inReport, null);
        }
        
        /// <remarks/>
        public void UpdateReportPropertiesAsync(ReportWire inReport, object userState) {
            // Lazily creates the shared completion delegate for UpdateReportPropertiesAsync calls.
            if ((this.UpdateReportPropertiesOperationCompleted == null)) {
                this.UpdateReportPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateReportPropertiesOperationCompleted);
            }
            // Sends the same single-argument array as the blocking method, completing through the
            // cached delegate.
            this.InvokeAsync("UpdateReportProperties", new object[] {
                        inReport}, this.UpdateReportPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion data in UpdateReportPropertiesCompletedEventArgs and raises the
        /// event if anyone is subscribed.
        /// </summary>
        private void OnUpdateReportPropertiesOperationCompleted(object arg) {
            if ((this.UpdateReportPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateReportPropertiesCompleted(this, new UpdateReportPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetReportLink", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetReportLink(System.Guid inReportID, out string outLink, out string outErrorMessage) {
            // Sends the report Guid and receives three slots: the bool at 0, the link string at 1
            // and the error message at 2.
            object[] results = this.Invoke("GetReportLink", new object[] {
                        inReportID});
            // The link comes from slot 1 regardless of success; a null entry stays null after the
            // cast.
            outLink = ((string)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetReportLink(System.Guid inReportID, System.AsyncCallback callback, object asyncState) {
            // Starts the link lookup asynchronously with the same single Guid argument.
            return this.BeginInvoke("GetReportLink", new object[] {
                        inReportID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetReportLink(System.IAsyncResult asyncResult, out string outLink, out string outErrorMessage) {
            // Rethrows any error from the request, then reads slots in the same 0, 1, 2 order as
            // GetReportLink.
            object[] results = this.EndInvoke(asyncResult);
            outLink = ((string)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetReportLinkAsync(System.Guid inReportID) {
            // Calls the userState overload with null.
            this.GetReportLinkAsync(inReportID, null);
        }
        
        /// <remarks/>
        public void GetReportLinkAsync(System.Guid inReportID, object userState) {
            // The callback field is filled on the first call and reused afterwards for this
            // instance.
            if ((this.GetReportLinkOperationCompleted == null)) {
                this.GetReportLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReportLinkOperationCompleted);
            }
            // Completion is routed through the cached delegate to
            // OnGetReportLinkOperationCompleted.
            this.InvokeAsync("GetReportLink", new object[] {
                        inReportID}, this.GetReportLinkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetReportLinkCompleted with the three-slot results array when a handler is
        /// attached.
        /// </summary>
        private void OnGetReportLinkOperationCompleted(object arg) {
            if ((this.GetReportLinkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReportLinkCompleted(this, new GetReportLinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetReportFilePath", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetReportFilePath(System.Guid inReportID, out string outLink, out string outErrorMessage) {
            // Same three-slot shape as GetReportLink, with slot 1 assigned to outLink and slot 2
            // to the error text.
            object[] results = this.Invoke("GetReportFilePath", new object[] {
                        inReportID});
            outLink = ((string)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetReportFilePath(System.Guid inReportID, System.AsyncCallback callback, object asyncState) {
            // Starts GetReportFilePath without blocking; the IAsyncResult must go to
            // EndGetReportFilePath.
            return this.BeginInvoke("GetReportFilePath", new object[] {
                        inReportID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetReportFilePath(System.IAsyncResult asyncResult, out string outLink, out string outErrorMessage) {
            // Rethrows request errors, then maps slots 1 and 2 to outLink and outErrorMessage.
            object[] results = this.EndInvoke(asyncResult);
            outLink = ((string)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetReportFilePathAsync(System.Guid inReportID) {
            // Forwards with a null userState.
            this.GetReportFilePathAsync(inReportID, null);
        }
        
        /// <remarks/>
        public void GetReportFilePathAsync(System.Guid inReportID, object userState) {
            // Creates the completion delegate only when the field is still null.
            if ((this.GetReportFilePathOperationCompleted == null)) {
                this.GetReportFilePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReportFilePathOperationCompleted);
            }
            // Uses the operation name GetReportFilePath, which must match the SoapDocumentMethod
            // action's operation for the request to reach the right handler.
            this.InvokeAsync("GetReportFilePath", new object[] {
                        inReportID}, this.GetReportFilePathOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetReportFilePathCompleted through the posted context when handlers exist.
        /// </summary>
        private void OnGetReportFilePathOperationCompleted(object arg) {
            if ((this.GetReportFilePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReportFilePathCompleted(this, new GetReportFilePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetQueryBuilderDLLPath", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string GetQueryBuilderDLLPath() {
            // An empty argument array is passed because the operation takes no parameters; the
            // response has a single slot holding the string, with no success flag or error text,
            // so failures show up only as exceptions.
            object[] results = this.Invoke("GetQueryBuilderDLLPath", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetQueryBuilderDLLPath(System.AsyncCallback callback, object asyncState) {
            // Starts the parameterless request asynchronously, still sending the login header like
            // the blocking call.
            return this.BeginInvoke("GetQueryBuilderDLLPath", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetQueryBuilderDLLPath(System.IAsyncResult asyncResult) {
            // Rethrows any error, then returns the string in slot 0, which may be null if the
            // response carried none.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetQueryBuilderDLLPathAsync() {
            // Forwards with a null userState.
            this.GetQueryBuilderDLLPathAsync(null);
        }
        
        /// <remarks/>
        public void GetQueryBuilderDLLPathAsync(object userState) {
            // Caches the completion delegate on first use for later GetQueryBuilderDLLPathAsync
            // calls.
            if ((this.GetQueryBuilderDLLPathOperationCompleted == null)) {
                this.GetQueryBuilderDLLPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQueryBuilderDLLPathOperationCompleted);
            }
            // Sends an empty argument array, matching the blocking method.
            this.InvokeAsync("GetQueryBuilderDLLPath", new object[0], this.GetQueryBuilderDLLPathOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetQueryBuilderDLLPathCompleted with the single-slot results array when
        /// subscribed.
        /// </summary>
        private void OnGetQueryBuilderDLLPathOperationCompleted(object arg) {
            if ((this.GetQueryBuilderDLLPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQueryBuilderDLLPathCompleted(this, new GetQueryBuilderDLLPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSimpleDataQuery", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSimpleDataQuery(SimpleQueryDescriptor inQuery, out string outError) {
            // Returns a DataSet from slot 0 and an error string from slot 1; with no bool flag,
            // outError and a possibly null DataSet are the only result-level failure signals here,
            // and the method carries the compression extension attribute.
            object[] results = this.Invoke("GetSimpleDataQuery", new object[] {
                        inQuery});
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSimpleDataQuery(SimpleQueryDescriptor inQuery, System.AsyncCallback callback, object asyncState) {
            // Starts the query asynchronously; the DataSet is only reachable through
            // EndGetSimpleDataQuery.
            return this.BeginInvoke("GetSimpleDataQuery", new object[] {
                        inQuery}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSimpleDataQuery(System.IAsyncResult asyncResult, out string outError) {
            // Waits for the query if it is still running, rethrows errors, then reads the DataSet
            // and error text.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSimpleDataQueryAsync(SimpleQueryDescriptor inQuery) {
            // Passes a null userState, so overlapping queries cannot be told apart by UserState in
            // the event.
            this.GetSimpleDataQueryAsync(inQuery, null);
        }
        
        /// <remarks/>
        public void GetSimpleDataQueryAsync(SimpleQueryDescriptor inQuery, object userState) {
            // Lazily builds the shared callback used by every GetSimpleDataQueryAsync call on this
            // proxy.
            if ((this.GetSimpleDataQueryOperationCompleted == null)) {
                this.GetSimpleDataQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSimpleDataQueryOperationCompleted);
            }
            // Sends the same descriptor argument as the blocking call, completing through the
            // cached delegate.
            this.InvokeAsync("GetSimpleDataQuery", new object[] {
                        inQuery}, this.GetSimpleDataQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSimpleDataQueryCompleted only if a handler is attached; otherwise the returned
        /// DataSet is discarded.
        /// </summary>
        private void OnGetSimpleDataQueryOperationCompleted(object arg) {
            if ((this.GetSimpleDataQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSimpleDataQueryCompleted(this, new GetSimpleDataQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSimpleGroupDataQuery", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSimpleGroupDataQuery(SimpleGroupingQueryDescriptor inQuery, out string outError)
        {
            // Same two-slot result shape as GetSimpleDataQuery, but the request carries a grouping
            // descriptor type instead; the attribute order differs here but has no effect on
            // behavior.
            object[] results = this.Invoke("GetSimpleGroupDataQuery", new object[] {
                        inQuery});
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSimpleGroupDataQuery(SimpleGroupingQueryDescriptor inQuery, System.AsyncCallback callback, object asyncState)
        {
            // Starts the grouping query without blocking, sending the grouping descriptor.
            return this.BeginInvoke("GetSimpleGroupDataQuery", new object[] {
                        inQuery}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSimpleGroupDataQuery(System.IAsyncResult asyncResult, out string outError)
        {
            // Rethrows request errors and then returns the DataSet from slot 0 with the error text
            // from slot 1.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSimpleGroupDataQueryAsync(SimpleGroupingQueryDescriptor inQuery)
        {
            // Forwards with a null userState to the overload below.
            this.GetSimpleGroupDataQueryAsync(inQuery, null);
        }
        
        /// <remarks/>
        public void GetSimpleGroupDataQueryAsync(SimpleGroupingQueryDescriptor inQuery, object userState)
        {
            // The completion delegate is created once and reused for later grouping queries.
            if ((this.GetSimpleGroupDataQueryOperationCompleted == null))
            {
                this.GetSimpleGroupDataQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSimpleGroupDataQueryOperationCompleted);
            }
            // Sends the grouping descriptor under the GetSimpleGroupDataQuery operation name.
            this.InvokeAsync("GetSimpleGroupDataQuery", new object[] {
                        inQuery}, this.GetSimpleGroupDataQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSimpleGroupDataQueryCompleted with the DataSet and error slots when handlers
        /// exist.
        /// </summary>
        private void OnGetSimpleGroupDataQueryOperationCompleted(object arg) {
            if ((this.GetSimpleGroupDataQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSimpleGroupDataQueryCompleted(this, new GetSimpleGroupDataQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetGroupedDataQuery", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetGroupedDataQuery(QueryDescriptor inQuery, out string outError) {
            // Takes the QueryDescriptor type and returns the same DataSet-plus-error layout as the
            // other query methods, with the compression extension attribute placed after the SOAP
            // method attribute.
            object[] results = this.Invoke("GetGroupedDataQuery", new object[] {
                        inQuery});
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetGroupedDataQuery(QueryDescriptor inQuery, System.AsyncCallback callback, object asyncState) {
            // Starts the grouped query asynchronously using the same single-argument array.
            return this.BeginInvoke("GetGroupedDataQuery", new object[] {
                        inQuery}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetGroupedDataQuery(System.IAsyncResult asyncResult, out string outError) {
            // Rethrows any error from the request, then reads slots 0 and 1.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetGroupedDataQueryAsync(QueryDescriptor inQuery) {
            // Delegates with a null userState.
            this.GetGroupedDataQueryAsync(inQuery, null);
        }
        
        /// <remarks/>
        public void GetGroupedDataQueryAsync(QueryDescriptor inQuery, object userState) {
            // Caches the completion delegate the first time GetGroupedDataQueryAsync runs on this
            // instance.
            if ((this.GetGroupedDataQueryOperationCompleted == null)) {
                this.GetGroupedDataQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupedDataQueryOperationCompleted);
            }
            // Completion is routed through the cached delegate to
            // OnGetGroupedDataQueryOperationCompleted.
            this.InvokeAsync("GetGroupedDataQuery", new object[] {
                        inQuery}, this.GetGroupedDataQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetGroupedDataQueryCompleted when subscribed, forwarding the results array, error
        /// and cancellation flag.
        /// </summary>
        private void OnGetGroupedDataQueryOperationCompleted(object arg) {
            if ((this.GetGroupedDataQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetGroupedDataQueryCompleted(this, new GetGroupedDataQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsWorkingDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsWorkingDate() {
            // The request carries no arguments, so only the login header and the server's own
            // state can influence the bool returned in slot 0.
            object[] results = this.Invoke("IsWorkingDate", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsWorkingDate(System.AsyncCallback callback, object asyncState) {
            // Starts the parameterless check asynchronously.
            return this.BeginInvoke("IsWorkingDate", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndIsWorkingDate(System.IAsyncResult asyncResult) {
            // Rethrows any request error, then unboxes the bool from slot 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsWorkingDateAsync() {
            // Forwards with a null userState.
            this.IsWorkingDateAsync(null);
        }
        
        /// <remarks/>
        public void IsWorkingDateAsync(object userState) {
            // Creates the completion delegate only when it has not been created yet for this
            // instance.
            if ((this.IsWorkingDateOperationCompleted == null)) {
                this.IsWorkingDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsWorkingDateOperationCompleted);
            }
            // Sends an empty argument array, just as the blocking IsWorkingDate does.
            this.InvokeAsync("IsWorkingDate", new object[0], this.IsWorkingDateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises IsWorkingDateCompleted when a handler is attached, otherwise the result is
        /// dropped.
        /// </summary>
        private void OnIsWorkingDateOperationCompleted(object arg) {
            if ((this.IsWorkingDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsWorkingDateCompleted(this, new IsWorkingDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMostUpdatedReportFileURL", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetMostUpdatedReportFileURL(System.Guid inReportID, System.DateTime inDate, out string outUpdatedReportFileURL, out string outErrorMessage) {
            // Sends the Guid then the DateTime in that order; the DateTime is serialized as an XML
            // dateTime, so its Kind decides whether a time-zone offset is written, and results use
            // the bool, URL, error layout.
            object[] results = this.Invoke("GetMostUpdatedReportFileURL", new object[] {
                        inReportID,
                        inDate});
            outUpdatedReportFileURL = ((string)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetMostUpdatedReportFileURL(System.Guid inReportID, System.DateTime inDate, System.AsyncCallback callback, object asyncState) {
            // Starts the request asynchronously with the same two arguments in the same order.
            return this.BeginInvoke("GetMostUpdatedReportFileURL", new object[] {
                        inReportID,
                        inDate}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetMostUpdatedReportFileURL(System.IAsyncResult asyncResult, out string outUpdatedReportFileURL, out string outErrorMessage) {
            // Waits for completion if needed, rethrows errors, then reads slots 1 and 2 into the
            // URL and error text.
            object[] results = this.EndInvoke(asyncResult);
            outUpdatedReportFileURL = ((string)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetMostUpdatedReportFileURLAsync(System.Guid inReportID, System.DateTime inDate) {
            // Passes both arguments on with a null userState.
            this.GetMostUpdatedReportFileURLAsync(inReportID, inDate, null);
        }
        
        /// <remarks/>
        public void GetMostUpdatedReportFileURLAsync(System.Guid inReportID, System.DateTime inDate, object userState) {
            // Lazily creates the shared completion callback for GetMostUpdatedReportFileURLAsync.
            if ((this.GetMostUpdatedReportFileURLOperationCompleted == null)) {
                this.GetMostUpdatedReportFileURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMostUpdatedReportFileURLOperationCompleted);
            }
            // The two-element argument array keeps the Guid-then-DateTime order the server
            // operation expects.
            this.InvokeAsync("GetMostUpdatedReportFileURL", new object[] {
                        inReportID,
                        inDate}, this.GetMostUpdatedReportFileURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetMostUpdatedReportFileURLCompleted on the posted context when handlers exist,
        /// passing the three-slot results array.
        /// </summary>
        private void OnGetMostUpdatedReportFileURLOperationCompleted(object arg) {
            if ((this.GetMostUpdatedReportFileURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMostUpdatedReportFileURLCompleted(this, new GetMostUpdatedReportFileURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
