namespace SurveyToGo.WebServices.Services.STGSubjStore { 
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSSTGSubjStoreSoap", Namespace="http://STG_WebServices/")]
    public class WSSTGSubjStore : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        
        private AuthInfoHeader authInfoHeaderValueField;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback RecreateStoreViewUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback RecreateAllViewsUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSDFDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSqliteDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataForSubjectByQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataForSubjectUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataForSubjectOperationCompleted;

        private System.Threading.SendOrPostCallback GetDataForSubjectTopOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataGroupByOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetDataOverrideOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoresByIDsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoresByTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoresOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSubStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNewSubStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNewSubStoreWithReturnOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateNewSubStoreWithReturnAndErrorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHeadersOperationCompleted;
        
        private System.Threading.SendOrPostCallback CopySubjectStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameSubjectStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback RenameSubjectStoreColumnsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifySubjectStoreColumnsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AlterSubjectStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDisabledBranchIDsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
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
        public event LoginCompletedEventHandler LoginCompleted;
        
        /// <remarks/>
        public event RecreateStoreViewUserCompletedEventHandler RecreateStoreViewUserCompleted;
        
        /// <remarks/>
        public event RecreateAllViewsUserCompletedEventHandler RecreateAllViewsUserCompleted;
        
        /// <remarks/>
        public event GetDataCompletedEventHandler GetDataCompleted;
        
        /// <remarks/>
        public event GetSDFDataCompletedEventHandler GetSDFDataCompleted;
        
        /// <remarks/>
        public event GetSqliteDataCompletedEventHandler GetSqliteDataCompleted;
        
        /// <remarks/>
        public event GetDataForSubjectByQueryCompletedEventHandler GetDataForSubjectByQueryCompleted;
        
        /// <remarks/>
        public event GetDataForSubjectUserCompletedEventHandler GetDataForSubjectUserCompleted;
        
        /// <remarks/>
        public event GetDataForSubjectCompletedEventHandler GetDataForSubjectCompleted;

        /// <remarks/>
        public event GetDataForSubjectTopCompletedEventHandler GetDataForSubjectTopCompleted;
        
        /// <remarks/>
        public event GetDataGroupByCompletedEventHandler GetDataGroupByCompleted;
        
        /// <remarks/>
        public event InsDataCompletedEventHandler InsDataCompleted;
        
        /// <remarks/>
        public event SetDataCompletedEventHandler SetDataCompleted;
        
        /// <remarks/>
        public event SetDataOverrideCompletedEventHandler SetDataOverrideCompleted;
        
        /// <remarks/>
        public event GetStoresByIDsCompletedEventHandler GetStoresByIDsCompleted;
        
        /// <remarks/>
        public event GetStoresByTypeCompletedEventHandler GetStoresByTypeCompleted;
        
        /// <remarks/>
        public event GetStoresCompletedEventHandler GetStoresCompleted;
        
        /// <remarks/>
        public event DeleteSubStoreCompletedEventHandler DeleteSubStoreCompleted;
        
        /// <remarks/>
        public event CreateNewSubStoreCompletedEventHandler CreateNewSubStoreCompleted;
        
        /// <remarks/>
        public event CreateNewSubStoreWithReturnCompletedEventHandler CreateNewSubStoreWithReturnCompleted;
        
        /// <remarks/>
        public event CreateNewSubStoreWithReturnAndErrorCompletedEventHandler CreateNewSubStoreWithReturnAndErrorCompleted;
        
        /// <remarks/>
        public event GetHeadersCompletedEventHandler GetHeadersCompleted;
        
        /// <remarks/>
        public event CopySubjectStoreCompletedEventHandler CopySubjectStoreCompleted;
        
        /// <remarks/>
        public event RenameSubjectStoreCompletedEventHandler RenameSubjectStoreCompleted;
        
        /// <remarks/>
        public event RenameSubjectStoreColumnsCompletedEventHandler RenameSubjectStoreColumnsCompleted;
        
        /// <remarks/>
        public event ModifySubjectStoreColumnsCompletedEventHandler ModifySubjectStoreColumnsCompleted;
        
        /// <remarks/>
        public event AlterSubjectStoreCompletedEventHandler AlterSubjectStoreCompleted;
        
        /// <remarks/>
        public event GetDisabledBranchIDsCompletedEventHandler GetDisabledBranchIDsCompleted;

        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/SetData", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetDataOld(int inStoreID, System.Data.DataSet inData) {
            object[] results = this.Invoke("SetData", new object[] {
                        inStoreID, inData
            });
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public WSSTGSubjStore() {
            this.Url = "http://localhost/STG_WS_DB/WSSTGSubjStore.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/Login", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Login(out User outUser) {
            object[] results = this.Invoke("Login", new object[0]);
            outUser = ((User)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogin(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Login", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndLogin(System.IAsyncResult asyncResult, out User outUser) {
            object[] results = this.EndInvoke(asyncResult);
            outUser = ((User)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void LoginAsync() {
            this.LoginAsync(null);
        }
        
        /// <remarks/>
        public void LoginAsync(object userState) {
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            this.InvokeAsync("Login", new object[0], this.LoginOperationCompleted, userState);
        }
        
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/RecreateStoreViewUser", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RecreateStoreViewUser(int inStoreID, string inUserName, string inPassWord, string inOrgName) {
            object[] results = this.Invoke("RecreateStoreViewUser", new object[] {
                        inStoreID,
                        inUserName,
                        inPassWord,
                        inOrgName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRecreateStoreViewUser(int inStoreID, string inUserName, string inPassWord, string inOrgName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecreateStoreViewUser", new object[] {
                        inStoreID,
                        inUserName,
                        inPassWord,
                        inOrgName}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRecreateStoreViewUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RecreateStoreViewUserAsync(int inStoreID, string inUserName, string inPassWord, string inOrgName) {
            this.RecreateStoreViewUserAsync(inStoreID, inUserName, inPassWord, inOrgName, null);
        }
        
        /// <remarks/>
        public void RecreateStoreViewUserAsync(int inStoreID, string inUserName, string inPassWord, string inOrgName, object userState) {
            if ((this.RecreateStoreViewUserOperationCompleted == null)) {
                this.RecreateStoreViewUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecreateStoreViewUserOperationCompleted);
            }
            this.InvokeAsync("RecreateStoreViewUser", new object[] {
                        inStoreID,
                        inUserName,
                        inPassWord,
                        inOrgName}, this.RecreateStoreViewUserOperationCompleted, userState);
        }
        
        private void OnRecreateStoreViewUserOperationCompleted(object arg) {
            if ((this.RecreateStoreViewUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecreateStoreViewUserCompleted(this, new RecreateStoreViewUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/RecreateAllViewsUser", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RecreateAllViewsUser(string inUserName, string inPassWord, string inOrgName, bool inNoAll) {
            object[] results = this.Invoke("RecreateAllViewsUser", new object[] {
                        inUserName,
                        inPassWord,
                        inOrgName,
                        inNoAll});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRecreateAllViewsUser(string inUserName, string inPassWord, string inOrgName, bool inNoAll, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecreateAllViewsUser", new object[] {
                        inUserName,
                        inPassWord,
                        inOrgName,
                        inNoAll}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRecreateAllViewsUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RecreateAllViewsUserAsync(string inUserName, string inPassWord, string inOrgName, bool inNoAll) {
            this.RecreateAllViewsUserAsync(inUserName, inPassWord, inOrgName, inNoAll, null);
        }
        
        /// <remarks/>
        public void RecreateAllViewsUserAsync(string inUserName, string inPassWord, string inOrgName, bool inNoAll, object userState) {
            if ((this.RecreateAllViewsUserOperationCompleted == null)) {
                this.RecreateAllViewsUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecreateAllViewsUserOperationCompleted);
            }
            this.InvokeAsync("RecreateAllViewsUser", new object[] {
                        inUserName,
                        inPassWord,
                        inOrgName,
                        inNoAll}, this.RecreateAllViewsUserOperationCompleted, userState);
        }
        
        private void OnRecreateAllViewsUserOperationCompleted(object arg) {
            if ((this.RecreateAllViewsUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecreateAllViewsUserCompleted(this, new RecreateAllViewsUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetData", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public System.Data.DataSet GetData(int inStoreID) {
            object[] results = this.Invoke("GetData", new object[] {
                        inStoreID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetData(int inStoreID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetData", new object[] {
                        inStoreID}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataAsync(int inStoreID) {
            this.GetDataAsync(inStoreID, null);
        }
        
        /// <remarks/>
        public void GetDataAsync(int inStoreID, object userState) {
            if ((this.GetDataOperationCompleted == null)) {
                this.GetDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataOperationCompleted);
            }
            this.InvokeAsync("GetData", new object[] {
                        inStoreID}, this.GetDataOperationCompleted, userState);
        }
        
        private void OnGetDataOperationCompleted(object arg) {
            if ((this.GetDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataCompleted(this, new GetDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSDFData", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSDFData(int inStoreID, string inPassword, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] outData, out string outErrors) {
            object[] results = this.Invoke("GetSDFData", new object[] {
                        inStoreID,
                        inPassword});
            outData = ((byte[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSDFData(int inStoreID, string inPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSDFData", new object[] {
                        inStoreID,
                        inPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetSDFData(System.IAsyncResult asyncResult, out byte[] outData, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outData = ((byte[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetSDFDataAsync(int inStoreID, string inPassword) {
            this.GetSDFDataAsync(inStoreID, inPassword, null);
        }
        
        /// <remarks/>
        public void GetSDFDataAsync(int inStoreID, string inPassword, object userState) {
            if ((this.GetSDFDataOperationCompleted == null)) {
                this.GetSDFDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSDFDataOperationCompleted);
            }
            this.InvokeAsync("GetSDFData", new object[] {
                        inStoreID,
                        inPassword}, this.GetSDFDataOperationCompleted, userState);
        }
        
        private void OnGetSDFDataOperationCompleted(object arg) {
            if ((this.GetSDFDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSDFDataCompleted(this, new GetSDFDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSqliteData", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool GetSqliteData(int inStoreID, string inPassword, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] outData, out string outErrors) {
            object[] results = this.Invoke("GetSqliteData", new object[] {
                        inStoreID,
                        inPassword});
            outData = ((byte[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetSqliteData(int inStoreID, string inPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSqliteData", new object[] {
                        inStoreID,
                        inPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetSqliteData(System.IAsyncResult asyncResult, out byte[] outData, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outData = ((byte[])(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetSqliteDataAsync(int inStoreID, string inPassword) {
            this.GetSqliteDataAsync(inStoreID, inPassword, null);
        }
        
        /// <remarks/>
        public void GetSqliteDataAsync(int inStoreID, string inPassword, object userState) {
            if ((this.GetSqliteDataOperationCompleted == null)) {
                this.GetSqliteDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSqliteDataOperationCompleted);
            }
            this.InvokeAsync("GetSqliteData", new object[] {
                        inStoreID,
                        inPassword}, this.GetSqliteDataOperationCompleted, userState);
        }
        
        private void OnGetSqliteDataOperationCompleted(object arg) {
            if ((this.GetSqliteDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSqliteDataCompleted(this, new GetSqliteDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetDataForSubjectByQuery", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public System.Data.DataSet GetDataForSubjectByQuery(int inStoreID, FieldQuery[] inQuery) {
            object[] results = this.Invoke("GetDataForSubjectByQuery", new object[] {
                        inStoreID,
                        inQuery});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataForSubjectByQuery(int inStoreID, FieldQuery[] inQuery, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataForSubjectByQuery", new object[] {
                        inStoreID,
                        inQuery}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetDataForSubjectByQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataForSubjectByQueryAsync(int inStoreID, FieldQuery[] inQuery) {
            this.GetDataForSubjectByQueryAsync(inStoreID, inQuery, null);
        }
        
        /// <remarks/>
        public void GetDataForSubjectByQueryAsync(int inStoreID, FieldQuery[] inQuery, object userState) {
            if ((this.GetDataForSubjectByQueryOperationCompleted == null)) {
                this.GetDataForSubjectByQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataForSubjectByQueryOperationCompleted);
            }
            this.InvokeAsync("GetDataForSubjectByQuery", new object[] {
                        inStoreID,
                        inQuery}, this.GetDataForSubjectByQueryOperationCompleted, userState);
        }
        
        private void OnGetDataForSubjectByQueryOperationCompleted(object arg) {
            if ((this.GetDataForSubjectByQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataForSubjectByQueryCompleted(this, new GetDataForSubjectByQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetDataForSubjectUser", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDataForSubjectUser(string inUserName, string inPassword, string inOrgName, string inExtRefNum, int inStoreID, string inUserUnique) {
            object[] results = this.Invoke("GetDataForSubjectUser", new object[] {
                        inUserName,
                        inPassword,
                        inOrgName,
                        inExtRefNum,
                        inStoreID,
                        inUserUnique});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataForSubjectUser(string inUserName, string inPassword, string inOrgName, string inExtRefNum, int inStoreID, string inUserUnique, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataForSubjectUser", new object[] {
                        inUserName,
                        inPassword,
                        inOrgName,
                        inExtRefNum,
                        inStoreID,
                        inUserUnique}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetDataForSubjectUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataForSubjectUserAsync(string inUserName, string inPassword, string inOrgName, string inExtRefNum, int inStoreID, string inUserUnique) {
            this.GetDataForSubjectUserAsync(inUserName, inPassword, inOrgName, inExtRefNum, inStoreID, inUserUnique, null);
        }
        
        /// <remarks/>
        public void GetDataForSubjectUserAsync(string inUserName, string inPassword, string inOrgName, string inExtRefNum, int inStoreID, string inUserUnique, object userState) {
            if ((this.GetDataForSubjectUserOperationCompleted == null)) {
                this.GetDataForSubjectUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataForSubjectUserOperationCompleted);
            }
            this.InvokeAsync("GetDataForSubjectUser", new object[] {
                        inUserName,
                        inPassword,
                        inOrgName,
                        inExtRefNum,
                        inStoreID,
                        inUserUnique}, this.GetDataForSubjectUserOperationCompleted, userState);
        }
        
        private void OnGetDataForSubjectUserOperationCompleted(object arg) {
            if ((this.GetDataForSubjectUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataForSubjectUserCompleted(this, new GetDataForSubjectUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetDataForSubject", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public System.Data.DataSet GetDataForSubject(int inStoreID, string inUserUnique) {
            object[] results = this.Invoke("GetDataForSubject", new object[] {
                        inStoreID,
                        inUserUnique});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataForSubject(int inStoreID, string inUserUnique, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataForSubject", new object[] {
                        inStoreID,
                        inUserUnique}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetDataForSubject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataForSubjectAsync(int inStoreID, string inUserUnique) {
            this.GetDataForSubjectAsync(inStoreID, inUserUnique, null);
        }
        
        /// <remarks/>
        public void GetDataForSubjectAsync(int inStoreID, string inUserUnique, object userState) {
            if ((this.GetDataForSubjectOperationCompleted == null)) {
                this.GetDataForSubjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataForSubjectOperationCompleted);
            }
            this.InvokeAsync("GetDataForSubject", new object[] {
                        inStoreID,
                        inUserUnique}, this.GetDataForSubjectOperationCompleted, userState);
        }
        
        private void OnGetDataForSubjectOperationCompleted(object arg) {
            if ((this.GetDataForSubjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataForSubjectCompleted(this, new GetDataForSubjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetDataForSubjectTop", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public System.Data.DataSet GetDataForSubjectTop(int inStoreID, int inTopCount, string inUserUnique) {
            object[] results = this.Invoke("GetDataForSubjectTop", new object[] {
                        inStoreID,
                        inTopCount,
                        inUserUnique});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataForSubjectTop(int inStoreID, int inTopCount, string inUserUnique, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataForSubjectTop", new object[] {
                        inStoreID,
                        inTopCount,
                        inUserUnique}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetDataForSubjectTop(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataForSubjectTopAsync(int inStoreID, int inTopCount, string inUserUnique) {
            this.GetDataForSubjectTopAsync(inStoreID, inTopCount, inUserUnique, null);
        }
        
        /// <remarks/>
        public void GetDataForSubjectTopAsync(int inStoreID, int inTopCount, string inUserUnique, object userState) {
            if ((this.GetDataForSubjectTopOperationCompleted == null)) {
                this.GetDataForSubjectTopOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataForSubjectTopOperationCompleted);
            }
            this.InvokeAsync("GetDataForSubjectTop", new object[] {
                        inStoreID,
                        inTopCount,
                        inUserUnique}, this.GetDataForSubjectTopOperationCompleted, userState);
        }
        
        private void OnGetDataForSubjectTopOperationCompleted(object arg) {
            if ((this.GetDataForSubjectTopCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataForSubjectTopCompleted(this, new GetDataForSubjectTopCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetDataGroupBy", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public System.Data.DataSet GetDataGroupBy(int inStoreID, string[] inColumnArray) {
            object[] results = this.Invoke("GetDataGroupBy", new object[] {
                        inStoreID,
                        inColumnArray});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataGroupBy(int inStoreID, string[] inColumnArray, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataGroupBy", new object[] {
                        inStoreID,
                        inColumnArray}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetDataGroupBy(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataGroupByAsync(int inStoreID, string[] inColumnArray) {
            this.GetDataGroupByAsync(inStoreID, inColumnArray, null);
        }
        
        /// <remarks/>
        public void GetDataGroupByAsync(int inStoreID, string[] inColumnArray, object userState) {
            if ((this.GetDataGroupByOperationCompleted == null)) {
                this.GetDataGroupByOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataGroupByOperationCompleted);
            }
            this.InvokeAsync("GetDataGroupBy", new object[] {
                        inStoreID,
                        inColumnArray}, this.GetDataGroupByOperationCompleted, userState);
        }
        
        private void OnGetDataGroupByOperationCompleted(object arg) {
            if ((this.GetDataGroupByCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataGroupByCompleted(this, new GetDataGroupByCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/InsData", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool InsData(int inStoreID, System.Data.DataSet inData, bool inOverride, int[] inBranchesToEnable, int[] inBranchesToDisable) {
            object[] results = this.Invoke("InsData", new object[] {
                        inStoreID,
                        inData,
                        inOverride,
                        inBranchesToEnable,
                        inBranchesToDisable});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsData(int inStoreID, System.Data.DataSet inData, bool inOverride, int[] inBranchesToEnable, int[] inBranchesToDisable, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsData", new object[] {
                        inStoreID,
                        inData,
                        inOverride,
                        inBranchesToEnable,
                        inBranchesToDisable}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndInsData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsDataAsync(int inStoreID, System.Data.DataSet inData, bool inOverride, int[] inBranchesToEnable, int[] inBranchesToDisable) {
            this.InsDataAsync(inStoreID, inData, inOverride, inBranchesToEnable, inBranchesToDisable, null);
        }
        
        /// <remarks/>
        public void InsDataAsync(int inStoreID, System.Data.DataSet inData, bool inOverride, int[] inBranchesToEnable, int[] inBranchesToDisable, object userState) {
            if ((this.InsDataOperationCompleted == null)) {
                this.InsDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsDataOperationCompleted);
            }
            this.InvokeAsync("InsData", new object[] {
                        inStoreID,
                        inData,
                        inOverride,
                        inBranchesToEnable,
                        inBranchesToDisable}, this.InsDataOperationCompleted, userState);
        }
        
        private void OnInsDataOperationCompleted(object arg) {
            if ((this.InsDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsDataCompleted(this, new InsDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/SetData", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool SetData(int inStoreID, System.Data.DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable) {
            object[] results = this.Invoke("SetData", new object[] {
                        inStoreID,
                        inData,
                        inBranchesToEnable,
                        inBranchesToDisable});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetData(int inStoreID, System.Data.DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetData", new object[] {
                        inStoreID,
                        inData,
                        inBranchesToEnable,
                        inBranchesToDisable}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetDataAsync(int inStoreID, System.Data.DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable) {
            this.SetDataAsync(inStoreID, inData, inBranchesToEnable, inBranchesToDisable, null);
        }
        
        /// <remarks/>
        public void SetDataAsync(int inStoreID, System.Data.DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable, object userState) {
            if ((this.SetDataOperationCompleted == null)) {
                this.SetDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDataOperationCompleted);
            }
            this.InvokeAsync("SetData", new object[] {
                        inStoreID,
                        inData,
                        inBranchesToEnable,
                        inBranchesToDisable}, this.SetDataOperationCompleted, userState);
        }
        
        private void OnSetDataOperationCompleted(object arg) {
            if ((this.SetDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDataCompleted(this, new SetDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/SetDataOverride", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool SetDataOverride(int inStoreID, System.Data.DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable) {
            object[] results = this.Invoke("SetDataOverride", new object[] {
                        inStoreID,
                        inData,
                        inBranchesToEnable,
                        inBranchesToDisable});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetDataOverride(int inStoreID, System.Data.DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetDataOverride", new object[] {
                        inStoreID,
                        inData,
                        inBranchesToEnable,
                        inBranchesToDisable}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndSetDataOverride(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SetDataOverrideAsync(int inStoreID, System.Data.DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable) {
            this.SetDataOverrideAsync(inStoreID, inData, inBranchesToEnable, inBranchesToDisable, null);
        }
        
        /// <remarks/>
        public void SetDataOverrideAsync(int inStoreID, System.Data.DataSet inData, int[] inBranchesToEnable, int[] inBranchesToDisable, object userState) {
            if ((this.SetDataOverrideOperationCompleted == null)) {
                this.SetDataOverrideOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDataOverrideOperationCompleted);
            }
            this.InvokeAsync("SetDataOverride", new object[] {
                        inStoreID,
                        inData,
                        inBranchesToEnable,
                        inBranchesToDisable}, this.SetDataOverrideOperationCompleted, userState);
        }
        
        private void OnSetDataOverrideOperationCompleted(object arg) {
            if ((this.SetDataOverrideCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDataOverrideCompleted(this, new SetDataOverrideCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetStoresByIDs", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StoreDesc[] GetStoresByIDs(int inStoreType, int[] inStoreIDs) {
            object[] results = this.Invoke("GetStoresByIDs", new object[] {
                        inStoreType,
                        inStoreIDs});
            return ((StoreDesc[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetStoresByIDs(int inStoreType, int[] inStoreIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStoresByIDs", new object[] {
                        inStoreType,
                        inStoreIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public StoreDesc[] EndGetStoresByIDs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StoreDesc[])(results[0]));
        }
        
        /// <remarks/>
        public void GetStoresByIDsAsync(int inStoreType, int[] inStoreIDs) {
            this.GetStoresByIDsAsync(inStoreType, inStoreIDs, null);
        }
        
        /// <remarks/>
        public void GetStoresByIDsAsync(int inStoreType, int[] inStoreIDs, object userState) {
            if ((this.GetStoresByIDsOperationCompleted == null)) {
                this.GetStoresByIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStoresByIDsOperationCompleted);
            }
            this.InvokeAsync("GetStoresByIDs", new object[] {
                        inStoreType,
                        inStoreIDs}, this.GetStoresByIDsOperationCompleted, userState);
        }
        
        private void OnGetStoresByIDsOperationCompleted(object arg) {
            if ((this.GetStoresByIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStoresByIDsCompleted(this, new GetStoresByIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetStoresByType", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public StoreDesc[] GetStoresByType(int inStoreType) {
            object[] results = this.Invoke("GetStoresByType", new object[] {
                        inStoreType});
            return ((StoreDesc[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetStoresByType(int inStoreType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStoresByType", new object[] {
                        inStoreType}, callback, asyncState);
        }
        
        /// <remarks/>
        public StoreDesc[] EndGetStoresByType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StoreDesc[])(results[0]));
        }
        
        /// <remarks/>
        public void GetStoresByTypeAsync(int inStoreType) {
            this.GetStoresByTypeAsync(inStoreType, null);
        }
        
        /// <remarks/>
        public void GetStoresByTypeAsync(int inStoreType, object userState) {
            if ((this.GetStoresByTypeOperationCompleted == null)) {
                this.GetStoresByTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStoresByTypeOperationCompleted);
            }
            this.InvokeAsync("GetStoresByType", new object[] {
                        inStoreType}, this.GetStoresByTypeOperationCompleted, userState);
        }
        
        private void OnGetStoresByTypeOperationCompleted(object arg) {
            if ((this.GetStoresByTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStoresByTypeCompleted(this, new GetStoresByTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetStores", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public StoreDesc[] GetStores() {
            object[] results = this.Invoke("GetStores", new object[0]);
            return ((StoreDesc[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetStores(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetStores", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public StoreDesc[] EndGetStores(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StoreDesc[])(results[0]));
        }
        
        /// <remarks/>
        public void GetStoresAsync() {
            this.GetStoresAsync(null);
        }
        
        /// <remarks/>
        public void GetStoresAsync(object userState) {
            if ((this.GetStoresOperationCompleted == null)) {
                this.GetStoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStoresOperationCompleted);
            }
            this.InvokeAsync("GetStores", new object[0], this.GetStoresOperationCompleted, userState);
        }
        
        private void OnGetStoresOperationCompleted(object arg) {
            if ((this.GetStoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStoresCompleted(this, new GetStoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/DeleteSubStore", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteSubStore(int inSubStoreID) {
            object[] results = this.Invoke("DeleteSubStore", new object[] {
                        inSubStoreID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteSubStore(int inSubStoreID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteSubStore", new object[] {
                        inSubStoreID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteSubStore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteSubStoreAsync(int inSubStoreID) {
            this.DeleteSubStoreAsync(inSubStoreID, null);
        }
        
        /// <remarks/>
        public void DeleteSubStoreAsync(int inSubStoreID, object userState) {
            if ((this.DeleteSubStoreOperationCompleted == null)) {
                this.DeleteSubStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSubStoreOperationCompleted);
            }
            this.InvokeAsync("DeleteSubStore", new object[] {
                        inSubStoreID}, this.DeleteSubStoreOperationCompleted, userState);
        }
        
        private void OnDeleteSubStoreOperationCompleted(object arg) {
            if ((this.DeleteSubStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteSubStoreCompleted(this, new DeleteSubStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/CreateNewSubStore", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool CreateNewSubStore(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet) {
            object[] results = this.Invoke("CreateNewSubStore", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNewSubStore(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateNewSubStore", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCreateNewSubStore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNewSubStoreAsync(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet) {
            this.CreateNewSubStoreAsync(inSubStoreName, inStoreType, inDescription, inFlags, inOrgName, inHeader, inDataSet, null);
        }
        
        /// <remarks/>
        public void CreateNewSubStoreAsync(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet, object userState) {
            if ((this.CreateNewSubStoreOperationCompleted == null)) {
                this.CreateNewSubStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNewSubStoreOperationCompleted);
            }
            this.InvokeAsync("CreateNewSubStore", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet}, this.CreateNewSubStoreOperationCompleted, userState);
        }
        
        private void OnCreateNewSubStoreOperationCompleted(object arg) {
            if ((this.CreateNewSubStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateNewSubStoreCompleted(this, new CreateNewSubStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/CreateNewSubStoreWithReturn", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool CreateNewSubStoreWithReturn(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet, out int outStoreID) {
            object[] results = this.Invoke("CreateNewSubStoreWithReturn", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet});
            outStoreID = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNewSubStoreWithReturn(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateNewSubStoreWithReturn", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCreateNewSubStoreWithReturn(System.IAsyncResult asyncResult, out int outStoreID) {
            object[] results = this.EndInvoke(asyncResult);
            outStoreID = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNewSubStoreWithReturnAsync(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet) {
            this.CreateNewSubStoreWithReturnAsync(inSubStoreName, inStoreType, inDescription, inFlags, inOrgName, inHeader, inDataSet, null);
        }
        
        /// <remarks/>
        public void CreateNewSubStoreWithReturnAsync(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet, object userState) {
            if ((this.CreateNewSubStoreWithReturnOperationCompleted == null)) {
                this.CreateNewSubStoreWithReturnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNewSubStoreWithReturnOperationCompleted);
            }
            this.InvokeAsync("CreateNewSubStoreWithReturn", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet}, this.CreateNewSubStoreWithReturnOperationCompleted, userState);
        }
        
        private void OnCreateNewSubStoreWithReturnOperationCompleted(object arg) {
            if ((this.CreateNewSubStoreWithReturnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateNewSubStoreWithReturnCompleted(this, new CreateNewSubStoreWithReturnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/CreateNewSubStoreWithReturnAndError", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool CreateNewSubStoreWithReturnAndError(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet, out int outStoreID, out string outErrors) {
            object[] results = this.Invoke("CreateNewSubStoreWithReturnAndError", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet});
            outStoreID = ((int)(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNewSubStoreWithReturnAndError(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateNewSubStoreWithReturnAndError", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCreateNewSubStoreWithReturnAndError(System.IAsyncResult asyncResult, out int outStoreID, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outStoreID = ((int)(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNewSubStoreWithReturnAndErrorAsync(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet) {
            this.CreateNewSubStoreWithReturnAndErrorAsync(inSubStoreName, inStoreType, inDescription, inFlags, inOrgName, inHeader, inDataSet, null);
        }
        
        /// <remarks/>
        public void CreateNewSubStoreWithReturnAndErrorAsync(string inSubStoreName, int inStoreType, string inDescription, int inFlags, string inOrgName, string inHeader, System.Data.DataSet inDataSet, object userState) {
            if ((this.CreateNewSubStoreWithReturnAndErrorOperationCompleted == null)) {
                this.CreateNewSubStoreWithReturnAndErrorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNewSubStoreWithReturnAndErrorOperationCompleted);
            }
            this.InvokeAsync("CreateNewSubStoreWithReturnAndError", new object[] {
                        inSubStoreName,
                        inStoreType,
                        inDescription,
                        inFlags,
                        inOrgName,
                        inHeader,
                        inDataSet}, this.CreateNewSubStoreWithReturnAndErrorOperationCompleted, userState);
        }
        
        private void OnCreateNewSubStoreWithReturnAndErrorOperationCompleted(object arg) {
            if ((this.CreateNewSubStoreWithReturnAndErrorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateNewSubStoreWithReturnAndErrorCompleted(this, new CreateNewSubStoreWithReturnAndErrorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetHeaders", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool GetHeaders(int inStoreID, out string outHeaders, out string outErrors) {
            object[] results = this.Invoke("GetHeaders", new object[] {
                        inStoreID});
            outHeaders = ((string)(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetHeaders(int inStoreID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHeaders", new object[] {
                        inStoreID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndGetHeaders(System.IAsyncResult asyncResult, out string outHeaders, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outHeaders = ((string)(results[1]));
            outErrors = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetHeadersAsync(int inStoreID) {
            this.GetHeadersAsync(inStoreID, null);
        }
        
        /// <remarks/>
        public void GetHeadersAsync(int inStoreID, object userState) {
            if ((this.GetHeadersOperationCompleted == null)) {
                this.GetHeadersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHeadersOperationCompleted);
            }
            this.InvokeAsync("GetHeaders", new object[] {
                        inStoreID}, this.GetHeadersOperationCompleted, userState);
        }
        
        private void OnGetHeadersOperationCompleted(object arg) {
            if ((this.GetHeadersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHeadersCompleted(this, new GetHeadersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/CopySubjectStore", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CopySubjectStore(int inStoreID, string inSubjectStoreName, bool inSaveBlank, out int outNewStoreID) {
            object[] results = this.Invoke("CopySubjectStore", new object[] {
                        inStoreID,
                        inSubjectStoreName,
                        inSaveBlank});
            outNewStoreID = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCopySubjectStore(int inStoreID, string inSubjectStoreName, bool inSaveBlank, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopySubjectStore", new object[] {
                        inStoreID,
                        inSubjectStoreName,
                        inSaveBlank}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCopySubjectStore(System.IAsyncResult asyncResult, out int outNewStoreID) {
            object[] results = this.EndInvoke(asyncResult);
            outNewStoreID = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CopySubjectStoreAsync(int inStoreID, string inSubjectStoreName, bool inSaveBlank) {
            this.CopySubjectStoreAsync(inStoreID, inSubjectStoreName, inSaveBlank, null);
        }
        
        /// <remarks/>
        public void CopySubjectStoreAsync(int inStoreID, string inSubjectStoreName, bool inSaveBlank, object userState) {
            if ((this.CopySubjectStoreOperationCompleted == null)) {
                this.CopySubjectStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopySubjectStoreOperationCompleted);
            }
            this.InvokeAsync("CopySubjectStore", new object[] {
                        inStoreID,
                        inSubjectStoreName,
                        inSaveBlank}, this.CopySubjectStoreOperationCompleted, userState);
        }
        
        private void OnCopySubjectStoreOperationCompleted(object arg) {
            if ((this.CopySubjectStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CopySubjectStoreCompleted(this, new CopySubjectStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/RenameSubjectStore", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RenameSubjectStore(int inStoreID, string inSubjectStoreNewName) {
            object[] results = this.Invoke("RenameSubjectStore", new object[] {
                        inStoreID,
                        inSubjectStoreNewName});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameSubjectStore(int inStoreID, string inSubjectStoreNewName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameSubjectStore", new object[] {
                        inStoreID,
                        inSubjectStoreNewName}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRenameSubjectStore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RenameSubjectStoreAsync(int inStoreID, string inSubjectStoreNewName) {
            this.RenameSubjectStoreAsync(inStoreID, inSubjectStoreNewName, null);
        }
        
        /// <remarks/>
        public void RenameSubjectStoreAsync(int inStoreID, string inSubjectStoreNewName, object userState) {
            if ((this.RenameSubjectStoreOperationCompleted == null)) {
                this.RenameSubjectStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameSubjectStoreOperationCompleted);
            }
            this.InvokeAsync("RenameSubjectStore", new object[] {
                        inStoreID,
                        inSubjectStoreNewName}, this.RenameSubjectStoreOperationCompleted, userState);
        }
        
        private void OnRenameSubjectStoreOperationCompleted(object arg) {
            if ((this.RenameSubjectStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenameSubjectStoreCompleted(this, new RenameSubjectStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/RenameSubjectStoreColumns", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool RenameSubjectStoreColumns(int inStoreID, string inHeader) {
            object[] results = this.Invoke("RenameSubjectStoreColumns", new object[] {
                        inStoreID,
                        inHeader});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameSubjectStoreColumns(int inStoreID, string inHeader, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameSubjectStoreColumns", new object[] {
                        inStoreID,
                        inHeader}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRenameSubjectStoreColumns(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RenameSubjectStoreColumnsAsync(int inStoreID, string inHeader) {
            this.RenameSubjectStoreColumnsAsync(inStoreID, inHeader, null);
        }
        
        /// <remarks/>
        public void RenameSubjectStoreColumnsAsync(int inStoreID, string inHeader, object userState) {
            if ((this.RenameSubjectStoreColumnsOperationCompleted == null)) {
                this.RenameSubjectStoreColumnsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameSubjectStoreColumnsOperationCompleted);
            }
            this.InvokeAsync("RenameSubjectStoreColumns", new object[] {
                        inStoreID,
                        inHeader}, this.RenameSubjectStoreColumnsOperationCompleted, userState);
        }
        
        private void OnRenameSubjectStoreColumnsOperationCompleted(object arg) {
            if ((this.RenameSubjectStoreColumnsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenameSubjectStoreColumnsCompleted(this, new RenameSubjectStoreColumnsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/ModifySubjectStoreColumns", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public bool ModifySubjectStoreColumns(int inStoreID, string inHeader) {
            object[] results = this.Invoke("ModifySubjectStoreColumns", new object[] {
                        inStoreID,
                        inHeader});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginModifySubjectStoreColumns(int inStoreID, string inHeader, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifySubjectStoreColumns", new object[] {
                        inStoreID,
                        inHeader}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndModifySubjectStoreColumns(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ModifySubjectStoreColumnsAsync(int inStoreID, string inHeader) {
            this.ModifySubjectStoreColumnsAsync(inStoreID, inHeader, null);
        }
        
        /// <remarks/>
        public void ModifySubjectStoreColumnsAsync(int inStoreID, string inHeader, object userState) {
            if ((this.ModifySubjectStoreColumnsOperationCompleted == null)) {
                this.ModifySubjectStoreColumnsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifySubjectStoreColumnsOperationCompleted);
            }
            this.InvokeAsync("ModifySubjectStoreColumns", new object[] {
                        inStoreID,
                        inHeader}, this.ModifySubjectStoreColumnsOperationCompleted, userState);
        }
        
        private void OnModifySubjectStoreColumnsOperationCompleted(object arg) {
            if ((this.ModifySubjectStoreColumnsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifySubjectStoreColumnsCompleted(this, new ModifySubjectStoreColumnsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AlterSubjectStore", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool AlterSubjectStore(int inStoreID, string inHeader) {
            object[] results = this.Invoke("AlterSubjectStore", new object[] {
                        inStoreID,
                        inHeader});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAlterSubjectStore(int inStoreID, string inHeader, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AlterSubjectStore", new object[] {
                        inStoreID,
                        inHeader}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAlterSubjectStore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AlterSubjectStoreAsync(int inStoreID, string inHeader) {
            this.AlterSubjectStoreAsync(inStoreID, inHeader, null);
        }
        
        /// <remarks/>
        public void AlterSubjectStoreAsync(int inStoreID, string inHeader, object userState) {
            if ((this.AlterSubjectStoreOperationCompleted == null)) {
                this.AlterSubjectStoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAlterSubjectStoreOperationCompleted);
            }
            this.InvokeAsync("AlterSubjectStore", new object[] {
                        inStoreID,
                        inHeader}, this.AlterSubjectStoreOperationCompleted, userState);
        }
        
        private void OnAlterSubjectStoreOperationCompleted(object arg) {
            if ((this.AlterSubjectStoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AlterSubjectStoreCompleted(this, new AlterSubjectStoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetDisabledBranchIDs", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int[] GetDisabledBranchIDs(int inSubjectStoreId) {
            object[] results = this.Invoke("GetDisabledBranchIDs", new object[] {
                        inSubjectStoreId});
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDisabledBranchIDs(int inSubjectStoreId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDisabledBranchIDs", new object[] {
                        inSubjectStoreId}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndGetDisabledBranchIDs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void GetDisabledBranchIDsAsync(int inSubjectStoreId) {
            this.GetDisabledBranchIDsAsync(inSubjectStoreId, null);
        }
        
        /// <remarks/>
        public void GetDisabledBranchIDsAsync(int inSubjectStoreId, object userState) {
            if ((this.GetDisabledBranchIDsOperationCompleted == null)) {
                this.GetDisabledBranchIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDisabledBranchIDsOperationCompleted);
            }
            this.InvokeAsync("GetDisabledBranchIDs", new object[] {
                        inSubjectStoreId}, this.GetDisabledBranchIDsOperationCompleted, userState);
        }
        
        private void OnGetDisabledBranchIDsOperationCompleted(object arg) {
            if ((this.GetDisabledBranchIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDisabledBranchIDsCompleted(this, new GetDisabledBranchIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
}
