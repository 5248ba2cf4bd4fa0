/*
 * Client-side SOAP stubs for a remote service's DummyFunction, login, URL lookup, hierarchy,
 * project and logo-size operations, most of them offered in three calling styles on the same proxy
 * instance. The synchronous method calls Invoke, which sends the request and blocks until the
 * reply comes back as an object array. It then takes index 0 as the return value and the following
 * indexes as out parameters, in the order they are declared. The Begin/End pair splits the same
 * exchange around an IAsyncResult. The event-based Async pair routes completion through a delegate
 * cached in a field into a private On...OperationCompleted handler, which raises the matching
 * ...Completed event. Every synchronous method here except GetSTGServerURL sends the
 * UserLoginInfoHeaderValue header and reads AuthInfoHeaderValue back from the response, so those
 * header properties are state shared by all calls on one instance.
 */
namespace SOServices.Services.SOMain {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {

        #region
        /// <remarks/>
        public System.IAsyncResult BeginDummyFunction(eTranslationColumns inTranslationColumns, MonthDescription inMonthDescription, eSOItemType inSOItemType, eExecutionCubeKnownColumns inECubeColums, eAnswerDataCubeKnownColumns inADCubeColums, eAnswerDataCubeMeasurements inADMCubeColums, eAttachmentsCubeKnownColumns inATCubeColumns, eScoreDataCubeKnownColumns inSCubeColumns, eScoreDataCubeMeasurements inSCubeMe, eScoreInfoKnownCube inSICubeColumns, eScoreInfoKnownCubeMeasurements inSIMCubeColumns, eVAnswerScoreDataCubeKnownColumns inVASDCubeColumns, eVAnswerScoreDataCubeMeasurements inVASDMCubeColumns, eCubeFlags inCubeFlags, eProjectFlags inProjectFlags, eCubeKnownTypes inCubeKnownTypes, eAttachmentsCubeMeasurements inAtcMeasurements, System.AsyncCallback callback, object asyncState) {
            // Starts the DummyFunction exchange without blocking. The seventeen arguments are
            // matched to the operation's parameters by position in this object array, so their
            // order here matters and a mix-up would not be caught at compile time. The returned
            // IAsyncResult is what EndDummyFunction needs later to collect the reply.
            return this.BeginInvoke("DummyFunction", new object[] {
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
                        inAtcMeasurements}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDummyFunction(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the exchange has finished if it has not already, and rethrows
            // any fault that occurred during it. In that case nothing below runs.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the operation's boolean return value. DummyFunction has no out values,
            // so no other slot is read.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DummyFunctionAsync(eTranslationColumns inTranslationColumns, MonthDescription inMonthDescription, eSOItemType inSOItemType, eExecutionCubeKnownColumns inECubeColums, eAnswerDataCubeKnownColumns inADCubeColums, eAnswerDataCubeMeasurements inADMCubeColums, eAttachmentsCubeKnownColumns inATCubeColumns, eScoreDataCubeKnownColumns inSCubeColumns, eScoreDataCubeMeasurements inSCubeMe, eScoreInfoKnownCube inSICubeColumns, eScoreInfoKnownCubeMeasurements inSIMCubeColumns, eVAnswerScoreDataCubeKnownColumns inVASDCubeColumns, eVAnswerScoreDataCubeMeasurements inVASDMCubeColumns, eCubeFlags inCubeFlags, eProjectFlags inProjectFlags, eCubeKnownTypes inCubeKnownTypes, eAttachmentsCubeMeasurements inAtcMeasurements) {
            // This overload passes a null user state. A DummyFunctionCompleted handler therefore
            // cannot tell apart several calls started this way by their UserState.
            this.DummyFunctionAsync(inTranslationColumns, inMonthDescription, inSOItemType, inECubeColums, inADCubeColums, inADMCubeColums, inATCubeColumns, inSCubeColumns, inSCubeMe, inSICubeColumns, inSIMCubeColumns, inVASDCubeColumns, inVASDMCubeColumns, inCubeFlags, inProjectFlags, inCubeKnownTypes, inAtcMeasurements, null);
        }
        
        /// <remarks/>
        public void DummyFunctionAsync(eTranslationColumns inTranslationColumns, MonthDescription inMonthDescription, eSOItemType inSOItemType, eExecutionCubeKnownColumns inECubeColums, eAnswerDataCubeKnownColumns inADCubeColums, eAnswerDataCubeMeasurements inADMCubeColums, eAttachmentsCubeKnownColumns inATCubeColumns, eScoreDataCubeKnownColumns inSCubeColumns, eScoreDataCubeMeasurements inSCubeMe, eScoreInfoKnownCube inSICubeColumns, eScoreInfoKnownCubeMeasurements inSIMCubeColumns, eVAnswerScoreDataCubeKnownColumns inVASDCubeColumns, eVAnswerScoreDataCubeMeasurements inVASDMCubeColumns, eCubeFlags inCubeFlags, eProjectFlags inProjectFlags, eCubeKnownTypes inCubeKnownTypes, eAttachmentsCubeMeasurements inAtcMeasurements, object userState) {
            // The completion delegate is created on the first event-based call and kept in this
            // field. Every later DummyFunctionAsync call on the same proxy reuses it instead of
            // allocating a new one.
            if ((this.DummyFunctionOperationCompleted == null)) {
                this.DummyFunctionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDummyFunctionOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or an error arrives, it calls the cached
            // delegate with an InvokeCompletedEventArgs that carries the results, the error, the
            // cancellation flag and the userState passed here.
            this.InvokeAsync("DummyFunction", new object[] {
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
                        inAtcMeasurements}, this.DummyFunctionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base class's completion callback to the public event. arg is the
        /// InvokeCompletedEventArgs that InvokeAsync builds, so the cast below relies on that.
        /// </summary>
        private void OnDummyFunctionOperationCompleted(object arg) {
            // With no subscriber attached, the reply is dropped, including any error it carries,
            // and nothing else observes it.
            if ((this.DummyFunctionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args receive the raw results array unchanged, so the boolean return
                // sits at index 0 for whoever reads it, next to Error, Cancelled and the caller's
                // UserState.
                this.DummyFunctionCompleted(this, new DummyFunctionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSTGServerURL", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSTGServerURL() {
            // Sends an empty argument list. This method declares no SOAP header attribute, so
            // UserLoginInfoHeaderValue is not sent and AuthInfoHeaderValue is not updated by this
            // call.
            object[] results = this.Invoke("GetSTGServerURL", new object[0]);
            // The single reply value is the URL string. A null in that slot passes through as
            // null, because a cast to string accepts it.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSTGServerURL(System.AsyncCallback callback, object asyncState) {
            // Starts the same argument-free request as GetSTGServerURL, with the result collected
            // later by EndGetSTGServerURL.
            return this.BeginInvoke("GetSTGServerURL", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetSTGServerURL(System.IAsyncResult asyncResult) {
            // Blocks if needed, rethrows any fault from the exchange, then unpacks the same single
            // string slot as the synchronous form.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSTGServerURLAsync() {
            // Delegates with a null user state, like every parameterless Async overload in this
            // class.
            this.GetSTGServerURLAsync(null);
        }
        
        /// <remarks/>
        public void GetSTGServerURLAsync(object userState) {
            // Lazily caches the completion delegate, so repeated event-based calls share one
            // instance.
            if ((this.GetSTGServerURLOperationCompleted == null)) {
                this.GetSTGServerURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSTGServerURLOperationCompleted);
            }
            // Completion arrives in OnGetSTGServerURLOperationCompleted through the delegate
            // cached just above.
            this.InvokeAsync("GetSTGServerURL", new object[0], this.GetSTGServerURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSTGServerURLCompleted with the string reply inside its results array. The
        /// whole step is skipped when no handler is attached.
        /// </summary>
        private void OnGetSTGServerURLOperationCompleted(object arg) {
            if ((this.GetSTGServerURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender passed to handlers is this proxy, so a handler can read its header
                // properties or start a follow-up call.
                this.GetSTGServerURLCompleted(this, new GetSTGServerURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSTGAPIURL", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetSTGAPIURL(out string outExtRefNum, out string outSTGAPIURL, out string outErrorMessage, out SOClientWire outClientWire, out User outUser) {
            // The request body is empty; the only caller-supplied data is the
            // UserLoginInfoHeaderValue header. When the reply returns, the AuthInfoHeaderValue
            // response header is written back onto the proxy before Invoke returns.
            object[] results = this.Invoke("GetSTGAPIURL", new object[0]);
            // Reply layout: 0 is the success flag, 1 the external reference number, 2 the API URL,
            // 3 the error message, 4 the client wire and 5 the user. This matches the out
            // parameters in declaration order.
            outExtRefNum = ((string)(results[1]));
            outSTGAPIURL = ((string)(results[2]));
            outErrorMessage = ((string)(results[3]));
            // Casts to class types accept null. A missing client or user therefore arrives as null
            // rather than throwing, and callers have to check the boolean and the error text
            // before relying on these.
            outClientWire = ((SOClientWire)(results[4]));
            outUser = ((User)(results[5]));
            // The boolean is read last because C# requires every out parameter to be assigned
            // before the method returns. Its value does not depend on the slots read above.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSTGAPIURL(System.AsyncCallback callback, object asyncState) {
            // BeginInvoke looks up the operation's metadata by this name, so the header attributes
            // declared on the synchronous GetSTGAPIURL also apply to this request and to its End
            // call.
            return this.BeginInvoke("GetSTGAPIURL", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetSTGAPIURL(System.IAsyncResult asyncResult, out string outExtRefNum, out string outSTGAPIURL, out string outErrorMessage, out SOClientWire outClientWire, out User outUser) {
            // Unpacks the same six-slot reply as the synchronous form. If the exchange failed,
            // EndInvoke throws before any out parameter is assigned.
            object[] results = this.EndInvoke(asyncResult);
            outExtRefNum = ((string)(results[1]));
            outSTGAPIURL = ((string)(results[2]));
            outErrorMessage = ((string)(results[3]));
            outClientWire = ((SOClientWire)(results[4]));
            outUser = ((User)(results[5]));
            // The success flag at index 0 is returned after all five out values have been filled.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetSTGAPIURLAsync() {
            // Delegates with a null user state, so concurrent parameterless calls cannot be told
            // apart in the completion event.
            this.GetSTGAPIURLAsync(null);
        }
        
        /// <remarks/>
        public void GetSTGAPIURLAsync(object userState) {
            // Creates the completion delegate on first use and reuses it for every later
            // GetSTGAPIURLAsync call on this proxy.
            if ((this.GetSTGAPIURLOperationCompleted == null)) {
                this.GetSTGAPIURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSTGAPIURLOperationCompleted);
            }
            // The request is the same empty body with headers as the synchronous call; results
            // come back only through GetSTGAPIURLCompleted.
            this.InvokeAsync("GetSTGAPIURL", new object[0], this.GetSTGAPIURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the base class's completion to the public GetSTGAPIURLCompleted event.
        /// </summary>
        private void OnGetSTGAPIURLOperationCompleted(object arg) {
            if ((this.GetSTGAPIURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args get the whole six-slot results array. Anything that reads them
                // must follow the same index layout as the synchronous method.
                this.GetSTGAPIURLCompleted(this, new GetSTGAPIURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Login", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Login(out string outErrorMessage) {
            // Whatever UserLoginInfoHeaderValue holds at this moment is the only caller data the
            // request carries, because the argument list is empty.
            object[] results = this.Invoke("Login", new object[0]);
            // Index 1 holds the error text and index 0 the success flag. Any AuthInfoHeaderValue
            // header in the reply has already been stored on the proxy by the time these are read.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogin(System.AsyncCallback callback, object asyncState) {
            // Starts Login without blocking. The same header attributes apply because the metadata
            // is looked up by the operation name.
            return this.BeginInvoke("Login", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndLogin(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // EndInvoke rethrows a failed exchange. Otherwise the two-slot reply is unpacked as in
            // Login.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void LoginAsync() {
            // Delegates with a null user state.
            this.LoginAsync(null);
        }
        
        /// <remarks/>
        public void LoginAsync(object userState) {
            // Caches the completion delegate on the first event-based login and reuses it
            // afterwards.
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            // Login's success flag and error text reach the caller only through LoginCompleted.
            this.InvokeAsync("Login", new object[0], this.LoginOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the base class's completion to LoginCompleted. If no handler is attached, the
        /// outcome, including an error, is discarded.
        /// </summary>
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // LoginCompletedEventArgs receives the results array with the success flag at 0
                // and the error text at 1.
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHierarchiesByIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetHierarchiesByIDs(int[] inHierarchyIDs, bool inLoad, out HierarchyWire[] outHierarchies, out string outErrorMessage) {
            // The hierarchy IDs go out as one array argument, followed by the inLoad flag. An
            // empty or null array is sent as it is, and the reply for that case is decided by the
            // service.
            object[] results = this.Invoke("GetHierarchiesByIDs", new object[] {
                        inHierarchyIDs,
                        inLoad});
            // Reply layout: 0 is the success flag, 1 the hierarchy array and 2 the error message.
            outHierarchies = ((HierarchyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            // Returned after both out values are set, as C# requires.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetHierarchiesByIDs(int[] inHierarchyIDs, bool inLoad, System.AsyncCallback callback, object asyncState) {
            // Starts the same two-argument request in the same positional order, to be finished by
            // EndGetHierarchiesByIDs.
            return this.BeginInvoke("GetHierarchiesByIDs", new object[] {
                        inHierarchyIDs,
                        inLoad}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetHierarchiesByIDs(System.IAsyncResult asyncResult, out HierarchyWire[] outHierarchies, out string outErrorMessage) {
            // Blocks until the reply is in, rethrowing any fault, then unpacks the three slots.
            object[] results = this.EndInvoke(asyncResult);
            outHierarchies = ((HierarchyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetHierarchiesByIDsAsync(int[] inHierarchyIDs, bool inLoad) {
            // Delegates with a null user state.
            this.GetHierarchiesByIDsAsync(inHierarchyIDs, inLoad, null);
        }
        
        /// <remarks/>
        public void GetHierarchiesByIDsAsync(int[] inHierarchyIDs, bool inLoad, object userState) {
            // Creates the completion delegate once per proxy and reuses it.
            if ((this.GetHierarchiesByIDsOperationCompleted == null)) {
                this.GetHierarchiesByIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHierarchiesByIDsOperationCompleted);
            }
            // Sends the ID array and load flag in the same order as the synchronous form. The
            // reply is reported through GetHierarchiesByIDsCompleted.
            this.InvokeAsync("GetHierarchiesByIDs", new object[] {
                        inHierarchyIDs,
                        inLoad}, this.GetHierarchiesByIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the base class's completion result to the public event.
        /// </summary>
        private void OnGetHierarchiesByIDsOperationCompleted(object arg) {
            if ((this.GetHierarchiesByIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives the raw array, so the hierarchies are at index 1 and the
                // error text at index 2.
                this.GetHierarchiesByIDsCompleted(this, new GetHierarchiesByIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectsByHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectsByHierarchy(int inHierarchyID, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // Sends a single hierarchy ID, boxed into the argument array.
            object[] results = this.Invoke("GetProjectsByHierarchy", new object[] {
                        inHierarchyID});
            // Reply layout: 0 is the success flag, 1 the project array and 2 the error text.
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectsByHierarchy(int inHierarchyID, System.AsyncCallback callback, object asyncState) {
            // Starts the same single-argument request asynchronously.
            return this.BeginInvoke("GetProjectsByHierarchy", new object[] {
                        inHierarchyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectsByHierarchy(System.IAsyncResult asyncResult, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // Rethrows a failed exchange; otherwise unpacks the three-slot reply.
            object[] results = this.EndInvoke(asyncResult);
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectsByHierarchyAsync(int inHierarchyID) {
            // Delegates with a null user state.
            this.GetProjectsByHierarchyAsync(inHierarchyID, null);
        }
        
        /// <remarks/>
        public void GetProjectsByHierarchyAsync(int inHierarchyID, object userState) {
            // Creates the completion delegate once and caches it for later calls.
            if ((this.GetProjectsByHierarchyOperationCompleted == null)) {
                this.GetProjectsByHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectsByHierarchyOperationCompleted);
            }
            // Starts the request and routes its completion to
            // OnGetProjectsByHierarchyOperationCompleted.
            this.InvokeAsync("GetProjectsByHierarchy", new object[] {
                        inHierarchyID}, this.GetProjectsByHierarchyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays completion to GetProjectsByHierarchyCompleted, or drops it when there is no
        /// subscriber.
        /// </summary>
        private void OnGetProjectsByHierarchyOperationCompleted(object arg) {
            if ((this.GetProjectsByHierarchyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The project array travels inside the results array at index 1.
                this.GetProjectsByHierarchyCompleted(this, new GetProjectsByHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHierarchies", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetHierarchies(System.Guid inClientID, bool inLoad, out HierarchyWire[] outHierarchies, out string outErrorMessage) {
            // Selects hierarchies by a client GUID plus the load flag, where GetHierarchiesByIDs
            // takes explicit IDs instead. Both share the same reply shape.
            object[] results = this.Invoke("GetHierarchies", new object[] {
                        inClientID,
                        inLoad});
            // Reply layout: 0 is the success flag, 1 the hierarchy array and 2 the error text, the
            // same as GetHierarchiesByIDs.
            outHierarchies = ((HierarchyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetHierarchies(System.Guid inClientID, bool inLoad, System.AsyncCallback callback, object asyncState) {
            // Starts the GUID-and-flag request asynchronously, with arguments in the same order.
            return this.BeginInvoke("GetHierarchies", new object[] {
                        inClientID,
                        inLoad}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetHierarchies(System.IAsyncResult asyncResult, out HierarchyWire[] outHierarchies, out string outErrorMessage) {
            // Rethrows a failed exchange, then unpacks the three slots.
            object[] results = this.EndInvoke(asyncResult);
            outHierarchies = ((HierarchyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetHierarchiesAsync(System.Guid inClientID, bool inLoad) {
            // Delegates with a null user state.
            this.GetHierarchiesAsync(inClientID, inLoad, null);
        }
        
        /// <remarks/>
        public void GetHierarchiesAsync(System.Guid inClientID, bool inLoad, object userState) {
            // Creates the completion delegate on first use only.
            if ((this.GetHierarchiesOperationCompleted == null)) {
                this.GetHierarchiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHierarchiesOperationCompleted);
            }
            // Completion is delivered to OnGetHierarchiesOperationCompleted through the cached
            // delegate.
            this.InvokeAsync("GetHierarchies", new object[] {
                        inClientID,
                        inLoad}, this.GetHierarchiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion to GetHierarchiesCompleted when a handler is attached.
        /// </summary>
        private void OnGetHierarchiesOperationCompleted(object arg) {
            if ((this.GetHierarchiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler sees the raw three-slot results array.
                this.GetHierarchiesCompleted(this, new GetHierarchiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHierarchiesLocation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetHierarchiesLocation(int inLocationID, System.Guid inClientID, bool inLoad, out HierarchyWire[] outHierarchies, out string outErrorMessage) {
            // Arguments are sent in the order location ID, client GUID, load flag. The array is
            // object-typed, so swapping two entries would compile and only go wrong on the wire.
            object[] results = this.Invoke("GetHierarchiesLocation", new object[] {
                        inLocationID,
                        inClientID,
                        inLoad});
            // Reply layout: 0 is the success flag, 1 the hierarchy array and 2 the error text.
            outHierarchies = ((HierarchyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetHierarchiesLocation(int inLocationID, System.Guid inClientID, bool inLoad, System.AsyncCallback callback, object asyncState) {
            // Builds the three arguments in the same order as the synchronous method.
            return this.BeginInvoke("GetHierarchiesLocation", new object[] {
                        inLocationID,
                        inClientID,
                        inLoad}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetHierarchiesLocation(System.IAsyncResult asyncResult, out HierarchyWire[] outHierarchies, out string outErrorMessage) {
            // Rethrows a failed exchange, then unpacks the same three slots.
            object[] results = this.EndInvoke(asyncResult);
            outHierarchies = ((HierarchyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetHierarchiesLocationAsync(int inLocationID, System.Guid inClientID, bool inLoad) {
            // Delegates with a null user state.
            this.GetHierarchiesLocationAsync(inLocationID, inClientID, inLoad, null);
        }
        
        /// <remarks/>
        public void GetHierarchiesLocationAsync(int inLocationID, System.Guid inClientID, bool inLoad, object userState) {
            // Caches the completion delegate on first use.
            if ((this.GetHierarchiesLocationOperationCompleted == null)) {
                this.GetHierarchiesLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHierarchiesLocationOperationCompleted);
            }
            // Starts the request; the outcome arrives only through
            // GetHierarchiesLocationCompleted.
            this.InvokeAsync("GetHierarchiesLocation", new object[] {
                        inLocationID,
                        inClientID,
                        inLoad}, this.GetHierarchiesLocationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base class's completion to the public event.
        /// </summary>
        private void OnGetHierarchiesLocationOperationCompleted(object arg) {
            if ((this.GetHierarchiesLocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args receive the raw results array, the error, the cancellation flag
                // and the user state.
                this.GetHierarchiesLocationCompleted(this, new GetHierarchiesLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetConfigLogoSize", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetConfigLogoSize(out int outConfigLogoWidth, out int outConfigLogoHeight, out string outErrors) {
            // Takes no arguments and returns the configured logo width and height.
            object[] results = this.Invoke("GetConfigLogoSize", new object[0]);
            // Index 1 is the width and index 2 the height. Unboxing casts to int throw if a slot
            // holds null, rather than giving zero.
            outConfigLogoWidth = ((int)(results[1]));
            outConfigLogoHeight = ((int)(results[2]));
            // Index 3 holds the error text, named outErrors here instead of outErrorMessage as in
            // the other operations.
            outErrors = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetConfigLogoSize(System.AsyncCallback callback, object asyncState) {
            // Starts the same argument-free request with its headers, without blocking.
            return this.BeginInvoke("GetConfigLogoSize", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetConfigLogoSize(System.IAsyncResult asyncResult, out int outConfigLogoWidth, out int outConfigLogoHeight, out string outErrors) {
            // Rethrows a failed exchange before any out value is set, then unpacks the four slots.
            object[] results = this.EndInvoke(asyncResult);
            outConfigLogoWidth = ((int)(results[1]));
            outConfigLogoHeight = ((int)(results[2]));
            outErrors = ((string)(results[3]));
            // The success flag at index 0 is returned after the sizes and the error text.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetConfigLogoSizeAsync() {
            // Delegates with a null user state.
            this.GetConfigLogoSizeAsync(null);
        }
        
        /// <remarks/>
        public void GetConfigLogoSizeAsync(object userState) {
            // Creates the completion delegate once per proxy.
            if ((this.GetConfigLogoSizeOperationCompleted == null)) {
                this.GetConfigLogoSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetConfigLogoSizeOperationCompleted);
            }
            // Sends the empty request and reports back through GetConfigLogoSizeCompleted.
            this.InvokeAsync("GetConfigLogoSize", new object[0], this.GetConfigLogoSizeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to the public event, or drops it when there are no handlers.
        /// </summary>
        private void OnGetConfigLogoSizeOperationCompleted(object arg) {
            if ((this.GetConfigLogoSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The width and height stay boxed in the results array the handler receives, at
                // indexes 1 and 2.
                this.GetConfigLogoSizeCompleted(this, new GetConfigLogoSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateHierarchy(HierarchyWire ioHierarchy, out string outErrorMessage) {
            // ioHierarchy is only sent. The reply holds just the success flag at index 0 and error
            // text at index 1, so no updated copy of the hierarchy flows back into the caller's
            // object.
            object[] results = this.Invoke("UpdateHierarchy", new object[] {
                        ioHierarchy});
            // The error text is the only out value.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateHierarchy(HierarchyWire ioHierarchy, System.AsyncCallback callback, object asyncState) {
            // Sends the hierarchy object asynchronously; the reply has the same two-slot shape.
            return this.BeginInvoke("UpdateHierarchy", new object[] {
                        ioHierarchy}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateHierarchy(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Rethrows a failed exchange, then reads the error text and the success flag.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateHierarchyAsync(HierarchyWire ioHierarchy) {
            // Delegates with a null user state.
            this.UpdateHierarchyAsync(ioHierarchy, null);
        }
        
        /// <remarks/>
        public void UpdateHierarchyAsync(HierarchyWire ioHierarchy, object userState) {
            // Creates the completion delegate on the first event-based update and reuses it.
            if ((this.UpdateHierarchyOperationCompleted == null)) {
                this.UpdateHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHierarchyOperationCompleted);
            }
            // The hierarchy is serialized when the request is sent, and the result comes back
            // through UpdateHierarchyCompleted.
            this.InvokeAsync("UpdateHierarchy", new object[] {
                        ioHierarchy}, this.UpdateHierarchyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the update's completion to the public event.
        /// </summary>
        private void OnUpdateHierarchyOperationCompleted(object arg) {
            if ((this.UpdateHierarchyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler's results array carries the success flag at 0 and the error text at
                // 1.
                this.UpdateHierarchyCompleted(this, new UpdateHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool DeleteHierarchy(int inHierarchyID, out string outErrorMessage) {
            // The attributes are listed here in a different order from the other operations, but
            // attribute order has no effect. The same headers are sent and received, and only the
            // hierarchy ID goes in the body.
            object[] results = this.Invoke("DeleteHierarchy", new object[] {
                        inHierarchyID});
            // Index 1 is the error text and index 0 the success flag.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteHierarchy(int inHierarchyID, System.AsyncCallback callback, object asyncState) {
            // Starts the delete asynchronously with the single boxed ID.
            return this.BeginInvoke("DeleteHierarchy", new object[] {
                        inHierarchyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteHierarchy(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Rethrows a failed exchange, then unpacks the two-slot reply.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteHierarchyAsync(int inHierarchyID) {
            // Delegates with a null user state.
            this.DeleteHierarchyAsync(inHierarchyID, null);
        }
        
        /// <remarks/>
        public void DeleteHierarchyAsync(int inHierarchyID, object userState) {
            // Creates the completion delegate on first use and caches it.
            if ((this.DeleteHierarchyOperationCompleted == null)) {
                this.DeleteHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHierarchyOperationCompleted);
            }
            // The delete's outcome is reported only through DeleteHierarchyCompleted.
            this.InvokeAsync("DeleteHierarchy", new object[] {
                        inHierarchyID}, this.DeleteHierarchyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion to DeleteHierarchyCompleted. With no handler attached, both
        /// success and failure go unobserved.
        /// </summary>
        private void OnDeleteHierarchyOperationCompleted(object arg) {
            if ((this.DeleteHierarchyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler receives the results array, error, cancellation flag and the
                // caller's user state.
                this.DeleteHierarchyCompleted(this, new DeleteHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        #endregion
    }
}
