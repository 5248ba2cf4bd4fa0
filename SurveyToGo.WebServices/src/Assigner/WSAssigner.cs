namespace SurveyToGo.WebServices.Services.Assigner {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSAssignerSoap", Namespace="http://STG_WebServices/")]
    public class WSAssigner : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        
        private AuthInfoHeader authInfoHeaderValueField;
        
        private System.Threading.SendOrPostCallback AssignSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback NotifyAssignedSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstanceFreeSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstanceExecutesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoreSubjectExecutesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoreSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubjectRowOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExecutionTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAssignmentsTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstanceNotifyInfosOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstanceSubjectsAssigningsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyorSubjectsAssigningsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyorAssigingFromVIEWOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSurveyorSubjectAssigingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubStoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetResultsSubjStoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocationInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocationInfoDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WSAssigner() {
            this.Url = "http://localhost/STG_WS_DB/WSAssigner.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public UserLoginInfoHeader UserLoginInfoHeaderValue {
            get {
                return this.userLoginInfoHeaderValueField;
            }
            set {
                this.userLoginInfoHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public AuthInfoHeader AuthInfoHeaderValue {
            get {
                return this.authInfoHeaderValueField;
            }
            set {
                this.authInfoHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event AssignSubjectsCompletedEventHandler AssignSubjectsCompleted;
        
        /// <remarks/>
        public event RemoveSubjectsCompletedEventHandler RemoveSubjectsCompleted;
        
        /// <remarks/>
        public event ResetSubjectsCompletedEventHandler ResetSubjectsCompleted;
        
        /// <remarks/>
        public event NotifyAssignedSubjectsCompletedEventHandler NotifyAssignedSubjectsCompleted;
        
        /// <remarks/>
        public event GetInstanceFreeSubjectsCompletedEventHandler GetInstanceFreeSubjectsCompleted;
        
        /// <remarks/>
        public event GetInstanceExecutesCompletedEventHandler GetInstanceExecutesCompleted;
        
        /// <remarks/>
        public event GetStoreSubjectExecutesCompletedEventHandler GetStoreSubjectExecutesCompleted;
        
        /// <remarks/>
        public event GetStoreSubjectsCompletedEventHandler GetStoreSubjectsCompleted;
        
        /// <remarks/>
        public event GetSubjectRowCompletedEventHandler GetSubjectRowCompleted;
        
        /// <remarks/>
        public event GetExecutionTableCompletedEventHandler GetExecutionTableCompleted;
        
        /// <remarks/>
        public event GetAssignmentsTableCompletedEventHandler GetAssignmentsTableCompleted;
        
        /// <remarks/>
        public event GetInstanceNotifyInfosCompletedEventHandler GetInstanceNotifyInfosCompleted;
        
        /// <remarks/>
        public event GetInstanceSubjectsAssigningsCompletedEventHandler GetInstanceSubjectsAssigningsCompleted;
        
        /// <remarks/>
        public event GetSurveyorSubjectsAssigningsCompletedEventHandler GetSurveyorSubjectsAssigningsCompleted;
        
        /// <remarks/>
        public event GetSurveyorAssigingFromVIEWCompletedEventHandler GetSurveyorAssigingFromVIEWCompleted;
        
        /// <remarks/>
        public event UpdateSurveyorSubjectAssigingsCompletedEventHandler UpdateSurveyorSubjectAssigingsCompleted;
        
        /// <remarks/>
        public event GetSubStoresCompletedEventHandler GetSubStoresCompleted;
        
        /// <remarks/>
        public event GetResultsSubjStoresCompletedEventHandler GetResultsSubjStoresCompleted;
        
        /// <remarks/>
        public event GetLocationInfoCompletedEventHandler GetLocationInfoCompleted;
        
        /// <remarks/>
        public event GetLocationInfoDataCompletedEventHandler GetLocationInfoDataCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AssignSubjects", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool AssignSubjects(decimal inInstanceID, AssignedSubject[] inSubjects) {
            object[] results = this.Invoke("AssignSubjects", new object[] {
                        inInstanceID,
                        inSubjects});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssignSubjects(decimal inInstanceID, AssignedSubject[] inSubjects, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssignSubjects", new object[] {
                        inInstanceID,
                        inSubjects}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAssignSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AssignSubjectsAsync(decimal inInstanceID, AssignedSubject[] inSubjects) {
            this.AssignSubjectsAsync(inInstanceID, inSubjects, null);
        }
        
        /// <remarks/>
        public void AssignSubjectsAsync(decimal inInstanceID, AssignedSubject[] inSubjects, object userState) {
            if ((this.AssignSubjectsOperationCompleted == null)) {
                this.AssignSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssignSubjectsOperationCompleted);
            }
            this.InvokeAsync("AssignSubjects", new object[] {
                        inInstanceID,
                        inSubjects}, this.AssignSubjectsOperationCompleted, userState);
        }
        
        private void OnAssignSubjectsOperationCompleted(object arg) {
            if ((this.AssignSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssignSubjectsCompleted(this, new AssignSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/RemoveSubjects", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool RemoveSubjects(decimal inInstanceID, AssignedSubject[] inSubjects) {
            object[] results = this.Invoke("RemoveSubjects", new object[] {
                        inInstanceID,
                        inSubjects});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveSubjects(decimal inInstanceID, AssignedSubject[] inSubjects, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSubjects", new object[] {
                        inInstanceID,
                        inSubjects}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRemoveSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveSubjectsAsync(decimal inInstanceID, AssignedSubject[] inSubjects) {
            this.RemoveSubjectsAsync(inInstanceID, inSubjects, null);
        }
        
        /// <remarks/>
        public void RemoveSubjectsAsync(decimal inInstanceID, AssignedSubject[] inSubjects, object userState) {
            if ((this.RemoveSubjectsOperationCompleted == null)) {
                this.RemoveSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSubjectsOperationCompleted);
            }
            this.InvokeAsync("RemoveSubjects", new object[] {
                        inInstanceID,
                        inSubjects}, this.RemoveSubjectsOperationCompleted, userState);
        }
        
        private void OnRemoveSubjectsOperationCompleted(object arg) {
            if ((this.RemoveSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSubjectsCompleted(this, new RemoveSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/ResetSubjects", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool ResetSubjects(decimal inInstanceID, bool inSaveToHistory, string[] inTickets, int inType, string inStoreID, string inSubStoreID, string inUserID) {
            object[] results = this.Invoke("ResetSubjects", new object[] {
                        inInstanceID,
                        inSaveToHistory,
                        inTickets,
                        inType,
                        inStoreID,
                        inSubStoreID,
                        inUserID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetSubjects(decimal inInstanceID, bool inSaveToHistory, string[] inTickets, int inType, string inStoreID, string inSubStoreID, string inUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetSubjects", new object[] {
                        inInstanceID,
                        inSaveToHistory,
                        inTickets,
                        inType,
                        inStoreID,
                        inSubStoreID,
                        inUserID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndResetSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ResetSubjectsAsync(decimal inInstanceID, bool inSaveToHistory, string[] inTickets, int inType, string inStoreID, string inSubStoreID, string inUserID) {
            this.ResetSubjectsAsync(inInstanceID, inSaveToHistory, inTickets, inType, inStoreID, inSubStoreID, inUserID, null);
        }
        
        /// <remarks/>
        public void ResetSubjectsAsync(decimal inInstanceID, bool inSaveToHistory, string[] inTickets, int inType, string inStoreID, string inSubStoreID, string inUserID, object userState) {
            if ((this.ResetSubjectsOperationCompleted == null)) {
                this.ResetSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetSubjectsOperationCompleted);
            }
            this.InvokeAsync("ResetSubjects", new object[] {
                        inInstanceID,
                        inSaveToHistory,
                        inTickets,
                        inType,
                        inStoreID,
                        inSubStoreID,
                        inUserID}, this.ResetSubjectsOperationCompleted, userState);
        }
        
        private void OnResetSubjectsOperationCompleted(object arg) {
            if ((this.ResetSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetSubjectsCompleted(this, new ResetSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/NotifyAssignedSubjects", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool NotifyAssignedSubjects(decimal inInstanceID, bool inWithSurveyResult, bool inWithQuotaResults, bool inAllSubjects, AssignedSubject[] inSubjects, int inNotifyType, decimal inNotifyID) {
            object[] results = this.Invoke("NotifyAssignedSubjects", new object[] {
                        inInstanceID,
                        inWithSurveyResult,
                        inWithQuotaResults,
                        inAllSubjects,
                        inSubjects,
                        inNotifyType,
                        inNotifyID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginNotifyAssignedSubjects(decimal inInstanceID, bool inWithSurveyResult, bool inWithQuotaResults, bool inAllSubjects, AssignedSubject[] inSubjects, int inNotifyType, decimal inNotifyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("NotifyAssignedSubjects", new object[] {
                        inInstanceID,
                        inWithSurveyResult,
                        inWithQuotaResults,
                        inAllSubjects,
                        inSubjects,
                        inNotifyType,
                        inNotifyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndNotifyAssignedSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void NotifyAssignedSubjectsAsync(decimal inInstanceID, bool inWithSurveyResult, bool inWithQuotaResults, bool inAllSubjects, AssignedSubject[] inSubjects, int inNotifyType, decimal inNotifyID) {
            this.NotifyAssignedSubjectsAsync(inInstanceID, inWithSurveyResult, inWithQuotaResults, inAllSubjects, inSubjects, inNotifyType, inNotifyID, null);
        }
        
        /// <remarks/>
        public void NotifyAssignedSubjectsAsync(decimal inInstanceID, bool inWithSurveyResult, bool inWithQuotaResults, bool inAllSubjects, AssignedSubject[] inSubjects, int inNotifyType, decimal inNotifyID, object userState) {
            if ((this.NotifyAssignedSubjectsOperationCompleted == null)) {
                this.NotifyAssignedSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNotifyAssignedSubjectsOperationCompleted);
            }
            this.InvokeAsync("NotifyAssignedSubjects", new object[] {
                        inInstanceID,
                        inWithSurveyResult,
                        inWithQuotaResults,
                        inAllSubjects,
                        inSubjects,
                        inNotifyType,
                        inNotifyID}, this.NotifyAssignedSubjectsOperationCompleted, userState);
        }
        
        private void OnNotifyAssignedSubjectsOperationCompleted(object arg) {
            if ((this.NotifyAssignedSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NotifyAssignedSubjectsCompleted(this, new NotifyAssignedSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetInstanceFreeSubjects", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public ExecuteInfo[] GetInstanceFreeSubjects(decimal inInstanceID, string inSubjStoreID, int inCount) {
            object[] results = this.Invoke("GetInstanceFreeSubjects", new object[] {
                        inInstanceID,
                        inSubjStoreID,
                        inCount});
            return ((ExecuteInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstanceFreeSubjects(decimal inInstanceID, string inSubjStoreID, int inCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstanceFreeSubjects", new object[] {
                        inInstanceID,
                        inSubjStoreID,
                        inCount}, callback, asyncState);
        }
        
        /// <remarks/>
        public ExecuteInfo[] EndGetInstanceFreeSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExecuteInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetInstanceFreeSubjectsAsync(decimal inInstanceID, string inSubjStoreID, int inCount) {
            this.GetInstanceFreeSubjectsAsync(inInstanceID, inSubjStoreID, inCount, null);
        }
        
        /// <remarks/>
        public void GetInstanceFreeSubjectsAsync(decimal inInstanceID, string inSubjStoreID, int inCount, object userState) {
            if ((this.GetInstanceFreeSubjectsOperationCompleted == null)) {
                this.GetInstanceFreeSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstanceFreeSubjectsOperationCompleted);
            }
            this.InvokeAsync("GetInstanceFreeSubjects", new object[] {
                        inInstanceID,
                        inSubjStoreID,
                        inCount}, this.GetInstanceFreeSubjectsOperationCompleted, userState);
        }
        
        private void OnGetInstanceFreeSubjectsOperationCompleted(object arg) {
            if ((this.GetInstanceFreeSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstanceFreeSubjectsCompleted(this, new GetInstanceFreeSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetInstanceExecutes", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public ExecuteInfo[] GetInstanceExecutes(decimal inInstanceID) {
            object[] results = this.Invoke("GetInstanceExecutes", new object[] {
                        inInstanceID});
            return ((ExecuteInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstanceExecutes(decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstanceExecutes", new object[] {
                        inInstanceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public ExecuteInfo[] EndGetInstanceExecutes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExecuteInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetInstanceExecutesAsync(decimal inInstanceID) {
            this.GetInstanceExecutesAsync(inInstanceID, null);
        }
        
        /// <remarks/>
        public void GetInstanceExecutesAsync(decimal inInstanceID, object userState) {
            if ((this.GetInstanceExecutesOperationCompleted == null)) {
                this.GetInstanceExecutesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstanceExecutesOperationCompleted);
            }
            this.InvokeAsync("GetInstanceExecutes", new object[] {
                        inInstanceID}, this.GetInstanceExecutesOperationCompleted, userState);
        }
        
        private void OnGetInstanceExecutesOperationCompleted(object arg) {
            if ((this.GetInstanceExecutesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstanceExecutesCompleted(this, new GetInstanceExecutesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetStoreSubjectExecutes", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public ExecuteInfo[] GetStoreSubjectExecutes(string inStoreID, string inSubStoreID, string inUserUnique) {
            object[] results = this.Invoke("GetStoreSubjectExecutes", new object[] {
                        inStoreID,
                        inSubStoreID,
                        inUserUnique});
            return ((ExecuteInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetStoreSubjectExecutes(string inStoreID, string inSubStoreID, string inUserUnique, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStoreSubjectExecutes", new object[] {
                        inStoreID,
                        inSubStoreID,
                        inUserUnique}, callback, asyncState);
        }
        
        /// <remarks/>
        public ExecuteInfo[] EndGetStoreSubjectExecutes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ExecuteInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetStoreSubjectExecutesAsync(string inStoreID, string inSubStoreID, string inUserUnique) {
            this.GetStoreSubjectExecutesAsync(inStoreID, inSubStoreID, inUserUnique, null);
        }
        
        /// <remarks/>
        public void GetStoreSubjectExecutesAsync(string inStoreID, string inSubStoreID, string inUserUnique, object userState) {
            if ((this.GetStoreSubjectExecutesOperationCompleted == null)) {
                this.GetStoreSubjectExecutesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStoreSubjectExecutesOperationCompleted);
            }
            this.InvokeAsync("GetStoreSubjectExecutes", new object[] {
                        inStoreID,
                        inSubStoreID,
                        inUserUnique}, this.GetStoreSubjectExecutesOperationCompleted, userState);
        }
        
        private void OnGetStoreSubjectExecutesOperationCompleted(object arg) {
            if ((this.GetStoreSubjectExecutesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStoreSubjectExecutesCompleted(this, new GetStoreSubjectExecutesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetStoreSubjects", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetStoreSubjects(decimal inInstanceID, string inStoreID, string inSubStoreID, bool inOnlyAssigned) {
            object[] results = this.Invoke("GetStoreSubjects", new object[] {
                        inInstanceID,
                        inStoreID,
                        inSubStoreID,
                        inOnlyAssigned});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetStoreSubjects(decimal inInstanceID, string inStoreID, string inSubStoreID, bool inOnlyAssigned, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStoreSubjects", new object[] {
                        inInstanceID,
                        inStoreID,
                        inSubStoreID,
                        inOnlyAssigned}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetStoreSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetStoreSubjectsAsync(decimal inInstanceID, string inStoreID, string inSubStoreID, bool inOnlyAssigned) {
            this.GetStoreSubjectsAsync(inInstanceID, inStoreID, inSubStoreID, inOnlyAssigned, null);
        }
        
        /// <remarks/>
        public void GetStoreSubjectsAsync(decimal inInstanceID, string inStoreID, string inSubStoreID, bool inOnlyAssigned, object userState) {
            if ((this.GetStoreSubjectsOperationCompleted == null)) {
                this.GetStoreSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStoreSubjectsOperationCompleted);
            }
            this.InvokeAsync("GetStoreSubjects", new object[] {
                        inInstanceID,
                        inStoreID,
                        inSubStoreID,
                        inOnlyAssigned}, this.GetStoreSubjectsOperationCompleted, userState);
        }
        
        private void OnGetStoreSubjectsOperationCompleted(object arg) {
            if ((this.GetStoreSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStoreSubjectsCompleted(this, new GetStoreSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSubjectRow", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetSubjectRow(ExecuteInfo inExecuteInfo) {
            object[] results = this.Invoke("GetSubjectRow", new object[] {
                        inExecuteInfo});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSubjectRow(ExecuteInfo inExecuteInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubjectRow", new object[] {
                        inExecuteInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSubjectRow(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSubjectRowAsync(ExecuteInfo inExecuteInfo) {
            this.GetSubjectRowAsync(inExecuteInfo, null);
        }
        
        /// <remarks/>
        public void GetSubjectRowAsync(ExecuteInfo inExecuteInfo, object userState) {
            if ((this.GetSubjectRowOperationCompleted == null)) {
                this.GetSubjectRowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectRowOperationCompleted);
            }
            this.InvokeAsync("GetSubjectRow", new object[] {
                        inExecuteInfo}, this.GetSubjectRowOperationCompleted, userState);
        }
        
        private void OnGetSubjectRowOperationCompleted(object arg) {
            if ((this.GetSubjectRowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubjectRowCompleted(this, new GetSubjectRowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetExecutionTable", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetExecutionTable(decimal[] inInstanceIDs, bool inIncludeCurrent, bool inIncludeHistory, System.DateTime inHistoryEnd, int inType, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID, bool inIncludeAnonymous) {
            object[] results = this.Invoke("GetExecutionTable", new object[] {
                        inInstanceIDs,
                        inIncludeCurrent,
                        inIncludeHistory,
                        inHistoryEnd,
                        inType,
                        inStoreID,
                        inSubStoreID,
                        inUserUnique,
                        inUserID,
                        inIncludeAnonymous});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetExecutionTable(decimal[] inInstanceIDs, bool inIncludeCurrent, bool inIncludeHistory, System.DateTime inHistoryEnd, int inType, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID, bool inIncludeAnonymous, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetExecutionTable", new object[] {
                        inInstanceIDs,
                        inIncludeCurrent,
                        inIncludeHistory,
                        inHistoryEnd,
                        inType,
                        inStoreID,
                        inSubStoreID,
                        inUserUnique,
                        inUserID,
                        inIncludeAnonymous}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetExecutionTable(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetExecutionTableAsync(decimal[] inInstanceIDs, bool inIncludeCurrent, bool inIncludeHistory, System.DateTime inHistoryEnd, int inType, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID, bool inIncludeAnonymous) {
            this.GetExecutionTableAsync(inInstanceIDs, inIncludeCurrent, inIncludeHistory, inHistoryEnd, inType, inStoreID, inSubStoreID, inUserUnique, inUserID, inIncludeAnonymous, null);
        }
        
        /// <remarks/>
        public void GetExecutionTableAsync(decimal[] inInstanceIDs, bool inIncludeCurrent, bool inIncludeHistory, System.DateTime inHistoryEnd, int inType, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID, bool inIncludeAnonymous, object userState) {
            if ((this.GetExecutionTableOperationCompleted == null)) {
                this.GetExecutionTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExecutionTableOperationCompleted);
            }
            this.InvokeAsync("GetExecutionTable", new object[] {
                        inInstanceIDs,
                        inIncludeCurrent,
                        inIncludeHistory,
                        inHistoryEnd,
                        inType,
                        inStoreID,
                        inSubStoreID,
                        inUserUnique,
                        inUserID,
                        inIncludeAnonymous}, this.GetExecutionTableOperationCompleted, userState);
        }
        
        private void OnGetExecutionTableOperationCompleted(object arg) {
            if ((this.GetExecutionTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExecutionTableCompleted(this, new GetExecutionTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetAssignmentsTable", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetAssignmentsTable(decimal[] inInstanceIDs, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID) {
            object[] results = this.Invoke("GetAssignmentsTable", new object[] {
                        inInstanceIDs,
                        inStoreID,
                        inSubStoreID,
                        inUserUnique,
                        inUserID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAssignmentsTable(decimal[] inInstanceIDs, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAssignmentsTable", new object[] {
                        inInstanceIDs,
                        inStoreID,
                        inSubStoreID,
                        inUserUnique,
                        inUserID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetAssignmentsTable(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetAssignmentsTableAsync(decimal[] inInstanceIDs, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID) {
            this.GetAssignmentsTableAsync(inInstanceIDs, inStoreID, inSubStoreID, inUserUnique, inUserID, null);
        }
        
        /// <remarks/>
        public void GetAssignmentsTableAsync(decimal[] inInstanceIDs, string inStoreID, string inSubStoreID, string inUserUnique, string inUserID, object userState) {
            if ((this.GetAssignmentsTableOperationCompleted == null)) {
                this.GetAssignmentsTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAssignmentsTableOperationCompleted);
            }
            this.InvokeAsync("GetAssignmentsTable", new object[] {
                        inInstanceIDs,
                        inStoreID,
                        inSubStoreID,
                        inUserUnique,
                        inUserID}, this.GetAssignmentsTableOperationCompleted, userState);
        }
        
        private void OnGetAssignmentsTableOperationCompleted(object arg) {
            if ((this.GetAssignmentsTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAssignmentsTableCompleted(this, new GetAssignmentsTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetInstanceNotifyInfos", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetInstanceNotifyInfos(decimal inInstanceID) {
            object[] results = this.Invoke("GetInstanceNotifyInfos", new object[] {
                        inInstanceID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstanceNotifyInfos(decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstanceNotifyInfos", new object[] {
                        inInstanceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetInstanceNotifyInfos(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetInstanceNotifyInfosAsync(decimal inInstanceID) {
            this.GetInstanceNotifyInfosAsync(inInstanceID, null);
        }
        
        /// <remarks/>
        public void GetInstanceNotifyInfosAsync(decimal inInstanceID, object userState) {
            if ((this.GetInstanceNotifyInfosOperationCompleted == null)) {
                this.GetInstanceNotifyInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstanceNotifyInfosOperationCompleted);
            }
            this.InvokeAsync("GetInstanceNotifyInfos", new object[] {
                        inInstanceID}, this.GetInstanceNotifyInfosOperationCompleted, userState);
        }
        
        private void OnGetInstanceNotifyInfosOperationCompleted(object arg) {
            if ((this.GetInstanceNotifyInfosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstanceNotifyInfosCompleted(this, new GetInstanceNotifyInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetInstanceSubjectsAssignings", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public SurveyorSubjectAssigningRecord[] GetInstanceSubjectsAssignings(decimal inInstanceID) {
            object[] results = this.Invoke("GetInstanceSubjectsAssignings", new object[] {
                        inInstanceID});
            return ((SurveyorSubjectAssigningRecord[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetInstanceSubjectsAssignings(decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInstanceSubjectsAssignings", new object[] {
                        inInstanceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public SurveyorSubjectAssigningRecord[] EndGetInstanceSubjectsAssignings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SurveyorSubjectAssigningRecord[])(results[0]));
        }
        
        /// <remarks/>
        public void GetInstanceSubjectsAssigningsAsync(decimal inInstanceID) {
            this.GetInstanceSubjectsAssigningsAsync(inInstanceID, null);
        }
        
        /// <remarks/>
        public void GetInstanceSubjectsAssigningsAsync(decimal inInstanceID, object userState) {
            if ((this.GetInstanceSubjectsAssigningsOperationCompleted == null)) {
                this.GetInstanceSubjectsAssigningsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstanceSubjectsAssigningsOperationCompleted);
            }
            this.InvokeAsync("GetInstanceSubjectsAssignings", new object[] {
                        inInstanceID}, this.GetInstanceSubjectsAssigningsOperationCompleted, userState);
        }
        
        private void OnGetInstanceSubjectsAssigningsOperationCompleted(object arg) {
            if ((this.GetInstanceSubjectsAssigningsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstanceSubjectsAssigningsCompleted(this, new GetInstanceSubjectsAssigningsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSurveyorSubjectsAssignings", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public SurveyorSubjectAssigningRecord[] GetSurveyorSubjectsAssignings(SurveyorAssigningRecord inSurveyorRecord) {
            object[] results = this.Invoke("GetSurveyorSubjectsAssignings", new object[] {
                        inSurveyorRecord});
            return ((SurveyorSubjectAssigningRecord[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyorSubjectsAssignings(SurveyorAssigningRecord inSurveyorRecord, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyorSubjectsAssignings", new object[] {
                        inSurveyorRecord}, callback, asyncState);
        }
        
        /// <remarks/>
        public SurveyorSubjectAssigningRecord[] EndGetSurveyorSubjectsAssignings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SurveyorSubjectAssigningRecord[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyorSubjectsAssigningsAsync(SurveyorAssigningRecord inSurveyorRecord) {
            this.GetSurveyorSubjectsAssigningsAsync(inSurveyorRecord, null);
        }
        
        /// <remarks/>
        public void GetSurveyorSubjectsAssigningsAsync(SurveyorAssigningRecord inSurveyorRecord, object userState) {
            if ((this.GetSurveyorSubjectsAssigningsOperationCompleted == null)) {
                this.GetSurveyorSubjectsAssigningsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorSubjectsAssigningsOperationCompleted);
            }
            this.InvokeAsync("GetSurveyorSubjectsAssignings", new object[] {
                        inSurveyorRecord}, this.GetSurveyorSubjectsAssigningsOperationCompleted, userState);
        }
        
        private void OnGetSurveyorSubjectsAssigningsOperationCompleted(object arg) {
            if ((this.GetSurveyorSubjectsAssigningsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyorSubjectsAssigningsCompleted(this, new GetSurveyorSubjectsAssigningsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSurveyorAssigingFromVIEW", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public SurveyorAssigningRecord[] GetSurveyorAssigingFromVIEW(decimal inInstanceID) {
            object[] results = this.Invoke("GetSurveyorAssigingFromVIEW", new object[] {
                        inInstanceID});
            return ((SurveyorAssigningRecord[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyorAssigingFromVIEW(decimal inInstanceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyorAssigingFromVIEW", new object[] {
                        inInstanceID}, callback, asyncState);
        }
        
        /// <remarks/>
        public SurveyorAssigningRecord[] EndGetSurveyorAssigingFromVIEW(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SurveyorAssigningRecord[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyorAssigingFromVIEWAsync(decimal inInstanceID) {
            this.GetSurveyorAssigingFromVIEWAsync(inInstanceID, null);
        }
        
        /// <remarks/>
        public void GetSurveyorAssigingFromVIEWAsync(decimal inInstanceID, object userState) {
            if ((this.GetSurveyorAssigingFromVIEWOperationCompleted == null)) {
                this.GetSurveyorAssigingFromVIEWOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorAssigingFromVIEWOperationCompleted);
            }
            this.InvokeAsync("GetSurveyorAssigingFromVIEW", new object[] {
                        inInstanceID}, this.GetSurveyorAssigingFromVIEWOperationCompleted, userState);
        }
        
        private void OnGetSurveyorAssigingFromVIEWOperationCompleted(object arg) {
            if ((this.GetSurveyorAssigingFromVIEWCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyorAssigingFromVIEWCompleted(this, new GetSurveyorAssigingFromVIEWCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateSurveyorSubjectAssigings", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateSurveyorSubjectAssigings(SurveyorSubjectAssigningRecord[] inRecords) {
            object[] results = this.Invoke("UpdateSurveyorSubjectAssigings", new object[] {
                        inRecords});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateSurveyorSubjectAssigings(SurveyorSubjectAssigningRecord[] inRecords, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSurveyorSubjectAssigings", new object[] {
                        inRecords}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateSurveyorSubjectAssigings(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateSurveyorSubjectAssigingsAsync(SurveyorSubjectAssigningRecord[] inRecords) {
            this.UpdateSurveyorSubjectAssigingsAsync(inRecords, null);
        }
        
        /// <remarks/>
        public void UpdateSurveyorSubjectAssigingsAsync(SurveyorSubjectAssigningRecord[] inRecords, object userState) {
            if ((this.UpdateSurveyorSubjectAssigingsOperationCompleted == null)) {
                this.UpdateSurveyorSubjectAssigingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSurveyorSubjectAssigingsOperationCompleted);
            }
            this.InvokeAsync("UpdateSurveyorSubjectAssigings", new object[] {
                        inRecords}, this.UpdateSurveyorSubjectAssigingsOperationCompleted, userState);
        }
        
        private void OnUpdateSurveyorSubjectAssigingsOperationCompleted(object arg) {
            if ((this.UpdateSurveyorSubjectAssigingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSurveyorSubjectAssigingsCompleted(this, new UpdateSurveyorSubjectAssigingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetAvailableSubStores", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public STGSubStore[] GetAvailableSubStores(decimal inInstanceID) {
            object[] results = this.Invoke("GetAvailableSubStores", new object[] {
                        inInstanceID});
            return ((STGSubStore[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSubStores", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public STGSubStore[] GetSubStores(int inStoreID) {
            object[] results = this.Invoke("GetSubStores", new object[] {
                        inStoreID});
            return ((STGSubStore[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSubStores(int inStoreID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubStores", new object[] {
                        inStoreID}, callback, asyncState);
        }
        
        /// <remarks/>
        public STGSubStore[] EndGetSubStores(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((STGSubStore[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSubStoresAsync(int inStoreID) {
            this.GetSubStoresAsync(inStoreID, null);
        }
        
        /// <remarks/>
        public void GetSubStoresAsync(int inStoreID, object userState) {
            if ((this.GetSubStoresOperationCompleted == null)) {
                this.GetSubStoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubStoresOperationCompleted);
            }
            this.InvokeAsync("GetSubStores", new object[] {
                        inStoreID}, this.GetSubStoresOperationCompleted, userState);
        }
        
        private void OnGetSubStoresOperationCompleted(object arg) {
            if ((this.GetSubStoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubStoresCompleted(this, new GetSubStoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetResultsSubjStores", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public STGSubStoreData[] GetResultsSubjStores(System.Guid inSurveyID, SubjectUniques[] inSubjects) {
            object[] results = this.Invoke("GetResultsSubjStores", new object[] {
                        inSurveyID,
                        inSubjects});
            return ((STGSubStoreData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetResultsSubjStores(System.Guid inSurveyID, SubjectUniques[] inSubjects, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetResultsSubjStores", new object[] {
                        inSurveyID,
                        inSubjects}, callback, asyncState);
        }
        
        /// <remarks/>
        public STGSubStoreData[] EndGetResultsSubjStores(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((STGSubStoreData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetResultsSubjStoresAsync(System.Guid inSurveyID, SubjectUniques[] inSubjects) {
            this.GetResultsSubjStoresAsync(inSurveyID, inSubjects, null);
        }
        
        /// <remarks/>
        public void GetResultsSubjStoresAsync(System.Guid inSurveyID, SubjectUniques[] inSubjects, object userState) {
            if ((this.GetResultsSubjStoresOperationCompleted == null)) {
                this.GetResultsSubjStoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResultsSubjStoresOperationCompleted);
            }
            this.InvokeAsync("GetResultsSubjStores", new object[] {
                        inSurveyID,
                        inSubjects}, this.GetResultsSubjStoresOperationCompleted, userState);
        }
        
        private void OnGetResultsSubjStoresOperationCompleted(object arg) {
            if ((this.GetResultsSubjStoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResultsSubjStoresCompleted(this, new GetResultsSubjStoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetLocationInfo", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public STGSubStoreData[] GetLocationInfo(System.Guid inSurveyID) {
            object[] results = this.Invoke("GetLocationInfo", new object[] {
                        inSurveyID});
            return ((STGSubStoreData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLocationInfo(System.Guid inSurveyID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLocationInfo", new object[] {
                        inSurveyID}, callback, asyncState);
        }
        
        /// <remarks/>
        public STGSubStoreData[] EndGetLocationInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((STGSubStoreData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetLocationInfoAsync(System.Guid inSurveyID) {
            this.GetLocationInfoAsync(inSurveyID, null);
        }
        
        /// <remarks/>
        public void GetLocationInfoAsync(System.Guid inSurveyID, object userState) {
            if ((this.GetLocationInfoOperationCompleted == null)) {
                this.GetLocationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationInfoOperationCompleted);
            }
            this.InvokeAsync("GetLocationInfo", new object[] {
                        inSurveyID}, this.GetLocationInfoOperationCompleted, userState);
        }
        
        private void OnGetLocationInfoOperationCompleted(object arg) {
            if ((this.GetLocationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationInfoCompleted(this, new GetLocationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetLocationInfoData", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public STGSubStoreData[] GetLocationInfoData(System.Guid inSurveyID, SubjectUniques[] inSubjects) {
            object[] results = this.Invoke("GetLocationInfoData", new object[] {
                        inSurveyID,
                        inSubjects});
            return ((STGSubStoreData[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLocationInfoData(System.Guid inSurveyID, SubjectUniques[] inSubjects, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLocationInfoData", new object[] {
                        inSurveyID,
                        inSubjects}, callback, asyncState);
        }
        
        /// <remarks/>
        public STGSubStoreData[] EndGetLocationInfoData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((STGSubStoreData[])(results[0]));
        }
        
        /// <remarks/>
        public void GetLocationInfoDataAsync(System.Guid inSurveyID, SubjectUniques[] inSubjects) {
            this.GetLocationInfoDataAsync(inSurveyID, inSubjects, null);
        }
        
        /// <remarks/>
        public void GetLocationInfoDataAsync(System.Guid inSurveyID, SubjectUniques[] inSubjects, object userState) {
            if ((this.GetLocationInfoDataOperationCompleted == null)) {
                this.GetLocationInfoDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationInfoDataOperationCompleted);
            }
            this.InvokeAsync("GetLocationInfoData", new object[] {
                        inSurveyID,
                        inSubjects}, this.GetLocationInfoDataOperationCompleted, userState);
        }
        
        private void OnGetLocationInfoDataOperationCompleted(object arg) {
            if ((this.GetLocationInfoDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationInfoDataCompleted(this, new GetLocationInfoDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void AssignSubjectsCompletedEventHandler(object sender, AssignSubjectsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AssignSubjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AssignSubjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void RemoveSubjectsCompletedEventHandler(object sender, RemoveSubjectsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RemoveSubjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RemoveSubjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void ResetSubjectsCompletedEventHandler(object sender, ResetSubjectsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ResetSubjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ResetSubjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void NotifyAssignedSubjectsCompletedEventHandler(object sender, NotifyAssignedSubjectsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NotifyAssignedSubjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal NotifyAssignedSubjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetInstanceFreeSubjectsCompletedEventHandler(object sender, GetInstanceFreeSubjectsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInstanceFreeSubjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetInstanceFreeSubjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ExecuteInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ExecuteInfo[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetInstanceExecutesCompletedEventHandler(object sender, GetInstanceExecutesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInstanceExecutesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetInstanceExecutesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ExecuteInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ExecuteInfo[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetStoreSubjectExecutesCompletedEventHandler(object sender, GetStoreSubjectExecutesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetStoreSubjectExecutesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetStoreSubjectExecutesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ExecuteInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ExecuteInfo[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetStoreSubjectsCompletedEventHandler(object sender, GetStoreSubjectsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetStoreSubjectsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetStoreSubjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetSubjectRowCompletedEventHandler(object sender, GetSubjectRowCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSubjectRowCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSubjectRowCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetExecutionTableCompletedEventHandler(object sender, GetExecutionTableCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetExecutionTableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetExecutionTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetAssignmentsTableCompletedEventHandler(object sender, GetAssignmentsTableCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAssignmentsTableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAssignmentsTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetInstanceNotifyInfosCompletedEventHandler(object sender, GetInstanceNotifyInfosCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInstanceNotifyInfosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetInstanceNotifyInfosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetInstanceSubjectsAssigningsCompletedEventHandler(object sender, GetInstanceSubjectsAssigningsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetInstanceSubjectsAssigningsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetInstanceSubjectsAssigningsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SurveyorSubjectAssigningRecord[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SurveyorSubjectAssigningRecord[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetSurveyorSubjectsAssigningsCompletedEventHandler(object sender, GetSurveyorSubjectsAssigningsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSurveyorSubjectsAssigningsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSurveyorSubjectsAssigningsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SurveyorSubjectAssigningRecord[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SurveyorSubjectAssigningRecord[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetSurveyorAssigingFromVIEWCompletedEventHandler(object sender, GetSurveyorAssigingFromVIEWCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSurveyorAssigingFromVIEWCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSurveyorAssigingFromVIEWCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SurveyorAssigningRecord[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SurveyorAssigningRecord[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void UpdateSurveyorSubjectAssigingsCompletedEventHandler(object sender, UpdateSurveyorSubjectAssigingsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateSurveyorSubjectAssigingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateSurveyorSubjectAssigingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetSubStoresCompletedEventHandler(object sender, GetSubStoresCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSubStoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSubStoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public STGSubStore[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((STGSubStore[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetResultsSubjStoresCompletedEventHandler(object sender, GetResultsSubjStoresCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetResultsSubjStoresCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetResultsSubjStoresCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public STGSubStoreData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((STGSubStoreData[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetLocationInfoCompletedEventHandler(object sender, GetLocationInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLocationInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLocationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public STGSubStoreData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((STGSubStoreData[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetLocationInfoDataCompletedEventHandler(object sender, GetLocationInfoDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLocationInfoDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLocationInfoDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public STGSubStoreData[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((STGSubStoreData[])(this.results[0]));
            }
        }
    }
    }
