/*
 * Proxy methods on the partial WSDBMain client call survey and subject operations of a SOAP
 * service: they fetch an item by ID, add, save, delete and restore surveys, and read subject
 * status, rows, counts and IDs. Each operation comes in three call styles that share one operation
 * name string. These are a blocking call through Invoke, a Begin and End pair over IAsyncResult,
 * and an event-based Async method that caches a SendOrPostCallback in a field and raises that
 * operation's completed event. Every style reads the reply as an object array by slot and casts
 * each slot. The header properties live on the proxy instance, so every call made through it
 * shares them.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Every wrapper below works the same way. Arguments go into the object array in the order
        /// the SOAP message declares them. The reply array holds the return value in slot 0, then
        /// any out parameters in declaration order. UserLoginInfoHeaderValue is sent with the
        /// request. AuthInfoHeaderValue has Direction Out, so it is filled from the response and
        /// never sent. The SoapAction and namespaces must match the service exactly, or the call is
        /// rejected.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetItemById", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FolderItemWire GetItemById(System.Guid inItemID) {
            // Invoke blocks until the reply arrives. A SOAP fault surfaces here as a
            // SoapException, so the cast below runs only on a successful reply.
            object[] results = this.Invoke("GetItemById", new object[] {
                        inItemID});
            // Slot 0 is cast straight to FolderItemWire. A null slot passes through this reference
            // cast as null without throwing, so a caller has to check for null before using the
            // item.
            return ((FolderItemWire)(results[0]));
        }
        /// <summary>
        /// BeginGetItemById and EndGetItemById form the IAsyncResult pair. The IAsyncResult
        /// returned here must go to EndGetItemById, because that is where the result and any
        /// failure are read back.
        /// </summary>
        public System.IAsyncResult BeginGetItemById(System.Guid inItemID, System.AsyncCallback callback, object asyncState) {
            // This path never touches the cached completion field and never raises
            // GetItemByIdCompleted. The only notice of completion is the callback, which receives
            // the IAsyncResult whose AsyncState is the asyncState passed in here. asyncState is
            // not sent to the service.
            return this.BeginInvoke("GetItemById", new object[] {
                        inItemID}, callback, asyncState);
        }
        /// <summary>
        /// This reads slot 0 the same way the blocking GetItemById does, so both styles give the
        /// same result for the same reply, a null slot included.
        /// </summary>
        public FolderItemWire EndGetItemById(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished yet, and it rethrows here any failure
            // from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((FolderItemWire)(results[0]));
        }
        /// <summary>
        /// This sends a null userState, so handlers of GetItemByIdCompleted cannot tell overlapping
        /// calls from this overload apart by state. Use the longer overload with a distinct object
        /// when that matters.
        /// </summary>
        public void GetItemByIdAsync(System.Guid inItemID) {
            this.GetItemByIdAsync(inItemID, null);
        }
        /// <summary>
        /// The callback is created on the first asynchronous call and cached in the field, so later
        /// calls reuse the same delegate. InvokeAsync rejects a userState that is already in use by
        /// a call still running. A null state, which the shorter overload passes, is allowed for
        /// several calls at once.
        /// </summary>
        public void GetItemByIdAsync(System.Guid inItemID, object userState) {
            if ((this.GetItemByIdOperationCompleted == null)) {
                this.GetItemByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemByIdOperationCompleted);
            }
            // InvokeAsync returns at once. Its completion callback is posted through the
            // synchronization context captured when this call starts, so a call made on a UI
            // thread gets its handler run back on that thread.
            this.InvokeAsync("GetItemById", new object[] {
                        inItemID}, this.GetItemByIdOperationCompleted, userState);
        }
        /// <summary>
        /// This runs once for each InvokeAsync call of this operation, after the reply has been
        /// read or the call has failed or been cancelled.
        /// </summary>
        private void OnGetItemByIdOperationCompleted(object arg) {
            // With no subscriber the completion is dropped. The result, any Error and the
            // Cancelled flag are never examined, and nothing is thrown to anyone.
            if ((this.GetItemByIdCompleted != null)) {
                // InvokeAsync delivers its callback argument as InvokeCompletedEventArgs, which is
                // what makes this cast valid. Results, Error, Cancelled and UserState are passed
                // on unchanged, so a failed call arrives as Error rather than as a thrown
                // exception.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender is this proxy instance. The event args get the whole Results array
                // together with Error, Cancelled and the caller's userState.
                this.GetItemByIdCompleted(this, new GetItemByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// These attributes come in a different order from GetItemById's, which changes nothing
        /// because attribute order carries no meaning. What matters is that the same two headers,
        /// the AddSurvey SoapAction and the wrapped literal style are declared.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddSurvey", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool AddSurvey(int inFolderID, System.Guid inSurveyID, System.Data.DataSet inNewSurvey, out SurveyServerDataWire outSurveyServerData) {
            // The DataSet is serialized as XML into the request body together with the folder ID
            // and the survey ID. The caller chooses the survey ID here, and the reply does not
            // supply it.
            object[] results = this.Invoke("AddSurvey", new object[] {
                        inFolderID,
                        inSurveyID,
                        inNewSurvey});
            // The out value is in slot 1 and the bool result in slot 0. Swapping these indexes
            // would make the casts throw InvalidCastException.
            outSurveyServerData = ((SurveyServerDataWire)(results[1]));
            // Slot 0 is unboxed to bool. Unlike the reference cast on slot 1, a null in this slot
            // would throw NullReferenceException rather than pass through.
            return ((bool)(results[0]));
        }
        /// <summary>
        /// The asynchronous forms have no out parameter. The server data comes back only through
        /// EndAddSurvey or the completed event args.
        /// </summary>
        public System.IAsyncResult BeginAddSurvey(int inFolderID, System.Guid inSurveyID, System.Data.DataSet inNewSurvey, System.AsyncCallback callback, object asyncState) {
            // The array carries only the three inputs. The out value is never sent, and it can be
            // read only after the reply, through EndAddSurvey.
            return this.BeginInvoke("AddSurvey", new object[] {
                        inFolderID,
                        inSurveyID,
                        inNewSurvey}, callback, asyncState);
        }
        /// <summary>
        /// The out argument is written only when EndInvoke returns. If the call failed, EndInvoke
        /// throws first, and the exception reaches the caller before outSurveyServerData is
        /// assigned.
        /// </summary>
        public bool EndAddSurvey(System.IAsyncResult asyncResult, out SurveyServerDataWire outSurveyServerData) {
            object[] results = this.EndInvoke(asyncResult);
            // This must read the same slots as AddSurvey: 1 for the out value and 0 for the
            // result.
            outSurveyServerData = ((SurveyServerDataWire)(results[1]));
            return ((bool)(results[0]));
        }
        /// <summary>
        /// This passes a null userState, which InvokeAsync accepts for any number of overlapping
        /// AddSurvey calls.
        /// </summary>
        public void AddSurveyAsync(int inFolderID, System.Guid inSurveyID, System.Data.DataSet inNewSurvey) {
            this.AddSurveyAsync(inFolderID, inSurveyID, inNewSurvey, null);
        }
        /// <summary>
        /// This form has no out parameter. A handler of AddSurveyCompleted finds the server data
        /// inside the Results array at index 1, after the bool at index 0, the same layout that
        /// Invoke returns.
        /// </summary>
        public void AddSurveyAsync(int inFolderID, System.Guid inSurveyID, System.Data.DataSet inNewSurvey, object userState) {
            if ((this.AddSurveyOperationCompleted == null)) {
                this.AddSurveyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddSurveyOperationCompleted);
            }
            this.InvokeAsync("AddSurvey", new object[] {
                        inFolderID,
                        inSurveyID,
                        inNewSurvey}, this.AddSurveyOperationCompleted, userState);
        }
        /// <summary>
        /// This follows the same pattern as every completion handler here: cast the posted
        /// argument, then raise only this operation's event.
        /// </summary>
        private void OnAddSurveyOperationCompleted(object arg) {
            if ((this.AddSurveyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // If AddSurveyCompleted has no subscriber, the server data object that the reply
                // carried is discarded along with the bool result.
                this.AddSurveyCompleted(this, new AddSurveyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The survey content travels as a string rather than a DataSet. XML serialization writes
        /// it as element text, so any markup inside it is escaped on the wire and is not merged
        /// into the SOAP body.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetSurveyDataFromXml", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool SetSurveyDataFromXml(System.Guid inSurveyID, string surveyXmlString, out SurveyServerDataWire outSurveyServerData) {
            // The survey ID goes first and the XML string second, matching the parameter order of
            // the wrapped request element.
            object[] results = this.Invoke("SetSurveyDataFromXml", new object[] {
                        inSurveyID,
                        surveyXmlString});
            // As in AddSurvey, slot 1 is the out value and slot 0 is the bool result.
            outSurveyServerData = ((SurveyServerDataWire)(results[1]));
            return ((bool)(results[0]));
        }
        /// <summary>
        /// As with BeginAddSurvey, the out value cannot be passed here. It is read only in
        /// EndSetSurveyDataFromXml.
        /// </summary>
        public System.IAsyncResult BeginSetSurveyDataFromXml(System.Guid inSurveyID, string surveyXmlString, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetSurveyDataFromXml", new object[] {
                        inSurveyID,
                        surveyXmlString}, callback, asyncState);
        }
        /// <summary>
        /// Pass this only the IAsyncResult returned by BeginSetSurveyDataFromXml, because the slot
        /// layout read below belongs to this operation's reply.
        /// </summary>
        public bool EndSetSurveyDataFromXml(System.IAsyncResult asyncResult, out SurveyServerDataWire outSurveyServerData) {
            object[] results = this.EndInvoke(asyncResult);
            outSurveyServerData = ((SurveyServerDataWire)(results[1]));
            return ((bool)(results[0]));
        }
        /// <summary>
        /// This passes a null userState, as the other short Async overloads do.
        /// </summary>
        public void SetSurveyDataFromXmlAsync(System.Guid inSurveyID, string surveyXmlString) {
            this.SetSurveyDataFromXmlAsync(inSurveyID, surveyXmlString, null);
        }
        /// <summary>
        /// Completion raises SetSurveyDataFromXmlCompleted. The server data sits at index 1 of the
        /// Results handed to that event, because this form has no out parameter.
        /// </summary>
        public void SetSurveyDataFromXmlAsync(System.Guid inSurveyID, string surveyXmlString, object userState) {
            if ((this.SetSurveyDataFromXmlOperationCompleted == null)) {
                this.SetSurveyDataFromXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSurveyDataFromXmlOperationCompleted);
            }
            this.InvokeAsync("SetSurveyDataFromXml", new object[] {
                        inSurveyID,
                        surveyXmlString}, this.SetSurveyDataFromXmlOperationCompleted, userState);
        }
        /// <summary>
        /// With no subscriber, both the bool result and the server data from the reply go unread.
        /// </summary>
        private void OnSetSurveyDataFromXmlOperationCompleted(object arg) {
            if ((this.SetSurveyDataFromXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetSurveyDataFromXmlCompleted(this, new SetSurveyDataFromXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// SaveSurveyAs returns only a bool. Unlike AddSurvey and SetSurveyDataFromXml, no server
        /// data object comes back.
        /// </summary>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SaveSurveyAs", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool SaveSurveyAs(System.Guid inOrigSurveyID, System.Guid inCopySurveyID, string inNewName, System.Int32 inFolderID) {
            // The caller supplies both the source survey ID and the ID for the copy, followed by
            // the new name and the target folder, in that order. Swapping the two Guids would
            // still serialize, because they share a type.
            object[] results = this.Invoke("SaveSurveyAs", new object[] {
                        inOrigSurveyID,
                        inCopySurveyID,
                        inNewName,
                        inFolderID});
            // The bool is unboxed from slot 0, so a null slot would throw rather than return
            // false.
            return ((bool)(results[0]));
        }
        /// <summary>
        /// The four inputs keep the same order as in SaveSurveyAs. callback and asyncState stay on
        /// the client and are not part of the message.
        /// </summary>
        public System.IAsyncResult BeginSaveSurveyAs(System.Guid inOrigSurveyID, System.Guid inCopySurveyID, string inNewName, System.Int32 inFolderID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveSurveyAs", new object[] {
                        inOrigSurveyID,
                        inCopySurveyID,
                        inNewName,
                        inFolderID}, callback, asyncState);
        }
        /// <summary>
        /// This reads slot 0 the same way the blocking call does, and it rethrows any failure of
        /// the call.
        /// </summary>
        public bool EndSaveSurveyAs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        /// <summary>
        /// This passes a null userState, so overlapping copies started through this overload share
        /// one state value.
        /// </summary>
        public void SaveSurveyAsAsync(System.Guid inOrigSurveyID, System.Guid inCopySurveyID, string inNewName, System.Int32 inFolderID) {
            this.SaveSurveyAsAsync(inOrigSurveyID, inCopySurveyID, inNewName, inFolderID, null);
        }
        /// <summary>
        /// The cached SaveSurveyAsOperationCompleted delegate is used for every asynchronous copy
        /// request made on this proxy instance.
        /// </summary>
        public void SaveSurveyAsAsync(System.Guid inOrigSurveyID, System.Guid inCopySurveyID, string inNewName, System.Int32 inFolderID, object userState) {
            if ((this.SaveSurveyAsOperationCompleted == null)) {
                this.SaveSurveyAsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveSurveyAsOperationCompleted);
            }
            this.InvokeAsync("SaveSurveyAs", new object[] {
                        inOrigSurveyID,
                        inCopySurveyID,
                        inNewName,
                        inFolderID}, this.SaveSurveyAsOperationCompleted, userState);
        }
        /// <summary>
        /// SaveSurveyAsCompleted gets only the Results array with the bool at index 0, because this
        /// operation has no out values.
        /// </summary>
        private void OnSaveSurveyAsOperationCompleted(object arg) {
            if ((this.SaveSurveyAsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveSurveyAsCompleted(this, new SaveSurveyAsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// This one-argument overload goes out as DeleteSurveyLogical: that is its SoapAction, its
        /// request and response element names, and the result element DeleteSurveyLogicalResult.
        /// Only the C# method is called DeleteSurvey.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteSurveyLogical", RequestElementName="DeleteSurveyLogical", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseElementName="DeleteSurveyLogicalResponse", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteSurveyLogicalResult")]
        public bool DeleteSurvey(System.Guid inSurveyID) {
            // The string "DeleteSurvey" selects this proxy method. It is not the wire operation,
            // which stays DeleteSurveyLogical because of the attribute above.
            object[] results = this.Invoke("DeleteSurvey", new object[] {
                        inSurveyID});
            // The bool is read from the element named DeleteSurveyLogicalResult, as the return
            // attribute sets it, and not from a DeleteSurveyResult element.
            return ((bool)(results[0]));
        }
        /// <summary>
        /// This Begin method passes the "DeleteSurvey" name, so it selects the one-argument
        /// overload and its request has no inPermanently field.
        /// </summary>
        public System.IAsyncResult BeginDeleteSurvey(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteSurvey", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        /// <summary>
        /// Pair this only with BeginDeleteSurvey, because an IAsyncResult from BeginDeleteSurvey1
        /// belongs to the other operation.
        /// </summary>
        public bool EndDeleteSurvey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        /// <summary>
        /// This passes a null userState, as the other short overloads do.
        /// </summary>
        public void DeleteSurveyAsync(System.Guid inSurveyID) {
            this.DeleteSurveyAsync(inSurveyID, null);
        }
        /// <summary>
        /// Completion of this call raises DeleteSurveyCompleted and never DeleteSurvey1Completed.
        /// Code that must react to both delete forms has to subscribe to both events.
        /// </summary>
        public void DeleteSurveyAsync(System.Guid inSurveyID, object userState) {
            if ((this.DeleteSurveyOperationCompleted == null)) {
                this.DeleteSurveyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSurveyOperationCompleted);
            }
            // "DeleteSurvey" here must match the synchronous one-argument call, so the
            // asynchronous request also goes out as DeleteSurveyLogical.
            this.InvokeAsync("DeleteSurvey", new object[] {
                        inSurveyID}, this.DeleteSurveyOperationCompleted, userState);
        }
        /// <summary>
        /// This handler and its field are separate from OnDeleteSurvey1OperationCompleted and
        /// DeleteSurvey1OperationCompleted. Each delete form keeps its own cached callback.
        /// </summary>
        private void OnDeleteSurveyOperationCompleted(object arg) {
            if ((this.DeleteSurveyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteSurveyCompleted(this, new DeleteSurveyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This overload goes out as the DeleteSurvey operation. MessageName "DeleteSurvey1" is
        /// what tells it apart from the one-argument overload, since both share the C# name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteSurvey", RequestElementName="DeleteSurvey", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseElementName="DeleteSurveyResponse", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteSurveyResult")]
        [System.Web.Services.WebMethodAttribute(MessageName="DeleteSurvey1")]
        public bool DeleteSurvey(System.Guid inSurveyID, bool inPermanently) {
            // "DeleteSurvey1" has to be used here. Passing "DeleteSurvey" would select the
            // one-argument overload, which goes out as DeleteSurveyLogical.
            object[] results = this.Invoke("DeleteSurvey1", new object[] {
                        inSurveyID,
                        inPermanently});
            // The bool comes from the DeleteSurveyResult element, the name the return attribute
            // gives this overload.
            return ((bool)(results[0]));
        }
        /// <summary>
        /// The asynchronous forms of this overload keep the 1 suffix. A caller that needs
        /// inPermanently must use BeginDeleteSurvey1, EndDeleteSurvey1 or DeleteSurvey1Async, and
        /// the plain names always reach DeleteSurveyLogical.
        /// </summary>
        public System.IAsyncResult BeginDeleteSurvey1(System.Guid inSurveyID, bool inPermanently, System.AsyncCallback callback, object asyncState) {
            // The request lists inSurveyID before inPermanently, the order the DeleteSurvey wire
            // message expects.
            return this.BeginInvoke("DeleteSurvey1", new object[] {
                        inSurveyID,
                        inPermanently}, callback, asyncState);
        }
        /// <summary>
        /// This reads the bool from slot 0, the same as the blocking DeleteSurvey(inSurveyID,
        /// inPermanently).
        /// </summary>
        public bool EndDeleteSurvey1(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        /// <summary>
        /// This passes a null userState. inPermanently is still sent, because the call forwards to
        /// the three-argument overload below.
        /// </summary>
        public void DeleteSurvey1Async(System.Guid inSurveyID, bool inPermanently) {
            this.DeleteSurvey1Async(inSurveyID, inPermanently, null);
        }
        public void DeleteSurvey1Async(System.Guid inSurveyID, bool inPermanently, object userState) {
            if ((this.DeleteSurvey1OperationCompleted == null)) {
                this.DeleteSurvey1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSurvey1OperationCompleted);
            }
            // This uses the same "DeleteSurvey1" name as the synchronous call, so the asynchronous
            // request carries inPermanently as well.
            this.InvokeAsync("DeleteSurvey1", new object[] {
                        inSurveyID,
                        inPermanently}, this.DeleteSurvey1OperationCompleted, userState);
        }
        /// <summary>
        /// This raises DeleteSurvey1Completed, the event for the two-argument delete. Handlers of
        /// DeleteSurveyCompleted are not called.
        /// </summary>
        private void OnDeleteSurvey1OperationCompleted(object arg) {
            if ((this.DeleteSurvey1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteSurvey1Completed(this, new DeleteSurvey1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RestoreSurvey takes only the survey ID and returns a bool. It is the one operation in
        /// this group declared without the compression extension attribute.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/RestoreSurvey", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RestoreSurvey(System.Guid inSurveyID) {
            // The single Guid is the whole request, so there is nothing else whose order matters.
            object[] results = this.Invoke("RestoreSurvey", new object[] {
                        inSurveyID});
            // A null slot 0 would throw here on unboxing, as in the other bool-returning wrappers.
            return ((bool)(results[0]));
        }
        /// <summary>
        /// This sends the same single argument as RestoreSurvey. Completion is reported only
        /// through callback and EndRestoreSurvey.
        /// </summary>
        public System.IAsyncResult BeginRestoreSurvey(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RestoreSurvey", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        /// <summary>
        /// The bool is read from slot 0, and a failure of the call is rethrown here instead.
        /// </summary>
        public bool EndRestoreSurvey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        public void RestoreSurveyAsync(System.Guid inSurveyID) {
            this.RestoreSurveyAsync(inSurveyID, null);
        }
        /// <summary>
        /// RestoreSurveyCompleted is raised through the cached delegate, on the context captured
        /// when this call starts.
        /// </summary>
        public void RestoreSurveyAsync(System.Guid inSurveyID, object userState) {
            if ((this.RestoreSurveyOperationCompleted == null)) {
                this.RestoreSurveyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestoreSurveyOperationCompleted);
            }
            this.InvokeAsync("RestoreSurvey", new object[] {
                        inSurveyID}, this.RestoreSurveyOperationCompleted, userState);
        }
        /// <summary>
        /// With no subscriber, the restore result and any Error are dropped without notice.
        /// </summary>
        private void OnRestoreSurveyOperationCompleted(object arg) {
            if ((this.RestoreSurveyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RestoreSurveyCompleted(this, new RestoreSurveyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Subject IDs go out as an int array, and one array of status objects comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectStatusForVerification", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public SubjectStatusWire[] GetSubjectStatusForVerification(int[] inSubjectIDs) {
            // XML serialization writes the int array as repeated item elements inside the
            // inSubjectIDs element, so an empty array sends an empty wrapper element.
            object[] results = this.Invoke("GetSubjectStatusForVerification", new object[] {
                        inSubjectIDs});
            // This is a reference cast on an array, so a null slot comes back as null rather than
            // throwing. Check the result for null before indexing it.
            return ((SubjectStatusWire[])(results[0]));
        }
        /// <summary>
        /// The same int array reference is serialized when the request is written, so changing its
        /// contents before then could change what is sent.
        /// </summary>
        public System.IAsyncResult BeginGetSubjectStatusForVerification(int[] inSubjectIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubjectStatusForVerification", new object[] {
                        inSubjectIDs}, callback, asyncState);
        }
        public SubjectStatusWire[] EndGetSubjectStatusForVerification(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The array is read from slot 0 with the same null behaviour as the blocking call.
            return ((SubjectStatusWire[])(results[0]));
        }
        public void GetSubjectStatusForVerificationAsync(int[] inSubjectIDs) {
            this.GetSubjectStatusForVerificationAsync(inSubjectIDs, null);
        }
        /// <summary>
        /// GetSubjectStatusForVerificationCompleted is raised with the status array at index 0 of
        /// Results.
        /// </summary>
        public void GetSubjectStatusForVerificationAsync(int[] inSubjectIDs, object userState) {
            if ((this.GetSubjectStatusForVerificationOperationCompleted == null)) {
                this.GetSubjectStatusForVerificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectStatusForVerificationOperationCompleted);
            }
            this.InvokeAsync("GetSubjectStatusForVerification", new object[] {
                        inSubjectIDs}, this.GetSubjectStatusForVerificationOperationCompleted, userState);
        }
        private void OnGetSubjectStatusForVerificationOperationCompleted(object arg) {
            if ((this.GetSubjectStatusForVerificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubjectStatusForVerificationCompleted(this, new GetSubjectStatusForVerificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// GetSubjectData, GetSubjectDataCount and GetSubjectDataIDs take the same SurveyFilterWire
        /// and ResultFilterWire pair, so one pair of filter objects can drive all three. Each is
        /// still a separate request, answered by the server at its own moment.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectData", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetSubjectData(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter) {
            // The survey filter goes first and the result filter second. Both are of different
            // types, so swapping them would fail to compile.
            object[] results = this.Invoke("GetSubjectData", new object[] {
                        inSurveyFilter,
                        inResultFilter});
            // The DataSet is rebuilt from the XML in the response, so it shares no state with the
            // service's copy.
            return ((System.Data.DataSet)(results[0]));
        }
        public System.IAsyncResult BeginGetSubjectData(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubjectData", new object[] {
                        inSurveyFilter,
                        inResultFilter}, callback, asyncState);
        }
        /// <summary>
        /// This casts slot 0 to DataSet, and a null slot passes through as null.
        /// </summary>
        public System.Data.DataSet EndGetSubjectData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        public void GetSubjectDataAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter) {
            this.GetSubjectDataAsync(inSurveyFilter, inResultFilter, null);
        }
        /// <summary>
        /// GetSubjectDataCompleted gets the DataSet at index 0 of Results once the reply has been
        /// read.
        /// </summary>
        public void GetSubjectDataAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter, object userState) {
            if ((this.GetSubjectDataOperationCompleted == null)) {
                this.GetSubjectDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectDataOperationCompleted);
            }
            this.InvokeAsync("GetSubjectData", new object[] {
                        inSurveyFilter,
                        inResultFilter}, this.GetSubjectDataOperationCompleted, userState);
        }
        /// <summary>
        /// If GetSubjectDataCompleted has no subscriber, the DataSet built from the reply is
        /// discarded.
        /// </summary>
        private void OnGetSubjectDataOperationCompleted(object arg) {
            if ((this.GetSubjectDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubjectDataCompleted(this, new GetSubjectDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// This takes the same filter pair as GetSubjectData but returns only an int.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectDataCount", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public int GetSubjectDataCount(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter) {
            // The filters are sent in the same order as for GetSubjectData and GetSubjectDataIDs.
            object[] results = this.Invoke("GetSubjectDataCount", new object[] {
                        inSurveyFilter,
                        inResultFilter});
            // The count comes back boxed in slot 0 and is unboxed to int. The cast must stay int,
            // because unboxing to any other numeric type throws InvalidCastException.
            return ((int)(results[0]));
        }
        /// <summary>
        /// callback and asyncState never leave the client. Only the two filters are serialized.
        /// </summary>
        public System.IAsyncResult BeginGetSubjectDataCount(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubjectDataCount", new object[] {
                        inSurveyFilter,
                        inResultFilter}, callback, asyncState);
        }
        /// <summary>
        /// This unboxes slot 0 to int, with the same cast rule as the blocking GetSubjectDataCount.
        /// </summary>
        public int EndGetSubjectDataCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        public void GetSubjectDataCountAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter) {
            this.GetSubjectDataCountAsync(inSurveyFilter, inResultFilter, null);
        }
        /// <summary>
        /// GetSubjectDataCountCompleted receives the boxed count at index 0 of Results.
        /// </summary>
        public void GetSubjectDataCountAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter, object userState) {
            if ((this.GetSubjectDataCountOperationCompleted == null)) {
                this.GetSubjectDataCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectDataCountOperationCompleted);
            }
            this.InvokeAsync("GetSubjectDataCount", new object[] {
                        inSurveyFilter,
                        inResultFilter}, this.GetSubjectDataCountOperationCompleted, userState);
        }
        /// <summary>
        /// With no subscriber, the count and any Error are dropped.
        /// </summary>
        private void OnGetSubjectDataCountOperationCompleted(object arg) {
            if ((this.GetSubjectDataCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubjectDataCountCompleted(this, new GetSubjectDataCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// This takes the same filter pair as GetSubjectData and GetSubjectDataCount. Calling it
        /// separately from the count means the two answers can come from different server states.
        /// </summary>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectDataIDs", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public int[] GetSubjectDataIDs(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter) {
            object[] results = this.Invoke("GetSubjectDataIDs", new object[] {
                        inSurveyFilter,
                        inResultFilter});
            // The IDs arrive as one int array in slot 0, with no paging in this call.
            return ((int[])(results[0]));
        }
        /// <summary>
        /// The request body is the same two filters that GetSubjectDataIDs sends.
        /// </summary>
        public System.IAsyncResult BeginGetSubjectDataIDs(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubjectDataIDs", new object[] {
                        inSurveyFilter,
                        inResultFilter}, callback, asyncState);
        }
        /// <summary>
        /// This casts slot 0 to int[], so a null slot comes back as null rather than as an empty
        /// array.
        /// </summary>
        public int[] EndGetSubjectDataIDs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        public void GetSubjectDataIDsAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter) {
            this.GetSubjectDataIDsAsync(inSurveyFilter, inResultFilter, null);
        }
        /// <summary>
        /// GetSubjectDataIDsCompleted receives the int array at index 0 of Results.
        /// </summary>
        public void GetSubjectDataIDsAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inResultFilter, object userState) {
            if ((this.GetSubjectDataIDsOperationCompleted == null)) {
                this.GetSubjectDataIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectDataIDsOperationCompleted);
            }
            this.InvokeAsync("GetSubjectDataIDs", new object[] {
                        inSurveyFilter,
                        inResultFilter}, this.GetSubjectDataIDsOperationCompleted, userState);
        }
        /// <summary>
        /// Like every completion handler here, this raises only its own event and passes on Error
        /// instead of throwing it.
        /// </summary>
        private void OnGetSubjectDataIDsOperationCompleted(object arg) {
            if ((this.GetSubjectDataIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubjectDataIDsCompleted(this, new GetSubjectDataIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
