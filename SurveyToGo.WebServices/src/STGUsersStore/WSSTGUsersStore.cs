namespace SurveyToGo.WebServices.Services.STGUsersStore {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="WSSTGUsersStoreSoap", Namespace="http://STG_WebServices/")]
    public class WSSTGUsersStore : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        
        private AuthInfoHeader authInfoHeaderValueField;
        
        private System.Threading.SendOrPostCallback AddOrgOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddClientUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserPassOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserExtRefIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserIsSurveyorOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateUserActivnessOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddClientGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateGroupIsSurveyorOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateGroupExtRefIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserToGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveUserFromGroupOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WSSTGUsersStore() {
            this.Url = "http://localhost/STG_WS_DB/WSSTGUsersStore.asmx";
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
        public event AddOrgCompletedEventHandler AddOrgCompleted;
        
        /// <remarks/>
        public event AddClientUserCompletedEventHandler AddClientUserCompleted;
        
        /// <remarks/>
        public event AddUsersCompletedEventHandler AddUsersCompleted;
        
        /// <remarks/>
        public event DeleteUserCompletedEventHandler DeleteUserCompleted;
        
        /// <remarks/>
        public event UpdateUserPassCompletedEventHandler UpdateUserPassCompleted;
        
        /// <remarks/>
        public event UpdateUserNameCompletedEventHandler UpdateUserNameCompleted;
        
        /// <remarks/>
        public event UpdateUserExtRefIDCompletedEventHandler UpdateUserExtRefIDCompleted;
        
        /// <remarks/>
        public event UpdateUserIsSurveyorCompletedEventHandler UpdateUserIsSurveyorCompleted;
        
        /// <remarks/>
        public event UpdateUserActivnessCompletedEventHandler UpdateUserActivnessCompleted;
        
        /// <remarks/>
        public event AddClientGroupCompletedEventHandler AddClientGroupCompleted;
        
        /// <remarks/>
        public event AddGroupsCompletedEventHandler AddGroupsCompleted;
        
        /// <remarks/>
        public event DeleteGroupCompletedEventHandler DeleteGroupCompleted;
        
        /// <remarks/>
        public event UpdateGroupIsSurveyorCompletedEventHandler UpdateGroupIsSurveyorCompleted;
        
        /// <remarks/>
        public event UpdateGroupExtRefIDCompletedEventHandler UpdateGroupExtRefIDCompleted;
        
        /// <remarks/>
        public event AddUserToGroupCompletedEventHandler AddUserToGroupCompleted;
        
        /// <remarks/>
        public event RemoveUserFromGroupCompletedEventHandler RemoveUserFromGroupCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddOrg", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public string AddOrg(string inOrgName, string inAdminUserName, string inAdminPassword) {
            object[] results = this.Invoke("AddOrg", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddOrg(string inOrgName, string inAdminUserName, string inAdminPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddOrg", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddOrg(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddOrgAsync(string inOrgName, string inAdminUserName, string inAdminPassword) {
            this.AddOrgAsync(inOrgName, inAdminUserName, inAdminPassword, null);
        }
        
        /// <remarks/>
        public void AddOrgAsync(string inOrgName, string inAdminUserName, string inAdminPassword, object userState) {
            if ((this.AddOrgOperationCompleted == null)) {
                this.AddOrgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddOrgOperationCompleted);
            }
            this.InvokeAsync("AddOrg", new object[] {
                        inOrgName,
                        inAdminUserName,
                        inAdminPassword}, this.AddOrgOperationCompleted, userState);
        }
        
        private void OnAddOrgOperationCompleted(object arg) {
            if ((this.AddOrgCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddOrgCompleted(this, new AddOrgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddClientUser", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public string AddClientUser(string inOrgID, string inUserName, string inPassword, string inExtRefNum, string inExtRefID, bool inIsSurveyor, out User outUser) {
            object[] results = this.Invoke("AddClientUser", new object[] {
                        inOrgID,
                        inUserName,
                        inPassword,
                        inExtRefNum,
                        inExtRefID,
                        inIsSurveyor});
            outUser = ((User)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddClientUser(string inOrgID, string inUserName, string inPassword, string inExtRefNum, string inExtRefID, bool inIsSurveyor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddClientUser", new object[] {
                        inOrgID,
                        inUserName,
                        inPassword,
                        inExtRefNum,
                        inExtRefID,
                        inIsSurveyor}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddClientUser(System.IAsyncResult asyncResult, out User outUser) {
            object[] results = this.EndInvoke(asyncResult);
            outUser = ((User)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddClientUserAsync(string inOrgID, string inUserName, string inPassword, string inExtRefNum, string inExtRefID, bool inIsSurveyor) {
            this.AddClientUserAsync(inOrgID, inUserName, inPassword, inExtRefNum, inExtRefID, inIsSurveyor, null);
        }
        
        /// <remarks/>
        public void AddClientUserAsync(string inOrgID, string inUserName, string inPassword, string inExtRefNum, string inExtRefID, bool inIsSurveyor, object userState) {
            if ((this.AddClientUserOperationCompleted == null)) {
                this.AddClientUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddClientUserOperationCompleted);
            }
            this.InvokeAsync("AddClientUser", new object[] {
                        inOrgID,
                        inUserName,
                        inPassword,
                        inExtRefNum,
                        inExtRefID,
                        inIsSurveyor}, this.AddClientUserOperationCompleted, userState);
        }
        
        private void OnAddClientUserOperationCompleted(object arg) {
            if ((this.AddClientUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddClientUserCompleted(this, new AddClientUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddUsers", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public void AddUsers(User[] inUsers) {
            this.Invoke("AddUsers", new object[] {
                        inUsers});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddUsers(User[] inUsers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddUsers", new object[] {
                        inUsers}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddUsers(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddUsersAsync(User[] inUsers) {
            this.AddUsersAsync(inUsers, null);
        }
        
        /// <remarks/>
        public void AddUsersAsync(User[] inUsers, object userState) {
            if ((this.AddUsersOperationCompleted == null)) {
                this.AddUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddUsersOperationCompleted);
            }
            this.InvokeAsync("AddUsers", new object[] {
                        inUsers}, this.AddUsersOperationCompleted, userState);
        }
        
        private void OnAddUsersOperationCompleted(object arg) {
            if ((this.AddUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddUsersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/DeleteUser", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool DeleteUser(string inUserID, string inOrgID, string inExtRefNum) {
            object[] results = this.Invoke("DeleteUser", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteUser(string inUserID, string inOrgID, string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteUser", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteUserAsync(string inUserID, string inOrgID, string inExtRefNum) {
            this.DeleteUserAsync(inUserID, inOrgID, inExtRefNum, null);
        }
        
        /// <remarks/>
        public void DeleteUserAsync(string inUserID, string inOrgID, string inExtRefNum, object userState) {
            if ((this.DeleteUserOperationCompleted == null)) {
                this.DeleteUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteUserOperationCompleted);
            }
            this.InvokeAsync("DeleteUser", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum}, this.DeleteUserOperationCompleted, userState);
        }
        
        private void OnDeleteUserOperationCompleted(object arg) {
            if ((this.DeleteUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteUserCompleted(this, new DeleteUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateUserPass", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateUserPass(string inUserID, string inOrgID, string inNewPassword, string inExtRefNum) {
            object[] results = this.Invoke("UpdateUserPass", new object[] {
                        inUserID,
                        inOrgID,
                        inNewPassword,
                        inExtRefNum});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserPass(string inUserID, string inOrgID, string inNewPassword, string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserPass", new object[] {
                        inUserID,
                        inOrgID,
                        inNewPassword,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateUserPass(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateUserPassAsync(string inUserID, string inOrgID, string inNewPassword, string inExtRefNum) {
            this.UpdateUserPassAsync(inUserID, inOrgID, inNewPassword, inExtRefNum, null);
        }
        
        /// <remarks/>
        public void UpdateUserPassAsync(string inUserID, string inOrgID, string inNewPassword, string inExtRefNum, object userState) {
            if ((this.UpdateUserPassOperationCompleted == null)) {
                this.UpdateUserPassOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserPassOperationCompleted);
            }
            this.InvokeAsync("UpdateUserPass", new object[] {
                        inUserID,
                        inOrgID,
                        inNewPassword,
                        inExtRefNum}, this.UpdateUserPassOperationCompleted, userState);
        }
        
        private void OnUpdateUserPassOperationCompleted(object arg) {
            if ((this.UpdateUserPassCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserPassCompleted(this, new UpdateUserPassCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateUserName", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateUserName(string inUserID, string inOrgID, string inNewUserName, string inExtRefNum) {
            object[] results = this.Invoke("UpdateUserName", new object[] {
                        inUserID,
                        inOrgID,
                        inNewUserName,
                        inExtRefNum});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserName(string inUserID, string inOrgID, string inNewUserName, string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserName", new object[] {
                        inUserID,
                        inOrgID,
                        inNewUserName,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateUserName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateUserNameAsync(string inUserID, string inOrgID, string inNewUserName, string inExtRefNum) {
            this.UpdateUserNameAsync(inUserID, inOrgID, inNewUserName, inExtRefNum, null);
        }
        
        /// <remarks/>
        public void UpdateUserNameAsync(string inUserID, string inOrgID, string inNewUserName, string inExtRefNum, object userState) {
            if ((this.UpdateUserNameOperationCompleted == null)) {
                this.UpdateUserNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserNameOperationCompleted);
            }
            this.InvokeAsync("UpdateUserName", new object[] {
                        inUserID,
                        inOrgID,
                        inNewUserName,
                        inExtRefNum}, this.UpdateUserNameOperationCompleted, userState);
        }
        
        private void OnUpdateUserNameOperationCompleted(object arg) {
            if ((this.UpdateUserNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserNameCompleted(this, new UpdateUserNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateUserExtRefID", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateUserExtRefID(string inUserID, string inOrgID, string inExtRefNum, string inNewExtRefID) {
            object[] results = this.Invoke("UpdateUserExtRefID", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inNewExtRefID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserExtRefID(string inUserID, string inOrgID, string inExtRefNum, string inNewExtRefID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserExtRefID", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inNewExtRefID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateUserExtRefID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateUserExtRefIDAsync(string inUserID, string inOrgID, string inExtRefNum, string inNewExtRefID) {
            this.UpdateUserExtRefIDAsync(inUserID, inOrgID, inExtRefNum, inNewExtRefID, null);
        }
        
        /// <remarks/>
        public void UpdateUserExtRefIDAsync(string inUserID, string inOrgID, string inExtRefNum, string inNewExtRefID, object userState) {
            if ((this.UpdateUserExtRefIDOperationCompleted == null)) {
                this.UpdateUserExtRefIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserExtRefIDOperationCompleted);
            }
            this.InvokeAsync("UpdateUserExtRefID", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inNewExtRefID}, this.UpdateUserExtRefIDOperationCompleted, userState);
        }
        
        private void OnUpdateUserExtRefIDOperationCompleted(object arg) {
            if ((this.UpdateUserExtRefIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserExtRefIDCompleted(this, new UpdateUserExtRefIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateUserIsSurveyor", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateUserIsSurveyor(string inUserID, string inOrgID, string inExtRefNum, bool inIsSurveyor) {
            object[] results = this.Invoke("UpdateUserIsSurveyor", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inIsSurveyor});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserIsSurveyor(string inUserID, string inOrgID, string inExtRefNum, bool inIsSurveyor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserIsSurveyor", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inIsSurveyor}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateUserIsSurveyor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateUserIsSurveyorAsync(string inUserID, string inOrgID, string inExtRefNum, bool inIsSurveyor) {
            this.UpdateUserIsSurveyorAsync(inUserID, inOrgID, inExtRefNum, inIsSurveyor, null);
        }
        
        /// <remarks/>
        public void UpdateUserIsSurveyorAsync(string inUserID, string inOrgID, string inExtRefNum, bool inIsSurveyor, object userState) {
            if ((this.UpdateUserIsSurveyorOperationCompleted == null)) {
                this.UpdateUserIsSurveyorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserIsSurveyorOperationCompleted);
            }
            this.InvokeAsync("UpdateUserIsSurveyor", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inIsSurveyor}, this.UpdateUserIsSurveyorOperationCompleted, userState);
        }
        
        private void OnUpdateUserIsSurveyorOperationCompleted(object arg) {
            if ((this.UpdateUserIsSurveyorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserIsSurveyorCompleted(this, new UpdateUserIsSurveyorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateUserActivness", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public void UpdateUserActivness(string inUserID, string inOrgID, string inExtRefNum, bool inIsActive) {
            this.Invoke("UpdateUserActivness", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inIsActive});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateUserActivness(string inUserID, string inOrgID, string inExtRefNum, bool inIsActive, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateUserActivness", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inIsActive}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateUserActivness(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateUserActivnessAsync(string inUserID, string inOrgID, string inExtRefNum, bool inIsActive) {
            this.UpdateUserActivnessAsync(inUserID, inOrgID, inExtRefNum, inIsActive, null);
        }
        
        /// <remarks/>
        public void UpdateUserActivnessAsync(string inUserID, string inOrgID, string inExtRefNum, bool inIsActive, object userState) {
            if ((this.UpdateUserActivnessOperationCompleted == null)) {
                this.UpdateUserActivnessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateUserActivnessOperationCompleted);
            }
            this.InvokeAsync("UpdateUserActivness", new object[] {
                        inUserID,
                        inOrgID,
                        inExtRefNum,
                        inIsActive}, this.UpdateUserActivnessOperationCompleted, userState);
        }
        
        private void OnUpdateUserActivnessOperationCompleted(object arg) {
            if ((this.UpdateUserActivnessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateUserActivnessCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddClientGroup", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public string AddClientGroup(string inOrgID, string inGroupName, string inExtRefNum, string inExtRefID, bool inIsSurveyor) {
            object[] results = this.Invoke("AddClientGroup", new object[] {
                        inOrgID,
                        inGroupName,
                        inExtRefNum,
                        inExtRefID,
                        inIsSurveyor});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddClientGroup(string inOrgID, string inGroupName, string inExtRefNum, string inExtRefID, bool inIsSurveyor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddClientGroup", new object[] {
                        inOrgID,
                        inGroupName,
                        inExtRefNum,
                        inExtRefID,
                        inIsSurveyor}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddClientGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddClientGroupAsync(string inOrgID, string inGroupName, string inExtRefNum, string inExtRefID, bool inIsSurveyor) {
            this.AddClientGroupAsync(inOrgID, inGroupName, inExtRefNum, inExtRefID, inIsSurveyor, null);
        }
        
        /// <remarks/>
        public void AddClientGroupAsync(string inOrgID, string inGroupName, string inExtRefNum, string inExtRefID, bool inIsSurveyor, object userState) {
            if ((this.AddClientGroupOperationCompleted == null)) {
                this.AddClientGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddClientGroupOperationCompleted);
            }
            this.InvokeAsync("AddClientGroup", new object[] {
                        inOrgID,
                        inGroupName,
                        inExtRefNum,
                        inExtRefID,
                        inIsSurveyor}, this.AddClientGroupOperationCompleted, userState);
        }
        
        private void OnAddClientGroupOperationCompleted(object arg) {
            if ((this.AddClientGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddClientGroupCompleted(this, new AddClientGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddGroups", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public void AddGroups(Group[] inGroups) {
            this.Invoke("AddGroups", new object[] {
                        inGroups});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddGroups(Group[] inGroups, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddGroups", new object[] {
                        inGroups}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddGroups(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddGroupsAsync(Group[] inGroups) {
            this.AddGroupsAsync(inGroups, null);
        }
        
        /// <remarks/>
        public void AddGroupsAsync(Group[] inGroups, object userState) {
            if ((this.AddGroupsOperationCompleted == null)) {
                this.AddGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddGroupsOperationCompleted);
            }
            this.InvokeAsync("AddGroups", new object[] {
                        inGroups}, this.AddGroupsOperationCompleted, userState);
        }
        
        private void OnAddGroupsOperationCompleted(object arg) {
            if ((this.AddGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddGroupsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/DeleteGroup", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool DeleteGroup(string inGroupID, string inOrgID, string inExtRefNum) {
            object[] results = this.Invoke("DeleteGroup", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteGroup(string inGroupID, string inOrgID, string inExtRefNum, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteGroup", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndDeleteGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteGroupAsync(string inGroupID, string inOrgID, string inExtRefNum) {
            this.DeleteGroupAsync(inGroupID, inOrgID, inExtRefNum, null);
        }
        
        /// <remarks/>
        public void DeleteGroupAsync(string inGroupID, string inOrgID, string inExtRefNum, object userState) {
            if ((this.DeleteGroupOperationCompleted == null)) {
                this.DeleteGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteGroupOperationCompleted);
            }
            this.InvokeAsync("DeleteGroup", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum}, this.DeleteGroupOperationCompleted, userState);
        }
        
        private void OnDeleteGroupOperationCompleted(object arg) {
            if ((this.DeleteGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteGroupCompleted(this, new DeleteGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateGroupIsSurveyor", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateGroupIsSurveyor(string inGroupID, string inOrgID, string inExtRefNum, bool inIsSurveyor) {
            object[] results = this.Invoke("UpdateGroupIsSurveyor", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum,
                        inIsSurveyor});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateGroupIsSurveyor(string inGroupID, string inOrgID, string inExtRefNum, bool inIsSurveyor, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateGroupIsSurveyor", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum,
                        inIsSurveyor}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateGroupIsSurveyor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateGroupIsSurveyorAsync(string inGroupID, string inOrgID, string inExtRefNum, bool inIsSurveyor) {
            this.UpdateGroupIsSurveyorAsync(inGroupID, inOrgID, inExtRefNum, inIsSurveyor, null);
        }
        
        /// <remarks/>
        public void UpdateGroupIsSurveyorAsync(string inGroupID, string inOrgID, string inExtRefNum, bool inIsSurveyor, object userState) {
            if ((this.UpdateGroupIsSurveyorOperationCompleted == null)) {
                this.UpdateGroupIsSurveyorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateGroupIsSurveyorOperationCompleted);
            }
            this.InvokeAsync("UpdateGroupIsSurveyor", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum,
                        inIsSurveyor}, this.UpdateGroupIsSurveyorOperationCompleted, userState);
        }
        
        private void OnUpdateGroupIsSurveyorOperationCompleted(object arg) {
            if ((this.UpdateGroupIsSurveyorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateGroupIsSurveyorCompleted(this, new UpdateGroupIsSurveyorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/UpdateGroupExtRefID", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool UpdateGroupExtRefID(int inGroupID, string inOrgID, string inExtRefNum, string inNewExtRefID) {
            object[] results = this.Invoke("UpdateGroupExtRefID", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum,
                        inNewExtRefID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateGroupExtRefID(int inGroupID, string inOrgID, string inExtRefNum, string inNewExtRefID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateGroupExtRefID", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum,
                        inNewExtRefID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpdateGroupExtRefID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateGroupExtRefIDAsync(int inGroupID, string inOrgID, string inExtRefNum, string inNewExtRefID) {
            this.UpdateGroupExtRefIDAsync(inGroupID, inOrgID, inExtRefNum, inNewExtRefID, null);
        }
        
        /// <remarks/>
        public void UpdateGroupExtRefIDAsync(int inGroupID, string inOrgID, string inExtRefNum, string inNewExtRefID, object userState) {
            if ((this.UpdateGroupExtRefIDOperationCompleted == null)) {
                this.UpdateGroupExtRefIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateGroupExtRefIDOperationCompleted);
            }
            this.InvokeAsync("UpdateGroupExtRefID", new object[] {
                        inGroupID,
                        inOrgID,
                        inExtRefNum,
                        inNewExtRefID}, this.UpdateGroupExtRefIDOperationCompleted, userState);
        }
        
        private void OnUpdateGroupExtRefIDOperationCompleted(object arg) {
            if ((this.UpdateGroupExtRefIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateGroupExtRefIDCompleted(this, new UpdateGroupExtRefIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/AddUserToGroup", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool AddUserToGroup(string inOrgID, string inUserID, string inGroupID) {
            object[] results = this.Invoke("AddUserToGroup", new object[] {
                        inOrgID,
                        inUserID,
                        inGroupID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddUserToGroup(string inOrgID, string inUserID, string inGroupID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddUserToGroup", new object[] {
                        inOrgID,
                        inUserID,
                        inGroupID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndAddUserToGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AddUserToGroupAsync(string inOrgID, string inUserID, string inGroupID) {
            this.AddUserToGroupAsync(inOrgID, inUserID, inGroupID, null);
        }
        
        /// <remarks/>
        public void AddUserToGroupAsync(string inOrgID, string inUserID, string inGroupID, object userState) {
            if ((this.AddUserToGroupOperationCompleted == null)) {
                this.AddUserToGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddUserToGroupOperationCompleted);
            }
            this.InvokeAsync("AddUserToGroup", new object[] {
                        inOrgID,
                        inUserID,
                        inGroupID}, this.AddUserToGroupOperationCompleted, userState);
        }
        
        private void OnAddUserToGroupOperationCompleted(object arg) {
            if ((this.AddUserToGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddUserToGroupCompleted(this, new AddUserToGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/RemoveUserFromGroup", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
        public bool RemoveUserFromGroup(string inOrgID, string inUserID, string inGroupID) {
            object[] results = this.Invoke("RemoveUserFromGroup", new object[] {
                        inOrgID,
                        inUserID,
                        inGroupID});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveUserFromGroup(string inOrgID, string inUserID, string inGroupID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveUserFromGroup", new object[] {
                        inOrgID,
                        inUserID,
                        inGroupID}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndRemoveUserFromGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveUserFromGroupAsync(string inOrgID, string inUserID, string inGroupID) {
            this.RemoveUserFromGroupAsync(inOrgID, inUserID, inGroupID, null);
        }
        
        /// <remarks/>
        public void RemoveUserFromGroupAsync(string inOrgID, string inUserID, string inGroupID, object userState) {
            if ((this.RemoveUserFromGroupOperationCompleted == null)) {
                this.RemoveUserFromGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveUserFromGroupOperationCompleted);
            }
            this.InvokeAsync("RemoveUserFromGroup", new object[] {
                        inOrgID,
                        inUserID,
                        inGroupID}, this.RemoveUserFromGroupOperationCompleted, userState);
        }
        
        private void OnRemoveUserFromGroupOperationCompleted(object arg) {
            if ((this.RemoveUserFromGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveUserFromGroupCompleted(this, new RemoveUserFromGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public delegate void AddOrgCompletedEventHandler(object sender, AddOrgCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddOrgCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddOrgCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void AddClientUserCompletedEventHandler(object sender, AddClientUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddClientUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddClientUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void AddUsersCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void DeleteUserCompletedEventHandler(object sender, DeleteUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeleteUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateUserPassCompletedEventHandler(object sender, UpdateUserPassCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateUserPassCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateUserPassCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateUserNameCompletedEventHandler(object sender, UpdateUserNameCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateUserNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateUserNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateUserExtRefIDCompletedEventHandler(object sender, UpdateUserExtRefIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateUserExtRefIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateUserExtRefIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateUserIsSurveyorCompletedEventHandler(object sender, UpdateUserIsSurveyorCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateUserIsSurveyorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateUserIsSurveyorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateUserActivnessCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void AddClientGroupCompletedEventHandler(object sender, AddClientGroupCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddClientGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddClientGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void AddGroupsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void DeleteGroupCompletedEventHandler(object sender, DeleteGroupCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DeleteGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateGroupIsSurveyorCompletedEventHandler(object sender, UpdateGroupIsSurveyorCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateGroupIsSurveyorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateGroupIsSurveyorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void UpdateGroupExtRefIDCompletedEventHandler(object sender, UpdateGroupExtRefIDCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UpdateGroupExtRefIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateGroupExtRefIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void AddUserToGroupCompletedEventHandler(object sender, AddUserToGroupCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AddUserToGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddUserToGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public delegate void RemoveUserFromGroupCompletedEventHandler(object sender, RemoveUserFromGroupCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RemoveUserFromGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RemoveUserFromGroupCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    }
