/*
 * Client-side SOAP proxy calls for remote operations on surveys and their instances. Each
 * operation can be called three ways: as a blocking method built on Invoke, as a BeginX/EndX pair
 * built on BeginInvoke/EndInvoke, or as an XAsync call that ends by raising an XCompleted event.
 * All three variants pass the blocking method's name as a string, so every variant uses the SOAP
 * attributes placed on that blocking method. State shared across calls lives in the per-operation
 * SendOrPostCallback fields, which are created on first async use, and in the completed events and
 * the header members named by the SoapHeader attributes.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    /// <remarks/>
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginRestoreResults(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            // Starts RestoreResults and returns at once. The Guid becomes the only element of the
            // argument array. The string names the proxy method whose SOAP attributes describe the
            // message, so renaming that method without updating this string breaks the call at run
            // time. callback runs when the response arrives, and asyncState comes back on the
            // returned IAsyncResult.
            return this.BeginInvoke("RestoreResults", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRestoreResults(System.IAsyncResult asyncResult) {
            // Waits until the call started by BeginRestoreResults finishes. EndInvoke rethrows any
            // failure of the call here, for example a SoapException carrying a server fault,
            // rather than in the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 holds the operation's return value. Unboxing to bool throws if the
            // response yields null or a value boxed as another type.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RestoreResultsAsync(System.Guid inSurveyID) {
            // Passes a null userState, so the completed event's UserState is null and overlapping
            // calls cannot be told apart by it.
            this.RestoreResultsAsync(inSurveyID, null);
        }
        
        /// <remarks/>
        public void RestoreResultsAsync(System.Guid inSurveyID, object userState) {
            // Builds the completion delegate once and keeps it in a field, so later calls reuse
            // the same instance instead of allocating a new one each time.
            if ((this.RestoreResultsOperationCompleted == null)) {
                this.RestoreResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestoreResultsOperationCompleted);
            }
            // InvokeAsync returns immediately. When the call ends, the framework posts the
            // callback through the synchronization context captured here, so in a UI application
            // the event is raised on the thread that started the call. userState travels with the
            // call and comes back unchanged in the event args.
            this.InvokeAsync("RestoreResults", new object[] {
                        inSurveyID}, this.RestoreResultsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the framework's completion notice and turns it into the typed
        /// RestoreResultsCompleted event.
        /// </summary>
        private void OnRestoreResultsOperationCompleted(object arg) {
            // With no subscriber, the outcome, including any error, is dropped without notice.
            // Subscribe before calling RestoreResultsAsync to observe it.
            if ((this.RestoreResultsCompleted != null)) {
                // The posted argument is InvokeCompletedEventArgs. Its Results array has the same
                // layout as the array EndInvoke returns, with the return value at index 0.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded untouched. Nothing is read
                // from Results here, so a failure is carried in Error instead of being thrown at
                // this point.
                this.RestoreResultsCompleted(this, new RestoreResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectAnswersCount", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetSubjectAnswersCount(decimal inInstanceID, int inQuestionID, object inCompareTo, int inComparisonOp) {
            // Sends a blocking request and waits for the answer. The four values sit in the array
            // in the same order as the method's parameters, which is how the framework pairs them
            // with request elements, so reordering one side alone mismatches them. inCompareTo is
            // typed object, so its runtime value must be a type the XML serializer can write. Per
            // the header attributes, UserLoginInfoHeaderValue goes out with the request and
            // AuthInfoHeaderValue is filled from the response.
            object[] results = this.Invoke("GetSubjectAnswersCount", new object[] {
                        inInstanceID,
                        inQuestionID,
                        inCompareTo,
                        inComparisonOp});
            // Unboxing to int throws if element 0 is null or boxed as another type, such as long.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSubjectAnswersCount(decimal inInstanceID, int inQuestionID, object inCompareTo, int inComparisonOp, System.AsyncCallback callback, object asyncState) {
            // Starts the same remote operation without blocking. The array order must match
            // GetSubjectAnswersCount, because the string makes this call use that method's SOAP
            // description.
            return this.BeginInvoke("GetSubjectAnswersCount", new object[] {
                        inInstanceID,
                        inQuestionID,
                        inCompareTo,
                        inComparisonOp}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetSubjectAnswersCount(System.IAsyncResult asyncResult) {
            // Call once, with the IAsyncResult returned by BeginGetSubjectAnswersCount. It waits
            // if the call is still running and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing as the blocking call, so element 0 must be a boxed int.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetSubjectAnswersCountAsync(decimal inInstanceID, int inQuestionID, object inCompareTo, int inComparisonOp) {
            // Starts the call with a null userState. Use the other overload to tag calls that
            // overlap.
            this.GetSubjectAnswersCountAsync(inInstanceID, inQuestionID, inCompareTo, inComparisonOp, null);
        }
        
        /// <remarks/>
        public void GetSubjectAnswersCountAsync(decimal inInstanceID, int inQuestionID, object inCompareTo, int inComparisonOp, object userState) {
            // Creates the completion delegate once per proxy instance and reuses it on every later
            // GetSubjectAnswersCountAsync call.
            if ((this.GetSubjectAnswersCountOperationCompleted == null)) {
                this.GetSubjectAnswersCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectAnswersCountOperationCompleted);
            }
            // Returns before the server answers. OnGetSubjectAnswersCountOperationCompleted runs
            // later through the captured synchronization context, with the outcome and this
            // userState.
            this.InvokeAsync("GetSubjectAnswersCount", new object[] {
                        inInstanceID,
                        inQuestionID,
                        inCompareTo,
                        inComparisonOp}, this.GetSubjectAnswersCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook posted by the framework. It converts the untyped notice into
        /// GetSubjectAnswersCountCompleted.
        /// </summary>
        private void OnGetSubjectAnswersCountOperationCompleted(object arg) {
            // Skipping the raise when nobody subscribed means the count, or the error, from an
            // unobserved call is silently lost.
            if ((this.GetSubjectAnswersCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed args from the four parts of the framework args, leaving the
                // result unread at this point.
                this.GetSubjectAnswersCountCompleted(this, new GetSubjectAnswersCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetInstance", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal SetInstance(System.Guid inSurveyID, System.Data.DataSet inInstance) {
            // Blocking send of a DataSet together with a survey Guid. The XML serializer writes
            // the DataSet into the request, so every table and row it holds at call time goes over
            // the wire. Unlike GetSubjectAnswersCount, this method also carries the
            // CompressExtension attribute.
            object[] results = this.Invoke("SetInstance", new object[] {
                        inSurveyID,
                        inInstance});
            // The answer is read as decimal. The unboxing cast throws if element 0 is null or
            // boxed as a different numeric type.
            return ((decimal)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetInstance(System.Guid inSurveyID, System.Data.DataSet inInstance, System.AsyncCallback callback, object asyncState) {
            // Starts SetInstance without blocking, with the same two-element argument order as the
            // blocking call. The framework handles callback and asyncState as for any Begin call.
            return this.BeginInvoke("SetInstance", new object[] {
                        inSurveyID,
                        inInstance}, callback, asyncState);
        }
        
        /// <remarks/>
        public decimal EndSetInstance(System.IAsyncResult asyncResult) {
            // Waits for the SetInstance call to finish and rethrows its failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Same decimal unboxing as SetInstance, so a null or differently typed element 0
            // throws here.
            return ((decimal)(results[0]));
        }
        
        /// <remarks/>
        public void SetInstanceAsync(System.Guid inSurveyID, System.Data.DataSet inInstance) {
            // Null-userState overload. The completed event for this call reports a null UserState.
            this.SetInstanceAsync(inSurveyID, inInstance, null);
        }
        
        /// <remarks/>
        public void SetInstanceAsync(System.Guid inSurveyID, System.Data.DataSet inInstance, object userState) {
            // The first SetInstanceAsync call on this proxy creates the delegate, and later calls
            // reuse it.
            if ((this.SetInstanceOperationCompleted == null)) {
                this.SetInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetInstanceOperationCompleted);
            }
            // Queues the request and returns. The result reaches SetInstanceCompleted through
            // OnSetInstanceOperationCompleted.
            this.InvokeAsync("SetInstance", new object[] {
                        inSurveyID,
                        inInstance}, this.SetInstanceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context once the SetInstance call ends, succeeds,
        /// fails or is cancelled.
        /// </summary>
        private void OnSetInstanceOperationCompleted(object arg) {
            // No subscriber means the decimal result and any error are discarded.
            if ((this.SetInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the framework's four values in SetInstanceCompletedEventArgs and raises
                // the event with this proxy as sender.
                this.SetInstanceCompleted(this, new SetInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetInstance", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public System.Data.DataSet GetInstance(decimal inInstanceID) {
            // Blocking fetch by a decimal ID. Here the direction is reversed from SetInstance: the
            // XML serializer turns the response body back into a DataSet.
            object[] results = this.Invoke("GetInstance", new object[] {
                        inInstanceID});
            // This is a reference cast, so a null element 0 is returned as null instead of
            // throwing, unlike the int, bool and decimal casts elsewhere in this class.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstance(decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            // Starts GetInstance without blocking. The single decimal is the only argument.
            return this.BeginInvoke("GetInstance", new object[] {
                        inInstanceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetInstance(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure of the GetInstance call.
            object[] results = this.EndInvoke(asyncResult);
            // As in GetInstance, a null result passes through the cast as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetInstanceAsync(decimal inInstanceID) {
            // Null-userState overload of GetInstanceAsync.
            this.GetInstanceAsync(inInstanceID, null);
        }
        
        /// <remarks/>
        public void GetInstanceAsync(decimal inInstanceID, object userState) {
            // Lazily creates the completion delegate used by every GetInstanceAsync call on this
            // proxy.
            if ((this.GetInstanceOperationCompleted == null)) {
                this.GetInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstanceOperationCompleted);
            }
            // Returns immediately. The DataSet arrives later in GetInstanceCompleted.
            this.InvokeAsync("GetInstance", new object[] {
                        inInstanceID}, this.GetInstanceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework's completion notice into GetInstanceCompleted.
        /// </summary>
        private void OnGetInstanceOperationCompleted(object arg) {
            // Without a subscriber, the fetched DataSet or the error is dropped.
            if ((this.GetInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancel flag and user state unchanged.
                this.GetInstanceCompleted(this, new GetInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetInstanceAttribs", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetInstanceAttribs(decimal inInstanceID, InstanceAttribs inInstanceAttribs) {
            // Blocking call that sends a decimal ID and an InstanceAttribs object. The XML
            // serializer writes that object's public fields and read/write properties, so only
            // those reach the server. This method does not carry the CompressExtension attribute
            // that SetInstance has.
            object[] results = this.Invoke("SetInstanceAttribs", new object[] {
                        inInstanceID,
                        inInstanceAttribs});
            // Unboxing to bool throws if element 0 is null or not a boxed bool.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetInstanceAttribs(decimal inInstanceID, InstanceAttribs inInstanceAttribs, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of SetInstanceAttribs, using the same argument order as the
            // blocking call.
            return this.BeginInvoke("SetInstanceAttribs", new object[] {
                        inInstanceID,
                        inInstanceAttribs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetInstanceAttribs(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same bool unboxing as SetInstanceAttribs.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetInstanceAttribsAsync(decimal inInstanceID, InstanceAttribs inInstanceAttribs) {
            // Null-userState overload.
            this.SetInstanceAttribsAsync(inInstanceID, inInstanceAttribs, null);
        }
        
        /// <remarks/>
        public void SetInstanceAttribsAsync(decimal inInstanceID, InstanceAttribs inInstanceAttribs, object userState) {
            // Creates the SetInstanceAttribs completion delegate on first use only.
            if ((this.SetInstanceAttribsOperationCompleted == null)) {
                this.SetInstanceAttribsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetInstanceAttribsOperationCompleted);
            }
            // Returns before the answer. The outcome arrives through
            // OnSetInstanceAttribsOperationCompleted.
            this.InvokeAsync("SetInstanceAttribs", new object[] {
                        inInstanceID,
                        inInstanceAttribs}, this.SetInstanceAttribsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework notice into SetInstanceAttribsCompleted.
        /// </summary>
        private void OnSetInstanceAttribsOperationCompleted(object arg) {
            // Unobserved calls lose their result and error here.
            if ((this.SetInstanceAttribsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the four framework values into the typed args unchanged.
                this.SetInstanceAttribsCompleted(this, new SetInstanceAttribsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetClientInstanceProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public decimal SetClientInstanceProps(decimal inInstanceID, System.Data.DataSet inClientInstanceProps, eClientTypes inClientType) {
            // Blocking send of three values in parameter order: decimal ID, DataSet and an
            // eClientTypes value. The XML serializer writes an enum value by its member name, so
            // the server must know the same member names. A value that matches no named member
            // cannot be written.
            object[] results = this.Invoke("SetClientInstanceProps", new object[] {
                        inInstanceID,
                        inClientInstanceProps,
                        inClientType});
            // The answer is unboxed as decimal, which throws on null or on another boxed type.
            return ((decimal)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetClientInstanceProps(decimal inInstanceID, System.Data.DataSet inClientInstanceProps, eClientTypes inClientType, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same three-element argument order.
            return this.BeginInvoke("SetClientInstanceProps", new object[] {
                        inInstanceID,
                        inClientInstanceProps,
                        inClientType}, callback, asyncState);
        }
        
        /// <remarks/>
        public decimal EndSetClientInstanceProps(System.IAsyncResult asyncResult) {
            // Waits for SetClientInstanceProps to finish and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same decimal unboxing as the blocking call.
            return ((decimal)(results[0]));
        }
        
        /// <remarks/>
        public void SetClientInstancePropsAsync(decimal inInstanceID, System.Data.DataSet inClientInstanceProps, eClientTypes inClientType) {
            // Null-userState overload.
            this.SetClientInstancePropsAsync(inInstanceID, inClientInstanceProps, inClientType, null);
        }
        
        /// <remarks/>
        public void SetClientInstancePropsAsync(decimal inInstanceID, System.Data.DataSet inClientInstanceProps, eClientTypes inClientType, object userState) {
            // Delegate created once and reused for later SetClientInstancePropsAsync calls.
            if ((this.SetClientInstancePropsOperationCompleted == null)) {
                this.SetClientInstancePropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetClientInstancePropsOperationCompleted);
            }
            // Queues the request. The result is delivered to SetClientInstancePropsCompleted on
            // the captured context.
            this.InvokeAsync("SetClientInstanceProps", new object[] {
                        inInstanceID,
                        inClientInstanceProps,
                        inClientType}, this.SetClientInstancePropsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook for SetClientInstancePropsAsync.
        /// </summary>
        private void OnSetClientInstancePropsOperationCompleted(object arg) {
            // No subscriber means the result and any error are discarded.
            if ((this.SetClientInstancePropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps and raises with this proxy as sender.
                this.SetClientInstancePropsCompleted(this, new SetClientInstancePropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyInstances", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSurveyInstances(System.Guid inSurveyID) {
            // Blocking fetch keyed by a survey Guid that returns a DataSet.
            object[] results = this.Invoke("GetSurveyInstances", new object[] {
                        inSurveyID});
            // A null DataSet in element 0 is returned as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyInstances(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            // Starts GetSurveyInstances without blocking.
            return this.BeginInvoke("GetSurveyInstances", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSurveyInstances(System.IAsyncResult asyncResult) {
            // Waits and rethrows, as for every End method in this class.
            object[] results = this.EndInvoke(asyncResult);
            // Null passes through the reference cast unchanged.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyInstancesAsync(System.Guid inSurveyID) {
            // Null-userState overload.
            this.GetSurveyInstancesAsync(inSurveyID, null);
        }
        
        /// <remarks/>
        public void GetSurveyInstancesAsync(System.Guid inSurveyID, object userState) {
            // Creates the completion delegate on first use.
            if ((this.GetSurveyInstancesOperationCompleted == null)) {
                this.GetSurveyInstancesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyInstancesOperationCompleted);
            }
            // Returns at once. The DataSet arrives in GetSurveyInstancesCompleted.
            this.InvokeAsync("GetSurveyInstances", new object[] {
                        inSurveyID}, this.GetSurveyInstancesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework notice into GetSurveyInstancesCompleted.
        /// </summary>
        private void OnGetSurveyInstancesOperationCompleted(object arg) {
            // Outcome dropped when nobody listens.
            if ((this.GetSurveyInstancesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the four values unchanged.
                this.GetSurveyInstancesCompleted(this, new GetSurveyInstancesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetInstanceHeaders", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetInstanceHeaders(System.Guid inSurveyID) {
            // Has the same signature as GetSurveyInstances, but the string selects a different
            // remote operation, so copying one of these methods to make the other means changing
            // every string in its set.
            object[] results = this.Invoke("GetInstanceHeaders", new object[] {
                        inSurveyID});
            // Reference cast, so a null DataSet comes back as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstanceHeaders(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetInstanceHeaders.
            return this.BeginInvoke("GetInstanceHeaders", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetInstanceHeaders(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same DataSet cast as the blocking call.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetInstanceHeadersAsync(System.Guid inSurveyID) {
            // Null-userState overload.
            this.GetInstanceHeadersAsync(inSurveyID, null);
        }
        
        /// <remarks/>
        public void GetInstanceHeadersAsync(System.Guid inSurveyID, object userState) {
            // Lazily creates the GetInstanceHeaders completion delegate.
            if ((this.GetInstanceHeadersOperationCompleted == null)) {
                this.GetInstanceHeadersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstanceHeadersOperationCompleted);
            }
            // Queues the request and returns. Completion comes through
            // OnGetInstanceHeadersOperationCompleted.
            this.InvokeAsync("GetInstanceHeaders", new object[] {
                        inSurveyID}, this.GetInstanceHeadersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework notice into GetInstanceHeadersCompleted.
        /// </summary>
        private void OnGetInstanceHeadersOperationCompleted(object arg) {
            // Unobserved outcome is lost.
            if ((this.GetInstanceHeadersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the four values unchanged.
                this.GetInstanceHeadersCompleted(this, new GetInstanceHeadersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetInstanceFull", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetInstanceFull(decimal inInstanceID, eClientTypes inClientType) {
            // Blocking fetch with two inputs, a decimal ID and an eClientTypes value written by
            // enum member name. The answer is a DataSet.
            object[] results = this.Invoke("GetInstanceFull", new object[] {
                        inInstanceID,
                        inClientType});
            // Null DataSet passes through as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstanceFull(decimal inInstanceID, eClientTypes inClientType, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same two-argument order.
            return this.BeginInvoke("GetInstanceFull", new object[] {
                        inInstanceID,
                        inClientType}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetInstanceFull(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure of the call.
            object[] results = this.EndInvoke(asyncResult);
            // Same DataSet cast as GetInstanceFull.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetInstanceFullAsync(decimal inInstanceID, eClientTypes inClientType) {
            // Null-userState overload.
            this.GetInstanceFullAsync(inInstanceID, inClientType, null);
        }
        
        /// <remarks/>
        public void GetInstanceFullAsync(decimal inInstanceID, eClientTypes inClientType, object userState) {
            // Delegate created once per proxy.
            if ((this.GetInstanceFullOperationCompleted == null)) {
                this.GetInstanceFullOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstanceFullOperationCompleted);
            }
            // Returns before the answer. The result goes to GetInstanceFullCompleted.
            this.InvokeAsync("GetInstanceFull", new object[] {
                        inInstanceID,
                        inClientType}, this.GetInstanceFullOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook for GetInstanceFullAsync.
        /// </summary>
        private void OnGetInstanceFullOperationCompleted(object arg) {
            // No subscriber means the DataSet or error is discarded.
            if ((this.GetInstanceFullCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps and raises with this proxy as sender.
                this.GetInstanceFullCompleted(this, new GetInstanceFullCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetInstanceAndClientProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetInstanceAndClientProps(decimal inInstanceID, eClientTypes inClientType, bool inIncludeInstance) {
            // Blocking fetch with three inputs in parameter order. inIncludeInstance is sent as a
            // plain boolean element, and what it changes in the answer is decided by the server.
            object[] results = this.Invoke("GetInstanceAndClientProps", new object[] {
                        inInstanceID,
                        inClientType,
                        inIncludeInstance});
            // Null DataSet passes through the cast as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstanceAndClientProps(decimal inInstanceID, eClientTypes inClientType, bool inIncludeInstance, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the same three-argument order.
            return this.BeginInvoke("GetInstanceAndClientProps", new object[] {
                        inInstanceID,
                        inClientType,
                        inIncludeInstance}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetInstanceAndClientProps(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same DataSet cast as the blocking call.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetInstanceAndClientPropsAsync(decimal inInstanceID, eClientTypes inClientType, bool inIncludeInstance) {
            // Null-userState overload.
            this.GetInstanceAndClientPropsAsync(inInstanceID, inClientType, inIncludeInstance, null);
        }
        
        /// <remarks/>
        public void GetInstanceAndClientPropsAsync(decimal inInstanceID, eClientTypes inClientType, bool inIncludeInstance, object userState) {
            // Creates the completion delegate on first async use.
            if ((this.GetInstanceAndClientPropsOperationCompleted == null)) {
                this.GetInstanceAndClientPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstanceAndClientPropsOperationCompleted);
            }
            // Queues the request. The outcome arrives in GetInstanceAndClientPropsCompleted.
            this.InvokeAsync("GetInstanceAndClientProps", new object[] {
                        inInstanceID,
                        inClientType,
                        inIncludeInstance}, this.GetInstanceAndClientPropsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework notice into GetInstanceAndClientPropsCompleted.
        /// </summary>
        private void OnGetInstanceAndClientPropsOperationCompleted(object arg) {
            // Dropped if nobody subscribed.
            if ((this.GetInstanceAndClientPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the four values unchanged.
                this.GetInstanceAndClientPropsCompleted(this, new GetInstanceAndClientPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetInstancesCount", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetInstancesCount(System.Guid inSurveyID) {
            // Blocking call keyed by survey Guid that returns an int. Like GetSubjectAnswersCount,
            // it has no CompressExtension attribute.
            object[] results = this.Invoke("GetInstancesCount", new object[] {
                        inSurveyID});
            // Unboxing throws if element 0 is null or not a boxed int.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstancesCount(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of GetInstancesCount.
            return this.BeginInvoke("GetInstancesCount", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetInstancesCount(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same int unboxing as the blocking call.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetInstancesCountAsync(System.Guid inSurveyID) {
            // Null-userState overload.
            this.GetInstancesCountAsync(inSurveyID, null);
        }
        
        /// <remarks/>
        public void GetInstancesCountAsync(System.Guid inSurveyID, object userState) {
            // Delegate created once and reused.
            if ((this.GetInstancesCountOperationCompleted == null)) {
                this.GetInstancesCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstancesCountOperationCompleted);
            }
            // Returns immediately. The count arrives in GetInstancesCountCompleted.
            this.InvokeAsync("GetInstancesCount", new object[] {
                        inSurveyID}, this.GetInstancesCountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook for GetInstancesCountAsync.
        /// </summary>
        private void OnGetInstancesCountOperationCompleted(object arg) {
            // Count or error lost when nobody listens.
            if ((this.GetInstancesCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the framework values and raises the typed event.
                this.GetInstancesCountCompleted(this, new GetInstancesCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteInstances", RequestElementName="DeleteInstances", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseElementName="DeleteInstancesResponse", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteInstancesResult")]
        public bool DeleteInstance(System.Guid inSurveyID, decimal inInstanceID) {
            // The string is the C# method name, which the framework uses to find this method's
            // SOAP description. The attributes above set the wire names to DeleteInstances,
            // DeleteInstancesResponse and DeleteInstancesResult, so the message names differ from
            // the method name. Renaming the method requires changing this string and the strings
            // in its Begin and Async variants. Keeping the attributes as they are keeps the wire
            // format unchanged.
            object[] results = this.Invoke("DeleteInstance", new object[] {
                        inSurveyID,
                        inInstanceID});
            // Unboxing to bool throws if element 0 is null or boxed as another type.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteInstance(System.Guid inSurveyID, decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            // Same string and two-argument order as DeleteInstance, so the request uses the
            // DeleteInstances element names.
            return this.BeginInvoke("DeleteInstance", new object[] {
                        inSurveyID,
                        inInstanceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteInstance(System.IAsyncResult asyncResult) {
            // Waits for the delete call to finish and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same bool unboxing as DeleteInstance.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteInstanceAsync(System.Guid inSurveyID, decimal inInstanceID) {
            // Null-userState overload.
            this.DeleteInstanceAsync(inSurveyID, inInstanceID, null);
        }
        
        /// <remarks/>
        public void DeleteInstanceAsync(System.Guid inSurveyID, decimal inInstanceID, object userState) {
            // Creates the DeleteInstance completion delegate on first use and reuses it
            // afterwards.
            if ((this.DeleteInstanceOperationCompleted == null)) {
                this.DeleteInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteInstanceOperationCompleted);
            }
            // Queues the request and returns. The framework posts
            // OnDeleteInstanceOperationCompleted through the captured synchronization context when
            // the call ends, passing this userState along.
            this.InvokeAsync("DeleteInstance", new object[] {
                        inSurveyID,
                        inInstanceID}, this.DeleteInstanceOperationCompleted, userState);
        }
    }
}
