/*
 * Client-side SOAP proxy methods for a remote service that handles projects, samples, sample rows,
 * clients, transactions, profiles and items. Each call packs its arguments into a wrapped literal
 * SOAP request. It then unpacks the response array into a return value and out parameters, with
 * the return value always at index 0 and the out values after it in declaration order. Most
 * operations come in three forms: a blocking call through Invoke, a Begin/End pair over
 * BeginInvoke and EndInvoke, and an event-based Async form whose completion callback is created on
 * first use and raises a matching Completed event. Every operation except Test sends the
 * UserLoginInfoHeaderValue member as a request header and copies the response's authentication
 * header into AuthInfoHeaderValue, so those two members are state shared by all calls on one
 * instance.
 */
namespace SOServices.Services.SOMain {
    
    
    public partial class SO_Services : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetProjectSurveyorsCompletedEventHandler GetProjectSurveyorsCompleted;
        
        /// <remarks/>
        public event GetProjectSurveyorsTrimmedCompletedEventHandler GetProjectSurveyorsTrimmedCompleted;
        
        /// <remarks/>
        public event InsProjectSurveyorCompletedEventHandler InsProjectSurveyorCompleted;
        
        /// <remarks/>
        public event InsProjectSurveyorsCompletedEventHandler InsProjectSurveyorsCompleted;
        
        /// <remarks/>
        public event DelAllProjectSurveyorsCompletedEventHandler DelAllProjectSurveyorsCompleted;
        
        /// <remarks/>
        public event DelProjectSurveyorCompletedEventHandler DelProjectSurveyorCompleted;
        
        /// <remarks/>
        public event UpdProjectSurveyorTypeCompletedEventHandler UpdProjectSurveyorTypeCompleted;
        
        /// <remarks/>
        public event DelProjectSurveyorFullCompletedEventHandler DelProjectSurveyorFullCompleted;
        
        /// <remarks/>
        public event InsUserHierarchyCompletedEventHandler InsUserHierarchyCompleted;
        
        /// <remarks/>
        public event GetUserHierarchyCompletedEventHandler GetUserHierarchyCompleted;
        
        /// <remarks/>
        public event GetClientLogoCompletedEventHandler GetClientLogoCompleted;
        
        /// <remarks/>
        public event GetClientWebReportURLCompletedEventHandler GetClientWebReportURLCompleted;
        
        /// <remarks/>
        public event SelSubjectViewedDetailsCompletedEventHandler SelSubjectViewedDetailsCompleted;
        
        /// <remarks/>
        public event GetProjectAlertsCompletedEventHandler GetProjectAlertsCompleted;
        
        /// <remarks/>
        public event AllowAccessToFieldCompletedEventHandler AllowAccessToFieldCompleted;
        
        /// <remarks/>
        public event RemoveAccessToFieldCompletedEventHandler RemoveAccessToFieldCompleted;
        
        /// <remarks/>
        public event RemoveAccessToAllFieldsCompletedEventHandler RemoveAccessToAllFieldsCompleted;
        
        /// <remarks/>
        public event GetCustomFieldAllowedValuesCompletedEventHandler GetCustomFieldAllowedValuesCompleted;
        
        /// <remarks/>
        public event GetCustomFieldsByUserCompletedEventHandler GetCustomFieldsByUserCompleted;
        
        /// <remarks/>
        public event SetUserAccessToFieldsCompletedEventHandler SetUserAccessToFieldsCompleted;
        
        /// <remarks/>
        public event AddUserAccessToFieldsCompletedEventHandler AddUserAccessToFieldsCompleted;
        
        /// <remarks/>
        public event GetProjectsByProjectIDsCompletedEventHandler GetProjectsByProjectIDsCompleted;
        
        /// <remarks/>
        public event GetProjectsDataByProjectIDsCompletedEventHandler GetProjectsDataByProjectIDsCompleted;
        
        /// <remarks/>
        public event GetOrganizationProjectsCompletedEventHandler GetOrganizationProjectsCompleted;
        
        /// <remarks/>
        public event InsertProjectCompletedEventHandler InsertProjectCompleted;
        
        /// <remarks/>
        public event DeleteProjectCompletedEventHandler DeleteProjectCompleted;
        
        /// <remarks/>
        public event UpdateProjectCompletedEventHandler UpdateProjectCompleted;
        
        /// <remarks/>
        public event SetProjectAssemblyCompletedEventHandler SetProjectAssemblyCompleted;
        
        /// <remarks/>
        public event GetProjectCurrentSampleSettingCompletedEventHandler GetProjectCurrentSampleSettingCompleted;
        
        /// <remarks/>
        public event SetProjectCurrentSampleSettingCompletedEventHandler SetProjectCurrentSampleSettingCompleted;
        
        /// <remarks/>
        public event GetProjectCustomFieldsCompletedEventHandler GetProjectCustomFieldsCompleted;
        
        /// <remarks/>
        public event UploadReportCompletedEventHandler UploadReportCompleted;
        
        /// <remarks/>
        public event DownloadReportCompletedEventHandler DownloadReportCompleted;
        
        /// <remarks/>
        public event RemoveReportCompletedEventHandler RemoveReportCompleted;
        
        /// <remarks/>
        public event UpdateReportPropertiesCompletedEventHandler UpdateReportPropertiesCompleted;
        
        /// <remarks/>
        public event GetReportLinkCompletedEventHandler GetReportLinkCompleted;
        
        /// <remarks/>
        public event GetReportFilePathCompletedEventHandler GetReportFilePathCompleted;
        
        /// <remarks/>
        public event GetQueryBuilderDLLPathCompletedEventHandler GetQueryBuilderDLLPathCompleted;
        
        /// <remarks/>
        public event GetSimpleDataQueryCompletedEventHandler GetSimpleDataQueryCompleted;
        
        /// <remarks/>
        public event GetSimpleGroupDataQueryCompletedEventHandler GetSimpleGroupDataQueryCompleted;
        
        /// <remarks/>
        public event SetClientLogoCompletedEventHandler SetClientLogoCompleted;
        
        /// <remarks/>
        public event GetOrgLogoCompletedEventHandler GetOrgLogoCompleted;
        
        /// <remarks/>
        public event GetExternalVisitReportURLCompletedEventHandler GetExternalVisitReportURLCompleted;
        
        /// <remarks/>
        public event GetOrgWebReportURLCompletedEventHandler GetOrgWebReportURLCompleted;
        
        /// <remarks/>
        public event SetOrgLogoCompletedEventHandler SetOrgLogoCompleted;
        
        /// <remarks/>
        public event InsSubjectViewedCompletedEventHandler InsSubjectViewedCompleted;
        
        /// <remarks/>
        public event InsCommentToSubjectsViewedCompletedEventHandler InsCommentToSubjectsViewedCompleted;
        
        /// <remarks/>
        public event GetViewedSubjectsIDsCompletedEventHandler GetViewedSubjectsIDsCompleted;
        
        /// <remarks/>
        public event DelViewedSubjectAllCompletedEventHandler DelViewedSubjectAllCompleted;
        
        /// <remarks/>
        public event DelViewedSubjectByActionCompletedEventHandler DelViewedSubjectByActionCompleted;
        
        /// <remarks/>
        public event SetProjectCustomFieldsCompletedEventHandler SetProjectCustomFieldsCompleted;
        
        /// <remarks/>
        public event InsertProjectRuleCompletedEventHandler InsertProjectRuleCompleted;
        
        /// <remarks/>
        public event UpdateProjectRuleCompletedEventHandler UpdateProjectRuleCompleted;
        
        /// <remarks/>
        public event SetProjectRulesCompletedEventHandler SetProjectRulesCompleted;
        
        /// <remarks/>
        public event DeleteProjectRuleCompletedEventHandler DeleteProjectRuleCompleted;
        
        /// <remarks/>
        public event GetProjectRulesCompletedEventHandler GetProjectRulesCompleted;
        
        /// <remarks/>
        public event GetClientNotifyGroupsCompletedEventHandler GetClientNotifyGroupsCompleted;
        
        /// <remarks/>
        public event RemoveNotifyGroupByIDsCompletedEventHandler RemoveNotifyGroupByIDsCompleted;
        
        /// <remarks/>
        public event UpdateNotifyGroupsCompletedEventHandler UpdateNotifyGroupsCompleted;
        
        /// <remarks/>
        public event RemoveProjectHierarchyGroupCompletedEventHandler RemoveProjectHierarchyGroupCompleted;
        
        /// <remarks/>
        public event GetProjectHierarchyNotifyGroupsCompletedEventHandler GetProjectHierarchyNotifyGroupsCompleted;
        
        /// <remarks/>
        public event UpdateHierarchyNotifyGroupCompletedEventHandler UpdateHierarchyNotifyGroupCompleted;
        
        /// <remarks/>
        public event UpdateHierarchyNotifyDefaultGroupCompletedEventHandler UpdateHierarchyNotifyDefaultGroupCompleted;
        
        /// <remarks/>
        public event SetHandledSubjectsCompletedEventHandler SetHandledSubjectsCompleted;
        
        /// <remarks/>
        public event GetIsHandledSubjectCompletedEventHandler GetIsHandledSubjectCompleted;
        
        /// <remarks/>
        public event GetUnHandledSubjectsCompletedEventHandler GetUnHandledSubjectsCompleted;
        
        /// <remarks/>
        public event DelHandledSubjectBySubjectIDCompletedEventHandler DelHandledSubjectBySubjectIDCompleted;
        
        /// <remarks/>
        public event GetReportsByProjectIDCompletedEventHandler GetReportsByProjectIDCompleted;
        
        /// <remarks/>
        public event GetReportsByReportIDsCompletedEventHandler GetReportsByReportIDsCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Test", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Test() {
            // Test has no SOAP header attributes. Unlike the other operations it neither sends
            // UserLoginInfoHeaderValue nor updates AuthInfoHeaderValue. It has no parameters, so
            // an empty array is passed. Because the method returns void, the result array from
            // Invoke is discarded and only a thrown exception can report failure.
            this.Invoke("Test", new object[0]);
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState) {
            // BeginInvoke finds the operation by this name string, which must exactly match the
            // blocking method's name because the library reads the SOAP attributes from that
            // method. The returned IAsyncResult must later be passed to EndTest. The callback runs
            // on whatever thread completes the request, not on a captured context.
            return this.BeginInvoke("Test", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public void EndTest(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the request started by BeginTest finishes. It rethrows any
            // failure, such as a SOAP fault or a network error, on the thread that calls EndTest,
            // so this is the point where errors from the Begin/End form surface.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void TestAsync() {
            // Passing null as userState means the Completed handler sees a null UserState, so
            // callers that start several Test calls at once cannot tell their completions apart
            // with this overload.
            this.TestAsync(null);
        }
        
        /// <remarks/>
        public void TestAsync(object userState) {
            // The delegate is built on first use and cached in the field. Every later TestAsync
            // call on this instance reuses that one SendOrPostCallback instead of allocating a new
            // delegate.
            if ((this.TestOperationCompleted == null)) {
                this.TestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and later posts the
            // completion to the cached callback on it, so in a UI application TestCompleted fires
            // on the UI thread. A non-null userState must differ from every other userState still
            // pending on this proxy, and CancelAsync uses the same value to cancel the call.
            this.InvokeAsync("Test", new object[0], this.TestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by TestAsync. arg is the library's
        /// InvokeCompletedEventArgs, which carries the request's result array, error and
        /// cancellation flag.
        /// </summary>
        private void OnTestOperationCompleted(object arg) {
            // If nobody is subscribed to TestCompleted when the call finishes, the outcome is
            // dropped without notice, including any error.
            if ((this.TestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Test returns nothing, so the plain AsyncCompletedEventArgs is enough.
                // Subscribers get only Error, Cancelled and the userState given to TestAsync, and
                // must check Error before assuming success.
                this.TestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOrganizationProjects", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetOrganizationProjects(out SOProjectWire[] outProjects, out string outErrorMessage) {
            // The header attributes above make this call send UserLoginInfoHeaderValue and
            // overwrite AuthInfoHeaderValue from the response, so the login header must be set on
            // the proxy before the call. There are no inputs, hence the empty argument array.
            object[] results = this.Invoke("GetOrganizationProjects", new object[0]);
            // The results array follows the blocking signature: index 0 is the bool return, index
            // 1 is outProjects and index 2 is outErrorMessage. The cast passes null through
            // unchanged, so callers may receive a null array as well as an empty one.
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            // The bool is passed on exactly as it arrived. The proxy never checks it against
            // outErrorMessage, so callers decide how to combine the flag and the message.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetOrganizationProjects(System.AsyncCallback callback, object asyncState) {
            // The Begin form sends the same empty argument list. The header attributes on
            // GetOrganizationProjects still apply because the library looks the operation up by
            // name.
            return this.BeginInvoke("GetOrganizationProjects", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetOrganizationProjects(System.IAsyncResult asyncResult, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // This unpacking must mirror GetOrganizationProjects index for index. If that method's
            // out parameters were reordered, this method and anything reading invokeArgs.Results
            // for this operation would have to change with it.
            object[] results = this.EndInvoke(asyncResult);
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrganizationProjectsAsync() {
            // Forwards with a null userState, so the completion carries no token to tell
            // concurrent calls apart.
            this.GetOrganizationProjectsAsync(null);
        }
        
        /// <remarks/>
        public void GetOrganizationProjectsAsync(object userState) {
            // The same lazy caching as in TestAsync. The field holds one delegate shared by all
            // pending GetOrganizationProjects calls on this instance.
            if ((this.GetOrganizationProjectsOperationCompleted == null)) {
                this.GetOrganizationProjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrganizationProjectsOperationCompleted);
            }
            // The completion is posted to the synchronization context that was current when this
            // method ran.
            this.InvokeAsync("GetOrganizationProjects", new object[0], this.GetOrganizationProjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked through the posted callback after the request completes, whether it succeeded,
        /// failed or was cancelled.
        /// </summary>
        private void OnGetOrganizationProjectsOperationCompleted(object arg) {
            if ((this.GetOrganizationProjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole results array goes into the event args unparsed, together with the
                // error and cancellation flags. When Error is set, the array may not hold usable
                // values.
                this.GetOrganizationProjectsCompleted(this, new GetOrganizationProjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertProject", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertProject(System.Guid inProjectID, string inProjectName, string[] inAcceptedIPs, string inReferrer, string inExitURL, System.Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, out SOProjectWire outSOProjectWire, out string outErrorMessage) {
            // The nine inputs are packed in exactly the order of the parameter list, because the
            // library matches array positions to the operation's SOAP parameters. Swapping
            // inProjectID and inClientID, both Guids, would still compile but send each value
            // under the other's element name.
            object[] results = this.Invoke("InsertProject", new object[] {
                        inProjectID,
                        inProjectName,
                        inAcceptedIPs,
                        inReferrer,
                        inExitURL,
                        inClientID,
                        inLocationID,
                        inDescription,
                        inProjectFlags});
            // For this operation index 1 is a single SOProjectWire rather than an array, and index
            // 2 is the error text, so the results array has three entries.
            outSOProjectWire = ((SOProjectWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertProject(System.Guid inProjectID, string inProjectName, string[] inAcceptedIPs, string inReferrer, string inExitURL, System.Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, System.AsyncCallback callback, object asyncState) {
            // This argument array duplicates the one in InsertProject. Changing one copy without
            // the other would make the blocking and asynchronous forms send different requests.
            return this.BeginInvoke("InsertProject", new object[] {
                        inProjectID,
                        inProjectName,
                        inAcceptedIPs,
                        inReferrer,
                        inExitURL,
                        inClientID,
                        inLocationID,
                        inDescription,
                        inProjectFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsertProject(System.IAsyncResult asyncResult, out SOProjectWire outSOProjectWire, out string outErrorMessage) {
            // EndInvoke rethrows transport errors and SOAP faults here, so the out values are
            // assigned only when a response actually came back.
            object[] results = this.EndInvoke(asyncResult);
            outSOProjectWire = ((SOProjectWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertProjectAsync(System.Guid inProjectID, string inProjectName, string[] inAcceptedIPs, string inReferrer, string inExitURL, System.Guid inClientID, int inLocationID, string inDescription, int inProjectFlags) {
            // Forwards all nine project values unchanged with a null userState.
            this.InsertProjectAsync(inProjectID, inProjectName, inAcceptedIPs, inReferrer, inExitURL, inClientID, inLocationID, inDescription, inProjectFlags, null);
        }
        
        /// <remarks/>
        public void InsertProjectAsync(System.Guid inProjectID, string inProjectName, string[] inAcceptedIPs, string inReferrer, string inExitURL, System.Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, object userState) {
            // Caches the InsertProject completion delegate on first use, so repeated inserts share
            // one callback.
            if ((this.InsertProjectOperationCompleted == null)) {
                this.InsertProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertProjectOperationCompleted);
            }
            // The argument order here must match the blocking InsertProject exactly, for the same
            // reason as the Begin form.
            this.InvokeAsync("InsertProject", new object[] {
                        inProjectID,
                        inProjectName,
                        inAcceptedIPs,
                        inReferrer,
                        inExitURL,
                        inClientID,
                        inLocationID,
                        inDescription,
                        inProjectFlags}, this.InsertProjectOperationCompleted, userState);
        }
        
        private void OnInsertProjectOperationCompleted(object arg) {
            if ((this.InsertProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // InsertProjectCompletedEventArgs receives the raw three-entry results array:
                // bool, project and error text.
                this.InsertProjectCompleted(this, new InsertProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteProject", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteProject(System.Guid inProjectID, out string outErrorMessage) {
            // The only input is the project Guid, wrapped in a one-element array.
            object[] results = this.Invoke("DeleteProject", new object[] {
                        inProjectID});
            // With no data out parameter, the error message moves up to index 1. This differs from
            // the getters in this class, where index 1 holds data and index 2 holds the message.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteProject(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            // Same single-Guid request as DeleteProject, started without blocking.
            return this.BeginInvoke("DeleteProject", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteProject(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Mirrors DeleteProject's two-entry results: the bool at index 0 and the message at
            // index 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteProjectAsync(System.Guid inProjectID) {
            // Null userState variant of DeleteProjectAsync.
            this.DeleteProjectAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void DeleteProjectAsync(System.Guid inProjectID, object userState) {
            // Lazily creates and caches the DeleteProject completion delegate.
            if ((this.DeleteProjectOperationCompleted == null)) {
                this.DeleteProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteProjectOperationCompleted);
            }
            this.InvokeAsync("DeleteProject", new object[] {
                        inProjectID}, this.DeleteProjectOperationCompleted, userState);
        }
        
        private void OnDeleteProjectOperationCompleted(object arg) {
            if ((this.DeleteProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // DeleteProjectCompletedEventArgs gets the two-entry results array together with
                // error, cancellation and user state.
                this.DeleteProjectCompleted(this, new DeleteProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateProject", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateProject(System.Guid inProjectID, string inName, string[] inAcceptedIPs, string inReferrer, string inExitURL, System.Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, out string outErrorMessage) {
            // UpdateProject takes the same nine values in the same order as InsertProject, with
            // inName in the position of inProjectName. The Guid inProjectID comes first and
            // identifies the record sent for update.
            object[] results = this.Invoke("UpdateProject", new object[] {
                        inProjectID,
                        inName,
                        inAcceptedIPs,
                        inReferrer,
                        inExitURL,
                        inClientID,
                        inLocationID,
                        inDescription,
                        inProjectFlags});
            // Nothing is returned but the flag and the message, so a caller that needs the stored
            // project afterwards has to fetch it with another call.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateProject(System.Guid inProjectID, string inName, string[] inAcceptedIPs, string inReferrer, string inExitURL, System.Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same nine-value argument order as UpdateProject.
            return this.BeginInvoke("UpdateProject", new object[] {
                        inProjectID,
                        inName,
                        inAcceptedIPs,
                        inReferrer,
                        inExitURL,
                        inClientID,
                        inLocationID,
                        inDescription,
                        inProjectFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateProject(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Two-entry results, as in DeleteProject: flag at index 0 and message at index 1.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateProjectAsync(System.Guid inProjectID, string inName, string[] inAcceptedIPs, string inReferrer, string inExitURL, System.Guid inClientID, int inLocationID, string inDescription, int inProjectFlags) {
            // Forwards with a null userState.
            this.UpdateProjectAsync(inProjectID, inName, inAcceptedIPs, inReferrer, inExitURL, inClientID, inLocationID, inDescription, inProjectFlags, null);
        }
        
        /// <remarks/>
        public void UpdateProjectAsync(System.Guid inProjectID, string inName, string[] inAcceptedIPs, string inReferrer, string inExitURL, System.Guid inClientID, int inLocationID, string inDescription, int inProjectFlags, object userState) {
            // Caches the UpdateProject completion delegate on first use.
            if ((this.UpdateProjectOperationCompleted == null)) {
                this.UpdateProjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProjectOperationCompleted);
            }
            // The argument list must stay identical to the blocking and Begin forms of
            // UpdateProject.
            this.InvokeAsync("UpdateProject", new object[] {
                        inProjectID,
                        inName,
                        inAcceptedIPs,
                        inReferrer,
                        inExitURL,
                        inClientID,
                        inLocationID,
                        inDescription,
                        inProjectFlags}, this.UpdateProjectOperationCompleted, userState);
        }
        
        private void OnUpdateProjectOperationCompleted(object arg) {
            if ((this.UpdateProjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw results, error and user state to UpdateProjectCompletedEventArgs.
                this.UpdateProjectCompleted(this, new UpdateProjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetProjectAssembly", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetProjectAssembly(System.Guid inProjectID, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inData, out string outErrors) {
            // Because of the base64Binary data type on inData, the bytes are sent as base64 text
            // inside the SOAP body. The whole array is encoded in memory and grows by four
            // characters per three bytes, so a 3000-byte payload becomes 4000 characters.
            object[] results = this.Invoke("SetProjectAssembly", new object[] {
                        inProjectID,
                        inData});
            // The message for this operation is named outErrors and sits at index 1, since there
            // is no data out value.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetProjectAssembly(System.Guid inProjectID, byte[] inData, System.AsyncCallback callback, object asyncState) {
            // The inData parameter here has no XmlElement attribute. The encoding still follows
            // SetProjectAssembly's metadata, because the library looks the operation up by name.
            return this.BeginInvoke("SetProjectAssembly", new object[] {
                        inProjectID,
                        inData}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetProjectAssembly(System.IAsyncResult asyncResult, out string outErrors) {
            // Two-entry results: success flag and error text.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetProjectAssemblyAsync(System.Guid inProjectID, byte[] inData) {
            // Forwards the byte array and project Guid with a null userState.
            this.SetProjectAssemblyAsync(inProjectID, inData, null);
        }
        
        /// <remarks/>
        public void SetProjectAssemblyAsync(System.Guid inProjectID, byte[] inData, object userState) {
            // Caches the SetProjectAssembly completion delegate.
            if ((this.SetProjectAssemblyOperationCompleted == null)) {
                this.SetProjectAssemblyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProjectAssemblyOperationCompleted);
            }
            // The byte array is passed by reference into the argument array, so callers should
            // leave it unchanged until the call completes.
            this.InvokeAsync("SetProjectAssembly", new object[] {
                        inProjectID,
                        inData}, this.SetProjectAssemblyOperationCompleted, userState);
        }
        
        private void OnSetProjectAssemblyOperationCompleted(object arg) {
            if ((this.SetProjectAssemblyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // SetProjectAssemblyCompletedEventArgs receives the flag-and-errors results array.
                this.SetProjectAssemblyCompleted(this, new SetProjectAssemblyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectCurrentSampleSetting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectCurrentSampleSetting(System.Guid inProjectID, out SOProjectSampleDefinitionWire outSampleDef, out string outError) {
            // One Guid in, and three entries back: bool, a single SOProjectSampleDefinitionWire,
            // and the error text at index 2.
            object[] results = this.Invoke("GetProjectCurrentSampleSetting", new object[] {
                        inProjectID});
            outSampleDef = ((SOProjectSampleDefinitionWire)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectCurrentSampleSetting(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            // Begin form of the single-Guid sample-setting request.
            return this.BeginInvoke("GetProjectCurrentSampleSetting", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectCurrentSampleSetting(System.IAsyncResult asyncResult, out SOProjectSampleDefinitionWire outSampleDef, out string outError) {
            // Same index layout as GetProjectCurrentSampleSetting: definition at index 1, error at
            // index 2.
            object[] results = this.EndInvoke(asyncResult);
            outSampleDef = ((SOProjectSampleDefinitionWire)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectCurrentSampleSettingAsync(System.Guid inProjectID) {
            this.GetProjectCurrentSampleSettingAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void GetProjectCurrentSampleSettingAsync(System.Guid inProjectID, object userState) {
            // Caches the completion delegate for GetProjectCurrentSampleSetting.
            if ((this.GetProjectCurrentSampleSettingOperationCompleted == null)) {
                this.GetProjectCurrentSampleSettingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectCurrentSampleSettingOperationCompleted);
            }
            this.InvokeAsync("GetProjectCurrentSampleSetting", new object[] {
                        inProjectID}, this.GetProjectCurrentSampleSettingOperationCompleted, userState);
        }
        
        private void OnGetProjectCurrentSampleSettingOperationCompleted(object arg) {
            if ((this.GetProjectCurrentSampleSettingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectCurrentSampleSettingCompleted(this, new GetProjectCurrentSampleSettingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetProjectCurrentSampleSetting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetProjectCurrentSampleSetting(System.Guid inProjectID, SOProjectSampleDefinitionWire inSampleDef, out int outID, out string outError) {
            // Takes the same SOProjectSampleDefinitionWire type that
            // GetProjectCurrentSampleSetting returns, together with the project Guid, in that
            // order.
            object[] results = this.Invoke("SetProjectCurrentSampleSetting", new object[] {
                        inProjectID,
                        inSampleDef});
            // The int arrives boxed in the object array and is unboxed here. The cast needs the
            // element to be exactly an int, so changing the out type to long without changing the
            // response would throw InvalidCastException.
            outID = ((int)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetProjectCurrentSampleSetting(System.Guid inProjectID, SOProjectSampleDefinitionWire inSampleDef, System.AsyncCallback callback, object asyncState) {
            // Begin form sending the project Guid and the definition object.
            return this.BeginInvoke("SetProjectCurrentSampleSetting", new object[] {
                        inProjectID,
                        inSampleDef}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetProjectCurrentSampleSetting(System.IAsyncResult asyncResult, out int outID, out string outError) {
            // Unboxes outID from index 1 and reads the error text from index 2, mirroring the
            // blocking form.
            object[] results = this.EndInvoke(asyncResult);
            outID = ((int)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetProjectCurrentSampleSettingAsync(System.Guid inProjectID, SOProjectSampleDefinitionWire inSampleDef) {
            this.SetProjectCurrentSampleSettingAsync(inProjectID, inSampleDef, null);
        }
        
        /// <remarks/>
        public void SetProjectCurrentSampleSettingAsync(System.Guid inProjectID, SOProjectSampleDefinitionWire inSampleDef, object userState) {
            // Caches the SetProjectCurrentSampleSetting completion delegate.
            if ((this.SetProjectCurrentSampleSettingOperationCompleted == null)) {
                this.SetProjectCurrentSampleSettingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetProjectCurrentSampleSettingOperationCompleted);
            }
            this.InvokeAsync("SetProjectCurrentSampleSetting", new object[] {
                        inProjectID,
                        inSampleDef}, this.SetProjectCurrentSampleSettingOperationCompleted, userState);
        }
        
        private void OnSetProjectCurrentSampleSettingOperationCompleted(object arg) {
            if ((this.SetProjectCurrentSampleSettingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args get the three-entry results array: flag, int identifier and error
                // text.
                this.SetProjectCurrentSampleSettingCompleted(this, new SetProjectCurrentSampleSettingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectCustomFields", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectCustomFields(System.Guid inProjectID, out SOProjectCustomFieldsWire[] outSOProjectCustomFieldsWire, out string outErrorMessage) {
            // Sends one project Guid. The response carries an array of SOProjectCustomFieldsWire
            // at index 1 and the message at index 2.
            object[] results = this.Invoke("GetProjectCustomFields", new object[] {
                        inProjectID});
            outSOProjectCustomFieldsWire = ((SOProjectCustomFieldsWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectCustomFields(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectCustomFields", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectCustomFields(System.IAsyncResult asyncResult, out SOProjectCustomFieldsWire[] outSOProjectCustomFieldsWire, out string outErrorMessage) {
            // Same unpacking as GetProjectCustomFields. A null array is passed through without
            // substitution.
            object[] results = this.EndInvoke(asyncResult);
            outSOProjectCustomFieldsWire = ((SOProjectCustomFieldsWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectCustomFieldsAsync(System.Guid inProjectID) {
            this.GetProjectCustomFieldsAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void GetProjectCustomFieldsAsync(System.Guid inProjectID, object userState) {
            // Caches the GetProjectCustomFields completion delegate.
            if ((this.GetProjectCustomFieldsOperationCompleted == null)) {
                this.GetProjectCustomFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectCustomFieldsOperationCompleted);
            }
            this.InvokeAsync("GetProjectCustomFields", new object[] {
                        inProjectID}, this.GetProjectCustomFieldsOperationCompleted, userState);
        }
        
        private void OnGetProjectCustomFieldsOperationCompleted(object arg) {
            if ((this.GetProjectCustomFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectCustomFieldsCompleted(this, new GetProjectCustomFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateClient", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateClient(SOClientWire inClient, out string outErrors) {
            // The only operation here that takes a whole SOClientWire. The object is serialized
            // into the request, and only a flag and outErrors come back at indexes 0 and 1.
            object[] results = this.Invoke("UpdateClient", new object[] {
                        inClient});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateClient(SOClientWire inClient, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateClient", new object[] {
                        inClient}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateClient(System.IAsyncResult asyncResult, out string outErrors) {
            // Two-entry results, as in the blocking UpdateClient.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateClientAsync(SOClientWire inClient) {
            this.UpdateClientAsync(inClient, null);
        }
        
        /// <remarks/>
        public void UpdateClientAsync(SOClientWire inClient, object userState) {
            // Caches the UpdateClient completion delegate on first use.
            if ((this.UpdateClientOperationCompleted == null)) {
                this.UpdateClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateClientOperationCompleted);
            }
            this.InvokeAsync("UpdateClient", new object[] {
                        inClient}, this.UpdateClientOperationCompleted, userState);
        }
        
        private void OnUpdateClientOperationCompleted(object arg) {
            if ((this.UpdateClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateClientCompleted(this, new UpdateClientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectSamples", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectSamples(System.Guid inProjectID, bool inIsGetSerializedData, out ProjectSampleWire[] outSamples, out string outError) {
            // inIsGetSerializedData travels as an XML boolean after the project Guid. The array of
            // ProjectSampleWire comes back at index 1 and the error at index 2.
            object[] results = this.Invoke("GetProjectSamples", new object[] {
                        inProjectID,
                        inIsGetSerializedData});
            outSamples = ((ProjectSampleWire[])(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectSamples(System.Guid inProjectID, bool inIsGetSerializedData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectSamples", new object[] {
                        inProjectID,
                        inIsGetSerializedData}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectSamples(System.IAsyncResult asyncResult, out ProjectSampleWire[] outSamples, out string outError) {
            // Mirrors GetProjectSamples: the sample array at index 1 and the error at index 2.
            object[] results = this.EndInvoke(asyncResult);
            outSamples = ((ProjectSampleWire[])(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectSamplesAsync(System.Guid inProjectID, bool inIsGetSerializedData) {
            // Forwards the project Guid and the bool flag with a null userState.
            this.GetProjectSamplesAsync(inProjectID, inIsGetSerializedData, null);
        }
        
        /// <remarks/>
        public void GetProjectSamplesAsync(System.Guid inProjectID, bool inIsGetSerializedData, object userState) {
            // Caches the GetProjectSamples completion delegate.
            if ((this.GetProjectSamplesOperationCompleted == null)) {
                this.GetProjectSamplesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectSamplesOperationCompleted);
            }
            this.InvokeAsync("GetProjectSamples", new object[] {
                        inProjectID,
                        inIsGetSerializedData}, this.GetProjectSamplesOperationCompleted, userState);
        }
        
        private void OnGetProjectSamplesOperationCompleted(object arg) {
            if ((this.GetProjectSamplesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectSamplesCompleted(this, new GetProjectSamplesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectSampleByID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectSampleByID(System.Guid inProjectID, int inSampleID, out ProjectSampleWire outSample, out string outError) {
            // Identifies a sample by the project Guid and an int sample ID, in that order. It
            // returns a single ProjectSampleWire rather than an array.
            object[] results = this.Invoke("GetProjectSampleByID", new object[] {
                        inProjectID,
                        inSampleID});
            outSample = ((ProjectSampleWire)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectSampleByID(System.Guid inProjectID, int inSampleID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectSampleByID", new object[] {
                        inProjectID,
                        inSampleID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectSampleByID(System.IAsyncResult asyncResult, out ProjectSampleWire outSample, out string outError) {
            // Single sample at index 1 and the error at index 2.
            object[] results = this.EndInvoke(asyncResult);
            outSample = ((ProjectSampleWire)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectSampleByIDAsync(System.Guid inProjectID, int inSampleID) {
            this.GetProjectSampleByIDAsync(inProjectID, inSampleID, null);
        }
        
        /// <remarks/>
        public void GetProjectSampleByIDAsync(System.Guid inProjectID, int inSampleID, object userState) {
            // Caches the GetProjectSampleByID completion delegate.
            if ((this.GetProjectSampleByIDOperationCompleted == null)) {
                this.GetProjectSampleByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectSampleByIDOperationCompleted);
            }
            this.InvokeAsync("GetProjectSampleByID", new object[] {
                        inProjectID,
                        inSampleID}, this.GetProjectSampleByIDOperationCompleted, userState);
        }
        
        private void OnGetProjectSampleByIDOperationCompleted(object arg) {
            if ((this.GetProjectSampleByIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectSampleByIDCompleted(this, new GetProjectSampleByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AddProjectSample", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AddProjectSample(System.Guid inProjectID, ProjectSampleWire inSample, ProjectSampleDataWire inSampleData, bool inDeactivateOlder, out int outSampleID, out string outErrors) {
            // Four inputs in order: project Guid, sample object, sample data object and the
            // inDeactivateOlder flag.
            object[] results = this.Invoke("AddProjectSample", new object[] {
                        inProjectID,
                        inSample,
                        inSampleData,
                        inDeactivateOlder});
            // outSampleID is an int, the same type that GetProjectSampleByID and
            // GetProjectSampleData take as inSampleID.
            outSampleID = ((int)(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddProjectSample(System.Guid inProjectID, ProjectSampleWire inSample, ProjectSampleDataWire inSampleData, bool inDeactivateOlder, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same four-value argument order as AddProjectSample.
            return this.BeginInvoke("AddProjectSample", new object[] {
                        inProjectID,
                        inSample,
                        inSampleData,
                        inDeactivateOlder}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAddProjectSample(System.IAsyncResult asyncResult, out int outSampleID, out string outErrors) {
            // Unboxes the new sample ID from index 1 and reads the errors text from index 2.
            object[] results = this.EndInvoke(asyncResult);
            outSampleID = ((int)(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AddProjectSampleAsync(System.Guid inProjectID, ProjectSampleWire inSample, ProjectSampleDataWire inSampleData, bool inDeactivateOlder) {
            this.AddProjectSampleAsync(inProjectID, inSample, inSampleData, inDeactivateOlder, null);
        }
        
        /// <remarks/>
        public void AddProjectSampleAsync(System.Guid inProjectID, ProjectSampleWire inSample, ProjectSampleDataWire inSampleData, bool inDeactivateOlder, object userState) {
            // Caches the AddProjectSample completion delegate.
            if ((this.AddProjectSampleOperationCompleted == null)) {
                this.AddProjectSampleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddProjectSampleOperationCompleted);
            }
            this.InvokeAsync("AddProjectSample", new object[] {
                        inProjectID,
                        inSample,
                        inSampleData,
                        inDeactivateOlder}, this.AddProjectSampleOperationCompleted, userState);
        }
        
        private void OnAddProjectSampleOperationCompleted(object arg) {
            if ((this.AddProjectSampleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddProjectSampleCompleted(this, new AddProjectSampleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectSampleData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetProjectSampleData(System.Guid inProjectID, int inSampleID, out ProjectSampleDataWire outSampleData, out string outError) {
            // The sample data comes back as one ProjectSampleDataWire at index 1. This is the same
            // type AddProjectSample takes as inSampleData.
            object[] results = this.Invoke("GetProjectSampleData", new object[] {
                        inProjectID,
                        inSampleID});
            outSampleData = ((ProjectSampleDataWire)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectSampleData(System.Guid inProjectID, int inSampleID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectSampleData", new object[] {
                        inProjectID,
                        inSampleID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetProjectSampleData(System.IAsyncResult asyncResult, out ProjectSampleDataWire outSampleData, out string outError) {
            // Same index layout as GetProjectSampleData.
            object[] results = this.EndInvoke(asyncResult);
            outSampleData = ((ProjectSampleDataWire)(results[1]));
            outError = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectSampleDataAsync(System.Guid inProjectID, int inSampleID) {
            this.GetProjectSampleDataAsync(inProjectID, inSampleID, null);
        }
        
        /// <remarks/>
        public void GetProjectSampleDataAsync(System.Guid inProjectID, int inSampleID, object userState) {
            // Caches the GetProjectSampleData completion delegate.
            if ((this.GetProjectSampleDataOperationCompleted == null)) {
                this.GetProjectSampleDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectSampleDataOperationCompleted);
            }
            this.InvokeAsync("GetProjectSampleData", new object[] {
                        inProjectID,
                        inSampleID}, this.GetProjectSampleDataOperationCompleted, userState);
        }
        
        private void OnGetProjectSampleDataOperationCompleted(object arg) {
            if ((this.GetProjectSampleDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectSampleDataCompleted(this, new GetProjectSampleDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AquireNewSampleRow", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AquireNewSampleRow(int inStoreID, int inSampleID, out int outNewRowID, out bool outIsSucceedAddRowToSample, out bool outIsAllRequiementsFilled, out string outErrors) {
            // Unlike most operations here, no project Guid is sent, only two ints: inStoreID
            // first, then inSampleID. The response has five entries.
            object[] results = this.Invoke("AquireNewSampleRow", new object[] {
                        inStoreID,
                        inSampleID});
            // Indexes map as follows: 1 is the new row ID, 2 and 3 are two bools, and 4 is the
            // error text. For a response of true, 57, true, false and an empty string, the method
            // returns true, outNewRowID is 57, outIsSucceedAddRowToSample is true and
            // outIsAllRequiementsFilled is false.
            outNewRowID = ((int)(results[1]));
            outIsSucceedAddRowToSample = ((bool)(results[2]));
            // Indexes 0, 2 and 3 all hold bools, so a mix-up between them would pass every cast
            // without any error.
            outIsAllRequiementsFilled = ((bool)(results[3]));
            outErrors = ((string)(results[4]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAquireNewSampleRow(int inStoreID, int inSampleID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AquireNewSampleRow", new object[] {
                        inStoreID,
                        inSampleID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAquireNewSampleRow(System.IAsyncResult asyncResult, out int outNewRowID, out bool outIsSucceedAddRowToSample, out bool outIsAllRequiementsFilled, out string outErrors) {
            // Must unpack the same five positions as AquireNewSampleRow. The three bools cannot be
            // told apart by type.
            object[] results = this.EndInvoke(asyncResult);
            outNewRowID = ((int)(results[1]));
            outIsSucceedAddRowToSample = ((bool)(results[2]));
            outIsAllRequiementsFilled = ((bool)(results[3]));
            outErrors = ((string)(results[4]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AquireNewSampleRowAsync(int inStoreID, int inSampleID) {
            this.AquireNewSampleRowAsync(inStoreID, inSampleID, null);
        }
        
        /// <remarks/>
        public void AquireNewSampleRowAsync(int inStoreID, int inSampleID, object userState) {
            // Caches the AquireNewSampleRow completion delegate.
            if ((this.AquireNewSampleRowOperationCompleted == null)) {
                this.AquireNewSampleRowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAquireNewSampleRowOperationCompleted);
            }
            this.InvokeAsync("AquireNewSampleRow", new object[] {
                        inStoreID,
                        inSampleID}, this.AquireNewSampleRowOperationCompleted, userState);
        }
        
        private void OnAquireNewSampleRowOperationCompleted(object arg) {
            if ((this.AquireNewSampleRowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AquireNewSampleRowCompleted(this, new AquireNewSampleRowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateSampleRowStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateSampleRowStatus(System.Guid inProjectID, int inSampleID, int inNewRowID, int inStatus, out string outErrors) {
            // inNewRowID has the same int type as AquireNewSampleRow's outNewRowID. Here it is
            // sent with the project Guid, the sample ID and an int status, in that order.
            object[] results = this.Invoke("UpdateSampleRowStatus", new object[] {
                        inProjectID,
                        inSampleID,
                        inNewRowID,
                        inStatus});
            // Two-entry results: flag at index 0 and errors at index 1.
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateSampleRowStatus(System.Guid inProjectID, int inSampleID, int inNewRowID, int inStatus, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSampleRowStatus", new object[] {
                        inProjectID,
                        inSampleID,
                        inNewRowID,
                        inStatus}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateSampleRowStatus(System.IAsyncResult asyncResult, out string outErrors) {
            // Mirrors UpdateSampleRowStatus's two-entry layout.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateSampleRowStatusAsync(System.Guid inProjectID, int inSampleID, int inNewRowID, int inStatus) {
            this.UpdateSampleRowStatusAsync(inProjectID, inSampleID, inNewRowID, inStatus, null);
        }
        
        /// <remarks/>
        public void UpdateSampleRowStatusAsync(System.Guid inProjectID, int inSampleID, int inNewRowID, int inStatus, object userState) {
            // Caches the UpdateSampleRowStatus completion delegate.
            if ((this.UpdateSampleRowStatusOperationCompleted == null)) {
                this.UpdateSampleRowStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSampleRowStatusOperationCompleted);
            }
            this.InvokeAsync("UpdateSampleRowStatus", new object[] {
                        inProjectID,
                        inSampleID,
                        inNewRowID,
                        inStatus}, this.UpdateSampleRowStatusOperationCompleted, userState);
        }
        
        private void OnUpdateSampleRowStatusOperationCompleted(object arg) {
            if ((this.UpdateSampleRowStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSampleRowStatusCompleted(this, new UpdateSampleRowStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DoTransactionNow", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DoTransactionNow(int inTransactionID) {
            // The response holds only a bool at index 0, with no error text, so any detail about a
            // failure reaches the caller only as a thrown exception.
            object[] results = this.Invoke("DoTransactionNow", new object[] {
                        inTransactionID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDoTransactionNow(int inTransactionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DoTransactionNow", new object[] {
                        inTransactionID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDoTransactionNow(System.IAsyncResult asyncResult) {
            // Single-entry results, so only index 0 is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DoTransactionNowAsync(int inTransactionID) {
            this.DoTransactionNowAsync(inTransactionID, null);
        }
        
        /// <remarks/>
        public void DoTransactionNowAsync(int inTransactionID, object userState) {
            // Caches the DoTransactionNow completion delegate.
            if ((this.DoTransactionNowOperationCompleted == null)) {
                this.DoTransactionNowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoTransactionNowOperationCompleted);
            }
            this.InvokeAsync("DoTransactionNow", new object[] {
                        inTransactionID}, this.DoTransactionNowOperationCompleted, userState);
        }
        
        private void OnDoTransactionNowOperationCompleted(object arg) {
            if ((this.DoTransactionNowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DoTransactionNowCompleted(this, new DoTransactionNowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UnMergeSubjects", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UnMergeSubjects(System.Guid inProjectID, int[] inSubjectIDs, int inStatusAtEnd, string inReason, out string outErrorMessage) {
            // inSubjectIDs is an int array, serialized as a repeated sequence. An empty array
            // still sends a request with no IDs. It is followed by an int end status and a reason
            // string.
            object[] results = this.Invoke("UnMergeSubjects", new object[] {
                        inProjectID,
                        inSubjectIDs,
                        inStatusAtEnd,
                        inReason});
            // Only a flag and a message come back, at indexes 0 and 1.
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnMergeSubjects(System.Guid inProjectID, int[] inSubjectIDs, int inStatusAtEnd, string inReason, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnMergeSubjects", new object[] {
                        inProjectID,
                        inSubjectIDs,
                        inStatusAtEnd,
                        inReason}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUnMergeSubjects(System.IAsyncResult asyncResult, out string outErrorMessage) {
            // Two-entry results, as in UnMergeSubjects.
            object[] results = this.EndInvoke(asyncResult);
            outErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UnMergeSubjectsAsync(System.Guid inProjectID, int[] inSubjectIDs, int inStatusAtEnd, string inReason) {
            this.UnMergeSubjectsAsync(inProjectID, inSubjectIDs, inStatusAtEnd, inReason, null);
        }
        
        /// <remarks/>
        public void UnMergeSubjectsAsync(System.Guid inProjectID, int[] inSubjectIDs, int inStatusAtEnd, string inReason, object userState) {
            // Caches the UnMergeSubjects completion delegate.
            if ((this.UnMergeSubjectsOperationCompleted == null)) {
                this.UnMergeSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnMergeSubjectsOperationCompleted);
            }
            this.InvokeAsync("UnMergeSubjects", new object[] {
                        inProjectID,
                        inSubjectIDs,
                        inStatusAtEnd,
                        inReason}, this.UnMergeSubjectsOperationCompleted, userState);
        }
        
        private void OnUnMergeSubjectsOperationCompleted(object arg) {
            if ((this.UnMergeSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnMergeSubjectsCompleted(this, new UnMergeSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectRounds", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RoundWire[] GetProjectRounds(System.Guid inProjectID, out string outErrors) {
            // Here the data itself is the return value. The RoundWire array is at index 0 and the
            // errors text at index 1, so no success flag exists and callers must infer failure
            // from outErrors or a null array.
            object[] results = this.Invoke("GetProjectRounds", new object[] {
                        inProjectID});
            outErrors = ((string)(results[1]));
            return ((RoundWire[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectRounds(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectRounds", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public RoundWire[] EndGetProjectRounds(System.IAsyncResult asyncResult, out string outErrors) {
            // Unpacks in the same order as GetProjectRounds: array first, text second.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((RoundWire[])(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectRoundsAsync(System.Guid inProjectID) {
            this.GetProjectRoundsAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void GetProjectRoundsAsync(System.Guid inProjectID, object userState) {
            // Caches the GetProjectRounds completion delegate.
            if ((this.GetProjectRoundsOperationCompleted == null)) {
                this.GetProjectRoundsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectRoundsOperationCompleted);
            }
            this.InvokeAsync("GetProjectRounds", new object[] {
                        inProjectID}, this.GetProjectRoundsOperationCompleted, userState);
        }
        
        private void OnGetProjectRoundsOperationCompleted(object arg) {
            if ((this.GetProjectRoundsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectRoundsCompleted(this, new GetProjectRoundsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetEffectiveProfile", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProfileDataWire[] GetEffectiveProfile(int inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID, out string outError) {
            // inProfileID is sent as a string, while the profile type, property group and property
            // ID are ints, all in declaration order.
            object[] results = this.Invoke("GetEffectiveProfile", new object[] {
                        inProfileType,
                        inProfileID,
                        inPropertyGroup,
                        inPropertyID});
            // The ProfileDataWire array is the return value at index 0, and outError is at index
            // 1.
            outError = ((string)(results[1]));
            return ((ProfileDataWire[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetEffectiveProfile(int inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEffectiveProfile", new object[] {
                        inProfileType,
                        inProfileID,
                        inPropertyGroup,
                        inPropertyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileDataWire[] EndGetEffectiveProfile(System.IAsyncResult asyncResult, out string outError) {
            // Mirrors GetEffectiveProfile: array at index 0 and error at index 1.
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((ProfileDataWire[])(results[0]));
        }
        
        /// <remarks/>
        public void GetEffectiveProfileAsync(int inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID) {
            this.GetEffectiveProfileAsync(inProfileType, inProfileID, inPropertyGroup, inPropertyID, null);
        }
        
        /// <remarks/>
        public void GetEffectiveProfileAsync(int inProfileType, string inProfileID, int inPropertyGroup, int inPropertyID, object userState) {
            // Caches the GetEffectiveProfile completion delegate.
            if ((this.GetEffectiveProfileOperationCompleted == null)) {
                this.GetEffectiveProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEffectiveProfileOperationCompleted);
            }
            this.InvokeAsync("GetEffectiveProfile", new object[] {
                        inProfileType,
                        inProfileID,
                        inPropertyGroup,
                        inPropertyID}, this.GetEffectiveProfileOperationCompleted, userState);
        }
        
        private void OnGetEffectiveProfileOperationCompleted(object arg) {
            if ((this.GetEffectiveProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEffectiveProfileCompleted(this, new GetEffectiveProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProjectAccess", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetProjectAccess(System.Guid inProjectID) {
            // The whole response is one int at index 0, with no error output, so failures surface
            // only as exceptions from Invoke.
            object[] results = this.Invoke("GetProjectAccess", new object[] {
                        inProjectID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetProjectAccess(System.Guid inProjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProjectAccess", new object[] {
                        inProjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetProjectAccess(System.IAsyncResult asyncResult) {
            // Unboxes the single int result.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetProjectAccessAsync(System.Guid inProjectID) {
            this.GetProjectAccessAsync(inProjectID, null);
        }
        
        /// <remarks/>
        public void GetProjectAccessAsync(System.Guid inProjectID, object userState) {
            // Caches the GetProjectAccess completion delegate.
            if ((this.GetProjectAccessOperationCompleted == null)) {
                this.GetProjectAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProjectAccessOperationCompleted);
            }
            this.InvokeAsync("GetProjectAccess", new object[] {
                        inProjectID}, this.GetProjectAccessOperationCompleted, userState);
        }
        
        private void OnGetProjectAccessOperationCompleted(object arg) {
            if ((this.GetProjectAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProjectAccessCompleted(this, new GetProjectAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendMessage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendMessage(MessageWire inMessage, string inOrgID, out string outErrors) {
            // Sends the MessageWire object followed by inOrgID as a string. The flag and errors
            // come back at indexes 0 and 1.
            object[] results = this.Invoke("SendMessage", new object[] {
                        inMessage,
                        inOrgID});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendMessage(MessageWire inMessage, string inOrgID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendMessage", new object[] {
                        inMessage,
                        inOrgID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSendMessage(System.IAsyncResult asyncResult, out string outErrors) {
            // Two-entry results, as in SendMessage.
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SendMessageAsync(MessageWire inMessage, string inOrgID) {
            this.SendMessageAsync(inMessage, inOrgID, null);
        }
        
        /// <remarks/>
        public void SendMessageAsync(MessageWire inMessage, string inOrgID, object userState) {
            // Caches the SendMessage completion delegate.
            if ((this.SendMessageOperationCompleted == null)) {
                this.SendMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendMessageOperationCompleted);
            }
            this.InvokeAsync("SendMessage", new object[] {
                        inMessage,
                        inOrgID}, this.SendMessageOperationCompleted, userState);
        }
        
        private void OnSendMessageOperationCompleted(object arg) {
            if ((this.SendMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendMessageCompleted(this, new SendMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDataForSubject", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDataForSubject(int inHierarchyID, string inSubjectID) {
            // The DataSet is the return value at index 0 and is rebuilt from the XML in the
            // response. There is no error output, so an empty or null DataSet cannot be told apart
            // from a failure the server did not turn into a fault.
            object[] results = this.Invoke("GetDataForSubject", new object[] {
                        inHierarchyID,
                        inSubjectID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataForSubject(int inHierarchyID, string inSubjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataForSubject", new object[] {
                        inHierarchyID,
                        inSubjectID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetDataForSubject(System.IAsyncResult asyncResult) {
            // Single DataSet at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataForSubjectAsync(int inHierarchyID, string inSubjectID) {
            this.GetDataForSubjectAsync(inHierarchyID, inSubjectID, null);
        }
        
        /// <remarks/>
        public void GetDataForSubjectAsync(int inHierarchyID, string inSubjectID, object userState) {
            // Caches the GetDataForSubject completion delegate.
            if ((this.GetDataForSubjectOperationCompleted == null)) {
                this.GetDataForSubjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataForSubjectOperationCompleted);
            }
            this.InvokeAsync("GetDataForSubject", new object[] {
                        inHierarchyID,
                        inSubjectID}, this.GetDataForSubjectOperationCompleted, userState);
        }
        
        private void OnGetDataForSubjectOperationCompleted(object arg) {
            if ((this.GetDataForSubjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataForSubjectCompleted(this, new GetDataForSubjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CreateChildItem", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CreateChildItem(System.Guid inParentID, int inItemType, int inExternalSystem, out System.Guid outItemID) {
            // Sends the parent Guid, then two ints for item type and external system. The new
            // item's Guid is at index 1.
            object[] results = this.Invoke("CreateChildItem", new object[] {
                        inParentID,
                        inItemType,
                        inExternalSystem});
            // The Guid is a value type unboxed from the results array. When the flag reports
            // failure, callers should not rely on outItemID.
            outItemID = ((System.Guid)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateChildItem(System.Guid inParentID, int inItemType, int inExternalSystem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateChildItem", new object[] {
                        inParentID,
                        inItemType,
                        inExternalSystem}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCreateChildItem(System.IAsyncResult asyncResult, out System.Guid outItemID) {
            // Mirrors CreateChildItem: flag at index 0 and Guid at index 1.
            object[] results = this.EndInvoke(asyncResult);
            outItemID = ((System.Guid)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CreateChildItemAsync(System.Guid inParentID, int inItemType, int inExternalSystem) {
            this.CreateChildItemAsync(inParentID, inItemType, inExternalSystem, null);
        }
        
        /// <remarks/>
        public void CreateChildItemAsync(System.Guid inParentID, int inItemType, int inExternalSystem, object userState) {
            // Caches the CreateChildItem completion delegate.
            if ((this.CreateChildItemOperationCompleted == null)) {
                this.CreateChildItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateChildItemOperationCompleted);
            }
            this.InvokeAsync("CreateChildItem", new object[] {
                        inParentID,
                        inItemType,
                        inExternalSystem}, this.CreateChildItemOperationCompleted, userState);
        }
        
        private void OnCreateChildItemOperationCompleted(object arg) {
            if ((this.CreateChildItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateChildItemCompleted(this, new CreateChildItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteItem", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteItem(System.Guid inItemID) {
            // Returns void, so the result array is ignored and a thrown exception is the only sign
            // of failure.
            this.Invoke("DeleteItem", new object[] {
                        inItemID});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteItem(System.Guid inItemID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteItem", new object[] {
                        inItemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteItem(System.IAsyncResult asyncResult) {
            // EndInvoke is still needed to finish the call and to rethrow any error, even though
            // no value is read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteItemAsync(System.Guid inItemID) {
            this.DeleteItemAsync(inItemID, null);
        }
        
        /// <remarks/>
        public void DeleteItemAsync(System.Guid inItemID, object userState) {
            // Caches the DeleteItem completion delegate.
            if ((this.DeleteItemOperationCompleted == null)) {
                this.DeleteItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteItemOperationCompleted);
            }
            this.InvokeAsync("DeleteItem", new object[] {
                        inItemID}, this.DeleteItemOperationCompleted, userState);
        }
        
        private void OnDeleteItemOperationCompleted(object arg) {
            if ((this.DeleteItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with Test, plain AsyncCompletedEventArgs is used because there is no result
                // to carry. Handlers must check Error themselves.
                this.DeleteItemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertTransaction", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertTransaction(string inName, string inProperties, System.Guid inProjectID, int inIntervalType, System.DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, System.DateTime inLastRun, string inTransactionParams, out SOTransactionWire outTransaction, out string outErrorMessage) {
            // Nine inputs in declaration order, including two DateTime values. XmlSerializer
            // writes each DateTime with a time-zone form that depends on its Kind, so Local, Utc
            // and Unspecified values of the same clock time are sent differently.
            object[] results = this.Invoke("InsertTransaction", new object[] {
                        inName,
                        inProperties,
                        inProjectID,
                        inIntervalType,
                        inTimeOfDay,
                        inHoursToRun,
                        inDaysToRun,
                        inLastRun,
                        inTransactionParams});
            // Index 1 holds the SOTransactionWire produced by the call, and index 2 holds the
            // error message.
            outTransaction = ((SOTransactionWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertTransaction(string inName, string inProperties, System.Guid inProjectID, int inIntervalType, System.DateTime inTimeOfDay, int inHoursToRun, int inDaysToRun, System.DateTime inLastRun, string inTransactionParams, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same nine-value order as InsertTransaction. The two DateTime
            // values sit at positions five and eight.
            return this.BeginInvoke("InsertTransaction", new object[] {
                        inName,
                        inProperties,
                        inProjectID,
                        inIntervalType,
                        inTimeOfDay,
                        inHoursToRun,
                        inDaysToRun,
                        inLastRun,
                        inTransactionParams}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsertTransaction(System.IAsyncResult asyncResult, out SOTransactionWire outTransaction, out string outErrorMessage) {
            // Mirrors InsertTransaction's three-entry results.
            object[] results = this.EndInvoke(asyncResult);
            outTransaction = ((SOTransactionWire)(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllProjectsIDs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetAllProjectsIDs(string inOrgID, out SOProjectTemplateHeaderWire[] outProjectHeaders, out string outErrorMessage) {
            // The organisation is identified by a string here rather than a Guid. Index 1 holds an
            // array of SOProjectTemplateHeaderWire.
            object[] results = this.Invoke("GetAllProjectsIDs", new object[] {
                        inOrgID});
            outProjectHeaders = ((SOProjectTemplateHeaderWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAllProjectsIDs(string inOrgID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllProjectsIDs", new object[] {
                        inOrgID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetAllProjectsIDs(System.IAsyncResult asyncResult, out SOProjectTemplateHeaderWire[] outProjectHeaders, out string outErrorMessage) {
            // Same unpacking as GetAllProjectsIDs.
            object[] results = this.EndInvoke(asyncResult);
            outProjectHeaders = ((SOProjectTemplateHeaderWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllProjectsIDsAsync(string inOrgID) {
            this.GetAllProjectsIDsAsync(inOrgID, null);
        }
        
        /// <remarks/>
        public void GetAllProjectsIDsAsync(string inOrgID, object userState) {
            // Caches the GetAllProjectsIDs completion delegate.
            if ((this.GetAllProjectsIDsOperationCompleted == null)) {
                this.GetAllProjectsIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllProjectsIDsOperationCompleted);
            }
            this.InvokeAsync("GetAllProjectsIDs", new object[] {
                        inOrgID}, this.GetAllProjectsIDsOperationCompleted, userState);
        }
        
        private void OnGetAllProjectsIDsOperationCompleted(object arg) {
            if ((this.GetAllProjectsIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllProjectsIDsCompleted(this, new GetAllProjectsIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetClientProjects", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetClientProjects(System.Guid inClientID, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // Same response shape as GetOrganizationProjects, an SOProjectWire array at index 1,
            // but filtered by the client Guid that is sent.
            object[] results = this.Invoke("GetClientProjects", new object[] {
                        inClientID});
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetClientProjects(System.Guid inClientID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetClientProjects", new object[] {
                        inClientID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetClientProjects(System.IAsyncResult asyncResult, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // Mirrors GetClientProjects.
            object[] results = this.EndInvoke(asyncResult);
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetClientProjectsAsync(System.Guid inClientID) {
            this.GetClientProjectsAsync(inClientID, null);
        }
        
        /// <remarks/>
        public void GetClientProjectsAsync(System.Guid inClientID, object userState) {
            // Caches the GetClientProjects completion delegate.
            if ((this.GetClientProjectsOperationCompleted == null)) {
                this.GetClientProjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClientProjectsOperationCompleted);
            }
            this.InvokeAsync("GetClientProjects", new object[] {
                        inClientID}, this.GetClientProjectsOperationCompleted, userState);
        }
        
        private void OnGetClientProjectsOperationCompleted(object arg) {
            if ((this.GetClientProjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClientProjectsCompleted(this, new GetClientProjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLocationProjects", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetLocationProjects(int inLocationID, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // Same SOProjectWire array shape again, with an int location ID as the only input.
            object[] results = this.Invoke("GetLocationProjects", new object[] {
                        inLocationID});
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLocationProjects(int inLocationID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLocationProjects", new object[] {
                        inLocationID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetLocationProjects(System.IAsyncResult asyncResult, out SOProjectWire[] outProjects, out string outErrorMessage) {
            // Mirrors GetLocationProjects.
            object[] results = this.EndInvoke(asyncResult);
            outProjects = ((SOProjectWire[])(results[1]));
            outErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetLocationProjectsAsync(int inLocationID) {
            this.GetLocationProjectsAsync(inLocationID, null);
        }
        
        /// <remarks/>
        public void GetLocationProjectsAsync(int inLocationID, object userState) {
            // Caches the GetLocationProjects completion delegate.
            if ((this.GetLocationProjectsOperationCompleted == null)) {
                this.GetLocationProjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationProjectsOperationCompleted);
            }
            this.InvokeAsync("GetLocationProjects", new object[] {
                        inLocationID}, this.GetLocationProjectsOperationCompleted, userState);
        }
        
        private void OnGetLocationProjectsOperationCompleted(object arg) {
            if ((this.GetLocationProjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationProjectsCompleted(this, new GetLocationProjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Decides from a URL string whether the service endpoint is on this machine at a port of
        /// 1024 or above. Only the host name and port are examined; the scheme and path are
        /// ignored.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            // Null and empty strings are rejected first, because the Uri constructor would throw
            // on them.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Any other string must be an absolute URI, or the Uri constructor throws
            // UriFormatException, which this method does not catch.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
