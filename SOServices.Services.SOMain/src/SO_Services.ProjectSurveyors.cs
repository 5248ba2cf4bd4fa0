/*
 * Client-side SOAP calls for project surveyor records, user hierarchies and client logo and report
 * data. Each operation comes in the three calling styles of SoapHttpClientProtocol: a blocking
 * method, a Begin/End pair, and an event-based Async method whose completion is raised as a
 * ...Completed event. Every blocking and End method unpacks the object array from Invoke or
 * EndInvoke, where slot 0 is the web method's return value and the later slots are its out values
 * in declaration order. Each call sends the UserLoginInfoHeaderValue member as a request header
 * and fills AuthInfoHeaderValue from the response header. Each Async path creates one
 * SendOrPostCallback per operation on first use, and that callback leads through an
 * On...OperationCompleted method to the matching event.
 */
namespace SOServices.Services.SOMain {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Before sending, the framework copies the UserLoginInfoHeaderValue member into a SOAP
        /// request header. After the reply, the Out-direction attribute makes it store the response
        /// header in AuthInfoHeaderValue. Document/literal wrapped style puts the Guid inside an
        /// element named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectSurveyorsTrimmed", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetProjectSurveyorsTrimmed(System.Guid inProjectID, out SOProjectSurveyorWire[] outSurveyors, out string outErrorMessage) {
            // Invoke blocks until the reply arrives. A SOAP fault or a transport failure comes out
            // as an exception, not as a false return. The string must equal this method's own
            // name, because the base class looks up the attributes and parameter layout by that
            // name.
            object[] results = this.Invoke("GetProjectSurveyorsTrimmed", new object[] {
                        inProjectID});
            // results holds the bool at [0], the surveyor array at [1] and the error text at [2],
            // matching the order of the out parameters. Reordering those parameters means changing
            // these indices, and the same ones in EndGetProjectSurveyorsTrimmed.
            outSurveyors = ((SOProjectSurveyorWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The returned IAsyncResult must later be passed
        /// to EndGetProjectSurveyorsTrimmed to collect the outputs. callback runs once the reply is
        /// in, with asyncState available on the result.
        /// </summary>
        public System.IAsyncResult BeginGetProjectSurveyorsTrimmed(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectSurveyorsTrimmed", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        public bool EndGetProjectSurveyorsTrimmed(System.IAsyncResult asyncResult, out SOProjectSurveyorWire[] outSurveyors, out string outErrorMessage) {
            // EndInvoke waits if the call has not finished and rethrows any error raised during
            // it. The slot layout read below is the same as in the blocking method.
            object[] results = this.EndInvoke(asyncResult);
            outSurveyors = ((SOProjectSurveyorWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState. The base class tracks pending calls by their state object, so
        /// a second overlapping call with the same state is refused. Use the other overload with a
        /// distinct state to run several calls at once.
        /// </summary>
        public void GetProjectSurveyorsTrimmedAsync(System.Guid inProjectID) {
            this.GetProjectSurveyorsTrimmedAsync(inProjectID, null);
        }
        
        public void GetProjectSurveyorsTrimmedAsync(System.Guid inProjectID, object userState) {
            // The completion delegate is built on the first Async call and kept for every later
            // call of this operation on the same client instance.
            if ((this.GetProjectSurveyorsTrimmedOperationCompleted == null)) {
                this.GetProjectSurveyorsTrimmedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectSurveyorsTrimmedOperationCompleted);
            }
            // The base class sends the completion through the SendOrPostCallback. This lets it run
            // on the synchronization context captured when the call began, for example a UI
            // thread.
            this.InvokeAsync("GetProjectSurveyorsTrimmed", new object[] {
                        inProjectID}, this.GetProjectSurveyorsTrimmedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous GetProjectSurveyorsTrimmed finishes. If no handler is attached
        /// to GetProjectSurveyorsTrimmedCompleted, the outcome is dropped without notice, including
        /// any error.
        /// </summary>
        private void OnGetProjectSurveyorsTrimmedOperationCompleted(object arg) {
            if ((this.GetProjectSurveyorsTrimmedCompleted != null)) {
                // Results has the same slot layout as the blocking call. Error and Cancelled are
                // passed on unchanged, so a handler should check them before reading results.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectSurveyorsTrimmedCompleted(this, new GetProjectSurveyorsTrimmedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same header pair as the other operations. This one sends five scalar inputs and gets
        /// back one SOProjectSurveyorWire rather than an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsProjectSurveyor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool InsProjectSurveyor(System.Guid inProjectId, string inGroupID, bool inIsGroup, int inType, int inFlags, out SOProjectSurveyorWire outProjectSurveyor, out string outErrorMessage) {
            // The five values go into the array in parameter order, and the serializer maps them
            // to wrapped elements by position. Adding or reordering a parameter needs the same
            // change here, in BeginInsProjectSurveyor and in InsProjectSurveyorAsync.
            object[] results = this.Invoke("InsProjectSurveyor", new object[] {
                        inProjectId,
                        inGroupID,
                        inIsGroup,
                        inType,
                        inFlags});
            // Slot [1] is cast to a single SOProjectSurveyorWire. If the method's out type
            // changes, this cast must change too.
            outProjectSurveyor = ((SOProjectSurveyorWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of InsProjectSurveyor. The argument array must keep the same order as
        /// in the blocking method.
        /// </summary>
        public System.IAsyncResult BeginInsProjectSurveyor(System.Guid inProjectId, string inGroupID, bool inIsGroup, int inType, int inFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsProjectSurveyor", new object[] {
                        inProjectId,
                        inGroupID,
                        inIsGroup,
                        inType,
                        inFlags}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the outcome of BeginInsProjectSurveyor. It blocks if the call is still running
        /// and throws if the call failed.
        /// </summary>
        public bool EndInsProjectSurveyor(System.IAsyncResult asyncResult, out SOProjectSurveyorWire outProjectSurveyor, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outProjectSurveyor = ((SOProjectSurveyorWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Short overload that uses a null userState, so only one such call per client can be
        /// pending at a time.
        /// </summary>
        public void InsProjectSurveyorAsync(System.Guid inProjectId, string inGroupID, bool inIsGroup, int inType, int inFlags) {
            this.InsProjectSurveyorAsync(inProjectId, inGroupID, inIsGroup, inType, inFlags, null);
        }
        
        public void InsProjectSurveyorAsync(System.Guid inProjectId, string inGroupID, bool inIsGroup, int inType, int inFlags, object userState) {
            // Created on first use, then reused for every later InsProjectSurveyorAsync call on
            // this instance.
            if ((this.InsProjectSurveyorOperationCompleted == null)) {
                this.InsProjectSurveyorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsProjectSurveyorOperationCompleted);
            }
            this.InvokeAsync("InsProjectSurveyor", new object[] {
                        inProjectId,
                        inGroupID,
                        inIsGroup,
                        inType,
                        inFlags}, this.InsProjectSurveyorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the finished call to InsProjectSurveyorCompleted. If nothing has subscribed,
        /// the result is discarded.
        /// </summary>
        private void OnInsProjectSurveyorOperationCompleted(object arg) {
            if ((this.InsProjectSurveyorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsProjectSurveyorCompleted(this, new InsProjectSurveyorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// These attributes are listed in a different order than in the neighbouring methods, which
        /// has no effect. The framework reads them as a set.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsProjectSurveyors", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsProjectSurveyors(SOProjectSurveyorWire[] inProjectSurveyors, out string outErrorMessage) {
            // The whole array is sent as one argument in a single request. The method has no
            // record output, so results holds only the bool and the error text.
            object[] results = this.Invoke("InsProjectSurveyors", new object[] {
                        inProjectSurveyors});
            // With only one out value, the error text sits at [1] here, not at [2] as in the
            // surveyor lookups.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form of InsProjectSurveyors. The array is handed to BeginInvoke as-is, as the
        /// single argument.
        /// </summary>
        public System.IAsyncResult BeginInsProjectSurveyors(SOProjectSurveyorWire[] inProjectSurveyors, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsProjectSurveyors", new object[] {
                        inProjectSurveyors}, callback, asyncState);
        }
        
        /// <summary>
        /// Must read the same two slots as the blocking InsProjectSurveyors: bool at [0], error
        /// text at [1].
        /// </summary>
        public bool EndInsProjectSurveyors(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Uses a null userState, so it counts as the one pending null-state call for this client.
        /// </summary>
        public void InsProjectSurveyorsAsync(SOProjectSurveyorWire[] inProjectSurveyors) {
            this.InsProjectSurveyorsAsync(inProjectSurveyors, null);
        }
        
        public void InsProjectSurveyorsAsync(SOProjectSurveyorWire[] inProjectSurveyors, object userState) {
            // Delegate for the event path of InsProjectSurveyors, made once per instance.
            if ((this.InsProjectSurveyorsOperationCompleted == null)) {
                this.InsProjectSurveyorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsProjectSurveyorsOperationCompleted);
            }
            this.InvokeAsync("InsProjectSurveyors", new object[] {
                        inProjectSurveyors}, this.InsProjectSurveyorsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsProjectSurveyorsCompleted with the raw results, the error, the cancelled flag
        /// and the caller's state. The args are only built when a handler exists.
        /// </summary>
        private void OnInsProjectSurveyorsOperationCompleted(object arg) {
            if ((this.InsProjectSurveyorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsProjectSurveyorsCompleted(this, new InsProjectSurveyorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a project Guid and an int type, and returns only a success flag and an error text.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelAllProjectSurveyors", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelAllProjectSurveyors(System.Guid inProjectID, int inType, out string outErrorMessage) {
            // Argument order is project id first, then type. The server-side parameters are
            // matched by this position.
            object[] results = this.Invoke("DelAllProjectSurveyors", new object[] {
                        inProjectID,
                        inType});
            // No data output, so the error text is at [1].
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form. Pair it with EndDelAllProjectSurveyors to get the outcome and surface any
        /// exception.
        /// </summary>
        public System.IAsyncResult BeginDelAllProjectSurveyors(System.Guid inProjectID, int inType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DelAllProjectSurveyors", new object[] {
                        inProjectID,
                        inType}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed. Any fault or transport error from the call is thrown
        /// here, not from the Begin call.
        /// </summary>
        public bool EndDelAllProjectSurveyors(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Delegates to the full overload with a null state object.
        /// </summary>
        public void DelAllProjectSurveyorsAsync(System.Guid inProjectID, int inType) {
            this.DelAllProjectSurveyorsAsync(inProjectID, inType, null);
        }
        
        public void DelAllProjectSurveyorsAsync(System.Guid inProjectID, int inType, object userState) {
            // Lazily builds the callback shared by every DelAllProjectSurveyorsAsync call on this
            // instance.
            if ((this.DelAllProjectSurveyorsOperationCompleted == null)) {
                this.DelAllProjectSurveyorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelAllProjectSurveyorsOperationCompleted);
            }
            this.InvokeAsync("DelAllProjectSurveyors", new object[] {
                        inProjectID,
                        inType}, this.DelAllProjectSurveyorsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's completion argument into DelAllProjectSurveyorsCompletedEventArgs
        /// and raises the event, if any handler is attached.
        /// </summary>
        private void OnDelAllProjectSurveyorsOperationCompleted(object arg) {
            if ((this.DelAllProjectSurveyorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DelAllProjectSurveyorsCompleted(this, new DelAllProjectSurveyorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like DelAllProjectSurveyors, but it also sends a string group id between the project id
        /// and the type.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelProjectSurveyor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool DelProjectSurveyor(System.Guid inProjectID, string inGroupID, int inType, out string outErrorMessage) {
            // The three values are sent in the order project id, group id, type. The Begin and
            // Async forms use the same order.
            object[] results = this.Invoke("DelProjectSurveyor", new object[] {
                        inProjectID,
                        inGroupID,
                        inType});
            // Only an error text comes back besides the bool, at slot [1].
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. The IAsyncResult must be passed to EndDelProjectSurveyor.
        /// </summary>
        public System.IAsyncResult BeginDelProjectSurveyor(System.Guid inProjectID, string inGroupID, int inType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DelProjectSurveyor", new object[] {
                        inProjectID,
                        inGroupID,
                        inType}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the bool and the error text from the finished call, blocking until it ends.
        /// </summary>
        public bool EndDelProjectSurveyor(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload. Overlapping calls through it on one client are refused by the
        /// base class.
        /// </summary>
        public void DelProjectSurveyorAsync(System.Guid inProjectID, string inGroupID, int inType) {
            this.DelProjectSurveyorAsync(inProjectID, inGroupID, inType, null);
        }
        
        public void DelProjectSurveyorAsync(System.Guid inProjectID, string inGroupID, int inType, object userState) {
            // Callback creation happens once, on the first DelProjectSurveyorAsync call.
            if ((this.DelProjectSurveyorOperationCompleted == null)) {
                this.DelProjectSurveyorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelProjectSurveyorOperationCompleted);
            }
            this.InvokeAsync("DelProjectSurveyor", new object[] {
                        inProjectID,
                        inGroupID,
                        inType}, this.DelProjectSurveyorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion relay for DelProjectSurveyor. Without a subscriber the outcome is lost.
        /// </summary>
        private void OnDelProjectSurveyorOperationCompleted(object arg) {
            if ((this.DelProjectSurveyorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DelProjectSurveyorCompleted(this, new DelProjectSurveyorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends both the current type (inType) and the replacement type (inNewType) for a project
        /// and group id.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdProjectSurveyorType", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool UpdProjectSurveyorType(System.Guid inProjectID, string inGroupID, int inType, int inNewType, out string outErrorMessage) {
            // inType precedes inNewType in the array. Swapping them here would swap which value
            // the service receives as the new one.
            object[] results = this.Invoke("UpdProjectSurveyorType", new object[] {
                        inProjectID,
                        inGroupID,
                        inType,
                        inNewType});
            // The error text is at [1], since this operation returns no data.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form with the same four arguments, in the same order as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginUpdProjectSurveyorType(System.Guid inProjectID, string inGroupID, int inType, int inNewType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdProjectSurveyorType", new object[] {
                        inProjectID,
                        inGroupID,
                        inType,
                        inNewType}, callback, asyncState);
        }
        
        /// <summary>
        /// Same slot layout as UpdProjectSurveyorType: bool first, then the error text.
        /// </summary>
        public bool EndUpdProjectSurveyorType(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload below with a null state object.
        /// </summary>
        public void UpdProjectSurveyorTypeAsync(System.Guid inProjectID, string inGroupID, int inType, int inNewType) {
            this.UpdProjectSurveyorTypeAsync(inProjectID, inGroupID, inType, inNewType, null);
        }
        
        public void UpdProjectSurveyorTypeAsync(System.Guid inProjectID, string inGroupID, int inType, int inNewType, object userState) {
            // The delegate is built once and reused for all later asynchronous type updates on
            // this instance.
            if ((this.UpdProjectSurveyorTypeOperationCompleted == null)) {
                this.UpdProjectSurveyorTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdProjectSurveyorTypeOperationCompleted);
            }
            this.InvokeAsync("UpdProjectSurveyorType", new object[] {
                        inProjectID,
                        inGroupID,
                        inType,
                        inNewType}, this.UpdProjectSurveyorTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion data in UpdProjectSurveyorTypeCompletedEventArgs and raises the
        /// event when it has handlers.
        /// </summary>
        private void OnUpdProjectSurveyorTypeOperationCompleted(object arg) {
            if ((this.UpdProjectSurveyorTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdProjectSurveyorTypeCompleted(this, new UpdProjectSurveyorTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only a group id, with no project id or type, and returns a flag and an error text.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DelProjectSurveyorFull", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelProjectSurveyorFull(string inGroupID, out string outErrorMessage) {
            // The single string is the only argument. A null value is handed to the serializer
            // as-is.
            object[] results = this.Invoke("DelProjectSurveyorFull", new object[] {
                        inGroupID});
            // The error text sits at [1] and the flag at [0].
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts DelProjectSurveyorFull without waiting. Finish it with EndDelProjectSurveyorFull.
        /// </summary>
        public System.IAsyncResult BeginDelProjectSurveyorFull(string inGroupID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DelProjectSurveyorFull", new object[] {
                        inGroupID}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the reply is in and rethrows any failure from the call.
        /// </summary>
        public bool EndDelProjectSurveyorFull(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-state shortcut. Only one such call per client may be pending.
        /// </summary>
        public void DelProjectSurveyorFullAsync(string inGroupID) {
            this.DelProjectSurveyorFullAsync(inGroupID, null);
        }
        
        public void DelProjectSurveyorFullAsync(string inGroupID, object userState) {
            // Built on first use and then shared by every DelProjectSurveyorFullAsync call.
            if ((this.DelProjectSurveyorFullOperationCompleted == null)) {
                this.DelProjectSurveyorFullOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelProjectSurveyorFullOperationCompleted);
            }
            this.InvokeAsync("DelProjectSurveyorFull", new object[] {
                        inGroupID}, this.DelProjectSurveyorFullOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the finished call to DelProjectSurveyorFullCompleted. It does nothing when no
        /// handler is attached.
        /// </summary>
        private void OnDelProjectSurveyorFullOperationCompleted(object arg) {
            if ((this.DelProjectSurveyorFullCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DelProjectSurveyorFullCompleted(this, new DelProjectSurveyorFullCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends one UserHierarchyWire object, which the serializer writes as nested XML inside the
        /// wrapper element.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsUserHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsUserHierarchy(UserHierarchyWire inUserHierarchy, out string outErrors) {
            // The out value here is named outErrors rather than outErrorMessage, but it is read
            // the same way.
            object[] results = this.Invoke("InsUserHierarchy", new object[] {
                        inUserHierarchy});
            // The error text is at [1], because the operation returns no record.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form for InsUserHierarchy. The argument array has the single object only.
        /// </summary>
        public System.IAsyncResult BeginInsUserHierarchy(UserHierarchyWire inUserHierarchy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsUserHierarchy", new object[] {
                        inUserHierarchy}, callback, asyncState);
        }
        
        /// <summary>
        /// The slots read here must stay aligned with the blocking InsUserHierarchy.
        /// </summary>
        public bool EndInsUserHierarchy(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Uses a null userState, like every short Async overload here.
        /// </summary>
        public void InsUserHierarchyAsync(UserHierarchyWire inUserHierarchy) {
            this.InsUserHierarchyAsync(inUserHierarchy, null);
        }
        
        public void InsUserHierarchyAsync(UserHierarchyWire inUserHierarchy, object userState) {
            // Delegate for the InsUserHierarchy event path, created once per instance.
            if ((this.InsUserHierarchyOperationCompleted == null)) {
                this.InsUserHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsUserHierarchyOperationCompleted);
            }
            this.InvokeAsync("InsUserHierarchy", new object[] {
                        inUserHierarchy}, this.InsUserHierarchyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsUserHierarchyCompleted with the results, error, cancelled flag and state
        /// passed through unchanged.
        /// </summary>
        private void OnInsUserHierarchyOperationCompleted(object arg) {
            if ((this.InsUserHierarchyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsUserHierarchyCompleted(this, new InsUserHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a user id string and an inIsGroup flag, and returns an array of UserHierarchyWire
        /// plus an error text.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUserHierarchy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool GetUserHierarchy(string inUserID, bool inIsGroup, out UserHierarchyWire[] outUserHierarchies, out string outErrors) {
            // The user id is sent first and the flag second, in the same order as in the Begin and
            // Async forms.
            object[] results = this.Invoke("GetUserHierarchy", new object[] {
                        inUserID,
                        inIsGroup});
            // The array is at [1] and the error text at [2]. The bool result stays at [0].
            outUserHierarchies = ((UserHierarchyWire[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. Pass the result to EndGetUserHierarchy.
        /// </summary>
        public System.IAsyncResult BeginGetUserHierarchy(string inUserID, bool inIsGroup, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserHierarchy", new object[] {
                        inUserID,
                        inIsGroup}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same three slots as GetUserHierarchy, waiting for the call if needed.
        /// </summary>
        public bool EndGetUserHierarchy(System.IAsyncResult asyncResult, out UserHierarchyWire[] outUserHierarchies, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outUserHierarchies = ((UserHierarchyWire[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null state, so overlapping calls need the other overload.
        /// </summary>
        public void GetUserHierarchyAsync(string inUserID, bool inIsGroup) {
            this.GetUserHierarchyAsync(inUserID, inIsGroup, null);
        }
        
        public void GetUserHierarchyAsync(string inUserID, bool inIsGroup, object userState) {
            // Lazily creates the callback reused by all GetUserHierarchyAsync calls.
            if ((this.GetUserHierarchyOperationCompleted == null)) {
                this.GetUserHierarchyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserHierarchyOperationCompleted);
            }
            this.InvokeAsync("GetUserHierarchy", new object[] {
                        inUserID,
                        inIsGroup}, this.GetUserHierarchyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds GetUserHierarchyCompletedEventArgs from the base class's completion data. It only
        /// does so when a handler is attached.
        /// </summary>
        private void OnGetUserHierarchyOperationCompleted(object arg) {
            if ((this.GetUserHierarchyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserHierarchyCompleted(this, new GetUserHierarchyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The DataType of base64Binary on the out parameter makes the serializer decode the
        /// response element's base64 text into raw bytes. Callers therefore get the image data in
        /// outImageData, not text.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClientLogo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetClientLogo(SOClientWire inClient, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] outImageData, out string outErrors) {
            // A whole SOClientWire is sent as the only argument, serialized as nested XML.
            object[] results = this.Invoke("GetClientLogo", new object[] {
                        inClient});
            // [1] is already a byte array after decoding, and [2] is the error text.
            outImageData = ((byte[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form for GetClientLogo, taking the same single client argument.
        /// </summary>
        public System.IAsyncResult BeginGetClientLogo(SOClientWire inClient, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetClientLogo", new object[] {
                        inClient}, callback, asyncState);
        }
        
        /// <summary>
        /// The End form also receives decoded bytes at [1]. The base64 handling comes from the
        /// blocking method's declaration, which the base class looks up by name.
        /// </summary>
        public bool EndGetClientLogo(System.IAsyncResult asyncResult, out byte[] outImageData, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outImageData = ((byte[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Null-state overload. Only one such call can be pending per client.
        /// </summary>
        public void GetClientLogoAsync(SOClientWire inClient) {
            this.GetClientLogoAsync(inClient, null);
        }
        
        public void GetClientLogoAsync(SOClientWire inClient, object userState) {
            // Created once, then shared by all GetClientLogoAsync calls on this instance.
            if ((this.GetClientLogoOperationCompleted == null)) {
                this.GetClientLogoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientLogoOperationCompleted);
            }
            this.InvokeAsync("GetClientLogo", new object[] {
                        inClient}, this.GetClientLogoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the result to GetClientLogoCompleted. The byte array reaches the handler inside
        /// the results, not as a separate argument.
        /// </summary>
        private void OnGetClientLogoOperationCompleted(object arg) {
            if ((this.GetClientLogoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientLogoCompleted(this, new GetClientLogoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation returns a string, not a bool, so there is no separate success flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClientWebReportURL", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public string GetClientWebReportURL(SOClientWire inClient, out string outErrors) {
            // Sends the client object as the only argument.
            object[] results = this.Invoke("GetClientWebReportURL", new object[] {
                        inClient});
            // The returned string is at [0] and the error text at [1]. Callers must judge success
            // from these values, since no flag is provided.
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form. Finish it with EndGetClientWebReportURL, which returns the string.
        /// </summary>
        public System.IAsyncResult BeginGetClientWebReportURL(SOClientWire inClient, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetClientWebReportURL", new object[] {
                        inClient}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the string result from [0] and the error text from [1], blocking until the call
        /// ends.
        /// </summary>
        public string EndGetClientWebReportURL(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload below with a null state object.
        /// </summary>
        public void GetClientWebReportURLAsync(SOClientWire inClient) {
            this.GetClientWebReportURLAsync(inClient, null);
        }
        
        public void GetClientWebReportURLAsync(SOClientWire inClient, object userState) {
            // Builds the GetClientWebReportURL callback on first use.
            if ((this.GetClientWebReportURLOperationCompleted == null)) {
                this.GetClientWebReportURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientWebReportURLOperationCompleted);
            }
            this.InvokeAsync("GetClientWebReportURL", new object[] {
                        inClient}, this.GetClientWebReportURLOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetClientWebReportURLCompleted when subscribed. The result string is in the
        /// results, next to the error text.
        /// </summary>
        private void OnGetClientWebReportURLOperationCompleted(object arg) {
            if ((this.GetClientWebReportURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientWebReportURLCompleted(this, new GetClientWebReportURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
