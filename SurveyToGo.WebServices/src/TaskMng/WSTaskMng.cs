namespace SurveyToGo.WebServices.Services.TaskMng {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="WSTaskMngSoap", Namespace="http://STG_WebServices/")]
    public class WSTaskMng : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        
        private AuthInfoHeader authInfoHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetTasksOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTaskBatchesInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTaskHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTasksOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateTasksByFilterOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersForTasksOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WSTaskMng() {
            this.Url = "http://localhost/STG_WS_DB/WSTaskMng.asmx";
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
        public event GetTasksCompletedEventHandler GetTasksCompleted;
        
        /// <remarks/>
        public event GetTaskBatchesInfoCompletedEventHandler GetTaskBatchesInfoCompleted;
        
        /// <remarks/>
        public event GetTaskHistoryCompletedEventHandler GetTaskHistoryCompleted;
        
        /// <remarks/>
        public event UpdateTasksCompletedEventHandler UpdateTasksCompleted;
        
        /// <remarks/>
        public event UpdateTasksByFilterCompletedEventHandler UpdateTasksByFilterCompleted;
        
        /// <remarks/>
        public event GetUsersForTasksCompletedEventHandler GetUsersForTasksCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetTasks", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetTasks(TaskFilterWire inFilter) {
            object[] results = this.Invoke("GetTasks", new object[] {
                        inFilter});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTasks(TaskFilterWire inFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTasks", new object[] {
                        inFilter}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetTasks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTasksAsync(TaskFilterWire inFilter) {
            this.GetTasksAsync(inFilter, null);
        }
        
        /// <remarks/>
        public void GetTasksAsync(TaskFilterWire inFilter, object userState) {
            if ((this.GetTasksOperationCompleted == null)) {
                this.GetTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTasksOperationCompleted);
            }
            this.InvokeAsync("GetTasks", new object[] {
                        inFilter}, this.GetTasksOperationCompleted, userState);
        }
        
        private void OnGetTasksOperationCompleted(object arg) {
            if ((this.GetTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTasksCompleted(this, new GetTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetTaskBatchesInfo", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetTaskBatchesInfo(TaskBatchFilterWire inFilter) {
            object[] results = this.Invoke("GetTaskBatchesInfo", new object[] {
                        inFilter});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTaskBatchesInfo(TaskBatchFilterWire inFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTaskBatchesInfo", new object[] {
                        inFilter}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetTaskBatchesInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTaskBatchesInfoAsync(TaskBatchFilterWire inFilter) {
            this.GetTaskBatchesInfoAsync(inFilter, null);
        }
        
        /// <remarks/>
        public void GetTaskBatchesInfoAsync(TaskBatchFilterWire inFilter, object userState) {
            if ((this.GetTaskBatchesInfoOperationCompleted == null)) {
                this.GetTaskBatchesInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTaskBatchesInfoOperationCompleted);
            }
            this.InvokeAsync("GetTaskBatchesInfo", new object[] {
                        inFilter}, this.GetTaskBatchesInfoOperationCompleted, userState);
        }
        
        private void OnGetTaskBatchesInfoOperationCompleted(object arg) {
            if ((this.GetTaskBatchesInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTaskBatchesInfoCompleted(this, new GetTaskBatchesInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetTaskHistory", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetTaskHistory(int inTaskID) {
            object[] results = this.Invoke("GetTaskHistory", new object[] {
                        inTaskID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTaskHistory(int inTaskID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTaskHistory", new object[] {
                        inTaskID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetTaskHistory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTaskHistoryAsync(int inTaskID) {
            this.GetTaskHistoryAsync(inTaskID, null);
        }
        
        /// <remarks/>
        public void GetTaskHistoryAsync(int inTaskID, object userState) {
            if ((this.GetTaskHistoryOperationCompleted == null)) {
                this.GetTaskHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTaskHistoryOperationCompleted);
            }
            this.InvokeAsync("GetTaskHistory", new object[] {
                        inTaskID}, this.GetTaskHistoryOperationCompleted, userState);
        }
        
        private void OnGetTaskHistoryOperationCompleted(object arg) {
            if ((this.GetTaskHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTaskHistoryCompleted(this, new GetTaskHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateTasks", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet UpdateTasks(System.Data.DataSet inTasks) {
            object[] results = this.Invoke("UpdateTasks", new object[] {
                        inTasks});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateTasks(System.Data.DataSet inTasks, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateTasks", new object[] {
                        inTasks}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndUpdateTasks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateTasksAsync(System.Data.DataSet inTasks) {
            this.UpdateTasksAsync(inTasks, null);
        }
        
        /// <remarks/>
        public void UpdateTasksAsync(System.Data.DataSet inTasks, object userState) {
            if ((this.UpdateTasksOperationCompleted == null)) {
                this.UpdateTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTasksOperationCompleted);
            }
            this.InvokeAsync("UpdateTasks", new object[] {
                        inTasks}, this.UpdateTasksOperationCompleted, userState);
        }
        
        private void OnUpdateTasksOperationCompleted(object arg) {
            if ((this.UpdateTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTasksCompleted(this, new UpdateTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateTasksByFilter", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateTasksByFilter(TaskUpdateInfo inUpdateInfo, TaskFilterWire inFilter, string inComment) {
            object[] results = this.Invoke("UpdateTasksByFilter", new object[] {
                        inUpdateInfo,
                        inFilter,
                        inComment});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateTasksByFilter(TaskUpdateInfo inUpdateInfo, TaskFilterWire inFilter, string inComment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateTasksByFilter", new object[] {
                        inUpdateInfo,
                        inFilter,
                        inComment}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateTasksByFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateTasksByFilterAsync(TaskUpdateInfo inUpdateInfo, TaskFilterWire inFilter, string inComment) {
            this.UpdateTasksByFilterAsync(inUpdateInfo, inFilter, inComment, null);
        }
        
        /// <remarks/>
        public void UpdateTasksByFilterAsync(TaskUpdateInfo inUpdateInfo, TaskFilterWire inFilter, string inComment, object userState) {
            if ((this.UpdateTasksByFilterOperationCompleted == null)) {
                this.UpdateTasksByFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTasksByFilterOperationCompleted);
            }
            this.InvokeAsync("UpdateTasksByFilter", new object[] {
                        inUpdateInfo,
                        inFilter,
                        inComment}, this.UpdateTasksByFilterOperationCompleted, userState);
        }
        
        private void OnUpdateTasksByFilterOperationCompleted(object arg) {
            if ((this.UpdateTasksByFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTasksByFilterCompleted(this, new UpdateTasksByFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetUsersForTasks", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataTable GetUsersForTasks(string[] inUserNamesOrExtRefIDs, out string outError) {
            object[] results = this.Invoke("GetUsersForTasks", new object[] {
                        inUserNamesOrExtRefIDs});
            outError = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetUsersForTasks(string[] inUserNamesOrExtRefIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUsersForTasks", new object[] {
                        inUserNamesOrExtRefIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataTable EndGetUsersForTasks(System.IAsyncResult asyncResult, out string outError) {
            object[] results = this.EndInvoke(asyncResult);
            outError = ((string)(results[1]));
            return ((System.Data.DataTable)(results[0]));
        }
        
        /// <remarks/>
        public void GetUsersForTasksAsync(string[] inUserNamesOrExtRefIDs) {
            this.GetUsersForTasksAsync(inUserNamesOrExtRefIDs, null);
        }
        
        /// <remarks/>
        public void GetUsersForTasksAsync(string[] inUserNamesOrExtRefIDs, object userState) {
            if ((this.GetUsersForTasksOperationCompleted == null)) {
                this.GetUsersForTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersForTasksOperationCompleted);
            }
            this.InvokeAsync("GetUsersForTasks", new object[] {
                        inUserNamesOrExtRefIDs}, this.GetUsersForTasksOperationCompleted, userState);
        }
        
        private void OnGetUsersForTasksOperationCompleted(object arg) {
            if ((this.GetUsersForTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUsersForTasksCompleted(this, new GetUsersForTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public delegate void GetTasksCompletedEventHandler(object sender, GetTasksCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void GetTaskBatchesInfoCompletedEventHandler(object sender, GetTaskBatchesInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTaskBatchesInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTaskBatchesInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void GetTaskHistoryCompletedEventHandler(object sender, GetTaskHistoryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTaskHistoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTaskHistoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateTasksCompletedEventHandler(object sender, UpdateTasksCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateTasksByFilterCompletedEventHandler(object sender, UpdateTasksByFilterCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateTasksByFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateTasksByFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void GetUsersForTasksCompletedEventHandler(object sender, GetUsersForTasksCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUsersForTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetUsersForTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string outError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    }
