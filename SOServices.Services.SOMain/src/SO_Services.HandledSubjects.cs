/*
 * Client-side SOAP proxy calls for a project service, covering notify groups on a hierarchy,
 * handled subjects and report lookup. Each operation with a blocking method here comes in three
 * forms, and all three build the same positional argument array. The blocking form goes through
 * Invoke. The Begin/End pair follows the IAsyncResult pattern. The event-based Async form routes
 * completion through a lazily created SendOrPostCallback into a private On...Completed method,
 * which raises the public Completed event. Every reply is an object array with the bool result in
 * slot 0 and the out values after it, in declared order. Warning 1591 for missing XML comments
 * stays off until the restore at the end.
 */
#pragma warning disable 1591

namespace SOServices.Services.SOMain {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs as the completion callback given to InvokeAsync, so it executes in the
        /// synchronization context that was current when the Async call began. If nothing is
        /// subscribed to UpdateNotifyGroupsCompleted, the reply is dropped without notice, and so
        /// is any error it carries.
        /// </summary>
        private void OnUpdateNotifyGroupsOperationCompleted(object arg) {
            if ((this.UpdateNotifyGroupsCompleted != null)) {
                // The boxed argument is the InvokeCompletedEventArgs built by the base class. Its
                // Results array keeps the same slot layout that the blocking call reads.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results, error, cancel flag and caller's user state in the
                // operation-specific args type, which is where handlers read typed values.
                this.UpdateNotifyGroupsCompleted(this, new UpdateNotifyGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RemoveProjectHierarchyGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RemoveProjectHierarchyGroup(System.Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup, out string outErrorMessage) {
            // Invoke finds this method by the name string to read its SOAP attributes, so the
            // string must stay equal to the method name. The array must also follow the parameter
            // order. A SOAP fault from the server is thrown from here, so the out value below is
            // never assigned in that case.
            object[] results = this.Invoke("RemoveProjectHierarchyGroup", new object[] {
                        inProjectID,
                        hierarchyId,
                        inHierarchyKey2NotifyGroup});
            // Slot 0 is the return value and slot 1 the only out parameter. For example, a reply
            // of {false, "text"} returns false and sets outErrorMessage to "text".
            outErrorMessage = ((string)(results[1]));
            // The service's bool is returned unchanged. Callers read it together with
            // outErrorMessage, since this method adds no interpretation of its own.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveProjectHierarchyGroup(System.Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup, System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking and returns the IAsyncResult that
            // EndRemoveProjectHierarchyGroup needs. The callback and asyncState go straight to the
            // base class, and no Completed event is raised on this path.
            return this.BeginInvoke("RemoveProjectHierarchyGroup", new object[] {
                        inProjectID,
                        hierarchyId,
                        inHierarchyKey2NotifyGroup}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRemoveProjectHierarchyGroup(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Must get the IAsyncResult from the matching Begin call. It waits for the reply if
            // the reply has not arrived yet, and a failed request is thrown here rather than from
            // Begin.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the same layout as the blocking call: slot 0 is the result and slot 1 the
            // error message, so the two methods must change together.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveProjectHierarchyGroupAsync(System.Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup) {
            // Passes null as the user state, so the Completed event's UserState is null. Handlers
            // then cannot tell overlapping calls of this operation apart by it.
            this.RemoveProjectHierarchyGroupAsync(inProjectID, hierarchyId, inHierarchyKey2NotifyGroup, null);
        }
        
        /// <remarks/>
        public void RemoveProjectHierarchyGroupAsync(System.Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup, object userState) {
            // The completion delegate is created on first use and stored. Later calls of this
            // operation reuse it instead of building a new one.
            if ((this.RemoveProjectHierarchyGroupOperationCompleted == null)) {
                this.RemoveProjectHierarchyGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveProjectHierarchyGroupOperationCompleted);
            }
            // Returns at once. When the reply arrives, the base class posts the stored delegate
            // with args carrying userState, which reaches
            // OnRemoveProjectHierarchyGroupOperationCompleted.
            this.InvokeAsync("RemoveProjectHierarchyGroup", new object[] {
                        inProjectID,
                        hierarchyId,
                        inHierarchyKey2NotifyGroup}, this.RemoveProjectHierarchyGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveProjectHierarchyGroupCompleted only when a handler is attached. Otherwise
        /// the outcome, success or error, is discarded.
        /// </summary>
        private void OnRemoveProjectHierarchyGroupOperationCompleted(object arg) {
            if ((this.RemoveProjectHierarchyGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers get the typed args object, and its UserState is whatever the caller
                // passed to the Async overload, null for the short overload.
                this.RemoveProjectHierarchyGroupCompleted(this, new RemoveProjectHierarchyGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectHierarchyNotifyGroups", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectHierarchyNotifyGroups(System.Guid inProjectID, int hierarchyId, out StringIntPair[] outHierarchyKey2NotifyGroup, out string outErrorMessage) {
            // Only the two in values go into the request. The pair array and the message are not
            // sent; they come back in the reply.
            object[] results = this.Invoke("GetProjectHierarchyNotifyGroups", new object[] {
                        inProjectID,
                        hierarchyId});
            // Slot 1 is the key-to-group pairs and slot 2 the message, following the order of the
            // out parameters. Reordering those parameters in the signature would reorder these
            // slots as well.
            outHierarchyKey2NotifyGroup = ((StringIntPair[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectHierarchyNotifyGroups(System.Guid inProjectID, int hierarchyId, System.AsyncCallback callback, object asyncState) {
            // The argument array has two elements here, the same two the blocking call sends. The
            // out values only appear when EndGetProjectHierarchyNotifyGroups is called.
            return this.BeginInvoke("GetProjectHierarchyNotifyGroups", new object[] {
                        inProjectID,
                        hierarchyId}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectHierarchyNotifyGroups(System.IAsyncResult asyncResult, out StringIntPair[] outHierarchyKey2NotifyGroup, out string outErrorMessage) {
            // Blocks until the reply is available if it has not yet arrived, and throws any
            // request failure here.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the same three slots as GetProjectHierarchyNotifyGroups, so these indices must
            // stay in step with the blocking method.
            outHierarchyKey2NotifyGroup = ((StringIntPair[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectHierarchyNotifyGroupsAsync(System.Guid inProjectID, int hierarchyId) {
            // Short overload with a null user state. It forwards to the three-argument form, which
            // does the work.
            this.GetProjectHierarchyNotifyGroupsAsync(inProjectID, hierarchyId, null);
        }
        
        /// <remarks/>
        public void GetProjectHierarchyNotifyGroupsAsync(System.Guid inProjectID, int hierarchyId, object userState) {
            // The stored delegate is shared by every later Async call of this operation on this
            // proxy instance.
            if ((this.GetProjectHierarchyNotifyGroupsOperationCompleted == null)) {
                this.GetProjectHierarchyNotifyGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectHierarchyNotifyGroupsOperationCompleted);
            }
            // Two arguments go out, and the reply later flows through
            // OnGetProjectHierarchyNotifyGroupsOperationCompleted with the same three-slot layout.
            this.InvokeAsync("GetProjectHierarchyNotifyGroups", new object[] {
                        inProjectID,
                        hierarchyId}, this.GetProjectHierarchyNotifyGroupsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Dispatches to GetProjectHierarchyNotifyGroupsCompleted only when a handler is attached.
        /// </summary>
        private void OnGetProjectHierarchyNotifyGroupsOperationCompleted(object arg) {
            if ((this.GetProjectHierarchyNotifyGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args type receives the whole Results array, so a handler can get the pairs
                // and message from slots 1 and 2.
                this.GetProjectHierarchyNotifyGroupsCompleted(this, new GetProjectHierarchyNotifyGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction = System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateHierarchyNotifyGroup", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateHierarchyNotifyGroup(System.Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup, out string outErrorMessage) {
            // Sends the project id, hierarchy id and pair array in that order. With the wrapped
            // literal style, each parameter name becomes an XML element name, so renaming a
            // parameter changes what the service receives.
            object[] results = this.Invoke("UpdateHierarchyNotifyGroup", new object[] {
                        inProjectID,
                        hierarchyId,
                        inHierarchyKey2NotifyGroup});
            // Only the message comes back as an out value, in slot 1 after the bool result.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateHierarchyNotifyGroup(System.Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup, System.AsyncCallback callback, object asyncState) {
            // Same three arguments as the blocking call. The callback, if not null, runs when the
            // reply is ready.
            return this.BeginInvoke("UpdateHierarchyNotifyGroup", new object[] {
                        inProjectID,
                        hierarchyId,
                        inHierarchyKey2NotifyGroup}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateHierarchyNotifyGroup(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Use only with the IAsyncResult from BeginUpdateHierarchyNotifyGroup, since the base
            // class ties the reply to that call.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateHierarchyNotifyGroupAsync(System.Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup) {
            // Forwards with a null user state to the four-argument overload.
            this.UpdateHierarchyNotifyGroupAsync(inProjectID, hierarchyId, inHierarchyKey2NotifyGroup, null);
        }
        
        /// <remarks/>
        public void UpdateHierarchyNotifyGroupAsync(System.Guid inProjectID, int hierarchyId, StringIntPair[] inHierarchyKey2NotifyGroup, object userState) {
            // The delegate is built once, on the first Async call of this operation, and then
            // reused.
            if ((this.UpdateHierarchyNotifyGroupOperationCompleted == null)) {
                this.UpdateHierarchyNotifyGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHierarchyNotifyGroupOperationCompleted);
            }
            // Starts the call without waiting. Completion is posted back through
            // OnUpdateHierarchyNotifyGroupOperationCompleted.
            this.InvokeAsync("UpdateHierarchyNotifyGroup", new object[] {
                        inProjectID,
                        hierarchyId,
                        inHierarchyKey2NotifyGroup}, this.UpdateHierarchyNotifyGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base-class args into UpdateHierarchyNotifyGroupCompletedEventArgs, but only
        /// when UpdateHierarchyNotifyGroupCompleted has a subscriber.
        /// </summary>
        private void OnUpdateHierarchyNotifyGroupOperationCompleted(object arg) {
            if ((this.UpdateHierarchyNotifyGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHierarchyNotifyGroupCompleted(this, new UpdateHierarchyNotifyGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateHierarchyNotifyDefaultGroup", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateHierarchyNotifyDefaultGroup(System.Guid inProjectID, int inHierarchyId, StringNotifyGroupPair[] inHierarchyKey2NotifyGroup, out string outErrorMessage) {
            // Unlike UpdateHierarchyNotifyGroup, this call takes StringNotifyGroupPair elements
            // and names its id parameter inHierarchyId. Under the wrapped literal style, that name
            // becomes the element name on the wire.
            object[] results = this.Invoke("UpdateHierarchyNotifyDefaultGroup", new object[] {
                        inProjectID,
                        inHierarchyId,
                        inHierarchyKey2NotifyGroup});
            // Two-slot reply: the bool in slot 0 and the message in slot 1.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateHierarchyNotifyDefaultGroup(System.Guid inProjectID, int inHierarchyId, StringNotifyGroupPair[] inHierarchyKey2NotifyGroup, System.AsyncCallback callback, object asyncState) {
            // The argument order must match the blocking method's parameters, because the base
            // class maps them by position.
            return this.BeginInvoke("UpdateHierarchyNotifyDefaultGroup", new object[] {
                        inProjectID,
                        inHierarchyId,
                        inHierarchyKey2NotifyGroup}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateHierarchyNotifyDefaultGroup(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Waits for the reply if needed and rethrows any request failure before reading the
            // slots.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateHierarchyNotifyDefaultGroupAsync(System.Guid inProjectID, int inHierarchyId, StringNotifyGroupPair[] inHierarchyKey2NotifyGroup) {
            // Null user state, so handlers cannot correlate overlapping calls by UserState.
            this.UpdateHierarchyNotifyDefaultGroupAsync(inProjectID, inHierarchyId, inHierarchyKey2NotifyGroup, null);
        }
        
        /// <remarks/>
        public void UpdateHierarchyNotifyDefaultGroupAsync(System.Guid inProjectID, int inHierarchyId, StringNotifyGroupPair[] inHierarchyKey2NotifyGroup, object userState) {
            // The completion delegate is created lazily and then kept for later calls of this
            // operation.
            if ((this.UpdateHierarchyNotifyDefaultGroupOperationCompleted == null)) {
                this.UpdateHierarchyNotifyDefaultGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHierarchyNotifyDefaultGroupOperationCompleted);
            }
            // Returns at once. The reply reaches
            // OnUpdateHierarchyNotifyDefaultGroupOperationCompleted through the stored delegate.
            this.InvokeAsync("UpdateHierarchyNotifyDefaultGroup", new object[] {
                        inProjectID,
                        inHierarchyId,
                        inHierarchyKey2NotifyGroup}, this.UpdateHierarchyNotifyDefaultGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateHierarchyNotifyDefaultGroupCompleted if a handler is attached and otherwise
        /// drops the result.
        /// </summary>
        private void OnUpdateHierarchyNotifyDefaultGroupOperationCompleted(object arg) {
            if ((this.UpdateHierarchyNotifyDefaultGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHierarchyNotifyDefaultGroupCompleted(this, new UpdateHierarchyNotifyDefaultGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetHandledSubjects", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetHandledSubjects(System.Guid inProjectID, int[] inSubjectIDs, out string outErrorMessage) {
            // The int array is serialized as given, with no null or length check here, so the
            // service decides what an empty or null array means.
            object[] results = this.Invoke("SetHandledSubjects", new object[] {
                        inProjectID,
                        inSubjectIDs});
            // The message is in slot 1 and the bool result in slot 0.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetHandledSubjects(System.Guid inProjectID, int[] inSubjectIDs, System.AsyncCallback callback, object asyncState) {
            // Two arguments, in the same order as the blocking call. asyncState comes back on the
            // IAsyncResult.
            return this.BeginInvoke("SetHandledSubjects", new object[] {
                        inProjectID,
                        inSubjectIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetHandledSubjects(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Takes the IAsyncResult from BeginSetHandledSubjects and throws any failure of that
            // request.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetHandledSubjectsAsync(System.Guid inProjectID, int[] inSubjectIDs) {
            // Delegates with a null user state to the three-argument overload.
            this.SetHandledSubjectsAsync(inProjectID, inSubjectIDs, null);
        }
        
        /// <remarks/>
        public void SetHandledSubjectsAsync(System.Guid inProjectID, int[] inSubjectIDs, object userState) {
            // The delegate is created on first use and reused by later SetHandledSubjectsAsync
            // calls.
            if ((this.SetHandledSubjectsOperationCompleted == null)) {
                this.SetHandledSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetHandledSubjectsOperationCompleted);
            }
            // Sends the project id and subject ids. Completion goes to
            // OnSetHandledSubjectsOperationCompleted in the captured context.
            this.InvokeAsync("SetHandledSubjects", new object[] {
                        inProjectID,
                        inSubjectIDs}, this.SetHandledSubjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetHandledSubjectsCompleted only when subscribed, so unobserved errors from this
        /// call are silent.
        /// </summary>
        private void OnSetHandledSubjectsOperationCompleted(object arg) {
            if ((this.SetHandledSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetHandledSubjectsCompleted(this, new SetHandledSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIsHandledSubject", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetIsHandledSubject(System.Guid inProjectID, int inSubjectID, out bool outIsHandled, out System.DateTime outWhen, out string outErrorMessage) {
            // Has the widest reply in this file, four slots: the result plus three out values.
            object[] results = this.Invoke("GetIsHandledSubject", new object[] {
                        inProjectID,
                        inSubjectID});
            // Worked example: a reply of {true, false, t, null} returns true, sets outIsHandled to
            // false, outWhen to t and outErrorMessage to null. Slot 0 is the call's own result and
            // slot 1 the handled flag, so they are separate values.
            outIsHandled = ((bool)(results[1]));
            // outWhen is a DateTime, a value type, so it always receives a value and is never
            // null.
            outWhen = ((System.DateTime)(results[2]));
            outErrorMessage = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetIsHandledSubject(System.Guid inProjectID, int inSubjectID, System.AsyncCallback callback, object asyncState) {
            // Only the project and subject ids are sent. All three out values come back from the
            // reply.
            return this.BeginInvoke("GetIsHandledSubject", new object[] {
                        inProjectID,
                        inSubjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetIsHandledSubject(System.IAsyncResult asyncResult, out bool outIsHandled, out System.DateTime outWhen, out string outErrorMessage) {
            // The slot indices here must match GetIsHandledSubject's, since both read the same
            // reply layout.
            object[] results = this.EndInvoke(asyncResult);
            outIsHandled = ((bool)(results[1]));
            outWhen = ((System.DateTime)(results[2]));
            outErrorMessage = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetIsHandledSubjectAsync(System.Guid inProjectID, int inSubjectID) {
            // Null user state forwarded to the three-argument overload.
            this.GetIsHandledSubjectAsync(inProjectID, inSubjectID, null);
        }
        
        /// <remarks/>
        public void GetIsHandledSubjectAsync(System.Guid inProjectID, int inSubjectID, object userState) {
            // The delegate is built on the first Async call and shared by later ones on this
            // proxy.
            if ((this.GetIsHandledSubjectOperationCompleted == null)) {
                this.GetIsHandledSubjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIsHandledSubjectOperationCompleted);
            }
            // Sends the two ids. The four-slot reply arrives later through
            // OnGetIsHandledSubjectOperationCompleted.
            this.InvokeAsync("GetIsHandledSubject", new object[] {
                        inProjectID,
                        inSubjectID}, this.GetIsHandledSubjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetIsHandledSubjectCompleted when a handler is attached. The args object carries
        /// all four slots.
        /// </summary>
        private void OnGetIsHandledSubjectOperationCompleted(object arg) {
            if ((this.GetIsHandledSubjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIsHandledSubjectCompleted(this, new GetIsHandledSubjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUnHandledSubjects", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetUnHandledSubjects(System.Guid inProjectID, out int[] outUnHandledSubjects, out string outErrorMessage) {
            // The request holds only the project id. The subject ids come back in the reply.
            object[] results = this.Invoke("GetUnHandledSubjects", new object[] {
                        inProjectID});
            // Slot 1 holds the int array and slot 2 the message. The cast accepts a null array,
            // which would then reach the caller as is.
            outUnHandledSubjects = ((int[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUnHandledSubjects(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            // Single-element argument array, plus the callback and state passed straight to the
            // base class.
            return this.BeginInvoke("GetUnHandledSubjects", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetUnHandledSubjects(System.IAsyncResult asyncResult, out int[] outUnHandledSubjects, out string outErrorMessage) {
            // Waits for the reply if needed. Reading slot 1 before checking the bool leaves the
            // caller to judge whether the array is meaningful.
            object[] results = this.EndInvoke(asyncResult);
            outUnHandledSubjects = ((int[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetUnHandledSubjectsAsync(System.Guid inProjectID) {
            // Forwards with a null user state.
            this.GetUnHandledSubjectsAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void GetUnHandledSubjectsAsync(System.Guid inProjectID, object userState) {
            // The completion delegate is created lazily and reused across calls of this operation.
            if ((this.GetUnHandledSubjectsOperationCompleted == null)) {
                this.GetUnHandledSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUnHandledSubjectsOperationCompleted);
            }
            // Only the project id goes out. The reply is posted to
            // OnGetUnHandledSubjectsOperationCompleted.
            this.InvokeAsync("GetUnHandledSubjects", new object[] {
                        inProjectID}, this.GetUnHandledSubjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetUnHandledSubjectsCompleted only if it has subscribers.
        /// </summary>
        private void OnGetUnHandledSubjectsOperationCompleted(object arg) {
            if ((this.GetUnHandledSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUnHandledSubjectsCompleted(this, new GetUnHandledSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelHandledSubjectBySubjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelHandledSubjectBySubjectID(System.Guid inProjectID, int inSubjectID, out string outErrorMessage) {
            // Sends the project id and one subject id in parameter order.
            object[] results = this.Invoke("DelHandledSubjectBySubjectID", new object[] {
                        inProjectID,
                        inSubjectID});
            // Two-slot reply: the bool in slot 0 and the message in slot 1.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDelHandledSubjectBySubjectID(System.Guid inProjectID, int inSubjectID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. EndDelHandledSubjectBySubjectID must later be called with the
            // returned IAsyncResult.
            return this.BeginInvoke("DelHandledSubjectBySubjectID", new object[] {
                        inProjectID,
                        inSubjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDelHandledSubjectBySubjectID(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Throws here if the request failed, before either slot is read.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DelHandledSubjectBySubjectIDAsync(System.Guid inProjectID, int inSubjectID) {
            // Null user state forwarded to the three-argument overload.
            this.DelHandledSubjectBySubjectIDAsync(inProjectID, inSubjectID, null);
        }
        
        /// <remarks/>
        public void DelHandledSubjectBySubjectIDAsync(System.Guid inProjectID, int inSubjectID, object userState) {
            // The delegate is built on first use and reused by later Async calls of this
            // operation.
            if ((this.DelHandledSubjectBySubjectIDOperationCompleted == null)) {
                this.DelHandledSubjectBySubjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelHandledSubjectBySubjectIDOperationCompleted);
            }
            // Starts the call. Completion is posted to
            // OnDelHandledSubjectBySubjectIDOperationCompleted.
            this.InvokeAsync("DelHandledSubjectBySubjectID", new object[] {
                        inProjectID,
                        inSubjectID}, this.DelHandledSubjectBySubjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DelHandledSubjectBySubjectIDCompleted only when a handler is attached.
        /// </summary>
        private void OnDelHandledSubjectBySubjectIDOperationCompleted(object arg) {
            if ((this.DelHandledSubjectBySubjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DelHandledSubjectBySubjectIDCompleted(this, new DelHandledSubjectBySubjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetReportsByProjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetReportsByProjectID(System.Guid inProjectID, int inType, out ReportWire[] outReports, out string outErrorMessage) {
            // Sends the project id and the int type value in that order. The reports come back in
            // slot 1.
            object[] results = this.Invoke("GetReportsByProjectID", new object[] {
                        inProjectID,
                        inType});
            // Slot 1 is the ReportWire array and slot 2 the message, following the out parameter
            // order.
            outReports = ((ReportWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetReportsByProjectID(System.Guid inProjectID, int inType, System.AsyncCallback callback, object asyncState) {
            // Same two arguments as the blocking call. The reports are only available through
            // EndGetReportsByProjectID.
            return this.BeginInvoke("GetReportsByProjectID", new object[] {
                        inProjectID,
                        inType}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetReportsByProjectID(System.IAsyncResult asyncResult, out ReportWire[] outReports, out string outErrorMessage) {
            // Reads the same three-slot layout as GetReportsByProjectID, so the indices must stay
            // aligned with it.
            object[] results = this.EndInvoke(asyncResult);
            outReports = ((ReportWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetReportsByProjectIDAsync(System.Guid inProjectID, int inType) {
            // Forwards with a null user state.
            this.GetReportsByProjectIDAsync(inProjectID, inType, null);
        }
        
        /// <remarks/>
        public void GetReportsByProjectIDAsync(System.Guid inProjectID, int inType, object userState) {
            // The completion delegate is created once and then shared by later calls of this
            // operation.
            if ((this.GetReportsByProjectIDOperationCompleted == null)) {
                this.GetReportsByProjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReportsByProjectIDOperationCompleted);
            }
            // Starts the request without waiting. The reply reaches
            // OnGetReportsByProjectIDOperationCompleted.
            this.InvokeAsync("GetReportsByProjectID", new object[] {
                        inProjectID,
                        inType}, this.GetReportsByProjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetReportsByProjectIDCompleted only when subscribed. Otherwise the reports and
        /// any error are dropped.
        /// </summary>
        private void OnGetReportsByProjectIDOperationCompleted(object arg) {
            if ((this.GetReportsByProjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReportsByProjectIDCompleted(this, new GetReportsByProjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetReportsByReportIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetReportsByReportIDs(System.Guid[] inReportIDs, out ReportWire[] outReports, out string outErrorMessage) {
            // The only call here without a project id: the Guid array alone fills the one-element
            // argument array.
            object[] results = this.Invoke("GetReportsByReportIDs", new object[] {
                        inReportIDs});
            // Reads the reports from slot 1 and the message from slot 2, the same layout as the
            // project-based lookup.
            outReports = ((ReportWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetReportsByReportIDs(System.Guid[] inReportIDs, System.AsyncCallback callback, object asyncState) {
            // The Guid array is sent as the single argument. callback and asyncState go straight
            // to BeginInvoke.
            return this.BeginInvoke("GetReportsByReportIDs", new object[] {
                        inReportIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetReportsByReportIDs(System.IAsyncResult asyncResult, out ReportWire[] outReports, out string outErrorMessage) {
            // Takes the IAsyncResult from BeginGetReportsByReportIDs and throws any failure of
            // that request.
            object[] results = this.EndInvoke(asyncResult);
            outReports = ((ReportWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetReportsByReportIDsAsync(System.Guid[] inReportIDs) {
            // Null user state forwarded to the two-argument overload.
            this.GetReportsByReportIDsAsync(inReportIDs, null);
        }
        
        /// <remarks/>
        public void GetReportsByReportIDsAsync(System.Guid[] inReportIDs, object userState) {
            // The delegate is built on the first call and reused afterwards.
            if ((this.GetReportsByReportIDsOperationCompleted == null)) {
                this.GetReportsByReportIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReportsByReportIDsOperationCompleted);
            }
            // Sends the id array. Completion is posted to
            // OnGetReportsByReportIDsOperationCompleted in the captured context.
            this.InvokeAsync("GetReportsByReportIDs", new object[] {
                        inReportIDs}, this.GetReportsByReportIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetReportsByReportIDsCompleted only when a handler is attached.
        /// </summary>
        private void OnGetReportsByReportIDsOperationCompleted(object arg) {
            if ((this.GetReportsByReportIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The args object gets the full Results array, so handlers find the reports and
                // message in slots 1 and 2.
                this.GetReportsByReportIDsCompleted(this, new GetReportsByReportIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
