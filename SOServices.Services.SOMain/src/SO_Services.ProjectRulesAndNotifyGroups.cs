/*
 * Client-side proxy methods that call remote SOAP operations for project custom fields, project
 * rules and notification groups, all through the SoapHttpClientProtocol base class. Each operation
 * comes in three call styles. The first is a blocking method built on Invoke. The second is a
 * Begin/End pair built on BeginInvoke and EndInvoke. The third is a pair of ...Async overloads
 * built on InvokeAsync, whose completion handlers raise matching Completed events. Inputs are
 * packed into an object array in signature order, and replies come back as an object array in
 * which slot 0 is the boolean outcome and later slots hold the out values in declared order. Each
 * request carries the header held in UserLoginInfoHeaderValue, AuthInfoHeaderValue is filled from
 * the response, and each Async operation keeps one lazily created callback delegate in a field.
 */
namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.ComponentModel;


    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetProjectCustomFields", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetProjectCustomFields(System.Guid inProjectID, SOProjectCustomFieldsWire[] inSOProjectCustomFieldsWire, out string outErrorMessage) {
            // Invoke finds the SetProjectCustomFields method by name and serializes these array
            // elements as its two input parameters, matched by position. It then sends the request
            // and blocks until the reply arrives. A SOAP fault or transport error surfaces as an
            // exception here, so on that path neither out value is assigned.
            object[] results = this.Invoke("SetProjectCustomFields", new object[] {
                        inProjectID,
                        inSOProjectCustomFieldsWire});
            // The reply holds the return value first and then each out parameter in declared
            // order, so the error text sits in slot 1. For a reply of {true, null}, this gives a
            // null message and a true result.
            outErrorMessage = ((string)(results[1]));
            // Unboxing slot 0 yields the service's success flag. C# requires outErrorMessage to be
            // set before this normal return, which is why it is assigned above.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetProjectCustomFields(System.Guid inProjectID, SOProjectCustomFieldsWire[] inSOProjectCustomFieldsWire, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that the
            // caller later hands to EndSetProjectCustomFields. callback runs when the reply
            // arrives, and asyncState comes back through IAsyncResult.AsyncState.
            return this.BeginInvoke("SetProjectCustomFields", new object[] {
                        inProjectID,
                        inSOProjectCustomFieldsWire}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetProjectCustomFields(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // EndInvoke waits for the operation started by BeginSetProjectCustomFields if it has
            // not finished, and rethrows any failure from the call. Its array uses the same layout
            // as the blocking form: success flag at 0, error text at 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetProjectCustomFieldsAsync(System.Guid inProjectID, SOProjectCustomFieldsWire[] inSOProjectCustomFieldsWire) {
            // Convenience overload that passes a null userState. With null, the caller cannot
            // single out this call for CancelAsync, and its completion event carries no state to
            // tell it apart from other calls.
            this.SetProjectCustomFieldsAsync(inProjectID, inSOProjectCustomFieldsWire, null);
        }
        
        /// <remarks/>
        public void SetProjectCustomFieldsAsync(System.Guid inProjectID, SOProjectCustomFieldsWire[] inSOProjectCustomFieldsWire, object userState) {
            // The SendOrPostCallback delegate is built on the first event-based call and kept in
            // this field. Later calls reuse that one instance instead of allocating a new delegate
            // each time.
            if ((this.SetProjectCustomFieldsOperationCompleted == null)) {
                this.SetProjectCustomFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProjectCustomFieldsOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply arrives, it calls the stored callback
            // through the synchronization context captured at this call, passing an
            // InvokeCompletedEventArgs with results, error, cancellation flag and userState.
            this.InvokeAsync("SetProjectCustomFields", new object[] {
                        inProjectID,
                        inSOProjectCustomFieldsWire}, this.SetProjectCustomFieldsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion bridge for SetProjectCustomFieldsAsync: it turns the generic completion
        /// arguments into operation-specific event arguments and raises
        /// SetProjectCustomFieldsCompleted.
        /// </summary>
        private void OnSetProjectCustomFieldsOperationCompleted(object arg) {
            // With no subscriber, the reply, including any error, is dropped without a trace. A
            // handler must therefore be attached before starting the call for the outcome to be
            // seen.
            if ((this.SetProjectCustomFieldsCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, which is why this
                // cast from object holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results stays in the raw slot layout (flag at 0, message at 1). Error is set
                // when the call failed, and Cancelled is set when CancelAsync stopped it.
                this.SetProjectCustomFieldsCompleted(this, new SetProjectCustomFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertProjectRule", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertProjectRule(System.Guid inProjectID, System.Guid inRuleID, bool inIsActive, bool inDeleted, string inRuleName, string inRuleDescription, System.DateTime inDatecreated, int inFlags, string inFieldID, string inFieldOperator, string inFieldValue, string inCreator, string inRuleData, string inMessageData, string inCompiledRule, int inOrder, int inDefaultSeverity, int inDefaction, out ProjectRulesWire outProjectRule, out string outErrorMessage) {
            // The 18 inputs go out in exactly this order, matched to the method's parameter list
            // position by position. The Begin and Async forms build their own copies of this list,
            // so reordering or adding a parameter means the same change in all three arrays.
            object[] results = this.Invoke("InsertProjectRule", new object[] {
                        inProjectID,
                        inRuleID,
                        inIsActive,
                        inDeleted,
                        inRuleName,
                        inRuleDescription,
                        inDatecreated,
                        inFlags,
                        inFieldID,
                        inFieldOperator,
                        inFieldValue,
                        inCreator,
                        inRuleData,
                        inMessageData,
                        inCompiledRule,
                        inOrder,
                        inDefaultSeverity,
                        inDefaction});
            // With two out parameters the reply has three slots: {success, rule, message}. Slot 1
            // is the rule record returned by the service and slot 2 the error text. Both casts
            // also succeed on a null slot, leaving the out value null.
            outProjectRule = ((ProjectRulesWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            // The flag is unboxed last, after both out values are assigned as C# requires for a
            // normal return.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertProjectRule(System.Guid inProjectID, System.Guid inRuleID, bool inIsActive, bool inDeleted, string inRuleName, string inRuleDescription, System.DateTime inDatecreated, int inFlags, string inFieldID, string inFieldOperator, string inFieldValue, string inCreator, string inRuleData, string inMessageData, string inCompiledRule, int inOrder, int inDefaultSeverity, int inDefaction, System.AsyncCallback callback, object asyncState) {
            // Sends the same 18-element payload as InsertProjectRule, followed by callback and
            // asyncState. The returned IAsyncResult goes to EndInsertProjectRule to collect the
            // rule and message.
            return this.BeginInvoke("InsertProjectRule", new object[] {
                        inProjectID,
                        inRuleID,
                        inIsActive,
                        inDeleted,
                        inRuleName,
                        inRuleDescription,
                        inDatecreated,
                        inFlags,
                        inFieldID,
                        inFieldOperator,
                        inFieldValue,
                        inCreator,
                        inRuleData,
                        inMessageData,
                        inCompiledRule,
                        inOrder,
                        inDefaultSeverity,
                        inDefaction}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsertProjectRule(System.IAsyncResult asyncResult, out ProjectRulesWire outProjectRule, out string outErrorMessage) {
            // Blocks if the insert is still running and rethrows a failed call's exception. It
            // then reads the three-slot reply exactly as the blocking InsertProjectRule does.
            object[] results = this.EndInvoke(asyncResult);
            outProjectRule = ((ProjectRulesWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertProjectRuleAsync(System.Guid inProjectID, System.Guid inRuleID, bool inIsActive, bool inDeleted, string inRuleName, string inRuleDescription, System.DateTime inDatecreated, int inFlags, string inFieldID, string inFieldOperator, string inFieldValue, string inCreator, string inRuleData, string inMessageData, string inCompiledRule, int inOrder, int inDefaultSeverity, int inDefaction) {
            // Forwards every argument plus a null userState, so the completion event's UserState
            // will be null.
            this.InsertProjectRuleAsync(inProjectID, inRuleID, inIsActive, inDeleted, inRuleName, inRuleDescription, inDatecreated, inFlags, inFieldID, inFieldOperator, inFieldValue, inCreator, inRuleData, inMessageData, inCompiledRule, inOrder, inDefaultSeverity, inDefaction, null);
        }
        
        /// <remarks/>
        public void InsertProjectRuleAsync(System.Guid inProjectID, System.Guid inRuleID, bool inIsActive, bool inDeleted, string inRuleName, string inRuleDescription, System.DateTime inDatecreated, int inFlags, string inFieldID, string inFieldOperator, string inFieldValue, string inCreator, string inRuleData, string inMessageData, string inCompiledRule, int inOrder, int inDefaultSeverity, int inDefaction, object userState) {
            // Creates the insert's completion delegate only once per proxy instance and reuses it
            // for every later InsertProjectRuleAsync call.
            if ((this.InsertProjectRuleOperationCompleted == null)) {
                this.InsertProjectRuleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertProjectRuleOperationCompleted);
            }
            // Queues the insert and returns before the service replies. The outcome reaches the
            // caller only through the InsertProjectRuleCompleted event.
            this.InvokeAsync("InsertProjectRule", new object[] {
                        inProjectID,
                        inRuleID,
                        inIsActive,
                        inDeleted,
                        inRuleName,
                        inRuleDescription,
                        inDatecreated,
                        inFlags,
                        inFieldID,
                        inFieldOperator,
                        inFieldValue,
                        inCreator,
                        inRuleData,
                        inMessageData,
                        inCompiledRule,
                        inOrder,
                        inDefaultSeverity,
                        inDefaction}, this.InsertProjectRuleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context. It forwards Results unchanged, still in
        /// the {success, rule, message} layout, together with error, cancellation and state.
        /// </summary>
        private void OnInsertProjectRuleOperationCompleted(object arg) {
            if ((this.InsertProjectRuleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertProjectRuleCompleted(this, new InsertProjectRuleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateProjectRule", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateProjectRule(System.Guid inProjectID, System.Guid inRuleID, bool inIsActive, bool inDeleted, string inRuleName, string inRuleDescription, System.DateTime inDatecreated, int inFlags, string inFieldID, string inFieldOperator, string inFieldValue, string inCreator, string inRuleData, string inMessageData, string inCompiledRule, int inOrder, int inDefaultSeverity, int inDefaction, out ProjectRulesWire outProjectRule, out string outErrorMessage) {
            // Sends the same 18 parameters, in the same order as InsertProjectRule, to the
            // UpdateProjectRule operation. Only the operation name and SOAP action differ between
            // the two payloads.
            object[] results = this.Invoke("UpdateProjectRule", new object[] {
                        inProjectID,
                        inRuleID,
                        inIsActive,
                        inDeleted,
                        inRuleName,
                        inRuleDescription,
                        inDatecreated,
                        inFlags,
                        inFieldID,
                        inFieldOperator,
                        inFieldValue,
                        inCreator,
                        inRuleData,
                        inMessageData,
                        inCompiledRule,
                        inOrder,
                        inDefaultSeverity,
                        inDefaction});
            // The updated rule comes back in slot 1 and the error text in slot 2, the same layout
            // as the insert reply.
            outProjectRule = ((ProjectRulesWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateProjectRule(System.Guid inProjectID, System.Guid inRuleID, bool inIsActive, bool inDeleted, string inRuleName, string inRuleDescription, System.DateTime inDatecreated, int inFlags, string inFieldID, string inFieldOperator, string inFieldValue, string inCreator, string inRuleData, string inMessageData, string inCompiledRule, int inOrder, int inDefaultSeverity, int inDefaction, System.AsyncCallback callback, object asyncState) {
            // Starts the update without waiting. The returned IAsyncResult must be passed to
            // EndUpdateProjectRule to read the outcome.
            return this.BeginInvoke("UpdateProjectRule", new object[] {
                        inProjectID,
                        inRuleID,
                        inIsActive,
                        inDeleted,
                        inRuleName,
                        inRuleDescription,
                        inDatecreated,
                        inFlags,
                        inFieldID,
                        inFieldOperator,
                        inFieldValue,
                        inCreator,
                        inRuleData,
                        inMessageData,
                        inCompiledRule,
                        inOrder,
                        inDefaultSeverity,
                        inDefaction}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateProjectRule(System.IAsyncResult asyncResult, out ProjectRulesWire outProjectRule, out string outErrorMessage) {
            // EndInvoke returns the raw reply array, or throws the error raised during the call.
            // The success flag, rule and message are then read from slots 0 to 2.
            object[] results = this.EndInvoke(asyncResult);
            outProjectRule = ((ProjectRulesWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateProjectRuleAsync(System.Guid inProjectID, System.Guid inRuleID, bool inIsActive, bool inDeleted, string inRuleName, string inRuleDescription, System.DateTime inDatecreated, int inFlags, string inFieldID, string inFieldOperator, string inFieldValue, string inCreator, string inRuleData, string inMessageData, string inCompiledRule, int inOrder, int inDefaultSeverity, int inDefaction) {
            // Overload without userState; it forwards every argument plus null.
            this.UpdateProjectRuleAsync(inProjectID, inRuleID, inIsActive, inDeleted, inRuleName, inRuleDescription, inDatecreated, inFlags, inFieldID, inFieldOperator, inFieldValue, inCreator, inRuleData, inMessageData, inCompiledRule, inOrder, inDefaultSeverity, inDefaction, null);
        }
        
        /// <remarks/>
        public void UpdateProjectRuleAsync(System.Guid inProjectID, System.Guid inRuleID, bool inIsActive, bool inDeleted, string inRuleName, string inRuleDescription, System.DateTime inDatecreated, int inFlags, string inFieldID, string inFieldOperator, string inFieldValue, string inCreator, string inRuleData, string inMessageData, string inCompiledRule, int inOrder, int inDefaultSeverity, int inDefaction, object userState) {
            // One completion delegate serves this operation, created the first time an Async
            // update is started.
            if ((this.UpdateProjectRuleOperationCompleted == null)) {
                this.UpdateProjectRuleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProjectRuleOperationCompleted);
            }
            // Returns immediately; the reply is delivered later through
            // OnUpdateProjectRuleOperationCompleted.
            this.InvokeAsync("UpdateProjectRule", new object[] {
                        inProjectID,
                        inRuleID,
                        inIsActive,
                        inDeleted,
                        inRuleName,
                        inRuleDescription,
                        inDatecreated,
                        inFlags,
                        inFieldID,
                        inFieldOperator,
                        inFieldValue,
                        inCreator,
                        inRuleData,
                        inMessageData,
                        inCompiledRule,
                        inOrder,
                        inDefaultSeverity,
                        inDefaction}, this.UpdateProjectRuleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the update's completion data into UpdateProjectRuleCompletedEventArgs. Nothing is
        /// raised when no handler is attached, so a failed update then passes unseen.
        /// </summary>
        private void OnUpdateProjectRuleOperationCompleted(object arg) {
            if ((this.UpdateProjectRuleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateProjectRuleCompleted(this, new UpdateProjectRuleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetProjectRules", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetProjectRules(System.Guid inProjectID, ProjectRulesWire[] inRules, out string outErrors) {
            // Sends the project id and the whole rule array as two parameters, with the array
            // serialized as one list. Any meaning given to an empty array is left to the service.
            object[] results = this.Invoke("SetProjectRules", new object[] {
                        inProjectID,
                        inRules});
            // The out value is named outErrors here, but it still sits in slot 1, like the other
            // methods' error text.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetProjectRules(System.Guid inProjectID, ProjectRulesWire[] inRules, System.AsyncCallback callback, object asyncState) {
            // Begin half of SetProjectRules: the same two-element payload plus callback and state.
            return this.BeginInvoke("SetProjectRules", new object[] {
                        inProjectID,
                        inRules}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetProjectRules(System.IAsyncResult asyncResult, out string outErrors) {
            // Reads the batch result: success flag in slot 0, error text in slot 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetProjectRulesAsync(System.Guid inProjectID, ProjectRulesWire[] inRules) {
            // Null userState overload of SetProjectRulesAsync.
            this.SetProjectRulesAsync(inProjectID, inRules, null);
        }
        
        /// <remarks/>
        public void SetProjectRulesAsync(System.Guid inProjectID, ProjectRulesWire[] inRules, object userState) {
            // Builds the batch completion delegate on first use and keeps it for reuse.
            if ((this.SetProjectRulesOperationCompleted == null)) {
                this.SetProjectRulesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProjectRulesOperationCompleted);
            }
            // Queues the batch call; the result arrives through SetProjectRulesCompleted.
            this.InvokeAsync("SetProjectRules", new object[] {
                        inProjectID,
                        inRules}, this.SetProjectRulesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetProjectRulesCompleted with the raw two-slot results, but only when a handler
        /// is attached.
        /// </summary>
        private void OnSetProjectRulesOperationCompleted(object arg) {
            if ((this.SetProjectRulesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProjectRulesCompleted(this, new SetProjectRulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteProjectRule", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteProjectRule(System.Guid inProjectID, System.Guid inRuleID, out string outErrorMessage) {
            // Deleting needs only the project id and rule id. The reply carries no record, just
            // the flag and the error text.
            object[] results = this.Invoke("DeleteProjectRule", new object[] {
                        inProjectID,
                        inRuleID});
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteProjectRule(System.Guid inProjectID, System.Guid inRuleID, System.AsyncCallback callback, object asyncState) {
            // Begin half of DeleteProjectRule; pair the returned IAsyncResult with
            // EndDeleteProjectRule.
            return this.BeginInvoke("DeleteProjectRule", new object[] {
                        inProjectID,
                        inRuleID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteProjectRule(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Waits for or rethrows from the delete, then reads flag at 0 and message at 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteProjectRuleAsync(System.Guid inProjectID, System.Guid inRuleID) {
            // Passes null as userState for the delete.
            this.DeleteProjectRuleAsync(inProjectID, inRuleID, null);
        }
        
        /// <remarks/>
        public void DeleteProjectRuleAsync(System.Guid inProjectID, System.Guid inRuleID, object userState) {
            // Lazily creates the delete's completion delegate.
            if ((this.DeleteProjectRuleOperationCompleted == null)) {
                this.DeleteProjectRuleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteProjectRuleOperationCompleted);
            }
            // Returns at once; the outcome is raised through DeleteProjectRuleCompleted.
            this.InvokeAsync("DeleteProjectRule", new object[] {
                        inProjectID,
                        inRuleID}, this.DeleteProjectRuleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the delete's completion data into DeleteProjectRuleCompletedEventArgs when
        /// someone listens.
        /// </summary>
        private void OnDeleteProjectRuleOperationCompleted(object arg) {
            if ((this.DeleteProjectRuleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteProjectRuleCompleted(this, new DeleteProjectRuleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectRules", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectRules(System.Guid inProjectID, out ProjectRulesWire[] outProjectRulesWire, out string outErrorMessage) {
            // Only the project id goes out. The reply has three slots: flag, rules array and
            // message.
            object[] results = this.Invoke("GetProjectRules", new object[] {
                        inProjectID});
            // If slot 1 is null, outProjectRulesWire becomes null rather than an empty array, so
            // callers that loop over it must check first.
            outProjectRulesWire = ((ProjectRulesWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectRules(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            // Starts the rules fetch without blocking; finish it with EndGetProjectRules.
            return this.BeginInvoke("GetProjectRules", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectRules(System.IAsyncResult asyncResult, out ProjectRulesWire[] outProjectRulesWire, out string outErrorMessage) {
            // Returns the fetched rules from slot 1 and the message from slot 2, after waiting for
            // or rethrowing from the call.
            object[] results = this.EndInvoke(asyncResult);
            outProjectRulesWire = ((ProjectRulesWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectRulesAsync(System.Guid inProjectID) {
            // Null userState overload of GetProjectRulesAsync.
            this.GetProjectRulesAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void GetProjectRulesAsync(System.Guid inProjectID, object userState) {
            // Creates the fetch's completion delegate once and keeps it in its field.
            if ((this.GetProjectRulesOperationCompleted == null)) {
                this.GetProjectRulesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectRulesOperationCompleted);
            }
            // Queues the fetch; the rules arrive through GetProjectRulesCompleted.
            this.InvokeAsync("GetProjectRules", new object[] {
                        inProjectID}, this.GetProjectRulesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetProjectRulesCompleted with the raw three-slot results when a handler is
        /// attached.
        /// </summary>
        private void OnGetProjectRulesOperationCompleted(object arg) {
            if ((this.GetProjectRulesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectRulesCompleted(this, new GetProjectRulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClientNotifyGroups", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetClientNotifyGroups(System.Guid inClientID, int inNotFlagMask, out NotifyGroupWire[] outSONotifyGroups, out string outErrorMessage) {
            // The client id and inNotFlagMask go out as two parameters. The mask is passed through
            // unchanged, and no bits are tested before sending.
            object[] results = this.Invoke("GetClientNotifyGroups", new object[] {
                        inClientID,
                        inNotFlagMask});
            // Slot 1 holds the notification groups and slot 2 the error message. A null slot 1
            // leaves outSONotifyGroups null.
            outSONotifyGroups = ((NotifyGroupWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetClientNotifyGroups(System.Guid inClientID, int inNotFlagMask, System.AsyncCallback callback, object asyncState) {
            // Begin half of GetClientNotifyGroups with the same two inputs.
            return this.BeginInvoke("GetClientNotifyGroups", new object[] {
                        inClientID,
                        inNotFlagMask}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetClientNotifyGroups(System.IAsyncResult asyncResult, out NotifyGroupWire[] outSONotifyGroups, out string outErrorMessage) {
            // Waits for or rethrows from the call, then unpacks groups and message from slots 1
            // and 2.
            object[] results = this.EndInvoke(asyncResult);
            outSONotifyGroups = ((NotifyGroupWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetClientNotifyGroupsAsync(System.Guid inClientID, int inNotFlagMask) {
            // Forwards both inputs with a null userState.
            this.GetClientNotifyGroupsAsync(inClientID, inNotFlagMask, null);
        }
        
        /// <remarks/>
        public void GetClientNotifyGroupsAsync(System.Guid inClientID, int inNotFlagMask, object userState) {
            // First Async call builds the delegate; later calls reuse it.
            if ((this.GetClientNotifyGroupsOperationCompleted == null)) {
                this.GetClientNotifyGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientNotifyGroupsOperationCompleted);
            }
            // Sends id and mask in signature order and returns before the reply.
            this.InvokeAsync("GetClientNotifyGroups", new object[] {
                        inClientID, inNotFlagMask}, this.GetClientNotifyGroupsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetClientNotifyGroupsCompleted with the raw results only if a handler is
        /// attached.
        /// </summary>
        private void OnGetClientNotifyGroupsOperationCompleted(object arg) {
            if ((this.GetClientNotifyGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientNotifyGroupsCompleted(this, new GetClientNotifyGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RemoveNotifyGroupByIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RemoveNotifyGroupByIDs(int[] ids, out string outErrorMessage) {
            // The whole id array becomes one element of the argument array and is sent as a single
            // list parameter. An empty array still produces a request.
            object[] results = this.Invoke("RemoveNotifyGroupByIDs", new object[] {
                        ids});
            // Error text from slot 1; the service sends back no record for a removal.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveNotifyGroupByIDs(int[] ids, System.AsyncCallback callback, object asyncState) {
            // Begin half of RemoveNotifyGroupByIDs; the id array is still passed as one argument.
            return this.BeginInvoke("RemoveNotifyGroupByIDs", new object[] {
                        ids}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRemoveNotifyGroupByIDs(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Flag at 0 and message at 1, read after EndInvoke waits for or rethrows from the
            // call.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveNotifyGroupByIDsAsync(int[] ids) {
            // Null userState overload for the removal.
            this.RemoveNotifyGroupByIDsAsync(ids, null);
        }
        
        /// <remarks/>
        public void RemoveNotifyGroupByIDsAsync(int[] ids, object userState) {
            // Creates the removal's completion delegate on first use.
            if ((this.RemoveNotifyGroupByIDsOperationCompleted == null)) {
                this.RemoveNotifyGroupByIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveNotifyGroupByIDsOperationCompleted);
            }
            // Queues the removal; the result surfaces through RemoveNotifyGroupByIDsCompleted.
            this.InvokeAsync("RemoveNotifyGroupByIDs", new object[] {
                        ids}, this.RemoveNotifyGroupByIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the removal's completion data into RemoveNotifyGroupByIDsCompletedEventArgs when a
        /// handler is attached.
        /// </summary>
        private void OnRemoveNotifyGroupByIDsOperationCompleted(object arg) {
            if ((this.RemoveNotifyGroupByIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveNotifyGroupByIDsCompleted(this, new RemoveNotifyGroupByIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateNotifyGroups", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateNotifyGroups(NotifyGroupWire[] inNotifyGroups, out string outErrorMessage) {
            // Sends all groups as one array parameter in a single request. The reply carries only
            // the flag and message, not the stored groups.
            object[] results = this.Invoke("UpdateNotifyGroups", new object[] {
                        inNotifyGroups});
            // Error text from slot 1, set before the flag is returned.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateNotifyGroups(NotifyGroupWire[] inNotifyGroups, System.AsyncCallback callback, object asyncState) {
            // Begin half of UpdateNotifyGroups; finish with EndUpdateNotifyGroups.
            return this.BeginInvoke("UpdateNotifyGroups", new object[] {
                        inNotifyGroups}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateNotifyGroups(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Waits for or rethrows from the update, then reads flag at 0 and message at 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateNotifyGroupsAsync(NotifyGroupWire[] inNotifyGroups) {
            // Forwards the groups with a null userState.
            this.UpdateNotifyGroupsAsync(inNotifyGroups, null);
        }
        
        /// <remarks/>
        public void UpdateNotifyGroupsAsync(NotifyGroupWire[] inNotifyGroups, object userState) {
            // Builds the update's completion delegate once and reuses it.
            if ((this.UpdateNotifyGroupsOperationCompleted == null)) {
                this.UpdateNotifyGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateNotifyGroupsOperationCompleted);
            }
            // Queues the group update and returns immediately. Completion is routed through the
            // callback stored in UpdateNotifyGroupsOperationCompleted.
            this.InvokeAsync("UpdateNotifyGroups", new object[] {
                        inNotifyGroups}, this.UpdateNotifyGroupsOperationCompleted, userState);
        }
    }
}
