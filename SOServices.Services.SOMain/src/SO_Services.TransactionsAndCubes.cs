/*
 * Client-side SOAP operations for creating, changing, listing and deleting scheduled transactions
 * and cubes, each offered in three calling styles over the inherited SoapHttpClientProtocol. The
 * blocking form sends the request through Invoke and unpacks the returned object array, where slot
 * 0 is the bool success flag and the later slots are the out parameters in declaration order.
 * Begin/End pairs follow the IAsyncResult pattern. The Async/On...Completed pairs use event-based
 * calls whose completion comes back through a lazily created SendOrPostCallback and is raised as a
 * typed completed event. Warning 1591 (missing XML comments on public members) is switched off
 * here and restored after the class.
 */
#pragma warning disable 1591

namespace SOServices.Services.SOMain {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void InsertTransactionAsync(string inName, string inProperties, System.Guid inProjectID, int inIntervalType, System.DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, System.DateTime inLastRun, string inTransactionParams, object userState) {
            // The callback delegate is built on first use and stored in a field, so later calls of
            // this operation reuse the same instance instead of allocating one each time.
            if ((this.InsertTransactionOperationCompleted == null)) {
                this.InsertTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertTransactionOperationCompleted);
            }
            // InvokeAsync finds the request shape by this name string, so the string must match a
            // method of this class that carries the SOAP metadata. The array items are serialized
            // by position, so their order has to follow that method's in-parameters. userState
            // rides along with the call and comes back unchanged in the completed event.
            this.InvokeAsync("InsertTransaction", new object[] {
                        inName,
                        inProperties,
                        inProjectID,
                        inIntervalType,
                        inTimeOfDay,
                        inHoursToRun,
                        inDaysToRun,
                        inLastRun,
                        inTransactionParams}, this.InsertTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// InvokeAsync posts completion here, normally on the synchronization context captured when
        /// the call started, so a UI client's handlers run on its own thread. The untyped arg is
        /// rewrapped in the operation-specific args type.
        /// </summary>
        private void OnInsertTransactionOperationCompleted(object arg) {
            // With no subscriber, the response is dropped without notice, including any failure
            // held in invokeArgs.Error.
            if ((this.InsertTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged. A
                // subscriber has to look at Error and Cancelled itself before using the results.
                this.InsertTransactionCompleted(this, new InsertTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateTransaction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool UpdateTransaction(int inTransactionID, string inName, string inProperties, int inIntervalType, System.DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, System.DateTime inLastRun, string inTransactionParams, out string outErrorMessage) {
            // Invoke blocks until the response arrives, and a SOAP fault or transport failure
            // surfaces as an exception here rather than as a false return. The
            // UserLoginInfoHeaderValue member is sent with the request. AuthInfoHeaderValue is
            // marked Out, so after the call it holds whatever header the response carried.
            object[] results = this.Invoke("UpdateTransaction", new object[] {
                        inTransactionID,
                        inName,
                        inProperties,
                        inIntervalType,
                        inTimeOfDay,
                        inHoursToRun,
                        inDaysToRun,
                        inLastRun,
                        inTransactionParams});
            // The result array holds the bool return at index 0, followed by the out parameters.
            // With one out string the array has two items: a reply of { false, "text" } sets
            // outErrorMessage to "text" and returns false.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateTransaction(int inTransactionID, string inName, string inProperties, int inIntervalType, System.DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, System.DateTime inLastRun, string inTransactionParams, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The returned IAsyncResult must later go to
            // EndUpdateTransaction, which is where the results and any exception come out.
            return this.BeginInvoke("UpdateTransaction", new object[] {
                        inTransactionID,
                        inName,
                        inProperties,
                        inIntervalType,
                        inTimeOfDay,
                        inHoursToRun,
                        inDaysToRun,
                        inLastRun,
                        inTransactionParams}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateTransaction(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // EndInvoke waits if the call is still running and rethrows a failure of the call. It
            // needs the IAsyncResult that BeginUpdateTransaction returned on this same proxy
            // instance.
            object[] results = this.EndInvoke(asyncResult);
            // Same layout as the blocking call: index 0 is the success flag and index 1 is the
            // error text.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateTransactionAsync(int inTransactionID, string inName, string inProperties, int inIntervalType, System.DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, System.DateTime inLastRun, string inTransactionParams) {
            // Forwards with a null userState, so the completed event reports a null UserState and
            // handlers cannot tell concurrent calls of this operation apart by it.
            this.UpdateTransactionAsync(inTransactionID, inName, inProperties, inIntervalType, inTimeOfDay, inHoursToRun, inDaysToRun, inLastRun, inTransactionParams, null);
        }

        /// <remarks/>
        public void UpdateTransactionAsync(int inTransactionID, string inName, string inProperties, int inIntervalType, System.DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, System.DateTime inLastRun, string inTransactionParams, object userState) {
            // Lazy, one-time creation of the completion delegate, as in the other event-based
            // operations.
            if ((this.UpdateTransactionOperationCompleted == null)) {
                this.UpdateTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTransactionOperationCompleted);
            }
            // This argument list duplicates the ones in UpdateTransaction and
            // BeginUpdateTransaction. A change to the parameters has to be made in all three, or
            // the styles will send different requests.
            this.InvokeAsync("UpdateTransaction", new object[] {
                        inTransactionID,
                        inName,
                        inProperties,
                        inIntervalType,
                        inTimeOfDay,
                        inHoursToRun,
                        inDaysToRun,
                        inLastRun,
                        inTransactionParams}, this.UpdateTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called when the UpdateTransaction request finishes. It only relays the outcome to
        /// subscribers of UpdateTransactionCompleted.
        /// </summary>
        private void OnUpdateTransactionOperationCompleted(object arg) {
            if ((this.UpdateTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args give handlers the same bool-and-message results the blocking call
                // unpacks, reached through Results.
                this.UpdateTransactionCompleted(this, new UpdateTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteTransaction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool DeleteTransaction(int inTransactionID, out string outErrorMessage) {
            // The request carries only the ID. The server's answer comes back as the bool plus
            // message, and a fault throws instead.
            object[] results = this.Invoke("DeleteTransaction", new object[] {
                        inTransactionID});
            // Index 1 is the only out value. A false return with a message means the server
            // declined, not that the transport failed.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteTransaction(int inTransactionID, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of DeleteTransaction. Pair it with EndDeleteTransaction on the
            // same proxy.
            return this.BeginInvoke("DeleteTransaction", new object[] {
                        inTransactionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteTransaction(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Rethrows any failure of the call, and otherwise unpacks the same two slots as
            // DeleteTransaction.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteTransactionAsync(int inTransactionID) {
            // Convenience overload with a null userState.
            this.DeleteTransactionAsync(inTransactionID, null);
        }

        /// <remarks/>
        public void DeleteTransactionAsync(int inTransactionID, object userState) {
            // Creates the DeleteTransaction completion delegate once and keeps it for later calls.
            if ((this.DeleteTransactionOperationCompleted == null)) {
                this.DeleteTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteTransactionOperationCompleted);
            }
            // The single ID is wrapped in a one-item array because InvokeAsync takes the
            // in-parameters as an object array.
            this.InvokeAsync("DeleteTransaction", new object[] {
                        inTransactionID}, this.DeleteTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays DeleteTransaction completion. Nothing happens if no handler is attached.
        /// </summary>
        private void OnDeleteTransactionOperationCompleted(object arg) {
            if ((this.DeleteTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results are passed through unchanged for the handler to read.
                this.DeleteTransactionCompleted(this, new DeleteTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTransactionsByProjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool GetTransactionsByProjectID(System.Guid inProjectID, out SOTransactionWire[] outTransactions, out string outErrorMessage) {
            // The only in-parameter is the project Guid. The response has three slots instead of
            // two because the method has two out parameters.
            object[] results = this.Invoke("GetTransactionsByProjectID", new object[] {
                        inProjectID});
            // Index 1 is the transaction array and index 2 the message. A reply of { true,
            // two-item array, null } yields two transactions and a null message. If the response
            // carries no array, the cast yields null rather than an empty array.
            outTransactions = ((SOTransactionWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTransactionsByProjectID(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the project listing. EndGetTransactionsByProjectID reads the
            // same three slots.
            return this.BeginInvoke("GetTransactionsByProjectID", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetTransactionsByProjectID(System.IAsyncResult asyncResult, out SOTransactionWire[] outTransactions, out string outErrorMessage) {
            // Waits for or collects the finished call, rethrowing its failure before any slot is
            // read.
            object[] results = this.EndInvoke(asyncResult);
            // Same slot order as the blocking form: flag, array, message.
            outTransactions = ((SOTransactionWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetTransactionsByProjectIDAsync(System.Guid inProjectID) {
            // Forwards with a null userState.
            this.GetTransactionsByProjectIDAsync(inProjectID, null);
        }

        /// <remarks/>
        public void GetTransactionsByProjectIDAsync(System.Guid inProjectID, object userState) {
            // One-time creation of the listing's completion delegate.
            if ((this.GetTransactionsByProjectIDOperationCompleted == null)) {
                this.GetTransactionsByProjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransactionsByProjectIDOperationCompleted);
            }
            // The Guid is boxed into the argument array in the same position the blocking call
            // uses.
            this.InvokeAsync("GetTransactionsByProjectID", new object[] {
                        inProjectID}, this.GetTransactionsByProjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the listing result. The transaction array is reached through the typed args built
        /// below.
        /// </summary>
        private void OnGetTransactionsByProjectIDOperationCompleted(object arg) {
            if ((this.GetTransactionsByProjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded so handlers can skip reading results after a
                // failed call.
                this.GetTransactionsByProjectIDCompleted(this, new GetTransactionsByProjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertTransactionSurveys", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool InsertTransactionSurveys(int inTransactionID, System.Guid[] inSTGSurveyIDs, out string outErrorMessage) {
            // The Guid array is placed in the argument list as one item, not spread out, so the
            // request has two parameters however many survey IDs it holds.
            object[] results = this.Invoke("InsertTransactionSurveys", new object[] {
                        inTransactionID,
                        inSTGSurveyIDs});
            // A single bool and message come back for the whole batch of IDs.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertTransactionSurveys(int inTransactionID, System.Guid[] inSTGSurveyIDs, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. As in the blocking call, the array is one argument slot.
            return this.BeginInvoke("InsertTransactionSurveys", new object[] {
                        inTransactionID,
                        inSTGSurveyIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsertTransactionSurveys(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Unpacks the same flag and message after EndInvoke returns.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertTransactionSurveysAsync(int inTransactionID, System.Guid[] inSTGSurveyIDs) {
            // Forwards with a null userState.
            this.InsertTransactionSurveysAsync(inTransactionID, inSTGSurveyIDs, null);
        }

        /// <remarks/>
        public void InsertTransactionSurveysAsync(int inTransactionID, System.Guid[] inSTGSurveyIDs, object userState) {
            // One-time creation of this operation's completion delegate.
            if ((this.InsertTransactionSurveysOperationCompleted == null)) {
                this.InsertTransactionSurveysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertTransactionSurveysOperationCompleted);
            }
            // The transaction ID and the survey ID array travel as two positional items.
            this.InvokeAsync("InsertTransactionSurveys", new object[] {
                        inTransactionID,
                        inSTGSurveyIDs}, this.InsertTransactionSurveysOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays completion to InsertTransactionSurveysCompleted subscribers, if any.
        /// </summary>
        private void OnInsertTransactionSurveysOperationCompleted(object arg) {
            if ((this.InsertTransactionSurveysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the flag and message through Results.
                this.InsertTransactionSurveysCompleted(this, new InsertTransactionSurveysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertCube", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertCube(string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, out SOCubeWire outCube, out string outErrorMessage) {
            // Five positional arguments in the order of the method's parameters. The Out header is
            // refreshed from the response, as in the other operations.
            object[] results = this.Invoke("InsertCube", new object[] {
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags});
            // The result array is { success, cube, message }. outCube is the cube as the response
            // describes it, read from index 1 before the message at index 2.
            outCube = ((SOCubeWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertCube(string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of InsertCube, with the same five-argument order.
            return this.BeginInvoke("InsertCube", new object[] {
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsertCube(System.IAsyncResult asyncResult, out SOCubeWire outCube, out string outErrorMessage) {
            // Rethrows a failed call, then unpacks cube and message in the same order as
            // InsertCube.
            object[] results = this.EndInvoke(asyncResult);
            // If the reply holds no cube in slot 1, the cast yields null.
            outCube = ((SOCubeWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertCubeAsync(string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags) {
            // Forwards with a null userState.
            this.InsertCubeAsync(inName, inProperties, inProjectID, inType, inFlags, null);
        }

        /// <remarks/>
        public void InsertCubeAsync(string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, object userState) {
            // One-time creation of InsertCube's completion delegate.
            if ((this.InsertCubeOperationCompleted == null)) {
                this.InsertCubeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertCubeOperationCompleted);
            }
            // The argument order must stay the same as in InsertCube and BeginInsertCube.
            this.InvokeAsync("InsertCube", new object[] {
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags}, this.InsertCubeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays InsertCube completion. The created cube is reached through the typed args.
        /// </summary>
        private void OnInsertCubeOperationCompleted(object arg) {
            if ((this.InsertCubeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Outcome fields are forwarded unchanged.
                this.InsertCubeCompleted(this, new InsertCubeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateCube", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool UpdateCube(int inCubeID, string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, bool inRecreateTables, out string outErrorMessage) {
            // inRecreateTables is the last of seven positional arguments. This list is repeated in
            // BeginUpdateCube and UpdateCubeAsync, so a change to the parameters must be mirrored
            // in both.
            object[] results = this.Invoke("UpdateCube", new object[] {
                        inCubeID,
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags,
                        inRecreateTables});
            // Only a flag and message come back. The updated cube is not returned, unlike
            // InsertCube.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateCube(int inCubeID, string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, bool inRecreateTables, System.AsyncCallback callback, object asyncState) {
            // Non-blocking UpdateCube, with the same seven arguments in the same order.
            return this.BeginInvoke("UpdateCube", new object[] {
                        inCubeID,
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags,
                        inRecreateTables}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateCube(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Collects the finished call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateCubeAsync(int inCubeID, string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, bool inRecreateTables) {
            // Forwards with a null userState.
            this.UpdateCubeAsync(inCubeID, inName, inProperties, inProjectID, inType, inFlags, inRecreateTables, null);
        }

        /// <remarks/>
        public void UpdateCubeAsync(int inCubeID, string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, bool inRecreateTables, object userState) {
            // One-time creation of UpdateCube's completion delegate.
            if ((this.UpdateCubeOperationCompleted == null)) {
                this.UpdateCubeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateCubeOperationCompleted);
            }
            // Argument order mirrors the blocking UpdateCube.
            this.InvokeAsync("UpdateCube", new object[] {
                        inCubeID,
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags,
                        inRecreateTables}, this.UpdateCubeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays UpdateCube completion to its event, if anyone is subscribed.
        /// </summary>
        private void OnUpdateCubeOperationCompleted(object arg) {
            if ((this.UpdateCubeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged.
                this.UpdateCubeCompleted(this, new UpdateCubeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpgradeCube", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool UpgradeCube(int inCubeID, string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, out string outErrorMessage) {
            // The argument list matches UpdateCube without inRecreateTables, but it is sent under
            // the UpgradeCube operation name, so the server treats it as a separate operation.
            object[] results = this.Invoke("UpgradeCube", new object[] {
                        inCubeID,
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags});
            // Flag at index 0, message at index 1.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpgradeCube(int inCubeID, string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, System.AsyncCallback callback, object asyncState) {
            // Non-blocking UpgradeCube with the same six arguments.
            return this.BeginInvoke("UpgradeCube", new object[] {
                        inCubeID,
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpgradeCube(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Collects the finished call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpgradeCubeAsync(int inCubeID, string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags) {
            // Forwards with a null userState.
            this.UpgradeCubeAsync(inCubeID, inName, inProperties, inProjectID, inType, inFlags, null);
        }

        /// <remarks/>
        public void UpgradeCubeAsync(int inCubeID, string inName, string inProperties, System.Guid inProjectID, int inType, int inFlags, object userState) {
            // One-time creation of UpgradeCube's completion delegate.
            if ((this.UpgradeCubeOperationCompleted == null)) {
                this.UpgradeCubeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeCubeOperationCompleted);
            }
            // The six items must keep the order used by UpgradeCube.
            this.InvokeAsync("UpgradeCube", new object[] {
                        inCubeID,
                        inName,
                        inProperties,
                        inProjectID,
                        inType,
                        inFlags}, this.UpgradeCubeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays UpgradeCube completion.
        /// </summary>
        private void OnUpgradeCubeOperationCompleted(object arg) {
            if ((this.UpgradeCubeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The outcome goes to UpgradeCubeCompleted subscribers unchanged.
                this.UpgradeCubeCompleted(this, new UpgradeCubeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteCube", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool DeleteCube(int inCubeID, out string outErrorMessage) {
            // DeleteCube and DeleteCubeTable have the same signature and differ only in this name
            // string, so a wrong string would quietly invoke the other operation.
            object[] results = this.Invoke("DeleteCube", new object[] {
                        inCubeID});
            // Flag and message are unpacked as in the other single-message operations.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteCube(int inCubeID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking DeleteCube. Collect it with EndDeleteCube.
            return this.BeginInvoke("DeleteCube", new object[] {
                        inCubeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteCube(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Collects the finished call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteCubeAsync(int inCubeID) {
            // Forwards with a null userState.
            this.DeleteCubeAsync(inCubeID, null);
        }

        /// <remarks/>
        public void DeleteCubeAsync(int inCubeID, object userState) {
            // One-time creation of DeleteCube's completion delegate.
            if ((this.DeleteCubeOperationCompleted == null)) {
                this.DeleteCubeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCubeOperationCompleted);
            }
            // The ID is the only argument.
            this.InvokeAsync("DeleteCube", new object[] {
                        inCubeID}, this.DeleteCubeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays DeleteCube completion.
        /// </summary>
        private void OnDeleteCubeOperationCompleted(object arg) {
            if ((this.DeleteCubeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome to subscribers unchanged.
                this.DeleteCubeCompleted(this, new DeleteCubeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteCubeTable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool DeleteCubeTable(int inCubeID, out string outErrorMessage) {
            // Same one-ID request shape as DeleteCube, but a separate operation name. Keep the two
            // strings distinct when editing.
            object[] results = this.Invoke("DeleteCubeTable", new object[] {
                        inCubeID});
            // Flag at index 0, message at index 1.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteCubeTable(int inCubeID, System.AsyncCallback callback, object asyncState) {
            // Non-blocking DeleteCubeTable.
            return this.BeginInvoke("DeleteCubeTable", new object[] {
                        inCubeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteCubeTable(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Collects the finished call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteCubeTableAsync(int inCubeID) {
            // Forwards with a null userState.
            this.DeleteCubeTableAsync(inCubeID, null);
        }

        /// <remarks/>
        public void DeleteCubeTableAsync(int inCubeID, object userState) {
            // One-time creation of DeleteCubeTable's completion delegate.
            if ((this.DeleteCubeTableOperationCompleted == null)) {
                this.DeleteCubeTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCubeTableOperationCompleted);
            }
            // The operation name here must match the blocking method's, not DeleteCube.
            this.InvokeAsync("DeleteCubeTable", new object[] {
                        inCubeID}, this.DeleteCubeTableOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays DeleteCubeTable completion.
        /// </summary>
        private void OnDeleteCubeTableOperationCompleted(object arg) {
            if ((this.DeleteCubeTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The outcome is forwarded unchanged.
                this.DeleteCubeTableCompleted(this, new DeleteCubeTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ClearCubeTableData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool ClearCubeTableData(int[] inCubeIDs, out string outErrorMessage) {
            // The ID array is one argument slot, and a single flag and message come back for the
            // whole batch, so a false result does not say which IDs were affected.
            object[] results = this.Invoke("ClearCubeTableData", new object[] {
                        inCubeIDs});
            // Index 1 holds the batch-wide message.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClearCubeTableData(int[] inCubeIDs, System.AsyncCallback callback, object asyncState) {
            // Non-blocking ClearCubeTableData, with the array as one slot.
            return this.BeginInvoke("ClearCubeTableData", new object[] {
                        inCubeIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndClearCubeTableData(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Collects the finished call and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ClearCubeTableDataAsync(int[] inCubeIDs) {
            // Forwards with a null userState.
            this.ClearCubeTableDataAsync(inCubeIDs, null);
        }

        /// <remarks/>
        public void ClearCubeTableDataAsync(int[] inCubeIDs, object userState) {
            // One-time creation of ClearCubeTableData's completion delegate.
            if ((this.ClearCubeTableDataOperationCompleted == null)) {
                this.ClearCubeTableDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearCubeTableDataOperationCompleted);
            }
            // Passes the array reference as the single argument.
            this.InvokeAsync("ClearCubeTableData", new object[] {
                        inCubeIDs}, this.ClearCubeTableDataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays ClearCubeTableData completion, the last of the event-based operations here.
        /// </summary>
        private void OnClearCubeTableDataOperationCompleted(object arg) {
            if ((this.ClearCubeTableDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The batch outcome reaches handlers with Error and Cancelled unchanged.
                this.ClearCubeTableDataCompleted(this, new ClearCubeTableDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
