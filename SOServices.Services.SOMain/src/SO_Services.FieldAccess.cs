/*
 * SOAP client operations on SO_Services for project alerts, per-group custom field access and
 * project and client lookups: each call sends its arguments to the remote service and unpacks the
 * reply into typed values. Most operations come in four shapes: a blocking call through Invoke, a
 * Begin/End pair over BeginInvoke and EndInvoke, and Async overloads whose outcome arrives through
 * a Completed event raised by a private callback. In every reply array, index 0 holds the
 * operation's return value and the out values follow in parameter order, so each cast must match
 * the service contract. Calls marked with the login header send it with the request, and the auth
 * header is filled from the reply. Warning 1591, for public members without XML documentation, is
 * silenced from here to the restore at the end.
 */
#pragma warning disable 1591

namespace SOServices.Services.SOMain {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Completion callback for SelSubjectViewedDetails calls; it rewraps the library's generic
        /// completion data as the typed event args that subscribers expect.
        /// </summary>
        private void OnSelSubjectViewedDetailsOperationCompleted(object arg) {
            // With no subscriber, the outcome is dropped without notice, including any error;
            // checking first also avoids invoking a null delegate.
            if ((this.SelSubjectViewedDetailsCompleted != null)) {
                // The library passes the completion as object, so it is cast back to
                // InvokeCompletedEventArgs to reach Results, Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState pass through unchanged, so the subscriber
                // receives the same userState object that was supplied when the call was started.
                this.SelSubjectViewedDetailsCompleted(this, new SelSubjectViewedDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectAlerts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public System.Data.DataSet GetProjectAlerts(System.Guid inProjectID, System.DateTime inStart, System.DateTime inEnd, out string outErrors) {
            // Blocks until the reply arrives; a SOAP fault or transport failure surfaces as an
            // exception from Invoke rather than through outErrors. Arguments are matched to the
            // message parts by position: project id, then start, then end.
            object[] results = this.Invoke("GetProjectAlerts", new object[] {
                        inProjectID,
                        inStart,
                        inEnd});
            // Index 1 holds the error text that the service returns beside the result; it is read
            // before the return, so the out parameter is set whenever the method returns normally.
            outErrors = ((string)(results[1]));
            // Index 0 is the return value, a DataSet built from the reply; a mismatched contract
            // would fail this cast with an InvalidCastException.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectAlerts(System.Guid inProjectID, System.DateTime inStart, System.DateTime inEnd, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking and returns the IAsyncResult that must later go to
            // EndGetProjectAlerts; callback and asyncState are handed to the library untouched.
            return this.BeginInvoke("GetProjectAlerts", new object[] {
                        inProjectID,
                        inStart,
                        inEnd}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetProjectAlerts(System.IAsyncResult asyncResult, out string outErrors) {
            // EndInvoke waits if the call is still running and rethrows any failure from it, so
            // errors from a Begin call appear here and not in the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            // Uses the same reply layout as the blocking form: error text at index 1 and the
            // DataSet at index 0.
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectAlertsAsync(System.Guid inProjectID, System.DateTime inStart, System.DateTime inEnd) {
            // Passing null userState means a subscriber cannot tell apart the completions of
            // overlapping GetProjectAlerts calls.
            this.GetProjectAlertsAsync(inProjectID, inStart, inEnd, null);
        }
        
        /// <remarks/>
        public void GetProjectAlertsAsync(System.Guid inProjectID, System.DateTime inStart, System.DateTime inEnd, object userState) {
            // The completion delegate is created on first use and cached in a field, so later
            // calls reuse it instead of allocating a new one.
            if ((this.GetProjectAlertsOperationCompleted == null)) {
                // The delegate points at the private callback below, which is the only place
                // GetProjectAlertsCompleted is raised.
                this.GetProjectAlertsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectAlertsOperationCompleted);
            }
            // InvokeAsync returns at once; when the reply arrives it posts the cached delegate to
            // the synchronization context that was current at this call, so on a UI thread the
            // event fires back on that thread.
            this.InvokeAsync("GetProjectAlerts", new object[] {
                        inProjectID,
                        inStart,
                        inEnd}, this.GetProjectAlertsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for GetProjectAlertsAsync; it turns the generic completion into
        /// GetProjectAlertsCompletedEventArgs and raises GetProjectAlertsCompleted.
        /// </summary>
        private void OnGetProjectAlertsOperationCompleted(object arg) {
            // Without a subscriber nothing is raised, so a failed call started through the Async
            // overloads goes unseen.
            if ((this.GetProjectAlertsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectAlertsCompleted(this, new GetProjectAlertsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AllowAccessToField", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool AllowAccessToField(System.Guid inProjectId, string inGroupId, bool inIsGroup, string inCustomFieldName, string inAllowedValue, out string outErrors) {
            // The five arguments are matched to the message parts by position, so their order here
            // must follow the parameter list; inIsGroup travels as a plain boolean flag next to
            // inGroupId.
            object[] results = this.Invoke("AllowAccessToField", new object[] {
                        inProjectId,
                        inGroupId,
                        inIsGroup,
                        inCustomFieldName,
                        inAllowedValue});
            // The boolean at index 0 is the service's own answer and is separate from the
            // exceptions Invoke can throw; the error text at index 1 is returned in both cases.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAllowAccessToField(System.Guid inProjectId, string inGroupId, bool inIsGroup, string inCustomFieldName, string inAllowedValue, System.AsyncCallback callback, object asyncState) {
            // Packs the same five arguments in the same order as the blocking call; the two lists
            // must change together if a parameter is added.
            return this.BeginInvoke("AllowAccessToField", new object[] {
                        inProjectId,
                        inGroupId,
                        inIsGroup,
                        inCustomFieldName,
                        inAllowedValue}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAllowAccessToField(System.IAsyncResult asyncResult, out string outErrors) {
            // Expects the IAsyncResult returned by BeginAllowAccessToField and reads the reply
            // with the same indexes as the blocking form.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AllowAccessToFieldAsync(System.Guid inProjectId, string inGroupId, bool inIsGroup, string inCustomFieldName, string inAllowedValue) {
            // Convenience overload that forwards with null userState.
            this.AllowAccessToFieldAsync(inProjectId, inGroupId, inIsGroup, inCustomFieldName, inAllowedValue, null);
        }
        
        /// <remarks/>
        public void AllowAccessToFieldAsync(System.Guid inProjectId, string inGroupId, bool inIsGroup, string inCustomFieldName, string inAllowedValue, object userState) {
            // Lazily creates and caches the callback that raises AllowAccessToFieldCompleted.
            if ((this.AllowAccessToFieldOperationCompleted == null)) {
                this.AllowAccessToFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAllowAccessToFieldOperationCompleted);
            }
            // The completion runs later on the captured context; the arguments are copied into
            // this array now, so changing the caller's variables afterwards does not alter the
            // request.
            this.InvokeAsync("AllowAccessToField", new object[] {
                        inProjectId,
                        inGroupId,
                        inIsGroup,
                        inCustomFieldName,
                        inAllowedValue}, this.AllowAccessToFieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for AllowAccessToFieldAsync; it builds
        /// AllowAccessToFieldCompletedEventArgs from the generic completion.
        /// </summary>
        private void OnAllowAccessToFieldOperationCompleted(object arg) {
            // Completions with no subscriber are discarded, errors included.
            if ((this.AllowAccessToFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AllowAccessToFieldCompleted(this, new AllowAccessToFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RemoveAccessToField", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool RemoveAccessToField(System.Guid inProjectId, string inGroupId, string inCustomFieldName, out string outErrors) {
            // Unlike AllowAccessToField, this request carries no inIsGroup flag or value: only the
            // project, the group id and the field name, in that order.
            object[] results = this.Invoke("RemoveAccessToField", new object[] {
                        inProjectId,
                        inGroupId,
                        inCustomFieldName});
            // Error text from index 1, filled before the boolean result from index 0 is returned.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAccessToField(System.Guid inProjectId, string inGroupId, string inCustomFieldName, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start for RemoveAccessToField; the outcome is collected with
            // EndRemoveAccessToField.
            return this.BeginInvoke("RemoveAccessToField", new object[] {
                        inProjectId,
                        inGroupId,
                        inCustomFieldName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRemoveAccessToField(System.IAsyncResult asyncResult, out string outErrors) {
            // Rethrows any failure of the call started by BeginRemoveAccessToField, then unpacks
            // the reply.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveAccessToFieldAsync(System.Guid inProjectId, string inGroupId, string inCustomFieldName) {
            // Forwards with null userState, so completions carry no caller tag.
            this.RemoveAccessToFieldAsync(inProjectId, inGroupId, inCustomFieldName, null);
        }
        
        /// <remarks/>
        public void RemoveAccessToFieldAsync(System.Guid inProjectId, string inGroupId, string inCustomFieldName, object userState) {
            // Creates the completion delegate only once, on the first asynchronous call.
            if ((this.RemoveAccessToFieldOperationCompleted == null)) {
                this.RemoveAccessToFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAccessToFieldOperationCompleted);
            }
            // Queues the request; the outcome is reported only through
            // RemoveAccessToFieldCompleted.
            this.InvokeAsync("RemoveAccessToField", new object[] {
                        inProjectId,
                        inGroupId,
                        inCustomFieldName}, this.RemoveAccessToFieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for RemoveAccessToFieldAsync; it wraps the results in
        /// RemoveAccessToFieldCompletedEventArgs.
        /// </summary>
        private void OnRemoveAccessToFieldOperationCompleted(object arg) {
            // Skipped silently when no handler is attached.
            if ((this.RemoveAccessToFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveAccessToFieldCompleted(this, new RemoveAccessToFieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RemoveAccessToAllFields", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool RemoveAccessToAllFields(System.Guid inProjectId, string inGroupId, out string outErrors) {
            // The request has only the project id and group id, so no field name is sent and the
            // operation covers every field the service holds for that pair.
            object[] results = this.Invoke("RemoveAccessToAllFields", new object[] {
                        inProjectId,
                        inGroupId});
            // Error text from reply index 1.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAccessToAllFields(System.Guid inProjectId, string inGroupId, System.AsyncCallback callback, object asyncState) {
            // Begin form; the returned IAsyncResult is required by EndRemoveAccessToAllFields.
            return this.BeginInvoke("RemoveAccessToAllFields", new object[] {
                        inProjectId,
                        inGroupId}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRemoveAccessToAllFields(System.IAsyncResult asyncResult, out string outErrors) {
            // Waits for the reply if needed; exceptions from the call are rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveAccessToAllFieldsAsync(System.Guid inProjectId, string inGroupId) {
            // Forwards with null userState.
            this.RemoveAccessToAllFieldsAsync(inProjectId, inGroupId, null);
        }
        
        /// <remarks/>
        public void RemoveAccessToAllFieldsAsync(System.Guid inProjectId, string inGroupId, object userState) {
            // Lazily caches the callback that raises RemoveAccessToAllFieldsCompleted.
            if ((this.RemoveAccessToAllFieldsOperationCompleted == null)) {
                this.RemoveAccessToAllFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAccessToAllFieldsOperationCompleted);
            }
            // Sends the two arguments in the same order as the blocking form.
            this.InvokeAsync("RemoveAccessToAllFields", new object[] {
                        inProjectId,
                        inGroupId}, this.RemoveAccessToAllFieldsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for RemoveAccessToAllFieldsAsync; it creates
        /// RemoveAccessToAllFieldsCompletedEventArgs for subscribers.
        /// </summary>
        private void OnRemoveAccessToAllFieldsOperationCompleted(object arg) {
            // No handler means the outcome is lost.
            if ((this.RemoveAccessToAllFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveAccessToAllFieldsCompleted(this, new RemoveAccessToAllFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustomFieldAllowedValues", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string GetCustomFieldAllowedValues(System.Guid inProjectId, string inGroupId, bool inIsGroup, string customFieldName, out string outErrors) {
            // Sends project, group id, the inIsGroup flag and the field name, in that order.
            object[] results = this.Invoke("GetCustomFieldAllowedValues", new object[] {
                        inProjectId,
                        inGroupId,
                        inIsGroup,
                        customFieldName});
            // Both reply values are strings, so mixing up indexes 0 and 1 would not fail a cast;
            // it would silently swap the result with the error text.
            outErrors = ((string)(results[1]));
            // The result at index 0 is returned as the service sent it, with no parsing on this
            // side.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCustomFieldAllowedValues(System.Guid inProjectId, string inGroupId, bool inIsGroup, string customFieldName, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same four arguments; the outcome is collected with
            // EndGetCustomFieldAllowedValues.
            return this.BeginInvoke("GetCustomFieldAllowedValues", new object[] {
                        inProjectId,
                        inGroupId,
                        inIsGroup,
                        customFieldName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetCustomFieldAllowedValues(System.IAsyncResult asyncResult, out string outErrors) {
            // Rethrows failures, then reads the result from index 0 and the error text from index
            // 1, as the blocking call does.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetCustomFieldAllowedValuesAsync(System.Guid inProjectId, string inGroupId, bool inIsGroup, string customFieldName) {
            // Forwards with null userState.
            this.GetCustomFieldAllowedValuesAsync(inProjectId, inGroupId, inIsGroup, customFieldName, null);
        }
        
        /// <remarks/>
        public void GetCustomFieldAllowedValuesAsync(System.Guid inProjectId, string inGroupId, bool inIsGroup, string customFieldName, object userState) {
            // The callback delegate is built once and then reused for every later call.
            if ((this.GetCustomFieldAllowedValuesOperationCompleted == null)) {
                this.GetCustomFieldAllowedValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomFieldAllowedValuesOperationCompleted);
            }
            // The outcome arrives only through GetCustomFieldAllowedValuesCompleted on the
            // captured context.
            this.InvokeAsync("GetCustomFieldAllowedValues", new object[] {
                        inProjectId,
                        inGroupId,
                        inIsGroup,
                        customFieldName}, this.GetCustomFieldAllowedValuesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for GetCustomFieldAllowedValuesAsync; it wraps the generic
        /// completion in the typed args.
        /// </summary>
        private void OnGetCustomFieldAllowedValuesOperationCompleted(object arg) {
            // Dropped when there is no subscriber.
            if ((this.GetCustomFieldAllowedValuesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomFieldAllowedValuesCompleted(this, new GetCustomFieldAllowedValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustomFieldsByUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public CustomFieldNameValueWire[] GetCustomFieldsByUser(System.Guid inProjectId, string inGroupId, out string outErrors) {
            // Requests the custom field name/value entries for a project and group id; the reply
            // array is deserialized into CustomFieldNameValueWire objects.
            object[] results = this.Invoke("GetCustomFieldsByUser", new object[] {
                        inProjectId,
                        inGroupId});
            // Error text from index 1.
            outErrors = ((string)(results[1]));
            // Index 0 is cast straight to the wire array; the cast throws if the reply holds
            // another type.
            return ((CustomFieldNameValueWire[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCustomFieldsByUser(System.Guid inProjectId, string inGroupId, System.AsyncCallback callback, object asyncState) {
            // Begin form; pass its IAsyncResult to EndGetCustomFieldsByUser.
            return this.BeginInvoke("GetCustomFieldsByUser", new object[] {
                        inProjectId,
                        inGroupId}, callback, asyncState);
        }
        
        /// <remarks/>
        public CustomFieldNameValueWire[] EndGetCustomFieldsByUser(System.IAsyncResult asyncResult, out string outErrors) {
            // Waits for and unpacks the reply started by BeginGetCustomFieldsByUser, rethrowing
            // any call failure.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((CustomFieldNameValueWire[])(results[0]));
        }
        
        /// <remarks/>
        public void GetCustomFieldsByUserAsync(System.Guid inProjectId, string inGroupId) {
            // Forwards with null userState.
            this.GetCustomFieldsByUserAsync(inProjectId, inGroupId, null);
        }
        
        /// <remarks/>
        public void GetCustomFieldsByUserAsync(System.Guid inProjectId, string inGroupId, object userState) {
            // Caches the completion delegate on first use.
            if ((this.GetCustomFieldsByUserOperationCompleted == null)) {
                this.GetCustomFieldsByUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomFieldsByUserOperationCompleted);
            }
            // Queues the call; GetCustomFieldsByUserCompleted reports the outcome.
            this.InvokeAsync("GetCustomFieldsByUser", new object[] {
                        inProjectId,
                        inGroupId}, this.GetCustomFieldsByUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for GetCustomFieldsByUserAsync; it builds
        /// GetCustomFieldsByUserCompletedEventArgs from the results.
        /// </summary>
        private void OnGetCustomFieldsByUserOperationCompleted(object arg) {
            // Nothing is raised without a handler.
            if ((this.GetCustomFieldsByUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomFieldsByUserCompleted(this, new GetCustomFieldsByUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetUserAccessToFields", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool SetUserAccessToFields(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues, out string outErrors) {
            // Sends a group id and a whole array of name/value entries in one request; no project
            // id is sent, so any project scope must come from the entries or from the service.
            object[] results = this.Invoke("SetUserAccessToFields", new object[] {
                        inGroupId,
                        inCustomFieldValues});
            // Error text from index 1; the boolean at index 0 is the service's own answer.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetUserAccessToFields(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same two arguments; the array is serialized when the request is
            // built.
            return this.BeginInvoke("SetUserAccessToFields", new object[] {
                        inGroupId,
                        inCustomFieldValues}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetUserAccessToFields(System.IAsyncResult asyncResult, out string outErrors) {
            // Collects the outcome of BeginSetUserAccessToFields, rethrowing any call failure.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetUserAccessToFieldsAsync(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues) {
            // Forwards with null userState.
            this.SetUserAccessToFieldsAsync(inGroupId, inCustomFieldValues, null);
        }
        
        /// <remarks/>
        public void SetUserAccessToFieldsAsync(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues, object userState) {
            // Lazily creates the callback that raises SetUserAccessToFieldsCompleted.
            if ((this.SetUserAccessToFieldsOperationCompleted == null)) {
                this.SetUserAccessToFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserAccessToFieldsOperationCompleted);
            }
            // The outcome is delivered only through the Completed event on the captured context.
            this.InvokeAsync("SetUserAccessToFields", new object[] {
                        inGroupId,
                        inCustomFieldValues}, this.SetUserAccessToFieldsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for SetUserAccessToFieldsAsync; it wraps the results in
        /// SetUserAccessToFieldsCompletedEventArgs.
        /// </summary>
        private void OnSetUserAccessToFieldsOperationCompleted(object arg) {
            // Skipped when nothing is subscribed.
            if ((this.SetUserAccessToFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetUserAccessToFieldsCompleted(this, new SetUserAccessToFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddUserAccessToFields", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool AddUserAccessToFields(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues, out string outErrors) {
            // Same request shape as SetUserAccessToFields, a group id plus an entry array, but
            // sent as the separate AddUserAccessToFields operation, so the service decides how the
            // two differ.
            object[] results = this.Invoke("AddUserAccessToFields", new object[] {
                        inGroupId,
                        inCustomFieldValues});
            // Error text from index 1, read before the boolean result.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddUserAccessToFields(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues, System.AsyncCallback callback, object asyncState) {
            // Begin form; pass its IAsyncResult to EndAddUserAccessToFields.
            return this.BeginInvoke("AddUserAccessToFields", new object[] {
                        inGroupId,
                        inCustomFieldValues}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAddUserAccessToFields(System.IAsyncResult asyncResult, out string outErrors) {
            // Rethrows any failure, then unpacks the reply in the same layout as the blocking
            // form.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AddUserAccessToFieldsAsync(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues) {
            // Forwards with null userState.
            this.AddUserAccessToFieldsAsync(inGroupId, inCustomFieldValues, null);
        }
        
        /// <remarks/>
        public void AddUserAccessToFieldsAsync(string inGroupId, CustomFieldNameValueWire[] inCustomFieldValues, object userState) {
            // Builds the completion delegate once and caches it.
            if ((this.AddUserAccessToFieldsOperationCompleted == null)) {
                this.AddUserAccessToFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddUserAccessToFieldsOperationCompleted);
            }
            // Queues the call; the result arrives through AddUserAccessToFieldsCompleted.
            this.InvokeAsync("AddUserAccessToFields", new object[] {
                        inGroupId,
                        inCustomFieldValues}, this.AddUserAccessToFieldsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for AddUserAccessToFieldsAsync; it creates the typed args from the
        /// generic completion.
        /// </summary>
        private void OnAddUserAccessToFieldsOperationCompleted(object arg) {
            // Outcome dropped without a subscriber.
            if ((this.AddUserAccessToFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddUserAccessToFieldsCompleted(this, new AddUserAccessToFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectsByProjectIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetProjectsByProjectIDs(System.Guid[] inProjectIDs, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // The request holds a single argument, the whole id array, so the service receives
            // every id in one message.
            object[] results = this.Invoke("GetProjectsByProjectIDs", new object[] {
                        inProjectIDs});
            // This reply has three slots instead of two: a reply of [flag, projects, message]
            // gives outProjects from index 1.
            outProjects = ((SOProjectWire[])(results[1]));
            // The error message moves to index 2 here because the project array occupies index 1.
            outErrorMessage = ((string)(results[2]));
            // The boolean at index 0 is returned after both out parameters are set.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectsByProjectIDs(System.Guid[] inProjectIDs, System.AsyncCallback callback, object asyncState) {
            // Begin form; the id array is the only request argument.
            return this.BeginInvoke("GetProjectsByProjectIDs", new object[] {
                        inProjectIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectsByProjectIDs(System.IAsyncResult asyncResult, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // EndInvoke rethrows failures; the three-slot reply is then unpacked as in the
            // blocking call.
            object[] results = this.EndInvoke(asyncResult);
            // Projects at index 1 and message at index 2, matching GetProjectsByProjectIDs.
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectsByProjectIDsAsync(System.Guid[] inProjectIDs) {
            // Forwards with null userState.
            this.GetProjectsByProjectIDsAsync(inProjectIDs, null);
        }
        
        /// <remarks/>
        public void GetProjectsByProjectIDsAsync(System.Guid[] inProjectIDs, object userState) {
            // Lazily caches the callback that raises GetProjectsByProjectIDsCompleted.
            if ((this.GetProjectsByProjectIDsOperationCompleted == null)) {
                this.GetProjectsByProjectIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectsByProjectIDsOperationCompleted);
            }
            // The out values are not returned here; subscribers read them from the event args.
            this.InvokeAsync("GetProjectsByProjectIDs", new object[] {
                        inProjectIDs}, this.GetProjectsByProjectIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for GetProjectsByProjectIDsAsync; it passes the three-slot results
        /// into GetProjectsByProjectIDsCompletedEventArgs.
        /// </summary>
        private void OnGetProjectsByProjectIDsOperationCompleted(object arg) {
            // No handler, no notification.
            if ((this.GetProjectsByProjectIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectsByProjectIDsCompleted(this, new GetProjectsByProjectIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectsDataByProjectIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetProjectsDataByProjectIDs(System.Guid[] inProjectIDs, out SOProjectWire[] outProjects, out SOClientWire[] outCleints, out string outErrorMessage) {
            // Same single id-array argument as GetProjectsByProjectIDs, but the reply carries four
            // slots.
            object[] results = this.Invoke("GetProjectsDataByProjectIDs", new object[] {
                        inProjectIDs});
            // Reply layout [flag, projects, clients, message]: projects come from index 1.
            outProjects = ((SOProjectWire[])(results[1]));
            // Clients come from index 2, which is why the message is one slot further along.
            outCleints = ((SOClientWire[])(results[2]));
            // The error message is at index 3, the last slot.
            outErrorMessage = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectsDataByProjectIDs(System.Guid[] inProjectIDs, System.AsyncCallback callback, object asyncState) {
            // Begin form; the reply is collected by EndGetProjectsDataByProjectIDs.
            return this.BeginInvoke("GetProjectsDataByProjectIDs", new object[] {
                        inProjectIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectsDataByProjectIDs(System.IAsyncResult asyncResult, out SOProjectWire[] outProjects, out SOClientWire[] outCleints, out string outErrorMessage) {
            // Rethrows any failure of the started call, then reads slots 1 to 3 into the out
            // parameters and returns the flag from slot 0.
            object[] results = this.EndInvoke(asyncResult);
            outProjects = ((SOProjectWire[])(results[1]));
            outCleints = ((SOClientWire[])(results[2]));
            outErrorMessage = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectsDataByProjectIDsAsync(System.Guid[] inProjectIDs) {
            // Forwards with null userState.
            this.GetProjectsDataByProjectIDsAsync(inProjectIDs, null);
        }
        
        /// <remarks/>
        public void GetProjectsDataByProjectIDsAsync(System.Guid[] inProjectIDs, object userState) {
            // Caches the completion delegate on first use.
            if ((this.GetProjectsDataByProjectIDsOperationCompleted == null)) {
                this.GetProjectsDataByProjectIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectsDataByProjectIDsOperationCompleted);
            }
            // The four-slot outcome is surfaced through GetProjectsDataByProjectIDsCompleted.
            this.InvokeAsync("GetProjectsDataByProjectIDs", new object[] {
                        inProjectIDs}, this.GetProjectsDataByProjectIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for GetProjectsDataByProjectIDsAsync; it wraps the results in the
        /// typed args.
        /// </summary>
        private void OnGetProjectsDataByProjectIDsOperationCompleted(object arg) {
            // Dropped without a subscriber.
            if ((this.GetProjectsDataByProjectIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectsDataByProjectIDsCompleted(this, new GetProjectsDataByProjectIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectsAndClientsData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetProjectsAndClientsData(out SOProjectWire[] outProjects, out SOClientWire[] outCleints, out string outErrorMessage) {
            // An empty argument array sends a request with no parameters, so the scope of the
            // returned projects and clients is decided by the service, for example from the login
            // header.
            object[] results = this.Invoke("GetProjectsAndClientsData", new object[0]);
            // The reply uses the same four-slot layout as GetProjectsDataByProjectIDs, with
            // projects at index 1.
            outProjects = ((SOProjectWire[])(results[1]));
            // Clients at index 2.
            outCleints = ((SOClientWire[])(results[2]));
            // Error message at index 3.
            outErrorMessage = ((string)(results[3]));
            // The flag at index 0 is returned only after all three out parameters are assigned.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectsAndClientsData(System.AsyncCallback callback, object asyncState) {
            // Begin form with no request arguments; once collected with EndInvoke, its reply holds
            // the same four slots as the blocking call.
            return this.BeginInvoke("GetProjectsAndClientsData", new object[0], callback, asyncState);
        }
    }
}

#pragma warning restore 1591
