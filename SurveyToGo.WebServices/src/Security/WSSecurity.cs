namespace SurveyToGo.WebServices.Services.Security {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using Lorbenix.GenLib.WebServices.Extensions;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSSecuritySoap", Namespace="http://STG_WebServices/")]
    public class WSSecurity : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private UserLoginInfoHeader userLoginInfoHeaderValueField;
        
        private AuthInfoHeader authInfoHeaderValueField;
        
        private System.Threading.SendOrPostCallback GetUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersByExtRefNumOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersByQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersByIDsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TakeOverAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetItemAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetItemAccessGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupsByExtRefNumOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupsByQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupsByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupsByIDsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemSecurityRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMyItemSecurityRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSecurityRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSecurityRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAgregatedSecurityRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVersionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        private GetUsersCompletedEventHandler getUsersCompleted;
        
        private GetUsersByExtRefNumCompletedEventHandler getUsersByExtRefNumCompleted;
        
        private GetUsersByQueryCompletedEventHandler getUsersByQueryCompleted;
        
        private GetUsersByIDCompletedEventHandler getUsersByIDCompleted;
        
        private GetUsersByIDsCompletedEventHandler getUsersByIDsCompleted;
        
        private GetGroupUsersCompletedEventHandler getGroupUsersCompleted;
        
        private GetUserGroupsCompletedEventHandler getUserGroupsCompleted;
        
        private TakeOverAccessCompletedEventHandler takeOverAccessCompleted;
        
        private SetItemAccessCompletedEventHandler setItemAccessCompleted;
        
        private SetItemAccessGroupsCompletedEventHandler setItemAccessGroupsCompleted;
        
        private GetItemAccessCompletedEventHandler getItemAccessCompleted;
        
        private GetGroupsCompletedEventHandler getGroupsCompleted;
        
        private GetGroupsByExtRefNumCompletedEventHandler getGroupsByExtRefNumCompleted;
        
        private GetGroupsByQueryCompletedEventHandler getGroupsByQueryCompleted;
        
        private GetGroupsByIDCompletedEventHandler getGroupsByIDCompleted;
        
        private GetGroupsByIDsCompletedEventHandler getGroupsByIDsCompleted;
        
        private GetItemSecurityRightsCompletedEventHandler getItemSecurityRightsCompleted;
        
        private GetMyItemSecurityRightsCompletedEventHandler getMyItemSecurityRightsCompleted;
        
        private SetSecurityRightsCompletedEventHandler setSecurityRightsCompleted;
        
        private GetSecurityRightsCompletedEventHandler getSecurityRightsCompleted;
        
        private GetAgregatedSecurityRightsCompletedEventHandler getAgregatedSecurityRightsCompleted;
        
        private TestCompletedEventHandler testCompleted;
        
        private GetVersionCompletedEventHandler getVersionCompleted;

	public event GetUsersCompletedEventHandler GetUsersCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getUsersCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getUsersCompleted -= value;
            }
        }

	public event GetUsersByExtRefNumCompletedEventHandler GetUsersByExtRefNumCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getUsersByExtRefNumCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getUsersByExtRefNumCompleted -= value;
            }
        }

	public event GetUsersByQueryCompletedEventHandler GetUsersByQueryCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getUsersByQueryCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getUsersByQueryCompleted -= value;
            }
        }

	public event GetUsersByIDCompletedEventHandler GetUsersByIDCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getUsersByIDCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getUsersByIDCompleted -= value;
            }
        }

	public event GetUsersByIDsCompletedEventHandler GetUsersByIDsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getUsersByIDsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getUsersByIDsCompleted -= value;
            }
        }

	public event GetGroupUsersCompletedEventHandler GetGroupUsersCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getGroupUsersCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getGroupUsersCompleted -= value;
            }
        }

	public event GetUserGroupsCompletedEventHandler GetUserGroupsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getUserGroupsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getUserGroupsCompleted -= value;
            }
        }

	public event TakeOverAccessCompletedEventHandler TakeOverAccessCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.takeOverAccessCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.takeOverAccessCompleted -= value;
            }
        }

	public event SetItemAccessCompletedEventHandler SetItemAccessCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.setItemAccessCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.setItemAccessCompleted -= value;
            }
        }

	public event SetItemAccessGroupsCompletedEventHandler SetItemAccessGroupsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.setItemAccessGroupsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.setItemAccessGroupsCompleted -= value;
            }
        }

	public event GetItemAccessCompletedEventHandler GetItemAccessCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getItemAccessCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getItemAccessCompleted -= value;
            }
        }

	public event GetGroupsCompletedEventHandler GetGroupsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getGroupsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getGroupsCompleted -= value;
            }
        }

	public event GetGroupsByExtRefNumCompletedEventHandler GetGroupsByExtRefNumCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getGroupsByExtRefNumCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getGroupsByExtRefNumCompleted -= value;
            }
        }

	public event GetGroupsByQueryCompletedEventHandler GetGroupsByQueryCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getGroupsByQueryCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getGroupsByQueryCompleted -= value;
            }
        }

	public event GetGroupsByIDCompletedEventHandler GetGroupsByIDCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getGroupsByIDCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getGroupsByIDCompleted -= value;
            }
        }

	public event GetGroupsByIDsCompletedEventHandler GetGroupsByIDsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getGroupsByIDsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getGroupsByIDsCompleted -= value;
            }
        }

	public event GetItemSecurityRightsCompletedEventHandler GetItemSecurityRightsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getItemSecurityRightsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getItemSecurityRightsCompleted -= value;
            }
        }

	public event GetMyItemSecurityRightsCompletedEventHandler GetMyItemSecurityRightsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getMyItemSecurityRightsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getMyItemSecurityRightsCompleted -= value;
            }
        }

	public event SetSecurityRightsCompletedEventHandler SetSecurityRightsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.setSecurityRightsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.setSecurityRightsCompleted -= value;
            }
        }

	public event GetSecurityRightsCompletedEventHandler GetSecurityRightsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getSecurityRightsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getSecurityRightsCompleted -= value;
            }
        }

	public event GetAgregatedSecurityRightsCompletedEventHandler GetAgregatedSecurityRightsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getAgregatedSecurityRightsCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getAgregatedSecurityRightsCompleted -= value;
            }
        }

	public event TestCompletedEventHandler TestCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.testCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.testCompleted -= value;
            }
        }
        
	public event GetVersionCompletedEventHandler GetVersionCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.getVersionCompleted += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.getVersionCompleted -= value;
            }
        }
        
        public WSSecurity() {
            this.Url = "http://localhost/STG_WS_DB/WSSecurity.asmx";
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
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetUsers", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public User[] GetUsers(bool inAllUsers) {
		object[] results = this.Invoke("GetUsers", new object[] {
			inAllUsers});
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetUsers(bool inAllUsers, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetUsers", new object[] {
			inAllUsers}, callback, asyncState);
	}
	
	/// <remarks/>
	public User[] EndGetUsers(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public void GetUsersAsync(bool inAllUsers) {
		this.GetUsersAsync(inAllUsers, null);
	}
	
	/// <remarks/>
	public void GetUsersAsync(bool inAllUsers, object userState) {
		if ((this.GetUsersOperationCompleted == null)) {
			this.GetUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersOperationCompleted);
		}
		this.InvokeAsync("GetUsers", new object[] {
			inAllUsers}, this.GetUsersOperationCompleted, userState);
	}
	
	private void OnGetUsersOperationCompleted(object arg) {
		if ((this.getUsersCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getUsersCompleted(this, new GetUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetUsersByExtRefNum", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public User[] GetUsersByExtRefNum(string inExtRefNum) {
		object[] results = this.Invoke("GetUsersByExtRefNum", new object[] {
			inExtRefNum});
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetUsersByExtRefNum(string inExtRefNum, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetUsersByExtRefNum", new object[] {
			inExtRefNum}, callback, asyncState);
	}
	
	/// <remarks/>
	public User[] EndGetUsersByExtRefNum(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public void GetUsersByExtRefNumAsync(string inExtRefNum) {
		this.GetUsersByExtRefNumAsync(inExtRefNum, null);
	}
	
	/// <remarks/>
	public void GetUsersByExtRefNumAsync(string inExtRefNum, object userState) {
		if ((this.GetUsersByExtRefNumOperationCompleted == null)) {
			this.GetUsersByExtRefNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersByExtRefNumOperationCompleted);
		}
		this.InvokeAsync("GetUsersByExtRefNum", new object[] {
			inExtRefNum}, this.GetUsersByExtRefNumOperationCompleted, userState);
	}
	
	private void OnGetUsersByExtRefNumOperationCompleted(object arg) {
		if ((this.getUsersByExtRefNumCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getUsersByExtRefNumCompleted(this, new GetUsersByExtRefNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetUsersByQuery", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public User[] GetUsersByQuery(UserGroupQueryData inQueryData) {
		object[] results = this.Invoke("GetUsersByQuery", new object[] {
			inQueryData});
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetUsersByQuery(UserGroupQueryData inQueryData, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetUsersByQuery", new object[] {
			inQueryData}, callback, asyncState);
	}
	
	/// <remarks/>
	public User[] EndGetUsersByQuery(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public void GetUsersByQueryAsync(UserGroupQueryData inQueryData) {
		this.GetUsersByQueryAsync(inQueryData, null);
	}
	
	/// <remarks/>
	public void GetUsersByQueryAsync(UserGroupQueryData inQueryData, object userState) {
		if ((this.GetUsersByQueryOperationCompleted == null)) {
			this.GetUsersByQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersByQueryOperationCompleted);
		}
		this.InvokeAsync("GetUsersByQuery", new object[] {
			inQueryData}, this.GetUsersByQueryOperationCompleted, userState);
	}
	
	private void OnGetUsersByQueryOperationCompleted(object arg) {
		if ((this.getUsersByQueryCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getUsersByQueryCompleted(this, new GetUsersByQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetUsersByID", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public User GetUsersByID(string inUserID) {
		object[] results = this.Invoke("GetUsersByID", new object[] {
			inUserID});
		return ((User)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetUsersByID(string inUserID, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetUsersByID", new object[] {
			inUserID}, callback, asyncState);
	}
	
	/// <remarks/>
	public User EndGetUsersByID(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((User)(results[0]));
	}
	
	/// <remarks/>
	public void GetUsersByIDAsync(string inUserID) {
		this.GetUsersByIDAsync(inUserID, null);
	}
	
	/// <remarks/>
	public void GetUsersByIDAsync(string inUserID, object userState) {
		if ((this.GetUsersByIDOperationCompleted == null)) {
			this.GetUsersByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersByIDOperationCompleted);
		}
		this.InvokeAsync("GetUsersByID", new object[] {
			inUserID}, this.GetUsersByIDOperationCompleted, userState);
	}
	
	private void OnGetUsersByIDOperationCompleted(object arg) {
		if ((this.getUsersByIDCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getUsersByIDCompleted(this, new GetUsersByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetUsersByIDs", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public User[] GetUsersByIDs(string[] inUserIDs) {
		object[] results = this.Invoke("GetUsersByIDs", new object[] {
			inUserIDs});
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetUsersByIDs(string[] inUserIDs, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetUsersByIDs", new object[] {
			inUserIDs}, callback, asyncState);
	}
	
	/// <remarks/>
	public User[] EndGetUsersByIDs(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public void GetUsersByIDsAsync(string[] inUserIDs) {
		this.GetUsersByIDsAsync(inUserIDs, null);
	}
	
	/// <remarks/>
	public void GetUsersByIDsAsync(string[] inUserIDs, object userState) {
		if ((this.GetUsersByIDsOperationCompleted == null)) {
			this.GetUsersByIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersByIDsOperationCompleted);
		}
		this.InvokeAsync("GetUsersByIDs", new object[] {
			inUserIDs}, this.GetUsersByIDsOperationCompleted, userState);
	}
	
	private void OnGetUsersByIDsOperationCompleted(object arg) {
		if ((this.getUsersByIDsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getUsersByIDsCompleted(this, new GetUsersByIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetGroupUsers", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public User[] GetGroupUsers(string inOrgID, string inGroupID) {
		object[] results = this.Invoke("GetGroupUsers", new object[] {
			inOrgID,
			inGroupID});
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetGroupUsers(string inOrgID, string inGroupID, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetGroupUsers", new object[] {
			inOrgID,
			inGroupID}, callback, asyncState);
	}
	
	/// <remarks/>
	public User[] EndGetGroupUsers(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((User[])(results[0]));
	}
	
	/// <remarks/>
	public void GetGroupUsersAsync(string inOrgID, string inGroupID) {
		this.GetGroupUsersAsync(inOrgID, inGroupID, null);
	}
	
	/// <remarks/>
	public void GetGroupUsersAsync(string inOrgID, string inGroupID, object userState) {
		if ((this.GetGroupUsersOperationCompleted == null)) {
			this.GetGroupUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupUsersOperationCompleted);
		}
		this.InvokeAsync("GetGroupUsers", new object[] {
			inOrgID,
			inGroupID}, this.GetGroupUsersOperationCompleted, userState);
	}
	
	private void OnGetGroupUsersOperationCompleted(object arg) {
		if ((this.getGroupUsersCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getGroupUsersCompleted(this, new GetGroupUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetUserGroups", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public Group[] GetUserGroups(string inOrgID, string inUserID) {
		object[] results = this.Invoke("GetUserGroups", new object[] {
			inOrgID,
			inUserID});
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetUserGroups(string inOrgID, string inUserID, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetUserGroups", new object[] {
			inOrgID,
			inUserID}, callback, asyncState);
	}
	
	/// <remarks/>
	public Group[] EndGetUserGroups(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public void GetUserGroupsAsync(string inOrgID, string inUserID) {
		this.GetUserGroupsAsync(inOrgID, inUserID, null);
	}
	
	/// <remarks/>
	public void GetUserGroupsAsync(string inOrgID, string inUserID, object userState) {
		if ((this.GetUserGroupsOperationCompleted == null)) {
			this.GetUserGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserGroupsOperationCompleted);
		}
		this.InvokeAsync("GetUserGroups", new object[] {
			inOrgID,
			inUserID}, this.GetUserGroupsOperationCompleted, userState);
	}
	
	private void OnGetUserGroupsOperationCompleted(object arg) {
		if ((this.getUserGroupsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getUserGroupsCompleted(this, new GetUserGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/TakeOverAccess", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public bool TakeOverAccess(System.Guid inItem) {
		object[] results = this.Invoke("TakeOverAccess", new object[] {
			inItem});
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginTakeOverAccess(System.Guid inItem, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("TakeOverAccess", new object[] {
			inItem}, callback, asyncState);
	}
	
	/// <remarks/>
	public bool EndTakeOverAccess(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public void TakeOverAccessAsync(System.Guid inItem) {
		this.TakeOverAccessAsync(inItem, null);
	}
	
	/// <remarks/>
	public void TakeOverAccessAsync(System.Guid inItem, object userState) {
		if ((this.TakeOverAccessOperationCompleted == null)) {
			this.TakeOverAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTakeOverAccessOperationCompleted);
		}
		this.InvokeAsync("TakeOverAccess", new object[] {
			inItem}, this.TakeOverAccessOperationCompleted, userState);
	}
	
	private void OnTakeOverAccessOperationCompleted(object arg) {
		if ((this.takeOverAccessCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.takeOverAccessCompleted(this, new TakeOverAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/SetItemAccess", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public bool SetItemAccess(AccessRecord inAccessRecord) {
		object[] results = this.Invoke("SetItemAccess", new object[] {
			inAccessRecord});
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginSetItemAccess(AccessRecord inAccessRecord, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("SetItemAccess", new object[] {
			inAccessRecord}, callback, asyncState);
	}
	
	/// <remarks/>
	public bool EndSetItemAccess(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public void SetItemAccessAsync(AccessRecord inAccessRecord) {
		this.SetItemAccessAsync(inAccessRecord, null);
	}
	
	/// <remarks/>
	public void SetItemAccessAsync(AccessRecord inAccessRecord, object userState) {
		if ((this.SetItemAccessOperationCompleted == null)) {
			this.SetItemAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetItemAccessOperationCompleted);
		}
		this.InvokeAsync("SetItemAccess", new object[] {
			inAccessRecord}, this.SetItemAccessOperationCompleted, userState);
	}
	
	private void OnSetItemAccessOperationCompleted(object arg) {
		if ((this.setItemAccessCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.setItemAccessCompleted(this, new SetItemAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/SetItemAccessGroups", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public bool SetItemAccessGroups(System.Guid inItemID, AccessRecord[] inAccessRecords) {
		object[] results = this.Invoke("SetItemAccessGroups", new object[] {
			inItemID,
			inAccessRecords});
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginSetItemAccessGroups(System.Guid inItemID, AccessRecord[] inAccessRecords, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("SetItemAccessGroups", new object[] {
			inItemID,
			inAccessRecords}, callback, asyncState);
	}
	
	/// <remarks/>
	public bool EndSetItemAccessGroups(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public void SetItemAccessGroupsAsync(System.Guid inItemID, AccessRecord[] inAccessRecords) {
		this.SetItemAccessGroupsAsync(inItemID, inAccessRecords, null);
	}
	
	/// <remarks/>
	public void SetItemAccessGroupsAsync(System.Guid inItemID, AccessRecord[] inAccessRecords, object userState) {
		if ((this.SetItemAccessGroupsOperationCompleted == null)) {
			this.SetItemAccessGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetItemAccessGroupsOperationCompleted);
		}
		this.InvokeAsync("SetItemAccessGroups", new object[] {
			inItemID,
			inAccessRecords}, this.SetItemAccessGroupsOperationCompleted, userState);
	}
	
	private void OnSetItemAccessGroupsOperationCompleted(object arg) {
		if ((this.setItemAccessGroupsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.setItemAccessGroupsCompleted(this, new SetItemAccessGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetItemAccess", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public AccessRecord[] GetItemAccess(System.Guid inItemID) {
		object[] results = this.Invoke("GetItemAccess", new object[] {
			inItemID});
		return ((AccessRecord[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetItemAccess(System.Guid inItemID, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetItemAccess", new object[] {
			inItemID}, callback, asyncState);
	}
	
	/// <remarks/>
	public AccessRecord[] EndGetItemAccess(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((AccessRecord[])(results[0]));
	}
	
	/// <remarks/>
	public void GetItemAccessAsync(System.Guid inItemID) {
		this.GetItemAccessAsync(inItemID, null);
	}
	
	/// <remarks/>
	public void GetItemAccessAsync(System.Guid inItemID, object userState) {
		if ((this.GetItemAccessOperationCompleted == null)) {
			this.GetItemAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemAccessOperationCompleted);
		}
		this.InvokeAsync("GetItemAccess", new object[] {
			inItemID}, this.GetItemAccessOperationCompleted, userState);
	}
	
	private void OnGetItemAccessOperationCompleted(object arg) {
		if ((this.getItemAccessCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getItemAccessCompleted(this, new GetItemAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetGroups", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public Group[] GetGroups(bool inAllGroups) {
		object[] results = this.Invoke("GetGroups", new object[] {
			inAllGroups});
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetGroups(bool inAllGroups, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetGroups", new object[] {
			inAllGroups}, callback, asyncState);
	}
	
	/// <remarks/>
	public Group[] EndGetGroups(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public void GetGroupsAsync(bool inAllGroups) {
		this.GetGroupsAsync(inAllGroups, null);
	}
	
	/// <remarks/>
	public void GetGroupsAsync(bool inAllGroups, object userState) {
		if ((this.GetGroupsOperationCompleted == null)) {
			this.GetGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupsOperationCompleted);
		}
		this.InvokeAsync("GetGroups", new object[] {
			inAllGroups}, this.GetGroupsOperationCompleted, userState);
	}
	
	private void OnGetGroupsOperationCompleted(object arg) {
		if ((this.getGroupsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getGroupsCompleted(this, new GetGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetGroupsByExtRefNum", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public Group[] GetGroupsByExtRefNum(string inExtRefNum) {
		object[] results = this.Invoke("GetGroupsByExtRefNum", new object[] {
			inExtRefNum});
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetGroupsByExtRefNum(string inExtRefNum, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetGroupsByExtRefNum", new object[] {
			inExtRefNum}, callback, asyncState);
	}
	
	/// <remarks/>
	public Group[] EndGetGroupsByExtRefNum(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public void GetGroupsByExtRefNumAsync(string inExtRefNum) {
		this.GetGroupsByExtRefNumAsync(inExtRefNum, null);
	}
	
	/// <remarks/>
	public void GetGroupsByExtRefNumAsync(string inExtRefNum, object userState) {
		if ((this.GetGroupsByExtRefNumOperationCompleted == null)) {
			this.GetGroupsByExtRefNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupsByExtRefNumOperationCompleted);
		}
		this.InvokeAsync("GetGroupsByExtRefNum", new object[] {
			inExtRefNum}, this.GetGroupsByExtRefNumOperationCompleted, userState);
	}
	
	private void OnGetGroupsByExtRefNumOperationCompleted(object arg) {
		if ((this.getGroupsByExtRefNumCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getGroupsByExtRefNumCompleted(this, new GetGroupsByExtRefNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetGroupsByQuery", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public Group[] GetGroupsByQuery(UserGroupQueryData inQueryData) {
		object[] results = this.Invoke("GetGroupsByQuery", new object[] {
			inQueryData});
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetGroupsByQuery(UserGroupQueryData inQueryData, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetGroupsByQuery", new object[] {
			inQueryData}, callback, asyncState);
	}
	
	/// <remarks/>
	public Group[] EndGetGroupsByQuery(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public void GetGroupsByQueryAsync(UserGroupQueryData inQueryData) {
		this.GetGroupsByQueryAsync(inQueryData, null);
	}
	
	/// <remarks/>
	public void GetGroupsByQueryAsync(UserGroupQueryData inQueryData, object userState) {
		if ((this.GetGroupsByQueryOperationCompleted == null)) {
			this.GetGroupsByQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupsByQueryOperationCompleted);
		}
		this.InvokeAsync("GetGroupsByQuery", new object[] {
			inQueryData}, this.GetGroupsByQueryOperationCompleted, userState);
	}
	
	private void OnGetGroupsByQueryOperationCompleted(object arg) {
		if ((this.getGroupsByQueryCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getGroupsByQueryCompleted(this, new GetGroupsByQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetGroupsByID", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public Group GetGroupsByID(string inGroupID) {
		object[] results = this.Invoke("GetGroupsByID", new object[] {
			inGroupID});
		return ((Group)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetGroupsByID(string inGroupID, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetGroupsByID", new object[] {
			inGroupID}, callback, asyncState);
	}
	
	/// <remarks/>
	public Group EndGetGroupsByID(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((Group)(results[0]));
	}
	
	/// <remarks/>
	public void GetGroupsByIDAsync(string inGroupID) {
		this.GetGroupsByIDAsync(inGroupID, null);
	}
	
	/// <remarks/>
	public void GetGroupsByIDAsync(string inGroupID, object userState) {
		if ((this.GetGroupsByIDOperationCompleted == null)) {
			this.GetGroupsByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupsByIDOperationCompleted);
		}
		this.InvokeAsync("GetGroupsByID", new object[] {
			inGroupID}, this.GetGroupsByIDOperationCompleted, userState);
	}
	
	private void OnGetGroupsByIDOperationCompleted(object arg) {
		if ((this.getGroupsByIDCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getGroupsByIDCompleted(this, new GetGroupsByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[Lorbenix.GenLib.WebServices.Extensions.CompressExtensionAttribute(true)]
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetGroupsByIDs", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public Group[] GetGroupsByIDs(string[] inGroupIDs) {
		object[] results = this.Invoke("GetGroupsByIDs", new object[] {
			inGroupIDs});
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetGroupsByIDs(string[] inGroupIDs, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetGroupsByIDs", new object[] {
			inGroupIDs}, callback, asyncState);
	}
	
	/// <remarks/>
	public Group[] EndGetGroupsByIDs(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((Group[])(results[0]));
	}
	
	/// <remarks/>
	public void GetGroupsByIDsAsync(string[] inGroupIDs) {
		this.GetGroupsByIDsAsync(inGroupIDs, null);
	}
	
	/// <remarks/>
	public void GetGroupsByIDsAsync(string[] inGroupIDs, object userState) {
		if ((this.GetGroupsByIDsOperationCompleted == null)) {
			this.GetGroupsByIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupsByIDsOperationCompleted);
		}
		this.InvokeAsync("GetGroupsByIDs", new object[] {
			inGroupIDs}, this.GetGroupsByIDsOperationCompleted, userState);
	}
	
	private void OnGetGroupsByIDsOperationCompleted(object arg) {
		if ((this.getGroupsByIDsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getGroupsByIDsCompleted(this, new GetGroupsByIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetItemSecurityRights", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public int GetItemSecurityRights(string inUserID, System.Guid inItemID, bool inIsGroup) {
		object[] results = this.Invoke("GetItemSecurityRights", new object[] {
			inUserID,
			inItemID,
			inIsGroup});
		return ((int)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetItemSecurityRights(string inUserID, System.Guid inItemID, bool inIsGroup, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetItemSecurityRights", new object[] {
			inUserID,
			inItemID,
			inIsGroup}, callback, asyncState);
	}
	
	/// <remarks/>
	public int EndGetItemSecurityRights(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <remarks/>
	public void GetItemSecurityRightsAsync(string inUserID, System.Guid inItemID, bool inIsGroup) {
		this.GetItemSecurityRightsAsync(inUserID, inItemID, inIsGroup, null);
	}
	
	/// <remarks/>
	public void GetItemSecurityRightsAsync(string inUserID, System.Guid inItemID, bool inIsGroup, object userState) {
		if ((this.GetItemSecurityRightsOperationCompleted == null)) {
			this.GetItemSecurityRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetItemSecurityRightsOperationCompleted);
		}
		this.InvokeAsync("GetItemSecurityRights", new object[] {
			inUserID,
			inItemID,
			inIsGroup}, this.GetItemSecurityRightsOperationCompleted, userState);
	}
	
	private void OnGetItemSecurityRightsOperationCompleted(object arg) {
		if ((this.getItemSecurityRightsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getItemSecurityRightsCompleted(this, new GetItemSecurityRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetMyItemSecurityRights", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public int GetMyItemSecurityRights(System.Guid inItemID) {
		object[] results = this.Invoke("GetMyItemSecurityRights", new object[] {
			inItemID});
		return ((int)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetMyItemSecurityRights(System.Guid inItemID, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetMyItemSecurityRights", new object[] {
			inItemID}, callback, asyncState);
	}
	
	/// <remarks/>
	public int EndGetMyItemSecurityRights(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((int)(results[0]));
	}
	
	/// <remarks/>
	public void GetMyItemSecurityRightsAsync(System.Guid inItemID) {
		this.GetMyItemSecurityRightsAsync(inItemID, null);
	}
	
	/// <remarks/>
	public void GetMyItemSecurityRightsAsync(System.Guid inItemID, object userState) {
		if ((this.GetMyItemSecurityRightsOperationCompleted == null)) {
			this.GetMyItemSecurityRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMyItemSecurityRightsOperationCompleted);
		}
		this.InvokeAsync("GetMyItemSecurityRights", new object[] {
			inItemID}, this.GetMyItemSecurityRightsOperationCompleted, userState);
	}
	
	private void OnGetMyItemSecurityRightsOperationCompleted(object arg) {
		if ((this.getMyItemSecurityRightsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getMyItemSecurityRightsCompleted(this, new GetMyItemSecurityRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/SetSecurityRights", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public bool SetSecurityRights(string inGroupID, string inOrgID, uint inRights, bool inExternal, bool inIsUser) {
		object[] results = this.Invoke("SetSecurityRights", new object[] {
			inGroupID,
			inOrgID,
			inRights,
			inExternal,
			inIsUser});
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginSetSecurityRights(string inGroupID, string inOrgID, uint inRights, bool inExternal, bool inIsUser, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("SetSecurityRights", new object[] {
			inGroupID,
			inOrgID,
			inRights,
			inExternal,
			inIsUser}, callback, asyncState);
	}
	
	/// <remarks/>
	public bool EndSetSecurityRights(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public void SetSecurityRightsAsync(string inGroupID, string inOrgID, uint inRights, bool inExternal, bool inIsUser) {
		this.SetSecurityRightsAsync(inGroupID, inOrgID, inRights, inExternal, inIsUser, null);
	}
	
	/// <remarks/>
	public void SetSecurityRightsAsync(string inGroupID, string inOrgID, uint inRights, bool inExternal, bool inIsUser, object userState) {
		if ((this.SetSecurityRightsOperationCompleted == null)) {
			this.SetSecurityRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSecurityRightsOperationCompleted);
		}
		this.InvokeAsync("SetSecurityRights", new object[] {
			inGroupID,
			inOrgID,
			inRights,
			inExternal,
			inIsUser}, this.SetSecurityRightsOperationCompleted, userState);
	}
	
	private void OnSetSecurityRightsOperationCompleted(object arg) {
		if ((this.setSecurityRightsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.setSecurityRightsCompleted(this, new SetSecurityRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetSecurityRights", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public uint GetSecurityRights(string inGroupID, string inOrgID, bool inExternal, bool inIsUser) {
		object[] results = this.Invoke("GetSecurityRights", new object[] {
			inGroupID,
			inOrgID,
			inExternal,
			inIsUser});
		return ((uint)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetSecurityRights(string inGroupID, string inOrgID, bool inExternal, bool inIsUser, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetSecurityRights", new object[] {
			inGroupID,
			inOrgID,
			inExternal,
			inIsUser}, callback, asyncState);
	}
	
	/// <remarks/>
	public uint EndGetSecurityRights(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((uint)(results[0]));
	}
	
	/// <remarks/>
	public void GetSecurityRightsAsync(string inGroupID, string inOrgID, bool inExternal, bool inIsUser) {
		this.GetSecurityRightsAsync(inGroupID, inOrgID, inExternal, inIsUser, null);
	}
	
	/// <remarks/>
	public void GetSecurityRightsAsync(string inGroupID, string inOrgID, bool inExternal, bool inIsUser, object userState) {
		if ((this.GetSecurityRightsOperationCompleted == null)) {
			this.GetSecurityRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSecurityRightsOperationCompleted);
		}
		this.InvokeAsync("GetSecurityRights", new object[] {
			inGroupID,
			inOrgID,
			inExternal,
			inIsUser}, this.GetSecurityRightsOperationCompleted, userState);
	}
	
	private void OnGetSecurityRightsOperationCompleted(object arg) {
		if ((this.getSecurityRightsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getSecurityRightsCompleted(this, new GetSecurityRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
	[System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/GetAgregatedSecurityRights", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public uint GetAgregatedSecurityRights(string inUserID, string inOrgID, bool inExternal, bool inGetUserRights) {
		object[] results = this.Invoke("GetAgregatedSecurityRights", new object[] {
			inUserID,
			inOrgID,
			inExternal,
			inGetUserRights});
		return ((uint)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginGetAgregatedSecurityRights(string inUserID, string inOrgID, bool inExternal, bool inGetUserRights, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("GetAgregatedSecurityRights", new object[] {
			inUserID,
			inOrgID,
			inExternal,
			inGetUserRights}, callback, asyncState);
	}
	
	/// <remarks/>
	public uint EndGetAgregatedSecurityRights(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((uint)(results[0]));
	}
	
	/// <remarks/>
	public void GetAgregatedSecurityRightsAsync(string inUserID, string inOrgID, bool inExternal, bool inGetUserRights) {
		this.GetAgregatedSecurityRightsAsync(inUserID, inOrgID, inExternal, inGetUserRights, null);
	}
	
	/// <remarks/>
	public void GetAgregatedSecurityRightsAsync(string inUserID, string inOrgID, bool inExternal, bool inGetUserRights, object userState) {
		if ((this.GetAgregatedSecurityRightsOperationCompleted == null)) {
			this.GetAgregatedSecurityRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAgregatedSecurityRightsOperationCompleted);
		}
		this.InvokeAsync("GetAgregatedSecurityRights", new object[] {
			inUserID,
			inOrgID,
			inExternal,
			inGetUserRights}, this.GetAgregatedSecurityRightsOperationCompleted, userState);
	}
	
	private void OnGetAgregatedSecurityRightsOperationCompleted(object arg) {
		if ((this.getAgregatedSecurityRightsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getAgregatedSecurityRightsCompleted(this, new GetAgregatedSecurityRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	/// <remarks/>
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://STG_WebServices/Test", RequestNamespace="http://STG_WebServices/", ResponseNamespace="http://STG_WebServices/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public bool Test() {
		object[] results = this.Invoke("Test", new object[0]);
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public System.IAsyncResult BeginTest(System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("Test", new object[0], callback, asyncState);
	}
	
	/// <remarks/>
	public bool EndTest(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((bool)(results[0]));
	}
	
	/// <remarks/>
	public void TestAsync() {
		this.TestAsync(null);
	}
	
	/// <remarks/>
	public void TestAsync(object userState) {
		if ((this.TestOperationCompleted == null)) {
			this.TestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestOperationCompleted);
		}
		this.InvokeAsync("Test", new object[0], this.TestOperationCompleted, userState);
	}
	
	private void OnTestOperationCompleted(object arg) {
		if ((this.testCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.testCompleted(this, new TestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
		if ((this.getVersionCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.getVersionCompleted(this, new GetVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}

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
