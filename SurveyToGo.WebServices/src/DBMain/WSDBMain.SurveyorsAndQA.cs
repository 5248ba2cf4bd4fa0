namespace SurveyToGo.WebServices.Services.DBMain {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSDBMainSoap", Namespace="http://lorbenix.net/STG_WebServices")]
    public partial class WSDBMain : System.Web.Services.Protocols.SoapHttpClientProtocol {
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveysRound", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid[] GetSurveysRound(int inRoundID, out string outErrors) {
            object[] results = this.Invoke("GetSurveysRound", new object[] {
                        inRoundID});
            outErrors = ((string)(results[1]));
            return ((System.Guid[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSurveysRound(int inRoundID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveysRound", new object[] {
                        inRoundID}, callback, asyncState);
        }
        
        public System.Guid[] EndGetSurveysRound(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((System.Guid[])(results[0]));
        }
        
        public void GetSurveysRoundAsync(int inRoundID) {
            this.GetSurveysRoundAsync(inRoundID, null);
        }
        
        public void GetSurveysRoundAsync(int inRoundID, object userState) {
            if ((this.GetSurveysRoundOperationCompleted == null)) {
                this.GetSurveysRoundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveysRoundOperationCompleted);
            }
            this.InvokeAsync("GetSurveysRound", new object[] {
                        inRoundID}, this.GetSurveysRoundOperationCompleted, userState);
        }
        
        private void OnGetSurveysRoundOperationCompleted(object arg) {
            if ((this.GetSurveysRoundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveysRoundCompleted(this, new GetSurveysRoundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/SetSubjectsRoundID", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [Lorbenix.GenLib.WebServices.Extensions.CompressExtension(true)]
        public bool SetSubjectsRoundID(int[] inSubjectIds, int inNewRound, out string outErrors) {
            object[] results = this.Invoke("SetSubjectsRoundID", new object[] {
                        inSubjectIds,
                        inNewRound});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginSetSubjectsRoundID(int[] inSubjectIds, int inNewRound, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetSubjectsRoundID", new object[] {
                        inSubjectIds,
                        inNewRound}, callback, asyncState);
        }
        
        public bool EndSetSubjectsRoundID(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void SetSubjectsRoundIDAsync(int[] inSubjectIds, int inNewRound) {
            this.SetSubjectsRoundIDAsync(inSubjectIds, inNewRound, null);
        }
        
        public void SetSubjectsRoundIDAsync(int[] inSubjectIds, int inNewRound, object userState) {
            if ((this.SetSubjectsRoundIDOperationCompleted == null)) {
                this.SetSubjectsRoundIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetSubjectsRoundIDOperationCompleted);
            }
            this.InvokeAsync("SetSubjectsRoundID", new object[] {
                        inSubjectIds,
                        inNewRound}, this.SetSubjectsRoundIDOperationCompleted, userState);
        }
        
        private void OnSetSubjectsRoundIDOperationCompleted(object arg) {
            if ((this.SetSubjectsRoundIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetSubjectsRoundIDCompleted(this, new SetSubjectsRoundIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSubjectScoreDetails", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public System.Data.DataSet GetSubjectScoreDetails(System.Guid inSurveyID, int inSubjectID, out string outErrors) {
            object[] results = this.Invoke("GetSubjectScoreDetails", new object[] {
                        inSurveyID,
                        inSubjectID});
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSubjectScoreDetails(System.Guid inSurveyID, int inSubjectID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubjectScoreDetails", new object[] {
                        inSurveyID,
                        inSubjectID}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetSubjectScoreDetails(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetSubjectScoreDetailsAsync(System.Guid inSurveyID, int inSubjectID) {
            this.GetSubjectScoreDetailsAsync(inSurveyID, inSubjectID, null);
        }
        
        public void GetSubjectScoreDetailsAsync(System.Guid inSurveyID, int inSubjectID, object userState) {
            if ((this.GetSubjectScoreDetailsOperationCompleted == null)) {
                this.GetSubjectScoreDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubjectScoreDetailsOperationCompleted);
            }
            this.InvokeAsync("GetSubjectScoreDetails", new object[] {
                        inSurveyID,
                        inSubjectID}, this.GetSubjectScoreDetailsOperationCompleted, userState);
        }
        
        private void OnGetSubjectScoreDetailsOperationCompleted(object arg) {
            if ((this.GetSubjectScoreDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubjectScoreDetailsCompleted(this, new GetSubjectScoreDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetURLAndMapHelper", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetURLAndMapHelper(out string outURL, [System.Xml.Serialization.XmlElementAttribute(Namespace="")] out MapHelperClass MapHelperClass, out string outErrors) {
            object[] results = this.Invoke("GetURLAndMapHelper", new object[0]);
            outURL = ((string)(results[1]));
            MapHelperClass = ((MapHelperClass)(results[2]));
            outErrors = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginGetURLAndMapHelper(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetURLAndMapHelper", new object[0], callback, asyncState);
        }
        
        public bool EndGetURLAndMapHelper(System.IAsyncResult asyncResult, out string outURL, out MapHelperClass MapHelperClass, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outURL = ((string)(results[1]));
            MapHelperClass = ((MapHelperClass)(results[2]));
            outErrors = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        public void GetURLAndMapHelperAsync() {
            this.GetURLAndMapHelperAsync(null);
        }
        
        public void GetURLAndMapHelperAsync(object userState) {
            if ((this.GetURLAndMapHelperOperationCompleted == null)) {
                this.GetURLAndMapHelperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetURLAndMapHelperOperationCompleted);
            }
            this.InvokeAsync("GetURLAndMapHelper", new object[0], this.GetURLAndMapHelperOperationCompleted, userState);
        }
        
        private void OnGetURLAndMapHelperOperationCompleted(object arg) {
            if ((this.GetURLAndMapHelperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetURLAndMapHelperCompleted(this, new GetURLAndMapHelperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyorsSync", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SurveyorSyncWire[] GetSurveyorsSync(SurveyorSyncFilterWire inFilter, out string outErrors) {
            object[] results = this.Invoke("GetSurveyorsSync", new object[] {
                        inFilter});
            outErrors = ((string)(results[1]));
            return ((SurveyorSyncWire[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSurveyorsSync(SurveyorSyncFilterWire inFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyorsSync", new object[] {
                        inFilter}, callback, asyncState);
        }
        
        public SurveyorSyncWire[] EndGetSurveyorsSync(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((SurveyorSyncWire[])(results[0]));
        }
        
        public void GetSurveyorsSyncAsync(SurveyorSyncFilterWire inFilter) {
            this.GetSurveyorsSyncAsync(inFilter, null);
        }
        
        public void GetSurveyorsSyncAsync(SurveyorSyncFilterWire inFilter, object userState) {
            if ((this.GetSurveyorsSyncOperationCompleted == null)) {
                this.GetSurveyorsSyncOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorsSyncOperationCompleted);
            }
            this.InvokeAsync("GetSurveyorsSync", new object[] {
                        inFilter}, this.GetSurveyorsSyncOperationCompleted, userState);
        }
        
        private void OnGetSurveyorsSyncOperationCompleted(object arg) {
            if ((this.GetSurveyorsSyncCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyorsSyncCompleted(this, new GetSurveyorsSyncCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/InsSurveyor", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsSurveyor(System.Guid inSurveyorID, string inSurveyorName, string inUserID, out string outErrors) {
            object[] results = this.Invoke("InsSurveyor", new object[] {
                        inSurveyorID,
                        inSurveyorName,
                        inUserID});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsSurveyor(System.Guid inSurveyorID, string inSurveyorName, string inUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsSurveyor", new object[] {
                        inSurveyorID,
                        inSurveyorName,
                        inUserID}, callback, asyncState);
        }
        
        public bool EndInsSurveyor(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsSurveyorAsync(System.Guid inSurveyorID, string inSurveyorName, string inUserID) {
            this.InsSurveyorAsync(inSurveyorID, inSurveyorName, inUserID, null);
        }
        
        public void InsSurveyorAsync(System.Guid inSurveyorID, string inSurveyorName, string inUserID, object userState) {
            if ((this.InsSurveyorOperationCompleted == null)) {
                this.InsSurveyorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsSurveyorOperationCompleted);
            }
            this.InvokeAsync("InsSurveyor", new object[] {
                        inSurveyorID,
                        inSurveyorName,
                        inUserID}, this.InsSurveyorOperationCompleted, userState);
        }
        
        private void OnInsSurveyorOperationCompleted(object arg) {
            if ((this.InsSurveyorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsSurveyorCompleted(this, new InsSurveyorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyorByID", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public System.Data.DataSet GetSurveyorByID(System.Guid inSurveyorID, out string outErrors) {
            object[] results = this.Invoke("GetSurveyorByID", new object[] {
                        inSurveyorID});
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSurveyorByID(System.Guid inSurveyorID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyorByID", new object[] {
                        inSurveyorID}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetSurveyorByID(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetSurveyorByIDAsync(System.Guid inSurveyorID) {
            this.GetSurveyorByIDAsync(inSurveyorID, null);
        }
        
        public void GetSurveyorByIDAsync(System.Guid inSurveyorID, object userState) {
            if ((this.GetSurveyorByIDOperationCompleted == null)) {
                this.GetSurveyorByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorByIDOperationCompleted);
            }
            this.InvokeAsync("GetSurveyorByID", new object[] {
                        inSurveyorID}, this.GetSurveyorByIDOperationCompleted, userState);
        }
        
        private void OnGetSurveyorByIDOperationCompleted(object arg) {
            if ((this.GetSurveyorByIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyorByIDCompleted(this, new GetSurveyorByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetSurveyorByUserID", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        public System.Data.DataSet GetSurveyorByUserID(string inUserID, out string outErrors) {
            object[] results = this.Invoke("GetSurveyorByUserID", new object[] {
                        inUserID});
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSurveyorByUserID(string inUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSurveyorByUserID", new object[] {
                        inUserID}, callback, asyncState);
        }
        
        public System.Data.DataSet EndGetSurveyorByUserID(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetSurveyorByUserIDAsync(string inUserID) {
            this.GetSurveyorByUserIDAsync(inUserID, null);
        }
        
        public void GetSurveyorByUserIDAsync(string inUserID, object userState) {
            if ((this.GetSurveyorByUserIDOperationCompleted == null)) {
                this.GetSurveyorByUserIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSurveyorByUserIDOperationCompleted);
            }
            this.InvokeAsync("GetSurveyorByUserID", new object[] {
                        inUserID}, this.GetSurveyorByUserIDOperationCompleted, userState);
        }
        
        private void OnGetSurveyorByUserIDOperationCompleted(object arg) {
            if ((this.GetSurveyorByUserIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSurveyorByUserIDCompleted(this, new GetSurveyorByUserIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/GetQAResponsibleUsers", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetQAResponsibleUsers(string inUserID, out User[] outUsers, out Group[] outGroups, out string outErrors) {
            object[] results = this.Invoke("GetQAResponsibleUsers", new object[] {
                        inUserID});
            outUsers = ((User[])(results[1]));
            outGroups = ((Group[])(results[2]));
            outErrors = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginGetQAResponsibleUsers(string inUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQAResponsibleUsers", new object[] {
                        inUserID}, callback, asyncState);
        }
        
        public bool EndGetQAResponsibleUsers(System.IAsyncResult asyncResult, out User[] outUsers, out Group[] outGroups, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outUsers = ((User[])(results[1]));
            outGroups = ((Group[])(results[2]));
            outErrors = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        public void GetQAResponsibleUsersAsync(string inUserID) {
            this.GetQAResponsibleUsersAsync(inUserID, null);
        }
        
        public void GetQAResponsibleUsersAsync(string inUserID, object userState) {
            if ((this.GetQAResponsibleUsersOperationCompleted == null)) {
                this.GetQAResponsibleUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQAResponsibleUsersOperationCompleted);
            }
            this.InvokeAsync("GetQAResponsibleUsers", new object[] {
                        inUserID}, this.GetQAResponsibleUsersOperationCompleted, userState);
        }
        
        private void OnGetQAResponsibleUsersOperationCompleted(object arg) {
            if ((this.GetQAResponsibleUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQAResponsibleUsersCompleted(this, new GetQAResponsibleUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/InsQAResponsible", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool InsQAResponsible(string inUserID, string inGroupID, bool inIsGroup, int inFlags, out string outErrors) {
            object[] results = this.Invoke("InsQAResponsible", new object[] {
                        inUserID,
                        inGroupID,
                        inIsGroup,
                        inFlags});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsQAResponsible(string inUserID, string inGroupID, bool inIsGroup, int inFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsQAResponsible", new object[] {
                        inUserID,
                        inGroupID,
                        inIsGroup,
                        inFlags}, callback, asyncState);
        }
        
        public bool EndInsQAResponsible(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsQAResponsibleAsync(string inUserID, string inGroupID, bool inIsGroup, int inFlags) {
            this.InsQAResponsibleAsync(inUserID, inGroupID, inIsGroup, inFlags, null);
        }
        
        public void InsQAResponsibleAsync(string inUserID, string inGroupID, bool inIsGroup, int inFlags, object userState) {
            if ((this.InsQAResponsibleOperationCompleted == null)) {
                this.InsQAResponsibleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsQAResponsibleOperationCompleted);
            }
            this.InvokeAsync("InsQAResponsible", new object[] {
                        inUserID,
                        inGroupID,
                        inIsGroup,
                        inFlags}, this.InsQAResponsibleOperationCompleted, userState);
        }
        
        private void OnInsQAResponsibleOperationCompleted(object arg) {
            if ((this.InsQAResponsibleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsQAResponsibleCompleted(this, new InsQAResponsibleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/InsQAResponsibleUsers", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        public bool InsQAResponsibleUsers(string inUserID, User[] inUsers, Group[] inGroups, out string outErrors) {
            object[] results = this.Invoke("InsQAResponsibleUsers", new object[] {
                        inUserID,
                        inUsers,
                        inGroups});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginInsQAResponsibleUsers(string inUserID, User[] inUsers, Group[] inGroups, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InsQAResponsibleUsers", new object[] {
                        inUserID,
                        inUsers,
                        inGroups}, callback, asyncState);
        }
        
        public bool EndInsQAResponsibleUsers(System.IAsyncResult asyncResult, out string outErrors) {
            object[] results = this.EndInvoke(asyncResult);
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsQAResponsibleUsersAsync(string inUserID, User[] inUsers, Group[] inGroups) {
            this.InsQAResponsibleUsersAsync(inUserID, inUsers, inGroups, null);
        }
        
        public void InsQAResponsibleUsersAsync(string inUserID, User[] inUsers, Group[] inGroups, object userState) {
            if ((this.InsQAResponsibleUsersOperationCompleted == null)) {
                this.InsQAResponsibleUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsQAResponsibleUsersOperationCompleted);
            }
            this.InvokeAsync("InsQAResponsibleUsers", new object[] {
                        inUserID,
                        inUsers,
                        inGroups}, this.InsQAResponsibleUsersOperationCompleted, userState);
        }
        
        private void OnInsQAResponsibleUsersOperationCompleted(object arg) {
            if ((this.InsQAResponsibleUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsQAResponsibleUsersCompleted(this, new InsQAResponsibleUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserLoginInfoHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthInfoHeaderValue", Direction=System.Web.Services.Protocols.SoapHeaderDirection.Out)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorbenix.net/STG_WebServices/DelQAResponsibleUsers", RequestNamespace="http://lorbenix.net/STG_WebServices", ResponseNamespace="http://lorbenix.net/STG_WebServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DelQAResponsibleUsers(string inUserID, User[] inUsers, Group[] inGroups, out string outErrors) {
            object[] results = this.Invoke("DelQAResponsibleUsers", new object[] {
                        inUserID,
                        inUsers,
                        inGroups});
            outErrors = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
