/*
 * Client-side SOAP proxy calls for survey templates and surveys. Each call packs its arguments
 * into an object array in parameter order and passes it, with the operation name, to the
 * SoapHttpClientProtocol base. It then unpacks the returned object array: slot 0 holds the bool
 * result and later slots fill the out parameters in declaration order. Most operations come in
 * three forms: a blocking call through Invoke, a Begin/End pair that must share one IAsyncResult,
 * and an event-based Async form. The Async form stores one SendOrPostCallback per operation in a
 * field, creates it on first use, and reuses it to forward each outcome to the matching Completed
 * event.
 */
namespace SOServices.Services.SOMain {

    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts the template delete without blocking, with the integer id as the only element of
        /// the argument array. The userState comes back unchanged in the event args, so a caller
        /// can match a completion to the call that started it.
        /// </summary>
        public void DeleteSurveyTemplateAsync(int inSurveyTemplateID, object userState) {
            // The delegate is null only before the first Async call for this operation on this
            // proxy instance. After that the stored callback is reused rather than rebuilt on
            // every call.
            if ((this.DeleteSurveyTemplateOperationCompleted == null)) {
                this.DeleteSurveyTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSurveyTemplateOperationCompleted);
            }
            // InvokeAsync returns at once and later runs the stored callback through the
            // synchronization context captured at this call, so a caller on a UI thread gets the
            // completion on that thread.
            this.InvokeAsync("DeleteSurveyTemplate", new object[] {
                        inSurveyTemplateID}, this.DeleteSurveyTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the delete finishes, whether it succeeded, failed or was cancelled. If no
        /// handler is attached to DeleteSurveyTemplateCompleted, the outcome, including any error,
        /// is dropped without notice.
        /// </summary>
        private void OnDeleteSurveyTemplateOperationCompleted(object arg) {
            if ((this.DeleteSurveyTemplateCompleted != null)) {
                // The base class hands InvokeCompletedEventArgs to this callback, so the cast
                // matches. Results is the same slot layout the blocking form would return.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged into the
                // typed event args, and the proxy itself is the sender.
                this.DeleteSurveyTemplateCompleted(this, new DeleteSurveyTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// With the document/literal wrapped binding, the five arguments become child elements of
        /// one request wrapper, and the reply is unwrapped the same way. The first header attribute
        /// sends the value held in UserLoginInfoHeaderValue with the request. The second, with
        /// Direction Out, fills AuthInfoHeaderValue from the response, so that member can change
        /// after the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateSurveyTemplate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateSurveyTemplateResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool UpdateSurveyTemplate(int inSurveyTemplateID, string inName, string inTransformationProperties, string inConfigurationProperties, System.Guid inProjectID, out string outErrorMessage) {
            // Blocks until the reply arrives. A SOAP fault or transport failure surfaces as an
            // exception from Invoke, so the out parameter is set only when a reply was decoded.
            // Argument order must match the order of the method's parameters.
            object[] results = this.Invoke("UpdateSurveyTemplate", new object[] {
                        inSurveyTemplateID,
                        inName,
                        inTransformationProperties,
                        inConfigurationProperties,
                        inProjectID});
            // Slot 1 is the first out parameter. Example: a reply decoded as {false, "text"} sets
            // outErrorMessage to "text" and returns false, so callers should check the bool before
            // trusting any other output.
            outErrorMessage = ((string)(results[1]));
            // Slot 0 is the operation's own return value, unboxed to bool.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request and returns at once. The caller must later pass the returned
        /// IAsyncResult to EndUpdateSurveyTemplate to read the outcome. The callback runs when the
        /// call completes, and asyncState is exposed on the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginUpdateSurveyTemplate(int inSurveyTemplateID, string inName, string inTransformationProperties, string inConfigurationProperties, System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSurveyTemplate", new object[] {
                        inSurveyTemplateID,
                        inName,
                        inTransformationProperties,
                        inConfigurationProperties,
                        inProjectID}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the call is still running, then reads the same slots as the blocking form. An
        /// exception raised during the call is thrown here, not from the Begin method.
        /// </summary>
        public bool EndUpdateSurveyTemplate(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, which leaves the Completed handler no state value for telling
        /// overlapping calls apart.
        /// </summary>
        public void UpdateSurveyTemplateAsync(int inSurveyTemplateID, string inName, string inTransformationProperties, string inConfigurationProperties, System.Guid inProjectID) {
            this.UpdateSurveyTemplateAsync(inSurveyTemplateID, inName, inTransformationProperties, inConfigurationProperties, inProjectID, null);
        }
        
        /// <summary>
        /// Event-based form. It returns immediately and reports through
        /// UpdateSurveyTemplateCompleted. The callback field is filled on the first call and reused
        /// afterwards.
        /// </summary>
        public void UpdateSurveyTemplateAsync(int inSurveyTemplateID, string inName, string inTransformationProperties, string inConfigurationProperties, System.Guid inProjectID, object userState) {
            if ((this.UpdateSurveyTemplateOperationCompleted == null)) {
                this.UpdateSurveyTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSurveyTemplateOperationCompleted);
            }
            // Uses the same five-element argument array, in the same order as the blocking and
            // Begin forms, so the server sees identical requests whichever form is used.
            this.InvokeAsync("UpdateSurveyTemplate", new object[] {
                        inSurveyTemplateID,
                        inName,
                        inTransformationProperties,
                        inConfigurationProperties,
                        inProjectID}, this.UpdateSurveyTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base class completion callback to the public event. Without a subscriber the
        /// result, error and cancel flag are discarded.
        /// </summary>
        private void OnUpdateSurveyTemplateOperationCompleted(object arg) {
            if ((this.UpdateSurveyTemplateCompleted != null)) {
                // The argument is always the base class InvokeCompletedEventArgs, carrying the
                // decoded slots.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSurveyTemplateCompleted(this, new UpdateSurveyTemplateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no request arguments, so the wrapper element is empty. The reply carries three
        /// values: the bool, the survey array and the message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSOSurveys", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSOSurveysResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSOSurveys(out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            // The empty array stands for the operation's zero input parameters.
            object[] results = this.Invoke("GetSOSurveys", new object[0]);
            // Slot 1 is the first out parameter and slot 2 the second. Example: a reply decoded as
            // {true, [a, b], "x"} gives a two-element outSurveys, outErrorMessage "x" and a return
            // of true.
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form with no arguments. Pair it with EndGetSOSurveys on the returned IAsyncResult
        /// to collect the surveys.
        /// </summary>
        public System.IAsyncResult BeginGetSOSurveys(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSOSurveys", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same three slots in the same order as GetSOSurveys. Any failure during the
        /// call is thrown from EndInvoke before any out parameter is assigned.
        /// </summary>
        public bool EndGetSOSurveys(System.IAsyncResult asyncResult, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSOSurveysAsync() {
            this.GetSOSurveysAsync(null);
        }
        
        /// <summary>
        /// Starts the fetch without blocking. The surveys arrive through GetSOSurveysCompleted, and
        /// the callback field is created once and then reused.
        /// </summary>
        public void GetSOSurveysAsync(object userState) {
            if ((this.GetSOSurveysOperationCompleted == null)) {
                this.GetSOSurveysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSOSurveysOperationCompleted);
            }
            this.InvokeAsync("GetSOSurveys", new object[0], this.GetSOSurveysOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSOSurveysCompleted only when a handler is attached. Otherwise the fetched
        /// surveys are dropped.
        /// </summary>
        private void OnGetSOSurveysOperationCompleted(object arg) {
            if ((this.GetSOSurveysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSOSurveysCompleted(this, new GetSOSurveysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends five inputs and gets three values back: the bool result, one survey in slot 1 and
        /// the message in slot 2.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertSOSurvey", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("InsertSOSurveyResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool InsertSOSurvey(System.Guid inSTGSurveyID, int inVersion, int inSurveyTemplateID, System.Guid inProjectID, int inFlags, out SOSurveyWire outSurvey, out string outErrorMessage) {
            // The order is fixed: survey Guid, version, template id, project Guid, flags. Swapping
            // the two Guids or the three ints still compiles, but sends each value under the wrong
            // request element.
            object[] results = this.Invoke("InsertSOSurvey", new object[] {
                        inSTGSurveyID,
                        inVersion,
                        inSurveyTemplateID,
                        inProjectID,
                        inFlags});
            // Slot 1 is a single SOSurveyWire, unlike the array that the list operations return.
            outSurvey = ((SOSurveyWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the insert. Its argument array must stay in the same order as the blocking
        /// call.
        /// </summary>
        public System.IAsyncResult BeginInsertSOSurvey(System.Guid inSTGSurveyID, int inVersion, int inSurveyTemplateID, System.Guid inProjectID, int inFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertSOSurvey", new object[] {
                        inSTGSurveyID,
                        inVersion,
                        inSurveyTemplateID,
                        inProjectID,
                        inFlags}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same slots as InsertSOSurvey: 0 is the result, 1 the survey, 2 the message.
        /// </summary>
        public bool EndInsertSOSurvey(System.IAsyncResult asyncResult, out SOSurveyWire outSurvey, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outSurvey = ((SOSurveyWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void InsertSOSurveyAsync(System.Guid inSTGSurveyID, int inVersion, int inSurveyTemplateID, System.Guid inProjectID, int inFlags) {
            this.InsertSOSurveyAsync(inSTGSurveyID, inVersion, inSurveyTemplateID, inProjectID, inFlags, null);
        }
        
        /// <summary>
        /// Event-based insert. Its result reaches InsertSOSurveyCompleted through the lazily
        /// created callback field.
        /// </summary>
        public void InsertSOSurveyAsync(System.Guid inSTGSurveyID, int inVersion, int inSurveyTemplateID, System.Guid inProjectID, int inFlags, object userState) {
            if ((this.InsertSOSurveyOperationCompleted == null)) {
                this.InsertSOSurveyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertSOSurveyOperationCompleted);
            }
            // Same five-element argument array as the blocking call.
            this.InvokeAsync("InsertSOSurvey", new object[] {
                        inSTGSurveyID,
                        inVersion,
                        inSurveyTemplateID,
                        inProjectID,
                        inFlags}, this.InsertSOSurveyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the insert outcome only when InsertSOSurveyCompleted has a handler.
        /// </summary>
        private void OnInsertSOSurveyOperationCompleted(object arg) {
            if ((this.InsertSOSurveyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertSOSurveyCompleted(this, new InsertSOSurveyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Three inputs go out. Only the bool and the message come back, so a caller that needs the
        /// stored survey afterwards must fetch it with one of the get operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateSOSurvey", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("UpdateSOSurveyResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool UpdateSOSurvey(System.Guid inSTGSurveyID, int inVersion, int inFlags, out string outErrorMessage) {
            // Argument order is Guid, version, flags. Version and flags are both ints, so swapping
            // them compiles and sends them in each other's places.
            object[] results = this.Invoke("UpdateSOSurvey", new object[] {
                        inSTGSurveyID,
                        inVersion,
                        inFlags});
            // With no record returned, slot 1 is the message rather than a survey.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the update, to be paired with EndUpdateSOSurvey on the same IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginUpdateSOSurvey(System.Guid inSTGSurveyID, int inVersion, int inFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSOSurvey", new object[] {
                        inSTGSurveyID,
                        inVersion,
                        inFlags}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the two slots the same way as UpdateSOSurvey, and rethrows any call failure.
        /// </summary>
        public bool EndUpdateSOSurvey(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void UpdateSOSurveyAsync(System.Guid inSTGSurveyID, int inVersion, int inFlags) {
            this.UpdateSOSurveyAsync(inSTGSurveyID, inVersion, inFlags, null);
        }
        
        /// <summary>
        /// Event-based update. The callback field is created on first use and kept for later calls.
        /// </summary>
        public void UpdateSOSurveyAsync(System.Guid inSTGSurveyID, int inVersion, int inFlags, object userState) {
            if ((this.UpdateSOSurveyOperationCompleted == null)) {
                this.UpdateSOSurveyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSOSurveyOperationCompleted);
            }
            // Same three-element argument array, in the same order as the blocking form.
            this.InvokeAsync("UpdateSOSurvey", new object[] {
                        inSTGSurveyID,
                        inVersion,
                        inFlags}, this.UpdateSOSurveyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateSOSurveyCompleted only when a handler is attached.
        /// </summary>
        private void OnUpdateSOSurveyOperationCompleted(object arg) {
            if ((this.UpdateSOSurveyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSOSurveyCompleted(this, new UpdateSOSurveyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// One Guid goes in, and the bool and the message come out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSOSurvey", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteSOSurveyResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool DeleteSOSurvey(System.Guid inSTGSurveyID, out string outErrorMessage) {
            // The survey Guid is the only element of the argument array.
            object[] results = this.Invoke("DeleteSOSurvey", new object[] {
                        inSTGSurveyID});
            // Slot 1 is the message, since this operation returns no record.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the delete, to be paired with EndDeleteSOSurvey.
        /// </summary>
        public System.IAsyncResult BeginDeleteSOSurvey(System.Guid inSTGSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteSOSurvey", new object[] {
                        inSTGSurveyID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same two slots as DeleteSOSurvey.
        /// </summary>
        public bool EndDeleteSOSurvey(System.IAsyncResult asyncResult, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void DeleteSOSurveyAsync(System.Guid inSTGSurveyID) {
            this.DeleteSOSurveyAsync(inSTGSurveyID, null);
        }
        
        /// <summary>
        /// Event-based delete. Its outcome reaches DeleteSOSurveyCompleted through the stored
        /// callback.
        /// </summary>
        public void DeleteSOSurveyAsync(System.Guid inSTGSurveyID, object userState) {
            if ((this.DeleteSOSurveyOperationCompleted == null)) {
                this.DeleteSOSurveyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSOSurveyOperationCompleted);
            }
            this.InvokeAsync("DeleteSOSurvey", new object[] {
                        inSTGSurveyID}, this.DeleteSOSurveyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome only when DeleteSOSurveyCompleted has a handler.
        /// </summary>
        private void OnDeleteSOSurveyOperationCompleted(object arg) {
            if ((this.DeleteSOSurveyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteSOSurveyCompleted(this, new DeleteSOSurveyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the integer template id and returns the matching surveys in slot 1 and the message
        /// in slot 2.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSOSurveysBySurveyTemplateID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSOSurveysBySurveyTemplateIDResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSOSurveysBySurveyTemplateID(int inSurveyTemplateID, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            // The integer id is the single request element.
            object[] results = this.Invoke("GetSOSurveysBySurveyTemplateID", new object[] {
                        inSurveyTemplateID});
            // Slot 1 is the survey array and slot 2 the message, the same layout as the other list
            // calls.
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the lookup by template id.
        /// </summary>
        public System.IAsyncResult BeginGetSOSurveysBySurveyTemplateID(int inSurveyTemplateID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSOSurveysBySurveyTemplateID", new object[] {
                        inSurveyTemplateID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same three slots as the blocking form. Errors from the call surface here.
        /// </summary>
        public bool EndGetSOSurveysBySurveyTemplateID(System.IAsyncResult asyncResult, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSOSurveysBySurveyTemplateIDAsync(int inSurveyTemplateID) {
            this.GetSOSurveysBySurveyTemplateIDAsync(inSurveyTemplateID, null);
        }
        
        /// <summary>
        /// Event-based lookup by template id, reusing its callback field after the first call.
        /// </summary>
        public void GetSOSurveysBySurveyTemplateIDAsync(int inSurveyTemplateID, object userState) {
            if ((this.GetSOSurveysBySurveyTemplateIDOperationCompleted == null)) {
                this.GetSOSurveysBySurveyTemplateIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSOSurveysBySurveyTemplateIDOperationCompleted);
            }
            this.InvokeAsync("GetSOSurveysBySurveyTemplateID", new object[] {
                        inSurveyTemplateID}, this.GetSOSurveysBySurveyTemplateIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSOSurveysBySurveyTemplateIDCompleted only when a handler is attached.
        /// </summary>
        private void OnGetSOSurveysBySurveyTemplateIDOperationCompleted(object arg) {
            if ((this.GetSOSurveysBySurveyTemplateIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSOSurveysBySurveyTemplateIDCompleted(this, new GetSOSurveysBySurveyTemplateIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no inputs. Unlike the other list calls, slot 1 is decoded as
        /// SOSurveyTemplateWireHeader[] into outSOSimples rather than as SOSurveyWire[].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllSOSurveyIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetAllSOSurveyIDsResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetAllSOSurveyIDs(out SOSurveyTemplateWireHeader[] outSOSimples, out string outErrorMessage) {
            // The empty argument array matches the operation's zero input parameters.
            object[] results = this.Invoke("GetAllSOSurveyIDs", new object[0]);
            // The cast targets the header type, so code that reads this output must use
            // SOSurveyTemplateWireHeader, not SOSurveyWire.
            outSOSimples = ((SOSurveyTemplateWireHeader[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form with no arguments, to be paired with EndGetAllSOSurveyIDs.
        /// </summary>
        public System.IAsyncResult BeginGetAllSOSurveyIDs(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllSOSurveyIDs", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same slots as GetAllSOSurveyIDs: 0 is the result, 1 the headers, 2 the
        /// message.
        /// </summary>
        public bool EndGetAllSOSurveyIDs(System.IAsyncResult asyncResult, out SOSurveyTemplateWireHeader[] outSOSimples, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outSOSimples = ((SOSurveyTemplateWireHeader[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetAllSOSurveyIDsAsync() {
            this.GetAllSOSurveyIDsAsync(null);
        }
        
        /// <summary>
        /// Event-based form. Its result reaches GetAllSOSurveyIDsCompleted through the stored
        /// callback.
        /// </summary>
        public void GetAllSOSurveyIDsAsync(object userState) {
            if ((this.GetAllSOSurveyIDsOperationCompleted == null)) {
                this.GetAllSOSurveyIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSOSurveyIDsOperationCompleted);
            }
            this.InvokeAsync("GetAllSOSurveyIDs", new object[0], this.GetAllSOSurveyIDsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetAllSOSurveyIDsCompleted only when a handler is attached.
        /// </summary>
        private void OnGetAllSOSurveyIDsOperationCompleted(object arg) {
            if ((this.GetAllSOSurveyIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllSOSurveyIDsCompleted(this, new GetAllSOSurveyIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the project Guid and returns its surveys with the usual three-slot reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSOSurveysByProjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSOSurveysByProjectIDResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSOSurveysByProjectID(System.Guid inProjectID, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            // The project Guid is the only request element.
            object[] results = this.Invoke("GetSOSurveysByProjectID", new object[] {
                        inProjectID});
            // Slot 1 holds the surveys and slot 2 the message.
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the lookup by project.
        /// </summary>
        public System.IAsyncResult BeginGetSOSurveysByProjectID(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSOSurveysByProjectID", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same three slots as GetSOSurveysByProjectID.
        /// </summary>
        public bool EndGetSOSurveysByProjectID(System.IAsyncResult asyncResult, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSOSurveysByProjectIDAsync(System.Guid inProjectID) {
            this.GetSOSurveysByProjectIDAsync(inProjectID, null);
        }
        
        /// <summary>
        /// Event-based lookup by project, with its callback field created once.
        /// </summary>
        public void GetSOSurveysByProjectIDAsync(System.Guid inProjectID, object userState) {
            if ((this.GetSOSurveysByProjectIDOperationCompleted == null)) {
                this.GetSOSurveysByProjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSOSurveysByProjectIDOperationCompleted);
            }
            this.InvokeAsync("GetSOSurveysByProjectID", new object[] {
                        inProjectID}, this.GetSOSurveysByProjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSOSurveysByProjectIDCompleted only when a handler is attached.
        /// </summary>
        private void OnGetSOSurveysByProjectIDOperationCompleted(object arg) {
            if ((this.GetSOSurveysByProjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSOSurveysByProjectIDCompleted(this, new GetSOSurveysByProjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same signature and reply layout as GetSOSurveysByProjectID, but names a separate
        /// server operation, so which surveys come back is decided by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSOTransactionSurveysByProjectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSOTransactionSurveysByProjectIDResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSOTransactionSurveysByProjectID(System.Guid inProjectID, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            // Both the operation name here and the one in the attribute above must stay in step
            // for the request to reach the right server operation.
            object[] results = this.Invoke("GetSOTransactionSurveysByProjectID", new object[] {
                        inProjectID});
            // Slot 1 holds the surveys and slot 2 the message.
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the transaction-survey lookup by project.
        /// </summary>
        public System.IAsyncResult BeginGetSOTransactionSurveysByProjectID(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSOTransactionSurveysByProjectID", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same three slots as the blocking form.
        /// </summary>
        public bool EndGetSOTransactionSurveysByProjectID(System.IAsyncResult asyncResult, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSOTransactionSurveysByProjectIDAsync(System.Guid inProjectID) {
            this.GetSOTransactionSurveysByProjectIDAsync(inProjectID, null);
        }
        
        /// <summary>
        /// Event-based form, with its own callback field separate from the plain project lookup.
        /// </summary>
        public void GetSOTransactionSurveysByProjectIDAsync(System.Guid inProjectID, object userState) {
            if ((this.GetSOTransactionSurveysByProjectIDOperationCompleted == null)) {
                this.GetSOTransactionSurveysByProjectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSOTransactionSurveysByProjectIDOperationCompleted);
            }
            this.InvokeAsync("GetSOTransactionSurveysByProjectID", new object[] {
                        inProjectID}, this.GetSOTransactionSurveysByProjectIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSOTransactionSurveysByProjectIDCompleted only when a handler is attached.
        /// </summary>
        private void OnGetSOTransactionSurveysByProjectIDOperationCompleted(object arg) {
            if ((this.GetSOTransactionSurveysByProjectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSOTransactionSurveysByProjectIDCompleted(this, new GetSOTransactionSurveysByProjectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes an integer transaction id and returns the matching surveys with the usual
        /// three-slot reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSOSurveysByTransactionID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSOSurveysByTransactionIDResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSOSurveysByTransactionID(int inTransactionID, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            // The integer id is the single request element.
            object[] results = this.Invoke("GetSOSurveysByTransactionID", new object[] {
                        inTransactionID});
            // Slot 1 holds the surveys and slot 2 the message.
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the lookup by transaction id.
        /// </summary>
        public System.IAsyncResult BeginGetSOSurveysByTransactionID(int inTransactionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSOSurveysByTransactionID", new object[] {
                        inTransactionID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same three slots as GetSOSurveysByTransactionID.
        /// </summary>
        public bool EndGetSOSurveysByTransactionID(System.IAsyncResult asyncResult, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            object[] results = this.EndInvoke(asyncResult);
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState.
        /// </summary>
        public void GetSOSurveysByTransactionIDAsync(int inTransactionID) {
            this.GetSOSurveysByTransactionIDAsync(inTransactionID, null);
        }
        
        /// <summary>
        /// Event-based lookup by transaction id, with its callback field created on first use.
        /// </summary>
        public void GetSOSurveysByTransactionIDAsync(int inTransactionID, object userState) {
            if ((this.GetSOSurveysByTransactionIDOperationCompleted == null)) {
                this.GetSOSurveysByTransactionIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSOSurveysByTransactionIDOperationCompleted);
            }
            this.InvokeAsync("GetSOSurveysByTransactionID", new object[] {
                        inTransactionID}, this.GetSOSurveysByTransactionIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSOSurveysByTransactionIDCompleted only when a handler is attached.
        /// </summary>
        private void OnGetSOSurveysByTransactionIDOperationCompleted(object arg) {
            if ((this.GetSOSurveysByTransactionIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSOSurveysByTransactionIDCompleted(this, new GetSOSurveysByTransactionIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a Guid array and returns the matching surveys. Only the blocking form is present
        /// for this operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSOSurveysByIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetSOSurveysByIDsResult")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSOSurveysByIDs(System.Guid[] inSOSurveysIDs, out SOSurveyWire[] outSurveys, out string outErrorMessage) {
            // The whole Guid array is one element of the argument array, because it is a single
            // parameter. Example: three ids still give an argument array of length 1.
            object[] results = this.Invoke("GetSOSurveysByIDs", new object[] {
                        inSOSurveysIDs});
            // Slot 1 holds the surveys and slot 2 the message. Nothing here checks that the
            // returned array lines up with the order or count of the requested ids.
            outSurveys = ((SOSurveyWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
    }
}
