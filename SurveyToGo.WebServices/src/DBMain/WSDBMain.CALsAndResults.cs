/*
 * Client calls to a SOAP web service, covering CAL usage and exclusions, subject answers, and
 * searching, counting, deleting and restoring survey results. Each operation comes in up to four
 * forms. The blocking form calls Invoke and casts the first returned element. Begin/End use the
 * IAsyncResult pattern. The Async form calls InvokeAsync and later raises a Completed event
 * through an On…OperationCompleted handler. Every call sends the object held in
 * UserLoginInfoHeaderValue as a request header and refreshes AuthInfoHeaderValue from the
 * response, so that login header must be set before any operation runs.
 */
using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Data;

namespace SurveyToGo.WebServices.Services.DBMain {

    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// The first header attribute serializes the member named UserLoginInfoHeaderValue into the
        /// outgoing SOAP header. The Out header attribute makes the framework overwrite
        /// AuthInfoHeaderValue from the response header. This operation also carries the
        /// compression extension attribute, set to true, which the other operations without it do
        /// not get.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetCALUsageFilter", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public DataSet GetCALUsageFilter(eAuthClientType inAuthClientType) {
            // Invoke finds the operation's SOAP metadata by this string, so it must match the
            // method's name. XmlSerializer sends the enum by member name, so AndroidClient travels
            // as the text "AndroidClient" rather than the number 8. A SOAP fault from the server
            // is raised here as an exception.
            object[] results = this.Invoke("GetCALUsageFilter", new object[] {
                        inAuthClientType});
            // The return value always sits at index 0 of the results array. The cast to DataSet
            // yields null if the response carried no data set.
            return ((DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns the handle that must later be
        /// passed to EndGetCALUsageFilter.
        /// </summary>
        public System.IAsyncResult BeginGetCALUsageFilter(eAuthClientType inAuthClientType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCALUsageFilter", new object[] {
                        inAuthClientType}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits for the call started by BeginGetCALUsageFilter and rethrows any failure
        /// from it, so only that method's IAsyncResult is valid here.
        /// </summary>
        public DataSet EndGetCALUsageFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DataSet)(results[0]));
        }
        
        /// <summary>
        /// Passing null as userState means concurrent calls of this operation cannot be told apart
        /// in the Completed event.
        /// </summary>
        public void GetCALUsageFilterAsync(eAuthClientType inAuthClientType) {
            this.GetCALUsageFilterAsync(inAuthClientType, null);
        }
        
        public void GetCALUsageFilterAsync(eAuthClientType inAuthClientType, object userState) {
            // The delegate is created once and cached, so every later call reuses the same
            // callback instead of allocating a new one.
            if ((this.GetCALUsageFilterOperationCompleted == null)) {
                this.GetCALUsageFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCALUsageFilterOperationCompleted);
            }
            // InvokeAsync returns at once. The cached callback is later posted to the
            // synchronization context that was current when this call started, such as a UI
            // thread.
            this.InvokeAsync("GetCALUsageFilter", new object[] {
                        inAuthClientType}, this.GetCALUsageFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// The framework posts an InvokeCompletedEventArgs as arg. Its Results, Error, Cancelled
        /// and UserState are copied into the typed event args.
        /// </summary>
        private void OnGetCALUsageFilterOperationCompleted(object arg) {
            // With no subscriber the result is simply dropped, including any error it carries.
            if ((this.GetCALUsageFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCALUsageFilterCompleted(this, new GetCALUsageFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the same login header as every other operation and receives the Out auth header.
        /// This one has no compression attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/RemoveExcluded", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool RemoveExcluded(string inUnique, eAuthClientType inType) {
            // Arguments are matched to the SOAP parameters by position, so the array order must
            // stay inUnique then inType.
            object[] results = this.Invoke("RemoveExcluded", new object[] {
                        inUnique,
                        inType});
            // results[0] is unboxed to bool, so the response must actually hold a boolean value.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// inUnique and inType are captured now, and the outcome is read later through
        /// EndRemoveExcluded.
        /// </summary>
        public System.IAsyncResult BeginRemoveExcluded(string inUnique, eAuthClientType inType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveExcluded", new object[] {
                        inUnique,
                        inType}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any server or transport error from the matching BeginRemoveExcluded call.
        /// </summary>
        public bool EndRemoveExcluded(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the three-argument overload with a null userState.
        /// </summary>
        public void RemoveExcludedAsync(string inUnique, eAuthClientType inType) {
            this.RemoveExcludedAsync(inUnique, inType, null);
        }
        
        public void RemoveExcludedAsync(string inUnique, eAuthClientType inType, object userState) {
            // The callback is created lazily on first use and kept for all later RemoveExcluded
            // calls on this instance.
            if ((this.RemoveExcludedOperationCompleted == null)) {
                this.RemoveExcludedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveExcludedOperationCompleted);
            }
            // The callback fires on the captured context once the server replies or the call
            // fails.
            this.InvokeAsync("RemoveExcluded", new object[] {
                        inUnique,
                        inType}, this.RemoveExcludedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw completion data in RemoveExcludedCompletedEventArgs and raises
        /// RemoveExcludedCompleted only when it has handlers.
        /// </summary>
        private void OnRemoveExcludedOperationCompleted(object arg) {
            if ((this.RemoveExcludedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveExcludedCompleted(this, new RemoveExcludedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A parameterless operation whose SOAP body carries only the wrapper element. The login
        /// header still decides what the server acts on.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/ClearExcluded", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool ClearExcluded() {
            // An empty object array tells Invoke there are no parameters to serialize. Index 0 of
            // the result still holds the return value.
            object[] results = this.Invoke("ClearExcluded", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Even with no arguments the request is asynchronous, and its result is collected through
        /// EndClearExcluded.
        /// </summary>
        public System.IAsyncResult BeginClearExcluded(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearExcluded", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// The boolean comes from the response's first element, just as in the blocking
        /// ClearExcluded.
        /// </summary>
        public bool EndClearExcluded(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ClearExcludedAsync() {
            this.ClearExcludedAsync(null);
        }
        
        /// <summary>
        /// The same lazy, once-only callback setup used by every Async method here.
        /// </summary>
        public void ClearExcludedAsync(object userState) {
            if ((this.ClearExcludedOperationCompleted == null)) {
                this.ClearExcludedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearExcludedOperationCompleted);
            }
            this.InvokeAsync("ClearExcluded", new object[0], this.ClearExcludedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ClearExcludedCompleted with the result, or silently does nothing when no handler
        /// is attached.
        /// </summary>
        private void OnClearExcludedOperationCompleted(object arg) {
            if ((this.ClearExcludedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClearExcludedCompleted(this, new ClearExcludedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same parameter shape as RemoveExcluded, with inUnique and an eAuthClientType.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddExcluded", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool AddExcluded(string inUnique, eAuthClientType inType) {
            // The argument order inUnique, inType must match the SOAP parameter order.
            object[] results = this.Invoke("AddExcluded", new object[] {
                        inUnique,
                        inType});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The caller's callback and asyncState are handed to BeginInvoke unchanged.
        /// </summary>
        public System.IAsyncResult BeginAddExcluded(string inUnique, eAuthClientType inType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddExcluded", new object[] {
                        inUnique,
                        inType}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginAddExcluded. Server faults surface here as
        /// exceptions.
        /// </summary>
        public bool EndAddExcluded(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AddExcludedAsync(string inUnique, eAuthClientType inType) {
            this.AddExcludedAsync(inUnique, inType, null);
        }
        
        /// <summary>
        /// The callback is cached in AddExcludedOperationCompleted after the first call.
        /// </summary>
        public void AddExcludedAsync(string inUnique, eAuthClientType inType, object userState) {
            if ((this.AddExcludedOperationCompleted == null)) {
                this.AddExcludedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddExcludedOperationCompleted);
            }
            this.InvokeAsync("AddExcluded", new object[] {
                        inUnique,
                        inType}, this.AddExcludedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework's completion data into AddExcludedCompletedEventArgs for
        /// subscribers.
        /// </summary>
        private void OnAddExcludedOperationCompleted(object arg) {
            if ((this.AddExcludedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddExcludedCompleted(this, new AddExcludedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns an array of ClientCAL objects deserialized from the response and takes no
        /// arguments besides the login header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetClientCALs", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public ClientCAL[] GetClientCALs() {
            object[] results = this.Invoke("GetClientCALs", new object[0]);
            // The first result element is cast to ClientCAL[]. If the response carries no array
            // element, the cast yields null.
            return ((ClientCAL[])(results[0]));
        }
        
        /// <summary>
        /// Starts the fetch without blocking, to be finished by EndGetClientCALs.
        /// </summary>
        public System.IAsyncResult BeginGetClientCALs(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetClientCALs", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching BeginGetClientCALs finishes, then returns its array.
        /// </summary>
        public ClientCAL[] EndGetClientCALs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClientCAL[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetClientCALsAsync() {
            this.GetClientCALsAsync(null);
        }
        
        /// <summary>
        /// Uses the same lazy callback caching as the other Async methods.
        /// </summary>
        public void GetClientCALsAsync(object userState) {
            if ((this.GetClientCALsOperationCompleted == null)) {
                this.GetClientCALsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientCALsOperationCompleted);
            }
            this.InvokeAsync("GetClientCALs", new object[0], this.GetClientCALsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetClientCALsCompleted only when it has handlers.
        /// </summary>
        private void OnGetClientCALsOperationCompleted(object arg) {
            if ((this.GetClientCALsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientCALsCompleted(this, new GetClientCALsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Marked with the compression extension attribute, like the other operations that carry
        /// bulk data such as FindResults and GetSubject. It returns an int from the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateSubjectAnswers", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public int UpdateSubjectAnswers(System.Guid inSurveyID, SubjectAnswerUpdateWire[] inData, string inReason) {
            // The survey id, the update array and the reason string are sent in that order. A null
            // inData array is passed through to the serializer as is.
            object[] results = this.Invoke("UpdateSubjectAnswers", new object[] {
                        inSurveyID,
                        inData,
                        inReason});
            // results[0] is unboxed to int, so the response must contain an integer.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// All three arguments are captured for the later EndUpdateSubjectAnswers.
        /// </summary>
        public System.IAsyncResult BeginUpdateSubjectAnswers(System.Guid inSurveyID, SubjectAnswerUpdateWire[] inData, string inReason, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSubjectAnswers", new object[] {
                        inSurveyID,
                        inData,
                        inReason}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same int the blocking call would, or rethrows the call's failure.
        /// </summary>
        public int EndUpdateSubjectAnswers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateSubjectAnswersAsync(System.Guid inSurveyID, SubjectAnswerUpdateWire[] inData, string inReason) {
            this.UpdateSubjectAnswersAsync(inSurveyID, inData, inReason, null);
        }
        
        /// <summary>
        /// The callback is built once per instance, and inData is passed by reference into the
        /// async call.
        /// </summary>
        public void UpdateSubjectAnswersAsync(System.Guid inSurveyID, SubjectAnswerUpdateWire[] inData, string inReason, object userState) {
            if ((this.UpdateSubjectAnswersOperationCompleted == null)) {
                this.UpdateSubjectAnswersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSubjectAnswersOperationCompleted);
            }
            this.InvokeAsync("UpdateSubjectAnswers", new object[] {
                        inSurveyID,
                        inData,
                        inReason}, this.UpdateSubjectAnswersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the integer result and completion status in
        /// UpdateSubjectAnswersCompletedEventArgs.
        /// </summary>
        private void OnUpdateSubjectAnswersOperationCompleted(object arg) {
            if ((this.UpdateSubjectAnswersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSubjectAnswersCompleted(this, new UpdateSubjectAnswersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Compressed like the other bulk operations. It sends a ResultFilterWire and the
        /// inNoResults flag and returns a DataSet.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/FindResults", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public DataSet FindResults(ResultFilterWire inFilter, bool inNoResults) {
            // The filter object is serialized by XmlSerializer at call time, so changes made to it
            // afterwards do not affect this request.
            object[] results = this.Invoke("FindResults", new object[] {
                        inFilter,
                        inNoResults});
            // The DataSet is rebuilt from the response's XML. The cast gives null when the server
            // returns none.
            return ((DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the search and returns the handle for EndFindResults.
        /// </summary>
        public System.IAsyncResult BeginFindResults(ResultFilterWire inFilter, bool inNoResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindResults", new object[] {
                        inFilter,
                        inNoResults}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the matching BeginFindResults.
        /// </summary>
        public DataSet EndFindResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void FindResultsAsync(ResultFilterWire inFilter, bool inNoResults) {
            this.FindResultsAsync(inFilter, inNoResults, null);
        }
        
        /// <summary>
        /// The callback is created once, then reused for every later FindResults call.
        /// </summary>
        public void FindResultsAsync(ResultFilterWire inFilter, bool inNoResults, object userState) {
            if ((this.FindResultsOperationCompleted == null)) {
                this.FindResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindResultsOperationCompleted);
            }
            this.InvokeAsync("FindResults", new object[] {
                        inFilter,
                        inNoResults}, this.FindResultsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises FindResultsCompleted with the data set and status, if it has handlers.
        /// </summary>
        private void OnFindResultsOperationCompleted(object arg) {
            if ((this.FindResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindResultsCompleted(this, new FindResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same filter and inNoResults as FindResults plus two more flags. It returns a
        /// string instead of a DataSet, and it is also compressed.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/FindResultsXML", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string FindResultsXML(ResultFilterWire inFilter, bool inNoResults, bool inStartRequest, bool inEndRequest) {
            // Four arguments are matched by position: inFilter, inNoResults, inStartRequest,
            // inEndRequest. Swapping the two trailing booleans would still compile but send them
            // to the wrong parameters.
            object[] results = this.Invoke("FindResultsXML", new object[] {
                        inFilter,
                        inNoResults,
                        inStartRequest,
                        inEndRequest});
            // The result is cast to string, so a missing element yields null rather than an empty
            // string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The flags are passed through unchanged for the later EndFindResultsXML.
        /// </summary>
        public System.IAsyncResult BeginFindResultsXML(ResultFilterWire inFilter, bool inNoResults, bool inStartRequest, bool inEndRequest, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindResultsXML", new object[] {
                        inFilter,
                        inNoResults,
                        inStartRequest,
                        inEndRequest}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string produced by the call that BeginFindResultsXML started.
        /// </summary>
        public string EndFindResultsXML(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void FindResultsXMLAsync(ResultFilterWire inFilter, bool inNoResults, bool inStartRequest, bool inEndRequest) {
            this.FindResultsXMLAsync(inFilter, inNoResults, inStartRequest, inEndRequest, null);
        }
        
        /// <summary>
        /// Uses the same once-only callback setup as the other Async methods.
        /// </summary>
        public void FindResultsXMLAsync(ResultFilterWire inFilter, bool inNoResults, bool inStartRequest, bool inEndRequest, object userState) {
            if ((this.FindResultsXMLOperationCompleted == null)) {
                this.FindResultsXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindResultsXMLOperationCompleted);
            }
            this.InvokeAsync("FindResultsXML", new object[] {
                        inFilter,
                        inNoResults,
                        inStartRequest,
                        inEndRequest}, this.FindResultsXMLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the string result through FindResultsXMLCompleted when it has handlers.
        /// </summary>
        private void OnFindResultsXMLOperationCompleted(object arg) {
            if ((this.FindResultsXMLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindResultsXMLCompleted(this, new FindResultsXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches one subject as a DataSet, identified by the survey Guid and the integer subject
        /// id, with the response compressed.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubject", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public DataSet GetSubject(System.Guid inSurveyID, int inSubjectID) {
            // The Guid is serialized first, then the int, in the order of the SOAP parameters.
            object[] results = this.Invoke("GetSubject", new object[] {
                        inSurveyID,
                        inSubjectID});
            // Casts the first result to DataSet, which is null when the response carries none.
            return ((DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the fetch and returns the handle for EndGetSubject.
        /// </summary>
        public System.IAsyncResult BeginGetSubject(System.Guid inSurveyID, int inSubjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubject", new object[] {
                        inSurveyID,
                        inSubjectID}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the matching call ends, then returns its data set or rethrows its error.
        /// </summary>
        public DataSet EndGetSubject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetSubjectAsync(System.Guid inSurveyID, int inSubjectID) {
            this.GetSubjectAsync(inSurveyID, inSubjectID, null);
        }
        
        /// <summary>
        /// The callback is stored in GetSubjectOperationCompleted after first use.
        /// </summary>
        public void GetSubjectAsync(System.Guid inSurveyID, int inSubjectID, object userState) {
            if ((this.GetSubjectOperationCompleted == null)) {
                this.GetSubjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectOperationCompleted);
            }
            this.InvokeAsync("GetSubject", new object[] {
                        inSurveyID,
                        inSubjectID}, this.GetSubjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSubjectCompleted with the subject data, if it has handlers.
        /// </summary>
        private void OnGetSubjectOperationCompleted(object arg) {
            if ((this.GetSubjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubjectCompleted(this, new GetSubjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only a survey Guid and returns an int. It has no compression attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetResultsCount", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public int GetResultsCount(System.Guid inSurveyID) {
            // A single-element argument array holds the survey id.
            object[] results = this.Invoke("GetResultsCount", new object[] {
                        inSurveyID});
            // results[0] is unboxed to int.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts the count request and returns the handle for EndGetResultsCount.
        /// </summary>
        public System.IAsyncResult BeginGetResultsCount(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultsCount", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the integer from the call that BeginGetResultsCount started.
        /// </summary>
        public int EndGetResultsCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetResultsCountAsync(System.Guid inSurveyID) {
            this.GetResultsCountAsync(inSurveyID, null);
        }
        
        /// <summary>
        /// Uses the same lazy callback caching as the other Async methods.
        /// </summary>
        public void GetResultsCountAsync(System.Guid inSurveyID, object userState) {
            if ((this.GetResultsCountOperationCompleted == null)) {
                this.GetResultsCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultsCountOperationCompleted);
            }
            this.InvokeAsync("GetResultsCount", new object[] {
                        inSurveyID}, this.GetResultsCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetResultsCountCompleted with the count when it has handlers.
        /// </summary>
        private void OnGetResultsCountOperationCompleted(object arg) {
            if ((this.GetResultsCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResultsCountCompleted(this, new GetResultsCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This one-argument overload goes on the wire as the DeleteResultsLogical request and
        /// response elements, with the result in DeleteResultsLogicalResult, so its SOAP name
        /// differs from the C# name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteResultsLogical", RequestElementName="DeleteResultsLogical", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseElementName="DeleteResultsLogicalResponse", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteResultsLogicalResult")]
        public bool DeleteResults(System.Guid inSurveyID) {
            // Invoke is keyed by "DeleteResults", the name of this overload. The two-argument
            // overload uses a different key, so the two cannot collide.
            object[] results = this.Invoke("DeleteResults", new object[] {
                        inSurveyID});
            // results[0] is unboxed to bool.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the one-argument delete, to be finished by EndDeleteResults.
        /// </summary>
        public System.IAsyncResult BeginDeleteResults(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteResults", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Only a handle from BeginDeleteResults fits here, not one from BeginDeleteResults1.
        /// </summary>
        public bool EndDeleteResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DeleteResultsAsync(System.Guid inSurveyID) {
            this.DeleteResultsAsync(inSurveyID, null);
        }
        
        /// <summary>
        /// This callback is kept apart from DeleteResults1OperationCompleted, so the two overloads
        /// raise separate events.
        /// </summary>
        public void DeleteResultsAsync(System.Guid inSurveyID, object userState) {
            if ((this.DeleteResultsOperationCompleted == null)) {
                this.DeleteResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteResultsOperationCompleted);
            }
            this.InvokeAsync("DeleteResults", new object[] {
                        inSurveyID}, this.DeleteResultsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeleteResultsCompleted, which is distinct from DeleteResults1Completed.
        /// </summary>
        private void OnDeleteResultsOperationCompleted(object arg) {
            if ((this.DeleteResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteResultsCompleted(this, new DeleteResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// MessageName DeleteResults1 gives this overload its own key in the proxy, while on the
        /// wire it sends the DeleteResults element and reads DeleteResultsResult. Callers choose it
        /// by passing inPermanently.
        /// </summary>
        [System.Web.Services.WebMethodAttribute(MessageName="DeleteResults1")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteResults", RequestElementName="DeleteResults", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseElementName="DeleteResultsResponse", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteResultsResult")]
        public bool DeleteResults(System.Guid inSurveyID, bool inPermanently) {
            // Invoke must use "DeleteResults1", the MessageName, because that string is the key
            // this overload's metadata is stored under.
            object[] results = this.Invoke("DeleteResults1", new object[] {
                        inSurveyID,
                        inPermanently});
            // results[0] is unboxed to bool.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Its Begin/End and Async members carry the 1 suffix, so the overloads stay
        /// distinguishable in the asynchronous forms.
        /// </summary>
        public System.IAsyncResult BeginDeleteResults1(System.Guid inSurveyID, bool inPermanently, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteResults1", new object[] {
                        inSurveyID,
                        inPermanently}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the handle returned by BeginDeleteResults1.
        /// </summary>
        public bool EndDeleteResults1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DeleteResults1Async(System.Guid inSurveyID, bool inPermanently) {
            this.DeleteResults1Async(inSurveyID, inPermanently, null);
        }
        
        /// <summary>
        /// Caches its own callback in DeleteResults1OperationCompleted.
        /// </summary>
        public void DeleteResults1Async(System.Guid inSurveyID, bool inPermanently, object userState) {
            if ((this.DeleteResults1OperationCompleted == null)) {
                this.DeleteResults1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteResults1OperationCompleted);
            }
            this.InvokeAsync("DeleteResults1", new object[] {
                        inSurveyID,
                        inPermanently}, this.DeleteResults1OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeleteResults1Completed with the boolean result when it has handlers.
        /// </summary>
        private void OnDeleteResults1OperationCompleted(object arg) {
            if ((this.DeleteResults1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteResults1Completed(this, new DeleteResults1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a survey Guid and returns a boolean, with the same login and auth headers as the
        /// other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/RestoreResults", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool RestoreResults(System.Guid inSurveyID) {
            // Invoke is keyed by "RestoreResults" and sends only the survey id.
            object[] results = this.Invoke("RestoreResults", new object[] {
                        inSurveyID});
            // results[0] is unboxed to bool, so the response must hold a boolean.
            return ((bool)(results[0]));
        }
    }
}
