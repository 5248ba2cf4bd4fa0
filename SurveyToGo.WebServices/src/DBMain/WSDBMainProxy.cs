/*
 * Calls remote SOAP operations over HTTP. Each operation comes in three shapes: a blocking call
 * through Invoke, a Begin/End pair built on IAsyncResult, and an event-based XxxAsync call whose
 * completion passes through a private handler that raises a typed Completed event. Every shape
 * packs the arguments into an object array in the operation's parameter order. The reply array
 * holds the return value at index 0, followed by any out parameters. Operations marked with SOAP
 * header attributes send the UserLoginInfoHeaderValue member and fill AuthInfoHeaderValue from the
 * reply, so those members are state shared by all such calls on one instance.
 */
namespace SurveyToGo.WebServices.Services.DBMain
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;


    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts DelQAResponsibleUsers without blocking. The returned IAsyncResult must later go
        /// to EndDelQAResponsibleUsers, and that is the only place the reply, or any failure, is
        /// picked up. The name string must match a proxy method carrying the SOAP method attribute,
        /// because the base class looks up the action, namespaces and headers by that name.
        /// </summary>
        public System.IAsyncResult BeginDelQAResponsibleUsers(string inUserID, User[] inUsers, Group[] inGroups, System.AsyncCallback callback, object asyncState) {
            // The array order is the parameter order: user ID, then users, then groups. Reordering
            // it would bind values to the wrong parameters of the operation.
            return this.BeginInvoke("DelQAResponsibleUsers", new object[] {
                        inUserID,
                        inUsers,
                        inGroups}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDelQAResponsibleUsers(System.IAsyncResult asyncResult, out string outErrors) {
            // EndInvoke waits if the call is still running. It rethrows any transport error or
            // SOAP fault from the call here, not at Begin time.
            object[] results = this.EndInvoke(asyncResult);
            // Out parameters follow the return value, so outErrors is at index 1. A null string
            // passes through this reference cast unchanged.
            outErrors = ((string)(results[1]));
            // The boolean result sits at index 0, the same position the blocking and event-based
            // paths read.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DelQAResponsibleUsersAsync(string inUserID, User[] inUsers, Group[] inGroups) {
            // With a null userState the Completed event reports a null UserState. Callers running
            // several DelQAResponsibleUsers calls at once then cannot tell the completions apart
            // by that value.
            this.DelQAResponsibleUsersAsync(inUserID, inUsers, inGroups, null);
        }
        
        /// <remarks/>
        public void DelQAResponsibleUsersAsync(string inUserID, User[] inUsers, Group[] inGroups, object userState) {
            // The callback is created on the first event-based call and cached in a field. Every
            // later DelQAResponsibleUsersAsync call on this instance reuses the same delegate.
            if ((this.DelQAResponsibleUsersOperationCompleted == null)) {
                // The delegate targets the private handler below. InvokeAsync posts it through the
                // synchronization context captured when the call starts, so the Completed event is
                // raised on the caller's context, for example a UI thread.
                this.DelQAResponsibleUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelQAResponsibleUsersOperationCompleted);
            }
            // No IAsyncResult comes back. The outcome arrives only through the
            // DelQAResponsibleUsersCompleted event, and userState is also the token
            // HttpWebClientProtocol.CancelAsync takes to cancel this particular call.
            this.InvokeAsync("DelQAResponsibleUsers", new object[] {
                        inUserID,
                        inUsers,
                        inGroups}, this.DelQAResponsibleUsersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished event-based DelQAResponsibleUsers call. It converts the base
        /// class's generic completion arguments into the operation's typed event arguments.
        /// </summary>
        private void OnDelQAResponsibleUsersOperationCompleted(object arg) {
            // When DelQAResponsibleUsersCompleted is null, no event args are built, so the result and any error from the call
            // are dropped without notice.
            if ((this.DelQAResponsibleUsersCompleted != null)) {
                // The cast holds because InvokeAsync passes an InvokeCompletedEventArgs to this
                // callback. Its Results is the same reply array the blocking path reads: the
                // boolean at 0 and outErrors at 1.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are forwarded unchanged. A failed or cancelled
                // call still raises the event, so subscribers must look at Error and Cancelled
                // before using any result.
                this.DelQAResponsibleUsersCompleted(this, new DelQAResponsibleUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=global::System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/InsMapLocation", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsMapLocation(double inLatitude, double inLongitude, System.DateTime inUpdateTime, int inSID) {
            // Blocks the calling thread until the reply arrives. A SOAP fault from the server
            // surfaces here as a SoapException. Values go in the order latitude, longitude, update
            // time, then the SID integer.
            object[] results = this.Invoke("InsMapLocation", new object[] {
                        inLatitude,
                        inLongitude,
                        inUpdateTime,
                        inSID});
            // InsMapLocation has no out parameters, so the reply array carries only the boolean at
            // index 0.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// This is the Begin half of the InsMapLocation pair. Only the IAsyncResult it returns can
        /// be passed to EndInsMapLocation to collect this call's outcome.
        /// </summary>
        public System.IAsyncResult BeginInsMapLocation(double inLatitude, double inLongitude, System.DateTime inUpdateTime, int inSID, System.AsyncCallback callback, object asyncState) {
            // Uses the same four values in the same order as the blocking call, since both resolve
            // to the same SOAP method metadata by name.
            return this.BeginInvoke("InsMapLocation", new object[] {
                        inLatitude,
                        inLongitude,
                        inUpdateTime,
                        inSID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsMapLocation(System.IAsyncResult asyncResult) {
            // Waits for completion if needed, then rethrows any error the call hit. A successful
            // reply leaves a one-element array.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void InsMapLocationAsync(double inLatitude, double inLongitude, System.DateTime inUpdateTime, int inSID) {
            // Convenience overload with a null userState. It suits a single outstanding call whose
            // completion needs no identifying token.
            this.InsMapLocationAsync(inLatitude, inLongitude, inUpdateTime, inSID, null);
        }
        
        /// <remarks/>
        public void InsMapLocationAsync(double inLatitude, double inLongitude, System.DateTime inUpdateTime, int inSID, object userState) {
            // Caches the completion callback on first use. Later InsMapLocationAsync calls on this
            // instance share the one delegate.
            if ((this.InsMapLocationOperationCompleted == null)) {
                this.InsMapLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsMapLocationOperationCompleted);
            }
            // Returns at once without a result. The boolean reaches the caller only through
            // InsMapLocationCompleted, together with the userState given here.
            this.InvokeAsync("InsMapLocation", new object[] {
                        inLatitude,
                        inLongitude,
                        inUpdateTime,
                        inSID}, this.InsMapLocationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based InsMapLocation calls, invoked on the context captured
        /// when the call was started.
        /// </summary>
        private void OnInsMapLocationOperationCompleted(object arg) {
            // When InsMapLocationCompleted is null, the completed result, including any error, is dropped.
            if ((this.InsMapLocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the reply array, error, cancellation flag and caller state into the typed
                // arguments. The boolean is still at index 0 of Results.
                this.InsMapLocationCompleted(this, new InsMapLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=global::System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetUserProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserPropWire GetUserProps(string inUserID, out string outErrors) {
            // Sends a single user ID and expects a two-element reply: the UserPropWire at 0 and
            // outErrors at 1. A null element in either slot comes back as null, because reference
            // casts of null succeed.
            object[] results = this.Invoke("GetUserProps", new object[] {
                        inUserID});
            // Both values come from one reply array, so outErrors and the result always belong to
            // the same call.
            outErrors = ((string)(results[1]));
            return ((UserPropWire)(results[0]));
        }

        /// <summary>
        /// Begin half of GetUserProps. The matching EndGetUserProps must be called with this
        /// IAsyncResult to get the properties and the error text.
        /// </summary>
        public System.IAsyncResult BeginGetUserProps(string inUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserProps", new object[] {
                        inUserID}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserPropWire EndGetUserProps(System.IAsyncResult asyncResult, out string outErrors) {
            // EndInvoke rethrows any failure, so the out string is assigned only when the call
            // completed normally.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            // The result is cast straight to UserPropWire. A reply holding some other type would
            // throw InvalidCastException here.
            return ((UserPropWire)(results[0]));
        }

        /// <remarks/>
        public void GetUserPropsAsync(string inUserID) {
            // Forwards with a null userState, which is also the token CancelAsync would need to
            // cancel this call.
            this.GetUserPropsAsync(inUserID, null);
        }
        
        /// <remarks/>
        public void GetUserPropsAsync(string inUserID, object userState) {
            // The handler delegate is built once per instance and reused by every later
            // event-based GetUserProps call.
            if ((this.GetUserPropsOperationCompleted == null)) {
                this.GetUserPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserPropsOperationCompleted);
            }
            // Returns immediately. The UserPropWire and the error text arrive only through the
            // GetUserPropsCompleted event.
            this.InvokeAsync("GetUserProps", new object[] {
                        inUserID}, this.GetUserPropsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based GetUserProps. The typed event arguments carry both
        /// the properties and the outErrors text from the reply array.
        /// </summary>
        private void OnGetUserPropsOperationCompleted(object arg) {
            // When GetUserPropsCompleted is null, the completed result is dropped.
            if ((this.GetUserPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results holds the UserPropWire at index 0 and outErrors at index 1, the same
                // layout the blocking path reads.
                this.GetUserPropsCompleted(this, new GetUserPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=global::System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetUserProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetUserProps(UserPropWire inUserProps, out string outErrors) {
            // Sends one UserPropWire object, serialized by the XML serializer. The reply holds the
            // boolean at 0 and the error text at 1.
            object[] results = this.Invoke("SetUserProps", new object[] {
                        inUserProps});
            // outErrors is filled from the reply even though the method also returns a boolean, so
            // callers get both values from one call.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Begin half of SetUserProps. The object passed in is serialized when the request is
        /// written, so changing it afterwards may or may not affect what is sent.
        /// </summary>
        public System.IAsyncResult BeginSetUserProps(UserPropWire inUserProps, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserProps", new object[] {
                        inUserProps}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetUserProps(System.IAsyncResult asyncResult, out string outErrors) {
            // Rethrows any error from the asynchronous call. Otherwise it unpacks the same
            // two-slot reply as the blocking call.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetUserPropsAsync(UserPropWire inUserProps) {
            // Null-userState overload. The completion event will report a null UserState.
            this.SetUserPropsAsync(inUserProps, null);
        }
        
        /// <remarks/>
        public void SetUserPropsAsync(UserPropWire inUserProps, object userState) {
            // Lazily creates and caches the SetUserProps completion callback for reuse by later
            // calls on this instance.
            if ((this.SetUserPropsOperationCompleted == null)) {
                this.SetUserPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserPropsOperationCompleted);
            }
            // The UserPropWire is the only argument. The outcome arrives only through
            // SetUserPropsCompleted.
            this.InvokeAsync("SetUserProps", new object[] {
                        inUserProps}, this.SetUserPropsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based SetUserProps. It turns the generic completion data
        /// into SetUserPropsCompletedEventArgs.
        /// </summary>
        private void OnSetUserPropsOperationCompleted(object arg) {
            // When SetUserPropsCompleted is null, the completed result is dropped.
            if ((this.SetUserPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries the boolean at 0 and outErrors at 1. Error and Cancelled pass
                // through so subscribers can tell a failed call from a false result.
                this.SetUserPropsCompleted(this, new SetUserPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=global::System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DelUserProps", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelUserProps(string inUserID, out string outErrors) {
            // Sends one user ID. The reply holds the boolean result at 0 and the error text at 1.
            object[] results = this.Invoke("DelUserProps", new object[] {
                        inUserID});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Begin half of DelUserProps. Pair it with EndDelUserProps using the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginDelUserProps(string inUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DelUserProps", new object[] {
                        inUserID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDelUserProps(System.IAsyncResult asyncResult, out string outErrors) {
            // Waits for the call and rethrows its failure, if any, before the out string is
            // assigned.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public void DelUserPropsAsync(string inUserID) {
            // Starts DelUserProps with a null userState.
            this.DelUserPropsAsync(inUserID, null);
        }
        
        /// <remarks/>
        public void DelUserPropsAsync(string inUserID, object userState) {
            // The completion callback is created on the first event-based call and reused after
            // that.
            if ((this.DelUserPropsOperationCompleted == null)) {
                this.DelUserPropsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelUserPropsOperationCompleted);
            }
            // Returns without waiting. The result and error text arrive through
            // DelUserPropsCompleted.
            this.InvokeAsync("DelUserProps", new object[] {
                        inUserID}, this.DelUserPropsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based DelUserProps calls.
        /// </summary>
        private void OnDelUserPropsOperationCompleted(object arg) {
            // When DelUserPropsCompleted is null, the completed result is dropped.
            if ((this.DelUserPropsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packs the boolean at index 0 and the outErrors string at index 1 into the typed
                // event arguments, along with Error, Cancelled and UserState.
                this.DelUserPropsCompleted(this, new DelUserPropsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=global::System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetLogEntries", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetLogEntries(string inOrgID, System.DateTime inStart, System.DateTime inEnd, string inUserID) {
            // Argument order is org ID, start, end, then user ID. Swapping start and end would
            // pass the range the wrong way round. The reply's only element is a DataSet.
            object[] results = this.Invoke("GetLogEntries", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inUserID});
            // A null DataSet in the reply passes through this cast as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLogEntries(string inOrgID, System.DateTime inStart, System.DateTime inEnd, string inUserID, System.AsyncCallback callback, object asyncState) {
            // Same four arguments, in the same order as the blocking call. The matching
            // EndGetLogEntries collects the DataSet.
            return this.BeginInvoke("GetLogEntries", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inUserID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetLogEntries(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the asynchronous call, otherwise returns the DataSet at
            // index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetLogEntriesAsync(string inOrgID, System.DateTime inStart, System.DateTime inEnd, string inUserID) {
            // Forwards with a null userState, so the completion reports no caller token.
            this.GetLogEntriesAsync(inOrgID, inStart, inEnd, inUserID, null);
        }
        
        /// <remarks/>
        public void GetLogEntriesAsync(string inOrgID, System.DateTime inStart, System.DateTime inEnd, string inUserID, object userState) {
            // Creates the GetLogEntries completion callback once and caches it in a field for all
            // later calls on this instance.
            if ((this.GetLogEntriesOperationCompleted == null)) {
                this.GetLogEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLogEntriesOperationCompleted);
            }
            // The DataSet is delivered only through GetLogEntriesCompleted. userState identifies
            // this call for cancellation and in the event.
            this.InvokeAsync("GetLogEntries", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inUserID}, this.GetLogEntriesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based GetLogEntries. It wraps the DataSet reply into typed
        /// event arguments.
        /// </summary>
        private void OnGetLogEntriesOperationCompleted(object arg) {
            // When GetLogEntriesCompleted is null, the completed result is dropped.
            if ((this.GetLogEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results holds the DataSet at index 0. Error and Cancelled are forwarded so a
                // failed call raises the event without a usable DataSet.
                this.GetLogEntriesCompleted(this, new GetLogEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=global::System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/ClearLog", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearLog(string inOrgID, System.DateTime inStart, System.DateTime inEnd, string inUserID) {
            // ClearLog returns nothing, so the reply array is discarded. A failure shows up only
            // as an exception thrown from Invoke. It takes the same four arguments, in the same
            // order, as GetLogEntries.
            this.Invoke("ClearLog", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inUserID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClearLog(string inOrgID, System.DateTime inStart, System.DateTime inEnd, string inUserID, System.AsyncCallback callback, object asyncState) {
            // Begin half of ClearLog. Even though there is no result, EndClearLog must be called
            // with this IAsyncResult to complete the call and observe any error.
            return this.BeginInvoke("ClearLog", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inUserID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClearLog(System.IAsyncResult asyncResult) {
            // The reply array is ignored. This call exists to wait for completion and to rethrow a
            // failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ClearLogAsync(string inOrgID, System.DateTime inStart, System.DateTime inEnd, string inUserID) {
            // Null-userState overload of the event-based ClearLog.
            this.ClearLogAsync(inOrgID, inStart, inEnd, inUserID, null);
        }
        
        /// <remarks/>
        public void ClearLogAsync(string inOrgID, System.DateTime inStart, System.DateTime inEnd, string inUserID, object userState) {
            // Caches the completion callback on first use, as the other operations do.
            if ((this.ClearLogOperationCompleted == null)) {
                this.ClearLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearLogOperationCompleted);
            }
            // Returns at once. Success or failure is reported only through ClearLogCompleted.
            this.InvokeAsync("ClearLog", new object[] {
                        inOrgID,
                        inStart,
                        inEnd,
                        inUserID}, this.ClearLogOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based ClearLog. With no return value, it uses the plain
        /// AsyncCompletedEventArgs instead of a typed class.
        /// </summary>
        private void OnClearLogOperationCompleted(object arg) {
            // When ClearLogCompleted is null, any error from the call goes unreported.
            if ((this.ClearLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is not passed on because the operation returns nothing. Only Error,
                // Cancelled and UserState reach subscribers.
                this.ClearLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestErrorNotify", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestErrorNotify() {
            // TestErrorNotify carries no SOAP header attributes, so the header members are neither
            // sent nor updated by this call. The empty array means no arguments, and the reply's
            // string is at index 0.
            object[] results = this.Invoke("TestErrorNotify", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestErrorNotify(System.AsyncCallback callback, object asyncState) {
            // Begin half of TestErrorNotify, with no arguments. EndTestErrorNotify collects the
            // string.
            return this.BeginInvoke("TestErrorNotify", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestErrorNotify(System.IAsyncResult asyncResult) {
            // Rethrows any failure, then returns the string at index 0, which may be null.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestErrorNotifyAsync() {
            // Null-userState overload.
            this.TestErrorNotifyAsync(null);
        }
        
        /// <remarks/>
        public void TestErrorNotifyAsync(object userState) {
            // The completion callback is built once per instance and reused.
            if ((this.TestErrorNotifyOperationCompleted == null)) {
                this.TestErrorNotifyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestErrorNotifyOperationCompleted);
            }
            // The string result is delivered only through TestErrorNotifyCompleted.
            this.InvokeAsync("TestErrorNotify", new object[0], this.TestErrorNotifyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based TestErrorNotify. It wraps the string reply into typed
        /// event arguments.
        /// </summary>
        private void OnTestErrorNotifyOperationCompleted(object arg) {
            // When TestErrorNotifyCompleted is null, the result string is dropped.
            if ((this.TestErrorNotifyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestErrorNotifyCompleted(this, new TestErrorNotifyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestMailNotify", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestMailNotify(string inNotifyTo, string inNotifyFrom) {
            // The order is recipient, then sender. Swapping the two strings would swap the
            // addresses the server receives. Like the other Test operations, it has no SOAP
            // headers.
            object[] results = this.Invoke("TestMailNotify", new object[] {
                        inNotifyTo,
                        inNotifyFrom});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestMailNotify(string inNotifyTo, string inNotifyFrom, System.AsyncCallback callback, object asyncState) {
            // Same two arguments, in the same order, as the blocking call.
            return this.BeginInvoke("TestMailNotify", new object[] {
                        inNotifyTo,
                        inNotifyFrom}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestMailNotify(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure, then returns the string at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestMailNotifyAsync(string inNotifyTo, string inNotifyFrom) {
            // Forwards with a null userState.
            this.TestMailNotifyAsync(inNotifyTo, inNotifyFrom, null);
        }
        
        /// <remarks/>
        public void TestMailNotifyAsync(string inNotifyTo, string inNotifyFrom, object userState) {
            // Creates the TestMailNotify completion callback on first use.
            if ((this.TestMailNotifyOperationCompleted == null)) {
                this.TestMailNotifyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestMailNotifyOperationCompleted);
            }
            // The string reply arrives only through TestMailNotifyCompleted.
            this.InvokeAsync("TestMailNotify", new object[] {
                        inNotifyTo,
                        inNotifyFrom}, this.TestMailNotifyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based TestMailNotify.
        /// </summary>
        private void OnTestMailNotifyOperationCompleted(object arg) {
            // When TestMailNotifyCompleted is null, the result string is dropped.
            if ((this.TestMailNotifyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestMailNotifyCompleted(this, new TestMailNotifyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestDBConnection", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestDBConnection() {
            // Takes no arguments and sends no SOAP headers. The string reply is at index 0.
            object[] results = this.Invoke("TestDBConnection", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestDBConnection(System.AsyncCallback callback, object asyncState) {
            // Begin half of TestDBConnection. Pair it with EndTestDBConnection.
            return this.BeginInvoke("TestDBConnection", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestDBConnection(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the call before returning the string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestDBConnectionAsync() {
            // Null-userState overload.
            this.TestDBConnectionAsync(null);
        }
        
        /// <remarks/>
        public void TestDBConnectionAsync(object userState) {
            // Caches the TestDBConnection completion callback.
            if ((this.TestDBConnectionOperationCompleted == null)) {
                this.TestDBConnectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestDBConnectionOperationCompleted);
            }
            // The result is delivered only via TestDBConnectionCompleted.
            this.InvokeAsync("TestDBConnection", new object[0], this.TestDBConnectionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based TestDBConnection.
        /// </summary>
        private void OnTestDBConnectionOperationCompleted(object arg) {
            // When TestDBConnectionCompleted is null, the result string is dropped.
            if ((this.TestDBConnectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestDBConnectionCompleted(this, new TestDBConnectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestTransferUnit", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestTransferUnit() {
            // Takes no arguments and sends no SOAP headers. It returns the string at index 0.
            object[] results = this.Invoke("TestTransferUnit", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestTransferUnit(System.AsyncCallback callback, object asyncState) {
            // Begin half of TestTransferUnit.
            return this.BeginInvoke("TestTransferUnit", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestTransferUnit(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure, then returns the string reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestTransferUnitAsync() {
            // Null-userState overload.
            this.TestTransferUnitAsync(null);
        }
        
        /// <remarks/>
        public void TestTransferUnitAsync(object userState) {
            // Caches the completion callback on first use.
            if ((this.TestTransferUnitOperationCompleted == null)) {
                this.TestTransferUnitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestTransferUnitOperationCompleted);
            }
            // The result is delivered only via TestTransferUnitCompleted.
            this.InvokeAsync("TestTransferUnit", new object[0], this.TestTransferUnitOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based TestTransferUnit.
        /// </summary>
        private void OnTestTransferUnitOperationCompleted(object arg) {
            // When TestTransferUnitCompleted is null, the result string is dropped.
            if ((this.TestTransferUnitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestTransferUnitCompleted(this, new TestTransferUnitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestAssemblyCache", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestAssemblyCache() {
            // Takes no arguments and sends no SOAP headers. It returns the string at index 0.
            object[] results = this.Invoke("TestAssemblyCache", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestAssemblyCache(System.AsyncCallback callback, object asyncState) {
            // Begin half of TestAssemblyCache.
            return this.BeginInvoke("TestAssemblyCache", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestAssemblyCache(System.IAsyncResult asyncResult) {
            // Rethrows any failure, then returns the string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestAssemblyCacheAsync() {
            // Null-userState overload.
            this.TestAssemblyCacheAsync(null);
        }
        
        /// <remarks/>
        public void TestAssemblyCacheAsync(object userState) {
            // Caches the completion callback on first use.
            if ((this.TestAssemblyCacheOperationCompleted == null)) {
                this.TestAssemblyCacheOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestAssemblyCacheOperationCompleted);
            }
            // The result is delivered only via TestAssemblyCacheCompleted.
            this.InvokeAsync("TestAssemblyCache", new object[0], this.TestAssemblyCacheOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based TestAssemblyCache.
        /// </summary>
        private void OnTestAssemblyCacheOperationCompleted(object arg) {
            // When TestAssemblyCacheCompleted is null, the result string is dropped.
            if ((this.TestAssemblyCacheCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestAssemblyCacheCompleted(this, new TestAssemblyCacheCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/TestLogs", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestLogs() {
            // Takes no arguments and sends no SOAP headers. It returns the string at index 0.
            object[] results = this.Invoke("TestLogs", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTestLogs(System.AsyncCallback callback, object asyncState) {
            // Begin half of TestLogs.
            return this.BeginInvoke("TestLogs", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndTestLogs(System.IAsyncResult asyncResult) {
            // Rethrows any failure, then returns the string.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestLogsAsync() {
            // Null-userState overload.
            this.TestLogsAsync(null);
        }
        
        /// <remarks/>
        public void TestLogsAsync(object userState) {
            // Caches the completion callback on first use.
            if ((this.TestLogsOperationCompleted == null)) {
                this.TestLogsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestLogsOperationCompleted);
            }
            // The result is delivered only via TestLogsCompleted.
            this.InvokeAsync("TestLogs", new object[0], this.TestLogsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based TestLogs.
        /// </summary>
        private void OnTestLogsOperationCompleted(object arg) {
            // When TestLogsCompleted is null, the result string is dropped.
            if ((this.TestLogsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestLogsCompleted(this, new TestLogsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [global::System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=global::System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetCALUsage", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCALUsage() {
            // Takes no arguments, but unlike the Test operations it sends UserLoginInfoHeaderValue
            // and refreshes AuthInfoHeaderValue from the reply. Its only result is a DataSet.
            object[] results = this.Invoke("GetCALUsage", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCALUsage(System.AsyncCallback callback, object asyncState) {
            // Begin half of GetCALUsage. Only EndGetCALUsage with this IAsyncResult yields the
            // DataSet.
            return this.BeginInvoke("GetCALUsage", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetCALUsage(System.IAsyncResult asyncResult) {
            // Rethrows any failure, otherwise returns the DataSet, which is null if the reply held
            // none.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetCALUsageAsync() {
            // Null-userState overload.
            this.GetCALUsageAsync(null);
        }
        
        /// <remarks/>
        public void GetCALUsageAsync(object userState) {
            // Creates the GetCALUsage completion callback once per instance.
            if ((this.GetCALUsageOperationCompleted == null)) {
                this.GetCALUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCALUsageOperationCompleted);
            }
            // The DataSet reaches callers only through GetCALUsageCompleted.
            this.InvokeAsync("GetCALUsage", new object[0], this.GetCALUsageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for event-based GetCALUsage. It wraps the DataSet reply and the
        /// completion status into typed event arguments.
        /// </summary>
        private void OnGetCALUsageOperationCompleted(object arg) {
            // When GetCALUsageCompleted is null, the DataSet and any error are dropped.
            if ((this.GetCALUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCALUsageCompleted(this, new GetCALUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
