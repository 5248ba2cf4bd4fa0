/*
 * Client-side proxy operations that send hierarchy, project-hierarchy and client requests to a
 * SOAP web service and unpack the replies into typed values. Most operations come in four shapes
 * that share one wire contract: a blocking call through Invoke, a Begin/End pair over BeginInvoke
 * and EndInvoke, and an event-based Async pair that reports through a Completed event. Every
 * operation reads back an object[] with the service's return value at index 0 and the out
 * parameters after it, in the order they are declared. Each request carries the
 * UserLoginInfoHeaderValue member as a SOAP header, and the reply's header is written into
 * AuthInfoHeaderValue. The login header must therefore be set before a call, and the auth header
 * only means something after one.
 */
namespace SOServices.Services.SOMain {
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// UserLoginInfoHeaderValue uses the default In direction, so whatever that member holds
        /// when the request is built is serialized into the outgoing header. AuthInfoHeaderValue is
        /// marked Out, so it is filled from the response header. The document/literal wrapped style
        /// sends the three parameters as child elements of one element named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddHierarchy(System.Guid inClientID, string inName, string inDescription, out HierarchyWire outHierarchy, out string outErrorMessage) {
            // Invoke blocks until the reply arrives and finds this method's SOAP metadata by the
            // string name, so the string must stay equal to the C# method name. The argument array
            // must follow the parameter order of the signature. A SOAP fault or transport failure
            // is thrown as an exception from here, so the bool and the error string only carry
            // outcomes that the service reports in a normal reply.
            object[] results = this.Invoke("AddHierarchy", new object[] {
                        inClientID,
                        inName,
                        inDescription});
            // The results array holds the return value first and then the out parameters in
            // declared order. For AddHierarchy that is [0] bool, [1] HierarchyWire, [2] error
            // string, so reordering the out parameters in the signature moves these indices.
            outHierarchy = ((HierarchyWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            // Both out values are assigned before the return, so they are set whether the service
            // answers true or false.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the same AddHierarchy request without blocking and returns at once. The callback
        /// runs when the reply arrives, and asyncState comes back through the IAsyncResult. The
        /// result is collected by passing that IAsyncResult to EndAddHierarchy.
        /// </summary>
        public System.IAsyncResult BeginAddHierarchy(System.Guid inClientID, string inName, string inDescription, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddHierarchy", new object[] {
                        inClientID,
                        inName,
                        inDescription}, callback, asyncState);
        }
        
        public bool EndAddHierarchy(System.IAsyncResult asyncResult, out HierarchyWire outHierarchy, out string outErrorMessage) {
            // EndInvoke waits if the call is still running and returns the same array layout as
            // the synchronous Invoke, so the indices below match AddHierarchy. An exception raised
            // during the call surfaces here instead of in BeginAddHierarchy.
            object[] results = this.EndInvoke(asyncResult);
            outHierarchy = ((HierarchyWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void AddHierarchyAsync(System.Guid inClientID, string inName, string inDescription) {
            // Forwards with a null userState, so the completion event carries no state object that
            // would tell this call apart from other pending AddHierarchy calls.
            this.AddHierarchyAsync(inClientID, inName, inDescription, null);
        }
        
        public void AddHierarchyAsync(System.Guid inClientID, string inName, string inDescription, object userState) {
            // The SendOrPostCallback is built once and cached in the field, so later calls reuse
            // the same delegate.
            if ((this.AddHierarchyOperationCompleted == null)) {
                this.AddHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddHierarchyOperationCompleted);
            }
            // InvokeAsync returns immediately. The completion is posted to the synchronization
            // context that was current when the call began, for example a UI thread, and arrives
            // through the cached callback. userState is handed back in the event args and is the
            // key that CancelAsync takes to cancel this call.
            this.InvokeAsync("AddHierarchy", new object[] {
                        inClientID,
                        inName,
                        inDescription}, this.AddHierarchyOperationCompleted, userState);
        }
        
        /// <summary>
        /// The completion arrives as InvokeCompletedEventArgs, and Error and Cancelled are
        /// forwarded together with Results. Results is not filled when the call failed or was
        /// cancelled, so a handler checks those first. When AddHierarchyCompleted is null the outcome, including any
        /// Error, is dropped without notice.
        /// </summary>
        private void OnAddHierarchyOperationCompleted(object arg) {
            // The null check runs when the call completes, not when it starts, so a handler
            // attached while the call is in flight still receives the result.
            if ((this.AddHierarchyCompleted != null)) {
                // The callback argument is the InvokeCompletedEventArgs that InvokeAsync produced;
                // its Results array has the same layout as the synchronous call's return array.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddHierarchyCompleted(this, new AddHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same header contract as AddHierarchy: the login header goes out with the request and the
        /// auth header is filled from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectHierarchyIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectHierarchyIDs(System.Guid inProjectID, out int[] outHierarchyIDs, out string outErrors) {
            // A single Guid is still wrapped in an object array, because Invoke takes all
            // arguments through one array.
            object[] results = this.Invoke("GetProjectHierarchyIDs", new object[] {
                        inProjectID});
            // Layout is [0] bool, [1] int[] of hierarchy IDs, [2] error string. An array absent
            // from the reply leaves results[1] null, so callers can see a null outHierarchyIDs as
            // well as an empty one.
            outHierarchyIDs = ((int[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the asynchronous pair; pass the returned IAsyncResult to
        /// EndGetProjectHierarchyIDs to receive the IDs and the error string.
        /// </summary>
        public System.IAsyncResult BeginGetProjectHierarchyIDs(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectHierarchyIDs", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        public bool EndGetProjectHierarchyIDs(System.IAsyncResult asyncResult, out int[] outHierarchyIDs, out string outErrors) {
            // Unpacks with the same indices as the synchronous GetProjectHierarchyIDs, so both
            // must change together if the out parameters change.
            object[] results = this.EndInvoke(asyncResult);
            outHierarchyIDs = ((int[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void GetProjectHierarchyIDsAsync(System.Guid inProjectID) {
            // Passes a null userState, leaving the completion event without a state object to
            // match it to this particular call.
            this.GetProjectHierarchyIDsAsync(inProjectID, null);
        }
        
        public void GetProjectHierarchyIDsAsync(System.Guid inProjectID, object userState) {
            // The completion delegate is created on first use and reused by later
            // GetProjectHierarchyIDsAsync calls.
            if ((this.GetProjectHierarchyIDsOperationCompleted == null)) {
                this.GetProjectHierarchyIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectHierarchyIDsOperationCompleted);
            }
            // Returns at once; GetProjectHierarchyIDsCompleted is raised on the captured
            // synchronization context once the reply or an error arrives.
            this.InvokeAsync("GetProjectHierarchyIDs", new object[] {
                        inProjectID}, this.GetProjectHierarchyIDsOperationCompleted, userState);
        }
        
        private void OnGetProjectHierarchyIDsOperationCompleted(object arg) {
            // When no handler is attached at completion time, the IDs and any Error are dropped
            // without notice.
            if ((this.GetProjectHierarchyIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectHierarchyIDsCompleted(this, new GetProjectHierarchyIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The login header is sent and the auth header read back, as for the other operations in
        /// this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetProjectHierarchies", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetProjectHierarchies(System.Guid inProjectID, int[] inHierarchies, out string outError) {
            // inHierarchies is serialized as given. A null array and an empty array are written
            // differently in the request, so the two are not interchangeable here.
            object[] results = this.Invoke("SetProjectHierarchies", new object[] {
                        inProjectID,
                        inHierarchies});
            // With only one out parameter the layout is [0] bool and [1] error string; there is no
            // third slot.
            outError = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginSetProjectHierarchies(System.Guid inProjectID, int[] inHierarchies, System.AsyncCallback callback, object asyncState) {
            // The same two arguments, in the same order as the synchronous call, are queued
            // without blocking.
            return this.BeginInvoke("SetProjectHierarchies", new object[] {
                        inProjectID,
                        inHierarchies}, callback, asyncState);
        }
        
        public bool EndSetProjectHierarchies(System.IAsyncResult asyncResult, out string outError) {
            // Reads the two-slot layout of SetProjectHierarchies; an exception from the call is
            // thrown here.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void SetProjectHierarchiesAsync(System.Guid inProjectID, int[] inHierarchies) {
            // A null userState is passed, so concurrent SetProjectHierarchiesAsync calls cannot be
            // told apart in the completion event by state.
            this.SetProjectHierarchiesAsync(inProjectID, inHierarchies, null);
        }
        
        public void SetProjectHierarchiesAsync(System.Guid inProjectID, int[] inHierarchies, object userState) {
            // Built once, then reused by every later SetProjectHierarchiesAsync call on this
            // instance.
            if ((this.SetProjectHierarchiesOperationCompleted == null)) {
                this.SetProjectHierarchiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProjectHierarchiesOperationCompleted);
            }
            // Returns immediately; the outcome arrives later through
            // SetProjectHierarchiesCompleted.
            this.InvokeAsync("SetProjectHierarchies", new object[] {
                        inProjectID,
                        inHierarchies}, this.SetProjectHierarchiesOperationCompleted, userState);
        }
        
        private void OnSetProjectHierarchiesOperationCompleted(object arg) {
            // Error and Cancelled travel with Results, so a handler checks them before reading the
            // bool or the error string.
            if ((this.SetProjectHierarchiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetProjectHierarchiesCompleted(this, new SetProjectHierarchiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The two header attributes are listed in the other order here; attribute order has no
        /// effect, and the same headers flow as for the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHierarchyData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetHierarchyData(int inHierarchyID, bool inWithTranslation, System.Guid inProjectID, out HiearchyDataWire[] outHierarchyData, out string outErrors, out UserHierarchyWire[] outUserHierarchyWire) {
            // Arguments go in signature order: the int hierarchy ID, then the bool flag, then the
            // project Guid.
            object[] results = this.Invoke("GetHierarchyData", new object[] {
                        inHierarchyID,
                        inWithTranslation,
                        inProjectID});
            // Four-slot layout: [0] bool, [1] HiearchyDataWire[], [2] error string, [3]
            // UserHierarchyWire[]. The error string sits between the two arrays because its out
            // parameter is declared between them, so the index follows declaration order, not
            // type.
            outHierarchyData = ((HiearchyDataWire[])(results[1]));
            outErrors = ((string)(results[2]));
            outUserHierarchyWire = ((UserHierarchyWire[])(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Queues the same three arguments without blocking; EndGetHierarchyData collects all three
        /// outputs.
        /// </summary>
        public System.IAsyncResult BeginGetHierarchyData(int inHierarchyID, bool inWithTranslation, System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHierarchyData", new object[] {
                        inHierarchyID,
                        inWithTranslation,
                        inProjectID}, callback, asyncState);
        }
        
        public bool EndGetHierarchyData(System.IAsyncResult asyncResult, out HiearchyDataWire[] outHierarchyData, out string outErrors, out UserHierarchyWire[] outUserHierarchyWire) {
            // Uses the same four indices as GetHierarchyData; both places must be changed together
            // if the out parameters are reordered.
            object[] results = this.EndInvoke(asyncResult);
            outHierarchyData = ((HiearchyDataWire[])(results[1]));
            outErrors = ((string)(results[2]));
            outUserHierarchyWire = ((UserHierarchyWire[])(results[3]));
            return ((bool)(results[0]));
        }
        
        public void GetHierarchyDataAsync(int inHierarchyID, bool inWithTranslation, System.Guid inProjectID) {
            // Forwards with a null userState, so the completion event carries no state object for
            // this call.
            this.GetHierarchyDataAsync(inHierarchyID, inWithTranslation, inProjectID, null);
        }
        
        public void GetHierarchyDataAsync(int inHierarchyID, bool inWithTranslation, System.Guid inProjectID, object userState) {
            // The completion delegate is created once per instance and cached for later calls.
            if ((this.GetHierarchyDataOperationCompleted == null)) {
                this.GetHierarchyDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHierarchyDataOperationCompleted);
            }
            // Returns at once; GetHierarchyDataCompleted is raised later on the captured
            // synchronization context.
            this.InvokeAsync("GetHierarchyData", new object[] {
                        inHierarchyID,
                        inWithTranslation,
                        inProjectID}, this.GetHierarchyDataOperationCompleted, userState);
        }
        
        private void OnGetHierarchyDataOperationCompleted(object arg) {
            // Nothing is raised when no handler is attached, so the data arrays and any Error are
            // discarded.
            if ((this.GetHierarchyDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHierarchyDataCompleted(this, new GetHierarchyDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateHierarchyData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateHierarchyData(int inHierarchyID, HiearchyDataWire[] inHierarchyData, out string outErrors) {
            // The HiearchyDataWire array is sent as given, after the hierarchy ID, matching the
            // signature order.
            object[] results = this.Invoke("UpdateHierarchyData", new object[] {
                        inHierarchyID,
                        inHierarchyData});
            // Only the error string comes back beside the bool, so the layout is [0] bool, [1]
            // error string.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateHierarchyData(int inHierarchyID, HiearchyDataWire[] inHierarchyData, System.AsyncCallback callback, object asyncState) {
            // Queues the update without blocking; EndUpdateHierarchyData reads the two-slot reply.
            return this.BeginInvoke("UpdateHierarchyData", new object[] {
                        inHierarchyID,
                        inHierarchyData}, callback, asyncState);
        }
        
        public bool EndUpdateHierarchyData(System.IAsyncResult asyncResult, out string outErrors) {
            // Same indices as UpdateHierarchyData; an exception raised during the call is thrown
            // here.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateHierarchyDataAsync(int inHierarchyID, HiearchyDataWire[] inHierarchyData) {
            this.UpdateHierarchyDataAsync(inHierarchyID, inHierarchyData, null);
        }
        
        public void UpdateHierarchyDataAsync(int inHierarchyID, HiearchyDataWire[] inHierarchyData, object userState) {
            // The delegate is built on the first UpdateHierarchyDataAsync call and reused
            // afterwards.
            if ((this.UpdateHierarchyDataOperationCompleted == null)) {
                this.UpdateHierarchyDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHierarchyDataOperationCompleted);
            }
            this.InvokeAsync("UpdateHierarchyData", new object[] {
                        inHierarchyID,
                        inHierarchyData}, this.UpdateHierarchyDataOperationCompleted, userState);
        }
        
        private void OnUpdateHierarchyDataOperationCompleted(object arg) {
            // With no UpdateHierarchyDataCompleted handler attached, the outcome of the update,
            // including an Error, is never seen.
            if ((this.UpdateHierarchyDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHierarchyDataCompleted(this, new UpdateHierarchyDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetHierarchyColumnData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetHierarchyColumnData(int inItemID, int inHierarchyID, out HierarchyColumnDataWire[] outData, out string outErrors) {
            // inItemID comes before inHierarchyID in the array, matching the signature; swapping
            // them would send each value in the other's element.
            object[] results = this.Invoke("GetHierarchyColumnData", new object[] {
                        inItemID,
                        inHierarchyID});
            // Layout is [0] bool, [1] HierarchyColumnDataWire[], [2] error string.
            outData = ((HierarchyColumnDataWire[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginGetHierarchyColumnData(int inItemID, int inHierarchyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHierarchyColumnData", new object[] {
                        inItemID,
                        inHierarchyID}, callback, asyncState);
        }
        
        public bool EndGetHierarchyColumnData(System.IAsyncResult asyncResult, out HierarchyColumnDataWire[] outData, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            // Mirrors the synchronous unpacking, so these indices change together with
            // GetHierarchyColumnData.
            outData = ((HierarchyColumnDataWire[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void GetHierarchyColumnDataAsync(int inItemID, int inHierarchyID) {
            this.GetHierarchyColumnDataAsync(inItemID, inHierarchyID, null);
        }
        
        public void GetHierarchyColumnDataAsync(int inItemID, int inHierarchyID, object userState) {
            // Created once per instance and shared by all later GetHierarchyColumnDataAsync calls.
            if ((this.GetHierarchyColumnDataOperationCompleted == null)) {
                this.GetHierarchyColumnDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHierarchyColumnDataOperationCompleted);
            }
            this.InvokeAsync("GetHierarchyColumnData", new object[] {
                        inItemID,
                        inHierarchyID}, this.GetHierarchyColumnDataOperationCompleted, userState);
        }
        
        private void OnGetHierarchyColumnDataOperationCompleted(object arg) {
            // A handler reads the column data only after checking Error and Cancelled, since
            // Results is not filled when the call failed or was cancelled.
            if ((this.GetHierarchyColumnDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHierarchyColumnDataCompleted(this, new GetHierarchyColumnDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClients", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetClients(out SOClientWire[] outSOClients, out string outErrorMessage) {
            // The operation takes no inputs, so an empty object array stands for the parameter
            // list.
            object[] results = this.Invoke("GetClients", new object[0]);
            // Layout is [0] bool, [1] SOClientWire[], [2] error string; the client array can be
            // null if the reply carries none.
            outSOClients = ((SOClientWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginGetClients(System.AsyncCallback callback, object asyncState) {
            // An empty argument array is queued as in the synchronous GetClients.
            return this.BeginInvoke("GetClients", new object[0], callback, asyncState);
        }
        
        public bool EndGetClients(System.IAsyncResult asyncResult, out SOClientWire[] outSOClients, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outSOClients = ((SOClientWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void GetClientsAsync() {
            this.GetClientsAsync(null);
        }
        
        public void GetClientsAsync(object userState) {
            // The delegate is built once and reused by every later GetClientsAsync call.
            if ((this.GetClientsOperationCompleted == null)) {
                this.GetClientsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientsOperationCompleted);
            }
            this.InvokeAsync("GetClients", new object[0], this.GetClientsOperationCompleted, userState);
        }
        
        private void OnGetClientsOperationCompleted(object arg) {
            // When no handler is attached at completion time, the client list and any Error are
            // dropped.
            if ((this.GetClientsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientsCompleted(this, new GetClientsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClientByID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SOClientWire GetClientByID(System.Guid inClientID, out string outErrorMessage) {
            // Unlike the bool-returning operations, this call's return value is the client itself.
            object[] results = this.Invoke("GetClientByID", new object[] {
                        inClientID});
            // With no bool flag, the layout is [0] SOClientWire and [1] error string. The returned
            // object can be null when the reply carries no client, so callers check it together
            // with outErrorMessage.
            outErrorMessage = ((string)(results[1]));
            return ((SOClientWire)(results[0]));
        }
        
        public System.IAsyncResult BeginGetClientByID(System.Guid inClientID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetClientByID", new object[] {
                        inClientID}, callback, asyncState);
        }
        
        public SOClientWire EndGetClientByID(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Same two-slot layout as GetClientByID; the client comes from index 0, not index 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((SOClientWire)(results[0]));
        }
        
        public void GetClientByIDAsync(System.Guid inClientID) {
            this.GetClientByIDAsync(inClientID, null);
        }
        
        public void GetClientByIDAsync(System.Guid inClientID, object userState) {
            // Cached after the first call, like the other completion delegates in this class.
            if ((this.GetClientByIDOperationCompleted == null)) {
                this.GetClientByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientByIDOperationCompleted);
            }
            this.InvokeAsync("GetClientByID", new object[] {
                        inClientID}, this.GetClientByIDOperationCompleted, userState);
        }
        
        private void OnGetClientByIDOperationCompleted(object arg) {
            if ((this.GetClientByIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientByIDCompleted(this, new GetClientByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClientByName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SOClientWire GetClientByName(string inClientName, out string outErrorMessage) {
            // Looks up a client by the given name string; the reply has the same two-slot shape as
            // GetClientByID.
            object[] results = this.Invoke("GetClientByName", new object[] {
                        inClientName});
            // [0] holds the SOClientWire, which can be null, and [1] the error string.
            outErrorMessage = ((string)(results[1]));
            return ((SOClientWire)(results[0]));
        }
        
        public System.IAsyncResult BeginGetClientByName(string inClientName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetClientByName", new object[] {
                        inClientName}, callback, asyncState);
        }
        
        public SOClientWire EndGetClientByName(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Reads the same layout as GetClientByName; an exception raised during the call
            // surfaces here.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((SOClientWire)(results[0]));
        }
        
        public void GetClientByNameAsync(string inClientName) {
            this.GetClientByNameAsync(inClientName, null);
        }
        
        public void GetClientByNameAsync(string inClientName, object userState) {
            // The delegate is created once and reused for later GetClientByNameAsync calls.
            if ((this.GetClientByNameOperationCompleted == null)) {
                this.GetClientByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientByNameOperationCompleted);
            }
            this.InvokeAsync("GetClientByName", new object[] {
                        inClientName}, this.GetClientByNameOperationCompleted, userState);
        }
        
        private void OnGetClientByNameOperationCompleted(object arg) {
            if ((this.GetClientByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientByNameCompleted(this, new GetClientByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckClientNamesAviability", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckClientNamesAviability(string inClientName, string inClientEnglishName, out string outErrorMessage) {
            // Both name strings are sent in signature order: inClientName first, then
            // inClientEnglishName.
            object[] results = this.Invoke("CheckClientNamesAviability", new object[] {
                        inClientName,
                        inClientEnglishName});
            // Layout is [0] bool and [1] error string; the bool is returned exactly as the service
            // sent it.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckClientNamesAviability(string inClientName, string inClientEnglishName, System.AsyncCallback callback, object asyncState) {
            // Queues the two names in the same order as the synchronous call.
            return this.BeginInvoke("CheckClientNamesAviability", new object[] {
                        inClientName,
                        inClientEnglishName}, callback, asyncState);
        }
        
        public bool EndCheckClientNamesAviability(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Two-slot unpacking identical to CheckClientNamesAviability.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void CheckClientNamesAviabilityAsync(string inClientName, string inClientEnglishName) {
            this.CheckClientNamesAviabilityAsync(inClientName, inClientEnglishName, null);
        }
        
        public void CheckClientNamesAviabilityAsync(string inClientName, string inClientEnglishName, object userState) {
            // Created on first use and reused by later CheckClientNamesAviabilityAsync calls.
            if ((this.CheckClientNamesAviabilityOperationCompleted == null)) {
                this.CheckClientNamesAviabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckClientNamesAviabilityOperationCompleted);
            }
            this.InvokeAsync("CheckClientNamesAviability", new object[] {
                        inClientName,
                        inClientEnglishName}, this.CheckClientNamesAviabilityOperationCompleted, userState);
        }
        
        private void OnCheckClientNamesAviabilityOperationCompleted(object arg) {
            // Without a CheckClientNamesAviabilityCompleted handler, the answer and any Error are
            // discarded.
            if ((this.CheckClientNamesAviabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckClientNamesAviabilityCompleted(this, new CheckClientNamesAviabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckProjectNamesAviability", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckProjectNamesAviability(string inProjectName, System.Guid inClientID, out string outErrorMessage) {
            // Arguments mix a string and a Guid: the project name first, then the client ID, as in
            // the signature.
            object[] results = this.Invoke("CheckProjectNamesAviability", new object[] {
                        inProjectName,
                        inClientID});
            // Layout is [0] bool and [1] error string.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckProjectNamesAviability(string inProjectName, System.Guid inClientID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckProjectNamesAviability", new object[] {
                        inProjectName,
                        inClientID}, callback, asyncState);
        }
        
        public bool EndCheckProjectNamesAviability(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Same indices as CheckProjectNamesAviability; both must change together.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void CheckProjectNamesAviabilityAsync(string inProjectName, System.Guid inClientID) {
            this.CheckProjectNamesAviabilityAsync(inProjectName, inClientID, null);
        }
        
        public void CheckProjectNamesAviabilityAsync(string inProjectName, System.Guid inClientID, object userState) {
            // Built once per instance and shared by later CheckProjectNamesAviabilityAsync calls.
            if ((this.CheckProjectNamesAviabilityOperationCompleted == null)) {
                this.CheckProjectNamesAviabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckProjectNamesAviabilityOperationCompleted);
            }
            this.InvokeAsync("CheckProjectNamesAviability", new object[] {
                        inProjectName,
                        inClientID}, this.CheckProjectNamesAviabilityOperationCompleted, userState);
        }
        
        private void OnCheckProjectNamesAviabilityOperationCompleted(object arg) {
            // The answer reaches callers only through CheckProjectNamesAviabilityCompleted; with
            // no handler attached it is dropped.
            if ((this.CheckProjectNamesAviabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckProjectNamesAviabilityCompleted(this, new CheckProjectNamesAviabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertClient", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertClient(System.Guid inClientID, string inClientName, string inDescription, int inFalgs, string inURL, string inClientEnglishName, out SOClientWire outClient, out string outErrorMessage) {
            // Six arguments go in signature order. inFalgs is sent as a plain int, and the caller
            // supplies inClientID for the new client rather than receiving one back.
            object[] results = this.Invoke("InsertClient", new object[] {
                        inClientID,
                        inClientName,
                        inDescription,
                        inFalgs,
                        inURL,
                        inClientEnglishName});
            // Layout is [0] bool, [1] SOClientWire as returned by the service, [2] error string.
            outClient = ((SOClientWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
    }
}
