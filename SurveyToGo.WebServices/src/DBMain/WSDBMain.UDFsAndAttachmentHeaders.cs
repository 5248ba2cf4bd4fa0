/*
 * Client-side SOAP proxy calls for UDF descriptors and values, for copying survey assignments and
 * for survey attachment headers, each forwarded to a remote operation through the
 * SoapHttpClientProtocol base class. Every operation comes in three shapes: a blocking call, a
 * Begin/End pair built on IAsyncResult, and an event-based Async overload. All three pass the same
 * operation name and an object array of arguments in declared order. The base class returns an
 * object array with the return value in slot 0 and any out or ref values after it. The event-based
 * shape creates one callback delegate per operation on first use, keeps it in a field and reuses
 * it.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The first header attribute has the default In direction, so the member named
        /// UserLoginInfoHeaderValue goes out with each request. The second is marked Out, so the
        /// base class writes the reply's header into AuthInfoHeaderValue, which then reflects the
        /// latest reply. The Begin, End and Async variants below carry no attributes of their own.
        /// The base class finds these settings by the operation name string they pass, so that
        /// string must keep matching this method's name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetUDFDescriptors", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool SetUDFDescriptors(ref UDFWireDescriptor[] inDescriptors) {
            // Invoke blocks until the reply arrives. A SOAP fault comes back as a thrown
            // SoapException rather than as a false return, so false only means the server answered
            // false.
            object[] results = this.Invoke("SetUDFDescriptors", new object[] {
                        inDescriptors});
            // Because the parameter is ref, it travels both ways. The array the server sends back
            // sits in slot 1, after the bool, and replaces the caller's reference, so the caller's
            // variable can point at a different array afterwards.
            inDescriptors = ((UDFWireDescriptor[])(results[1]));
            // Slot 0 is unboxed to bool; if the reply carried no value there, this cast throws
            // instead of yielding false.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin takes the array by value, so the updated array only comes back through the out
        /// parameter of EndSetUDFDescriptors.
        /// </summary>
        public System.IAsyncResult BeginSetUDFDescriptors(UDFWireDescriptor[] inDescriptors, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUDFDescriptors", new object[] {
                        inDescriptors}, callback, asyncState);
        }
        
        /// <summary>
        /// Call this once with the IAsyncResult from BeginSetUDFDescriptors. EndInvoke blocks until
        /// the call completes and rethrows any failure, then uses the same slot layout as the
        /// blocking call: slot 0 holds the bool and slot 1 the returned array.
        /// </summary>
        public bool EndSetUDFDescriptors(System.IAsyncResult asyncResult, out UDFWireDescriptor[] inDescriptors) {
            object[] results = this.EndInvoke(asyncResult);
            inDescriptors = ((UDFWireDescriptor[])(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as the user state, so the completed event reports null in its UserState.
        /// </summary>
        public void SetUDFDescriptorsAsync(UDFWireDescriptor[] inDescriptors) {
            this.SetUDFDescriptorsAsync(inDescriptors, null);
        }
        
        /// <summary>
        /// The delegate field is created only when it is still null and is then reused for every
        /// later call of this operation. The handler it wraps is the only place that raises
        /// SetUDFDescriptorsCompleted.
        /// </summary>
        public void SetUDFDescriptorsAsync(UDFWireDescriptor[] inDescriptors, object userState) {
            if ((this.SetUDFDescriptorsOperationCompleted == null)) {
                this.SetUDFDescriptorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUDFDescriptorsOperationCompleted);
            }
            // InvokeAsync returns at once. The user state is echoed in the event args, and it is
            // also the key that CancelAsync takes to cancel this particular call.
            this.InvokeAsync("SetUDFDescriptors", new object[] {
                        inDescriptors}, this.SetUDFDescriptorsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the call finishes, on the context captured when InvokeAsync started; for a UI
        /// thread that means back on that thread. The arg is the InvokeCompletedEventArgs that the
        /// base class builds.
        /// </summary>
        private void OnSetUDFDescriptorsOperationCompleted(object arg) {
            // With no subscriber, the outcome, including any error, is dropped silently. Attach a
            // handler before starting the call, or the result is lost.
            if ((this.SetUDFDescriptorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results, error, cancel flag and user state are handed on unchanged; the
                // typed result is read inside SetUDFDescriptorsCompletedEventArgs.
                this.SetUDFDescriptorsCompleted(this, new SetUDFDescriptorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one int array of IDs as a single argument. An empty array still makes a full round
        /// trip, and the server alone decides the bool it returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/RemoveDescriptors", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool RemoveDescriptors(int[] inIDs) {
            // There are no out or ref parameters here, so only slot 0 of the results is
            // meaningful.
            object[] results = this.Invoke("RemoveDescriptors", new object[] {
                        inIDs});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Wraps the IDs in the same one-element argument array as the blocking call, so the
        /// message on the wire is identical.
        /// </summary>
        public System.IAsyncResult BeginRemoveDescriptors(int[] inIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDescriptors", new object[] {
                        inIDs}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke rethrows any fault here, not in Begin, so errors surface only when the pair is
        /// completed.
        /// </summary>
        public bool EndRemoveDescriptors(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void RemoveDescriptorsAsync(int[] inIDs) {
            this.RemoveDescriptorsAsync(inIDs, null);
        }
        
        /// <summary>
        /// Same lazy delegate setup as the other Async overloads, but in its own field. Completing
        /// this operation therefore never raises another operation's event.
        /// </summary>
        public void RemoveDescriptorsAsync(int[] inIDs, object userState) {
            if ((this.RemoveDescriptorsOperationCompleted == null)) {
                this.RemoveDescriptorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDescriptorsOperationCompleted);
            }
            this.InvokeAsync("RemoveDescriptors", new object[] {
                        inIDs}, this.RemoveDescriptorsOperationCompleted, userState);
        }
        
        /// <summary>
        /// No subscriber means the bool result and any error are discarded.
        /// </summary>
        private void OnRemoveDescriptorsOperationCompleted(object arg) {
            if ((this.RemoveDescriptorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDescriptorsCompleted(this, new RemoveDescriptorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a survey Guid and a UDFWireValue array. The argument array must follow the
        /// parameter order, because the base class maps array elements to message parts by
        /// position.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetValues", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool SetValues(System.Guid inSurveyID, UDFWireValue[] inValues) {
            // The Guid goes in slot 0 and the values in slot 1; swapping them would mismatch the
            // serialized message.
            object[] results = this.Invoke("SetValues", new object[] {
                        inSurveyID,
                        inValues});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Boxes the arguments in the same order as the blocking call, so both paths produce the
        /// same request.
        /// </summary>
        public System.IAsyncResult BeginSetValues(System.Guid inSurveyID, UDFWireValue[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetValues", new object[] {
                        inSurveyID,
                        inValues}, callback, asyncState);
        }
        
        /// <summary>
        /// Only the bool comes back; the values sent are not returned or updated.
        /// </summary>
        public bool EndSetValues(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void SetValuesAsync(System.Guid inSurveyID, UDFWireValue[] inValues) {
            this.SetValuesAsync(inSurveyID, inValues, null);
        }
        
        /// <summary>
        /// Shares nothing with SetUDFDescriptorsAsync except the base class, so both can be pending
        /// at once, each reporting through its own event.
        /// </summary>
        public void SetValuesAsync(System.Guid inSurveyID, UDFWireValue[] inValues, object userState) {
            if ((this.SetValuesOperationCompleted == null)) {
                this.SetValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetValuesOperationCompleted);
            }
            this.InvokeAsync("SetValues", new object[] {
                        inSurveyID,
                        inValues}, this.SetValuesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Results pass to SetValuesCompletedEventArgs unchanged, and the bool is read there.
        /// </summary>
        private void OnSetValuesOperationCompleted(object arg) {
            if ((this.SetValuesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetValuesCompleted(this, new SetValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the survey Guid. There is no local check on the ID, so whatever is passed
        /// goes to the server as is.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteUDFValuesForSurvey", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool DeleteUDFValuesForSurvey(System.Guid inSurveyID) {
            // A single-element argument array; the bool in slot 0 is the server's answer about the
            // delete.
            object[] results = this.Invoke("DeleteUDFValuesForSurvey", new object[] {
                        inSurveyID});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteUDFValuesForSurvey(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteUDFValuesForSurvey", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the pair begun by BeginDeleteUDFValuesForSurvey and rethrows any fault raised
        /// while it ran.
        /// </summary>
        public bool EndDeleteUDFValuesForSurvey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void DeleteUDFValuesForSurveyAsync(System.Guid inSurveyID) {
            this.DeleteUDFValuesForSurveyAsync(inSurveyID, null);
        }
        
        /// <summary>
        /// Starts the delete without blocking. The outcome arrives only through
        /// DeleteUDFValuesForSurveyCompleted.
        /// </summary>
        public void DeleteUDFValuesForSurveyAsync(System.Guid inSurveyID, object userState) {
            if ((this.DeleteUDFValuesForSurveyOperationCompleted == null)) {
                this.DeleteUDFValuesForSurveyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteUDFValuesForSurveyOperationCompleted);
            }
            this.InvokeAsync("DeleteUDFValuesForSurvey", new object[] {
                        inSurveyID}, this.DeleteUDFValuesForSurveyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the raw results to the typed event args only when someone is listening.
        /// </summary>
        private void OnDeleteUDFValuesForSurveyOperationCompleted(object arg) {
            if ((this.DeleteUDFValuesForSurveyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteUDFValuesForSurveyCompleted(this, new DeleteUDFValuesForSurveyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Three inputs go out in declared order. The out string is received, never sent, so the
        /// argument array has three elements while the result array has two.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/CopySurveyAssignments", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool CopySurveyAssignments(System.Guid inOrigSurveyID, System.Guid inCopySurveyID, int inNewInstanceID, out string outErrorMessage) {
            // The original and copy survey Guids fill slots 0 and 1 and the new instance ID fills
            // slot 2, matching the parameter order.
            object[] results = this.Invoke("CopySurveyAssignments", new object[] {
                        inOrigSurveyID,
                        inCopySurveyID,
                        inNewInstanceID});
            // Slot 1 holds the out message. It is assigned before the bool is returned, as the
            // language requires for every out parameter.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin omits the out parameter; the message is only available from
        /// EndCopySurveyAssignments.
        /// </summary>
        public System.IAsyncResult BeginCopySurveyAssignments(System.Guid inOrigSurveyID, System.Guid inCopySurveyID, int inNewInstanceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopySurveyAssignments", new object[] {
                        inOrigSurveyID,
                        inCopySurveyID,
                        inNewInstanceID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same two slots as the blocking call: slot 0 holds the bool and slot 1 the
        /// message string.
        /// </summary>
        public bool EndCopySurveyAssignments(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void CopySurveyAssignmentsAsync(System.Guid inOrigSurveyID, System.Guid inCopySurveyID, int inNewInstanceID) {
            this.CopySurveyAssignmentsAsync(inOrigSurveyID, inCopySurveyID, inNewInstanceID, null);
        }
        
        /// <summary>
        /// inNewInstanceID is an int here, while GetUDFValuesForInstance takes its instance ID as
        /// decimal. An int converts to decimal implicitly, but the reverse needs an explicit cast.
        /// </summary>
        public void CopySurveyAssignmentsAsync(System.Guid inOrigSurveyID, System.Guid inCopySurveyID, int inNewInstanceID, object userState) {
            if ((this.CopySurveyAssignmentsOperationCompleted == null)) {
                this.CopySurveyAssignmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopySurveyAssignmentsOperationCompleted);
            }
            this.InvokeAsync("CopySurveyAssignments", new object[] {
                        inOrigSurveyID,
                        inCopySurveyID,
                        inNewInstanceID}, this.CopySurveyAssignmentsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Both the bool and the message reach subscribers only inside
        /// CopySurveyAssignmentsCompletedEventArgs, built from the raw results array.
        /// </summary>
        private void OnCopySurveyAssignmentsOperationCompleted(object arg) {
            if ((this.CopySurveyAssignmentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CopySurveyAssignmentsCompleted(this, new CopySurveyAssignmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the value array straight from slot 0. A reference cast accepts null, so an empty
        /// slot gives the caller null rather than an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetUDFValuesForSurvey", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public UDFWireValue[] GetUDFValuesForSurvey(System.Guid inSurveyID) {
            // The Guid is the only argument; there is no filtering on this side.
            object[] results = this.Invoke("GetUDFValuesForSurvey", new object[] {
                        inSurveyID});
            return ((UDFWireValue[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetUDFValuesForSurvey(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUDFValuesForSurvey", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Same slot 0 cast as the blocking call, so null handling is identical.
        /// </summary>
        public UDFWireValue[] EndGetUDFValuesForSurvey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UDFWireValue[])(results[0]));
        }
        
        public void GetUDFValuesForSurveyAsync(System.Guid inSurveyID) {
            this.GetUDFValuesForSurveyAsync(inSurveyID, null);
        }
        
        /// <summary>
        /// Creates the completion delegate once, then starts the call; the array arrives in
        /// GetUDFValuesForSurveyCompletedEventArgs.
        /// </summary>
        public void GetUDFValuesForSurveyAsync(System.Guid inSurveyID, object userState) {
            if ((this.GetUDFValuesForSurveyOperationCompleted == null)) {
                this.GetUDFValuesForSurveyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUDFValuesForSurveyOperationCompleted);
            }
            this.InvokeAsync("GetUDFValuesForSurvey", new object[] {
                        inSurveyID}, this.GetUDFValuesForSurveyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips building event args entirely when there are no subscribers.
        /// </summary>
        private void OnGetUDFValuesForSurveyOperationCompleted(object arg) {
            if ((this.GetUDFValuesForSurveyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUDFValuesForSurveyCompleted(this, new GetUDFValuesForSurveyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Looks up values by instance rather than by survey. The instance ID is a decimal, so it
        /// is boxed as decimal and serialized as a decimal element.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetUDFValuesForInstance", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public UDFWireValue[] GetUDFValuesForInstance(decimal inInstanceID) {
            // The decimal is boxed into the argument array; the server side must accept a decimal
            // for this part.
            object[] results = this.Invoke("GetUDFValuesForInstance", new object[] {
                        inInstanceID});
            return ((UDFWireValue[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetUDFValuesForInstance(decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUDFValuesForInstance", new object[] {
                        inInstanceID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns slot 0 cast to the array type, so a null slot becomes a null array.
        /// </summary>
        public UDFWireValue[] EndGetUDFValuesForInstance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UDFWireValue[])(results[0]));
        }
        
        public void GetUDFValuesForInstanceAsync(decimal inInstanceID) {
            this.GetUDFValuesForInstanceAsync(inInstanceID, null);
        }
        
        /// <summary>
        /// Uses its own delegate field, so it is independent of GetUDFValuesForSurveyAsync.
        /// </summary>
        public void GetUDFValuesForInstanceAsync(decimal inInstanceID, object userState) {
            if ((this.GetUDFValuesForInstanceOperationCompleted == null)) {
                this.GetUDFValuesForInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUDFValuesForInstanceOperationCompleted);
            }
            this.InvokeAsync("GetUDFValuesForInstance", new object[] {
                        inInstanceID}, this.GetUDFValuesForInstanceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards error and cancellation together with the raw results; check Error before
        /// reading the array.
        /// </summary>
        private void OnGetUDFValuesForInstanceOperationCompleted(object arg) {
            if ((this.GetUDFValuesForInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUDFValuesForInstanceCompleted(this, new GetUDFValuesForInstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no arguments and returns a whole DataSet. The DataSet travels in its XML form and
        /// is rebuilt on this side by the serializer.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyAttachmentHeaders", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public System.Data.DataSet GetSurveyAttachmentHeaders() {
            // An empty object array is passed because the operation has no parameters. Passing
            // null instead would not describe an empty argument list.
            object[] results = this.Invoke("GetSurveyAttachmentHeaders", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Uses the same empty argument array as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginGetSurveyAttachmentHeaders(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyAttachmentHeaders", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Casts slot 0 to DataSet; a null slot yields null.
        /// </summary>
        public System.Data.DataSet EndGetSurveyAttachmentHeaders(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetSurveyAttachmentHeadersAsync() {
            this.GetSurveyAttachmentHeadersAsync(null);
        }
        
        /// <summary>
        /// Its only parameter is the user state, and the parameterless overload passes null for it.
        /// </summary>
        public void GetSurveyAttachmentHeadersAsync(object userState) {
            if ((this.GetSurveyAttachmentHeadersOperationCompleted == null)) {
                this.GetSurveyAttachmentHeadersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyAttachmentHeadersOperationCompleted);
            }
            this.InvokeAsync("GetSurveyAttachmentHeaders", new object[0], this.GetSurveyAttachmentHeadersOperationCompleted, userState);
        }
        
        /// <summary>
        /// The DataSet reaches subscribers through GetSurveyAttachmentHeadersCompletedEventArgs,
        /// taken from the raw results.
        /// </summary>
        private void OnGetSurveyAttachmentHeadersOperationCompleted(object arg) {
            if ((this.GetSurveyAttachmentHeadersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyAttachmentHeadersCompleted(this, new GetSurveyAttachmentHeadersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Looks up one attachment Guid from a type code and an external reference number, both
        /// ints sent in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyAttachmentIDByExtRefNum", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public System.Guid GetSurveyAttachmentIDByExtRefNum(int inType, int inExtRefNum) {
            object[] results = this.Invoke("GetSurveyAttachmentIDByExtRefNum", new object[] {
                        inType,
                        inExtRefNum});
            // Guid is a value type, so unboxing slot 0 throws if the slot is null rather than
            // returning a default Guid.
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSurveyAttachmentIDByExtRefNum(int inType, int inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyAttachmentIDByExtRefNum", new object[] {
                        inType,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <summary>
        /// Same unboxing as the blocking call, so it fails the same way on a null slot.
        /// </summary>
        public System.Guid EndGetSurveyAttachmentIDByExtRefNum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        public void GetSurveyAttachmentIDByExtRefNumAsync(int inType, int inExtRefNum) {
            this.GetSurveyAttachmentIDByExtRefNumAsync(inType, inExtRefNum, null);
        }
        
        /// <summary>
        /// The two ints are boxed in the same order as the blocking call before the request is
        /// posted.
        /// </summary>
        public void GetSurveyAttachmentIDByExtRefNumAsync(int inType, int inExtRefNum, object userState) {
            if ((this.GetSurveyAttachmentIDByExtRefNumOperationCompleted == null)) {
                this.GetSurveyAttachmentIDByExtRefNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyAttachmentIDByExtRefNumOperationCompleted);
            }
            this.InvokeAsync("GetSurveyAttachmentIDByExtRefNum", new object[] {
                        inType,
                        inExtRefNum}, this.GetSurveyAttachmentIDByExtRefNumOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSurveyAttachmentIDByExtRefNumCompleted only when a handler is attached.
        /// </summary>
        private void OnGetSurveyAttachmentIDByExtRefNumOperationCompleted(object arg) {
            if ((this.GetSurveyAttachmentIDByExtRefNumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyAttachmentIDByExtRefNumCompleted(this, new GetSurveyAttachmentIDByExtRefNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns nothing, so the results array from Invoke is ignored. Success is signalled only
        /// by the absence of an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateSurveyAttachmentHeaders", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public void UpdateSurveyAttachmentHeaders(System.Data.DataSet inAttachments) {
            // Passes the DataSet as the single argument; the DataSet is serialized as it stands
            // when the call is made.
            this.Invoke("UpdateSurveyAttachmentHeaders", new object[] {
                        inAttachments});
        }
        
        public System.IAsyncResult BeginUpdateSurveyAttachmentHeaders(System.Data.DataSet inAttachments, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSurveyAttachmentHeaders", new object[] {
                        inAttachments}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke is still needed even without a result: it finishes the call and rethrows any
        /// fault.
        /// </summary>
        public void EndUpdateSurveyAttachmentHeaders(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateSurveyAttachmentHeadersAsync(System.Data.DataSet inAttachments) {
            this.UpdateSurveyAttachmentHeadersAsync(inAttachments, null);
        }
        
        /// <summary>
        /// Starts the update without blocking. Completion is reported only through
        /// UpdateSurveyAttachmentHeadersCompleted.
        /// </summary>
        public void UpdateSurveyAttachmentHeadersAsync(System.Data.DataSet inAttachments, object userState) {
            if ((this.UpdateSurveyAttachmentHeadersOperationCompleted == null)) {
                this.UpdateSurveyAttachmentHeadersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSurveyAttachmentHeadersOperationCompleted);
            }
            this.InvokeAsync("UpdateSurveyAttachmentHeaders", new object[] {
                        inAttachments}, this.UpdateSurveyAttachmentHeadersOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no result to carry, plain AsyncCompletedEventArgs is used, holding only the error,
        /// the cancel flag and the user state. Read Error to learn whether the update failed.
        /// </summary>
        private void OnUpdateSurveyAttachmentHeadersOperationCompleted(object arg) {
            if ((this.UpdateSurveyAttachmentHeadersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSurveyAttachmentHeadersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The operation name is spelled DeleteAttachement in the action URI and in the Invoke
        /// string. Renaming this method alone would break the base class's lookup by name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteAttachement", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public void DeleteAttachement(System.Guid inAttachmentID) {
            // Void operation: any failure surfaces only as an exception thrown from Invoke.
            this.Invoke("DeleteAttachement", new object[] {
                        inAttachmentID});
        }
        
        public System.IAsyncResult BeginDeleteAttachement(System.Guid inAttachmentID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteAttachement", new object[] {
                        inAttachmentID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the pair and rethrows any failure; there is no return value to read.
        /// </summary>
        public void EndDeleteAttachement(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteAttachementAsync(System.Guid inAttachmentID) {
            this.DeleteAttachementAsync(inAttachmentID, null);
        }
        
        /// <summary>
        /// Follows the same lazy delegate pattern, with a field dedicated to this operation.
        /// </summary>
        public void DeleteAttachementAsync(System.Guid inAttachmentID, object userState) {
            if ((this.DeleteAttachementOperationCompleted == null)) {
                this.DeleteAttachementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteAttachementOperationCompleted);
            }
            this.InvokeAsync("DeleteAttachement", new object[] {
                        inAttachmentID}, this.DeleteAttachementOperationCompleted, userState);
        }
        
        /// <summary>
        /// Like the update handler, this builds plain AsyncCompletedEventArgs, because the
        /// operation returns nothing.
        /// </summary>
        private void OnDeleteAttachementOperationCompleted(object arg) {
            if ((this.DeleteAttachementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteAttachementCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes one attachment Guid and returns an array of SurveyAttachmentDataHeaderWire.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyAttachmentDataHeader", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public SurveyAttachmentDataHeaderWire[] GetSurveyAttachmentDataHeader(System.Guid inAttachment) {
            // The Guid is the only argument; the array is read from slot 0, and a null slot gives
            // a null array.
            object[] results = this.Invoke("GetSurveyAttachmentDataHeader", new object[] {
                        inAttachment});
            return ((SurveyAttachmentDataHeaderWire[])(results[0]));
        }
        
        /// <summary>
        /// The IAsyncResult returned here is what EndInvoke needs to fetch the array, which sits in
        /// slot 0 of its results.
        /// </summary>
        public System.IAsyncResult BeginGetSurveyAttachmentDataHeader(System.Guid inAttachment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyAttachmentDataHeader", new object[] {
                        inAttachment}, callback, asyncState);
        }
    }
}
