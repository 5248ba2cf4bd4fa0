/*
 * Client-side SOAP proxy calls, in a partial of a SoapHttpClientProtocol subclass, that upload
 * survey result DataSets and result attachments to a service and read, list, archive, link, update
 * or delete attachments there. Most operations come in three shapes that share one wire path: a
 * blocking method over Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and an event-based
 * Async method whose completion handler raises a Completed event. Each shape names its operation
 * by a method-name string, and the base class uses that string to find the serialization
 * attributes on the method of that name in this class. The state they share is the per-operation
 * SendOrPostCallback fields, created on first use, and the header members named in the SoapHeader
 * attributes, which are read before a request and written after a response.
 */
using System;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data;
using Lorbenix.GenLib.WebServices.Extensions;

namespace SurveyToGo.WebServices.Services.DBMain {
public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Sends the attachment array as the only request parameter and returns at once; the outcome
    /// arrives later through OnAddResultsAttachmentsOperationCompleted. The base class tracks
    /// pending calls by userState, so two calls pending together with the same non-null userState
    /// object are rejected with an exception; give each concurrent call its own state object.
    /// </summary>
    public void AddResultsAttachmentsAsync(ResultAttachmentWire[] inAttachments, object userState) {
        // The callback delegate is built once and cached in a field, so later calls reuse it
        // rather than allocating a new delegate each time; this null check is the only place that
        // triggers its creation.
        if ((this.AddResultsAttachmentsOperationCompleted == null)) {
            this.AddResultsAttachmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddResultsAttachmentsOperationCompleted);
        }
        // InvokeAsync resolves the operation by this name string, so the string must match a
        // method of this class that carries the SoapDocumentMethod attribute; the array holds the
        // in-parameters in their declared order.
        this.InvokeAsync("AddResultsAttachments", new object[] {
                    inAttachments}, this.AddResultsAttachmentsOperationCompleted, userState);
    }

    private void OnAddResultsAttachmentsOperationCompleted(object arg) {
        // This runs through the SendOrPostCallback, so it executes on the synchronization context
        // captured when the async call started. On a Windows Forms UI thread, that is the UI
        // thread. When AddResultsAttachmentsCompleted is null, the outcome, including any Error, is discarded without notice.
        if ((this.AddResultsAttachmentsCompleted != null)) {
            // The cast holds because InvokeAsync posts an InvokeCompletedEventArgs to this
            // callback; its four values are copied into the operation's own event args type, so a
            // failure reaches handlers as the Error value rather than as a thrown exception.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddResultsAttachmentsCompleted(this, new AddResultsAttachmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// With the default In direction, the first header attribute serializes the member named
    /// UserLoginInfoHeaderValue into the request's SOAP header, and the Out attribute below copies
    /// the response header into AuthInfoHeaderValue after each call. CompressExtension applies that
    /// SOAP extension to this method's messages. Literal use with Wrapped style puts the parameters
    /// inside one element named after the operation in the request namespace. The Begin and Async
    /// forms reach these attributes through the name string, so editing them here changes all three
    /// shapes.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddResultsDataPDA", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public int[] AddResultsDataPDA(System.Data.DataSet inResults, out string outServerVer) {
        // Invoke blocks until the response has been parsed; a SOAP fault is thrown as a
        // SoapException and an HTTP failure as a WebException, so nothing below runs when the call
        // fails.
        object[] results = this.Invoke("AddResultsDataPDA", new object[] {
                    inResults});
        // The response array puts the return value at index 0 and the out parameters after it in
        // declaration order, so outServerVer is element 1; adding or reordering out parameters in
        // this signature shifts these indexes.
        outServerVer = ((string)(results[1]));
        return ((int[])(results[0]));
    }
    
    /// <summary>
    /// Returns without waiting. Unlike the Async form, the callback is not posted to a
    /// synchronization context and may run on a worker thread, and outServerVer is only available
    /// once EndAddResultsDataPDA is called.
    /// </summary>
    public System.IAsyncResult BeginAddResultsDataPDA(System.Data.DataSet inResults, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddResultsDataPDA", new object[] {
                    inResults}, callback, asyncState);
    }

    /// <summary>
    /// Must be given the IAsyncResult returned by BeginAddResultsDataPDA; EndInvoke waits if the
    /// call is still running and rethrows any fault or transport error, so this is where the Begin
    /// form's failures surface.
    /// </summary>
    public int[] EndAddResultsDataPDA(System.IAsyncResult asyncResult, out string outServerVer) {
        // The same index layout as the blocking call applies: the int array at 0 and the server
        // version string at 1.
        object[] results = this.EndInvoke(asyncResult);
        outServerVer = ((string)(results[1]));
        return ((int[])(results[0]));
    }
    
    /// <summary>
    /// Passes a null userState, so a completion handler cannot tell this call apart from other
    /// null-state calls by its UserState.
    /// </summary>
    public void AddResultsDataPDAAsync(System.Data.DataSet inResults) {
        this.AddResultsDataPDAAsync(inResults, null);
    }

    public void AddResultsDataPDAAsync(System.Data.DataSet inResults, object userState) {
        // Each operation has its own delegate field, so completions of this operation go only to
        // OnAddResultsDataPDAOperationCompleted and never to another operation's handler.
        if ((this.AddResultsDataPDAOperationCompleted == null)) {
            this.AddResultsDataPDAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddResultsDataPDAOperationCompleted);
        }
        // The DataSet is the only request value; outServerVer has no slot here because out
        // parameters travel only in the response.
        this.InvokeAsync("AddResultsDataPDA", new object[] {
                    inResults}, this.AddResultsDataPDAOperationCompleted, userState);
    }

    /// <summary>
    /// This follows the same completion path as the other event-based calls, and nothing happens
    /// when AddResultsDataPDACompleted is null.
    /// </summary>
    private void OnAddResultsDataPDAOperationCompleted(object arg) {
        if ((this.AddResultsDataPDACompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddResultsDataPDACompleted(this, new AddResultsDataPDACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same header, compression and binding settings as AddResultsDataPDA; this operation sends a
    /// survey id and an ExecuteInfo alongside the DataSet and has no out parameter.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddResultsData", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public int[] AddResultsData(System.Guid inSurveyID, System.Data.DataSet inResults, ExecuteInfo inExecuteInfo) {
        // The serializer pairs request values with parameter elements by position, so this array
        // must follow the signature order of survey id, DataSet, ExecuteInfo; a reordered array
        // would send values under the wrong element names.
        object[] results = this.Invoke("AddResultsData", new object[] {
                    inSurveyID,
                    inResults,
                    inExecuteInfo});
        // With no out parameters the response array carries just the return value at element 0.
        return ((int[])(results[0]));
    }
    
    public System.IAsyncResult BeginAddResultsData(System.Guid inSurveyID, System.Data.DataSet inResults, ExecuteInfo inExecuteInfo, System.AsyncCallback callback, object asyncState) {
        // Sends the same three values in the same order as the blocking call; the result is read
        // only in EndAddResultsData.
        return this.BeginInvoke("AddResultsData", new object[] {
                    inSurveyID,
                    inResults,
                    inExecuteInfo}, callback, asyncState);
    }

    /// <summary>
    /// Any fault or transport error from the Begin call is rethrown here rather than in
    /// BeginAddResultsData.
    /// </summary>
    public int[] EndAddResultsData(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((int[])(results[0]));
    }
    
    public void AddResultsDataAsync(System.Guid inSurveyID, System.Data.DataSet inResults, ExecuteInfo inExecuteInfo) {
        // Shorthand that passes a null userState.
        this.AddResultsDataAsync(inSurveyID, inResults, inExecuteInfo, null);
    }

    public void AddResultsDataAsync(System.Guid inSurveyID, System.Data.DataSet inResults, ExecuteInfo inExecuteInfo, object userState) {
        if ((this.AddResultsDataOperationCompleted == null)) {
            this.AddResultsDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddResultsDataOperationCompleted);
        }
        // The userState given here comes back unchanged as UserState in the Completed event, which
        // is how a handler matches a completion to the call that started it.
        this.InvokeAsync("AddResultsData", new object[] {
                    inSurveyID,
                    inResults,
                    inExecuteInfo}, this.AddResultsDataOperationCompleted, userState);
    }

    /// <summary>
    /// When AddResultsDataCompleted is null, the completed call leaves no trace, including a failed one.
    /// </summary>
    private void OnAddResultsDataOperationCompleted(object arg) {
        if ((this.AddResultsDataCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddResultsDataCompleted(this, new AddResultsDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The return attribute marks the byte array as base64Binary, so the part's bytes travel as
    /// base64 text inside the response element; base64 takes four characters for every three bytes,
    /// so a 3,000-byte part becomes 4,000 characters in the XML.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetResultAttachmentPart", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] GetResultAttachmentPart(int inAttachID, int inOffset, int inSize, out int outBytesRead, out bool outIsEnd) {
        // Only the attachment id, offset and size go into the request; outBytesRead and outIsEnd
        // are out parameters, so they are left out of this array and come back in the response.
        object[] results = this.Invoke("GetResultAttachmentPart", new object[] {
                    inAttachID,
                    inOffset,
                    inSize});
        // Elements 1 and 2 follow the out-parameter order: outBytesRead, then outIsEnd. The casts
        // unbox value types, so these lines rely on the response holding an int and a bool in
        // those positions.
        outBytesRead = ((int)(results[1]));
        outIsEnd = ((bool)(results[2]));
        // Both the array and outBytesRead are passed back as received; this method neither
        // compares the array length with outBytesRead nor trims the array.
        return ((byte[])(results[0]));
    }

    /// <summary>
    /// Sends the same three inputs; the bytes and both out values are read only in
    /// EndGetResultAttachmentPart.
    /// </summary>
    public System.IAsyncResult BeginGetResultAttachmentPart(int inAttachID, int inOffset, int inSize, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetResultAttachmentPart", new object[] {
                    inAttachID,
                    inOffset,
                    inSize}, callback, asyncState);
    }

    public byte[] EndGetResultAttachmentPart(System.IAsyncResult asyncResult, out int outBytesRead, out bool outIsEnd) {
        // Unpacks the same three positions as GetResultAttachmentPart: bytes at 0, count at 1, end
        // flag at 2.
        object[] results = this.EndInvoke(asyncResult);
        outBytesRead = ((int)(results[1]));
        outIsEnd = ((bool)(results[2]));
        return ((byte[])(results[0]));
    }
    
    public void GetResultAttachmentPartAsync(int inAttachID, int inOffset, int inSize) {
        // Shorthand that passes a null userState.
        this.GetResultAttachmentPartAsync(inAttachID, inOffset, inSize, null);
    }

    public void GetResultAttachmentPartAsync(int inAttachID, int inOffset, int inSize, object userState) {
        if ((this.GetResultAttachmentPartOperationCompleted == null)) {
            this.GetResultAttachmentPartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultAttachmentPartOperationCompleted);
        }
        // Offset and size go into the request just as in the blocking call; the three results come
        // back only through GetResultAttachmentPartCompleted.
        this.InvokeAsync("GetResultAttachmentPart", new object[] {
                    inAttachID,
                    inOffset,
                    inSize}, this.GetResultAttachmentPartOperationCompleted, userState);
    }

    /// <summary>
    /// When GetResultAttachmentPartCompleted is null, the bytes of a completed part are dropped.
    /// </summary>
    private void OnGetResultAttachmentPartOperationCompleted(object arg) {
        if ((this.GetResultAttachmentPartCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetResultAttachmentPartCompleted(this, new GetResultAttachmentPartCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same headers, compression and binding as the other operations. The two DateTime values are
    /// serialized as XML dateTime text that carries their Kind: a UTC value gets a Z marker, a
    /// local value gets its offset, and an unspecified one gets no zone. Callers should therefore
    /// pass both bounds with the same Kind.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetAllResultAttachments", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public ResultAttachmentWireEx[] GetAllResultAttachments(System.DateTime inStart, System.DateTime inEnd, System.Guid[] inSurveyIDs, bool inTakeAll) {
        // Four request values in signature order: start, end, survey id array, then the flag.
        object[] results = this.Invoke("GetAllResultAttachments", new object[] {
                    inStart,
                    inEnd,
                    inSurveyIDs,
                    inTakeAll});
        // The attachment array is element 0; this operation has no out parameters.
        return ((ResultAttachmentWireEx[])(results[0]));
    }

    public System.IAsyncResult BeginGetAllResultAttachments(System.DateTime inStart, System.DateTime inEnd, System.Guid[] inSurveyIDs, bool inTakeAll, System.AsyncCallback callback, object asyncState) {
        // Begin form; the attachment array is read only in EndGetAllResultAttachments, where any
        // failure is also thrown.
        return this.BeginInvoke("GetAllResultAttachments", new object[] {
                    inStart,
                    inEnd,
                    inSurveyIDs,
                    inTakeAll}, callback, asyncState);
    }

    public ResultAttachmentWireEx[] EndGetAllResultAttachments(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ResultAttachmentWireEx[])(results[0]));
    }
    
    public void GetAllResultAttachmentsAsync(System.DateTime inStart, System.DateTime inEnd, System.Guid[] inSurveyIDs, bool inTakeAll) {
        this.GetAllResultAttachmentsAsync(inStart, inEnd, inSurveyIDs, inTakeAll, null);
    }

    public void GetAllResultAttachmentsAsync(System.DateTime inStart, System.DateTime inEnd, System.Guid[] inSurveyIDs, bool inTakeAll, object userState) {
        // Delegate is created on the first Async call and reused afterwards, as in the other
        // operations.
        if ((this.GetAllResultAttachmentsOperationCompleted == null)) {
            this.GetAllResultAttachmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllResultAttachmentsOperationCompleted);
        }
        this.InvokeAsync("GetAllResultAttachments", new object[] {
                    inStart,
                    inEnd,
                    inSurveyIDs,
                    inTakeAll}, this.GetAllResultAttachmentsOperationCompleted, userState);
    }

    /// <summary>
    /// Called through the cached delegate on the captured synchronization context; with no
    /// subscriber to GetAllResultAttachmentsCompleted the returned array and any Error are dropped.
    /// </summary>
    private void OnGetAllResultAttachmentsOperationCompleted(object arg) {
        if ((this.GetAllResultAttachmentsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetAllResultAttachmentsCompleted(this, new GetAllResultAttachmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Both id arrays are sent as given, with no check of their lengths or contents on this side;
    /// the bool result is taken straight from response element 0.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/ArchiveAttachments", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public bool ArchiveAttachments(int[] inSubjectIDs, int[] inResultAttachmentIDs) {
        object[] results = this.Invoke("ArchiveAttachments", new object[] {
                    inSubjectIDs,
                    inResultAttachmentIDs});
        return ((bool)(results[0]));
    }
    
    public System.IAsyncResult BeginArchiveAttachments(int[] inSubjectIDs, int[] inResultAttachmentIDs, System.AsyncCallback callback, object asyncState) {
        // Begin form of ArchiveAttachments; the bool result and any failure surface in
        // EndArchiveAttachments.
        return this.BeginInvoke("ArchiveAttachments", new object[] {
                    inSubjectIDs,
                    inResultAttachmentIDs}, callback, asyncState);
    }

    public bool EndArchiveAttachments(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    public void ArchiveAttachmentsAsync(int[] inSubjectIDs, int[] inResultAttachmentIDs) {
        this.ArchiveAttachmentsAsync(inSubjectIDs, inResultAttachmentIDs, null);
    }

    /// <summary>
    /// Same event-based pattern as the other Async methods, with this operation's own delegate
    /// field.
    /// </summary>
    public void ArchiveAttachmentsAsync(int[] inSubjectIDs, int[] inResultAttachmentIDs, object userState) {
        if ((this.ArchiveAttachmentsOperationCompleted == null)) {
            this.ArchiveAttachmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnArchiveAttachmentsOperationCompleted);
        }
        this.InvokeAsync("ArchiveAttachments", new object[] {
                    inSubjectIDs,
                    inResultAttachmentIDs}, this.ArchiveAttachmentsOperationCompleted, userState);
    }

    /// <summary>
    /// A completed archive call is only reported when ArchiveAttachmentsCompleted has a subscriber;
    /// otherwise its result and any Error are discarded.
    /// </summary>
    private void OnArchiveAttachmentsOperationCompleted(object arg) {
        if ((this.ArchiveAttachmentsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ArchiveAttachmentsCompleted(this, new ArchiveAttachmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Like ArchiveAttachments, plus the inBaseURL string, which is sent unchanged with no
    /// validation or formatting here.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/LinkfyAttachments", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public bool LinkfyAttachments(int[] inSubjectIDs, int[] inResultAttachmentIDs, string inBaseURL) {
        // Three request values in signature order: subject ids, attachment ids, base URL.
        object[] results = this.Invoke("LinkfyAttachments", new object[] {
                    inSubjectIDs,
                    inResultAttachmentIDs,
                    inBaseURL});
        return ((bool)(results[0]));
    }
    
    public System.IAsyncResult BeginLinkfyAttachments(int[] inSubjectIDs, int[] inResultAttachmentIDs, string inBaseURL, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("LinkfyAttachments", new object[] {
                    inSubjectIDs,
                    inResultAttachmentIDs,
                    inBaseURL}, callback, asyncState);
    }

    /// <summary>
    /// Rethrows any failure of the Begin call; the bool result is element 0.
    /// </summary>
    public bool EndLinkfyAttachments(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    public void LinkfyAttachmentsAsync(int[] inSubjectIDs, int[] inResultAttachmentIDs, string inBaseURL) {
        this.LinkfyAttachmentsAsync(inSubjectIDs, inResultAttachmentIDs, inBaseURL, null);
    }

    public void LinkfyAttachmentsAsync(int[] inSubjectIDs, int[] inResultAttachmentIDs, string inBaseURL, object userState) {
        if ((this.LinkfyAttachmentsOperationCompleted == null)) {
            this.LinkfyAttachmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLinkfyAttachmentsOperationCompleted);
        }
        this.InvokeAsync("LinkfyAttachments", new object[] {
                    inSubjectIDs,
                    inResultAttachmentIDs,
                    inBaseURL}, this.LinkfyAttachmentsOperationCompleted, userState);
    }

    /// <summary>
    /// Reports the outcome only when LinkfyAttachmentsCompleted has a subscriber; otherwise the
    /// result and any Error are dropped.
    /// </summary>
    private void OnLinkfyAttachmentsOperationCompleted(object arg) {
        if ((this.LinkfyAttachmentsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.LinkfyAttachmentsCompleted(this, new LinkfyAttachmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The filter object, the inNoData flag and the id array are passed through unchanged; this
    /// client applies none of them itself, it only sends them.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetResultAttachments", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public ResultAttachmentWireEx[] GetResultAttachments(ResultFilterWire inFilter, bool inNoData, int[] inIDs) {
        // Three request values in signature order: filter, flag, id array.
        object[] results = this.Invoke("GetResultAttachments", new object[] {
                    inFilter,
                    inNoData,
                    inIDs});
        // The returned array is element 0; no out parameters.
        return ((ResultAttachmentWireEx[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetResultAttachments(ResultFilterWire inFilter, bool inNoData, int[] inIDs, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetResultAttachments", new object[] {
                    inFilter,
                    inNoData,
                    inIDs}, callback, asyncState);
    }

    /// <summary>
    /// Failures of BeginGetResultAttachments are rethrown here.
    /// </summary>
    public ResultAttachmentWireEx[] EndGetResultAttachments(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ResultAttachmentWireEx[])(results[0]));
    }
    
    public void GetResultAttachmentsAsync(ResultFilterWire inFilter, bool inNoData, int[] inIDs) {
        this.GetResultAttachmentsAsync(inFilter, inNoData, inIDs, null);
    }

    public void GetResultAttachmentsAsync(ResultFilterWire inFilter, bool inNoData, int[] inIDs, object userState) {
        if ((this.GetResultAttachmentsOperationCompleted == null)) {
            this.GetResultAttachmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultAttachmentsOperationCompleted);
        }
        this.InvokeAsync("GetResultAttachments", new object[] {
                    inFilter,
                    inNoData,
                    inIDs}, this.GetResultAttachmentsOperationCompleted, userState);
    }

    /// <summary>
    /// Copies the invocation outcome into GetResultAttachmentsCompletedEventArgs only when a
    /// handler is attached; without one the attachment list is dropped.
    /// </summary>
    private void OnGetResultAttachmentsOperationCompleted(object arg) {
        if ((this.GetResultAttachmentsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetResultAttachmentsCompleted(this, new GetResultAttachmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The int result is returned as read from the response; nothing here checks it against the
    /// number of ids sent.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteResultAttachments", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public int DeleteResultAttachments(System.Guid inSurveyID, int[] inAttachIDs) {
        // Survey id first, then the attachment id array, matching the signature order.
        object[] results = this.Invoke("DeleteResultAttachments", new object[] {
                    inSurveyID,
                    inAttachIDs});
        return ((int)(results[0]));
    }
    
    public System.IAsyncResult BeginDeleteResultAttachments(System.Guid inSurveyID, int[] inAttachIDs, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DeleteResultAttachments", new object[] {
                    inSurveyID,
                    inAttachIDs}, callback, asyncState);
    }

    /// <summary>
    /// Any failure of BeginDeleteResultAttachments is rethrown here; the int result is element 0.
    /// </summary>
    public int EndDeleteResultAttachments(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((int)(results[0]));
    }
    
    public void DeleteResultAttachmentsAsync(System.Guid inSurveyID, int[] inAttachIDs) {
        this.DeleteResultAttachmentsAsync(inSurveyID, inAttachIDs, null);
    }

    public void DeleteResultAttachmentsAsync(System.Guid inSurveyID, int[] inAttachIDs, object userState) {
        if ((this.DeleteResultAttachmentsOperationCompleted == null)) {
            this.DeleteResultAttachmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteResultAttachmentsOperationCompleted);
        }
        this.InvokeAsync("DeleteResultAttachments", new object[] {
                    inSurveyID,
                    inAttachIDs}, this.DeleteResultAttachmentsOperationCompleted, userState);
    }

    /// <summary>
    /// Without a subscriber to DeleteResultAttachmentsCompleted, the int result and any Error are
    /// discarded.
    /// </summary>
    private void OnDeleteResultAttachmentsOperationCompleted(object arg) {
        if ((this.DeleteResultAttachmentsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DeleteResultAttachmentsCompleted(this, new DeleteResultAttachmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Sends the survey id with an array of update records; the bool result is whatever the service
    /// returns, and nothing here inspects the records.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateResultAttachments", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public bool UpdateResultAttachments(System.Guid inSurveyID, ResultAttachmentUpdateWire[] inResultAttachments) {
        // Survey id first, then the update array, in signature order.
        object[] results = this.Invoke("UpdateResultAttachments", new object[] {
                    inSurveyID,
                    inResultAttachments});
        return ((bool)(results[0]));
    }
    
    public System.IAsyncResult BeginUpdateResultAttachments(System.Guid inSurveyID, ResultAttachmentUpdateWire[] inResultAttachments, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateResultAttachments", new object[] {
                    inSurveyID,
                    inResultAttachments}, callback, asyncState);
    }

    /// <summary>
    /// Any failure of BeginUpdateResultAttachments is rethrown here; the bool is element 0.
    /// </summary>
    public bool EndUpdateResultAttachments(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    public void UpdateResultAttachmentsAsync(System.Guid inSurveyID, ResultAttachmentUpdateWire[] inResultAttachments) {
        this.UpdateResultAttachmentsAsync(inSurveyID, inResultAttachments, null);
    }

    public void UpdateResultAttachmentsAsync(System.Guid inSurveyID, ResultAttachmentUpdateWire[] inResultAttachments, object userState) {
        if ((this.UpdateResultAttachmentsOperationCompleted == null)) {
            this.UpdateResultAttachmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateResultAttachmentsOperationCompleted);
        }
        this.InvokeAsync("UpdateResultAttachments", new object[] {
                    inSurveyID,
                    inResultAttachments}, this.UpdateResultAttachmentsOperationCompleted, userState);
    }

    /// <summary>
    /// Without a subscriber to UpdateResultAttachmentsCompleted, the completed update's result and
    /// any Error are dropped.
    /// </summary>
    private void OnUpdateResultAttachmentsOperationCompleted(object arg) {
        if ((this.UpdateResultAttachmentsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateResultAttachmentsCompleted(this, new UpdateResultAttachmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The only request value is the survey id; the response is a DataSet, which DataSet's own XML
    /// serialization rebuilds from the schema and data carried in the message.
    /// </summary>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [CompressExtension(true)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetResultData", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    public System.Data.DataSet GetResultData(System.Guid inSurveyID) {
        object[] results = this.Invoke("GetResultData", new object[] {
                    inSurveyID});
        // The DataSet is element 0; no out parameters.
        return ((System.Data.DataSet)(results[0]));
    }
    
    public System.IAsyncResult BeginGetResultData(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetResultData", new object[] {
                    inSurveyID}, callback, asyncState);
    }

    /// <summary>
    /// Failures of BeginGetResultData are rethrown here rather than in the Begin call.
    /// </summary>
    public System.Data.DataSet EndGetResultData(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((System.Data.DataSet)(results[0]));
    }
    
    public void GetResultDataAsync(System.Guid inSurveyID) {
        this.GetResultDataAsync(inSurveyID, null);
    }

    public void GetResultDataAsync(System.Guid inSurveyID, object userState) {
        // The delegate is created on first use and reused, as for every other operation in this
        // class.
        if ((this.GetResultDataOperationCompleted == null)) {
            this.GetResultDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultDataOperationCompleted);
        }
        this.InvokeAsync("GetResultData", new object[] {
                    inSurveyID}, this.GetResultDataOperationCompleted, userState);
    }

    private void OnGetResultDataOperationCompleted(object arg) {
        // When GetResultDataCompleted is null, the returned DataSet is discarded.
        if ((this.GetResultDataCompleted != null)) {
            // The cast holds because InvokeAsync always passes InvokeCompletedEventArgs; Results
            // carries the DataSet at element 0 into GetResultDataCompletedEventArgs.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetResultDataCompleted(this, new GetResultDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
}
