/*
 * Client-side SOAP calls for project history, cube tables and survey templates, added to the
 * SO_Services partial class. Each remote operation is offered as a blocking call through Invoke,
 * as a Begin/End pair on the IAsyncResult pattern, and as an ...Async method that raises a
 * ...Completed event when the reply arrives. Arguments go out as an object array in the service's
 * parameter order, and the reply comes back as an object array whose index 0 is the return value,
 * followed by the out parameters in declaration order. Attributed calls send
 * UserLoginInfoHeaderValue as a request header and write the response's AuthInfoHeaderValue header
 * back into that member, so both members are state shared by every call on one instance. Warning
 * 1591, raised for public members without XML doc comments, is turned off here and restored after
 * the class.
 */
#pragma warning disable 1591

namespace SOServices.Services.SOMain {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectHistoryExecutions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public System.Data.DataSet GetProjectHistoryExecutions(System.Guid inProjectID, int inLocationID, int inHierachyID, HierarchyExecutionQuery[] inHEQ, out string outErrorMessage) {
            // Blocks until the reply arrives. Only the four in-parameters are sent, and their
            // order must match the remote method's signature; outErrorMessage is filled from the
            // reply, not sent. A SOAP fault from the server surfaces as an exception here, not as
            // a message in outErrorMessage.
            object[] results = this.Invoke("GetProjectHistoryExecutions", new object[] {
                        inProjectID,
                        inLocationID,
                        inHierachyID,
                        inHEQ});
            // This operation has no bool status, so the reply holds two slots: index 0 is the
            // DataSet and index 1 is the error text.
            outErrorMessage = ((string)(results[1]));
            // The cast throws InvalidCastException if slot 0 holds some other type.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectHistoryExecutions(System.Guid inProjectID, int inLocationID, int inHierachyID, HierarchyExecutionQuery[] inHEQ, System.AsyncCallback callback, object asyncState) {
            // Returns at once with an IAsyncResult. The callback runs when the reply is in, and
            // the same handle must be passed to EndGetProjectHistoryExecutions to collect the
            // data.
            return this.BeginInvoke("GetProjectHistoryExecutions", new object[] {
                        inProjectID,
                        inLocationID,
                        inHierachyID,
                        inHEQ}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetProjectHistoryExecutions(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // EndInvoke waits if the call is still running and rethrows any failure of the call.
            // It hands back the same slot layout as the blocking call: the DataSet at 0 and the
            // error text at 1.
            object[] results = this.EndInvoke(asyncResult);
            // The error text is read before the return value, but the two slots are independent,
            // so this order has no effect.
            outErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectHistoryExecutionsAsync(System.Guid inProjectID, int inLocationID, int inHierachyID, HierarchyExecutionQuery[] inHEQ) {
            // Passing null as user state means a handler cannot tell overlapping calls of this
            // operation apart by UserState.
            this.GetProjectHistoryExecutionsAsync(inProjectID, inLocationID, inHierachyID, inHEQ, null);
        }
        
        /// <remarks/>
        public void GetProjectHistoryExecutionsAsync(System.Guid inProjectID, int inLocationID, int inHierachyID, HierarchyExecutionQuery[] inHEQ, object userState) {
            // The callback delegate is built only on the first async call of this operation on
            // this instance and is reused by later calls, so repeated calls do not allocate a new
            // delegate each time.
            if ((this.GetProjectHistoryExecutionsOperationCompleted == null)) {
                this.GetProjectHistoryExecutionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectHistoryExecutionsOperationCompleted);
            }
            // InvokeAsync returns without waiting. When the reply arrives, it posts
            // OnGetProjectHistoryExecutionsOperationCompleted through the delegate above, carrying
            // the results, any error, the cancel flag and userState.
            this.InvokeAsync("GetProjectHistoryExecutions", new object[] {
                        inProjectID,
                        inLocationID,
                        inHierachyID,
                        inHEQ}, this.GetProjectHistoryExecutionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion posted by InvokeAsync and turns it into the typed
        /// GetProjectHistoryExecutionsCompleted event.
        /// </summary>
        private void OnGetProjectHistoryExecutionsOperationCompleted(object arg) {
            // With no subscriber the reply is dropped silently, including any error it carries.
            if ((this.GetProjectHistoryExecutionsCompleted != null)) {
                // arg is always the InvokeCompletedEventArgs built by the base class for this
                // call, so the cast matches what InvokeAsync posts.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is passed as it stands. When Error is set, Results may not
                // hold usable data, so a handler should check Error and Cancelled before reading
                // it.
                this.GetProjectHistoryExecutionsCompleted(this, new GetProjectHistoryExecutionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCubesByProjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool GetCubesByProjectID(System.Guid inProjectID, out SOCubeWire[] outCubes, out string outErrorMessage) {
            // Sends only the project ID. The reply has three slots, for example [true, cubes,
            // null] or [false, null, "message"], which the next lines unpack by position.
            object[] results = this.Invoke("GetCubesByProjectID", new object[] {
                        inProjectID});
            // Slot 1 is the first out parameter, outCubes. Slot 2 is outErrorMessage, following
            // declaration order.
            outCubes = ((SOCubeWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            // Slot 0 is the bool return value, which signals success apart from the error text.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCubesByProjectID(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            // Only the ID goes into the request. The out values of the blocking signature come
            // back through EndGetCubesByProjectID.
            return this.BeginInvoke("GetCubesByProjectID", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetCubesByProjectID(System.IAsyncResult asyncResult, out SOCubeWire[] outCubes, out string outErrorMessage) {
            // Same three-slot layout as the blocking call, so the indices below must stay in step
            // with GetCubesByProjectID.
            object[] results = this.EndInvoke(asyncResult);
            outCubes = ((SOCubeWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetCubesByProjectIDAsync(System.Guid inProjectID) {
            // Forwards with a null user state to the overload that does the work.
            this.GetCubesByProjectIDAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void GetCubesByProjectIDAsync(System.Guid inProjectID, object userState) {
            // Lazy one-time creation of the completion delegate for this operation, as in the
            // other async methods.
            if ((this.GetCubesByProjectIDOperationCompleted == null)) {
                this.GetCubesByProjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCubesByProjectIDOperationCompleted);
            }
            // The reply is delivered later through OnGetCubesByProjectIDOperationCompleted, not
            // returned here.
            this.InvokeAsync("GetCubesByProjectID", new object[] {
                        inProjectID}, this.GetCubesByProjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the posted completion into the GetCubesByProjectIDCompleted event. Without a
        /// handler, nothing else sees the result.
        /// </summary>
        private void OnGetCubesByProjectIDOperationCompleted(object arg) {
            if ((this.GetCubesByProjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The wrapper receives the whole three-slot Results array. The cube array, error
                // text and bool stay at indices 1, 2 and 0.
                this.GetCubesByProjectIDCompleted(this, new GetCubesByProjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCubesByIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetCubesByIDs(int[] inCubeIDs, out SOCubeWire[] outCubes, out string outErrorMessage) {
            // The whole ID array is sent as one argument. Its elements are serialized by the SOAP
            // layer, and no count or duplicate check is made on this side.
            object[] results = this.Invoke("GetCubesByIDs", new object[] {
                        inCubeIDs});
            outCubes = ((SOCubeWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            // The three slots follow the same order as GetCubesByProjectID: bool at 0, cubes at 1,
            // error text at 2.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCubesByIDs(int[] inCubeIDs, System.AsyncCallback callback, object asyncState) {
            // Starts the lookup without blocking. The array is captured in the argument list at
            // this point.
            return this.BeginInvoke("GetCubesByIDs", new object[] {
                        inCubeIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetCubesByIDs(System.IAsyncResult asyncResult, out SOCubeWire[] outCubes, out string outErrorMessage) {
            // Waits for or collects the finished call. Any failure is rethrown here rather than in
            // BeginGetCubesByIDs.
            object[] results = this.EndInvoke(asyncResult);
            outCubes = ((SOCubeWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetCubesByIDsAsync(int[] inCubeIDs) {
            // A null user state is passed on, so the completion event carries no caller token.
            this.GetCubesByIDsAsync(inCubeIDs, null);
        }
        
        /// <remarks/>
        public void GetCubesByIDsAsync(int[] inCubeIDs, object userState) {
            // Reuses one delegate per instance for every GetCubesByIDsAsync call after the first.
            if ((this.GetCubesByIDsOperationCompleted == null)) {
                this.GetCubesByIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCubesByIDsOperationCompleted);
            }
            this.InvokeAsync("GetCubesByIDs", new object[] {
                        inCubeIDs}, this.GetCubesByIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCubesByIDsCompleted only when a handler is attached. Otherwise the completion
        /// is discarded.
        /// </summary>
        private void OnGetCubesByIDsOperationCompleted(object arg) {
            if ((this.GetCubesByIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCubesByIDsCompleted(this, new GetCubesByIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCubeTableDefinition", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool GetCubeTableDefinition(int inCubeID, out string outSQL, out string outErrorMessage) {
            // The reply carries three slots: a bool at 0, the table definition text (outSQL) at 1,
            // and the error text at 2.
            object[] results = this.Invoke("GetCubeTableDefinition", new object[] {
                        inCubeID});
            // outSQL takes the second slot as it arrives, so it can be null if the server leaves
            // it empty.
            outSQL = ((string)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCubeTableDefinition(int inCubeID, System.AsyncCallback callback, object asyncState) {
            // Sends the cube ID only. outSQL and the error text come back through
            // EndGetCubeTableDefinition.
            return this.BeginInvoke("GetCubeTableDefinition", new object[] {
                        inCubeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetCubeTableDefinition(System.IAsyncResult asyncResult, out string outSQL, out string outErrorMessage) {
            // EndInvoke returns the same three slots as the blocking call. The casts below assume
            // that layout.
            object[] results = this.EndInvoke(asyncResult);
            outSQL = ((string)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetCubeTableDefinitionAsync(int inCubeID) {
            // Convenience overload that supplies a null user state.
            this.GetCubeTableDefinitionAsync(inCubeID, null);
        }
        
        /// <remarks/>
        public void GetCubeTableDefinitionAsync(int inCubeID, object userState) {
            // The completion delegate is created once per instance and shared by every later async
            // call of this operation.
            if ((this.GetCubeTableDefinitionOperationCompleted == null)) {
                this.GetCubeTableDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCubeTableDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetCubeTableDefinition", new object[] {
                        inCubeID}, this.GetCubeTableDefinitionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completed call as GetCubeTableDefinitionCompleted, or drops it when nothing
        /// is subscribed.
        /// </summary>
        private void OnGetCubeTableDefinitionOperationCompleted(object arg) {
            if ((this.GetCubeTableDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCubeTableDefinitionCompleted(this, new GetCubeTableDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateCubeTable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CreateCubeTable(int inCubeID, out string outErrorMessage) {
            // This operation has only one out parameter, so the reply has two slots: bool at 0,
            // error text at 1.
            object[] results = this.Invoke("CreateCubeTable", new object[] {
                        inCubeID});
            // Index 1 here is the error text. In operations that also return data, that data takes
            // index 1 and the text moves to 2.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateCubeTable(int inCubeID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. The result and error text are read later by EndCreateCubeTable.
            return this.BeginInvoke("CreateCubeTable", new object[] {
                        inCubeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCreateCubeTable(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Two-slot reply as in CreateCubeTable. Exceptions from the remote call are raised at
            // this point.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CreateCubeTableAsync(int inCubeID) {
            // Passes null as user state, so handlers cannot tell concurrent CreateCubeTableAsync
            // calls apart.
            this.CreateCubeTableAsync(inCubeID, null);
        }
        
        /// <remarks/>
        public void CreateCubeTableAsync(int inCubeID, object userState) {
            // First async call builds the delegate, and later calls reuse it.
            if ((this.CreateCubeTableOperationCompleted == null)) {
                this.CreateCubeTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCubeTableOperationCompleted);
            }
            this.InvokeAsync("CreateCubeTable", new object[] {
                        inCubeID}, this.CreateCubeTableOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateCubeTableCompleted with the two-slot Results array when a handler exists.
        /// </summary>
        private void OnCreateCubeTableOperationCompleted(object arg) {
            if ((this.CreateCubeTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateCubeTableCompleted(this, new CreateCubeTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertDummyDataToCubeTables", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertDummyDataToCubeTables(System.Data.DataSet inDataSet, out string outErrorMessage) {
            // The whole DataSet is sent as one argument and serialized into the request body. A
            // large DataSet makes a correspondingly large message.
            object[] results = this.Invoke("InsertDummyDataToCubeTables", new object[] {
                        inDataSet});
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertDummyDataToCubeTables(System.Data.DataSet inDataSet, System.AsyncCallback callback, object asyncState) {
            // The DataSet is placed in the argument array now. It is serialized when the request
            // is sent, so changing it before then is not safe to rely on.
            return this.BeginInvoke("InsertDummyDataToCubeTables", new object[] {
                        inDataSet}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsertDummyDataToCubeTables(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Collects the two-slot reply of the insert: bool at 0, error text at 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertDummyDataToCubeTablesAsync(System.Data.DataSet inDataSet) {
            // Forwards to the user-state overload with null.
            this.InsertDummyDataToCubeTablesAsync(inDataSet, null);
        }
        
        /// <remarks/>
        public void InsertDummyDataToCubeTablesAsync(System.Data.DataSet inDataSet, object userState) {
            // Builds the completion delegate on first use only, keeping one per instance.
            if ((this.InsertDummyDataToCubeTablesOperationCompleted == null)) {
                this.InsertDummyDataToCubeTablesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertDummyDataToCubeTablesOperationCompleted);
            }
            this.InvokeAsync("InsertDummyDataToCubeTables", new object[] {
                        inDataSet}, this.InsertDummyDataToCubeTablesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the posted completion into InsertDummyDataToCubeTablesCompleted, or drops it with
        /// no subscriber.
        /// </summary>
        private void OnInsertDummyDataToCubeTablesOperationCompleted(object arg) {
            if ((this.InsertDummyDataToCubeTablesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertDummyDataToCubeTablesCompleted(this, new InsertDummyDataToCubeTablesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertSurveyTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertSurveyTemplate(string inName, string inSurveyTransformationProperties, string inSurveyConfigurationProperties, System.Guid inProjectID, out SOSurveyTemplateWire outSurveyTemplate, out string outErrorMessage) {
            // Four values are sent in this order: name, transformation properties, configuration
            // properties, project ID. Swapping the two property strings would not be caught here,
            // because both are strings.
            object[] results = this.Invoke("InsertSurveyTemplate", new object[] {
                        inName,
                        inSurveyTransformationProperties,
                        inSurveyConfigurationProperties,
                        inProjectID});
            // The reply returns the stored template in slot 1 and the error text in slot 2.
            outSurveyTemplate = ((SOSurveyTemplateWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertSurveyTemplate(string inName, string inSurveyTransformationProperties, string inSurveyConfigurationProperties, System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            // Same four arguments in the same order as the blocking call. The created template is
            // read in EndInsertSurveyTemplate.
            return this.BeginInvoke("InsertSurveyTemplate", new object[] {
                        inName,
                        inSurveyTransformationProperties,
                        inSurveyConfigurationProperties,
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsertSurveyTemplate(System.IAsyncResult asyncResult, out SOSurveyTemplateWire outSurveyTemplate, out string outErrorMessage) {
            // Three-slot reply: bool at 0, template at 1, error text at 2.
            object[] results = this.EndInvoke(asyncResult);
            outSurveyTemplate = ((SOSurveyTemplateWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertSurveyTemplateAsync(string inName, string inSurveyTransformationProperties, string inSurveyConfigurationProperties, System.Guid inProjectID) {
            // Supplies a null user state to the five-argument overload.
            this.InsertSurveyTemplateAsync(inName, inSurveyTransformationProperties, inSurveyConfigurationProperties, inProjectID, null);
        }
        
        /// <remarks/>
        public void InsertSurveyTemplateAsync(string inName, string inSurveyTransformationProperties, string inSurveyConfigurationProperties, System.Guid inProjectID, object userState) {
            // One delegate per instance, created by the first InsertSurveyTemplateAsync call.
            if ((this.InsertSurveyTemplateOperationCompleted == null)) {
                this.InsertSurveyTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertSurveyTemplateOperationCompleted);
            }
            // Argument order must match InsertSurveyTemplate, because the server binds arguments
            // by position in this array.
            this.InvokeAsync("InsertSurveyTemplate", new object[] {
                        inName,
                        inSurveyTransformationProperties,
                        inSurveyConfigurationProperties,
                        inProjectID}, this.InsertSurveyTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsertSurveyTemplateCompleted when a handler is attached. The created template
        /// sits at Results[1].
        /// </summary>
        private void OnInsertSurveyTemplateOperationCompleted(object arg) {
            if ((this.InsertSurveyTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertSurveyTemplateCompleted(this, new InsertSurveyTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSurveyTemplatesByProjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSurveyTemplatesByProjectID(System.Guid inProjectID, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage) {
            // The reply can hold several templates, so slot 1 is an array. The out parameter name
            // is singular, but it receives the whole array.
            object[] results = this.Invoke("GetSurveyTemplatesByProjectID", new object[] {
                        inProjectID});
            outSurveyTemplate = ((SOSurveyTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyTemplatesByProjectID(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            // Starts the per-project template query and returns the async handle at once.
            return this.BeginInvoke("GetSurveyTemplatesByProjectID", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetSurveyTemplatesByProjectID(System.IAsyncResult asyncResult, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage) {
            // Three slots as in the blocking call: bool, template array, error text.
            object[] results = this.EndInvoke(asyncResult);
            outSurveyTemplate = ((SOSurveyTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyTemplatesByProjectIDAsync(System.Guid inProjectID) {
            // Null user state is passed on to the two-argument overload.
            this.GetSurveyTemplatesByProjectIDAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void GetSurveyTemplatesByProjectIDAsync(System.Guid inProjectID, object userState) {
            // Creates the shared completion delegate only if no earlier async call has done so.
            if ((this.GetSurveyTemplatesByProjectIDOperationCompleted == null)) {
                this.GetSurveyTemplatesByProjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyTemplatesByProjectIDOperationCompleted);
            }
            this.InvokeAsync("GetSurveyTemplatesByProjectID", new object[] {
                        inProjectID}, this.GetSurveyTemplatesByProjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSurveyTemplatesByProjectIDCompleted with the raw results, or does nothing
        /// without a handler.
        /// </summary>
        private void OnGetSurveyTemplatesByProjectIDOperationCompleted(object arg) {
            if ((this.GetSurveyTemplatesByProjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyTemplatesByProjectIDCompleted(this, new GetSurveyTemplatesByProjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSurveyTemplatesBySTGSurveyID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool GetSurveyTemplatesBySTGSurveyID(System.Guid inSTGSurveyID, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage) {
            // Same reply layout as GetSurveyTemplatesByProjectID, but the query key is
            // inSTGSurveyID instead of a project ID.
            object[] results = this.Invoke("GetSurveyTemplatesBySTGSurveyID", new object[] {
                        inSTGSurveyID});
            outSurveyTemplate = ((SOSurveyTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyTemplatesBySTGSurveyID(System.Guid inSTGSurveyID, System.AsyncCallback callback, object asyncState) {
            // Starts the lookup by inSTGSurveyID without blocking.
            return this.BeginInvoke("GetSurveyTemplatesBySTGSurveyID", new object[] {
                        inSTGSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetSurveyTemplatesBySTGSurveyID(System.IAsyncResult asyncResult, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage) {
            // Unpacks the three-slot reply in the same order as the blocking form.
            object[] results = this.EndInvoke(asyncResult);
            outSurveyTemplate = ((SOSurveyTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyTemplatesBySTGSurveyIDAsync(System.Guid inSTGSurveyID) {
            // Forwards with null as user state.
            this.GetSurveyTemplatesBySTGSurveyIDAsync(inSTGSurveyID, null);
        }
        
        /// <remarks/>
        public void GetSurveyTemplatesBySTGSurveyIDAsync(System.Guid inSTGSurveyID, object userState) {
            // Lazy, one-time delegate setup, matching the other operations.
            if ((this.GetSurveyTemplatesBySTGSurveyIDOperationCompleted == null)) {
                this.GetSurveyTemplatesBySTGSurveyIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyTemplatesBySTGSurveyIDOperationCompleted);
            }
            this.InvokeAsync("GetSurveyTemplatesBySTGSurveyID", new object[] {
                        inSTGSurveyID}, this.GetSurveyTemplatesBySTGSurveyIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSurveyTemplatesBySTGSurveyIDCompleted only when a handler exists.
        /// </summary>
        private void OnGetSurveyTemplatesBySTGSurveyIDOperationCompleted(object arg) {
            if ((this.GetSurveyTemplatesBySTGSurveyIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyTemplatesBySTGSurveyIDCompleted(this, new GetSurveyTemplatesBySTGSurveyIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSurveyTemplates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSurveyTemplates(int[] inSurveyTemplateIDs, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage) {
            // Sends the template ID array as one argument. The reply puts the matching templates
            // at slot 1.
            object[] results = this.Invoke("GetSurveyTemplates", new object[] {
                        inSurveyTemplateIDs});
            outSurveyTemplate = ((SOSurveyTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyTemplates(int[] inSurveyTemplateIDs, System.AsyncCallback callback, object asyncState) {
            // Begins the batch fetch by IDs. The caller must pass the returned handle to
            // EndGetSurveyTemplates.
            return this.BeginInvoke("GetSurveyTemplates", new object[] {
                        inSurveyTemplateIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetSurveyTemplates(System.IAsyncResult asyncResult, out SOSurveyTemplateWire[] outSurveyTemplate, out string outErrorMessage) {
            // Same slot order as GetSurveyTemplates: bool, template array, error text.
            object[] results = this.EndInvoke(asyncResult);
            outSurveyTemplate = ((SOSurveyTemplateWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyTemplatesAsync(int[] inSurveyTemplateIDs) {
            // Convenience overload with a null user state.
            this.GetSurveyTemplatesAsync(inSurveyTemplateIDs, null);
        }
        
        /// <remarks/>
        public void GetSurveyTemplatesAsync(int[] inSurveyTemplateIDs, object userState) {
            // Builds the completion delegate on first use and keeps it for later calls.
            if ((this.GetSurveyTemplatesOperationCompleted == null)) {
                this.GetSurveyTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetSurveyTemplates", new object[] {
                        inSurveyTemplateIDs}, this.GetSurveyTemplatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSurveyTemplatesCompleted when subscribed. Otherwise the reply is dropped.
        /// </summary>
        private void OnGetSurveyTemplatesOperationCompleted(object arg) {
            if ((this.GetSurveyTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyTemplatesCompleted(this, new GetSurveyTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSurveyTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool DeleteSurveyTemplate(int inSurveyTemplateID, out string outErrorMessage) {
            // Sends one template ID. The reply has two slots, the bool at 0 and the error text at
            // 1, with no data returned.
            object[] results = this.Invoke("DeleteSurveyTemplate", new object[] {
                        inSurveyTemplateID});
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteSurveyTemplate(int inSurveyTemplateID, System.AsyncCallback callback, object asyncState) {
            // Starts the delete without waiting. Its outcome is read by EndDeleteSurveyTemplate.
            return this.BeginInvoke("DeleteSurveyTemplate", new object[] {
                        inSurveyTemplateID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteSurveyTemplate(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Two-slot reply of the delete. Any exception from the remote call is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteSurveyTemplateAsync(int inSurveyTemplateID) {
            // Calls the overload that takes a user state, passing null.
            this.DeleteSurveyTemplateAsync(inSurveyTemplateID, null);
        }
    }
}

#pragma warning restore 1591
