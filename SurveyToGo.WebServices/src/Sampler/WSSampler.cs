namespace SurveyToGo.WebServices.Services.Sampler {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="WSSamplerSoap", Namespace="http://STG_WebServices/")]
    public class WSSampler : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        
        private AuthInfoHeader authInfoHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetSamplesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSampleTreeByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertSampleTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSampleTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSampleTreeOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WSSampler() {
            this.Url = "http://localhost/STG_WS_DB/WSSampler.asmx";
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
        public event GetSamplesCompletedEventHandler GetSamplesCompleted;
        
        /// <remarks/>
        public event GetSampleTreeByIdCompletedEventHandler GetSampleTreeByIdCompleted;
        
        /// <remarks/>
        public event InsertSampleTreeCompletedEventHandler InsertSampleTreeCompleted;
        
        /// <remarks/>
        public event UpdateSampleTreeCompletedEventHandler UpdateSampleTreeCompleted;
        
        /// <remarks/>
        public event DeleteSampleTreeCompletedEventHandler DeleteSampleTreeCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSamples", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public SamplesInfo[] GetSamples() {
            object[] results = this.Invoke("GetSamples", new object[0]);
            return ((SamplesInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSamples(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSamples", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public SamplesInfo[] EndGetSamples(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SamplesInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GetSamplesAsync() {
            this.GetSamplesAsync(null);
        }
        
        /// <remarks/>
        public void GetSamplesAsync(object userState) {
            if ((this.GetSamplesOperationCompleted == null)) {
                this.GetSamplesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSamplesOperationCompleted);
            }
            this.InvokeAsync("GetSamples", new object[0], this.GetSamplesOperationCompleted, userState);
        }
        
        private void OnGetSamplesOperationCompleted(object arg) {
            if ((this.GetSamplesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSamplesCompleted(this, new GetSamplesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSampleTreeById", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public SampleTree GetSampleTreeById(int inSampleID) {
            object[] results = this.Invoke("GetSampleTreeById", new object[] {
                        inSampleID});
            return ((SampleTree)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetSampleTreeById(int inSampleID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSampleTreeById", new object[] {
                        inSampleID}, callback, asyncState);
        }
        
        /// <remarks/>
        public SampleTree EndGetSampleTreeById(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SampleTree)(results[0]));
        }
        
        /// <remarks/>
        public void GetSampleTreeByIdAsync(int inSampleID) {
            this.GetSampleTreeByIdAsync(inSampleID, null);
        }
        
        /// <remarks/>
        public void GetSampleTreeByIdAsync(int inSampleID, object userState) {
            if ((this.GetSampleTreeByIdOperationCompleted == null)) {
                this.GetSampleTreeByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSampleTreeByIdOperationCompleted);
            }
            this.InvokeAsync("GetSampleTreeById", new object[] {
                        inSampleID}, this.GetSampleTreeByIdOperationCompleted, userState);
        }
        
        private void OnGetSampleTreeByIdOperationCompleted(object arg) {
            if ((this.GetSampleTreeByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSampleTreeByIdCompleted(this, new GetSampleTreeByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/InsertSampleTree", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public int InsertSampleTree(SampleTree inSampleTree) {
            object[] results = this.Invoke("InsertSampleTree", new object[] {
                        inSampleTree});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInsertSampleTree(SampleTree inSampleTree, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsertSampleTree", new object[] {
                        inSampleTree}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndInsertSampleTree(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void InsertSampleTreeAsync(SampleTree inSampleTree) {
            this.InsertSampleTreeAsync(inSampleTree, null);
        }
        
        /// <remarks/>
        public void InsertSampleTreeAsync(SampleTree inSampleTree, object userState) {
            if ((this.InsertSampleTreeOperationCompleted == null)) {
                this.InsertSampleTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertSampleTreeOperationCompleted);
            }
            this.InvokeAsync("InsertSampleTree", new object[] {
                        inSampleTree}, this.InsertSampleTreeOperationCompleted, userState);
        }
        
        private void OnInsertSampleTreeOperationCompleted(object arg) {
            if ((this.InsertSampleTreeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertSampleTreeCompleted(this, new InsertSampleTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateSampleTree", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateSampleTree(SampleTree inSampleTree) {
            object[] results = this.Invoke("UpdateSampleTree", new object[] {
                        inSampleTree});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateSampleTree(SampleTree inSampleTree, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSampleTree", new object[] {
                        inSampleTree}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateSampleTree(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateSampleTreeAsync(SampleTree inSampleTree) {
            this.UpdateSampleTreeAsync(inSampleTree, null);
        }
        
        /// <remarks/>
        public void UpdateSampleTreeAsync(SampleTree inSampleTree, object userState) {
            if ((this.UpdateSampleTreeOperationCompleted == null)) {
                this.UpdateSampleTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSampleTreeOperationCompleted);
            }
            this.InvokeAsync("UpdateSampleTree", new object[] {
                        inSampleTree}, this.UpdateSampleTreeOperationCompleted, userState);
        }
        
        private void OnUpdateSampleTreeOperationCompleted(object arg) {
            if ((this.UpdateSampleTreeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSampleTreeCompleted(this, new UpdateSampleTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/DeleteSampleTree", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool DeleteSampleTree(int inSampleID) {
            object[] results = this.Invoke("DeleteSampleTree", new object[] {
                        inSampleID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteSampleTree(int inSampleID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteSampleTree", new object[] {
                        inSampleID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteSampleTree(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteSampleTreeAsync(int inSampleID) {
            this.DeleteSampleTreeAsync(inSampleID, null);
        }
        
        /// <remarks/>
        public void DeleteSampleTreeAsync(int inSampleID, object userState) {
            if ((this.DeleteSampleTreeOperationCompleted == null)) {
                this.DeleteSampleTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSampleTreeOperationCompleted);
            }
            this.InvokeAsync("DeleteSampleTree", new object[] {
                        inSampleID}, this.DeleteSampleTreeOperationCompleted, userState);
        }
        
        private void OnDeleteSampleTreeOperationCompleted(object arg) {
            if ((this.DeleteSampleTreeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteSampleTreeCompleted(this, new DeleteSampleTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSamplesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSamplesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SamplesInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SamplesInfo[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSampleTreeByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetSampleTreeByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SampleTree Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((SampleTree)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsertSampleTreeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertSampleTreeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateSampleTreeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateSampleTreeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeleteSampleTreeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteSampleTreeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InsSamlpleInstaceTreeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsSamlpleInstaceTreeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
}
