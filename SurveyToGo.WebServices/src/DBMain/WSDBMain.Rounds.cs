/*
 * Exposes the round operations of a SOAP web service as client-side proxy methods on WSDBMain, and
 * offers each operation in three calling styles: a blocking call, a Begin/End pair, and an
 * event-based Async method that raises a matching Completed event. Every style passes the
 * operation name and a positional array of in-parameters to the inherited SoapHttpClientProtocol
 * machinery (Invoke, BeginInvoke/EndInvoke, InvokeAsync). Every reply comes back as an object
 * array with the return value at index 0, followed by the out-parameters in declaration order.
 * Each call sends the UserLoginInfoHeaderValue member as a request header and, on return,
 * overwrites AuthInfoHeaderValue from the response header, so these two members are state shared
 * by all operations on one proxy instance. Transport errors and SOAP faults surface as exceptions
 * in the blocking and End methods, and as the Error of the completion arguments in the event
 * style.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Blocking call that sends inName and inExtRefNum. The first SoapHeader attribute sends
        /// the UserLoginInfoHeaderValue member as an inbound header, and the Out-direction
        /// attribute makes the framework overwrite AuthInfoHeaderValue with the reply's header once
        /// the call returns. Because the binding is document/literal and wrapped, the request is
        /// one element named after the operation, with one child per in-parameter. That is why only
        /// the two in-parameters go into the array, while the out-parameters are filled from the
        /// reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/InsRound", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsRound(string inName, string inExtRefNum, out RoundWire outRound, out string outErrors) {
            // Invoke finds this method's serialization metadata by the name string, so the string
            // must stay equal to the C# method name. The array must list the in-parameters in
            // signature order. If a SOAP fault or transport error is thrown here, neither
            // out-parameter is assigned.
            object[] results = this.Invoke("InsRound", new object[] {
                        inName,
                        inExtRefNum});
            // The reply array follows signature order with the return value first. For this
            // operation it has three elements: [0] the bool, [1] the RoundWire and [2] the error
            // text. Adding or reordering out-parameters in the signature shifts these indexes.
            outRound = ((RoundWire)(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the same InsRound request without blocking and returns the IAsyncResult that must
        /// later be passed to EndInsRound. If a callback is given, it runs when the reply arrives,
        /// and asyncState is available as AsyncState on the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginInsRound(string inName, string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsRound", new object[] {
                        inName,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call started by BeginInsRound, blocking until the reply is in if it has not
        /// arrived yet. EndInvoke rethrows any fault the request hit. The IAsyncResult must come
        /// from BeginInsRound, because the indexes below assume InsRound's three-element reply.
        /// </summary>
        public bool EndInsRound(System.IAsyncResult asyncResult, out RoundWire outRound, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outRound = ((RoundWire)(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so the completion event's UserState
        /// is null and concurrent InsRound calls cannot be told apart by it.
        /// </summary>
        public void InsRoundAsync(string inName, string inExtRefNum) {
            this.InsRoundAsync(inName, inExtRefNum, null);
        }

        /// <summary>
        /// Starts InsRound on the event-based pattern: the outcome arrives through the
        /// InsRoundCompleted event instead of a return value. userState is handed back in the event
        /// arguments so a caller can match each reply to its request.
        /// </summary>
        public void InsRoundAsync(string inName, string inExtRefNum, object userState) {
            // The completion callback is created on first use and then reused by every later
            // InsRoundAsync call on this instance.
            if ((this.InsRoundOperationCompleted == null)) {
                this.InsRoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsRoundOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or an error arrives, it posts the stored
            // callback through the synchronization context captured when this call was made, so a
            // call started on a UI thread has its handler run on that thread.
            this.InvokeAsync("InsRound", new object[] {
                        inName,
                        inExtRefNum}, this.InsRoundOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the framework's InvokeCompletedEventArgs into InsRoundCompletedEventArgs and
        /// raises InsRoundCompleted with this proxy as sender.
        /// </summary>
        private void OnInsRoundOperationCompleted(object arg) {
            // With no subscriber attached, the reply, including any error, is dropped without
            // notice.
            if ((this.InsRoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged and nothing here
                // casts the results, so a failed or cancelled call still raises the event, with
                // Error or Cancelled set.
                this.InsRoundCompleted(this, new InsRoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends six in-parameters: the round ID, name, description, start and
        /// end DateTime values, and the flags integer. It uses the same two header rules and
        /// returns a bool plus outErrors.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateRound", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateRound(int inID, string inName, string inDescription, System.DateTime inStart, System.DateTime inEnd, int inFlags, out string outErrors) {
            // Serialization maps array entries to parameter names by position. inStart and inEnd
            // are both DateTime, so swapping them here would still serialize without error and the
            // server would receive each date under the other's name.
            object[] results = this.Invoke("UpdateRound", new object[] {
                        inID,
                        inName,
                        inDescription,
                        inStart,
                        inEnd,
                        inFlags});
            // Only two values come back for this operation: [0] the bool return and [1] outErrors,
            // since it has a single out-parameter.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of UpdateRound. All six values are copied into the request array at
        /// this point, so changing the caller's variables afterwards does not alter what is sent.
        /// </summary>
        public System.IAsyncResult BeginUpdateRound(int inID, string inName, string inDescription, System.DateTime inStart, System.DateTime inEnd, int inFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateRound", new object[] {
                        inID,
                        inName,
                        inDescription,
                        inStart,
                        inEnd,
                        inFlags}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs only with BeginUpdateRound, and reads the two-element reply in the same way as the
        /// blocking UpdateRound.
        /// </summary>
        public bool EndUpdateRound(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState, so handlers of UpdateRoundCompleted see a null UserState for
        /// calls made through this overload.
        /// </summary>
        public void UpdateRoundAsync(int inID, string inName, string inDescription, System.DateTime inStart, System.DateTime inEnd, int inFlags) {
            this.UpdateRoundAsync(inID, inName, inDescription, inStart, inEnd, inFlags, null);
        }
        
        /// <summary>
        /// Event-based UpdateRound. The userState given here is also the value that the inherited
        /// CancelAsync accepts to cancel this pending call.
        /// </summary>
        public void UpdateRoundAsync(int inID, string inName, string inDescription, System.DateTime inStart, System.DateTime inEnd, int inFlags, object userState) {
            // The null check keeps one delegate per operation for the life of the proxy instance,
            // instead of allocating a new one on each call.
            if ((this.UpdateRoundOperationCompleted == null)) {
                this.UpdateRoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateRoundOperationCompleted);
            }
            // The six values go out in the same signature order the blocking overload uses, so
            // both styles produce the same request.
            this.InvokeAsync("UpdateRound", new object[] {
                        inID,
                        inName,
                        inDescription,
                        inStart,
                        inEnd,
                        inFlags}, this.UpdateRoundOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateRoundCompleted. The cast to InvokeCompletedEventArgs holds because this
        /// method is registered only as the InvokeAsync callback in UpdateRoundAsync.
        /// </summary>
        private void OnUpdateRoundOperationCompleted(object arg) {
            if ((this.UpdateRoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateRoundCompleted(this, new UpdateRoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking lookup keyed by a survey Guid. Unlike the bool-returning operations, the
        /// RoundWire itself is the return value, so it occupies results[0] and outErrors follows at
        /// results[1].
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyOpenRound", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RoundWire GetSurveyOpenRound(System.Guid inSurveyID, out string outErrors) {
            object[] results = this.Invoke("GetSurveyOpenRound", new object[] {
                        inSurveyID});
            outErrors = ((string)(results[1]));
            // The reference cast passes a null element through unchanged, so callers must allow
            // for a null RoundWire being returned.
            return ((RoundWire)(results[0]));
        }
        
        /// <summary>
        /// Starts GetSurveyOpenRound without blocking. Only the survey ID is placed in the request,
        /// and the result is read back later through EndGetSurveyOpenRound.
        /// </summary>
        public System.IAsyncResult BeginGetSurveyOpenRound(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyOpenRound", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// The reply layout matches the blocking call: [0] the RoundWire and [1] the error text.
        /// Any fault raised by the request is rethrown here, not in the Begin method.
        /// </summary>
        public RoundWire EndGetSurveyOpenRound(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((RoundWire)(results[0]));
        }
        
        /// <summary>
        /// Overload with no userState, which leaves UserState null in the completion arguments.
        /// </summary>
        public void GetSurveyOpenRoundAsync(System.Guid inSurveyID) {
            this.GetSurveyOpenRoundAsync(inSurveyID, null);
        }
        
        /// <summary>
        /// Event-based GetSurveyOpenRound. The round, error text, cancellation flag and userState
        /// all reach subscribers through GetSurveyOpenRoundCompleted.
        /// </summary>
        public void GetSurveyOpenRoundAsync(System.Guid inSurveyID, object userState) {
            // Lazily creates the callback once, so repeated calls share one delegate instance.
            if ((this.GetSurveyOpenRoundOperationCompleted == null)) {
                this.GetSurveyOpenRoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyOpenRoundOperationCompleted);
            }
            this.InvokeAsync("GetSurveyOpenRound", new object[] {
                        inSurveyID}, this.GetSurveyOpenRoundOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSurveyOpenRoundCompleted only when a handler is attached, and passes the raw
        /// results array and error state along unchanged.
        /// </summary>
        private void OnGetSurveyOpenRoundOperationCompleted(object arg) {
            if ((this.GetSurveyOpenRoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyOpenRoundCompleted(this, new GetSurveyOpenRoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request and reply shape as GetSurveyOpenRound (one Guid in, a RoundWire return and
        /// outErrors), but it is a separate server operation selected by its own name and
        /// SOAPAction. The two therefore cannot share one Invoke string or swap result handling
        /// without changing which operation the server runs.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyOpenRoundWithNonDefault", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RoundWire GetSurveyOpenRoundWithNonDefault(System.Guid inSurveyID, out string outErrors) {
            // The name string must match both this C# method name and the operation in the
            // attribute, or Invoke cannot find the metadata it serializes with.
            object[] results = this.Invoke("GetSurveyOpenRoundWithNonDefault", new object[] {
                        inSurveyID});
            outErrors = ((string)(results[1]));
            // As with the plain lookup, a null element yields a null RoundWire, which the caller
            // has to handle.
            return ((RoundWire)(results[0]));
        }
        
        /// <summary>
        /// Starts the non-default lookup asynchronously. The returned IAsyncResult must go to
        /// EndGetSurveyOpenRoundWithNonDefault, not to EndGetSurveyOpenRound, even though both read
        /// the same layout.
        /// </summary>
        public System.IAsyncResult BeginGetSurveyOpenRoundWithNonDefault(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyOpenRoundWithNonDefault", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads [0] as the RoundWire and [1] as the error text, and rethrows any fault from the
        /// request.
        /// </summary>
        public RoundWire EndGetSurveyOpenRoundWithNonDefault(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((RoundWire)(results[0]));
        }
        
        public void GetSurveyOpenRoundWithNonDefaultAsync(System.Guid inSurveyID) {
            this.GetSurveyOpenRoundWithNonDefaultAsync(inSurveyID, null);
        }
        
        /// <summary>
        /// Event-based form that reports through GetSurveyOpenRoundWithNonDefaultCompleted, with
        /// userState echoed back for matching.
        /// </summary>
        public void GetSurveyOpenRoundWithNonDefaultAsync(System.Guid inSurveyID, object userState) {
            if ((this.GetSurveyOpenRoundWithNonDefaultOperationCompleted == null)) {
                this.GetSurveyOpenRoundWithNonDefaultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyOpenRoundWithNonDefaultOperationCompleted);
            }
            this.InvokeAsync("GetSurveyOpenRoundWithNonDefault", new object[] {
                        inSurveyID}, this.GetSurveyOpenRoundWithNonDefaultOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the framework arguments into the operation-specific event-args type, and does
        /// nothing if no handler is subscribed.
        /// </summary>
        private void OnGetSurveyOpenRoundWithNonDefaultOperationCompleted(object arg) {
            if ((this.GetSurveyOpenRoundWithNonDefaultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyOpenRoundWithNonDefaultCompleted(this, new GetSurveyOpenRoundWithNonDefaultCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that returns every round for one survey as an array at results[0], with
        /// outErrors at results[1].
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetAllSurveyRounds", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RoundWire[] GetAllSurveyRounds(System.Guid inSurveyID, out string outErrors) {
            object[] results = this.Invoke("GetAllSurveyRounds", new object[] {
                        inSurveyID});
            outErrors = ((string)(results[1]));
            // The serializer builds a typed RoundWire array, so the cast matches. A null element
            // still passes through as null, so callers should check before iterating.
            return ((RoundWire[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of GetAllSurveyRounds; only the survey Guid is sent.
        /// </summary>
        public System.IAsyncResult BeginGetAllSurveyRounds(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllSurveyRounds", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the RoundWire array from [0] and sets outErrors from [1], in the same way as the
        /// blocking call.
        /// </summary>
        public RoundWire[] EndGetAllSurveyRounds(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((RoundWire[])(results[0]));
        }
        
        public void GetAllSurveyRoundsAsync(System.Guid inSurveyID) {
            this.GetAllSurveyRoundsAsync(inSurveyID, null);
        }
        
        /// <summary>
        /// Event-based form. The array result travels inside the forwarded Results of
        /// GetAllSurveyRoundsCompleted, together with Error and Cancelled.
        /// </summary>
        public void GetAllSurveyRoundsAsync(System.Guid inSurveyID, object userState) {
            if ((this.GetAllSurveyRoundsOperationCompleted == null)) {
                this.GetAllSurveyRoundsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSurveyRoundsOperationCompleted);
            }
            this.InvokeAsync("GetAllSurveyRounds", new object[] {
                        inSurveyID}, this.GetAllSurveyRoundsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetAllSurveyRoundsCompleted for subscribers. With none attached, the fetched
        /// array is discarded.
        /// </summary>
        private void OnGetAllSurveyRoundsOperationCompleted(object arg) {
            if ((this.GetAllSurveyRoundsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllSurveyRoundsCompleted(this, new GetAllSurveyRoundsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends a survey Guid, a round ID and a bool flag, and returns a bool
        /// plus outErrors. The flag is serialized as its own element, so both true and false are
        /// sent explicitly.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateSurveyNonDefaultRound", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateSurveyNonDefaultRound(System.Guid inSurveyID, int inRoundID, bool inIsNonDefaultRound, out string outErrors) {
            // The three in-parameters have different types, so a reordering here would fail at
            // serialization instead of sending values under the wrong names.
            object[] results = this.Invoke("UpdateSurveyNonDefaultRound", new object[] {
                        inSurveyID,
                        inRoundID,
                        inIsNonDefaultRound});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; the flag is captured by value when the array is built.
        /// </summary>
        public System.IAsyncResult BeginUpdateSurveyNonDefaultRound(System.Guid inSurveyID, int inRoundID, bool inIsNonDefaultRound, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSurveyNonDefaultRound", new object[] {
                        inSurveyID,
                        inRoundID,
                        inIsNonDefaultRound}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes only a BeginUpdateSurveyNonDefaultRound call, reading [0] as the bool and [1]
        /// as the error text.
        /// </summary>
        public bool EndUpdateSurveyNonDefaultRound(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateSurveyNonDefaultRoundAsync(System.Guid inSurveyID, int inRoundID, bool inIsNonDefaultRound) {
            this.UpdateSurveyNonDefaultRoundAsync(inSurveyID, inRoundID, inIsNonDefaultRound, null);
        }
        
        /// <summary>
        /// Event-based form whose outcome arrives via UpdateSurveyNonDefaultRoundCompleted.
        /// </summary>
        public void UpdateSurveyNonDefaultRoundAsync(System.Guid inSurveyID, int inRoundID, bool inIsNonDefaultRound, object userState) {
            if ((this.UpdateSurveyNonDefaultRoundOperationCompleted == null)) {
                this.UpdateSurveyNonDefaultRoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSurveyNonDefaultRoundOperationCompleted);
            }
            this.InvokeAsync("UpdateSurveyNonDefaultRound", new object[] {
                        inSurveyID,
                        inRoundID,
                        inIsNonDefaultRound}, this.UpdateSurveyNonDefaultRoundOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion data to UpdateSurveyNonDefaultRoundCompleted, and only when a
        /// handler exists.
        /// </summary>
        private void OnUpdateSurveyNonDefaultRoundOperationCompleted(object arg) {
            if ((this.UpdateSurveyNonDefaultRoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSurveyNonDefaultRoundCompleted(this, new UpdateSurveyNonDefaultRoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends a round ID and an external reference string, and returns a bool
        /// and outErrors. It is the same two-value reply shape as UpdateRound.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/OpenRound", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool OpenRound(int inID, string inExtRefNum, out string outErrors) {
            // inID and inExtRefNum go out in signature order. The string is sent as given,
            // including null, which the serializer handles without an exception on the client
            // side.
            object[] results = this.Invoke("OpenRound", new object[] {
                        inID,
                        inExtRefNum});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts OpenRound asynchronously; pair it with EndOpenRound.
        /// </summary>
        public System.IAsyncResult BeginOpenRound(int inID, string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("OpenRound", new object[] {
                        inID,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the bool at [0] and the error text at [1], after EndInvoke has rethrown any fault.
        /// </summary>
        public bool EndOpenRound(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void OpenRoundAsync(int inID, string inExtRefNum) {
            this.OpenRoundAsync(inID, inExtRefNum, null);
        }
        
        /// <summary>
        /// Event-based OpenRound that reports through OpenRoundCompleted and echoes userState back.
        /// </summary>
        public void OpenRoundAsync(int inID, string inExtRefNum, object userState) {
            if ((this.OpenRoundOperationCompleted == null)) {
                this.OpenRoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenRoundOperationCompleted);
            }
            this.InvokeAsync("OpenRound", new object[] {
                        inID,
                        inExtRefNum}, this.OpenRoundOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises OpenRoundCompleted with the unmodified results and error state.
        /// </summary>
        private void OnOpenRoundOperationCompleted(object arg) {
            if ((this.OpenRoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenRoundCompleted(this, new OpenRoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends three round IDs and a reason string, and returns a bool plus
        /// outErrors.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/RemoveRound", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RemoveRound(int inRoundID, int inNewOpenRoundID, int inSubjectSwapRoundID, string inReason, out string outErrors) {
            // Three int parameters sit side by side, so a wrong order would still serialize and
            // the server would receive the IDs under the wrong names. The array must stay in the
            // order inRoundID, inNewOpenRoundID, inSubjectSwapRoundID, then inReason.
            object[] results = this.Invoke("RemoveRound", new object[] {
                        inRoundID,
                        inNewOpenRoundID,
                        inSubjectSwapRoundID,
                        inReason});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of RemoveRound. The four values are boxed into the request array now,
        /// in the same order as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginRemoveRound(int inRoundID, int inNewOpenRoundID, int inSubjectSwapRoundID, string inReason, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveRound", new object[] {
                        inRoundID,
                        inNewOpenRoundID,
                        inSubjectSwapRoundID,
                        inReason}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginRemoveRound call; the reply again holds only the bool and the error
        /// text.
        /// </summary>
        public bool EndRemoveRound(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void RemoveRoundAsync(int inRoundID, int inNewOpenRoundID, int inSubjectSwapRoundID, string inReason) {
            this.RemoveRoundAsync(inRoundID, inNewOpenRoundID, inSubjectSwapRoundID, inReason, null);
        }
        
        /// <summary>
        /// Event-based RemoveRound. A caller that starts several removals should pass a distinct
        /// userState to each so the completions can be matched.
        /// </summary>
        public void RemoveRoundAsync(int inRoundID, int inNewOpenRoundID, int inSubjectSwapRoundID, string inReason, object userState) {
            if ((this.RemoveRoundOperationCompleted == null)) {
                this.RemoveRoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveRoundOperationCompleted);
            }
            this.InvokeAsync("RemoveRound", new object[] {
                        inRoundID,
                        inNewOpenRoundID,
                        inSubjectSwapRoundID,
                        inReason}, this.RemoveRoundOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveRoundCompleted with the forwarded results, error, cancellation flag and
        /// userState.
        /// </summary>
        private void OnRemoveRoundOperationCompleted(object arg) {
            if ((this.RemoveRoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveRoundCompleted(this, new RemoveRoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that links one round ID to an array of survey Guids in a single request,
        /// and returns a bool plus outErrors.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/InsSurveyRoundBySurveys", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsSurveyRoundBySurveys(int inRoundID, System.Guid[] inSurveyIDs, out string outErrors) {
            // The whole Guid array is serialized as one element with a child per entry, so one
            // round trip covers all the surveys in the array.
            object[] results = this.Invoke("InsSurveyRoundBySurveys", new object[] {
                        inRoundID,
                        inSurveyIDs});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; the array reference is placed in the request, so it should not be
        /// modified until the call completes.
        /// </summary>
        public System.IAsyncResult BeginInsSurveyRoundBySurveys(int inRoundID, System.Guid[] inSurveyIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsSurveyRoundBySurveys", new object[] {
                        inRoundID,
                        inSurveyIDs}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the bool from [0] and the error text from [1] for a call started by
        /// BeginInsSurveyRoundBySurveys.
        /// </summary>
        public bool EndInsSurveyRoundBySurveys(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsSurveyRoundBySurveysAsync(int inRoundID, System.Guid[] inSurveyIDs) {
            this.InsSurveyRoundBySurveysAsync(inRoundID, inSurveyIDs, null);
        }
        
        /// <summary>
        /// Event-based form that reports through InsSurveyRoundBySurveysCompleted.
        /// </summary>
        public void InsSurveyRoundBySurveysAsync(int inRoundID, System.Guid[] inSurveyIDs, object userState) {
            if ((this.InsSurveyRoundBySurveysOperationCompleted == null)) {
                this.InsSurveyRoundBySurveysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsSurveyRoundBySurveysOperationCompleted);
            }
            this.InvokeAsync("InsSurveyRoundBySurveys", new object[] {
                        inRoundID,
                        inSurveyIDs}, this.InsSurveyRoundBySurveysOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises InsSurveyRoundBySurveysCompleted when subscribed, passing the framework's result
        /// data through unchanged.
        /// </summary>
        private void OnInsSurveyRoundBySurveysOperationCompleted(object arg) {
            if ((this.InsSurveyRoundBySurveysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsSurveyRoundBySurveysCompleted(this, new InsSurveyRoundBySurveysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Counterpart of InsSurveyRoundBySurveys with the roles reversed: an array of round IDs
        /// paired with a single survey Guid. The reply is a bool plus outErrors.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/InsSurveyRoundByRounds", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsSurveyRoundByRounds(int[] inRoundIDs, System.Guid inSurveyID, out string outErrors) {
            // Here the array comes first and the Guid second, matching this method's signature,
            // which is the opposite order from InsSurveyRoundBySurveys.
            object[] results = this.Invoke("InsSurveyRoundByRounds", new object[] {
                        inRoundIDs,
                        inSurveyID});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts InsSurveyRoundByRounds asynchronously. As with the other array call, the int
        /// array should stay unchanged until completion.
        /// </summary>
        public System.IAsyncResult BeginInsSurveyRoundByRounds(int[] inRoundIDs, System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsSurveyRoundByRounds", new object[] {
                        inRoundIDs,
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginInsSurveyRoundByRounds call and reads the two-element reply.
        /// </summary>
        public bool EndInsSurveyRoundByRounds(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsSurveyRoundByRoundsAsync(int[] inRoundIDs, System.Guid inSurveyID) {
            this.InsSurveyRoundByRoundsAsync(inRoundIDs, inSurveyID, null);
        }
        
        /// <summary>
        /// Event-based form with its outcome delivered through InsSurveyRoundByRoundsCompleted.
        /// </summary>
        public void InsSurveyRoundByRoundsAsync(int[] inRoundIDs, System.Guid inSurveyID, object userState) {
            if ((this.InsSurveyRoundByRoundsOperationCompleted == null)) {
                this.InsSurveyRoundByRoundsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsSurveyRoundByRoundsOperationCompleted);
            }
            this.InvokeAsync("InsSurveyRoundByRounds", new object[] {
                        inRoundIDs,
                        inSurveyID}, this.InsSurveyRoundByRoundsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion data to InsSurveyRoundByRoundsCompleted if any handler is attached.
        /// </summary>
        private void OnInsSurveyRoundByRoundsOperationCompleted(object arg) {
            if ((this.InsSurveyRoundByRoundsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsSurveyRoundByRoundsCompleted(this, new InsSurveyRoundByRoundsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends one round ID and one survey Guid, in that order, and returns a
        /// bool plus outErrors.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DelSurveyRound", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelSurveyRound(int inRoundID, System.Guid inSurveyID, out string outErrors) {
            // The int comes before the Guid, so the order here must match the signature. Because
            // the two types differ, a mismatch would fail during serialization.
            object[] results = this.Invoke("DelSurveyRound", new object[] {
                        inRoundID,
                        inSurveyID});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of DelSurveyRound; pair it with EndDelSurveyRound.
        /// </summary>
        public System.IAsyncResult BeginDelSurveyRound(int inRoundID, System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DelSurveyRound", new object[] {
                        inRoundID,
                        inSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads [0] as the bool and [1] as the error text, after any fault from the request has
        /// been rethrown.
        /// </summary>
        public bool EndDelSurveyRound(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void DelSurveyRoundAsync(int inRoundID, System.Guid inSurveyID) {
            this.DelSurveyRoundAsync(inRoundID, inSurveyID, null);
        }
        
        /// <summary>
        /// Event-based DelSurveyRound, reporting through DelSurveyRoundCompleted with userState
        /// echoed back.
        /// </summary>
        public void DelSurveyRoundAsync(int inRoundID, System.Guid inSurveyID, object userState) {
            if ((this.DelSurveyRoundOperationCompleted == null)) {
                this.DelSurveyRoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelSurveyRoundOperationCompleted);
            }
            this.InvokeAsync("DelSurveyRound", new object[] {
                        inRoundID,
                        inSurveyID}, this.DelSurveyRoundOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DelSurveyRoundCompleted with the unmodified results, error, cancellation flag and
        /// userState, and drops the outcome when no handler is subscribed.
        /// </summary>
        private void OnDelSurveyRoundOperationCompleted(object arg) {
            if ((this.DelSurveyRoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DelSurveyRoundCompleted(this, new DelSurveyRoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
