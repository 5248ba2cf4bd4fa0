/*
 * Sends requests to a remote SOAP web service to read, insert, update and delete POS templates and
 * POS project links, and also provides an admin check and a call that takes seventeen typed
 * arguments. Each operation except DummyFunction can be called in three ways: a blocking call
 * through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based Async
 * overload pair through InvokeAsync, which reports back through a cached SendOrPostCallback and a
 * Completed event. Every variant passes the operation name as a string, so the framework finds the
 * blocking method's SOAP attributes by that name and uses the same action, namespaces and headers
 * for all variants. The request header comes from the UserLoginInfoHeaderValue member, and the
 * reply header is written into AuthInfoHeaderValue. Each reply arrives as an object array: slot 0
 * holds the boolean result and the later slots hold the out values in signature order.
 */
namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using SOServices;
    
    
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The Out-direction header fills the AuthInfoHeaderValue member from the reply.
        /// UserLoginInfoHeaderValue keeps the default In direction, so that member's value is
        /// serialized into the request. Both strings must name members of this class. Wrapped
        /// literal style places the parameters inside an element named after the operation in the
        /// request namespace, and the first attribute argument becomes the SOAPAction value.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSTemplates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetPOSTemplates(out POSTemplateWire[] outPOSTemplates, out string outErrorMessage) {
            // Invoke looks up this method's attributes by the string name, so the string must stay
            // equal to the C# method name. The object array is empty because the operation takes
            // no inputs. A SOAP fault or a transport error is thrown from here and does not come
            // back through the out values.
            object[] results = this.Invoke("GetPOSTemplates", new object[0]);
            // The results array holds the return value at index 0 and the out parameters after it
            // in declared order, so outPOSTemplates is slot 1 and outErrorMessage is slot 2.
            outPOSTemplates = ((POSTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            // This flag is part of the service's normal reply. A false result does not throw, so
            // the caller has to check it and read outErrorMessage.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and passes callback and asyncState through. The
        /// IAsyncResult returned here must later be passed to EndGetPOSTemplates to get the
        /// outputs.
        /// </summary>
        public System.IAsyncResult BeginGetPOSTemplates(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPOSTemplates", new object[0], callback, asyncState);
        }
        
        public bool EndGetPOSTemplates(System.IAsyncResult asyncResult, out POSTemplateWire[] outPOSTemplates, out string outErrorMessage) {
            // EndInvoke waits for the reply if it has not arrived yet and rethrows any fault or
            // transport error from the call. It then returns the same slot layout as Invoke, so
            // the casts below match those in the blocking method.
            object[] results = this.EndInvoke(asyncResult);
            outPOSTemplates = ((POSTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-based call with a null user state. The outcome arrives through the
        /// GetPOSTemplatesCompleted event, not as a return value.
        /// </summary>
        public void GetPOSTemplatesAsync() {
            this.GetPOSTemplatesAsync(null);
        }
        
        /// <summary>
        /// Event-based form of GetPOSTemplates. userState travels with the request and comes back
        /// in the completion args.
        /// </summary>
        public void GetPOSTemplatesAsync(object userState) {
            // The callback delegate is created on first use and stored in a field, so later calls
            // reuse the same instance.
            if ((this.GetPOSTemplatesOperationCompleted == null)) {
                this.GetPOSTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSTemplatesOperationCompleted);
            }
            // InvokeAsync captures the current synchronization context when the call starts and
            // posts the cached callback through it when the reply arrives. userState is handed
            // back in the completion args so a caller can tell overlapping requests apart.
            this.InvokeAsync("GetPOSTemplates", new object[0], this.GetPOSTemplatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the event-based call finishes, whether it succeeded, failed or was cancelled,
        /// and turns the framework's completion args into the operation-specific event args.
        /// </summary>
        private void OnGetPOSTemplatesOperationCompleted(object arg) {
            // When GetPOSTemplatesCompleted is null, nothing is raised and the results of this call are dropped.
            if ((this.GetPOSTemplatesCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs, so the cast from
                // object is expected to hold.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged, so a handler
                // should check Error and Cancelled before relying on the results.
                this.GetPOSTemplatesCompleted(this, new GetPOSTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same header pairing and wrapped literal binding as GetPOSTemplates, with the
        /// project id as the only request parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSTemplatesByProjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetPOSTemplatesByProjectID(System.Guid inProjectID, out POSTemplateWire[] outPOSTemplates, out string outErrorMessage) {
            // The one-element array carries inProjectID. Its element name on the wire comes from
            // the parameter name, so renaming the parameter changes the request the service
            // receives.
            object[] results = this.Invoke("GetPOSTemplatesByProjectID", new object[] {
                        inProjectID});
            // Same slot layout as GetPOSTemplates: the flag in slot 0, the array in slot 1 and the
            // message in slot 2.
            outPOSTemplates = ((POSTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant. The id takes the same position in the argument array as in the blocking
        /// call, so the request is identical.
        /// </summary>
        public System.IAsyncResult BeginGetPOSTemplatesByProjectID(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPOSTemplatesByProjectID", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult returned by BeginGetPOSTemplatesByProjectID. EndInvoke rethrows
        /// any failure of that call before these casts run.
        /// </summary>
        public bool EndGetPOSTemplatesByProjectID(System.IAsyncResult asyncResult, out POSTemplateWire[] outPOSTemplates, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outPOSTemplates = ((POSTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void GetPOSTemplatesByProjectIDAsync(System.Guid inProjectID) {
            this.GetPOSTemplatesByProjectIDAsync(inProjectID, null);
        }
        
        /// <summary>
        /// Event-based form of GetPOSTemplatesByProjectID. The result is raised through
        /// GetPOSTemplatesByProjectIDCompleted.
        /// </summary>
        public void GetPOSTemplatesByProjectIDAsync(System.Guid inProjectID, object userState) {
            // Creates the completion delegate once and keeps it for later calls.
            if ((this.GetPOSTemplatesByProjectIDOperationCompleted == null)) {
                this.GetPOSTemplatesByProjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSTemplatesByProjectIDOperationCompleted);
            }
            // The id goes into the array in the same position as in the blocking and Begin forms.
            this.InvokeAsync("GetPOSTemplatesByProjectID", new object[] {
                        inProjectID}, this.GetPOSTemplatesByProjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnGetPOSTemplatesByProjectIDOperationCompleted(object arg) {
            // When GetPOSTemplatesByProjectIDCompleted is null, the completion is dropped without building event args.
            if ((this.GetPOSTemplatesByProjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSTemplatesByProjectIDCompleted(this, new GetPOSTemplatesByProjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// These attributes are listed in a different order from the earlier methods, but the order
        /// has no effect: the same two headers apply.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSTemplatesByPOSTemplateIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetPOSTemplatesByPOSTemplateIDs(System.Guid[] inPOSTemplatesIDs, out POSTemplateWire[] outPOSTemplates, out string outErrorMessage) {
            // The whole Guid array is sent as a single argument, so the service receives every id
            // inside one parameter element.
            object[] results = this.Invoke("GetPOSTemplatesByPOSTemplateIDs", new object[] {
                        inPOSTemplatesIDs});
            // Slot 1 holds whatever templates the service returns for these ids. Their count and
            // order come from the reply, not from inPOSTemplatesIDs.
            outPOSTemplates = ((POSTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant. The array is wrapped as one argument, as in the blocking call.
        /// </summary>
        public System.IAsyncResult BeginGetPOSTemplatesByPOSTemplateIDs(System.Guid[] inPOSTemplatesIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPOSTemplatesByPOSTemplateIDs", new object[] {
                        inPOSTemplatesIDs}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetPOSTemplatesByPOSTemplateIDs. The slot layout
        /// matches the blocking call.
        /// </summary>
        public bool EndGetPOSTemplatesByPOSTemplateIDs(System.IAsyncResult asyncResult, out POSTemplateWire[] outPOSTemplates, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outPOSTemplates = ((POSTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void GetPOSTemplatesByPOSTemplateIDsAsync(System.Guid[] inPOSTemplatesIDs) {
            this.GetPOSTemplatesByPOSTemplateIDsAsync(inPOSTemplatesIDs, null);
        }
        
        /// <summary>
        /// Event-based form. The outcome arrives through GetPOSTemplatesByPOSTemplateIDsCompleted.
        /// </summary>
        public void GetPOSTemplatesByPOSTemplateIDsAsync(System.Guid[] inPOSTemplatesIDs, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.GetPOSTemplatesByPOSTemplateIDsOperationCompleted == null)) {
                this.GetPOSTemplatesByPOSTemplateIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSTemplatesByPOSTemplateIDsOperationCompleted);
            }
            // The id array is again passed as a single argument.
            this.InvokeAsync("GetPOSTemplatesByPOSTemplateIDs", new object[] {
                        inPOSTemplatesIDs}, this.GetPOSTemplatesByPOSTemplateIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnGetPOSTemplatesByPOSTemplateIDsOperationCompleted(object arg) {
            // When GetPOSTemplatesByPOSTemplateIDsCompleted is null, the completion is dropped without building event args.
            if ((this.GetPOSTemplatesByPOSTemplateIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSTemplatesByPOSTemplateIDsCompleted(this, new GetPOSTemplatesByPOSTemplateIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the read operations, this reply returns one POSTemplateWire instead of an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertPOSTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertPOSTemplate(System.Guid inPOSID, string inPOSName, string inPOSTransformationProperties, out POSTemplateWire outPOSTemplate, out string outErrorMessage) {
            // The three inputs are sent in this order (id, name, transformation properties), and
            // each element is named after its parameter.
            object[] results = this.Invoke("InsertPOSTemplate", new object[] {
                        inPOSID,
                        inPOSName,
                        inPOSTransformationProperties});
            // Slot 1 holds a single object, so it is cast to POSTemplateWire rather than to an
            // array type.
            outPOSTemplate = ((POSTemplateWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant. The argument order must match the blocking call exactly.
        /// </summary>
        public System.IAsyncResult BeginInsertPOSTemplate(System.Guid inPOSID, string inPOSName, string inPOSTransformationProperties, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertPOSTemplate", new object[] {
                        inPOSID,
                        inPOSName,
                        inPOSTransformationProperties}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginInsertPOSTemplate. Slot 1 is the single template, as in
        /// the blocking form.
        /// </summary>
        public bool EndInsertPOSTemplate(System.IAsyncResult asyncResult, out POSTemplateWire outPOSTemplate, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outPOSTemplate = ((POSTemplateWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void InsertPOSTemplateAsync(System.Guid inPOSID, string inPOSName, string inPOSTransformationProperties) {
            this.InsertPOSTemplateAsync(inPOSID, inPOSName, inPOSTransformationProperties, null);
        }
        
        /// <summary>
        /// Event-based insert. The result is raised through InsertPOSTemplateCompleted.
        /// </summary>
        public void InsertPOSTemplateAsync(System.Guid inPOSID, string inPOSName, string inPOSTransformationProperties, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.InsertPOSTemplateOperationCompleted == null)) {
                this.InsertPOSTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertPOSTemplateOperationCompleted);
            }
            // Same three arguments in the same order as the blocking call.
            this.InvokeAsync("InsertPOSTemplate", new object[] {
                        inPOSID,
                        inPOSName,
                        inPOSTransformationProperties}, this.InsertPOSTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnInsertPOSTemplateOperationCompleted(object arg) {
            // When InsertPOSTemplateCompleted is null, the completion is dropped.
            if ((this.InsertPOSTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertPOSTemplateCompleted(this, new InsertPOSTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Delete has only one out parameter, so its reply array is one slot shorter than in the
        /// read and insert calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePOSTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeletePOSTemplate(System.Guid inPOSID, out string outErrorMessage) {
            // The only input is the POS id.
            object[] results = this.Invoke("DeletePOSTemplate", new object[] {
                        inPOSID});
            // With one out parameter the message sits in slot 1, not slot 2 as in the calls that
            // also return templates. Code copied from those methods would read the wrong slot
            // unless this index is changed.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant of the delete, with the same single argument.
        /// </summary>
        public System.IAsyncResult BeginDeletePOSTemplate(System.Guid inPOSID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeletePOSTemplate", new object[] {
                        inPOSID}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginDeletePOSTemplate. The message is in slot 1, as in the
        /// blocking form.
        /// </summary>
        public bool EndDeletePOSTemplate(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void DeletePOSTemplateAsync(System.Guid inPOSID) {
            this.DeletePOSTemplateAsync(inPOSID, null);
        }
        
        /// <summary>
        /// Event-based delete. The result is raised through DeletePOSTemplateCompleted.
        /// </summary>
        public void DeletePOSTemplateAsync(System.Guid inPOSID, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.DeletePOSTemplateOperationCompleted == null)) {
                this.DeletePOSTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePOSTemplateOperationCompleted);
            }
            this.InvokeAsync("DeletePOSTemplate", new object[] {
                        inPOSID}, this.DeletePOSTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnDeletePOSTemplateOperationCompleted(object arg) {
            // When DeletePOSTemplateCompleted is null, the completion is dropped.
            if ((this.DeletePOSTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePOSTemplateCompleted(this, new DeletePOSTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Update takes a name and a properties string like insert, but its reply carries only the
        /// flag and the message, not the updated template.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePOSTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePOSTemplate(System.Guid inPOSID, string inName, string inPOSTransformationProperties, out string outErrorMessage) {
            // The second parameter is named inName here, not inPOSName as in insert. The element
            // name on the wire follows the parameter name.
            object[] results = this.Invoke("UpdatePOSTemplate", new object[] {
                        inPOSID,
                        inName,
                        inPOSTransformationProperties});
            // With a single out parameter the message is in slot 1.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant. The argument order matches the blocking update.
        /// </summary>
        public System.IAsyncResult BeginUpdatePOSTemplate(System.Guid inPOSID, string inName, string inPOSTransformationProperties, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePOSTemplate", new object[] {
                        inPOSID,
                        inName,
                        inPOSTransformationProperties}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginUpdatePOSTemplate. The message is read from slot 1.
        /// </summary>
        public bool EndUpdatePOSTemplate(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void UpdatePOSTemplateAsync(System.Guid inPOSID, string inName, string inPOSTransformationProperties) {
            this.UpdatePOSTemplateAsync(inPOSID, inName, inPOSTransformationProperties, null);
        }
        
        /// <summary>
        /// Event-based update. The result is raised through UpdatePOSTemplateCompleted.
        /// </summary>
        public void UpdatePOSTemplateAsync(System.Guid inPOSID, string inName, string inPOSTransformationProperties, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.UpdatePOSTemplateOperationCompleted == null)) {
                this.UpdatePOSTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePOSTemplateOperationCompleted);
            }
            this.InvokeAsync("UpdatePOSTemplate", new object[] {
                        inPOSID,
                        inName,
                        inPOSTransformationProperties}, this.UpdatePOSTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnUpdatePOSTemplateOperationCompleted(object arg) {
            // When UpdatePOSTemplateCompleted is null, the completion is dropped.
            if ((this.UpdatePOSTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePOSTemplateCompleted(this, new UpdatePOSTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads POSProjectWire items for a project. The layout mirrors GetPOSTemplatesByProjectID
        /// but uses a different wire type.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSProjectsByProjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetPOSProjectsByProjectID(System.Guid inProjectID, out POSProjectWire[] outPOSProjects, out string outErrorMessage) {
            // The project id is the only input.
            object[] results = this.Invoke("GetPOSProjectsByProjectID", new object[] {
                        inProjectID});
            // Slot 1 is cast to a POSProjectWire array and slot 2 to the message string.
            outPOSProjects = ((POSProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant, with the same single argument.
        /// </summary>
        public System.IAsyncResult BeginGetPOSProjectsByProjectID(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPOSProjectsByProjectID", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginGetPOSProjectsByProjectID. The slots match the blocking
        /// call.
        /// </summary>
        public bool EndGetPOSProjectsByProjectID(System.IAsyncResult asyncResult, out POSProjectWire[] outPOSProjects, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outPOSProjects = ((POSProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void GetPOSProjectsByProjectIDAsync(System.Guid inProjectID) {
            this.GetPOSProjectsByProjectIDAsync(inProjectID, null);
        }
        
        /// <summary>
        /// Event-based read. The result is raised through GetPOSProjectsByProjectIDCompleted.
        /// </summary>
        public void GetPOSProjectsByProjectIDAsync(System.Guid inProjectID, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.GetPOSProjectsByProjectIDOperationCompleted == null)) {
                this.GetPOSProjectsByProjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSProjectsByProjectIDOperationCompleted);
            }
            this.InvokeAsync("GetPOSProjectsByProjectID", new object[] {
                        inProjectID}, this.GetPOSProjectsByProjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnGetPOSProjectsByProjectIDOperationCompleted(object arg) {
            // When GetPOSProjectsByProjectIDCompleted is null, the completion is dropped.
            if ((this.GetPOSProjectsByProjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSProjectsByProjectIDCompleted(this, new GetPOSProjectsByProjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Deletes by the inSTGAttachID guid rather than by a POS id or a project id.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePOSProjectBySTGAttachID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeletePOSProjectBySTGAttachID(System.Guid inSTGAttachID, out string outErrorMessage) {
            // The attach id is the only input, named on the wire after this parameter.
            object[] results = this.Invoke("DeletePOSProjectBySTGAttachID", new object[] {
                        inSTGAttachID});
            // One out parameter, so the message is in slot 1.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant, with the same single argument.
        /// </summary>
        public System.IAsyncResult BeginDeletePOSProjectBySTGAttachID(System.Guid inSTGAttachID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeletePOSProjectBySTGAttachID", new object[] {
                        inSTGAttachID}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginDeletePOSProjectBySTGAttachID. The message is read from
        /// slot 1.
        /// </summary>
        public bool EndDeletePOSProjectBySTGAttachID(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void DeletePOSProjectBySTGAttachIDAsync(System.Guid inSTGAttachID) {
            this.DeletePOSProjectBySTGAttachIDAsync(inSTGAttachID, null);
        }
        
        /// <summary>
        /// Event-based delete. The result is raised through DeletePOSProjectBySTGAttachIDCompleted.
        /// </summary>
        public void DeletePOSProjectBySTGAttachIDAsync(System.Guid inSTGAttachID, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.DeletePOSProjectBySTGAttachIDOperationCompleted == null)) {
                this.DeletePOSProjectBySTGAttachIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePOSProjectBySTGAttachIDOperationCompleted);
            }
            this.InvokeAsync("DeletePOSProjectBySTGAttachID", new object[] {
                        inSTGAttachID}, this.DeletePOSProjectBySTGAttachIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnDeletePOSProjectBySTGAttachIDOperationCompleted(object arg) {
            // When DeletePOSProjectBySTGAttachIDCompleted is null, the completion is dropped.
            if ((this.DeletePOSProjectBySTGAttachIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePOSProjectBySTGAttachIDCompleted(this, new DeletePOSProjectBySTGAttachIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends three guids and gets one POSProjectWire back in the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertPOSProject", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertPOSProject(System.Guid inPOSID, System.Guid inProjectID, System.Guid inSTGAttachID, out POSProjectWire outPOSProject, out string outErrorMessage) {
            // All three guids are of the same type, so swapping two of them would still compile
            // and would send the wrong ids. The order must stay POS id, then project id, then
            // attach id.
            object[] results = this.Invoke("InsertPOSProject", new object[] {
                        inPOSID,
                        inProjectID,
                        inSTGAttachID});
            // Slot 1 holds a single POSProjectWire, and the message follows in slot 2.
            outPOSProject = ((POSProjectWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant. The three guids must be in the same order as in the blocking call.
        /// </summary>
        public System.IAsyncResult BeginInsertPOSProject(System.Guid inPOSID, System.Guid inProjectID, System.Guid inSTGAttachID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertPOSProject", new object[] {
                        inPOSID,
                        inProjectID,
                        inSTGAttachID}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginInsertPOSProject. The slot layout matches the blocking
        /// call.
        /// </summary>
        public bool EndInsertPOSProject(System.IAsyncResult asyncResult, out POSProjectWire outPOSProject, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outPOSProject = ((POSProjectWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void InsertPOSProjectAsync(System.Guid inPOSID, System.Guid inProjectID, System.Guid inSTGAttachID) {
            this.InsertPOSProjectAsync(inPOSID, inProjectID, inSTGAttachID, null);
        }
        
        /// <summary>
        /// Event-based insert. The result is raised through InsertPOSProjectCompleted.
        /// </summary>
        public void InsertPOSProjectAsync(System.Guid inPOSID, System.Guid inProjectID, System.Guid inSTGAttachID, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.InsertPOSProjectOperationCompleted == null)) {
                this.InsertPOSProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertPOSProjectOperationCompleted);
            }
            // Same three guids in the same order as the blocking call.
            this.InvokeAsync("InsertPOSProject", new object[] {
                        inPOSID,
                        inProjectID,
                        inSTGAttachID}, this.InsertPOSProjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnInsertPOSProjectOperationCompleted(object arg) {
            // When InsertPOSProjectCompleted is null, the completion is dropped.
            if ((this.InsertPOSProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertPOSProjectCompleted(this, new InsertPOSProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same two headers, so the answer depends on the login information sent in
        /// UserLoginInfoHeaderValue.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsAdmin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsAdmin() {
            // There are no out parameters, so the reply array holds only the boolean. With no
            // message slot, a failure shows up only as an exception from Invoke.
            object[] results = this.Invoke("IsAdmin", new object[0]);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin variant with an empty argument array.
        /// </summary>
        public System.IAsyncResult BeginIsAdmin(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsAdmin", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult from BeginIsAdmin. Only slot 0 is read.
        /// </summary>
        public bool EndIsAdmin(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state to the overload below.
        /// </summary>
        public void IsAdminAsync() {
            this.IsAdminAsync(null);
        }
        
        /// <summary>
        /// Event-based check. The result is raised through IsAdminCompleted.
        /// </summary>
        public void IsAdminAsync(object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.IsAdminOperationCompleted == null)) {
                this.IsAdminOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsAdminOperationCompleted);
            }
            this.InvokeAsync("IsAdmin", new object[0], this.IsAdminOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args and raises the typed event for this operation.
        /// </summary>
        private void OnIsAdminOperationCompleted(object arg) {
            // When IsAdminCompleted is null, the completion is dropped.
            if ((this.IsAdminCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsAdminCompleted(this, new IsAdminCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends seventeen typed values and reads back only the flag. The serializer needs a
        /// mapping for every parameter type here, just as for the other operations on this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DummyFunction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DummyFunction(eTranslationColumns inTranslationColumns, MonthDescription inMonthDescription, eSOItemType inSOItemType, eExecutionCubeKnownColumns inECubeColums, eAnswerDataCubeKnownColumns inADCubeColums, eAnswerDataCubeMeasurements inADMCubeColums, eAttachmentsCubeKnownColumns inATCubeColumns, eScoreDataCubeKnownColumns inSCubeColumns, eScoreDataCubeMeasurements inSCubeMe, eScoreInfoKnownCube inSICubeColumns, eScoreInfoKnownCubeMeasurements inSIMCubeColumns, eVAnswerScoreDataCubeKnownColumns inVASDCubeColumns, eVAnswerScoreDataCubeMeasurements inVASDMCubeColumns, eCubeFlags inCubeFlags, eProjectFlags inProjectFlags, eCubeKnownTypes inCubeKnownTypes, eAttachmentsCubeMeasurements inAtcMeasurements) {
            // The seventeen values are sent in signature order, and each element is named after
            // its parameter, so renaming or reordering parameters changes the request.
            object[] results = this.Invoke("DummyFunction", new object[] {
                        inTranslationColumns,
                        inMonthDescription,
                        inSOItemType,
                        inECubeColums,
                        inADCubeColums,
                        inADMCubeColums,
                        inATCubeColumns,
                        inSCubeColumns,
                        inSCubeMe,
                        inSICubeColumns,
                        inSIMCubeColumns,
                        inVASDCubeColumns,
                        inVASDMCubeColumns,
                        inCubeFlags,
                        inProjectFlags,
                        inCubeKnownTypes,
                        inAtcMeasurements});
            // The operation has no out parameters, so only slot 0 is read from the reply.
            return ((bool)(results[0]));
        }
    }
}
