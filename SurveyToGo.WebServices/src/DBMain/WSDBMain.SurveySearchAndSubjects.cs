/*
 * Client-side SOAP calls to find surveys, change a survey's mode, fetch info links, report usage
 * state, edit and delete subjects, and upload result attachments. Each blocking method passes its
 * in-parameters, in declaration order, to the base protocol's Invoke. It then unpacks the returned
 * object array: the return value is at index 0 and out-parameters follow. Each operation also has
 * a Begin/End pair and an event-style Async form, which caches one SendOrPostCallback per
 * operation and raises the matching Completed event. The attributes on the blocking method
 * describe the message for all three forms: UserLoginInfoHeaderValue is sent with each request,
 * and AuthInfoHeaderValue is read back from each response into that member.
 */
namespace SurveyToGo.WebServices.Services.DBMain {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;


public partial class WSDBMain
    : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/FindSurveys", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
    public System.Data.DataSet FindSurveys(SurveyFilterWire inFilter) {
        // Invoke finds the message description by the string "FindSurveys", which must match this
        // method's name so the attributes above apply. It blocks until the reply arrives. A SOAP
        // fault from the server surfaces here as a SoapException rather than as a return value.
        object[] results = this.Invoke("FindSurveys", new object[] {
                    inFilter});
        // The reply has no out-parameters, so index 0 is the only slot read. A null DataSet passes
        // through the reference cast unchanged.
        return ((System.Data.DataSet)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginFindSurveys(SurveyFilterWire inFilter, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking; callback runs when the reply is ready, and
        // asyncState comes back through the IAsyncResult. The operation is looked up by name, so
        // serialization still follows the attributes on FindSurveys.
        return this.BeginInvoke("FindSurveys", new object[] {
                    inFilter}, callback, asyncState);
    }
    
    /// <remarks/>
    public System.Data.DataSet EndFindSurveys(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the call is still running and rethrows any fault or transport error.
        // The IAsyncResult must therefore be the one returned by the matching BeginFindSurveys.
        object[] results = this.EndInvoke(asyncResult);
        return ((System.Data.DataSet)(results[0]));
    }
    
    /// <remarks/>
    public void FindSurveysAsync(SurveyFilterWire inFilter) {
        // Forwards with a null user state, so handlers cannot use UserState to tell overlapping
        // calls made this way apart.
        this.FindSurveysAsync(inFilter, null);
    }
    
    /// <remarks/>
    public void FindSurveysAsync(SurveyFilterWire inFilter, object userState) {
        // The delegate is created on first use and then reused by every later FindSurveys call on
        // this instance; each operation keeps its own field so completions never cross operations.
        if ((this.FindSurveysOperationCompleted == null)) {
            this.FindSurveysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindSurveysOperationCompleted);
        }
        // InvokeAsync captures the caller's synchronization context, so
        // OnFindSurveysOperationCompleted is posted back to it (for example a UI thread) rather
        // than running on a network thread.
        this.InvokeAsync("FindSurveys", new object[] {
                    inFilter}, this.FindSurveysOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the event-based path. arg is the InvokeCompletedEventArgs built by
    /// the base class, carrying the raw result array, any error, the cancel flag and the caller's
    /// userState.
    /// </summary>
    private void OnFindSurveysOperationCompleted(object arg) {
        // With no subscriber the reply, including any error in it, goes nowhere, because nothing
        // else observes an event-based call.
        if ((this.FindSurveysCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Errors are not thrown here; they travel in the event args' Error property, so
            // handlers should check it before reading the result.
            this.FindSurveysCompleted(this, new FindSurveysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetSurveyMode", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
    public bool SetSurveyMode(System.Guid inSurveyID, byte inSurveyMode, out SurveyServerDataWire outSurveyServerData, out string outErrors) {
        // Only the two in-parameters are sent; out-parameters have no slot in the request array.
        object[] results = this.Invoke("SetSurveyMode", new object[] {
                    inSurveyID,
                    inSurveyMode});
        // Out values follow the return value in declaration order: index 1 is outSurveyServerData
        // and index 2 is outErrors. A reply of {true, data, null} therefore yields true, data, and
        // a null error string.
        outSurveyServerData = ((SurveyServerDataWire)(results[1]));
        outErrors = ((string)(results[2]));
        // Unboxing needs a non-null boolean at index 0, whereas the two reference-type casts above
        // accept null.
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetSurveyMode(System.Guid inSurveyID, byte inSurveyMode, System.AsyncCallback callback, object asyncState) {
        // Begin takes no out-parameters; their values exist only after EndSetSurveyMode unpacks
        // the reply.
        return this.BeginInvoke("SetSurveyMode", new object[] {
                    inSurveyID,
                    inSurveyMode}, callback, asyncState);
    }
    
    /// <remarks/>
    public bool EndSetSurveyMode(System.IAsyncResult asyncResult, out SurveyServerDataWire outSurveyServerData, out string outErrors) {
        // Uses the same three-slot layout as SetSurveyMode, so both places must change together if
        // the operation's results change.
        object[] results = this.EndInvoke(asyncResult);
        outSurveyServerData = ((SurveyServerDataWire)(results[1]));
        outErrors = ((string)(results[2]));
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public void SetSurveyModeAsync(System.Guid inSurveyID, byte inSurveyMode) {
        // Passes null as the user state and uses the shared cached completion callback.
        this.SetSurveyModeAsync(inSurveyID, inSurveyMode, null);
    }
    
    /// <remarks/>
    public void SetSurveyModeAsync(System.Guid inSurveyID, byte inSurveyMode, object userState) {
        // Lazily creates the callback once per instance; later calls reuse it.
        if ((this.SetSurveyModeOperationCompleted == null)) {
            this.SetSurveyModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSurveyModeOperationCompleted);
        }
        // The in-parameters go in the same order as in the blocking call; the reply is delivered
        // through OnSetSurveyModeOperationCompleted on the captured context.
        this.InvokeAsync("SetSurveyMode", new object[] {
                    inSurveyID,
                    inSurveyMode}, this.SetSurveyModeOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs once per completed SetSurveyModeAsync call, on the context captured when that call
    /// started.
    /// </summary>
    private void OnSetSurveyModeOperationCompleted(object arg) {
        if ((this.SetSurveyModeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The whole result array is handed on, so the event args can expose the out values at
            // indices 1 and 2 as well as the return value.
            this.SetSurveyModeCompleted(this, new SetSurveyModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetInfoUrl", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public string GetInfoUrl(eUrlType inURLType, string inURLSubType, string inAdditionalInfo, int inLangCode, out bool outShowToUser) {
        // Unlike the operations above, this one has no compression extension attribute, so its
        // messages are not passed through that extension. The four in-parameters are sent in
        // declaration order; the out flag is not sent.
        object[] results = this.Invoke("GetInfoUrl", new object[] {
                    inURLType,
                    inURLSubType,
                    inAdditionalInfo,
                    inLangCode});
        // Index 1 holds the single out value and index 0 the URL string. The bool unbox needs a
        // non-null value, while a null string is returned as null.
        outShowToUser = ((bool)(results[1]));
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginGetInfoUrl(eUrlType inURLType, string inURLSubType, string inAdditionalInfo, int inLangCode, System.AsyncCallback callback, object asyncState) {
        // Same four in-parameters as GetInfoUrl; outShowToUser becomes available only from
        // EndGetInfoUrl.
        return this.BeginInvoke("GetInfoUrl", new object[] {
                    inURLType,
                    inURLSubType,
                    inAdditionalInfo,
                    inLangCode}, callback, asyncState);
    }
    
    /// <remarks/>
    public string EndGetInfoUrl(System.IAsyncResult asyncResult, out bool outShowToUser) {
        // Unpacks the same two slots as the blocking call; it throws here if the request failed.
        object[] results = this.EndInvoke(asyncResult);
        outShowToUser = ((bool)(results[1]));
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void GetInfoUrlAsync(eUrlType inURLType, string inURLSubType, string inAdditionalInfo, int inLangCode) {
        // Forwards with a null user state.
        this.GetInfoUrlAsync(inURLType, inURLSubType, inAdditionalInfo, inLangCode, null);
    }
    
    /// <remarks/>
    public void GetInfoUrlAsync(eUrlType inURLType, string inURLSubType, string inAdditionalInfo, int inLangCode, object userState) {
        // One cached callback serves every GetInfoUrlAsync call on this instance.
        if ((this.GetInfoUrlOperationCompleted == null)) {
            this.GetInfoUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInfoUrlOperationCompleted);
        }
        // Completion is delivered through OnGetInfoUrlOperationCompleted.
        this.InvokeAsync("GetInfoUrl", new object[] {
                    inURLType,
                    inURLSubType,
                    inAdditionalInfo,
                    inLangCode}, this.GetInfoUrlOperationCompleted, userState);
    }
    
    /// <summary>
    /// Translates the base completion args into the typed event for this operation.
    /// </summary>
    private void OnGetInfoUrlOperationCompleted(object arg) {
        if ((this.GetInfoUrlCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Both the URL and the out flag reach handlers through the result array inside
            // GetInfoUrlCompletedEventArgs; any error is carried there rather than thrown.
            this.GetInfoUrlCompleted(this, new GetInfoUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/ShouldReportState", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public bool ShouldReportState() {
        // An empty argument array matches an operation with no in-parameters. The call still sends
        // the login header and reads the auth header back.
        object[] results = this.Invoke("ShouldReportState", new object[0]);
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginShouldReportState(System.AsyncCallback callback, object asyncState) {
        // Sends an empty argument list; the boolean is read only in EndShouldReportState.
        return this.BeginInvoke("ShouldReportState", new object[0], callback, asyncState);
    }
    
    /// <remarks/>
    public bool EndShouldReportState(System.IAsyncResult asyncResult) {
        // Index 0 must hold a non-null boolean for the unbox to succeed.
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public void ShouldReportStateAsync() {
        // Forwards with a null user state.
        this.ShouldReportStateAsync(null);
    }
    
    /// <remarks/>
    public void ShouldReportStateAsync(object userState) {
        // Creates the completion callback only once per instance.
        if ((this.ShouldReportStateOperationCompleted == null)) {
            this.ShouldReportStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShouldReportStateOperationCompleted);
        }
        // Completion arrives through OnShouldReportStateOperationCompleted on the caller's
        // context.
        this.InvokeAsync("ShouldReportState", new object[0], this.ShouldReportStateOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured by ShouldReportStateAsync.
    /// </summary>
    private void OnShouldReportStateOperationCompleted(object arg) {
        if ((this.ShouldReportStateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The boolean reply reaches handlers inside the result array of the typed event args.
            this.ShouldReportStateCompleted(this, new ShouldReportStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/ReportState", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ReportState(eUsageState inState, string inSubState, string inAdditionInfo) {
        // The operation returns nothing, so Invoke's result is ignored. The call still blocks and
        // throws on a fault, so returning normally means the server replied without one.
        this.Invoke("ReportState", new object[] {
                    inState,
                    inSubState,
                    inAdditionInfo});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReportState(eUsageState inState, string inSubState, string inAdditionInfo, System.AsyncCallback callback, object asyncState) {
        // Same three in-parameters as ReportState, in the same order.
        return this.BeginInvoke("ReportState", new object[] {
                    inState,
                    inSubState,
                    inAdditionInfo}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndReportState(System.IAsyncResult asyncResult) {
        // There is no value to return, but End must still be called to see any fault from the
        // request.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ReportStateAsync(eUsageState inState, string inSubState, string inAdditionInfo) {
        // Forwards with a null user state.
        this.ReportStateAsync(inState, inSubState, inAdditionInfo, null);
    }
    
    /// <remarks/>
    public void ReportStateAsync(eUsageState inState, string inSubState, string inAdditionInfo, object userState) {
        // The callback is cached for all later ReportStateAsync calls on this instance.
        if ((this.ReportStateOperationCompleted == null)) {
            this.ReportStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReportStateOperationCompleted);
        }
        // Completion is delivered through OnReportStateOperationCompleted.
        this.InvokeAsync("ReportState", new object[] {
                    inState,
                    inSubState,
                    inAdditionInfo}, this.ReportStateOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs once per finished ReportStateAsync call.
    /// </summary>
    private void OnReportStateOperationCompleted(object arg) {
        if ((this.ReportStateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // With no results to expose, the plain AsyncCompletedEventArgs is used and
            // invokeArgs.Results is not passed on.
            this.ReportStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/UpdateSubjects", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
    public int UpdateSubjects(System.Guid inSurveyID, SubjectInfo[] inInfos, System.Data.DataSet inLogicObjects, string inReason, bool inDoNotWriteHistory) {
        // Five in-parameters in this fixed order, including an array of subject records and a
        // whole DataSet serialized into the request body. Changing the order here without changing
        // the operation breaks the call.
        object[] results = this.Invoke("UpdateSubjects", new object[] {
                    inSurveyID,
                    inInfos,
                    inLogicObjects,
                    inReason,
                    inDoNotWriteHistory});
        // The int at index 0 is returned as-is; unboxing needs a non-null value.
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateSubjects(System.Guid inSurveyID, SubjectInfo[] inInfos, System.Data.DataSet inLogicObjects, string inReason, bool inDoNotWriteHistory, System.AsyncCallback callback, object asyncState) {
        // Sends the same five values without blocking; the int is obtained from EndUpdateSubjects.
        return this.BeginInvoke("UpdateSubjects", new object[] {
                    inSurveyID,
                    inInfos,
                    inLogicObjects,
                    inReason,
                    inDoNotWriteHistory}, callback, asyncState);
    }
    
    /// <remarks/>
    public int EndUpdateSubjects(System.IAsyncResult asyncResult) {
        // Rethrows any failure of the request started by BeginUpdateSubjects before the result is
        // unboxed.
        object[] results = this.EndInvoke(asyncResult);
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public void UpdateSubjectsAsync(System.Guid inSurveyID, SubjectInfo[] inInfos, System.Data.DataSet inLogicObjects, string inReason, bool inDoNotWriteHistory) {
        // Forwards with a null user state.
        this.UpdateSubjectsAsync(inSurveyID, inInfos, inLogicObjects, inReason, inDoNotWriteHistory, null);
    }
    
    /// <remarks/>
    public void UpdateSubjectsAsync(System.Guid inSurveyID, SubjectInfo[] inInfos, System.Data.DataSet inLogicObjects, string inReason, bool inDoNotWriteHistory, object userState) {
        // Creates the completion callback once and reuses it.
        if ((this.UpdateSubjectsOperationCompleted == null)) {
            this.UpdateSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSubjectsOperationCompleted);
        }
        // Same argument order as the blocking call; the reply comes back through
        // OnUpdateSubjectsOperationCompleted.
        this.InvokeAsync("UpdateSubjects", new object[] {
                    inSurveyID,
                    inInfos,
                    inLogicObjects,
                    inReason,
                    inDoNotWriteHistory}, this.UpdateSubjectsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured when UpdateSubjectsAsync was called.
    /// </summary>
    private void OnUpdateSubjectsOperationCompleted(object arg) {
        if ((this.UpdateSubjectsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The int result stays inside the result array handed to
            // UpdateSubjectsCompletedEventArgs; any error travels alongside it.
            this.UpdateSubjectsCompleted(this, new UpdateSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetSubjectInfoOrgWide", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
    public int SetSubjectInfoOrgWide(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory) {
        // Sends a survey filter and a result filter together with one subject record, a reason
        // string and the history flag, in this order.
        object[] results = this.Invoke("SetSubjectInfoOrgWide", new object[] {
                    inSurveyFilter,
                    inFilter,
                    inInfo,
                    inReason,
                    inDoNotWriteHistory});
        // Index 0 holds the int reply; unboxing needs a non-null value.
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetSubjectInfoOrgWide(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory, System.AsyncCallback callback, object asyncState) {
        // Same five arguments as SetSubjectInfoOrgWide, sent without blocking.
        return this.BeginInvoke("SetSubjectInfoOrgWide", new object[] {
                    inSurveyFilter,
                    inFilter,
                    inInfo,
                    inReason,
                    inDoNotWriteHistory}, callback, asyncState);
    }
    
    /// <remarks/>
    public int EndSetSubjectInfoOrgWide(System.IAsyncResult asyncResult) {
        // Waits for and unpacks the reply of the matching Begin call, throwing if that request
        // failed.
        object[] results = this.EndInvoke(asyncResult);
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public void SetSubjectInfoOrgWideAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory) {
        // Forwards with a null user state.
        this.SetSubjectInfoOrgWideAsync(inSurveyFilter, inFilter, inInfo, inReason, inDoNotWriteHistory, null);
    }
    
    /// <remarks/>
    public void SetSubjectInfoOrgWideAsync(SurveyFilterWire inSurveyFilter, ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory, object userState) {
        // Caches the completion callback for this operation on first use.
        if ((this.SetSubjectInfoOrgWideOperationCompleted == null)) {
            this.SetSubjectInfoOrgWideOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSubjectInfoOrgWideOperationCompleted);
        }
        // Completion is delivered through OnSetSubjectInfoOrgWideOperationCompleted.
        this.InvokeAsync("SetSubjectInfoOrgWide", new object[] {
                    inSurveyFilter,
                    inFilter,
                    inInfo,
                    inReason,
                    inDoNotWriteHistory}, this.SetSubjectInfoOrgWideOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured by SetSubjectInfoOrgWideAsync.
    /// </summary>
    private void OnSetSubjectInfoOrgWideOperationCompleted(object arg) {
        if ((this.SetSubjectInfoOrgWideCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Raises the typed completion event, handing it the raw results and any error.
            this.SetSubjectInfoOrgWideCompleted(this, new SetSubjectInfoOrgWideCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetSubjectInfo", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
    public int SetSubjectInfo(ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory) {
        // Takes a single result filter rather than a survey filter plus result filter, otherwise
        // following the same order as SetSubjectInfoOrgWide: record, reason, history flag.
        object[] results = this.Invoke("SetSubjectInfo", new object[] {
                    inFilter,
                    inInfo,
                    inReason,
                    inDoNotWriteHistory});
        // Index 0 holds the int reply; it must be non-null to unbox.
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetSubjectInfo(ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory, System.AsyncCallback callback, object asyncState) {
        // Same four arguments as SetSubjectInfo, without blocking.
        return this.BeginInvoke("SetSubjectInfo", new object[] {
                    inFilter,
                    inInfo,
                    inReason,
                    inDoNotWriteHistory}, callback, asyncState);
    }
    
    /// <remarks/>
    public int EndSetSubjectInfo(System.IAsyncResult asyncResult) {
        // Unpacks the reply of the matching BeginSetSubjectInfo and throws if that request failed.
        object[] results = this.EndInvoke(asyncResult);
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public void SetSubjectInfoAsync(ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory) {
        // Forwards with a null user state.
        this.SetSubjectInfoAsync(inFilter, inInfo, inReason, inDoNotWriteHistory, null);
    }
    
    /// <remarks/>
    public void SetSubjectInfoAsync(ResultFilterWire inFilter, SubjectInfo inInfo, string inReason, bool inDoNotWriteHistory, object userState) {
        // The callback is created once per instance and reused.
        if ((this.SetSubjectInfoOperationCompleted == null)) {
            this.SetSubjectInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSubjectInfoOperationCompleted);
        }
        // Completion comes back through OnSetSubjectInfoOperationCompleted.
        this.InvokeAsync("SetSubjectInfo", new object[] {
                    inFilter,
                    inInfo,
                    inReason,
                    inDoNotWriteHistory}, this.SetSubjectInfoOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured when SetSubjectInfoAsync was called.
    /// </summary>
    private void OnSetSubjectInfoOperationCompleted(object arg) {
        if ((this.SetSubjectInfoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes the raw result array and any error into SetSubjectInfoCompletedEventArgs
            // instead of throwing.
            this.SetSubjectInfoCompleted(this, new SetSubjectInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DeleteSubjects", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
    public bool DeleteSubjects(ResultFilterWire inFilter, string inReason) {
        // Only a result filter and a reason are sent.
        object[] results = this.Invoke("DeleteSubjects", new object[] {
                    inFilter,
                    inReason});
        // Index 0 must hold a non-null boolean.
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDeleteSubjects(ResultFilterWire inFilter, string inReason, System.AsyncCallback callback, object asyncState) {
        // Sends the filter and reason without blocking; the boolean comes from EndDeleteSubjects.
        return this.BeginInvoke("DeleteSubjects", new object[] {
                    inFilter,
                    inReason}, callback, asyncState);
    }
    
    /// <remarks/>
    public bool EndDeleteSubjects(System.IAsyncResult asyncResult) {
        // Throws here if the request failed; otherwise unboxes the boolean.
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public void DeleteSubjectsAsync(ResultFilterWire inFilter, string inReason) {
        // Forwards with a null user state.
        this.DeleteSubjectsAsync(inFilter, inReason, null);
    }
    
    /// <remarks/>
    public void DeleteSubjectsAsync(ResultFilterWire inFilter, string inReason, object userState) {
        // Creates the completion callback once for this instance.
        if ((this.DeleteSubjectsOperationCompleted == null)) {
            this.DeleteSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSubjectsOperationCompleted);
        }
        // Completion is delivered through OnDeleteSubjectsOperationCompleted.
        this.InvokeAsync("DeleteSubjects", new object[] {
                    inFilter,
                    inReason}, this.DeleteSubjectsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured by DeleteSubjectsAsync.
    /// </summary>
    private void OnDeleteSubjectsOperationCompleted(object arg) {
        if ((this.DeleteSubjectsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The boolean reply and any error reach handlers through
            // DeleteSubjectsCompletedEventArgs.
            this.DeleteSubjectsCompleted(this, new DeleteSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AppendResultAttachment", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
    public bool AppendResultAttachment(int inAttachID, System.Guid inSurveyID, int inKnownPos, bool inLast, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inData, out int outKnowPos) {
        // inData travels as a base64Binary element, as declared on this method's parameter. The
        // Begin and Async forms use the same mapping because they share this operation's
        // description.
        object[] results = this.Invoke("AppendResultAttachment", new object[] {
                    inAttachID,
                    inSurveyID,
                    inKnownPos,
                    inLast,
                    inData});
        // The position returned by the server is at index 1, separate from the success flag at
        // index 0. The position passed in as inKnownPos is not copied into it locally.
        outKnowPos = ((int)(results[1]));
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAppendResultAttachment(int inAttachID, System.Guid inSurveyID, int inKnownPos, bool inLast, byte[] inData, System.AsyncCallback callback, object asyncState) {
        // Sends the five in-parameters; outKnowPos is obtained only from
        // EndAppendResultAttachment.
        return this.BeginInvoke("AppendResultAttachment", new object[] {
                    inAttachID,
                    inSurveyID,
                    inKnownPos,
                    inLast,
                    inData}, callback, asyncState);
    }
    
    /// <remarks/>
    public bool EndAppendResultAttachment(System.IAsyncResult asyncResult, out int outKnowPos) {
        // Unpacks the same two slots as the blocking call, after rethrowing any failure.
        object[] results = this.EndInvoke(asyncResult);
        outKnowPos = ((int)(results[1]));
        return ((bool)(results[0]));
    }
    
    /// <remarks/>
    public void AppendResultAttachmentAsync(int inAttachID, System.Guid inSurveyID, int inKnownPos, bool inLast, byte[] inData) {
        // Forwards with a null user state.
        this.AppendResultAttachmentAsync(inAttachID, inSurveyID, inKnownPos, inLast, inData, null);
    }
    
    /// <remarks/>
    public void AppendResultAttachmentAsync(int inAttachID, System.Guid inSurveyID, int inKnownPos, bool inLast, byte[] inData, object userState) {
        // The completion callback is cached on first use.
        if ((this.AppendResultAttachmentOperationCompleted == null)) {
            this.AppendResultAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppendResultAttachmentOperationCompleted);
        }
        // Same argument order as the blocking call; completion arrives through
        // OnAppendResultAttachmentOperationCompleted.
        this.InvokeAsync("AppendResultAttachment", new object[] {
                    inAttachID,
                    inSurveyID,
                    inKnownPos,
                    inLast,
                    inData}, this.AppendResultAttachmentOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured when AppendResultAttachmentAsync was called.
    /// </summary>
    private void OnAppendResultAttachmentOperationCompleted(object arg) {
        if ((this.AppendResultAttachmentCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Both the success flag and the returned position stay inside the result array handed
            // to AppendResultAttachmentCompletedEventArgs.
            this.AppendResultAttachmentCompleted(this, new AppendResultAttachmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
    [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/AddResultsAttachments", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
    public int[] AddResultsAttachments(ResultAttachmentWire[] inAttachments, out bool outLimitPassed) {
        // The whole array of attachment records goes out as one message.
        object[] results = this.Invoke("AddResultsAttachments", new object[] {
                    inAttachments});
        // outLimitPassed comes from index 1 and must be a non-null boolean. The int array at index
        // 0 is returned by reference cast, so a null array from the server comes back as null.
        outLimitPassed = ((bool)(results[1]));
        return ((int[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAddResultsAttachments(ResultAttachmentWire[] inAttachments, System.AsyncCallback callback, object asyncState) {
        // Sends the attachment array without blocking; both results come from
        // EndAddResultsAttachments.
        return this.BeginInvoke("AddResultsAttachments", new object[] {
                    inAttachments}, callback, asyncState);
    }
    
    /// <remarks/>
    public int[] EndAddResultsAttachments(System.IAsyncResult asyncResult, out bool outLimitPassed) {
        // Rethrows any request failure, then reads the same two slots as the blocking call.
        object[] results = this.EndInvoke(asyncResult);
        outLimitPassed = ((bool)(results[1]));
        return ((int[])(results[0]));
    }
    
    /// <remarks/>
    public void AddResultsAttachmentsAsync(ResultAttachmentWire[] inAttachments) {
        // Forwards to the overload taking a user state, passing null.
        this.AddResultsAttachmentsAsync(inAttachments, null);
    }
}
}
