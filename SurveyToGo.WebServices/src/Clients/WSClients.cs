namespace SurveyToGo.WebServices.Services.Clients {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="WSClientsSoap", Namespace="http://STG_WebServices/")]
    public class WSClients : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        
        private AuthInfoHeader authInfoHeaderValueField;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPPCcabNoCompOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyorPackageByVerBlocksOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBlockOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBucketDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyAttachmentWithVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAttachmentTypeByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSurveyAttachmentIDByExtRefNumOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddResultsDataPDAOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddResultsAttachmentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendResultAttachmentOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WSClients() {
            this.Url = "http://localhost/STG_WS_DB/WSClients.asmx";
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
        public event LoginCompletedEventHandler LoginCompleted;
        
        /// <remarks/>
        public event GetVersionCompletedEventHandler GetVersionCompleted;
        
        /// <remarks/>
        public event GetPPCcabNoCompCompletedEventHandler GetPPCcabNoCompCompleted;
        
        /// <remarks/>
        public event GetSurveyorPackageByVerBlocksCompletedEventHandler GetSurveyorPackageByVerBlocksCompleted;
        
        /// <remarks/>
        public event GetBlockCompletedEventHandler GetBlockCompleted;
        
        /// <remarks/>
        public event GetBucketDataCompletedEventHandler GetBucketDataCompleted;
        
        /// <remarks/>
        public event GetSurveyAttachmentWithVersionCompletedEventHandler GetSurveyAttachmentWithVersionCompleted;
        
        /// <remarks/>
        public event GetAttachmentTypeByIDCompletedEventHandler GetAttachmentTypeByIDCompleted;
        
        /// <remarks/>
        public event GetSurveyAttachmentIDByExtRefNumCompletedEventHandler GetSurveyAttachmentIDByExtRefNumCompleted;
        
        /// <remarks/>
        public event AddResultsDataPDACompletedEventHandler AddResultsDataPDACompleted;
        
        /// <remarks/>
        public event AddResultsAttachmentsCompletedEventHandler AddResultsAttachmentsCompleted;
        
        /// <remarks/>
        public event AppendResultAttachmentCompletedEventHandler AppendResultAttachmentCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetVersion", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVersion() {
            object[] results = this.Invoke("GetVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetVersion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVersion", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetVersionAsync() {
            this.GetVersionAsync(null);
        }
        
        /// <remarks/>
        public void GetVersionAsync(object userState) {
            if ((this.GetVersionOperationCompleted == null)) {
                this.GetVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionOperationCompleted);
            }
            this.InvokeAsync("GetVersion", new object[0], this.GetVersionOperationCompleted, userState);
        }
        
        private void OnGetVersionOperationCompleted(object arg) {
            if ((this.GetVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVersionCompleted(this, new GetVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetPPCcabNoComp", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public byte[] GetPPCcabNoComp(string inVersionType, int inPlatform) {
            object[] results = this.Invoke("GetPPCcabNoComp", new object[] {
                        inVersionType,
                        inPlatform});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPPCcabNoComp(string inVersionType, int inPlatform, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPPCcabNoComp", new object[] {
                        inVersionType,
                        inPlatform}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetPPCcabNoComp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetPPCcabNoCompAsync(string inVersionType, int inPlatform) {
            this.GetPPCcabNoCompAsync(inVersionType, inPlatform, null);
        }
        
        /// <remarks/>
        public void GetPPCcabNoCompAsync(string inVersionType, int inPlatform, object userState) {
            if ((this.GetPPCcabNoCompOperationCompleted == null)) {
                this.GetPPCcabNoCompOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPPCcabNoCompOperationCompleted);
            }
            this.InvokeAsync("GetPPCcabNoComp", new object[] {
                        inVersionType,
                        inPlatform}, this.GetPPCcabNoCompOperationCompleted, userState);
        }
        
        private void OnGetPPCcabNoCompOperationCompleted(object arg) {
            if ((this.GetPPCcabNoCompCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPPCcabNoCompCompleted(this, new GetPPCcabNoCompCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSurveyorPackageByVerBlocks", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetSurveyorPackageByVerBlocks(ItemVerInfo[] inClientSurveys, ref string ioLogicVer, int inRetry, int inPlatform, ref ItemRemovingInfo[] ioSurveysToRemove, ref string ioCookie, ref int ioNumOfBlocks, ref int ioNumOfItems) {
            object[] results = this.Invoke("GetSurveyorPackageByVerBlocks", new object[] {
                        inClientSurveys,
                        ioLogicVer,
                        inRetry,
                        inPlatform,
                        ioSurveysToRemove,
                        ioCookie,
                        ioNumOfBlocks,
                        ioNumOfItems});
            ioLogicVer = ((string)(results[1]));
            ioSurveysToRemove = ((ItemRemovingInfo[])(results[2]));
            ioCookie = ((string)(results[3]));
            ioNumOfBlocks = ((int)(results[4]));
            ioNumOfItems = ((int)(results[5]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyorPackageByVerBlocks(ItemVerInfo[] inClientSurveys, string ioLogicVer, int inRetry, int inPlatform, ItemRemovingInfo[] ioSurveysToRemove, string ioCookie, int ioNumOfBlocks, int ioNumOfItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyorPackageByVerBlocks", new object[] {
                        inClientSurveys,
                        ioLogicVer,
                        inRetry,
                        inPlatform,
                        ioSurveysToRemove,
                        ioCookie,
                        ioNumOfBlocks,
                        ioNumOfItems}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetSurveyorPackageByVerBlocks(System.IAsyncResult asyncResult, out string ioLogicVer, out ItemRemovingInfo[] ioSurveysToRemove, out string ioCookie, out int ioNumOfBlocks, out int ioNumOfItems) {
            object[] results = this.EndInvoke(asyncResult);
            ioLogicVer = ((string)(results[1]));
            ioSurveysToRemove = ((ItemRemovingInfo[])(results[2]));
            ioCookie = ((string)(results[3]));
            ioNumOfBlocks = ((int)(results[4]));
            ioNumOfItems = ((int)(results[5]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyorPackageByVerBlocksAsync(ItemVerInfo[] inClientSurveys, string ioLogicVer, int inRetry, int inPlatform, ItemRemovingInfo[] ioSurveysToRemove, string ioCookie, int ioNumOfBlocks, int ioNumOfItems) {
            this.GetSurveyorPackageByVerBlocksAsync(inClientSurveys, ioLogicVer, inRetry, inPlatform, ioSurveysToRemove, ioCookie, ioNumOfBlocks, ioNumOfItems, null);
        }
        
        /// <remarks/>
        public void GetSurveyorPackageByVerBlocksAsync(ItemVerInfo[] inClientSurveys, string ioLogicVer, int inRetry, int inPlatform, ItemRemovingInfo[] ioSurveysToRemove, string ioCookie, int ioNumOfBlocks, int ioNumOfItems, object userState) {
            if ((this.GetSurveyorPackageByVerBlocksOperationCompleted == null)) {
                this.GetSurveyorPackageByVerBlocksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorPackageByVerBlocksOperationCompleted);
            }
            this.InvokeAsync("GetSurveyorPackageByVerBlocks", new object[] {
                        inClientSurveys,
                        ioLogicVer,
                        inRetry,
                        inPlatform,
                        ioSurveysToRemove,
                        ioCookie,
                        ioNumOfBlocks,
                        ioNumOfItems}, this.GetSurveyorPackageByVerBlocksOperationCompleted, userState);
        }
        
        private void OnGetSurveyorPackageByVerBlocksOperationCompleted(object arg) {
            if ((this.GetSurveyorPackageByVerBlocksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyorPackageByVerBlocksCompleted(this, new GetSurveyorPackageByVerBlocksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetBlock", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public TransferBlock GetBlock(string inCookie, int inBlockIdx, ref bool ioNoUnit) {
            object[] results = this.Invoke("GetBlock", new object[] {
                        inCookie,
                        inBlockIdx,
                        ioNoUnit});
            ioNoUnit = ((bool)(results[1]));
            return ((TransferBlock)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBlock(string inCookie, int inBlockIdx, bool ioNoUnit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBlock", new object[] {
                        inCookie,
                        inBlockIdx,
                        ioNoUnit}, callback, asyncState);
        }
        
        /// <remarks/>
        public TransferBlock EndGetBlock(System.IAsyncResult asyncResult, out bool ioNoUnit) {
            object[] results = this.EndInvoke(asyncResult);
            ioNoUnit = ((bool)(results[1]));
            return ((TransferBlock)(results[0]));
        }
        
        /// <remarks/>
        public void GetBlockAsync(string inCookie, int inBlockIdx, bool ioNoUnit) {
            this.GetBlockAsync(inCookie, inBlockIdx, ioNoUnit, null);
        }
        
        /// <remarks/>
        public void GetBlockAsync(string inCookie, int inBlockIdx, bool ioNoUnit, object userState) {
            if ((this.GetBlockOperationCompleted == null)) {
                this.GetBlockOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBlockOperationCompleted);
            }
            this.InvokeAsync("GetBlock", new object[] {
                        inCookie,
                        inBlockIdx,
                        ioNoUnit}, this.GetBlockOperationCompleted, userState);
        }
        
        private void OnGetBlockOperationCompleted(object arg) {
            if ((this.GetBlockCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBlockCompleted(this, new GetBlockCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetBucketData", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Data.DataSet GetBucketData(System.Guid inSurveyID, bool inQuotaInfoOnly) {
            object[] results = this.Invoke("GetBucketData", new object[] {
                        inSurveyID,
                        inQuotaInfoOnly});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBucketData(System.Guid inSurveyID, bool inQuotaInfoOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBucketData", new object[] {
                        inSurveyID,
                        inQuotaInfoOnly}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetBucketData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetBucketDataAsync(System.Guid inSurveyID, bool inQuotaInfoOnly) {
            this.GetBucketDataAsync(inSurveyID, inQuotaInfoOnly, null);
        }
        
        /// <remarks/>
        public void GetBucketDataAsync(System.Guid inSurveyID, bool inQuotaInfoOnly, object userState) {
            if ((this.GetBucketDataOperationCompleted == null)) {
                this.GetBucketDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBucketDataOperationCompleted);
            }
            this.InvokeAsync("GetBucketData", new object[] {
                        inSurveyID,
                        inQuotaInfoOnly}, this.GetBucketDataOperationCompleted, userState);
        }
        
        private void OnGetBucketDataOperationCompleted(object arg) {
            if ((this.GetBucketDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBucketDataCompleted(this, new GetBucketDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSurveyAttachmentWithVersion", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public byte[] GetSurveyAttachmentWithVersion(System.Guid inAttachment, int inPlatform, int inMinVersion, ref int ioMaxVersion) {
            object[] results = this.Invoke("GetSurveyAttachmentWithVersion", new object[] {
                        inAttachment,
                        inPlatform,
                        inMinVersion,
                        ioMaxVersion});
            ioMaxVersion = ((int)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyAttachmentWithVersion(System.Guid inAttachment, int inPlatform, int inMinVersion, int ioMaxVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyAttachmentWithVersion", new object[] {
                        inAttachment,
                        inPlatform,
                        inMinVersion,
                        ioMaxVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetSurveyAttachmentWithVersion(System.IAsyncResult asyncResult, out int ioMaxVersion) {
            object[] results = this.EndInvoke(asyncResult);
            ioMaxVersion = ((int)(results[1]));
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyAttachmentWithVersionAsync(System.Guid inAttachment, int inPlatform, int inMinVersion, int ioMaxVersion) {
            this.GetSurveyAttachmentWithVersionAsync(inAttachment, inPlatform, inMinVersion, ioMaxVersion, null);
        }
        
        /// <remarks/>
        public void GetSurveyAttachmentWithVersionAsync(System.Guid inAttachment, int inPlatform, int inMinVersion, int ioMaxVersion, object userState) {
            if ((this.GetSurveyAttachmentWithVersionOperationCompleted == null)) {
                this.GetSurveyAttachmentWithVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyAttachmentWithVersionOperationCompleted);
            }
            this.InvokeAsync("GetSurveyAttachmentWithVersion", new object[] {
                        inAttachment,
                        inPlatform,
                        inMinVersion,
                        ioMaxVersion}, this.GetSurveyAttachmentWithVersionOperationCompleted, userState);
        }
        
        private void OnGetSurveyAttachmentWithVersionOperationCompleted(object arg) {
            if ((this.GetSurveyAttachmentWithVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyAttachmentWithVersionCompleted(this, new GetSurveyAttachmentWithVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetAttachmentTypeByID", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public int GetAttachmentTypeByID(System.Guid inAttachmentID) {
            object[] results = this.Invoke("GetAttachmentTypeByID", new object[] {
                        inAttachmentID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetAttachmentTypeByID(System.Guid inAttachmentID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAttachmentTypeByID", new object[] {
                        inAttachmentID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetAttachmentTypeByID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetAttachmentTypeByIDAsync(System.Guid inAttachmentID) {
            this.GetAttachmentTypeByIDAsync(inAttachmentID, null);
        }
        
        /// <remarks/>
        public void GetAttachmentTypeByIDAsync(System.Guid inAttachmentID, object userState) {
            if ((this.GetAttachmentTypeByIDOperationCompleted == null)) {
                this.GetAttachmentTypeByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAttachmentTypeByIDOperationCompleted);
            }
            this.InvokeAsync("GetAttachmentTypeByID", new object[] {
                        inAttachmentID}, this.GetAttachmentTypeByIDOperationCompleted, userState);
        }
        
        private void OnGetAttachmentTypeByIDOperationCompleted(object arg) {
            if ((this.GetAttachmentTypeByIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAttachmentTypeByIDCompleted(this, new GetAttachmentTypeByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSurveyAttachmentIDByExtRefNum", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public System.Guid GetSurveyAttachmentIDByExtRefNum(int inType, int inExtRefNum) {
            object[] results = this.Invoke("GetSurveyAttachmentIDByExtRefNum", new object[] {
                        inType,
                        inExtRefNum});
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSurveyAttachmentIDByExtRefNum(int inType, int inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyAttachmentIDByExtRefNum", new object[] {
                        inType,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.Guid EndGetSurveyAttachmentIDByExtRefNum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        /// <remarks/>
        public void GetSurveyAttachmentIDByExtRefNumAsync(int inType, int inExtRefNum) {
            this.GetSurveyAttachmentIDByExtRefNumAsync(inType, inExtRefNum, null);
        }
        
        /// <remarks/>
        public void GetSurveyAttachmentIDByExtRefNumAsync(int inType, int inExtRefNum, object userState) {
            if ((this.GetSurveyAttachmentIDByExtRefNumOperationCompleted == null)) {
                this.GetSurveyAttachmentIDByExtRefNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyAttachmentIDByExtRefNumOperationCompleted);
            }
            this.InvokeAsync("GetSurveyAttachmentIDByExtRefNum", new object[] {
                        inType,
                        inExtRefNum}, this.GetSurveyAttachmentIDByExtRefNumOperationCompleted, userState);
        }
        
        private void OnGetSurveyAttachmentIDByExtRefNumOperationCompleted(object arg) {
            if ((this.GetSurveyAttachmentIDByExtRefNumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyAttachmentIDByExtRefNumCompleted(this, new GetSurveyAttachmentIDByExtRefNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddResultsDataPDA", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public int[] AddResultsDataPDA(System.Data.DataSet inResults, out string outServerVer) {
            object[] results = this.Invoke("AddResultsDataPDA", new object[] {
                        inResults});
            outServerVer = ((string)(results[1]));
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddResultsDataPDA(System.Data.DataSet inResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddResultsDataPDA", new object[] {
                        inResults}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndAddResultsDataPDA(System.IAsyncResult asyncResult, out string outServerVer) {
            object[] results = this.EndInvoke(asyncResult);
            outServerVer = ((string)(results[1]));
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void AddResultsDataPDAAsync(System.Data.DataSet inResults) {
            this.AddResultsDataPDAAsync(inResults, null);
        }
        
        /// <remarks/>
        public void AddResultsDataPDAAsync(System.Data.DataSet inResults, object userState) {
            if ((this.AddResultsDataPDAOperationCompleted == null)) {
                this.AddResultsDataPDAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddResultsDataPDAOperationCompleted);
            }
            this.InvokeAsync("AddResultsDataPDA", new object[] {
                        inResults}, this.AddResultsDataPDAOperationCompleted, userState);
        }
        
        private void OnAddResultsDataPDAOperationCompleted(object arg) {
            if ((this.AddResultsDataPDACompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddResultsDataPDACompleted(this, new AddResultsDataPDACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddResultsAttachments", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public int[] AddResultsAttachments(ResultAttachmentWire[] inAttachments) {
            object[] results = this.Invoke("AddResultsAttachments", new object[] {
                        inAttachments});
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddResultsAttachments(ResultAttachmentWire[] inAttachments, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddResultsAttachments", new object[] {
                        inAttachments}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndAddResultsAttachments(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void AddResultsAttachmentsAsync(ResultAttachmentWire[] inAttachments) {
            this.AddResultsAttachmentsAsync(inAttachments, null);
        }
        
        /// <remarks/>
        public void AddResultsAttachmentsAsync(ResultAttachmentWire[] inAttachments, object userState) {
            if ((this.AddResultsAttachmentsOperationCompleted == null)) {
                this.AddResultsAttachmentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddResultsAttachmentsOperationCompleted);
            }
            this.InvokeAsync("AddResultsAttachments", new object[] {
                        inAttachments}, this.AddResultsAttachmentsOperationCompleted, userState);
        }
        
        private void OnAddResultsAttachmentsOperationCompleted(object arg) {
            if ((this.AddResultsAttachmentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddResultsAttachmentsCompleted(this, new AddResultsAttachmentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AppendResultAttachment", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool AppendResultAttachment(int inAttachID, System.Guid inSurveyID, int inKnownPos, bool inLast, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] inData, out int outKnowPos) {
            object[] results = this.Invoke("AppendResultAttachment", new object[] {
                        inAttachID,
                        inSurveyID,
                        inKnownPos,
                        inLast,
                        inData});
            outKnowPos = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAppendResultAttachment(int inAttachID, System.Guid inSurveyID, int inKnownPos, bool inLast, byte[] inData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AppendResultAttachment", new object[] {
                        inAttachID,
                        inSurveyID,
                        inKnownPos,
                        inLast,
                        inData}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAppendResultAttachment(System.IAsyncResult asyncResult, out int outKnowPos) {
            object[] results = this.EndInvoke(asyncResult);
            outKnowPos = ((int)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AppendResultAttachmentAsync(int inAttachID, System.Guid inSurveyID, int inKnownPos, bool inLast, byte[] inData) {
            this.AppendResultAttachmentAsync(inAttachID, inSurveyID, inKnownPos, inLast, inData, null);
        }
        
        /// <remarks/>
        public void AppendResultAttachmentAsync(int inAttachID, System.Guid inSurveyID, int inKnownPos, bool inLast, byte[] inData, object userState) {
            if ((this.AppendResultAttachmentOperationCompleted == null)) {
                this.AppendResultAttachmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppendResultAttachmentOperationCompleted);
            }
            this.InvokeAsync("AppendResultAttachment", new object[] {
                        inAttachID,
                        inSurveyID,
                        inKnownPos,
                        inLast,
                        inData}, this.AppendResultAttachmentOperationCompleted, userState);
        }
        
        private void OnAppendResultAttachmentOperationCompleted(object arg) {
            if ((this.AppendResultAttachmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppendResultAttachmentCompleted(this, new AppendResultAttachmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
        
        /// <remarks/>
        public User outUser {
            get {
                this.RaiseExceptionIfNecessary();
                return ((User)(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetVersionCompletedEventHandler(object sender, GetVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetPPCcabNoCompCompletedEventHandler(object sender, GetPPCcabNoCompCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPPCcabNoCompCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetPPCcabNoCompCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetSurveyorPackageByVerBlocksCompletedEventHandler(object sender, GetSurveyorPackageByVerBlocksCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSurveyorPackageByVerBlocksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSurveyorPackageByVerBlocksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
        
        /// <remarks/>
        public string ioLogicVer {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public ItemRemovingInfo[] ioSurveysToRemove {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ItemRemovingInfo[])(this.results[2]));
            }
        }
        
        /// <remarks/>
        public string ioCookie {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
        
        /// <remarks/>
        public int ioNumOfBlocks {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[4]));
            }
        }
        
        /// <remarks/>
        public int ioNumOfItems {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[5]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetBlockCompletedEventHandler(object sender, GetBlockCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetBlockCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetBlockCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TransferBlock Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TransferBlock)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public bool ioNoUnit {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetBucketDataCompletedEventHandler(object sender, GetBucketDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetBucketDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetBucketDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void GetSurveyAttachmentWithVersionCompletedEventHandler(object sender, GetSurveyAttachmentWithVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSurveyAttachmentWithVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSurveyAttachmentWithVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
        
        /// <remarks/>
        public int ioMaxVersion {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetAttachmentTypeByIDCompletedEventHandler(object sender, GetAttachmentTypeByIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAttachmentTypeByIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAttachmentTypeByIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void GetSurveyAttachmentIDByExtRefNumCompletedEventHandler(object sender, GetSurveyAttachmentIDByExtRefNumCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSurveyAttachmentIDByExtRefNumCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSurveyAttachmentIDByExtRefNumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Guid Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Guid)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void AddResultsDataPDACompletedEventHandler(object sender, AddResultsDataPDACompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddResultsDataPDACompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddResultsDataPDACompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string outServerVer {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void AddResultsAttachmentsCompletedEventHandler(object sender, AddResultsAttachmentsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddResultsAttachmentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddResultsAttachmentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void AppendResultAttachmentCompletedEventHandler(object sender, AppendResultAttachmentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AppendResultAttachmentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AppendResultAttachmentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
        
        /// <remarks/>
        public int outKnowPos {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[1]));
            }
        }
    }
    }
